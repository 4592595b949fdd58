/*
 * Checks the geometry value types: angles with their turning sense and the right-angle
 * restriction, matrices between spaces, Bézier curves and parallelograms. Small numbers keep every
 * expected result workable by hand, and each test covers equality, equivalence and the exceptions
 * for input with no valid result.
 */
using System;
using Xunit;
using static PDFLibrary;

// The geometry values that every page and content call passes.
public class GeometryTests
{
	[Fact]
	public void AnglesNormaliseAndConvertBetweenTurningSenses()
	{
		// With false the angle turns counter-clockwise: 90 CCW is 270 CW.
		Angle<Degs> angle = new Angle<Degs>(90, false);
		Assert.Equal(270, angle.CW);
		Assert.Equal(90, angle.CCW);
		// Diff measures across zero, so 350 to 10 gives 20, not 340.
		Assert.Equal(20, new Angle<Degs>(350, true).Diff(new Angle<Degs>(10, true)));
		// 270 CW plus 540 CW, which is 180 after normalising, is 450, that is 90 CW.
		Assert.Equal(90, (angle + new Angle<Degs>(540, true)).CW);
		Assert.Equal(angle, new Angle<Degs>(-90, true));
		Assert.False(angle.Equals(null));

		// -90 CW normalises to 270; only multiples of 90 are accepted, and a rejected set leaves
		// the old value.
		RightAngle<Degs> right = new RightAngle<Degs>(-90, true);
		Assert.Equal(270, right.CW);
		Assert.Equal(right, new Angle<Degs>(270, true).ToRightAngle());
		Assert.Throws<ArgumentException>(() => new RightAngle<Degs>(45, true));
		Assert.Throws<ArgumentException>(() => new RightAngle<Degs>(new Angle<Degs>(100, true)));
		Assert.Throws<ArgumentException>(() => right.CW = 45);
		Assert.Throws<ArgumentException>(() => right.CCW = 100);
		Assert.Equal(270, right.CW);
	}

	[Fact]
	public void MatricesMultiplyInvertAndTransform()
	{
		// Scale by 2, then move by (4, 0).
		Matrix<ContentSpace, PageSpace> m = new Matrix<ContentSpace, PageSpace>(2, 0, 0, 2, 4, 0);
		Matrix<PageSpace, ContentSpace> inverse = m.Inverted();
		// The inverse halves the scale and moves by -4 / 2 = -2.
		Assert.Equal(new double[] { 0.5, 0, 0, 0.5, -2, 0 }, inverse.Data);
		Assert.True(Matrix<ContentSpace, PageSpace>.Multiplied(m, inverse).IsIdentity());
		// The determinant is 1 * 4 - 2 * 2 = 0, so there is no inverse.
		Assert.Throws<NotSupportedException>(() => new Matrix<ContentSpace, PageSpace>(1, 2, 2, 4, 0, 0).Inverted());

		// (1, 1) scales to (2, 2) and moves to (6, 2); an offset is not moved and stays (2, 2).
		Assert.Equal(new Point<PageSpace>(6, 2), m.Transform(new Point<ContentSpace>(1, 1)));
		Offset<PageSpace> offset = m.Transform(new Offset<ContentSpace>(1, 1));
		Assert.Equal(2, offset.DX);
		Assert.Equal(2, offset.DY);
		Parallelogram<PageSpace> par = m.Transform(new Rectangle<ContentSpace>(0, 0, 1, 1));
		// Corner (0, 1) scales to (0, 2) and moves to (4, 2).
		Assert.Equal(new Point<PageSpace>(4, 2), par.P4);
		Curve<PageSpace> curve = m.Transform(new Curve<ContentSpace>(0, 0, 1, 0, 1, 1, 0, 1));
		Assert.Equal(new Point<PageSpace>(6, 2), curve.C2);

		// A matrix built without arguments equals the identity, hash code included.
		Assert.True(new Matrix<PageSpace, PageSpace>(1, 0, 0, 1, 0, 0).Equals(new Matrix<PageSpace, PageSpace>()));
		Assert.Equal(new Matrix<PageSpace, PageSpace>(1, 0, 0, 1, 0, 0).GetHashCode(), new Matrix<PageSpace, PageSpace>().GetHashCode());
		Assert.False(m.Equals(null));
	}

	[Fact]
	public void CurvesAndParallelogramsBoundAndCompare()
	{
		Curve<PageSpace> curve = new Curve<PageSpace>(0, 0, 5, -2, 1, 4, 3, 1);
		Rectangle<PageSpace> bounds = curve.BoundingRect;
		// The expected bounds are the minimum and maximum over all four points, controls included:
		// 5 and -2 from the first control point, 4 from the second.
		Assert.Equal(new double[] { 0, -2, 5, 4 }, new[] { bounds.X1, bounds.Y1, bounds.X2, bounds.Y2 });
		Curve<PageSpace> reversed = new Curve<PageSpace>(3, 1, 1, 4, 5, -2, 0, 0);
		// The same points in reverse order are equivalent but not equal.
		Assert.True(curve.IsEquivalent(reversed));
		Assert.False(curve.Equals(reversed));
		Assert.False(curve.Equals(null));
		Assert.Throws<ArgumentException>(() => curve.Scale(-1));

		Parallelogram<PageSpace> rect = new Parallelogram<PageSpace>(new Point<PageSpace>(0, 0), new Point<PageSpace>(2, 0), new Point<PageSpace>(2, 1));
		// The fourth corner is P1 + P3 - P2 = (0, 1).
		Assert.Equal(new Point<PageSpace>(0, 1), rect.P4);
		Assert.True(rect.IsRect());
		Assert.Equal(2, rect.ToRect().X2);
		// The same corners started from another point: equivalent, not equal.
		Parallelogram<PageSpace> turned = new Parallelogram<PageSpace>(rect.P3, rect.P4, rect.P1);
		Assert.True(rect.IsEquivalent(turned));
		Assert.False(rect.Equals(turned));

		// P4 works out to (1, 1), and the bound X2 of 3 comes from P3.
		Parallelogram<PageSpace> skewed = new Parallelogram<PageSpace>(new double[] { 0, 0, 2, 0, 3, 1 });
		Assert.False(skewed.IsRect());
		Assert.Throws<NotSupportedException>(() => skewed.ToRect());
		Assert.Equal(3, skewed.BoundingRect.X2);
		// Moved returns a new value; the original keeps P1.X at 0.
		Assert.Equal(1, skewed.Moved(1, 1).P1.X);
		Assert.Equal(0, skewed.P1.X);
	}
}
