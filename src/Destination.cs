/*
 * Wraps a native destination handle and ties the eight explicit destination kinds to native codes
 * 0 to 7 through mapType.
 */
using System;
public abstract partial class PDFLibrary
{
	public class Destination : Object
	{
		internal Destination(IntPtr handle) : base(handle)
		{
		}
		/// <summary>
		/// The PDF explicit destination kinds, named as in the PDF syntax.
		/// </summary>
		public enum Type
		{
			XYZ,
			Fit,
			FitH,
			FitV,
			FitR,
			FitB,
			FitBH,
			FitBV
		}
		/// <summary>
		/// Internal, so other library code can convert; XYZ is 0, FitR 4 and FitBV 7.
		/// </summary>
		internal static EnumMap<Type> mapType = new EnumMap<Type>(
			new Tuple<int, Type>(0, Type.XYZ),
			new Tuple<int, Type>(1, Type.Fit),
			new Tuple<int, Type>(2, Type.FitH),
			new Tuple<int, Type>(3, Type.FitV),
			new Tuple<int, Type>(4, Type.FitR),
			new Tuple<int, Type>(5, Type.FitB),
			new Tuple<int, Type>(6, Type.FitBH),
			new Tuple<int, Type>(7, Type.FitBV)
		);
	}
}
