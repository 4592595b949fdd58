/*
 * Holds a segment as two points of one typed coordinate space, so segments from different spaces
 * cannot be mixed.
 */
using System;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Straight segment from p1 to p2.
	/// </summary>
	public class Line<CS> where CS : CoordinateSpace, new()
	{
		protected Point<CS> p1;
		protected Point<CS> p2;
		public Line(double x1, double y1, double x2, double y2)
		{
			p1 = new Point<CS>(x1, y1);
			p2 = new Point<CS>(x2, y2);
		}
		public Line(Point<CS> p1, Point<CS> p2)
		{
			// Builds new Point objects from those passed, and P1 and P2 return new ones too, so
			// the line shares no Point instance with its callers.
			this.p1 = new Point<CS>(p1);
			this.p2 = new Point<CS>(p2);
		}
		public Line(Line<CS> line)
		{
			p1 = new Point<CS>(line.p1);
			p2 = new Point<CS>(line.p2);
		}
		public Point<CS> P1
		{
			get
			{
				return new Point<CS>(p1);
			}
		}
		public Point<CS> P2
		{
			get
			{
				return new Point<CS>(p2);
			}
		}
	}
}
