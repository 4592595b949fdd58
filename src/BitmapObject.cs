/*
 * Wraps a native bitmap content object and exposes its bitmap as a property that reads and writes
 * through native calls on the handle.
 */
using System;

public partial class PDFLibrary
{
	public class BitmapObject : ContentObject
	{
		internal BitmapObject(IntPtr handle) : base(handle) { }

		public PDFBitmap PDFBitmap
		{
			get
			{
				IntPtr result = IntPtr.Zero;
				Exception.Test(PLSBitmapObjectGetPDFBitmap(handle, ref result));
				return new PDFBitmap(result);
			}
			set
			{
				Exception.Test(PLSBitmapObjectSetPDFBitmap(handle, value.handle));
			}
		}
	}
}
