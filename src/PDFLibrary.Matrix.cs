/*
 * Represents an affine map from FromCS to ToCS as the six numbers A to F, starting as the identity
 * 1, 0, 0, 1, 0, 0. A point (x, y) goes to (A·x + C·y + E, B·x + D·y + F). Lines, parallelograms
 * and curves are mapped by sending each of their defining points through that point transform.
 * Multiplied chains a FromCS-to-ToCS matrix with a ToCS-to-CS one and Inverted maps back, so the
 * type parameters keep chained spaces matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public abstract partial class PDFLibrary
{
	public class Matrix<FromCS, ToCS> where FromCS : CoordinateSpace, new()
		where ToCS : CoordinateSpace, new()
	{
		protected double[] matrix;
		public Matrix()
		{
			matrix = new double[] { 1.0, 0.0, 0.0, 1.0, 0.0, 0.0 };
		}
		public Matrix(Matrix<FromCS, ToCS> matrix)
		{
			this.matrix = (double[])matrix.matrix.Clone();
		}
		public Matrix(double[] a)
		{
			if (a.Rank != 1 || a.Length != 6)
			{
				throw new ArgumentException();
			}
			matrix = (double[])a.Clone();
		}
		public Matrix(double a, double b, double c, double d, double e, double f)
		{
			matrix = new double[] { a, b, c, d, e, f };
		}
		public override bool Equals(object obj)
		{
			Matrix<FromCS, ToCS> matrix = obj as Matrix<FromCS, ToCS>;
			// Compares the six entries, as operator == does.
			return (object)matrix != null && this.matrix.SequenceEqual(matrix.matrix);
		}
		public override int GetHashCode()
		{
			return -79939124 + HashCode.Combine(matrix[0], matrix[1], matrix[2], matrix[3], matrix[4], matrix[5]);
		}
		public double A
		{
			get
			{
				return matrix[0];
			}
			set
			{
				matrix[0] = value;
			}
		}
		public double B
		{
			get
			{
				return matrix[1];
			}
			set
			{
				matrix[1] = value;
			}
		}
		public double C
		{
			get
			{
				return matrix[2];
			}
			set
			{
				matrix[2] = value;
			}
		}
		public double D
		{
			get
			{
				return matrix[3];
			}
			set
			{
				matrix[3] = value;
			}
		}
		public double E
		{
			get
			{
				return matrix[4];
			}
			set
			{
				matrix[4] = value;
			}
		}
		public double F
		{
			get
			{
				return matrix[5];
			}
			set
			{
				matrix[5] = value;
			}
		}
		public double[] Data
		{
			get
			{
				return (double[])matrix.Clone();
			}
			set
			{
				if (value.Rank != 1 || value.Length != 6)
				{
					throw new ArgumentException();
				}
				matrix = (double[])value.Clone();
			}
		}
		public static bool operator ==(Matrix<FromCS, ToCS> matrixA, Matrix<FromCS, ToCS> matrixB)
		{
			return matrixA.matrix.SequenceEqual(matrixB.matrix);
		}
		public static bool operator !=(Matrix<FromCS, ToCS> matrixA, Matrix<FromCS, ToCS> matrixB)
		{
			return !(matrixA == matrixB);
		}
		public bool IsIdentity()
		{
			return matrix.SequenceEqual(new double[] { 1.0, 0.0, 0.0, 1.0, 0.0, 0.0 });
		}
		public bool IsBad()
		{
			return Determinant == 0.0;
		}
		/// <summary>
		/// True when A and D are both zero, which leaves only the axis-swapping terms B and C. Also
		/// true when B and C are both zero, which leaves an axis-aligned scale.
		/// </summary>
		public bool IsSimple()
		{
			return (matrix[0] == 0.0 && matrix[3] == 0.0) || (matrix[1] == 0.0 && matrix[2] == 0.0);
		}
		public double Determinant
		{
			get
			{
				return matrix[0] * matrix[3] - matrix[2] * matrix[1];
			}
		}
		/// <summary>
		/// Applies matrixA first and then matrixB. For example, a scale by 2 followed by a move
		/// with E = 10 gives A = 2, D = 2, E = 10.
		/// </summary>
		public static Matrix<FromCS, CS> Multiplied<CS>(Matrix<FromCS, ToCS> matrixA, Matrix<ToCS, CS> matrixB) where CS : CoordinateSpace, new()
		{
			return new Matrix<FromCS, CS>(matrixA.A * matrixB.A + matrixA.B * matrixB.C, matrixA.A * matrixB.B + matrixA.B * matrixB.D, matrixA.C * matrixB.A + matrixA.D * matrixB.C, matrixA.C * matrixB.B + matrixA.D * matrixB.D, matrixA.E * matrixB.A + matrixA.F * matrixB.C + matrixB.E, matrixA.E * matrixB.B + matrixA.F * matrixB.D + matrixB.F);
		}
		/// <summary>
		/// Throws NotSupportedException when the determinant is zero. For A = D = 2 and E = 10, the
		/// determinant is 4, so the result has A = D = 0.5 and E = (0·0 − 2·10) / 4 = −5.
		/// </summary>
		public Matrix<ToCS, FromCS> Inverted()
		{
			double determinant = Determinant;
			if (determinant == 0.0)
			{
				throw new NotSupportedException();
			}
			return new Matrix<ToCS, FromCS>(matrix[3] / determinant, -matrix[1] / determinant, -matrix[2] / determinant, matrix[0] / determinant, (matrix[2] * matrix[5] - matrix[3] * matrix[4]) / determinant, (matrix[1] * matrix[4] - matrix[0] * matrix[5]) / determinant);
		}
		/// <summary>
		/// Maps the origin and the point one offset away from it, then takes the offset between the
		/// two images. E and F cancel, so only A to D act on the offset.
		/// </summary>
		public Offset<ToCS> Transform(Offset<FromCS> offset)
		{
			return Transform(new Point<FromCS>().Move(offset)).Offset(Transform(new Point<FromCS>()));
		}
		public Point<ToCS> Transform(Point<FromCS> point)
		{
			return new Point<ToCS>(point.X * matrix[0] + point.Y * matrix[2] + matrix[4], point.X * matrix[1] + point.Y * matrix[3] + matrix[5]);
		}
		public Line<ToCS> Transform(Line<FromCS> line)
		{
			return new Line<ToCS>(Transform(line.P1), Transform(line.P2));
		}
		/// <summary>
		/// Corners (X1, Y1), (X2, Y1) and (X2, Y2) become P1, P2 and P3, and the fourth corner (X1,
		/// Y2) follows from Parallelogram.P4. This lets the result be rotated or skewed.
		/// </summary>
		public Parallelogram<ToCS> Transform(Rectangle<FromCS> rect)
		{
			return Transform(new Parallelogram<FromCS>(new Point<FromCS>(rect.X1, rect.Y1), new Point<FromCS>(rect.X2, rect.Y1), new Point<FromCS>(rect.X2, rect.Y2)));
		}
		public Parallelogram<ToCS> Transform(Parallelogram<FromCS> par)
		{
			return new Parallelogram<ToCS>(Transform(par.P1), Transform(par.P2), Transform(par.P3));
		}
		public Curve<ToCS> Transform(Curve<FromCS> curve)
		{
			return new Curve<ToCS>(Transform(curve.P1), Transform(curve.C1), Transform(curve.C2), Transform(curve.P2));
		}
	}
}
