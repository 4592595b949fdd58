/*
 * Tests form fields: creating the seven kinds on pages, listing them per document and per page,
 * setting shared and kind-specific properties, and checking that values survive a save and reopen
 * through Reopen. Further tests cover selection and reset, how option edits shift selection
 * indexes, how groups form, and which calls fail with PDLOutOfRange or PDLWrongParam. Field
 * indexes count from 0 while page numbers count from 1.
 */
using System;
using System.Linq;
using Xunit;
using static PDFLibrary;

public class FieldTests
{
	/// <summary>
	/// A 20 by 20 square at x with y from 10 to 30; callers step x by 30 so fields sit side by side
	/// without overlapping.
	/// </summary>
	static Rectangle<PageSpace> R(double x) => new Rectangle<PageSpace>(x, 10, x + 20, 30);

	static PDFLibrary.Exception.Code Code(System.Action call) => Assert.Throws<PDFLibrary.Exception>(call).GetCode(0);

	/// <summary>
	/// Saves to memory and opens the bytes as a new document, so anything read back was written to
	/// the saved data and not just kept in the wrapper.
	/// </summary>
	static Document Reopen(Document doc) => new Document(doc.Save(), false, 0, false);

	// The seven kinds, their lists, common properties, delete, save and open.
	[Fact]
	public void FieldsCommonPart()
	{
		var doc = new Document("t", 0, false);
		Page p1 = doc.CreatePage(0), p2 = doc.CreatePage(0);
		p2.CreateTextBoxField("t2", R(0));
		p1.CreateTextBoxField("t1", R(0));
		p1.CreateComboBoxField("co", R(30));
		p1.CreateListBoxField("li", R(60));
		CheckBoxField cb = p1.CreateCheckBoxField("cb", R(90));
		// Passing an existing check box makes a second field in its group on page 2, sharing the
		// name "cb".
		p2.CreateCheckBoxField(cb, R(120));
		p1.CreateRadioButtonField("ra", R(150));
		p1.CreatePushButtonField("pu", R(180));
		SignatureField sig = p2.CreateSignatureField("si", R(210));

		// The document lists fields by page, then by creation on each page: t2 was made first but
		// comes after all of page 1.
		Assert.Equal(new[] { "t1", "co", "li", "cb", "ra", "pu", "t2", "cb", "si" }, doc.GetFields().Select(f => f.GetName()));
		Assert.Equal(new[] { FormField.Type.TextBox, FormField.Type.CheckBox, FormField.Type.Signature },
			p2.GetFields().Select(f => f.GetFieldType()));
		Assert.IsType<ComboBoxField>(doc.GetField(1));
		// GetFields takes a start index and a count from 0: indexes 2 and 3.
		Assert.Equal(new[] { "li", "cb" }, doc.GetFields(2, 2).Select(f => f.PartialName));
		Assert.Equal(new[] { "t1", "t2" }, doc.GetTextBoxFields().Select(f => f.GetName()));
		// Both members of the cb group count.
		Assert.Equal(2, doc.GetNumOfCheckBoxFields());
		Assert.Equal(1, p2.GetNumOfSignatureFields());
		Assert.Equal("pu", p1.GetPushButtonFields(0, 1)[0].GetName());
		// GetPageNo counts from 1, so a field on the second page reports 2.
		Assert.Equal(2, p2.GetCheckBoxField(0).GetPageNo());

		sig.SetFlag(SignatureField.Flag.Required, true);
		sig.AltName = "alt";
		sig.MappingName = "map";
		sig.Rect = new Rectangle<PageSpace>(1, 2, 3, 4);
		sig.Rotation = new RightAngle<Degs>(90, true);
		sig.TextQuadding = FormField.TextQuaddingType.Right;
		sig.PDFFont = doc.AddFont(PDFFont.StandardFont.Courier);
		sig.FontSize = 9.5;
		sig.FontColor = new RGB(0.1, 0.2, 0.3);
		sig.BorderStyle = FormField.BorderStyleType.Dashed;
		sig.BorderColor = new RGBT(0.4, 0.5, 0.6, false);
		sig.BorderWidth = 2;
		sig.BorderDashPattern = new LineDashPattern(new double[] { 3, 1 }, 2);
		sig.BGColor = new RGBT(0.7, 0.8, 0.9, true);
		// Renaming the partial name also changes GetName, as the check after reopening shows.
		sig.PartialName = "renamed";

		// Everything set above is read from the reopened copy, where the signature field is on
		// page 2.
		Page back = Reopen(doc).GetPage(2);
		var s = back.GetSignatureField(0);
		Assert.Equal(("renamed", "renamed", "alt", "map"), (s.GetName(), s.PartialName, s.AltName, s.MappingName));
		Assert.True(s.GetFlag(SignatureField.Flag.Required));
		Assert.False(s.GetFlag(SignatureField.Flag.ReadOnly));
		Assert.Equal((1.0, 2.0, 3.0, 4.0), (s.Rect.X1, s.Rect.Y1, s.Rect.X2, s.Rect.Y2));
		Assert.Equal(90, s.Rotation.CW);
		Assert.Equal(FormField.TextQuaddingType.Right, s.TextQuadding);
		Assert.NotNull(s.PDFFont);
		Assert.Equal(9.5, s.FontSize);
		Assert.Equal((0.1, 0.2, 0.3), (s.FontColor.R, s.FontColor.G, s.FontColor.B));
		Assert.Equal(FormField.BorderStyleType.Dashed, s.BorderStyle);
		Assert.Equal((0.4, 0.5, 0.6, false), (s.BorderColor.R, s.BorderColor.G, s.BorderColor.B, s.BorderColor.IsTransparent));
		Assert.Equal(2, s.BorderWidth);
		Assert.Equal(2, s.BorderDashPattern.Phase);
		Assert.Equal(new double[] { 3, 1 }, s.BorderDashPattern.Pattern);
		Assert.Equal((0.7, true), (s.BGColor.R, s.BGColor.IsTransparent));
		Assert.Equal(2, s.GetPageNo());
		// Page 2 holds t2, the second cb and the renamed signature field.
		Assert.Equal(3, s.GetPage().GetNumOfFields());
		// A signature field never signed has no value.
		Assert.False(s.HasValue());

		// These deletions act only on the reopened copy; the original still lists t2 and renamed
		// at the end.
		back.DeleteFields(new FormField[] { back.GetField(0), s });
		Assert.Equal(new[] { "cb" }, back.GetFields().Select(f => f.GetName()));
		// On the original, t1, the radio button and the combo box go, by single and list deletion
		// through page and document.
		p1.DeleteField(p1.GetField(0));
		doc.DeleteFields(new FormField[] { doc.GetRadioButtonField(0) });
		doc.DeleteField(doc.GetComboBoxField(0));
		Assert.Equal(new[] { "li", "cb", "pu", "t2", "cb", "renamed" }, doc.GetFields().Select(f => f.GetName()));
	}

