/*
 * Reads and edits the segments of a native shape path. Each segment is a cubic Bezier stored as
 * eight doubles: P1, C1, C2, P2, each as X then Y. Readers unpack that flat array into Curve
 * values. Writers pack Curve or Line values into it and pass the segment count. A line is sent as
 * a degenerate curve whose first control point equals P1 and second equals P2. The Set and Add
 * methods differ only in which native function receives the buffer.
 */
using System;

public partial class PDFLibrary
{
	public class ShapeObject : PathObject
	{
		internal ShapeObject(IntPtr handle) : base(handle) { }

		public int GetNumOfSegments()
		{
			int result = 0;
			Exception.Test(PLSShapeObjectGetNumOfSegments(handle, ref result));
			return result;
		}

		/// <summary>
		/// Requests one segment into an eight-slot buffer and lets the Curve array constructor read
		/// the coordinates.
		/// </summary>
		public Curve<ContentSpace> GetSegment(int segmentNo)
		{
			double[] segments = new double[8];
			Exception.Test(PLSShapeObjectGetSegments(handle, segmentNo, 1, segments));
			return new Curve<ContentSpace>(segments);
		}

		/// <summary>
		/// The buffer holds eight doubles per segment, and segment i starts at index i*8; for
		/// example, i = 2 reads indices 16 to 23. A count of zero gives an empty array, and a
		/// negative count makes the array allocation throw.
		/// </summary>
		public Curve<ContentSpace>[] GetSegments(int segmentNo, int numOfSegments)
		{
			double[] segments = new double[8 * numOfSegments];
			Exception.Test(PLSShapeObjectGetSegments(handle, segmentNo, numOfSegments, segments));
			Curve<ContentSpace>[] curves = new Curve<ContentSpace>[numOfSegments];
			for (int i = 0; i < numOfSegments; ++i)
			{
				curves[i] = new Curve<ContentSpace>(	segments[i * 4 * 2],
														segments[i * 4 * 2 + 1],
														segments[i * 4 * 2 + 2],
														segments[i * 4 * 2 + 3],
														segments[i * 4 * 2 + 4],
														segments[i * 4 * 2 + 5],
														segments[i * 4 * 2 + 6],
														segments[i * 4 * 2 + 7]);
			}
			return curves;
		}

		/// <summary>
		/// Overwrites segment segmentNo with the curve's four points in the order P1, C1, C2, P2.
		/// </summary>
		public void SetSegment(int segmentNo, Curve<ContentSpace> curve)
		{
			double[] coords = new double[]	{ curve.P1.X, curve.P1.Y,
													curve.C1.X, curve.C1.Y,
													curve.C2.X, curve.C2.Y,
													curve.P2.X, curve.P2.Y };
			Exception.Test(PLSShapeObjectSetSegments(handle, segmentNo, coords, 1));
		}

		/// <summary>
		/// Writes the line as a curve with C1 = P1 and C2 = P2. For example, the line (0,0)-(10,5)
		/// becomes {0,0, 0,0, 10,5, 10,5}, which draws as a straight line.
		/// </summary>
		public void SetSegment(int segmentNo, Line<ContentSpace> line)
		{
			double[] coords = new double[]	{ line.P1.X, line.P1.Y,
													line.P1.X, line.P1.Y,
													line.P2.X, line.P2.Y,
													line.P2.X, line.P2.Y };
			Exception.Test(PLSShapeObjectSetSegments(handle, segmentNo, coords, 1));
		}

		/// <summary>
		/// A null array throws ArgumentException before any native call; an empty array sends a
		/// zero-length buffer with count 0.
		/// </summary>
		public void SetSegments(int segmentNo, Curve<ContentSpace>[] curves)
		{
			if (curves == null || curves.Rank != 1)
			{
				throw new ArgumentException("Wrong argument value");
			}
			double[] coords = new double[curves.Length * 4 * 2];
			for (int i = 0; i < curves.Length; ++i)
			{
				coords[i * 4 * 2] = curves[i].P1.X;
				coords[i * 4 * 2 + 1] = curves[i].P1.Y;
				coords[i * 4 * 2 + 2] = curves[i].C1.X;
				coords[i * 4 * 2 + 3] = curves[i].C1.Y;
				coords[i * 4 * 2 + 4] = curves[i].C2.X;
				coords[i * 4 * 2 + 5] = curves[i].C2.Y;
				coords[i * 4 * 2 + 6] = curves[i].P2.X;
				coords[i * 4 * 2 + 7] = curves[i].P2.Y;
			}
			Exception.Test(PLSShapeObjectSetSegments(handle, segmentNo, coords, curves.Length));
		}

