using System;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Colour with red, green and blue components.
	/// </summary>
	public class RGB
	{
		protected double r;
		protected double g;
		protected double b;
		public RGB(double r, double g, double b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
		public double R
		{
			get
			{
				return r;
			}
		}
		public double G
		{
			get
			{
				return g;
			}
		}
		public double B
		{
			get
			{
				return b;
			}
		}
	}
	/// <summary>
	/// RGB colour that may instead be transparent, as a field's border or background can be.
	/// </summary>
	public class RGBT : RGB
	{
		protected bool isTransparent;
		public RGBT(double r, double g, double b, bool isTransparent) : base(r, g, b)
		{
			this.isTransparent = isTransparent;
		}
		public bool IsTransparent
		{
			get
			{
				return isTransparent;
			}
		}
	}
	/// <summary>
	/// Pixel layout of a bitmap.
	/// </summary>
	public enum ColorModel
	{
		Bitonal,
		GrayScale,
		RGBColor,
		RGBTrans,
		RGBAColor,
		XMYK
	}
	internal static EnumMap<ColorModel> mapColorModel = new EnumMap<ColorModel>(
		new Tuple<int, ColorModel>(0, ColorModel.Bitonal),
		new Tuple<int, ColorModel>(1, ColorModel.GrayScale),
		new Tuple<int, ColorModel>(2, ColorModel.RGBColor),
		new Tuple<int, ColorModel>(3, ColorModel.RGBTrans),
		new Tuple<int, ColorModel>(4, ColorModel.RGBAColor),
		new Tuple<int, ColorModel>(5, ColorModel.XMYK)
	);
	/// <summary>
	/// How the component values of a bitmap are interpreted.
	/// </summary>
	public enum ColorSpace
	{
		Gamma_1_8
	}
	internal static EnumMap<ColorSpace> mapColorSpace = new EnumMap<ColorSpace>(
		new Tuple<int, ColorSpace>(0, ColorSpace.Gamma_1_8)
	);
}