	// Each kind's own values.
	[Fact]
	public void FieldKinds()
	{
		var doc = new Document("t", 0, false);
		Page page = doc.CreatePage(0);
		TextBoxField text = page.CreateTextBoxField("text", R(0));
		text.Text = "typed";
		text.DefaultText = "default";
		text.MaxLen = 12;

		ComboBoxField combo = page.CreateComboBoxField("combo", R(30));
		// Each option is a pair of strings whose second may be null.
		combo.Options = new[] { Tuple.Create("a", "A"), Tuple.Create("c", (string)null) };
		// Inserting at 1 puts b before c, giving a, b, c; SetOption at 2 then fills in c's missing
		// second string.
		combo.AddOption(1, Tuple.Create("b", "B"));
		combo.SetOption(2, Tuple.Create("c", "C"));
		// Index 1 selects b, and the null string means no typed text.
		combo.Selection = Tuple.Create(1, (string)null);
		combo.DefaultSelection = 2;

		ListBoxField list = page.CreateListBoxField("list", R(60));
		list.Options = new[] { Tuple.Create("x", (string)null), Tuple.Create("y", (string)null), Tuple.Create("z", (string)null) };
		// Removing index 1 drops y, leaving x and z.
		list.RemoveOption(1);
		// The selected indexes read back in ascending order, as 0, 1.
		list.Selection = new[] { 1, 0 };
		list.DefaultSelection = new[] { 1 };

		CheckBoxField check = page.CreateCheckBoxField("check", R(90));
		check.IsChecked = true;
		check.ExportedValue = "On";
		// A second member of the group, default-checked but not checked.
		page.CreateCheckBoxField(check, R(120)).IsDefaultChecked = true;

		RadioButtonField radio = page.CreateRadioButtonField("radio", R(150));
		radio.IsChecked = true;
		radio.ExportedValue = "first";
		page.CreateRadioButtonField(radio, R(180)).ExportedValue = "second";

		PushButtonField push = page.CreatePushButtonField("push", R(210));
		push.Action = doc.CreateNamedAction("NextPage");
		push.SetCaption(FormField.Appearance.Normal, "Go");
		push.SetCaption(FormField.Appearance.Down, "Going");

		Page back = Reopen(doc).GetPage(1);
		text = back.GetTextBoxField(0);
		Assert.Equal(("typed", "default", 12), (text.Text, text.DefaultText, text.MaxLen));

		combo = back.GetComboBoxField(0);
		Assert.Equal(new[] { Tuple.Create("a", "A"), Tuple.Create("b", "B"), Tuple.Create("c", "C") }, combo.Options);
		Assert.Equal(3, combo.GetNumOfOptions());
		Assert.Equal(Tuple.Create("b", "B"), combo.GetOption(1));
		Assert.Equal(Tuple.Create(1, (string)null), combo.Selection);
		Assert.Equal(2, combo.DefaultSelection);

		list = back.GetListBoxField(0);
		Assert.Equal(new[] { "x", "z" }, list.Options.Select(o => o.Item1));
		Assert.Equal(Tuple.Create("z", (string)null), list.GetOption(1));
		Assert.Equal(new[] { 0, 1 }, list.Selection);
		Assert.Equal(new[] { 1 }, list.DefaultSelection);

		CheckBoxField[] checks = back.GetCheckBoxFields();
		Assert.Equal((true, false, "On"), (checks[0].IsChecked, checks[0].IsDefaultChecked, checks[0].ExportedValue));
		Assert.Equal((false, true), (checks[1].IsChecked, checks[1].IsDefaultChecked));
		Assert.Equal(2, checks[1].GetNumOfGroupCheckBoxFields());
		// The second member never got an exported value and reads back as an empty string.
		Assert.Equal(new[] { "On", "" }, checks[1].GetGroupCheckBoxFields().Select(c => c.ExportedValue));

		radio = back.GetRadioButtonField(1);
		Assert.Equal("second", radio.ExportedValue);
		Assert.Equal("first", radio.GetGroupRadioButtonFields(0, 1)[0].ExportedValue);
		// Checking the second radio button unchecks the first, as only one button in a group is
		// checked.
		radio.IsChecked = true;
		Assert.Equal(new[] { false, true }, radio.GetGroupRadioButtonFields().Select(r => r.IsChecked));

		push = back.GetPushButtonField(0);
		Assert.IsType<NamedAction>(push.Action);
		// A caption never set, here Rollover, reads back as an empty string.
		Assert.Equal(("Go", "", "Going"), (push.GetCaption(FormField.Appearance.Normal),
			push.GetCaption(FormField.Appearance.Rollover), push.GetCaption(FormField.Appearance.Down)));
	}

