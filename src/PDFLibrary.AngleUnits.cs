using System;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Unit in which an angle is measured, given by how many units make a full circle.
	/// </summary>
	public abstract class AngleUnits
	{
		public abstract double UnitsPerCircle
		{
			get;
		}
	}
	public class Degs : AngleUnits
	{
		public override double UnitsPerCircle
		{
			get
			{
				return 360.0;
			}
		}
	}
	/// <summary>
	/// Brings value into [0, UnitsPerCircle) of CS; e.g. -90 and 450 degrees give 270 and 90.
	/// </summary>
	internal static double NormalizeAngle<CS>(double value) where CS : AngleUnits, new()
	{
		double unitsPerCircle = new CS().UnitsPerCircle;
		double result = value % unitsPerCircle;
		if (result < 0.0)
		{
			result += unitsPerCircle;
		}
		// A tiny negative remainder can round up to a full circle, and adding 0.0 turns -0.0
		// into 0.0.
		return (result >= unitsPerCircle) ? 0.0 : result + 0.0;
	}
}
