using System;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Displacement between two points; unlike a point it is not moved by a translation.
	/// </summary>
	public class Offset<CS> where CS : CoordinateSpace, new()
	{
		protected double dx;
		protected double dy;
		public Offset(double dx, double dy)
		{
			this.dx = dx;
			this.dy = dy;
		}
		public double DX
		{
			get
			{
				return dx;
			}
		}
		public double DY
		{
			get
			{
				return dy;
			}
		}
	}
}
