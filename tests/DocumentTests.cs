/*
 * Exercises the Document wrapper end to end: metadata, saving and reopening, undo and redo, page
 * order, fonts and bitmaps, encryption, signing, progress reporting and the engine exception. Each
 * test builds its own Document in memory, acts on it, and checks the results on that object or on
 * a copy reopened from saved bytes or from a temporary file. Failures are checked by error code
 * through Code, and page identity by the handle that H reads. Tests that write a temporary file
 * delete it as their last step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;
using static PDFLibrary;
using ErrCode = PDFLibrary.Exception.Code;

public class DocumentTests
{
	/// <summary>
	/// Records every progress value it is given and returns Answer, so one instance both watches an
	/// operation and decides whether it goes on; a false answer makes the operation fail with
	/// CELAborted.
	/// </summary>
	class Monitor : IProgressMonitor
	{
		public List<int> Seen = new List<int>();
		public bool Answer = true;
		public bool SetProgress(int progress) { Seen.Add(progress); return Answer; }
		/// <summary>
		/// Requires reporting to start at 0, end at 100 and never go down: the sequence must equal
		/// its own sorted copy, so repeated values pass but any drop fails.
		/// </summary>
		public void AssertRose() {
			Assert.Equal(0, Seen.First());
			Assert.Equal(100, Seen.Last());
			Assert.Equal(Seen.OrderBy(p => p), Seen);
		}
	}

	// Which engine object a wrapper stands for (pages have no other identity in this area).
	static IntPtr H(PDFLibrary.Object o) =>
		(IntPtr)typeof(PDFLibrary.Object).GetField("handle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	/// <summary>
	/// Handles of all pages in document order, so page order can be compared as plain arrays.
	/// </summary>
	static IntPtr[] Pages(Document doc) => doc.GetPages().Select(H).ToArray();
	/// <summary>
	/// A fresh name under the temp directory; nothing creates the file, so the path stands for a
	/// missing file until a save writes it.
	/// </summary>
	static string Temp() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pls");
	/// <summary>
	/// xUnit's Assert.Throws accepts only the exact exception type, not a derived one; the code
	/// returned is that of entry 0.
	/// </summary>
	static ErrCode Code(System.Action call) => Assert.Throws<PDFLibrary.Exception>(call).GetCode(0);
	/// <summary>
	/// Opens saved bytes with the same flag values the writable file opens here use, plus an
	/// optional password.
	/// </summary>
	static Document Open(byte[] bytes, string password = "") => new Document(bytes, false, 0, false, password);
	/// <summary>
	/// A 100 by 50 area at (10, 10), used for signature fields.
	/// </summary>
	static Rectangle<PageSpace> Rect => new Rectangle<PageSpace>(10, 10, 110, 60);

	[Fact]
	public void NewDocumentMetadataReadsBack() {
		var doc = new Document("Tester", 0, false);
		// Accented and euro characters check that non-ASCII text comes back unchanged.
		doc.Title = "Tïtle €";
		doc.Author = "Author";
		doc.Subject = "Subject";
		doc.Keywords = "k1 k2";
		// The last value is the creator, which comes from the constructor's first argument rather
		// than from a property.
		Assert.Equal(new[] { "Tïtle €", "Author", "Subject", "k1 k2", "Tester" },
			new[] { doc.Title, doc.Author, doc.Subject, doc.Keywords, doc.GetCreator() });
	}

	[Fact]
	public void SaveAndOpenKeepWhatTheDocumentHeld() {
		var doc = new Document("Tester", 0, false);
		doc.Title = "Saved";
		doc.CreatePage(0);
		doc.CreatePage(0);
		doc.AddFont(PDFFont.StandardFont.Courier);
		// New pages and a font mark the document modified; saving to a file clears the flag.
		Assert.True(doc.IsModified());
		var id = doc.GetID();
		var path = Temp();
		doc.Save(path);
		Assert.False(doc.IsModified());
		// The first part of the ID stays across saves while the second is replaced on each save.
		Assert.Equal(id.Item1, doc.GetID().Item1);
		Assert.NotEqual(id.Item2, doc.GetID().Item2);
		// Both the file and an in-memory save must come back with the title, both pages, the one
		// font and the same first ID part.
		foreach (var back in new[] { new Document(path, false, 0, false), Open(doc.Save()) }) {
			Assert.Equal(("Saved", 2, 1), (back.Title, back.GetNumOfPages(), back.GetNumOfFonts()));
			Assert.Equal(id.Item1, back.GetID().Item1);
		}
		var opened = new Document(path, false, 0, false);
		opened.CreatePage(0);
		// An empty path writes back to the file the document was opened from, so a fresh open then
		// sees three pages.
		opened.Save("");
		Assert.Equal(3, new Document(path, false, 0, false).GetNumOfPages());
		// Opened read-only, the document still takes edits in memory but refuses to write them
		// back, and the file keeps its three pages.
		var readOnly = new Document(path, true, 0, false);
		readOnly.CreatePage(0);
		Assert.Equal(ErrCode.PDLFileReadOnly, Code(() => readOnly.Save("")));
		Assert.Equal(3, new Document(path, false, 0, false).GetNumOfPages());
		File.Delete(path);
	}

	[Fact]
	public void SaveWithoutFileAndOpenOfBadInputFail() {
		// A document never saved to a file has nowhere for an empty path to go, so Save fails with
		// PDLFileSave.
		Assert.Equal(ErrCode.PDLFileSave, Code(() => new Document("Tester", 0, false).Save("")));
		// Temp names a file that does not exist, hence PDLFileOpen.
		Assert.Equal(ErrCode.PDLFileOpen, Code(() => new Document(Temp(), false, 0, false)));
		// A bare header with nothing after it is rejected as PDLWrongFormat, not read as an empty
		// document.
		Assert.Equal(ErrCode.PDLWrongFormat, Code(() => Open(Encoding.UTF8.GetBytes("%PDF-1.7\n"))));
	}

	[Fact]
	public void UndoAndRedoRestoreSnapshots() {
		// The second argument is the number of undo steps kept; the loop takes three snapshots,
		// one more than fits.
		var doc = new Document("Tester", 2, false);
		for (int i = 0; i < 3; i++) {
			doc.CreatePage(0);
			doc.TakeSnapshot();
		}
		Assert.Equal(2, doc.GetNumOfUndoSteps());   // the one-page snapshot was dropped
		doc.CreatePage(0);
		// The fourth page has no snapshot; Undo(true) returns to the three-page snapshot and keeps
		// the four-page state as a redo step, giving 3 pages, 1 undo step (two pages) and 1 redo
		// step.
		doc.Undo(true);
		Assert.Equal((3, 1, 1), (doc.GetNumOfPages(), doc.GetNumOfUndoSteps(), doc.GetNumOfRedoSteps()));
		// Redo restores four pages and turns the three-page state back into an undo step: 2 undo,
		// 0 redo.
		doc.Redo();
		Assert.Equal((4, 2, 0), (doc.GetNumOfPages(), doc.GetNumOfUndoSteps(), doc.GetNumOfRedoSteps()));
		// Trace: Undo(true) gives 3 pages with 1 undo and 1 redo; the Undo(false) after it reaches
		// the two-page snapshot, so no undo step is left either.
		doc.Undo(true);
		doc.Undo(false);                            // leaves nothing to redo
		Assert.Equal((2, 0, 0), (doc.GetNumOfPages(), doc.GetNumOfUndoSteps(), doc.GetNumOfRedoSteps()));
		doc.CreatePage(0);                          // the same Document goes on working
		Assert.Equal(3, doc.GetNumOfPages());
	}

	[Fact]
	public void UndoOrRedoWithNoStepLeftFails() {
		var doc = new Document("Tester", 0, false);
		doc.TakeSnapshot();                         // with room for none, nothing is kept
		// With no undo step, Undo fails with PDLOutOfRange, and Redo fails the same way because
		// nothing was ever undone.
		Assert.Equal(ErrCode.PDLOutOfRange, Code(() => doc.Undo(true)));
		Assert.Equal(ErrCode.PDLOutOfRange, Code(() => doc.Redo()));
	}

	[Fact]
	public void PagesAreCreatedFetchedMovedDeletedAndCopied() {
		var doc = new Document("Tester", 0, false);
		// Page numbers start at 1; CreatePage(0) appends, and CreatePage(1) puts the new page
		// first, so the order becomes c, a, b.
		var a = doc.CreatePage(0);
		var b = doc.CreatePage(0);
		var c = doc.CreatePage(1);
		Assert.Equal(new[] { H(c), H(a), H(b) }, Pages(doc));
		// GetPages takes a first page and a count: pages 2 and 3 here.
		Assert.Equal(new[] { H(a), H(b) }, doc.GetPages(2, 2).Select(H));
		Assert.Equal(H(b), H(doc.GetPage(3)));
		// Moving one page from page 1 to page 3 turns c, a, b into a, b, c.
		doc.MovePages(1, 1, 3);
		Assert.Equal(new[] { H(a), H(b), H(c) }, Pages(doc));
		// Deleting one page at page 2 removes b; with false no blank page takes its place.
		doc.DeletePages(2, 1, false);
		Assert.Equal(new[] { H(a), H(c) }, Pages(doc));

		var src = new Document("Source", 0, false);
		src.CreatePage(0);
		// The signature made next goes on this second source page, together with the bitmap it
		// shows.
		var signed = src.CreatePage(0);
		src.Sign(src.AddBitmap(new byte[] { 1, 2, 3 }), 2, Rect, "1A2B3C");
		// Source page 2, one page, copied to position 2, so the copy lands between a and c as a
		// new page object rather than the source's.
		doc.CopyPages(src, 2, 1, 2);
		var pages = Pages(doc);
		Assert.Equal(3, pages.Length);
		Assert.Equal((H(a), H(c)), (pages[0], pages[2]));
		Assert.NotEqual(H(signed), pages[1]);
		// The copy holds the signed field and the bitmap it refers to, so the copy saves and opens.
		var saved = doc.Save();
		Assert.Contains("1A2B3C", Encoding.UTF8.GetString(saved));
		Assert.Equal(3, Open(saved).GetNumOfPages());
	}

	[Fact]
	public void PageNumbersOutsideTheDocumentFailAndWipeOutKeepsBlankPages() {
		var doc = new Document("Tester", 0, false);
		for (int i = 0; i < 3; i++) doc.CreatePage(0);
		// Every call names a page, range or target that a three-page document rejects, and each
		// must fail with PDLOutOfRange without changing the page count.
		foreach (var bad in new System.Action[] {
			() => doc.GetPage(0), () => doc.GetPage(4), () => doc.GetPages(3, 2), () => doc.CreatePage(4),
			() => doc.DeletePages(3, 2, false), () => doc.MovePages(1, 2, 3), () => doc.MovePages(4, 1, 1),
			() => doc.CopyPages(doc, 1, 1, 4), () => doc.CopyPages(doc, 0, 1, 0) })
			Assert.Equal(ErrCode.PDLOutOfRange, Code(bad));
		Assert.Equal(3, doc.GetNumOfPages());
		var first = H(doc.GetPage(1));
		// With true, deleting pages 1 and 2 leaves blank pages in their place: the count stays 3
		// but page 1 is a different object.
		doc.DeletePages(1, 2, true);
		Assert.Equal(3, doc.GetNumOfPages());
		Assert.NotEqual(first, H(doc.GetPage(1)));
	}

	[Fact]
	public void FontsAndBitmapsAreAddedAndDeleted() {
		var doc = new Document("Tester", 0, false);
		var path = Temp();
		// The same file serves later as a font file and as a bitmap file.
		File.WriteAllBytes(path, new byte[] { 0, 1, 0, 0, 42 });
		var standard = doc.AddFont(PDFFont.StandardFont.Helvetica);
		// Fonts are indexed from 0 in the order they were added, so the font from the file is
		// index 1.
		var fromFile = doc.AddFont(path, true);
		var fromMemory = doc.AddFont(new byte[] { 0, 1, 0, 0, 7 }, false);
		Assert.Equal(3, doc.GetNumOfFonts());
		Assert.Equal(H(fromFile), H(doc.GetPDFFont(1)));
		// Deleting the middle font moves the font from memory down to index 1.
		doc.DeletePDFFont(fromFile);
		Assert.Equal(new[] { H(standard), H(fromMemory) }, new[] { H(doc.GetPDFFont(0)), H(doc.GetPDFFont(1)) });
		var bitmaps = new[] {
			doc.AddBitmap(path), doc.AddBitmap(new byte[] { 1, 2 }),
			doc.AddBitmap(new byte[6], 2, 3, 2, ColorModel.GrayScale, ColorSpace.Gamma_1_8, 8, new byte[4], 2, 2, 2, 8, new byte[] { 9 }) };
		// Only the two fonts left are saved.
		Assert.Equal(2, Open(doc.Save()).GetNumOfFonts());
		foreach (var bitmap in bitmaps) doc.DeletePDFBitmap(bitmap);
		// A bitmap already deleted is no longer found, so a second delete fails.
		Assert.Equal(ErrCode.PDLObjectNotFound, Code(() => doc.DeletePDFBitmap(bitmaps[0])));
		File.Delete(path);
	}

	[Fact]
	public void ResourceErrors() {
		var doc = new Document("Tester", 0, false);
		var other = new Document("Other", 0, false);
		// A missing font file gives PDLFileOpen; a document without fonts has no index 0.
		Assert.Equal(ErrCode.PDLFileOpen, Code(() => doc.AddFont(Temp(), true)));
		Assert.Equal(ErrCode.PDLOutOfRange, Code(() => doc.GetPDFFont(0)));
		// A font that belongs to another document is a wrong parameter, not a missing object.
		Assert.Equal(ErrCode.PDLWrongParam, Code(() => doc.DeletePDFFont(other.AddFont(PDFFont.StandardFont.Symbol))));
		// Raw pixels or mask shorter than stride x height.
		Assert.Equal(ErrCode.PDLSmallBuffer, Code(() => doc.AddBitmap(new byte[5], 2, 3, 2, ColorModel.GrayScale, ColorSpace.Gamma_1_8, 8, null, 0, 0, 0, 0, null)));
		Assert.Equal(ErrCode.PDLSmallBuffer, Code(() => doc.AddBitmap(new byte[6], 2, 3, 2, ColorModel.GrayScale, ColorSpace.Gamma_1_8, 8, new byte[3], 2, 2, 2, 8, null)));
		// A bitmap that a signature shows can't be deleted.
		doc.CreatePage(0);
		var bitmap = doc.AddBitmap(new byte[] { 1 });
		doc.Sign(bitmap, 1, Rect, "1A2B3C");
		Assert.Equal(ErrCode.PDLObjectBusy, Code(() => doc.DeletePDFBitmap(bitmap)));
	}

	[Fact]
	public void EncryptedDocumentOpensOnlyWithItsPasswords() {
		var doc = new Document("Tester", 0, false);
		// The set the user password will grant.
		var perms = new HashSet<Document.Permission> { Document.Permission.Print, Document.Permission.FillForms };
		Assert.False(doc.IsEncrypted());
		doc.Encrypt("owner", "user", perms, true, true);
		Assert.True(doc.IsEncrypted());
		Assert.True(perms.SetEquals(doc.GetPermissions()));
		var bytes = doc.Save();
		Assert.True(perms.SetEquals(Open(bytes, "user").GetPermissions()));
		// The owner password opens with all eight permissions, whatever set was given to Encrypt.
		var owner = Open(bytes, "owner");
		Assert.Equal(8, owner.GetPermissions().Count);
		// A wrong password and the empty default both fail with PDLPDFWrongPassword.
		foreach (var password in new[] { "wrong", "" })
			Assert.Equal(ErrCode.PDLPDFWrongPassword, Code(() => Open(bytes, password)));
		var assemble = new HashSet<Document.Permission> { Document.Permission.AssembleDoc };
		owner.Encrypt("owner", "user", assemble, false, false);   // the set given, not the owner's
		Assert.True(assemble.SetEquals(owner.GetPermissions()));
		// After Decrypt the saved copy opens without a password and reports all eight permissions
		// again.
		owner.Decrypt();
		var plain = Open(owner.Save());
		Assert.False(plain.IsEncrypted());
		Assert.Equal(8, plain.GetPermissions().Count);
	}

	[Fact]
	public void SigningUsesTheCertificateStore() {
		var doc = new Document("Tester", 0, false);
		// The certificate store offers two names, and each signing call picks a certificate by one
		// of them.
		Assert.Equal(new[] { "1A2B3C", "4D5E6F" }, doc.GetCertificates());
		doc.CreatePage(0);
		var bitmap = doc.AddBitmap(new byte[] { 1, 2, 3 });
		var unsigned = doc.GetPage(1).CreateSignatureField("mine", Rect);
		// Document.Sign creates a new signature field on the given page and signs it; each call
		// adds one, named Signature1 and Signature2 after the existing field.
		var first = doc.Sign(bitmap, 1, Rect, "1A2B3C");
		doc.Sign(bitmap, 1, Rect, "1A2B3C");
		Assert.Equal(new[] { "mine", "Signature1", "Signature2" }, doc.GetSignatureFields().Select(f => f.GetName()));
		Assert.True(first.HasValue());
		Assert.False(unsigned.HasValue());
		// A field created empty can be signed later through the field itself.
		unsigned.Sign(bitmap, "4D5E6F");
		Assert.True(unsigned.HasValue());
		// The saved bytes carry the name of the certificate used through the field, and this save
		// clears the modified flag for the check at the end.
		Assert.Contains("4D5E6F", Encoding.UTF8.GetString(doc.Save()));
		// An unknown certificate name fails with PDLObjectNotFound both ways; page 2 does not
		// exist in a one-page document.
		Assert.Equal(ErrCode.PDLObjectNotFound, Code(() => doc.Sign(bitmap, 1, Rect, "999")));
		Assert.Equal(ErrCode.PDLObjectNotFound, Code(() => first.Sign(bitmap, "999")));
		Assert.Equal(ErrCode.PDLOutOfRange, Code(() => doc.Sign(bitmap, 2, Rect, "1A2B3C")));
		Assert.False(doc.IsModified());             // the failed calls changed nothing
	}

	[Fact]
	public void ProgressRisesAndStoppingAbortsLeavingTheDocument() {
		var doc = new Document("Tester", 0, false);
		doc.CreatePage(0);
		var path = Temp();
		// One monitor each for saving to a file, opening that file, saving to memory and copying
		// page 1 to the end.
		var monitors = new[] { new Monitor(), new Monitor(), new Monitor(), new Monitor() };
		doc.Save(path, monitors[0]);
		new Document(path, false, 0, false, "", monitors[1]);
		Open(doc.Save(monitors[2]));
		// Target 0 appends, so the document now has two pages.
		doc.CopyPages(doc, 1, 1, 0, monitors[3]);
		foreach (var m in monitors) m.AssertRose();

		var stop = new Monitor { Answer = false };
		// The aborted copy adds no page, leaving 2.
		Assert.Equal(ErrCode.CELAborted, Code(() => doc.CopyPages(doc, 1, 1, 0, stop)));
		Assert.Equal(2, doc.GetNumOfPages());
		// An aborted save leaves the document modified and the file as the first save wrote it,
		// with one page.
		Assert.Equal(ErrCode.CELAborted, Code(() => doc.Save(path, stop)));
		Assert.True(doc.IsModified());
		Assert.Equal(1, new Document(path, false, 0, false).GetNumOfPages());
		// Opening is stopped the same way, with CELAborted.
		Assert.Equal(ErrCode.CELAborted, Code(() => new Document(path, false, 0, false, "", stop)));
		File.Delete(path);
	}

	[Fact]
	public void FailingCallRaisesEngineException() {
		var doc = new Document("Tester", 0, false);
		doc.CreatePage(0);
		// Page 2 of a one-page document.
		var e = Assert.Throws<PDFLibrary.Exception>(() => doc.GetPage(2));
		Assert.Equal(ErrCode.PDLOutOfRange, e.GetCode(0));
		// The exception names the engine function where the error arose, PLSDocGetPages even
		// though GetPage was called, a line there, and the argument it rejected; the full
		// description includes the function name.
		Assert.Equal("PLSDocGetPages", e.GetFunc(0));
		Assert.True(e.GetLineNo(0) > 0);
		Assert.Equal("pageNo", e.GetData(0, 0));
		Assert.Contains("PLSDocGetPages", e.GetDescription(true));
	}
}