		/// <summary>
		/// Packs each line as a degenerate curve, in the same layout as the single-line overload.
		/// </summary>
		public void SetSegments(int segmentNo, Line<ContentSpace>[] lines)
		{
			if (lines == null || lines.Rank != 1)
			{
				throw new ArgumentException("Wrong argument value");
			}
			double[] coords = new double[lines.Length * 4 * 2];
			for (int i = 0; i < lines.Length; ++i)
			{
				coords[i * 4 * 2] = lines[i].P1.X;
				coords[i * 4 * 2 + 1] = lines[i].P1.Y;
				coords[i * 4 * 2 + 2] = lines[i].P1.X;
				coords[i * 4 * 2 + 3] = lines[i].P1.Y;
				coords[i * 4 * 2 + 4] = lines[i].P2.X;
				coords[i * 4 * 2 + 5] = lines[i].P2.Y;
				coords[i * 4 * 2 + 6] = lines[i].P2.X;
				coords[i * 4 * 2 + 7] = lines[i].P2.Y;
			}
			Exception.Test(PLSShapeObjectSetSegments(handle, segmentNo, coords, lines.Length));
		}

		/// <summary>
		/// Uses the same packing as the curve overload of SetSegment but passes the buffer to the
		/// native add call.
		/// </summary>
		public void AddSegment(int segmentNo, Curve<ContentSpace> curve)
		{
			double[] coords = new double[8];
			coords[0] = curve.P1.X;
			coords[1] = curve.P1.Y;
			coords[2] = curve.C1.X;
			coords[3] = curve.C1.Y;
			coords[4] = curve.C2.X;
			coords[5] = curve.C2.Y;
			coords[6] = curve.P2.X;
			coords[7] = curve.P2.Y;
			Exception.Test(PLSShapeObjectAddSegments(handle, segmentNo, coords, 1));
		}

		public void AddSegment(int segmentNo, Line<ContentSpace> line)
		{
			double[] coords = new double[8];
			coords[0] = line.P1.X;
			coords[1] = line.P1.Y;
			coords[2] = line.P1.X;
			coords[3] = line.P1.Y;
			coords[4] = line.P2.X;
			coords[5] = line.P2.Y;
			coords[6] = line.P2.X;
			coords[7] = line.P2.Y;
			Exception.Test(PLSShapeObjectAddSegments(handle, segmentNo, coords, 1));
		}

		/// <summary>
		/// Uses the same validation and layout as SetSegments; only the native function differs.
		/// </summary>
		public void AddSegments(int segmentNo, Curve<ContentSpace>[] curves)
		{
			if (curves == null || curves.Rank != 1)
			{
				throw new ArgumentException("Wrong argument value");
			}
			double[] coords = new double[curves.Length * 4 * 2];
			for (int i = 0; i < curves.Length; ++i)
			{
				coords[i * 4 * 2] = curves[i].P1.X;
				coords[i * 4 * 2 + 1] = curves[i].P1.Y;
				coords[i * 4 * 2 + 2] = curves[i].C1.X;
				coords[i * 4 * 2 + 3] = curves[i].C1.Y;
				coords[i * 4 * 2 + 4] = curves[i].C2.X;
				coords[i * 4 * 2 + 5] = curves[i].C2.Y;
				coords[i * 4 * 2 + 6] = curves[i].P2.X;
				coords[i * 4 * 2 + 7] = curves[i].P2.Y;
			}
			Exception.Test(PLSShapeObjectAddSegments(handle, segmentNo, coords, curves.Length));
		}

		public void AddSegments(int segmentNo, Line<ContentSpace>[] lines)
		{
			if (lines == null || lines.Rank != 1)
			{
				throw new ArgumentException("Wrong argument value");
			}
			double[] coords = new double[lines.Length * 4 * 2];
			for (int i = 0; i < lines.Length; ++i)
			{
				coords[i * 4 * 2] = lines[i].P1.X;
				coords[i * 4 * 2 + 1] = lines[i].P1.Y;
				coords[i * 4 * 2 + 2] = lines[i].P1.X;
				coords[i * 4 * 2 + 3] = lines[i].P1.Y;
				coords[i * 4 * 2 + 4] = lines[i].P2.X;
				coords[i * 4 * 2 + 5] = lines[i].P2.Y;
				coords[i * 4 * 2 + 6] = lines[i].P2.X;
				coords[i * 4 * 2 + 7] = lines[i].P2.Y;
			}
			Exception.Test(PLSShapeObjectAddSegments(handle, segmentNo, coords, lines.Length));
		}

		/// <summary>
		/// Removes numOfSegments segments starting at segmentNo in one native call.
		/// </summary>
		public void RemoveSegments(int segmentNo, int numOfSegments)
		{
			Exception.Test(PLSShapeObjectRemoveSegments(handle, segmentNo, numOfSegments));
		}
	}
}