	// Combo box selection: typed text with -1, null when nothing is selected; HasValue and Reset per kind.
	[Fact]
	public void SelectionValueAndReset()
	{
		var doc = new Document("t", 0, false);
		Page page = doc.CreatePage(0);
		ComboBoxField combo = page.CreateComboBoxField("c", R(0));
		combo.Options = new[] { Tuple.Create("a", (string)null), Tuple.Create("b", (string)null) };
		// With options but no selection, Selection is null and DefaultSelection is -1.
		Assert.Null(combo.Selection);
		Assert.Equal(-1, combo.DefaultSelection);
		Assert.False(combo.HasValue());
		// Index -1 with a string stores typed text that is none of the options, and it counts as a
		// value.
		combo.Selection = Tuple.Create(-1, "own");
		Assert.Equal(Tuple.Create(-1, "own"), combo.Selection);
		Assert.True(combo.HasValue());
		combo.DefaultSelection = 1;
		// Reset applies the default: option 1 with no typed text.
		combo.Reset();
		Assert.Equal(Tuple.Create(1, (string)null), combo.Selection);

		TextBoxField text = page.CreateTextBoxField("t", R(30));
		text.Text = "x";
		Assert.True(text.HasValue());
		// With no default text set, a text box resets to the empty string and then has no value.
		text.Reset();
		Assert.Equal("", text.Text);
		Assert.False(text.HasValue());

		ListBoxField list = page.CreateListBoxField("l", R(60));
		list.Options = combo.Options;
		list.Selection = new[] { 1 };
		Assert.True(list.HasValue());
		// With no default selection, reset leaves the list with nothing selected.
		list.Reset();
		Assert.Empty(list.Selection);

		RadioButtonField r1 = page.CreateRadioButtonField("r", R(90));
		RadioButtonField r2 = page.CreateRadioButtonField(r1, R(120));
		r1.IsDefaultChecked = true;
		r2.IsChecked = true;
		Assert.True(r2.HasValue());
		// Reset through r2 returns the whole group to its defaults: r1 checked, r2 not.
		r2.Reset();
		Assert.Equal((true, false), (r1.IsChecked, r2.IsChecked));
	}

