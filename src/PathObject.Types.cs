/*
 * Declares the path object's stroke, fill, line cap and line join enums, plus the EnumMap tables
 * that pair each enum value with the integer code used by native calls.
 */
using System;

public abstract partial class PDFLibrary
{
	public abstract partial class PathObject : ContentObject
	{
		/// <summary>
		/// The stroke and fill maps are internal so other classes in the library can convert these
		/// modes; the cap and join maps are private to PathObject.
		/// </summary>
		internal static EnumMap<StrokeModeType> mapStrokeModeType = new EnumMap<StrokeModeType>(
			Tuple.Create(0, StrokeModeType.On),
			Tuple.Create(1, StrokeModeType.Off)
			);

		internal static EnumMap<FillModeType> mapFillModeType = new EnumMap<FillModeType>(
			Tuple.Create(0, FillModeType.No),
			Tuple.Create(1, FillModeType.NonzeroWindingNumber),
			Tuple.Create(2, FillModeType.EvenOdd)
			);

		private static EnumMap<LineCapType> mapLineCapType = new EnumMap<LineCapType>(
			Tuple.Create(0, LineCapType.Butt),
			Tuple.Create(1, LineCapType.Round),
			Tuple.Create(2, LineCapType.ProjectingSquare)
			);

		private static EnumMap<LineJoinType> mapLineJoinType = new EnumMap<LineJoinType>(
			Tuple.Create(0, LineJoinType.Miter),
			Tuple.Create(1, LineJoinType.Round),
			Tuple.Create(2, LineJoinType.Bevel)
			);

		public enum FillModeType
		{
			No,
			NonzeroWindingNumber,
			EvenOdd
		}

		public enum LineCapType
		{
			Butt,
			Round,
			ProjectingSquare
		}

		public enum LineJoinType
		{
			Miter,
			Round,
			Bevel
		}

		public enum StrokeModeType
		{
			On,
			Off
		}
	}
}
