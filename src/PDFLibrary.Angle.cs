/*
 * Stores an angle as a single clockwise value in the units of CS. Every write is normalized
 * through NormalizeAngle, except the default zero and the copy constructors. Counter-clockwise
 * input becomes clockwise by subtracting it from UnitsPerCircle, and CCW reads it back the same
 * way.
 */
using System;
public abstract partial class PDFLibrary
{
	public class Angle<CS> where CS : AngleUnits, new()
	{
		protected double value;
		public Angle()
		{
			value = 0.0;
		}
		public Angle(Angle<CS> angle)
		{
			value = angle.value;
		}
		public Angle(double value, bool cw)
		{
			this.value = NormalizeAngle<CS>(cw ? value : new CS().UnitsPerCircle - value);
		}
		public Angle(RightAngle<CS> rightAngle)
		{
			value = rightAngle.CW;
		}
		public override bool Equals(object obj)
		{
			Angle<CS> angle = obj as Angle<CS>;
			return (object)angle != null && value == angle.value;
		}
		public override int GetHashCode()
		{
			return -1584136870 + value.GetHashCode();
		}
		public double CW
		{
			get
			{
				return value;
			}
			set
			{
				this.value = NormalizeAngle<CS>(value);
			}
		}
		public double CCW
		{
			get
			{
				return NormalizeAngle<CS>(new CS().UnitsPerCircle - value);
			}
			set
			{
				this.value = NormalizeAngle<CS>(new CS().UnitsPerCircle - value);
			}
		}
		public RightAngle<CS> ToRightAngle()
		{
			return new RightAngle<CS>(value, true);
		}
		/// <summary>
		/// Changes this angle in place and returns it, whereas + builds a new Angle.
		/// </summary>
		public Angle<CS> Rotate(Angle<CS> angle)
		{
			value = NormalizeAngle<CS>(value + angle.value);
			return this;
		}
		public static bool operator ==(Angle<CS> angleA, Angle<CS> angleB)
		{
			return angleA.value == angleB.value;
		}
		public static bool operator !=(Angle<CS> angleA, Angle<CS> angleB)
		{
			return !(angleA == angleB);
		}
		/// <summary>
		/// Returns the shorter way round. With a UnitsPerCircle of 360, values 350 and 10 give a
		/// raw difference of 340, which is more than half a circle, so 20 is returned.
		/// </summary>
		public double Diff(Angle<CS> angle)
		{
			double unitsPerCircle = new CS().UnitsPerCircle;
			double diff = Math.Abs(value - angle.value);
			return (diff * 2.0 <= unitsPerCircle) ? diff : (unitsPerCircle - diff);
		}
		public static Angle<CS> operator +(Angle<CS> angleA, Angle<CS> angleB)
		{
			return new Angle<CS>(angleA.value + angleB.value, true);
		}
		public static Angle<CS> operator -(Angle<CS> angleA, Angle<CS> angleB)
		{
			return new Angle<CS>(angleA.value - angleB.value, true);
		}
	}
}
