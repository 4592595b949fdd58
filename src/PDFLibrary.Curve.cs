/*
 * Holds a curve as two end points, p1 and p2, and two control points, c1 and c2, each kept as a
 * private Point copy. Constructors, getters and setters all copy points, so a caller cannot change
 * a curve through a point it passed in or read out. Scale and Move change the curve in place and
 * return it for chaining, while Scaled and Moved run the same steps on a copy. Equality compares
 * all four points in order, and IsEquivalent also accepts the same curve traced in reverse.
 */
using System;
using System.Collections.Generic;
public abstract partial class PDFLibrary
{
	public class Curve<CS> where CS : CoordinateSpace, new()
	{
		protected Point<CS> p1;
		protected Point<CS> c1;
		protected Point<CS> c2;
		protected Point<CS> p2;
		public Curve()
		{
			p1 = new Point<CS>();
			c1 = new Point<CS>();
			c2 = new Point<CS>();
			p2 = new Point<CS>();
		}
		public Curve(Curve<CS> curve)
		{
			p1 = new Point<CS>(curve.p1);
			c1 = new Point<CS>(curve.c1);
			c2 = new Point<CS>(curve.c2);
			p2 = new Point<CS>(curve.p2);
		}
		public Curve(double p1X, double p1Y, double c1X, double c1Y, double c2X, double c2Y, double p2X, double p2Y)
		{
			p1 = new Point<CS>(p1X, p1Y);
			c1 = new Point<CS>(c1X, c1Y);
			c2 = new Point<CS>(c2X, c2Y);
			p2 = new Point<CS>(p2X, p2Y);
		}
		public Curve(Point<CS> p1, Point<CS> c1, Point<CS> c2, Point<CS> p2)
		{
			this.p1 = new Point<CS>(p1);
			this.c1 = new Point<CS>(c1);
			this.c2 = new Point<CS>(c2);
			this.p2 = new Point<CS>(p2);
		}
		/// <summary>
		/// Takes the points flat as p1, c1, c2, p2, each as X then Y. An array whose length is not
		/// 8 is rejected with ArgumentException.
		/// </summary>
		public Curve(double[] a)
		{
			if (a.Rank != 1 || a.Length != 8)
			{
				throw new ArgumentException();
			}
			p1 = new Point<CS>(a[0], a[1]);
			c1 = new Point<CS>(a[2], a[3]);
			c2 = new Point<CS>(a[4], a[5]);
			p2 = new Point<CS>(a[6], a[7]);
		}
		/// <summary>
		/// Puts each control point on the nearer end point, so the curve's end points and control
		/// points are just the line's two ends.
		/// </summary>
		public Curve(Line<CS> line)
		{
			p1 = new Point<CS>(line.P1);
			c1 = new Point<CS>(line.P1);
			c2 = new Point<CS>(line.P2);
			p2 = new Point<CS>(line.P2);
		}
		public override bool Equals(object obj)
		{
			Curve<CS> curve = obj as Curve<CS>;
			return (object)curve != null && EqualityComparer<Point<CS>>.Default.Equals(p1, curve.p1) && EqualityComparer<Point<CS>>.Default.Equals(c1, curve.c1) && EqualityComparer<Point<CS>>.Default.Equals(c2, curve.c2) && EqualityComparer<Point<CS>>.Default.Equals(p2, curve.p2);
		}
		public override int GetHashCode()
		{
			return (((unchecked(-1489801190 * -1521134295) + EqualityComparer<Point<CS>>.Default.GetHashCode(p1)) * -1521134295 + EqualityComparer<Point<CS>>.Default.GetHashCode(c1)) * -1521134295 + EqualityComparer<Point<CS>>.Default.GetHashCode(c2)) * -1521134295 + EqualityComparer<Point<CS>>.Default.GetHashCode(p2);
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
		public Point<CS> C1
		{
			get
			{
				return new Point<CS>(c1);
			}
			set
			{
				c1 = new Point<CS>(value);
			}
		}
		public Point<CS> C2
		{
			get
			{
				return new Point<CS>(c2);
			}
			set
			{
				c2 = new Point<CS>(value);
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
		public static bool operator ==(Curve<CS> curveA, Curve<CS> curveB)
		{
			return curveA.p1 == curveB.p1 && curveA.c1 == curveB.c1 && curveA.c2 == curveB.c2 && curveA.p2 == curveB.p2;
		}
		public static bool operator !=(Curve<CS> curveA, Curve<CS> curveB)
		{
			return !(curveA == curveB);
		}
		/// <summary>
		/// The reverse case pairs p1 with the other curve's p2 and also swaps the control points,
		/// since tracing a curve backwards reverses the order of its controls.
		/// </summary>
		public bool IsEquivalent(Curve<CS> curve)
		{
			return (p1 == curve.p1 && c1 == curve.c1 && c2 == curve.c2 && p2 == curve.p2) || (p1 == curve.p2 && c1 == curve.c2 && c2 == curve.c1 && p2 == curve.p1);
		}
		/// <summary>
		/// True only when all four points coincide, as in a curve built by the default constructor.
		/// </summary>
		public bool IsNull()
		{
			return p1 == c1 && p1 == c2 && p1 == p2;
		}
		public Point<CS> Center
		{
			get
			{
				return BoundingRect.Center;
			}
		}
		/// <summary>
		/// Spans the smallest and largest X and Y of all four points, so the control points count
		/// as well as the end points.
		/// </summary>
		public Rectangle<CS> BoundingRect
		{
			get
			{
				return new Rectangle<CS>(Math.Min(Math.Min(p1.X, c1.X), Math.Min(c2.X, p2.X)), Math.Min(Math.Min(p1.Y, c1.Y), Math.Min(c2.Y, p2.Y)), Math.Max(Math.Max(p1.X, c1.X), Math.Max(c2.X, p2.X)), Math.Max(Math.Max(p1.Y, c1.Y), Math.Max(c2.Y, p2.Y)));
			}
		}
		public Curve<CS> Scaled(double s)
		{
			return new Curve<CS>(this).Scale(s);
		}
		public Curve<CS> Scaled(double sx, double sy)
		{
			return new Curve<CS>(this).Scale(sx, sy);
		}
		public Curve<CS> Moved(double dx, double dy)
		{
			return new Curve<CS>(this).Move(dx, dy);
		}
		public Curve<CS> Moved(Offset<CS> offset)
		{
			return new Curve<CS>(this).Move(offset);
		}
		public Curve<CS> Scale(double s)
		{
			return Scale(s, s);
		}
		public Curve<CS> Scale(double sx, double sy)
		{
			// Negative factors are refused with ArgumentException before any point changes. Zero
			// is allowed and collapses that axis.
			if (sx < 0.0 || sy < 0.0)
			{
				throw new ArgumentException();
			}
			p1.X *= sx;
			p1.Y *= sy;
			c1.X *= sx;
			c1.Y *= sy;
			c2.X *= sx;
			c2.Y *= sy;
			p2.X *= sx;
			p2.Y *= sy;
			return this;
		}
		public Curve<CS> Move(double dx, double dy)
		{
			p1.Move(dx, dy);
			c1.Move(dx, dy);
			c2.Move(dx, dy);
			p2.Move(dx, dy);
			return this;
		}
		public Curve<CS> Move(Offset<CS> offset)
		{
			p1.Move(offset);
			c1.Move(offset);
			c2.Move(offset);
			p2.Move(offset);
			return this;
		}
	}
}
