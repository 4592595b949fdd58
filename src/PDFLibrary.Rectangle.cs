/*
 * Stores a rectangle in a generic coordinate space as its two corners exactly as given, with
 * read-only coordinates and a computed centre.
 */
using System;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Axis-aligned rectangle given by the corners (x1, y1) and (x2, y2), kept as passed in.
	/// </summary>
	public class Rectangle<CS> where CS : CoordinateSpace, new()
	{
		protected double x1;
		protected double y1;
		protected double x2;
		protected double y2;
		public Rectangle(double x1, double y1, double x2, double y2)
		{
			this.x1 = x1;
			this.y1 = y1;
			this.x2 = x2;
			this.y2 = y2;
		}
		public Rectangle(Point<CS> p1, Point<CS> p2)
		{
			x1 = p1.X;
			y1 = p1.Y;
			x2 = p2.X;
			y2 = p2.Y;
		}
		/// <summary>
		/// Copies the four coordinates, so the new rectangle shares no state with rect.
		/// </summary>
		public Rectangle(Rectangle<CS> rect)
		{
			x1 = rect.x1;
			y1 = rect.y1;
			x2 = rect.x2;
			y2 = rect.y2;
		}
		public double X1
		{
			get
			{
				return x1;
			}
		}
		public double Y1
		{
			get
			{
				return y1;
			}
		}
		public double X2
		{
			get
			{
				return x2;
			}
		}
		public double Y2
		{
			get
			{
				return y2;
			}
		}
		/// <summary>
		/// Midpoint of the two corners, so corner order does not matter: (10, 40) and (30, 20) both
		/// give (20, 30).
		/// </summary>
		public Point<CS> Center
		{
			get
			{
				return new Point<CS>((x1 + x2) / 2.0, (y1 + y2) / 2.0);
			}
		}
	}
}
