using System;
using System.Runtime.InteropServices;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Receives progress reports from long operations; returning false asks the engine to stop.
	/// </summary>
	public interface IProgressMonitor
	{
		bool SetProgress(int progress);
	}
	/// <summary>
	/// Native progress callback, implemented by ProgressMonitorAdapter.Callback.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int ProgressMonitorDelegate(IntPtr context, int reserved, int progress);
}
