/*
 * Tests page content through the public API: page boxes and scaling, listing and deleting content
 * objects by kind, and transformations. It also covers the text line and glyph model, shape
 * segments and path style, rendering with progress, redaction, and save-and-open. Each test builds
 * a fresh document and page with a Helvetica font and places objects with translation matrices
 * from At. Failures are checked by exception code through Fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;
using static PDFLibrary;
using Err = PDFLibrary.Exception.Code;

public class ContentTests
{
	static readonly Matrix<ContentSpace, PageSpace> I = new Matrix<ContentSpace, PageSpace>();

	/// <summary>
	/// Translation by (e, f) in the six-value matrix form a, b, c, d, e, f; the tests read e back
	/// as Transformation.E to tell objects apart.
	/// </summary>
	static Matrix<ContentSpace, PageSpace> At(double e, double f) => new Matrix<ContentSpace, PageSpace>(1, 0, 0, 1, e, f);

	static (Document, Page, PDFFont) NewPage()
	{
		var doc = new Document("ContentTests", 0, false);
		return (doc, doc.CreatePage(0), doc.AddFont(PDFFont.StandardFont.Helvetica));
	}

	static void Rect<CS>(Rectangle<CS> r, double x1, double y1, double x2, double y2) where CS : CoordinateSpace, new()
	{
		Assert.Equal(new[] { x1, y1, x2, y2 }, new[] { r.X1, r.Y1, r.X2, r.Y2 }.Select(v => Math.Round(v, 9)));
	}

	static void Fails(Err code, System.Action a)
	{
		var e = Assert.Throws<PDFLibrary.Exception>(a);
		Assert.Equal(code, e.GetCode(0));
	}

	/// <summary>
	/// Reads the private handle field by reflection so two wrapper objects can be compared by the
	/// native object they refer to.
	/// </summary>
	static IntPtr Handle(PDFLibrary.Object o) =>
		(IntPtr)typeof(PDFLibrary.Object).GetField("handle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

	/// <summary>
	/// Records every reported value and returns Answer; setting Answer to false makes the render
	/// throw CELAborted.
	/// </summary>
	class Monitor : IProgressMonitor
	{
		public List<int> Seen = new List<int>();
		public bool Answer = true;
		public bool SetProgress(int progress) { Seen.Add(progress); return Answer; }
	}

	[Fact]
	public void PageBoxesRotationAndScale()
	{
		var (_, page, _) = NewPage();
		page.CropBox = new Rectangle<PageSpace>(10, 20, 300, 400);
		page.BleedBox = new Rectangle<PageSpace>(5, 6, 7, 8);
		page.TrimBox = new Rectangle<PageSpace>(1, 2, 3, 4);
		page.ArtBox = new Rectangle<PageSpace>(9, 9, 99, 99);
		Rect(page.BleedBox, 5, 6, 7, 8);
		Rect(page.TrimBox, 1, 2, 3, 4);
		Rect(page.ArtBox, 9, 9, 99, 99);
		page.Rotation = new RightAngle<Degs>(270, true);
		Assert.Equal(270, page.Rotation.CW);

		var shape = page.CreateShapeObject(null, At(10, 20), new[] { new Line<PageSpace>(0, 0, 1, 1) },
			PathObject.StrokeModeType.On, PathObject.FillModeType.No);
		// Scaling by (2, 0.5) multiplies every page coordinate. The media box becomes 1224 by 396,
		// the crop corners (10, 20) and (300, 400) become (20, 10) and (600, 200), and the shape's
		// translation (10, 20) becomes (20, 10).
		page.Scale(2, 0.5);
		Rect(page.MediaBox, 0, 0, 1224, 396);
		Rect(page.CropBox, 20, 10, 600, 200);
		Assert.Equal(new[] { 2, 0, 0, 0.5, 20, 10 }, shape.Transformation.Data);
	}

	[Fact]
	public void ContentObjectsArePlacedListedByKindAndDeleted()
	{
		var (doc, page, font) = NewPage();
		var bitmap = doc.AddBitmap(new byte[] { 1, 2, 3 });
		var text = page.CreateTextObject(null, At(2, 0), "a", font, 10);
		page.CreateBitmapObject(null, At(3, 0), bitmap);
		// A non-null first argument inserts before that object: the curve lands ahead of the text,
		// so the list reads E = 1, 2, 3, 4 though creation order was 2, 3, 1, 4.
		var curve = page.CreateShapeObject(text, At(1, 0), new[] { new Curve<PageSpace>(0, 0, 1, 2, 3, 4, 5, 6) },
			PathObject.StrokeModeType.On, PathObject.FillModeType.No);
		page.CreateShapeObject(null, At(4, 0), new[] { new Line<PageSpace>(0, 0, 1, 1) },
			PathObject.StrokeModeType.Off, PathObject.FillModeType.EvenOdd);

		Assert.Equal(new double[] { 1, 2, 3, 4 }, page.GetContentObjects().Select(o => o.Transformation.E));
		Assert.Equal(4, page.GetNumOfContentObjects());
		Assert.Equal(new[] { ContentObject.Type.Text, ContentObject.Type.Bitmap },
			page.GetContentObjects(1, 2).Select(o => o.GetObjectType()));
		Assert.Equal(2, page.GetNumOfShapeObjects());
		Assert.Equal(new double[] { 1, 4 }, page.GetShapeObjects().Select(o => o.Transformation.E));
		// Per-kind indices count only objects of that kind: shape 1 is the second shape, with E =
		// 4.
		Assert.Equal(4, page.GetShapeObject(1).Transformation.E);
		Assert.Equal(2, page.GetTextObjects(0, 1)[0].Transformation.E);
		Assert.Equal(3, page.GetBitmapObjects().Single().Transformation.E);
		Assert.Equal(1, page.GetNumOfTextObjects() * page.GetNumOfBitmapObjects());

		page.DeleteObjects(new ContentObject[] { curve, page.GetBitmapObject(0) });
		Assert.Equal(new double[] { 2, 4 }, page.GetContentObjects().Select(o => o.Transformation.E));
		Assert.Equal(0, page.GetNumOfBitmapObjects());
		page.DeleteObject(text);
		Assert.Equal(ContentObject.Type.Shape, page.GetContentObject(0).GetObjectType());
	}

	static void Same(Matrix<ContentSpace, PageSpace> before, double x, double y, Matrix<ContentSpace, PageSpace> after, double u, double v)
	{
		// Maps (x, y) through the old matrix and (u, v) through the new one and requires the same
		// page point, which ties a change in content space to a worked pair of points.
		var p = before.Transform(new Point<ContentSpace>(x, y));
		var q = after.Transform(new Point<ContentSpace>(u, v));
		Assert.Equal(p.X, q.X, 9);
		Assert.Equal(p.Y, q.Y, 9);
	}

	[Fact] // Changes apply in content space about the pivot; bounds per kind
	public void TransformationsComposeAboutThePivotAndRectsFollowTheKind()
	{
		var (doc, page, font) = NewPage();
		var shape = page.CreateShapeObject(null, new Matrix<ContentSpace, PageSpace>(2, 0, 0, 2, 100, 100),
			new[] { new Curve<PageSpace>(100, 100, 110, 140, 120, 90, 120, 120) }, PathObject.StrokeModeType.On, PathObject.FillModeType.No);
		// The page-space curve is kept in content space, each point becoming ((x - 100) / 2, (y -
		// 100) / 2): (110, 140) goes to (5, 20) and (120, 90) to (10, -5). The rect covers the
		// control points too.
		Rect(shape.GetRect(), 0, -5, 10, 20);
		// A matrix with determinant 1 * 4 - 2 * 2 = 0 is refused.
		Fails(Err.PDLWrongParam, () => page.CreateShapeObject(null, new Matrix<ContentSpace, PageSpace>(1, 2, 2, 4, 0, 0),
			new[] { new Line<PageSpace>(0, 0, 1, 1) }, PathObject.StrokeModeType.On, PathObject.FillModeType.No));

		var m = shape.Transformation;
		// The pivot stays put, and new (11, 0) lands where old (10, -1) was: the offset (1, 0)
		// from the pivot turned into (0, -1).
		shape.Rotate(new Angle<Degs>(90, true), new Point<ContentSpace>(10, 0));
		Same(m, 10, 0, shape.Transformation, 10, 0);
		Same(m, 10, -1, shape.Transformation, 11, 0);
		m = shape.Transformation;
		// About pivot (1, 1) the offset of (2, 2) is (1, 1), scaled to (2, 3), giving old (3, 4).
		shape.Scale(2, 3, new Point<ContentSpace>(1, 1));
		Same(m, 3, 4, shape.Transformation, 2, 2);
		m = shape.Transformation;
		// With this skew, new (1, 0) matches old (1, -1) and (0, 1) is unchanged, so new (x, y)
		// lands on old (x, y - x).
		shape.Skew(new Angle<Degs>(45, true), new Angle<Degs>(0, true), new Point<ContentSpace>(0, 0));
		Same(m, 1, -1, shape.Transformation, 1, 0);
		Same(m, 0, 1, shape.Transformation, 0, 1);
		m = shape.Transformation;
		shape.Translate(new Offset<ContentSpace>(1, 2));
		Same(m, 1, 2, shape.Transformation, 0, 0);
		shape.Transformation = At(7, 8);
		Assert.Equal(new double[] { 1, 0, 0, 1, 7, 8 }, shape.Transformation.Data);

		// Rects are in content space: the bitmap covers the unit square whatever its placement,
		// and two text lines at size 10 span y -10 to 10.
		Rect(page.CreateBitmapObject(null, At(50, 50), doc.AddBitmap(new byte[] { 1 })).GetRect(), 0, 0, 1, 1);
		Rect(page.CreateTextObject(null, I, "ab\nc", font, 10).GetRect(), 0, -10, 10, 10);
	}

	[Fact]
	public void TextLinesGlyphsOffsetsAlignAndSpacing()
	{
		var (_, page, font) = NewPage();
		var t = page.CreateTextObject(null, I, "Hi\nyou", font, 10);
		t.AddLine(1);
		t.SetLineText(1, "A");
		Assert.Equal("Hi\nA\nyou", t.Text);
		t.RemoveLine(0);
		Assert.Equal(2, t.GetNumOfLines());
		Assert.Equal("you", t.GetLineText(1));

		// Inserting Z at 0 and removing the glyph at 1 (the y) gives Zou; each glyph is 5 wide at
		// size 10, so u spans x 10 to 15.
		t.AddGlyph(1, 0, new TextObject.Glyph { Text = "Z", Code = new byte[] { 0x5A } });
		t.RemoveGlyph(1, 1);
		Assert.Equal("Zou", t.GetLineText(1));
		var g = t.GetMetrics(1, 2);
		Assert.Equal("u", g.Text);
		Assert.Equal(new byte[] { (byte)'u' }, g.Code);
		var dy = t.GetLineOffset(1).DY;
		Rect(g.Rect, 10, dy, 15, dy + 10);
		Assert.Equal(dy, g.BaseLine.P1.Y);

		// With true the later glyphs move along: offsets 0, 5, 10 become 0, 20, 25; with false
		// only glyph 0 moves, to 2.
		t.SetGlyphOffset(1, 1, 20, true);
		t.SetGlyphOffset(1, 0, 2, false);
		Assert.Equal(new double[] { 2, 20, 25 }, Enumerable.Range(0, t.GetNumOfGlyphs(1)).Select(i => t.GetGlyphOffset(1, i)));

		t.SetLineOffset(0, new Offset<ContentSpace>(3, 4));
		t.SetLineOffset(1, new Offset<ContentSpace>(1, 0));
		t.Align(TextObject.AlignMethod.Right);   // widths: 5 and 30, from the leftmost origin 1
		Assert.Equal(26, t.GetLineOffset(0).DX);
		Assert.Equal(1, t.GetLineOffset(1).DX);
		t.Align(TextObject.AlignMethod.Center);
		// The centre of the span 1 to 31 is 16, and 16 - 5 / 2 = 13.5.
		Assert.Equal(13.5, t.GetLineOffset(0).DX);
		t.Align(TextObject.AlignMethod.Justify);
		Assert.Equal(new double[] { 0, 12.5, 25 }, Enumerable.Range(0, 3).Select(i => t.GetGlyphOffset(1, i)));

		t.SetLineSpacing(15);
		Assert.Equal(4 - 15, t.GetLineOffset(1).DY);
		t.FontSize = 20;
		// Glyph offsets follow the font size: doubling it from 10 to 20 takes 25 to 50.
		Assert.Equal(50, t.GetGlyphOffset(1, 2));
	}

	[Fact] // Numbers out of range
	public void LineGlyphSegmentAndObjectNumbersOutOfRange()
	{
		var (_, page, font) = NewPage();
		var t = page.CreateTextObject(null, I, "ab", font, 10);
		var s = page.CreateShapeObject(null, I, new[] { new Line<PageSpace>(0, 0, 1, 1) },
			PathObject.StrokeModeType.On, PathObject.FillModeType.No);
		var glyph = new TextObject.Glyph { Text = "x", Code = new byte[] { 0x78 } };
		foreach (var call in new System.Action[] {
			() => t.GetLineText(1), () => t.RemoveLine(-1), () => t.AddLine(2), () => t.GetLineOffset(1),
			() => t.GetMetrics(0, 2), () => t.RemoveGlyph(0, -1), () => t.AddGlyph(0, 3, glyph),
			() => t.SetGlyphOffset(0, 2, 1, true), () => t.GetNumOfGlyphs(1),
			() => s.GetSegments(0, 2), () => s.AddSegment(2, new Line<ContentSpace>(0, 0, 1, 1)), () => s.RemoveSegments(1, 1),
			() => page.GetTextObject(1) })
			Fails(Err.PDLOutOfRange, call);
		// Each refused call left the text, the segment and the object list as they were; an
		// insertion index one past the count, such as AddLine(2) on one line, fails.
		Assert.Equal("ab", t.Text);
		Assert.Equal(1, s.GetNumOfSegments());
		Assert.Equal(new ContentObject.Type?[] { ContentObject.Type.Shape, null }, page.GetContentObjects(1, 2).Select(o => o?.GetObjectType()));
	}

	[Fact]
	public void ShapeSegmentsAndPathStyle()
	{
		var (_, page, font) = NewPage();
		var s = page.CreateShapeObject(null, I, new[] { new Line<PageSpace>(0, 0, 1, 1), new Line<PageSpace>(2, 2, 3, 3) },
			PathObject.StrokeModeType.Off, PathObject.FillModeType.EvenOdd);
		var c = new Curve<ContentSpace>(1, 2, 3, 4, 5, 6, 7, 8);
		s.AddSegment(1, c);
		// Segments read back as curves, with a line returned as the curve built from it;
		// AddSegment(1, c) placed c between the two lines.
		Assert.Equal(new[] { new Curve<ContentSpace>(new Line<ContentSpace>(0, 0, 1, 1)), c, new Curve<ContentSpace>(new Line<ContentSpace>(2, 2, 3, 3)) },
			s.GetSegments(0, 3));
		s.SetSegments(0, new[] { new Line<ContentSpace>(9, 9, 8, 8) });
		s.RemoveSegments(1, 1);
		Assert.Equal(2, s.GetNumOfSegments());
		Assert.Equal(new Curve<ContentSpace>(new Line<ContentSpace>(9, 9, 8, 8)), s.GetSegment(0));
		Assert.Equal(PathObject.FillModeType.EvenOdd, s.FillMode);
		Assert.Equal(PathObject.StrokeModeType.Off, s.StrokeMode);

		// Text objects are path objects too, so each style property must round-trip on both kinds.
		foreach (PathObject p in new PathObject[] { s, page.CreateTextObject(null, I, "x", font, 10) })
		{
			p.StrokeMode = PathObject.StrokeModeType.On;
			p.FillMode = PathObject.FillModeType.NonzeroWindingNumber;
			p.StrokeColorRGB = new RGB(0.1, 0.2, 0.3);
			p.FillColorRGB = new RGB(0.4, 0.5, 0.6);
			p.LineWidth = 2.5;
			p.LineCap = PathObject.LineCapType.Round;
			p.LineJoin = PathObject.LineJoinType.Bevel;
			p.MiterLimit = 4;
			p.LineDashPattern = new LineDashPattern(new[] { 3.0, 1 }, 2);
			Assert.Equal((PathObject.StrokeModeType.On, PathObject.FillModeType.NonzeroWindingNumber), (p.StrokeMode, p.FillMode));
			Assert.Equal((0.1, 0.2, 0.3, 0.4, 0.5, 0.6), (p.StrokeColorRGB.R, p.StrokeColorRGB.G, p.StrokeColorRGB.B, p.FillColorRGB.R, p.FillColorRGB.G, p.FillColorRGB.B));
			Assert.Equal((2.5, PathObject.LineCapType.Round, PathObject.LineJoinType.Bevel, 4.0), (p.LineWidth, p.LineCap, p.LineJoin, p.MiterLimit));
			Assert.Equal(2, p.LineDashPattern.Phase);
			Assert.Equal(new[] { 3.0, 1 }, p.LineDashPattern.Pattern);
		}
	}

	[Fact]
	public void BitmapObjectShowsTheBitmapSet()
	{
		var (doc, page, _) = NewPage();
		var first = doc.AddBitmap(new byte[] { 1 });
		var second = doc.AddBitmap(new byte[] { 2 });
		var o = page.CreateBitmapObject(null, I, first);
		Assert.Equal(Handle(first), Handle(o.PDFBitmap));
		o.PDFBitmap = second;
		Assert.Equal(Handle(second), Handle(page.GetBitmapObject(0).PDFBitmap));
	}

	[Fact]
	public void RenderGivesABitmapChecksArgumentsAndReportsProgress()
	{
		var (_, page, font) = NewPage();
		var t = page.CreateTextObject(null, I, "x", font, 10);
		var r = new Rectangle<PageSpace>(0, 0, 612, 792);
		var mon = new Monitor();
		Bitmap Render(int w, Rectangle<PageSpace> rect, Rectangle<PageSpace> clip, IProgressMonitor m = null) =>
			page.Render(w, 10, ColorModel.RGBColor, ColorSpace.Gamma_1_8, null, rect, clip, new RightAngle<Degs>(90, true),
				Page.ClipRectAdjustment.Shrink, true, m);

		Assert.NotNull(Render(10, r, r, mon));
		Assert.Equal(100, mon.Seen.Last());
		Assert.Equal(mon.Seen.OrderBy(p => p), mon.Seen);
		Assert.NotNull(t.Render(5, 5, ColorModel.Bitonal, ColorSpace.Gamma_1_8, null, r, new RightAngle<Degs>()));

		// Zero width, a rect of zero width, a clip of zero height and a negative height are each
		// refused.
		Fails(Err.PDLWrongParam, () => Render(0, r, r));
		Fails(Err.PDLWrongParam, () => Render(10, new Rectangle<PageSpace>(5, 0, 5, 9), r));
		Fails(Err.PDLWrongParam, () => Render(10, r, new Rectangle<PageSpace>(0, 3, 9, 3)));
		Fails(Err.PDLWrongParam, () => t.Render(5, -1, ColorModel.GrayScale, ColorSpace.Gamma_1_8, null, r, new RightAngle<Degs>()));
		mon.Answer = false;
		Fails(Err.CELAborted, () => Render(10, r, r, mon));
	}

	[Fact]
	public void RedactRemovesTheTextInTheRectangleOnly()
	{
		var (_, page, font) = NewPage();
		var t = page.CreateTextObject(null, At(100, 700), "abcd", font, 10);   // glyph centres x 102.5 .. 117.5, y 705
		page.CreateTextObject(null, At(100, 500), "zz", font, 10);
		page.CreateShapeObject(null, At(100, 500), new[] { new Line<PageSpace>(0, 0, 5, 5) },
			PathObject.StrokeModeType.On, PathObject.FillModeType.No);
		page.CreateTextObject(null, At(100, 500), "", font, 10);

		// The corners are given in reverse order and cover x 105 to 115, y 690 to 720. That takes
		// the centres 107.5 and 112.5, that is b and c, and d keeps its offset 15 instead of
		// closing up.
		page.Redact(new Rectangle<PageSpace>(115, 720, 105, 690));
		Assert.Equal("ad", t.Text);
		Assert.Equal(15, t.GetGlyphOffset(0, 1));
		// Everything at y 500 is inside this rect, yet the shape stays and one text object goes,
		// leaving text, shape, text.
		page.Redact(new Rectangle<PageSpace>(90, 490, 130, 520));
		Assert.Equal(new[] { ContentObject.Type.Text, ContentObject.Type.Shape, ContentObject.Type.Text }, page.GetContentObjects().Select(o => o.GetObjectType()));
	}

	[Fact] // the text model, shapes and style are kept by save and open
	public void ContentSurvivesSaveAndOpen()
	{
		var (doc, page, font) = NewPage();
		var t = page.CreateTextObject(null, At(1, 2), "ab\ncd", font, 12);
		t.SetGlyphOffset(1, 1, 30, false);
		page.CreateShapeObject(null, I, new[] { new Line<PageSpace>(0, 0, 4, 4) },
			PathObject.StrokeModeType.On, PathObject.FillModeType.No).LineDashPattern = new LineDashPattern(new[] { 1.0 }, 3);

		var back = new Document(doc.Save(), true, 0, false).GetPage(1);
		var t2 = back.GetTextObject(0);
		// The text, the size and a glyph offset set without moving its neighbours all survive the
		// save.
		Assert.Equal(("ab\ncd", 12.0, 30.0), (t2.Text, t2.FontSize, t2.GetGlyphOffset(1, 1)));
		Assert.Equal(3, back.GetShapeObject(0).LineDashPattern.Phase);
		Assert.Equal(new Curve<ContentSpace>(new Line<ContentSpace>(0, 0, 4, 4)), back.GetShapeObject(0).GetSegment(0));
	}
}
