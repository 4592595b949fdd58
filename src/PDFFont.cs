/*
 * Wraps a native font handle and pairs the fourteen standard fonts with native integer codes 0 to
 * 13.
 */
using System;
public abstract partial class PDFLibrary
{
	public class PDFFont : Object
	{
		/// <summary>
		/// Internal, so fonts come from the library, as the example gets one through
		/// Document.AddFont.
		/// </summary>
		internal PDFFont(IntPtr handle) : base(handle)
		{
		}
		/// <summary>
		/// The 14 standard fonts every PDF viewer provides.
		/// </summary>
		public enum StandardFont
		{
			/// <summary>
			/// Four Times, four Helvetica and four Courier styles in the same order of regular,
			/// bold, italic or oblique and both, then Symbol and ZapfDingbats.
			/// </summary>
			TimesRoman,
			TimesBold,
			TimesItalic,
			TimesBoldItalic,
			Helvetica,
			HelveticaBold,
			HelveticaOblique,
			HelveticaBoldOblique,
			Courier,
			CourierBold,
			CourierOblique,
			CourierBoldOblique,
			Symbol,
			ZapfDingbats
		}
		/// <summary>
		/// Helvetica, used by the example, is code 4; ZapfDingbats, the last, is 13.
		/// </summary>
		internal static EnumMap<StandardFont> mapStandardFont = new EnumMap<StandardFont>(
			new Tuple<int, StandardFont>(0, StandardFont.TimesRoman),
			new Tuple<int, StandardFont>(1, StandardFont.TimesBold),
			new Tuple<int, StandardFont>(2, StandardFont.TimesItalic),
			new Tuple<int, StandardFont>(3, StandardFont.TimesBoldItalic),
			new Tuple<int, StandardFont>(4, StandardFont.Helvetica),
			new Tuple<int, StandardFont>(5, StandardFont.HelveticaBold),
			new Tuple<int, StandardFont>(6, StandardFont.HelveticaOblique),
			new Tuple<int, StandardFont>(7, StandardFont.HelveticaBoldOblique),
			new Tuple<int, StandardFont>(8, StandardFont.Courier),
			new Tuple<int, StandardFont>(9, StandardFont.CourierBold),
			new Tuple<int, StandardFont>(10, StandardFont.CourierOblique),
			new Tuple<int, StandardFont>(11, StandardFont.CourierBoldOblique),
			new Tuple<int, StandardFont>(12, StandardFont.Symbol),
			new Tuple<int, StandardFont>(13, StandardFont.ZapfDingbats)
		);
	}
}