	// Adding and removing options keeps the selections on their options.
	[Fact]
	public void OptionChangesMoveSelections()
	{
		var page = new Document("t", 0, false).CreatePage(0);
		ListBoxField list = page.CreateListBoxField("l", R(0));
		list.Options = new[] { "a", "b", "c", "d" }.Select(k => Tuple.Create(k, (string)null)).ToArray();
		list.Selection = new[] { 1, 3 };
		list.DefaultSelection = new[] { 2 };
		// Inserting at 0 shifts every index up by one: the selection b, d moves from 1, 3 to 2, 4
		// and the default c from 2 to 3.
		list.AddOption(0, Tuple.Create("new", (string)null));
		Assert.Equal(new[] { 2, 4 }, list.Selection);
		// The options are now new, a, b, c, d; removing index 2 drops b and its selection, so d
		// moves from 4 to 3 and the default c from 3 back to 2.
		list.RemoveOption(2);
		Assert.Equal(new[] { 3 }, list.Selection);
		Assert.Equal(new[] { 2 }, list.DefaultSelection);

		ComboBoxField combo = page.CreateComboBoxField("c", R(30));
		combo.Options = list.Options;
		combo.Selection = Tuple.Create(1, (string)null);
		// Removing the selected option leaves the combo box with no selection.
		combo.RemoveOption(1);
		Assert.Null(combo.Selection);
	}

	// Groups: only fields of the same kind and name; check boxes stay independent, radio buttons exclusive.
	[Fact]
	public void GroupsFollowKindAndName()
	{
		var doc = new Document("t", 0, false);
		Page p1 = doc.CreatePage(0), p2 = doc.CreatePage(0);
		CheckBoxField c1 = p1.CreateCheckBoxField("g", R(0));
		CheckBoxField c2 = p2.CreateCheckBoxField(c1, R(30));
		RadioButtonField other = p1.CreateRadioButtonField("g", R(60));
		// Both check boxes of group g stay checked together; checking one does not clear the
		// other.
		c1.IsChecked = c2.IsChecked = true;
		Assert.True(c1.IsChecked);
		// A radio button also named g is not grouped with the check boxes, so its group holds only
		// itself, and checking it leaves c1 checked.
		Assert.Equal(1, other.GetNumOfGroupRadioButtonFields());
		other.IsChecked = true;
		Assert.True(c1.IsChecked);
		// Renaming c2 takes it out of c1's group.
		c2.PartialName = "h";
		Assert.Equal(1, c1.GetNumOfGroupCheckBoxFields());
	}

