/*
 * Restricts an angle to whole quarter turns of the CS units. Every value coming in through a
 * constructor or setter is tested with value % (UnitsPerCircle / 4), and any other value throws
 * ArgumentException. Storage, equality, Diff and the clockwise convention follow Angle. EnumMap,
 * in the same file, translates between integers and values of T by a linear scan of its pairs.
 */
using System;
using System.Collections.Generic;
public abstract partial class PDFLibrary
{
	public class RightAngle<CS> where CS : AngleUnits, new()
	{
		protected double value;
		public RightAngle()
		{
			value = 0.0;
		}
		public RightAngle(RightAngle<CS> angle)
		{
			value = angle.value;
		}
		/// <summary>
		/// Tests the caller's value, not the flipped one. With a UnitsPerCircle of 360, 90 or −180
		/// pass and 45 throws. The flip keeps whole quarters whole, so the test holds either way.
		/// </summary>
		public RightAngle(double value, bool cw)
		{
			double unitsPerCircle = new CS().UnitsPerCircle;
			this.value = (cw ? value : (unitsPerCircle - value));
			if (value % (unitsPerCircle / 4.0) != 0.0)
			{
				throw new ArgumentException();
			}
			this.value = NormalizeAngle<CS>(this.value);
		}
		public RightAngle(Angle<CS> angle)
		{
			value = angle.CW;
			if (value % (new CS().UnitsPerCircle / 4.0) != 0.0)
			{
				throw new ArgumentException();
			}
		}
		public override bool Equals(object obj)
		{
			RightAngle<CS> angle = obj as RightAngle<CS>;
			return (object)angle != null && value == angle.value;
		}
		public override int GetHashCode()
		{
			return -1584136870 + value.GetHashCode();
		}
		public double CW {
			get {
                return value;
            }
			set {
                // Refuses a value that is not a quarter multiple, as the constructors do.
                if (value % (new CS().UnitsPerCircle / 4.0) != 0.0)
                {
                    throw new ArgumentException();
                }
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
				// Goes through CW, so the same quarter check applies.
				CW = new CS().UnitsPerCircle - value;
			}
		}
		/// <summary>
		/// No check is needed here, because the sum of two quarter multiples is itself a quarter
		/// multiple.
		/// </summary>
		public RightAngle<CS> Rotate(RightAngle<CS> angle)
		{
			value = NormalizeAngle<CS>(value + angle.value);
			return this;
		}
		public static bool operator ==(RightAngle<CS> angleA, RightAngle<CS> angleB)
		{
			return angleA.value == angleB.value;
		}
		public static bool operator !=(RightAngle<CS> angleA, RightAngle<CS> angleB)
		{
			return !(angleA == angleB);
		}
		public double Diff(RightAngle<CS> angle)
		{
			double unitsPerCircle = new CS().UnitsPerCircle;
			double diff = Math.Abs(value - angle.value);
			return (diff * 2.0 <= unitsPerCircle) ? diff : (unitsPerCircle - diff);
		}
		public static RightAngle<CS> operator +(RightAngle<CS> angleA, RightAngle<CS> angleB)
		{
			return new RightAngle<CS>(angleA.value + angleB.value, true);
		}
		public static RightAngle<CS> operator -(RightAngle<CS> angleA, RightAngle<CS> angleB)
		{
			return new RightAngle<CS>(angleA.value - angleB.value, true);
		}
	}
	internal class EnumMap<T> : HashSet<Tuple<int, T>>
	{
		public EnumMap(params Tuple<int, T>[] collection) : 
			base(collection)
		{
		}
		/// <summary>
		/// Compares hash codes rather than calling Equals, and returns the first match in the set's
		/// enumeration order. If nothing matches, it throws ArgumentException.
		/// </summary>
		public int Map(T t)
		{
			foreach (Tuple<int, T> tuple in this)
			{
				if (tuple.Item2.GetHashCode() == t.GetHashCode())
				{
					return tuple.Item1;
				}
			}
			throw new ArgumentException();
		}
		/// <summary>
		/// An int's hash code is its value, so this finds the pair whose integer equals i.
		/// </summary>
		public T Map(int i)
		{
			foreach (Tuple<int, T> tuple in this)
			{
				if (tuple.Item1.GetHashCode() == i.GetHashCode())
				{
					return tuple.Item2;
				}
			}
			throw new ArgumentException();
		}
	}
}
