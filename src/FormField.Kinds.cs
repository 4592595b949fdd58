/*
 * Wraps the form fields of a native PDF engine as managed objects nested under PDFLibrary.
 * FormField holds the field-kind, text-alignment, border and appearance enums, each with an
 * EnumMap that ties a member to the integer the native calls take. One subclass per field kind
 * keeps the handle passed to its internal constructor, passes that handle to a PLS-prefixed native
 * function in each member, and sends the returned status to Exception.Test. Native results come
 * back through ref parameters, mostly as IntPtr handles that the Object helpers turn into strings,
 * string arrays, int arrays or handle arrays.
 */
using System;

    public abstract partial class PDFLibrary 
	{
	   public abstract partial class FormField : Object
	   {
			public enum Type
			{
				TextBox,
				ComboBox,
				ListBox,
				CheckBox,
				RadioButton,
				PushButton,
				Signature
			} 
			/// <summary>
			/// Pairs each Type member with the integer the native side uses for it. The numbers 0
			/// to 6 follow the declaration order, so a new member needs its own tuple here or Map
			/// has nothing to return for it.
			/// </summary>
			private static EnumMap<Type> mapType = new EnumMap<Type>(
				new Tuple<int,Type>(0, Type.TextBox),
				new Tuple<int,Type>(1, Type.ComboBox),
				new Tuple<int,Type>(2, Type.ListBox),
				new Tuple<int,Type>(3, Type.CheckBox),
				new Tuple<int,Type>(4, Type.RadioButton),
				new Tuple<int,Type>(5, Type.PushButton),
				new Tuple<int,Type>(6, Type.Signature)
			);
			public enum TextQuaddingType
			{
				Left,
				Center,
				Right
			}
			/// <summary>
			/// Left, Center and Right map to 0, 1 and 2, in the same order as the enum.
			/// </summary>
			private static EnumMap<TextQuaddingType> mapTextQuaddingType = new EnumMap<TextQuaddingType>(
				new Tuple<int,TextQuaddingType>(0, TextQuaddingType.Left),
				new Tuple<int,TextQuaddingType>(1, TextQuaddingType.Center),
				new Tuple<int,TextQuaddingType>(2, TextQuaddingType.Right)
			);
			public enum BorderStyleType
			{
				Solid,
				Dashed,
				Beveled,
				Inset,
				Underline
			}
			/// <summary>
			/// Five border styles map to 0 through 4 in declaration order.
			/// </summary>
			private static EnumMap<BorderStyleType> mapBorderStyleType = new EnumMap<BorderStyleType>(
				new Tuple<int,BorderStyleType>(0, BorderStyleType.Solid),
				new Tuple<int,BorderStyleType>(1, BorderStyleType.Dashed),
				new Tuple<int,BorderStyleType>(2, BorderStyleType.Beveled),
				new Tuple<int,BorderStyleType>(3, BorderStyleType.Inset),
				new Tuple<int,BorderStyleType>(4, BorderStyleType.Underline)
			);
			public enum Appearance
			{
				Normal,
				Rollover,
				Down
			}
			/// <summary>
			/// Internal rather than private because PushButtonField derives from FormField without
			/// being nested in it, so a private field of FormField would be out of its reach.
			/// GetCaption and SetCaption use it to turn an Appearance into its native integer.
			/// </summary>
			internal static EnumMap<Appearance> mapAppearance = new EnumMap<Appearance>(
				new Tuple<int,Appearance>(0, Appearance.Normal),
				new Tuple<int,Appearance>(1, Appearance.Rollover),
				new Tuple<int,Appearance>(2, Appearance.Down)
			);
		}
		public class TextBoxField : FormField
		{
			/// <summary>
			/// The handle comes from elsewhere in the library, which is why the constructor is
			/// internal, and base(handle) stores it as the handle that every member below passes to
			/// the native calls.
			/// </summary>
			internal TextBoxField(IntPtr handle) : base(handle)
			{
			}
			public enum Flag
			{
				ReadOnly,
				Required,
				NoExport,
				Multiline,
				Password,
				FileSelect,
				DoNotSpellCheck,
				DoNotScroll,
				Comb,
				RichText
			}
			/// <summary>
			/// Each flag maps to a distinct single-bit value such as 1, 2, 4 and 32, so GetFlag and
			/// SetFlag each address one bit. The gaps in the sequence, such as nothing between 4
			/// and 32, are kept as given, and a new flag must get its own bit.
			/// </summary>
			private static EnumMap<Flag> mapFlag = new EnumMap<Flag>(
				new Tuple<int,Flag>(1, Flag.ReadOnly),
				new Tuple<int,Flag>(2, Flag.Required),
				new Tuple<int,Flag>(4, Flag.NoExport),
				new Tuple<int,Flag>(32, Flag.Multiline),
				new Tuple<int,Flag>(64, Flag.Password),
				new Tuple<int,Flag>(128, Flag.FileSelect),
				new Tuple<int,Flag>(256, Flag.DoNotSpellCheck),
				new Tuple<int,Flag>(512, Flag.DoNotScroll),
				new Tuple<int,Flag>(1024, Flag.Comb),
				new Tuple<int,Flag>(2048, Flag.RichText)
			);
			/// <summary>
			/// Maps the flag to its bit, for example Multiline to 32, and asks the shared
			/// PLSFieldGetFlag call for that bit's state. Any nonzero value written to state reads
			/// as true.
			/// </summary>
			public bool GetFlag(Flag flag)
			{
				int state = 0;
				Exception.Test(PLSFieldGetFlag(handle, mapFlag.Map(flag), ref state));
				return state != 0;
			}
			/// <summary>
			/// Convert.ToInt16 turns true into 1 and false into 0 before the shared PLSFieldSetFlag
			/// call sets or clears the bit.
			/// </summary>
			public void SetFlag(Flag flag, bool state)
			{
				Exception.Test(PLSFieldSetFlag(handle, mapFlag.Map(flag), Convert.ToInt16(state)));
			}
			/// <summary>
			/// The getter receives the text as a native handle through the ref argument, and
			/// Object.ToString converts it. The setter passes the managed string to the native call
			/// directly.
			/// </summary>
			public string Text
			{
				get {
					IntPtr handleNative = IntPtr.Zero;
					Exception.Test(PLSTextBoxFieldGetText(handle, ref handleNative));
					return Object.ToString(handleNative);
				}
				set {
					Exception.Test(PLSTextBoxFieldSetText(handle, value));
				}
			}
			/// <summary>
			/// Follows the same pattern as Text but goes through the default-text native calls, so
			/// reading or writing one leaves the other untouched.
			/// </summary>
			public string DefaultText
			{
				get {
					IntPtr handleNative = IntPtr.Zero;
					Exception.Test(PLSTextBoxFieldGetDefaultText(handle, ref handleNative));
					return Object.ToString(handleNative);
				}
				set {
					Exception.Test(PLSTextBoxFieldSetDefaultText(handle, value));
				}
			}
			/// <summary>
			/// The getter starts maxLen at 0 and returns whatever the native call writes into it.
			/// The setter forwards the value without a range check.
			/// </summary>
			public int MaxLen
			{
				get {
					int maxLen = 0;
					Exception.Test(PLSTextBoxFieldGetMaxLen(handle, ref maxLen));
					return maxLen;
				}
				set {
					Exception.Test(PLSTextBoxFieldSetMaxLen(handle, value));
				}
			}
		}
		public class ComboBoxField : FormField
		{
			internal ComboBoxField(IntPtr handle) : base(handle)
			{
			}
			public enum Flag
			{
				ReadOnly,
				Required,
				NoExport,
				DoNotSpellCheck,
				Edit,
				Sort,
				CommitOnSelChange
			}
			/// <summary>
			/// Shares the bits 1, 2, 4 and 256 with TextBoxField and adds 4096, 8192 and 32768 for
			/// Edit, Sort and CommitOnSelChange.
			/// </summary>
			private static EnumMap<Flag> mapFlag = new EnumMap<Flag>(
				new Tuple<int,Flag>(1, Flag.ReadOnly),
				new Tuple<int,Flag>(2, Flag.Required),
				new Tuple<int,Flag>(4, Flag.NoExport),
				new Tuple<int,Flag>(256, Flag.DoNotSpellCheck),
				new Tuple<int,Flag>(4096, Flag.Edit),
				new Tuple<int,Flag>(8192, Flag.Sort),
				new Tuple<int,Flag>(32768, Flag.CommitOnSelChange)
			);
			public bool GetFlag(Flag flag)
			{
				int state = 0;
				Exception.Test(PLSFieldGetFlag(handle, mapFlag.Map(flag), ref state));
				return state != 0;
			}
			public void SetFlag(Flag flag, bool state)
			{
				Exception.Test(PLSFieldSetFlag(handle, mapFlag.Map(flag), Convert.ToInt16(state)));
			}
			/// <summary>
			/// The getter fetches two parallel native lists, keys and values, and zips them into
			/// (key, value) tuples by index. A zero values handle means no values came back, and
			/// every tuple then gets null as Item2. For example, keys {"a","b"} with no values give
			/// ("a",null) and ("b",null).
			/// </summary>
			public Tuple<string,string>[] Options {
				get {
					IntPtr handleKeys = IntPtr.Zero;
					IntPtr handleValues = IntPtr.Zero;
					Exception.Test(PLSComboBoxFieldGetOptions(handle, ref handleKeys, ref handleValues));
					string[] keys = Object.ToStrings(handleKeys);
					string[] values = null;
					if (handleValues != IntPtr.Zero) {
						values = Object.ToStrings(handleValues);
					}
					Tuple<string,string>[] options = new Tuple<string,string>[keys.Length];
					for (int i = 0; i < keys.Length; i++) {
						if (values != null) {
							options[i] = new Tuple<string,string>(keys[i], values[i]);
						}
						else {
							options[i] = new Tuple<string,string>(keys[i], null);
						}
					}
					return options;
				}
				set {
					// A null array is rejected with ArgumentException before any native call runs.
					if (value == null || value.Rank != 1) {
						throw new ArgumentException("Wrong argument value");
					}
					// The tuples are split back into two parallel arrays of equal length, Item1
					// into keys and Item2 into values, and the count goes to the native call along
					// with them.
					string[] keys = new string[value.Length];
					string[] values = new string[value.Length];
					for (int i = 0; i < value.Length; i++) {
						keys[i] = value[i].Item1;
						values[i] = value[i].Item2;
					}
					Exception.Test(PLSComboBoxFieldSetOptions(handle, keys, values, value.Length));
				}
			}
			/// <summary>
			/// Reports the option count from the native side. optionNo in the members below is
			/// passed to the native calls exactly as given.
			/// </summary>
			public int GetNumOfOptions()
			{
				int numOfOptions = 0;
				Exception.Test(PLSComboBoxFieldGetNumOfOptions(handle, ref numOfOptions));
				return numOfOptions;
			}
			/// <summary>
			/// The key handle is always converted, but the value is converted only when its handle
			/// is nonzero and otherwise stays null, matching how Options reads values.
			/// </summary>
			public Tuple<string,string> GetOption(int optionNo)
			{
				IntPtr handleKey = IntPtr.Zero;
				IntPtr handleValue = IntPtr.Zero;
				Exception.Test(PLSComboBoxFieldGetOption(handle, optionNo, ref handleKey, ref handleValue));
				string key = Object.ToString(handleKey);
				string value = null;
				if (handleValue != IntPtr.Zero) {
					value = Object.ToString(handleValue);
				}
				return new Tuple<string,string>(key, value);
			}
			/// <summary>
			/// Passes the tuple's two strings to the native call unchanged, so a null option throws
			/// NullReferenceException when Item1 is read.
			/// </summary>
			public void SetOption(int optionNo, Tuple<string,string> option)
			{
				Exception.Test(PLSComboBoxFieldSetOption(handle, optionNo, option.Item1, option.Item2));
			}
			public void AddOption(int optionNo, Tuple<string,string> option)
			{
				Exception.Test(PLSComboBoxFieldAddOption(handle, optionNo, option.Item1, option.Item2));
			}
			public void RemoveOption(int optionNo)
			{
				Exception.Test(PLSComboBoxFieldRemoveOption(handle, optionNo));
			}
			/// <summary>
			/// The native call reports either a selected option number or free text. If optionNo is
			/// not -1, the result is (optionNo, null). If it is -1 and a text handle came back, the
			/// result is (-1, text). If neither holds, the getter returns null. For example,
			/// optionNo 2 gives (2, null), while -1 with text "x" gives (-1, "x").
			/// </summary>
			public Tuple<int,string> Selection {
				get {
					int optionNo = 0;
					IntPtr handleText = IntPtr.Zero;
					Exception.Test(PLSComboBoxFieldGetSelection(handle, ref optionNo, ref handleText));
					if (optionNo != -1) {
						return new Tuple<int,string>(optionNo, null);
					}
					if (handleText != IntPtr.Zero) {
						return new Tuple<int,string>(-1, Object.ToString(handleText));
					}
					return null;
				}
				set {
					// The setter forwards both tuple items, so it expects the same shape the
					// getter produces. A null value throws before the native call.
					Exception.Test(PLSComboBoxFieldSetSelection(handle, value.Item1, value.Item2));
				}
			}
			/// <summary>
			/// Unlike Selection, the default selection is a single option number with no text part.
			/// </summary>
			public int DefaultSelection {
				get {
					int optionNo = 0;
					Exception.Test(PLSComboBoxFieldGetDefaultSelection(handle, ref optionNo));
					return optionNo;
				}
				set {
					Exception.Test(PLSComboBoxFieldSetDefaultSelection(handle, value));
				}
			}
			/// <summary>
			/// Maps colorModel and colorSpace to native integers, turns renderSelRect into 1 or 0,
			/// unpacks the page-space rectangle into its four coordinates and casts the clockwise
			/// right-angle rotation to int. The native call writes a bitmap handle, which is
			/// wrapped in a new Bitmap.
			/// </summary>
			public Bitmap RenderOption(int optionNo, bool renderSelRect, int bitmapWidth, int bitmapHeight, ColorModel colorModel, ColorSpace colorSpace, double[] mediaColor, Rectangle<PageSpace> bitmapRect, RightAngle<Degs> rotation)
			{
				IntPtr handleBitmap = IntPtr.Zero;
				Exception.Test(PLSComboBoxFieldRenderOption(handle, optionNo, Convert.ToInt16(renderSelRect), bitmapWidth, bitmapHeight, mapColorModel.Map(colorModel), mapColorSpace.Map(colorSpace), mediaColor, bitmapRect.X1, bitmapRect.Y1, bitmapRect.X2, bitmapRect.Y2, (int)rotation.CW, ref handleBitmap));
				return new Bitmap(handleBitmap);
			}
		}
		public class ListBoxField : FormField
		{
			internal ListBoxField(IntPtr handle) : base(handle)
			{
			}
			public enum Flag
			{
				ReadOnly,
				Required,
				NoExport,
				DoNotSpellCheck,
				Sort,
				MultiSelect,
				CommitOnSelChange
			}
			/// <summary>
			/// Like ComboBoxField's map but without Edit, and with MultiSelect on bit 16384.
			/// </summary>
			private static EnumMap<Flag> mapFlag = new EnumMap<Flag>(
				new Tuple<int,Flag>(1, Flag.ReadOnly),
				new Tuple<int,Flag>(2, Flag.Required),
				new Tuple<int,Flag>(4, Flag.NoExport),
				new Tuple<int,Flag>(256, Flag.DoNotSpellCheck),
				new Tuple<int,Flag>(8192, Flag.Sort),
				new Tuple<int,Flag>(16384, Flag.MultiSelect),
				new Tuple<int,Flag>(32768, Flag.CommitOnSelChange)
			);
			public bool GetFlag(Flag flag)
			{
				int state = 0;
				Exception.Test(PLSFieldGetFlag(handle, mapFlag.Map(flag), ref state));
				return state != 0;
			}
			public void SetFlag(Flag flag, bool state)
			{
				Exception.Test(PLSFieldSetFlag(handle, mapFlag.Map(flag), Convert.ToInt16(state)));
			}
			/// <summary>
			/// Same zipping and splitting as ComboBoxField.Options, but through the list-box native
			/// calls.
			/// </summary>
			public Tuple<string,string>[] Options {
				get {
					IntPtr handleKeys = IntPtr.Zero;
					IntPtr handleValues = IntPtr.Zero;
					Exception.Test(PLSListBoxFieldGetOptions(handle, ref handleKeys, ref handleValues));
					string[] keys = Object.ToStrings(handleKeys);
					string[] values = null;
					if (handleValues != IntPtr.Zero) {
						values = Object.ToStrings(handleValues);
					}
					Tuple<string,string>[] options = new Tuple<string,string>[keys.Length];
					for (int i = 0; i < keys.Length; i++) {
						if (values != null) {
							options[i] = new Tuple<string,string>(keys[i], values[i]);
						}
						else {
							options[i] = new Tuple<string,string>(keys[i], null);
						}
					}
					return options;
				}
				set {
					if (value == null || value.Rank != 1) {
						throw new ArgumentException("Wrong argument value");
					}
					string[] keys = new string[value.Length];
					string[] values = new string[value.Length];
					for (int i = 0; i < value.Length; i++) {
						keys[i] = value[i].Item1;
						values[i] = value[i].Item2;
					}
					Exception.Test(PLSListBoxFieldSetOptions(handle, keys, values, value.Length));
				}
			}
			public int GetNumOfOptions()
			{
				int numOfOptions = 0;
				Exception.Test(PLSListBoxFieldGetNumOfOptions(handle, ref numOfOptions));
				return numOfOptions;
			}
			public Tuple<string,string> GetOption(int optionNo)
			{
				IntPtr handleKey = IntPtr.Zero;
				IntPtr handleValue = IntPtr.Zero;
				Exception.Test(PLSListBoxFieldGetOption(handle, optionNo, ref handleKey, ref handleValue));
				string key = Object.ToString(handleKey);
				string value = null;
				if (handleValue != IntPtr.Zero) {
					value = Object.ToString(handleValue);
				}
				return new Tuple<string,string>(key, value);
			}
			public void SetOption(int optionNo, Tuple<string,string> option)
			{
				Exception.Test(PLSListBoxFieldSetOption(handle, optionNo, option.Item1, option.Item2));
			}
			public void AddOption(int optionNo, Tuple<string,string> option)
			{
				Exception.Test(PLSListBoxFieldAddOption(handle, optionNo, option.Item1, option.Item2));
			}
			public void RemoveOption(int optionNo)
			{
				Exception.Test(PLSListBoxFieldRemoveOption(handle, optionNo));
			}
			/// <summary>
			/// Selection is a list of option numbers, so several can be selected at once. The
			/// getter converts the returned handle with Object.ToInts. The setter passes the array
			/// together with its length, so a null array throws when value.Length is read.
			/// </summary>
			public int[] Selection {
				get {
					IntPtr handleSelection = IntPtr.Zero;
					Exception.Test(PLSListBoxFieldGetSelection(handle, ref handleSelection));
					return Object.ToInts(handleSelection);
				}
				set {
					Exception.Test(PLSListBoxFieldSetSelection(handle, value, value.Length));
				}
			}
			/// <summary>
			/// Works like Selection but for the default selection, with the same length rule in the
			/// setter.
			/// </summary>
			public int[] DefaultSelection {
				get {
					IntPtr handleSelection = IntPtr.Zero;
					Exception.Test(PLSListBoxFieldGetDefaultSelection(handle, ref handleSelection));
					return Object.ToInts(handleSelection);
				}
				set {
					Exception.Test(PLSListBoxFieldSetDefaultSelection(handle, value, value.Length));
				}
			}
			/// <summary>
			/// Builds its native arguments the same way as ComboBoxField.RenderOption, then calls
			/// the list-box render function.
			/// </summary>
			public Bitmap RenderOption(int optionNo, bool renderSelRect, int bitmapWidth, int bitmapHeight, ColorModel colorModel, ColorSpace colorSpace, double[] mediaColor, Rectangle<PageSpace> bitmapRect, RightAngle<Degs> rotation)
			{
				IntPtr handleBitmap = IntPtr.Zero;
				Exception.Test(PLSListBoxFieldRenderOption(handle, optionNo, Convert.ToInt16(renderSelRect), bitmapWidth, bitmapHeight, mapColorModel.Map(colorModel), mapColorSpace.Map(colorSpace), mediaColor, bitmapRect.X1, bitmapRect.Y1, bitmapRect.X2, bitmapRect.Y2, (int)rotation.CW, ref handleBitmap));
				return new Bitmap(handleBitmap);
			}
		}
		public class CheckBoxField : FormField
		{
			internal CheckBoxField(IntPtr handle) : base(handle)
			{
			}
			public enum Flag
			{
				ReadOnly,
				Required,
				NoExport
			}
			/// <summary>
			/// Check boxes only map the three flags shared by all field kinds here, on bits 1, 2
			/// and 4.
			/// </summary>
			private static EnumMap<Flag> mapFlag = new EnumMap<Flag>(
				new Tuple<int,Flag>(1, Flag.ReadOnly),
				new Tuple<int,Flag>(2, Flag.Required),
				new Tuple<int,Flag>(4, Flag.NoExport)
			);
			public bool GetFlag(Flag flag)
			{
				int state = 0;
				Exception.Test(PLSFieldGetFlag(handle, mapFlag.Map(flag), ref state));
				return state != 0;
			}
			public void SetFlag(Flag flag, bool state)
			{
				Exception.Test(PLSFieldSetFlag(handle, mapFlag.Map(flag), Convert.ToInt16(state)));
			}
			/// <summary>
			/// Reads the state as nonzero-means-true and writes it as 1 or 0 through
			/// Convert.ToInt16. The getter and setter use separately named native calls.
			/// </summary>
			public bool IsChecked {
				get {
					int isChecked = 0;
					Exception.Test(PLSCheckBoxFieldIsChecked(handle, ref isChecked));
					return isChecked != 0;
				}
				set {
					Exception.Test(PLSCheckBoxFieldSetChecked(handle, Convert.ToInt16(value)));
				}
			}
			public bool IsDefaultChecked {
				get {
					int isChecked = 0;
					Exception.Test(PLSCheckBoxFieldIsDefaultChecked(handle, ref isChecked));
					return isChecked != 0;
				}
				set {
					Exception.Test(PLSCheckBoxFieldSetDefaultChecked(handle, Convert.ToInt16(value)));
				}
			}
			/// <summary>
			/// The getter converts the returned handle with Object.ToString, and the setter passes
			/// the string as is.
			/// </summary>
			public string ExportedValue {
				get {
					IntPtr handleValue = IntPtr.Zero;
					Exception.Test(PLSCheckBoxFieldGetExportedValue(handle, ref handleValue));
					return Object.ToString(handleValue);
				}
				set {
					Exception.Test(PLSCheckBoxFieldSetExportedValue(handle, value));
				}
			}
			/// <summary>
			/// Gives the group count, which a caller can use to size a request to
			/// GetGroupCheckBoxFields(int, int).
			/// </summary>
			public int GetNumOfGroupCheckBoxFields()
			{
				int numOfCheckBoxes = 0;
				Exception.Test(PLSCheckBoxFieldGetNumOfGroupCheckBoxes(handle, ref numOfCheckBoxes));
				return numOfCheckBoxes;
			}
			/// <summary>
			/// The caller chooses numOfCheckBoxes, and the method allocates a handle buffer of
			/// exactly that size for the native call to fill. Each handle, including any the call
			/// leaves as IntPtr.Zero, is then wrapped in a new CheckBoxField.
			/// </summary>
			public CheckBoxField[] GetGroupCheckBoxFields(int checkBoxNo, int numOfCheckBoxes)
			{
				CheckBoxField[] checkBoxes = new CheckBoxField[numOfCheckBoxes];
				IntPtr[] handleCheckBoxes = new IntPtr[numOfCheckBoxes];
				for (int i = 0; i < numOfCheckBoxes; i++) {
					handleCheckBoxes[i] = IntPtr.Zero;
				}
				Exception.Test(PLSCheckBoxFieldGetGroupCheckBoxes(handle, checkBoxNo, numOfCheckBoxes, handleCheckBoxes));
				for (int i = 0; i < numOfCheckBoxes; i++) {
					checkBoxes[i] = new CheckBoxField(handleCheckBoxes[i]);
				}
				return checkBoxes;
			}
			/// <summary>
			/// Asks for the whole group at once and receives one handle to a native list, which
			/// Object.ToHandles expands into an array. The result is sized from that array, so the
			/// caller does not need a count first.
			/// </summary>
			public CheckBoxField[] GetGroupCheckBoxFields()
			{
				IntPtr handleCheckBoxes = IntPtr.Zero;
				Exception.Test(PLSCheckBoxFieldGetAllGroupCheckBoxes(handle, ref handleCheckBoxes));
				IntPtr[] checkBoxHandles = Object.ToHandles(handleCheckBoxes);
				CheckBoxField[] checkBoxes = new CheckBoxField[checkBoxHandles.Length];
				for (int i = 0; i < checkBoxHandles.Length; i++) {
					checkBoxes[i] = new CheckBoxField(checkBoxHandles[i]);
				}
				return checkBoxes;
			}
		}
		public class RadioButtonField : FormField
		{
			internal RadioButtonField(IntPtr handle) : base(handle)
			{
			}
			public enum Flag
			{
				ReadOnly,
				Required,
				NoExport,
				NoToggleToOff,
				RadiosInUnison
			}
			/// <summary>
			/// Adds bits 8 and 16 for NoToggleToOff and RadiosInUnison to the three common bits.
			/// </summary>
			private static EnumMap<Flag> mapFlag = new EnumMap<Flag>(
				new Tuple<int,Flag>(1, Flag.ReadOnly),
				new Tuple<int,Flag>(2, Flag.Required),
				new Tuple<int,Flag>(4, Flag.NoExport),
				new Tuple<int,Flag>(8, Flag.NoToggleToOff),
				new Tuple<int,Flag>(16, Flag.RadiosInUnison)
			);
			public bool GetFlag(Flag flag)
			{
				int state = 0;
				Exception.Test(PLSFieldGetFlag(handle, mapFlag.Map(flag), ref state));
				return state != 0;
			}
			public void SetFlag(Flag flag, bool state)
			{
				Exception.Test(PLSFieldSetFlag(handle, mapFlag.Map(flag), Convert.ToInt16(state)));
			}
			/// <summary>
			/// Uses the same 1/0 write and nonzero read as CheckBoxField.IsChecked, but with the
			/// radio-button native calls.
			/// </summary>
			public bool IsChecked {
				get {
					int isChecked = 0;
					Exception.Test(PLSRadioButtonFieldIsChecked(handle, ref isChecked));
					return isChecked != 0;
				}
				set {
					Exception.Test(PLSRadioButtonFieldSetChecked(handle, Convert.ToInt16(value)));
				}
			}
			public bool IsDefaultChecked {
				get {
					int isChecked = 0;
					Exception.Test(PLSRadioButtonFieldIsDefaultChecked(handle, ref isChecked));
					return isChecked != 0;
				}
				set {
					Exception.Test(PLSRadioButtonFieldSetDefaultChecked(handle, Convert.ToInt16(value)));
				}
			}
			public string ExportedValue {
				get {
					IntPtr handleValue = IntPtr.Zero;
					Exception.Test(PLSRadioButtonFieldGetExportedValue(handle, ref handleValue));
					return Object.ToString(handleValue);
				}
				set {
					Exception.Test(PLSRadioButtonFieldSetExportedValue(handle, value));
				}
			}
			/// <summary>
			/// Gives the radio-group count, which a caller can pass to the counted
			/// GetGroupRadioButtonFields overload.
			/// </summary>
			public int GetNumOfGroupRadioButtonFields()
			{
				int numOfRadioButtons = 0;
				Exception.Test(PLSRadioButtonFieldGetNumOfGroupRadioButtons(handle, ref numOfRadioButtons));
				return numOfRadioButtons;
			}
			/// <summary>
			/// Allocates a handle buffer whose size is set by the caller, lets the native call fill
			/// it, and wraps every slot as a RadioButtonField.
			/// </summary>
			public RadioButtonField[] GetGroupRadioButtonFields(int radioButtonNo, int numOfRadioButtons)
			{
				RadioButtonField[] radioButtons = new RadioButtonField[numOfRadioButtons];
				IntPtr[] handleRadioButtons = new IntPtr[numOfRadioButtons];
				for (int i = 0; i < numOfRadioButtons; i++) {
					handleRadioButtons[i] = IntPtr.Zero;
				}
				Exception.Test(PLSRadioButtonFieldGetGroupRadioButtons(handle, radioButtonNo, numOfRadioButtons, handleRadioButtons));
				for (int i = 0; i < numOfRadioButtons; i++) {
					radioButtons[i] = new RadioButtonField(handleRadioButtons[i]);
				}
				return radioButtons;
			}
			/// <summary>
			/// Fetches the whole group as one native list, expands it with Object.ToHandles and
			/// wraps each handle.
			/// </summary>
			public RadioButtonField[] GetGroupRadioButtonFields()
			{
				IntPtr handleRadioButtons = IntPtr.Zero;
				Exception.Test(PLSRadioButtonFieldGetAllGroupRadioButtons(handle, ref handleRadioButtons));
				IntPtr[] radioButtonHandles = Object.ToHandles(handleRadioButtons);
				RadioButtonField[] radioButtons = new RadioButtonField[radioButtonHandles.Length];
				for (int i = 0; i < radioButtonHandles.Length; i++) {
					radioButtons[i] = new RadioButtonField(radioButtonHandles[i]);
				}
				return radioButtons;
			}
		}
		public class PushButtonField : FormField
		{
			internal PushButtonField(IntPtr handle) : base(handle)
			{
			}
			/// <summary>
			/// The getter hands the returned handle to Action.Create, which builds the managed
			/// Action. The setter passes the given action's handle, so a null value throws before
			/// the native call.
			/// </summary>
			public Action Action {
				get {
					IntPtr handleAction = IntPtr.Zero;
					Exception.Test(PLSPushButtonFieldGetAction(handle, ref handleAction));
					return Action.Create(handleAction);
				}
				set {
					Exception.Test(PLSPushButtonFieldSetAction(handle, value.handle));
				}
			}
			/// <summary>
			/// The Appearance argument selects which caption is read, mapped through mapAppearance
			/// to 0, 1 or 2.
			/// </summary>
			public string GetCaption(Appearance appearance)
			{
				IntPtr handleCaption = IntPtr.Zero;
				Exception.Test(PLSPushButtonFieldGetCaption(handle, mapAppearance.Map(appearance), ref handleCaption));
				return Object.ToString(handleCaption);
			}
			/// <summary>
			/// Writes the caption for the chosen appearance only, leaving the captions of the other
			/// appearances as they were.
			/// </summary>
			public void SetCaption(Appearance appearance, string caption)
			{
				Exception.Test(PLSPushButtonFieldSetCaption(handle, mapAppearance.Map(appearance), caption));
			}
		}
		public partial class SignatureField : FormField
		{
			internal SignatureField(IntPtr handle) : base(handle)
			{
			}
			/// <summary>
			/// Uses the shared PLSFieldGetFlag call with this class's flag map, and nonzero means
			/// set.
			/// </summary>
			public bool GetFlag(Flag flag)
			{
				int state = 0;
				Exception.Test(PLSFieldGetFlag(handle, mapFlag.Map(flag), ref state));
				return state != 0;
			}
			/// <summary>
			/// Writes 1 or 0 through the shared PLSFieldSetFlag call.
			/// </summary>
			public void SetFlag(Flag flag, bool state)
			{
				Exception.Test(PLSFieldSetFlag(handle, mapFlag.Map(flag), Convert.ToInt16(state)));
			}
			/// <summary>
			/// Passes the bitmap's native handle and the certificate serial string to the native
			/// signing call, so a null bitmap throws before that call.
			/// </summary>
			public void Sign(PDFBitmap bitmap, string certSerialNo)
			{
				Exception.Test(PLSSignatureFieldSign(handle, bitmap.handle, certSerialNo));
			}
		}
	}