	// Index errors: options, selections and group windows out of range; wrong arguments.
	[Fact]
	public void OutOfRangeAndWrongParam()
	{
		var doc = new Document("t", 0, false);
		Page page = doc.CreatePage(0);
		ComboBoxField combo = page.CreateComboBoxField("c", R(0));
		combo.Options = new[] { Tuple.Create("a", (string)null) };
		ListBoxField list = page.CreateListBoxField("l", R(30));
		list.Options = combo.Options;
		RadioButtonField radio = page.CreateRadioButtonField("r", R(60));
		CheckBoxField check = page.CreateCheckBoxField("k", R(90));
		var rect = new Rectangle<PageSpace>(0, 0, 10, 10);
		var rot = new RightAngle<Degs>();
		var oor = PDFLibrary.Exception.Code.PDLOutOfRange;
		// With one option only index 0 exists: 1 fails for get, remove, select and render, -1 for
		// set, 2 for insert and 5 as the default.
		Assert.Equal(oor, Code(() => combo.GetOption(1)));
		Assert.Equal(oor, Code(() => combo.SetOption(-1, Tuple.Create("x", "y"))));
		Assert.Equal(oor, Code(() => combo.AddOption(2, Tuple.Create("x", "y"))));
		Assert.Equal(oor, Code(() => combo.RemoveOption(1)));
		Assert.Equal(oor, Code(() => combo.Selection = Tuple.Create(1, (string)null)));
		Assert.Equal(oor, Code(() => combo.DefaultSelection = 5));
		Assert.Equal(oor, Code(() => combo.RenderOption(1, false, 10, 10, ColorModel.RGBColor, ColorSpace.Gamma_1_8, null, rect, rot)));
		// One index out of range fails the whole multiple selection.
		Assert.Equal(oor, Code(() => list.Selection = new[] { 0, 1 }));
		Assert.Equal(oor, Code(() => list.RenderOption(-1, false, 10, 10, ColorModel.RGBColor, ColorSpace.Gamma_1_8, null, rect, rot)));
		// The radio and check groups each have one member, so a window starting at 1 or two
		// members long runs past it.
		Assert.Equal(oor, Code(() => radio.GetGroupRadioButtonFields(1, 1)));
		Assert.Equal(oor, Code(() => check.GetGroupCheckBoxFields(0, 2)));
		// The page has no text box; the document has four fields, so starting at 3 with a count of
		// 2 runs past the end.
		Assert.Equal(oor, Code(() => page.GetTextBoxField(0)));
		Assert.Equal(oor, Code(() => doc.GetFields(3, 2)));
		// Calls in range return a bitmap instead of failing.
		Assert.NotNull(list.RenderOption(0, true, 10, 10, ColorModel.RGBColor, ColorSpace.Gamma_1_8, null, rect, rot));
		Assert.NotNull(radio.Render(10, 10, ColorModel.GrayScale, ColorSpace.Gamma_1_8, null, rect, rot, FormField.Appearance.Down, true));

		var wrong = PDFLibrary.Exception.Code.PDLWrongParam;
		// An empty name, a zero width for Render, a group member in another document and a font
		// from another document are each PDLWrongParam.
		Assert.Equal(wrong, Code(() => page.CreateTextBoxField("", rect)));
		Assert.Equal(wrong, Code(() => radio.Render(0, 10, ColorModel.GrayScale, ColorSpace.Gamma_1_8, null, rect, rot, FormField.Appearance.Normal, false)));
		var other = new Document("u", 0, false);
		Assert.Equal(wrong, Code(() => other.CreatePage(0).CreateRadioButtonField(radio, rect)));
		Assert.Equal(wrong, Code(() => check.PDFFont = other.AddFont(PDFFont.StandardFont.Symbol)));
	}
}
