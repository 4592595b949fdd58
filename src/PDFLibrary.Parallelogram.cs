/*
 * Keeps a parallelogram as three corners taken in order around it. The fourth corner is derived on
 * demand as p1 + p3 − p2, so the shape always stays a parallelogram. Points are copied on the way
 * in and out. Scale and Move change the corners in place and return this, while Scaled and Moved
 * work on a copy. IsRect and ToRect recognize the axis-aligned case and turn it into a Rectangle
 * from two opposite corners.
 */
using System;
using System.Collections.Generic;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Parallelogram with corners p1, p2, p3 and a fourth corner opposite p2 (see P4).
	/// </summary>
	public partial class Parallelogram<CS> where CS : CoordinateSpace, new()
	{
		protected Point<CS> p1;
		protected Point<CS> p2;
		protected Point<CS> p3;
		public Parallelogram()
		{
			p1 = new Point<CS>();
			p2 = new Point<CS>();
			p3 = new Point<CS>();
		}
		public Parallelogram(Parallelogram<CS> par)
		{
			p1 = new Point<CS>(par.p1);
			p2 = new Point<CS>(par.p2);
			p3 = new Point<CS>(par.p3);
		}
		public Parallelogram(Point<CS> p1, Point<CS> p2, Point<CS> p3)
		{
			this.p1 = new Point<CS>(p1);
			this.p2 = new Point<CS>(p2);
			this.p3 = new Point<CS>(p3);
		}
		public Parallelogram(double[] a)
		{
			if (a.Rank != 1 || a.Length != 6)
			{
				throw new ArgumentException();
			}
			p1 = new Point<CS>(a[0], a[1]);
			p2 = new Point<CS>(a[2], a[3]);
			p3 = new Point<CS>(a[4], a[5]);
		}
		public override bool Equals(object obj)
		{
			Parallelogram<CS> par = obj as Parallelogram<CS>;
			return (object)par != null && EqualityComparer<Point<CS>>.Default.Equals(p1, par.p1) && EqualityComparer<Point<CS>>.Default.Equals(p2, par.p2) && EqualityComparer<Point<CS>>.Default.Equals(p3, par.p3);
		}
		public override int GetHashCode()
		{
			return ((unchecked(-901473683 * -1521134295) + EqualityComparer<Point<CS>>.Default.GetHashCode(p1)) * -1521134295 + EqualityComparer<Point<CS>>.Default.GetHashCode(p2)) * -1521134295 + EqualityComparer<Point<CS>>.Default.GetHashCode(p3);
		}
		public Point<CS> P1
		{
			get
			{
				return new Point<CS>(p1);
			}
			set
			{
				p1 = new Point<CS>(value);
			}
		}
		public Point<CS> P2
		{
			get
			{
				return new Point<CS>(p2);
			}
			set
			{
				p2 = new Point<CS>(value);
			}
		}
		public Point<CS> P3
		{
			get
			{
				return new Point<CS>(p3);
			}
			set
			{
				p3 = new Point<CS>(value);
			}
		}
		public Point<CS> P4
		{
			get
			{
				// For example, p1 (0, 0), p2 (2, 0) and p3 (2, 1) give P4 (0, 1).
				return new Point<CS>(p1.X + p3.X - p2.X, p1.Y + p3.Y - p2.Y);
			}
			// Keeps p1 and p3 and moves p2 to the point opposite the given value through the
			// center, so P4 then reads back that value.
			set
			{
				p2 = new Point<CS>(p1.X + p3.X - value.X, p1.Y + p3.Y - value.Y);
			}
		}
		public static bool operator ==(Parallelogram<CS> parA, Parallelogram<CS> parB)
		{
			return parA.p1 == parB.p1 && parA.p2 == parB.p2 && parA.p3 == parB.p3;
		}
		public static bool operator !=(Parallelogram<CS> parA, Parallelogram<CS> parB)
		{
			return !(parA == parB);
		}
		/// <summary>
		/// Accepts the eight ways of reading the same four-corner cycle as three consecutive
		/// corners: four starting corners in the stored direction, then four in reverse.
		/// </summary>
		public bool IsEquivalent(Parallelogram<CS> par)
		{
			Point<CS> p = par.P4;
			return (p1 == par.p1 && p2 == par.p2 && p3 == par.p3) || (p1 == par.p2 && p2 == par.p3 && p3 == p) || (p1 == par.p3 && p2 == p && p3 == par.p1) || (p1 == p && p2 == par.p1 && p3 == par.p2) || (p1 == par.p3 && p2 == par.p2 && p3 == par.p1) || (p1 == p && p2 == par.p3 && p3 == par.p2) || (p1 == par.p1 && p2 == p && p3 == par.p3) || (p1 == par.p2 && p2 == par.p1 && p3 == p);
		}
		public bool IsNull()
		{
			return p1 == p2 && p1 == p3;
		}
		/// <summary>
		/// True when side p1–p2 is vertical and p2–p3 horizontal, or the other way round, which
		/// makes the shape an axis-aligned rectangle.
		/// </summary>
		public bool IsRect()
		{
			return (p1.X == p2.X && p2.Y == p3.Y) || (p1.Y == p2.Y && p2.X == p3.X);
		}
		/// <summary>
		/// This is the midpoint of diagonal p1–p3, which is also the midpoint of p2–P4.
		/// </summary>
		public Point<CS> Center
		{
			get
			{
				return new Point<CS>((p1.X + p3.X) / 2.0, (p1.Y + p3.Y) / 2.0);
			}
		}
		public Rectangle<CS> BoundingRect
		{
			get
			{
				Point<CS> p = P4;
				return new Rectangle<CS>(Math.Min(Math.Min(p1.X, p2.X), Math.Min(p3.X, p.X)), Math.Min(Math.Min(p1.Y, p2.Y), Math.Min(p3.Y, p.Y)), Math.Max(Math.Max(p1.X, p2.X), Math.Max(p3.X, p.X)), Math.Max(Math.Max(p1.Y, p2.Y), Math.Max(p3.Y, p.Y)));
			}
		}
		/// <summary>
		/// Throws NotSupportedException unless IsRect holds. p1 and p3 are opposite corners, so
		/// together they fix the rectangle.
		/// </summary>
		public Rectangle<CS> ToRect() {
            if (!IsRect()) {
                throw new NotSupportedException();
            }
            return new Rectangle<CS>(p1, p3);
        }
		public Parallelogram<CS> Scaled(double s)
		{
			return new Parallelogram<CS>(this).Scale(s);
		}
		public Parallelogram<CS> Scaled(double sx, double sy)
		{
			return new Parallelogram<CS>(this).Scale(sx, sy);
		}
		public Parallelogram<CS> Moved(double dx, double dy)
		{
			return new Parallelogram<CS>(this).Move(dx, dy);
		}
		public Parallelogram<CS> Moved(Offset<CS> offset)
		{
			return new Parallelogram<CS>(this).Move(offset);
		}
		public Parallelogram<CS> Scale(double s)
		{
			return Scale(s, s);
		}
		/// <summary>
		/// Negative factors throw ArgumentException. The fourth corner needs no update because it
		/// is derived.
		/// </summary>
		public Parallelogram<CS> Scale(double sx, double sy)
		{
			if (sx < 0.0 || sy < 0.0)
			{
				throw new ArgumentException();
			}
			p1.X *= sx;
			p1.Y *= sy;
			p2.X *= sx;
			p2.Y *= sy;
			p3.X *= sx;
			p3.Y *= sy;
			return this;
		}
		public Parallelogram<CS> Move(double dx, double dy)
		{
			p1.X += dx;
			p1.Y += dy;
			p2.X += dx;
			p2.Y += dy;
			p3.X += dx;
			p3.Y += dy;
			return this;
		}
		public Parallelogram<CS> Move(Offset<CS> offset)
		{
			return Move(offset.DX, offset.DY);
		}
	}
}
