using System;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Image stored in a document, for drawing on pages, watermarks and signatures.
	/// </summary>
	public class PDFBitmap : Object
	{
		internal PDFBitmap(IntPtr handle) : base(handle)
		{
		}
	}
	/// <summary>
	/// Rendered pixels returned by the Render methods.
	/// </summary>
	public class Bitmap : Object
	{
		internal Bitmap(IntPtr handle) : base(handle)
		{
		}
	}
}
