/*
 * Tests the document's destinations, actions, open action and page annotations. Each test builds
 * them in a new document and reads them back, before and after a save-and-reopen round trip. It
 * also checks the exception code that each refused call throws. Fails checks both the exception
 * type and its first code.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static PDFLibrary;
using Action = PDFLibrary.Action;

public class ActionAnnotationTests
{
	/// <summary>
	/// Saves the document and opens the result as a new Document, so assertions on the returned
	/// copy see only what the saved form kept.
	/// </summary>
	static Document Reopen(Document doc) => new Document(doc.Save(), false, 0, false);

	/// <summary>
	/// One quadrilateral from the three points (x, 0), (x + 10, 0) and (x + 10, 10); Quads(0) and
	/// Quads(20) therefore do not overlap.
	/// </summary>
	static Annotation.Quadrilateral[] Quads(double x) => new[] {
		new Annotation.Quadrilateral(new Point<PageSpace>(x, 0), new Point<PageSpace>(x + 10, 0), new Point<PageSpace>(x + 10, 10)) };

	/// <summary>
	/// n points stepping 10 along x with y alternating 0 and 10: Points(3) gives (0, 0), (10, 10),
	/// (20, 0), and Points(0) is empty.
	/// </summary>
	static Point<PageSpace>[] Points(int n) => Enumerable.Range(0, n).Select(i => new Point<PageSpace>(i * 10, i % 2 * 10)).ToArray();

	/// <summary>
	/// Requires exactly PDFLibrary.Exception, not a subclass, and compares the code at index 0 with
	/// the one expected.
	/// </summary>
	static void Fails(PDFLibrary.Exception.Code code, System.Action call)
	{
		var e = Assert.Throws<PDFLibrary.Exception>(call);
		Assert.Equal(code, e.GetCode(0));
	}

	// Destinations, named destinations, every kind of action, the open action.
	[Fact]
	public void DestinationsActionsAndOpenAction()
	{
		var doc = new Document("t", 0, false);
		Page page = doc.CreatePage(0);
		Destination local = page.CreateExplicitDest(Destination.Type.FitR, 10, 20, 300, 400, 0);
		// The remote destination names page 3 of another file; remote page numbers start at 1, as
		// DestinationAndActionRules checks.
		Destination remote = doc.CreateExplicitRemoteDest(3, Destination.Type.FitH, 0, 0, 0, 700, 0);
		Destination namedRemote = doc.CreateNamedRemoteDest("chapter");
		// The named destination refers to intro before that name is bound; SetDest binds it to the
		// local destination further down.
		Destination named = doc.CreateNamedDest("intro");
		Action[] actions = {
			doc.CreateGoToAction(named),
			doc.CreateRemoteToAction("other.pdf", remote, RemoteGoToAction.DestinationWindow.New),
			doc.CreateEmbeddedGoToAction("", namedRemote, EmbeddedGoToAction.DestinationWindow.Current, new[] {
				new EmbeddedGoToAction.Target(), new EmbeddedGoToAction.Target("child.pdf"),
				new EmbeddedGoToAction.Target(1, "att"), new EmbeddedGoToAction.Target("intro", 0) }),
			doc.CreateLaunchAction("app", LaunchAction.DestinationWindow.UserPreference, "/tmp", LaunchAction.WindowsOperation.Print, "-x"),
			doc.CreateURIActoin("https://example.org", false),
			doc.CreateHideAction(new Annotation[0], new FormField[0], new[] { "field1" }, true),
			doc.CreateNamedAction("NextPage"),
			doc.CreateSubmitFormAction("https://example.org/s", new FormField[0], true, false, SubmitFormAction.Format.FDF,
				SubmitFormAction.HTMLSubmitMethod.Get, true, false, true, false, true, false, true),
			doc.CreateResetFormAction(new FormField[0], false),
		};
		doc.SetDest("intro", local);
		for (int i = 0; i < actions.Length; ++i) doc.SetDest("a" + i, actions[i]);
		// Setting and then removing gone checks that RemoveDest leaves no name behind, both here
		// and after the reopen.
		doc.SetDest("gone", local);
		doc.RemoveDest("gone");

		Document back = Reopen(doc);
		// Names come back sorted, not in insertion order: intro was set first yet is listed after
		// a0 to a8.
		Assert.Equal(new[] { "a0", "a1", "a2", "a3", "a4", "a5", "a6", "a7", "a8", "intro" }, back.GetDestsNames());
		for (int i = 0; i < actions.Length; ++i)
		{
			// Each name bound to an action reads back as (null, action), and the action keeps its
			// concrete type through the save.
			var got = back.GetDest("a" + i);
			Assert.Null(got.Item1);
			Assert.IsType(actions[i].GetType(), got.Item2);
		}
		var intro = back.GetDest("intro");
		Assert.NotNull(intro.Item1);
		Assert.Null(intro.Item2);
		// A destination read from the reopened document can build an action in that same document.
		Assert.IsType<GoToAction>(back.CreateGoToAction(intro.Item1));
		// An unknown name yields a pair of nulls rather than an exception, whereas RemoveDest on
		// an unknown name throws.
		Assert.Equal(Tuple.Create<Destination, Action>(null, null), back.GetDest("gone"));

		// The open action is a pair holding either a destination or an action, with the other item
		// null.
		doc.OpenAction = Tuple.Create<Destination, Action>(local, null);
		Assert.NotNull(doc.OpenAction.Item1);
		Assert.Null(doc.OpenAction.Item2);
		doc.OpenAction = Tuple.Create<Destination, Action>(null, actions[4]);
		back = Reopen(doc);
		Assert.Null(back.OpenAction.Item1);
		Assert.IsType<URIAction>(back.OpenAction.Item2);
		back.OpenAction = Tuple.Create<Destination, Action>(null, null);
		Assert.Equal(Tuple.Create<Destination, Action>(null, null), back.OpenAction);
		back.OpenAction = Tuple.Create<Destination, Action>(back.GetDest("intro").Item1, null);
		// RemoveOpenAction clears a destination open action, and the cleared state survives
		// another save.
		back.RemoveOpenAction();
		Assert.Equal(Tuple.Create<Destination, Action>(null, null), Reopen(back).OpenAction);
	}

	// All the kinds of annotation, read back in creation order, deleted, saved and opened.
	[Fact]
	public void AnnotationsOfEveryKind()
	{
		var doc = new Document("t", 0, false);
		Page page = doc.CreatePage(0);
		var r = new Rectangle<PageSpace>(10, 10, 50, 50);
		// A unique temporary file holds the attachment. It is deleted right after the last
		// annotation is created and before any save, so the test expects its contents to be taken
		// at creation.
		string file = Path.Combine(Path.GetTempPath(), "annot-" + Guid.NewGuid() + ".txt");
		File.WriteAllText(file, "attached");
		page.CreateRootLinkAnnot(Quads(0), page.CreateExplicitDest(Destination.Type.XYZ, 0, 0, 0, 792, 1), "link1");
		page.CreateRootLinkAnnot(Quads(20), doc.CreateNamedAction("NextPage"), "link2");
		page.CreateRootPopupAnnot(r, "popup");
		page.CreateRootWatermarkAnnot(r, doc.AddBitmap(new byte[] { 1, 2, 3 }), 10, 10, new Angle<Degs>(30, true), 0.5, "wm1");
		page.CreateRootWatermarkAnnot(r, "Draft", doc.AddFont(PDFFont.StandardFont.Helvetica), 12, new RGB(1, 0, 0),
			WatermarkAnnot.Alignment.Center, 1, new Angle<Degs>(), 1, "wm2");
		page.CreateRootStickyNoteAnnot(r, "note");
		page.CreateRootLineAnnot(r, "line");
		page.CreateRootSquareAnnot(r, "square");
		page.CreateRootCircleAnnot(r, "circle");
		page.CreateRootPolygonAnnot(Points(3), "polygon");
		page.CreateRootPolyLineAnnot(Points(4), "polyline");
		page.CreateRootStampAnnot(r, "Approved", "stamp");
		page.CreateRootInkAnnot(Points(5), "ink");
		page.CreateRootFileAttachmentAnnot(r, file, "a file", "attachment");
		page.CreateRootHighlightAnnot(Quads(0), "highlight");
		page.CreateRootUnderlineAnnot(Quads(0), "underline");
		page.CreateRootSquigglyAnnot(Quads(0), "squiggly");
		page.CreateRootStrikeOutAnnot(Quads(0), "strikeout");
		File.Delete(file);
		// Expected types in creation order, one per created annotation; GetAnnot(8) is therefore
		// the circle and GetAnnots(7, 2) the square and the circle.
		Type[] types = { typeof(LinkAnnot), typeof(LinkAnnot), typeof(PopupAnnot), typeof(WatermarkAnnot), typeof(WatermarkAnnot),
			typeof(StickyNoteAnnot), typeof(LineAnnot), typeof(SquareAnnot), typeof(CircleAnnot), typeof(PolygonAnnot),
			typeof(PolyLineAnnot), typeof(StampAnnot), typeof(InkAnnot), typeof(FileAttachmentAnnot), typeof(HighlightAnnot),
			typeof(UnderlineAnnot), typeof(SquigglyAnnot), typeof(StrikeOutAnnot) };

		Assert.Equal(types.Length, page.GetNumOfAnnots());
		Assert.Equal(types, page.GetAnnots().Select(a => a.GetType()));
		Assert.IsType<CircleAnnot>(page.GetAnnot(8));
		Assert.Equal(new[] { typeof(SquareAnnot), typeof(CircleAnnot) }, page.GetAnnots(7, 2).Select(a => a.GetType()));

		// Both indices are read before the call, so this deletes link1 and the popup; afterwards
		// index 0 is link2, and removing it leaves types.Skip(3).
		page.DeleteAnnots(new[] { page.GetAnnot(0), page.GetAnnot(2) });
		page.DeleteAnnot(page.GetAnnot(0));
		Assert.Equal(types.Skip(3), page.GetAnnots().Select(a => a.GetType()));
		// The reopened document's only page is GetPage(1), so page numbers there start at 1.
		Assert.Equal(types.Skip(3), Reopen(doc).GetPage(1).GetAnnots().Select(a => a.GetType()));
	}

	// Local and remote destinations kept apart, names, the embedded go-to targets, hide targets.
	[Fact]
	public void DestinationAndActionRules()
	{
		var doc = new Document("t", 0, false);
		Page page = doc.CreatePage(0);
		Destination local = page.CreateExplicitDest(Destination.Type.XYZ, 0, 0, 0, 0, 0);
		Destination remote = doc.CreateExplicitRemoteDest(1, Destination.Type.Fit, 0, 0, 0, 0, 0);

		// The page refuses a Fit destination with these arguments while the remote creator accepts
		// Fit, and remote page 0 is out of range.
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => page.CreateExplicitDest(Destination.Type.Fit, 0, 0, 0, 0, 0));
		Fails(PDFLibrary.Exception.Code.PDLOutOfRange, () => doc.CreateExplicitRemoteDest(0, Destination.Type.Fit, 0, 0, 0, 0, 0));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => doc.CreateGoToAction(remote));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => doc.CreateRemoteToAction("f.pdf", local, RemoteGoToAction.DestinationWindow.New));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => doc.SetDest("r", remote));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => doc.OpenAction = Tuple.Create<Destination, Action>(remote, null));

		var other = new Document("t", 0, false);
		// A local destination belongs to its document; another document refuses it for SetDest and
		// for go-to actions.
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => other.SetDest("x", local));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => other.CreateGoToAction(local));
		Fails(PDFLibrary.Exception.Code.PDLObjectNotFound, () => doc.RemoveDest("nothing"));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => doc.SetDest("", local));
		Assert.Empty(doc.GetDestsNames());

		var window = EmbeddedGoToAction.DestinationWindow.Current;
		// An empty target list throws ArgumentException rather than PDFLibrary.Exception, so Fails
		// cannot be used for it.
		Assert.Throws<ArgumentException>(() => doc.CreateEmbeddedGoToAction("", remote, window, new EmbeddedGoToAction.Target[0]));
		Fails(PDFLibrary.Exception.Code.PDLOutOfRange, () => doc.CreateEmbeddedGoToAction("", remote, window, new[] { new EmbeddedGoToAction.Target("") }));
		Fails(PDFLibrary.Exception.Code.PDLOutOfRange, () => doc.CreateEmbeddedGoToAction("", remote, window, new[] { new EmbeddedGoToAction.Target(1, -1) }));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => doc.CreateHideAction(new Annotation[0], new FormField[0], new string[] { null }, true));
	}

	// Failing creations add nothing; names are unique in the document; ranges; deleting.
	[Fact]
	public void AnnotationRules()
	{
		var doc = new Document("t", 0, false);
		Page page = doc.CreatePage(0);
		Page page2 = doc.CreatePage(0);
		var r = new Rectangle<PageSpace>(0, 0, 10, 10);
		page.CreateRootSquareAnnot(r, "a");

		string missing = Path.Combine(Path.GetTempPath(), "annot-missing-" + Guid.NewGuid());
		Fails(PDFLibrary.Exception.Code.PDLFileOpen, () => page.CreateRootFileAttachmentAnnot(r, missing, "", "f"));
		// Annotation names are unique across the whole document: a on the first page blocks the
		// same name on the second.
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => page2.CreateRootCircleAnnot(r, "a"));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => page.CreateRootPolygonAnnot(Points(0), "p"));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => page.CreateRootHighlightAnnot(new Annotation.Quadrilateral[0], "h"));
		Fails(PDFLibrary.Exception.Code.PDLWrongParam, () => page.CreateRootLinkAnnot(Quads(0), doc.CreateExplicitRemoteDest(1, Destination.Type.Fit, 0, 0, 0, 0, 0), "l"));
		Assert.Equal(1, page.GetNumOfAnnots());
		Assert.Equal(0, page2.GetNumOfAnnots());
		// A single read past the end throws, but a range read pads with null: GetAnnots(0, 2) on
		// one annotation returns it and null.
		Fails(PDFLibrary.Exception.Code.PDLOutOfRange, () => page.GetAnnot(1));
		Annotation[] two = page.GetAnnots(0, 2);
		Assert.IsType<SquareAnnot>(two[0]);
		Assert.Null(two[1]);

		// Empty names may repeat, and a becomes free again once its annotation is deleted.
		page2.CreateRootCircleAnnot(r, "");
		page2.CreateRootCircleAnnot(r, "");
		Annotation a = page.GetAnnot(0);
		doc.SetDest("hide", doc.CreateHideAction(new[] { a }, new FormField[0], new string[0], true));
		// After deletion the annotation is unknown to every call, yet the hide action created
		// earlier still saves and reads back.
		page.DeleteAnnot(a);
		Fails(PDFLibrary.Exception.Code.PDLObjectNotFound, () => page.DeleteAnnot(a));
		Fails(PDFLibrary.Exception.Code.PDLObjectNotFound, () => doc.CreateHideAction(new[] { a }, new FormField[0], new string[0], true));
		page2.CreateRootCircleAnnot(r, "a");
		Document back = Reopen(doc);
		Assert.IsType<HideAction>(back.GetDest("hide").Item2);
		Assert.Equal(0, back.GetPage(1).GetNumOfAnnots());
		Assert.Equal(3, back.GetPage(2).GetNumOfAnnots());
	}
}
