using System;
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
	}
}
