/*
 * Holds small helpers around a native library. An adapter turns an IProgressMonitor into a
 * progress callback, a dash pattern keeps copied arrays, and an exception type owns a native error
 * handle and reads its entries through PLSErr calls. Test is where a returned error handle becomes
 * a thrown Exception.
 */
using System;
public abstract partial class PDFLibrary
{
	private class ProgressMonitorAdapter
	{
		private IProgressMonitor progressMon;
		public ProgressMonitorAdapter(IProgressMonitor progressMon)
		{
			if (progressMon == null)
			{
				throw new ArgumentException("PDFLibrary.ProgressMonitorAdapter.ProgressMonitorAdapter: \"progressMon\" cannot be null");
			}
			this.progressMon = progressMon;
		}
		/// <summary>
		/// A negative progress gives 0 without calling the monitor. Otherwise the monitor's answer
		/// gives 1 for true and 0 for false, and any exception it throws also gives 1.
		/// </summary>
		public int Callback(IntPtr context, int reserved, int progress)
		{
			int result;
			if (progress >= 0)
			{
				try
				{
					result = (progressMon.SetProgress(progress) ? 1 : 0);
				}
				catch
				{
					result = 1;
				}
			}
			else
			{
				result = 0;
			}
			return result;
		}
	}
	public class LineDashPattern
	{
		private double phase;
		private double[] pattern;
		public LineDashPattern(double[] pattern, double phase)
		{
			this.pattern = (double[])pattern.Clone();
			this.phase = phase;
		}
		public double Phase
		{
			get
			{
				return phase;
			}
			set
			{
				phase = value;
			}
		}
		public double[] Pattern
		{
			get
			{
				return (double[])pattern.Clone();
			}
			set
			{
				pattern = (double[])value.Clone();
			}
		}
	}
	public partial class Exception : System.Exception
	{
		private readonly IntPtr handle;
		internal Exception(IntPtr handle)
		{
			this.handle = handle;
		}
		/// <summary>
		/// Releases the native handle only at finalization, so the handle stays readable while the
		/// exception object is alive.
		/// </summary>
		~Exception()
		{
			PLSCloseHandle(handle);
		}
		internal static void Test(IntPtr error)
		{
			if (error != IntPtr.Zero)
			{
				throw new Exception(error);
			}
		}
		/// <summary>
		/// singleLine is passed to the native call as 0 or 1 through Convert.ToInt16.
		/// </summary>
		public string GetDescription(bool singleLine)
		{
			IntPtr desc = IntPtr.Zero;
			PLSErrGetDesc(handle, Convert.ToInt16(singleLine), ref desc);
			return Object.ToString(desc);
		}
		public int GetNumOfEntries()
		{
			int result = 0;
			PLSErrGetNumOfEntries(handle, ref result);
			return result;
		}
		public Code GetCode(int entryNo)
		{
			int code = 0;
			PLSErrGetCode(handle, entryNo, ref code);
			return mapCode.Map(code);
		}
		public string GetFunc(int entryNo)
		{
			IntPtr func = IntPtr.Zero;
			PLSErrGetFunc(handle, entryNo, ref func);
			return Object.ToString(func);
		}
		public int GetLineNo(int entryNo)
		{
			int result = 0;
			PLSErrGetLineNo(handle, entryNo, ref result);
			return result;
		}
		public string GetData(int entryNo, int dataNo)
		{
			IntPtr data = IntPtr.Zero;
			PLSErrGetData(handle, entryNo, dataNo, ref data);
			return Object.ToString(data);
		}
	}
}
