using System;
public abstract partial class PDFLibrary
{
	public class Point<CS> where CS : CoordinateSpace, new()
	{
		protected double x;
		protected double y;
		public Point()
		{
			x = 0.0;
			y = 0.0;
		}
		public Point(double x, double y)
		{
			this.x = x;
			this.y = y;
		}
		public Point(Point<CS> point)
		{
			x = point.x;
			y = point.y;
		}
		public override bool Equals(object obj)
		{
			Point<CS> point = obj as Point<CS>;
			// The cast to object skips operator !=, which would dereference null.
			return (object)point != null && x == point.x && y == point.y;
		}
		public override int GetHashCode()
		{
			return (unchecked(1502939027 * -1521134295) + x.GetHashCode()) * -1521134295 + y.GetHashCode();
		}
		public double X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}
		public double Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}
		/// <summary>
		/// Dereferences both operands, so comparing with null throws instead of returning false.
		/// </summary>
		public static bool operator ==(Point<CS> pointA, Point<CS> pointB)
		{
			return pointA.x == pointB.x && pointA.y == pointB.y;
		}
		public static bool operator !=(Point<CS> pointA, Point<CS> pointB)
		{
			return !(pointA == pointB);
		}
		/// <summary>
		/// Moves this point in place and returns it for chaining.
		/// </summary>
		public Point<CS> Move(double dx, double dy)
		{
			x += dx;
			y += dy;
			return this;
		}
		public Point<CS> Move(Offset<CS> offset)
		{
			return Move(offset.DX, offset.DY);
		}
		/// <summary>
		/// The offset from point to this point, so point.Move(Offset(point)) lands on this point.
		/// </summary>
		public Offset<CS> Offset(Point<CS> point)
		{
			return new Offset<CS>(x - point.x, y - point.y);
		}
	}
}
