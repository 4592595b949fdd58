/*
 * Declares the P/Invoke entry points of the native library PLS that the wrapper classes call,
 * grouped by the kind of handle they act on: bitmap and content objects, form fields, pages,
 * documents, annotations, and error, string and memory handles. Because the return value carries
 * the error, results come back through ref parameters; handles travel as IntPtr, booleans read
 * back as int, and strings go in as UTF-16 under CharSet.Unicode but come out as IntPtr handles.
 * Lists follow a pattern of a count call, a ranged fetch into a caller-sized IntPtr[] and a fetch
 * of all as one handle. The runtime loads PLS at the first call, so a missing library or export
 * fails there.
 */
using System;
using System.Runtime.InteropServices;

public abstract partial class PDFLibrary
{
	// The native engine's entry points. Each returns zero on success or an error handle that
	// Exception.Test turns into an Exception; booleans go as 16-bit 0 or 1.
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSBitmapObjectGetPDFBitmap(IntPtr handle, ref IntPtr result);
	/// <summary>
	/// Counterpart of the getter above: takes the bitmap object's handle and, by value, the
	/// PDFBitmap handle to place in it.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSBitmapObjectSetPDFBitmap(IntPtr handle, IntPtr value);
	/// <summary>
	/// Writes the content object's native type code into type; like any ref argument, it must be
	/// assigned before the call.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectGetType(IntPtr handle, ref int type);
	/// <summary>
	/// The object's rectangle comes back as two corners, x1,y1 and x2,y2, through four ref doubles.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectGetRect(IntPtr handle, ref double x1, ref double y1, ref double x2, ref double y2);
	/// <summary>
	/// Reads the object's transformation as its six numbers a to f, each through its own ref
	/// double.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectGetTransformation(IntPtr handle, ref double a, ref double b, ref double c, ref double d, ref double e, ref double f);
	/// <summary>
	/// Replaces the whole matrix; under the PDF convention a point x,y maps to a·x+c·y+e,
	/// b·x+d·y+f, so 1,0,0,1,72,720 moves (0,0) to (72,720).
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectSetTransformation(IntPtr handle, double a, double b, double c, double d, double e, double f);
	/// <summary>
	/// Shifts the object by dX and dY instead of setting an absolute matrix.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectTranslate(IntPtr handle, double dX, double dY);
	/// <summary>
	/// Takes an angle named as clockwise and a pivot given as separate x and y doubles.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectRotate(IntPtr handle, double angleCW, double pivotPointX, double pivotPointY);
	/// <summary>
	/// Scale factors for both axes plus a pivot, in the same form as the rotation above.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectScale(IntPtr handle, double sx, double sy, double pivotPointX, double pivotPointY);
	/// <summary>
	/// Skew takes separate clockwise angles for the x and y axes and the same pivot form.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectSkew(IntPtr handle, double angleXCW, double angleYCW, double pivotPointX, double pivotPointY);
	/// <summary>
	/// Renders one object to a new bitmap: pixel width and height, colorModel and colorSpace as
	/// ints (mapColorModel and mapColorSpace hold the pairs), mediaColor as a double array whose
	/// length is not passed, a bitmap rectangle as four doubles and a clockwise rotation in
	/// degrees; the Bitmap handle comes back in bitmap.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSContentObjectRender(IntPtr handle, int bitmapWidth, int bitmapHeight, int colorModel, int colorSpace, double[] mediaColor, double bitmapRectX1, double bitmapRectY1, double bitmapRectX2, double bitmapRectY2, int rotationCwDegs, ref IntPtr bitmap);
	/// <summary>
	/// flag selects which field flag to read; the state comes back as a 32-bit int, while the
	/// setter below takes a 16-bit short.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetFlag(IntPtr handle, int flag, ref int state);
	/// <summary>
	/// Sets one flag chosen by flag to the 0 or 1 carried in state.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetFlag(IntPtr handle, int flag, short state);
	/// <summary>
	/// The text comes back as a native handle in handleNative, not as a managed string.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextBoxFieldGetText(IntPtr handle, ref IntPtr handleNative);
	/// <summary>
	/// value crosses as a UTF-16 string because of CharSet.Unicode.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextBoxFieldSetText(IntPtr handle, string value);
	/// <summary>
	/// Same shape as the text getter, for the field's default text.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextBoxFieldGetDefaultText(IntPtr handle, ref IntPtr handleNative);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextBoxFieldSetDefaultText(IntPtr handle, string value);
	/// <summary>
	/// Maximum length is read and written as a plain int.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextBoxFieldGetMaxLen(IntPtr handle, ref int maxLen);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextBoxFieldSetMaxLen(IntPtr handle, int value);
	/// <summary>
	/// The options come back as two separate handles, one for the keys and one for the values.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldGetOptions(IntPtr handle, ref IntPtr handleKeys, ref IntPtr handleValues);
	/// <summary>
	/// A marshalled array carries no length, so num is passed on its own; keys and values must each
	/// hold at least num entries.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldSetOptions(IntPtr handle, string[] keys, string[] values, int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldGetNumOfOptions(IntPtr handle, ref int numOfOptions);
	/// <summary>
	/// Reads one option by index, its key and value arriving as two handles.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldGetOption(IntPtr handle, int optionNo, ref IntPtr handleKey, ref IntPtr handleValue);
	/// <summary>
	/// SetOption takes the index of the entry to change, AddOption below the index at which to add,
	/// both with a key and a value string.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldSetOption(IntPtr handle, int optionNo, string key, string value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldAddOption(IntPtr handle, int optionNo, string key, string value);
	/// <summary>
	/// Removes the option at optionNo.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldRemoveOption(IntPtr handle, int optionNo);
	/// <summary>
	/// The selection comes back as both an option index and a text handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldGetSelection(IntPtr handle, ref int optionNo, ref IntPtr handleText);
	/// <summary>
	/// Takes an index and a text together, mirroring the getter above.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldSetSelection(IntPtr handle, int optionNo, string text);
	/// <summary>
	/// The default selection is a single index, read and written as an int.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldGetDefaultSelection(IntPtr handle, ref int optionNo);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldSetDefaultSelection(IntPtr handle, int value);
	/// <summary>
	/// Renders a single option; renderSelRect is a 16-bit boolean and the remaining bitmap
	/// parameters have the same shape as in PLSContentObjectRender.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSComboBoxFieldRenderOption(IntPtr handle, int optionNo, short renderSelRect, int bitmapWidth, int bitmapHeight, int colorModel, int colorSpace, double[] mediaColor, double bitmapRectX1, double bitmapRectY1, double bitmapRectX2, double bitmapRectY2, int rotationCwDegs, ref IntPtr handleBitmap);
	/// <summary>
	/// The list box calls mirror the combo box ones up to the selection, which differs in shape.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldGetOptions(IntPtr handle, ref IntPtr handleKeys, ref IntPtr handleValues);
	/// <summary>
	/// Same contract as the combo box setter: two string arrays with one shared count.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldSetOptions(IntPtr handle, string[] keys, string[] values, int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldGetNumOfOptions(IntPtr handle, ref int numOfOptions);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldGetOption(IntPtr handle, int optionNo, ref IntPtr handleKey, ref IntPtr handleValue);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldSetOption(IntPtr handle, int optionNo, string key, string value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldAddOption(IntPtr handle, int optionNo, string key, string value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldRemoveOption(IntPtr handle, int optionNo);
	/// <summary>
	/// The selection comes back as one handle, unlike the combo box's single index.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldGetSelection(IntPtr handle, ref IntPtr handleSelection);
	/// <summary>
	/// Takes an int array of option indices with its count, so several options can be selected at
	/// once, where the combo box setter takes one index.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldSetSelection(IntPtr handle, int[] value, int num);
	/// <summary>
	/// Default selection has the same shape as the current one, a handle on read and an int array
	/// with count on write.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldGetDefaultSelection(IntPtr handle, ref IntPtr handleSelection);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldSetDefaultSelection(IntPtr handle, int[] value, int num);
	/// <summary>
	/// Same shape as the combo box option renderer.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSListBoxFieldRenderOption(IntPtr handle, int optionNo, short renderSelRect, int bitmapWidth, int bitmapHeight, int colorModel, int colorSpace, double[] mediaColor, double bitmapRectX1, double bitmapRectY1, double bitmapRectX2, double bitmapRectY2, int rotationCwDegs, ref IntPtr handleBitmap);
	/// <summary>
	/// Checked state reads back as int and is written as short.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldIsChecked(IntPtr handle, ref int isChecked);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldSetChecked(IntPtr handle, short value);
	/// <summary>
	/// Same shapes for the default checked state.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldIsDefaultChecked(IntPtr handle, ref int isChecked);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldSetDefaultChecked(IntPtr handle, short value);
	/// <summary>
	/// The exported value comes back as a handle and is written as a string.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldGetExportedValue(IntPtr handle, ref IntPtr handleValue);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldSetExportedValue(IntPtr handle, string value);
	/// <summary>
	/// Number of check boxes in this box's group, for sizing the array passed to the ranged fetch
	/// below.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldGetNumOfGroupCheckBoxes(IntPtr handle, ref int numOfCheckBoxes);
	/// <summary>
	/// Fills numOfCheckBoxes handles from checkBoxNo onward into a caller-supplied array; a
	/// blittable array is pinned for the call, so the native writes reach the managed array.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldGetGroupCheckBoxes(IntPtr handle, int checkBoxNo, int numOfCheckBoxes, IntPtr[] handleCheckBoxes);
	/// <summary>
	/// Returns the whole group as one handle instead of a filled array.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCheckBoxFieldGetAllGroupCheckBoxes(IntPtr handle, ref IntPtr handleCheckBoxes);
	/// <summary>
	/// Radio buttons repeat the check box calls one for one: checked state, default state, exported
	/// value and group access.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldIsChecked(IntPtr handle, ref int isChecked);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldSetChecked(IntPtr handle, short value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldIsDefaultChecked(IntPtr handle, ref int isChecked);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldSetDefaultChecked(IntPtr handle, short value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldGetExportedValue(IntPtr handle, ref IntPtr handleValue);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldSetExportedValue(IntPtr handle, string value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldGetNumOfGroupRadioButtons(IntPtr handle, ref int numOfRadioButtons);
	/// <summary>
	/// Ranged fetch of the group into a caller-sized array, as for check boxes.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldGetGroupRadioButtons(IntPtr handle, int radioButtonNo, int numOfRadioButtons, IntPtr[] handleRadioButtons);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSRadioButtonFieldGetAllGroupRadioButtons(IntPtr handle, ref IntPtr handleRadioButtons);
	/// <summary>
	/// A push button's action comes back as a handle, which Action.Create turns into the matching
	/// subclass when nonzero.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPushButtonFieldGetAction(IntPtr handle, ref IntPtr handleAction);
	/// <summary>
	/// The action is passed by handle, not by copy of its contents.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPushButtonFieldSetAction(IntPtr handle, IntPtr value);
	/// <summary>
	/// The caption is kept per appearance, chosen by the appearance int, and comes back as a
	/// handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPushButtonFieldGetCaption(IntPtr handle, int appearance, ref IntPtr handleCaption);
	/// <summary>
	/// Writes the caption for one appearance only.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPushButtonFieldSetCaption(IntPtr handle, int appearance, string caption);
	/// <summary>
	/// Signs the field using a PDFBitmap handle and the certificate given by its serial number
	/// string.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSSignatureFieldSign(IntPtr handle, IntPtr bitmap, string certSerialNo);
	/// <summary>
	/// Native field type code; the C# side decides which field subclass to build from it.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetType(IntPtr handle, ref int result);
	/// <summary>
	/// The page comes back as a handle, the page number below as an int.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetPage(IntPtr handle, ref IntPtr result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetPageNo(IntPtr handle, ref int result);
	/// <summary>
	/// Only the partial name has a setter here; the full name is read-only through these calls.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetName(IntPtr handle, ref IntPtr name);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetPartialName(IntPtr handle, ref IntPtr partialName);
	/// <summary>
	/// Sets the partial name from a UTF-16 string.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetPartialName(IntPtr handle, string value);
	/// <summary>
	/// Alternate name: handle on read, string on write.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetAltName(IntPtr handle, ref IntPtr altName);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetAltName(IntPtr handle, string value);
	/// <summary>
	/// Mapping name, in the same handle and string shapes.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetMappingName(IntPtr handle, ref IntPtr mappingName);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetMappingName(IntPtr handle, string value);
	/// <summary>
	/// The field rectangle as two corners, four ref doubles on read.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetRect(IntPtr handle, ref double x1, ref double y1, ref double x2, ref double y2);
	/// <summary>
	/// Writes the rectangle from four values in the same x1,y1,x2,y2 order.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetRect(IntPtr handle, double x1, double y1, double x2, double y2);
	/// <summary>
	/// Rotation is read into an int named result and written through cwDegs.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetRotation(IntPtr handle, ref int result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetRotation(IntPtr handle, int cwDegs);
	/// <summary>
	/// Text quadding is a plain int code both ways.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetTextQuadding(IntPtr handle, ref int result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetTextQuadding(IntPtr handle, int value);
	/// <summary>
	/// The field's font is a PDFFont handle, read by ref and written by value.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetPDFFont(IntPtr handle, ref IntPtr font);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetPDFFont(IntPtr handle, IntPtr value);
	/// <summary>
	/// Font size is a double both ways.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetFontSize(IntPtr handle, ref double result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetFontSize(IntPtr handle, double value);
	/// <summary>
	/// Font colour as three separate doubles, the parts an RGB holds.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetFontColor(IntPtr handle, ref double r, ref double g, ref double b);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetFontColor(IntPtr handle, double r, double g, double b);
	/// <summary>
	/// Border style is an int code both ways.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetBorderStyle(IntPtr handle, ref int result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetBorderStyle(IntPtr handle, int value);
	/// <summary>
	/// Border colour reads back the parts of an RGBT: three doubles and a transparency flag as int;
	/// the setter takes the flag as short.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetBorderColor(IntPtr handle, ref double r, ref double g, ref double b, ref int isTransparent);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetBorderColor(IntPtr handle, double r, double g, double b, short isTransparent);
	/// <summary>
	/// Border width is a double both ways.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetBorderWidth(IntPtr handle, ref double result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetBorderWidth(IntPtr handle, double value);
	/// <summary>
	/// The dash pattern comes back as a handle but goes in as a double array with its count.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetBorderDashPattern(IntPtr handle, ref IntPtr pattern);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetBorderDashPattern(IntPtr handle, double[] pattern, int numPattern);
	/// <summary>
	/// Background colour has the same RGBT shape as the border colour.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldGetBGColor(IntPtr handle, ref double r, ref double g, ref double b, ref int isTransparent);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldSetBGColor(IntPtr handle, double r, double g, double b, short isTransparent);
	/// <summary>
	/// Whether the field holds a value, as an int flag.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldHasValue(IntPtr handle, ref int result);
	/// <summary>
	/// Takes only the field handle; no value to reset to is passed.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldReset(IntPtr handle);
	/// <summary>
	/// Same bitmap parameters as PLSContentObjectRender plus an appearance code and a defaultState
	/// flag as short.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSFieldRender(IntPtr handle, int bitmapWidth, int bitmapHeight, int colorModel, int colorSpace, double[] mediaColor, double bitmapRectX1, double bitmapRectY1, double bitmapRectX2, double bitmapRectY2, int rotationCwDegs, int appearance, short defaultState, ref IntPtr result);
	/// <summary>
	/// Art box as two corners, read by ref and written by value.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetArtBox(IntPtr handle, ref double x1, ref double y1, ref double x2, ref double y2);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageSetArtBox(IntPtr handle, double x1, double y1, double x2, double y2);
	/// <summary>
	/// Scales the whole page by sx and sy with no pivot, unlike the content object scale.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageScale(IntPtr handle, double sx, double sy);
	/// <summary>
	/// Rotation is read into ccwDegs and written through cwDegs.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetRotation(IntPtr handle, ref int ccwDegs);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageSetRotation(IntPtr handle, int cwDegs);
	/// <summary>
	/// Renders the page: besides the bitmap parameters it takes a clip rectangle, a
	/// clipRectAdjustment code, a flag for drawing fields and annotations, and a
	/// ProgressMonitorDelegate marshalled as a native function pointer with an opaque context
	/// pointer.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageRender(IntPtr handle, int bitmapWidth, int bitmapHeight, int colorModel, int colorSpace, double[] mediaColor, double bitmapRectX1, double bitmapRectY1, double bitmapRectX2, double bitmapRectY2, double clipRectX1, double clipRectY1, double clipRectX2, double clipRectY2, int rotationCwDegs, int clipRectAdjustment, short renderFieldsAndAnnots, ref IntPtr bitmapHandle, ProgressMonitorDelegate callback, IntPtr context);
	/// <summary>
	/// Redacts the content inside the given rectangle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageRedactContent(IntPtr handle, double x1, double y1, double x2, double y2);
	/// <summary>
	/// Count, ranged fetch into a caller-sized array, and all-as-one-handle, for every content
	/// object on the page.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfContentObjects(IntPtr handle, ref int numOfContentObjects);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetContentObjects(IntPtr handle, int contentObjNo, int numOfContentObjects, IntPtr[] contentObjectArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllContentObjects(IntPtr handle, ref IntPtr arrayPtr);
	/// <summary>
	/// The same three calls restricted to text objects.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfTextObjects(IntPtr handle, ref int numOfTextObject);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetTextObjects(IntPtr handle, int contentObjNo, int numOfContentObjects, IntPtr[] textObjectArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllTextObjects(IntPtr handle, ref IntPtr arrayPtr);
	/// <summary>
	/// Creates a text object from a matrix a to f, the text, a font handle and a size; the example
	/// passes "Hello, world", Helvetica and 12. nextObjectPtr is a content object handle and the
	/// new object's handle comes back in textObjectPtr.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateTextObject(IntPtr handle, IntPtr nextObjectPtr, double a, double b, double c, double d, double e, double f, string text, IntPtr font, double fontSize, ref IntPtr textObjectPtr);
	/// <summary>
	/// The same three list calls restricted to shape objects.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfShapeObjects(IntPtr handle, ref int numOfShapeObject);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetShapeObjects(IntPtr handle, int contentObjNo, int numOfContentObjects, IntPtr[] shapeObjectArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllShapeObjects(IntPtr handle, ref IntPtr arrayPtr);
	/// <summary>
	/// controlPoints goes with numCurves, a count of curves rather than of array elements; stroke
	/// and fill modes are int codes.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateShapeObject(IntPtr handle, IntPtr nextObjectPtr, double a, double b, double c, double d, double e, double f, double[] controlPoints, int numCurves, int strokeMode, int fillMode, ref IntPtr shapeObjectPtr);
	/// <summary>
	/// The same three list calls restricted to bitmap objects.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfBitmapObjects(IntPtr handle, ref int numOfBitmapObject);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetBitmapObjects(IntPtr handle, int contentObjNo, int numOfContentObjects, IntPtr[] bitmapObjectArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllBitmapObjects(IntPtr handle, ref IntPtr arrayPtr);
	/// <summary>
	/// Places a PDFBitmap handle on the page under the given matrix.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateBitmapObject(IntPtr handle, IntPtr nextObjectPtr, double a, double b, double c, double d, double e, double f, IntPtr bitmap, ref IntPtr bitmapObjectPtr);
	/// <summary>
	/// Takes bare content object handles with a count and no page or document handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDeleteContentObjects(IntPtr[] handles, int num);
	/// <summary>
	/// type is an explicit destination code, the pairs of which Destination.mapType holds (0 XYZ to
	/// 7 FitBV); the box goes as left, bottom, right, top rather than x1,y1,x2,y2, followed by
	/// zoom.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateExplicitDest(IntPtr handle, int type, double left, double bottom, double right, double top, double zoom, ref IntPtr destinationPtr);
	/// <summary>
	/// Count, ranged fetch and all-as-one-handle, for annotations.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfAnnots(IntPtr handle, ref int numOfAnnots);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAnnots(IntPtr handle, int annotNo, int numOfAnnots, IntPtr[] annotationArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllAnnots(IntPtr handle, ref IntPtr arrayPtr);
	/// <summary>
	/// A link area is given as quadrilaterals, with numQuadrilaterals counting quadrilaterals
	/// rather than doubles, plus destination and action handles and a name.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootLinkAnnot(IntPtr handle, double[] controlPoints, int numQuadrilaterals, IntPtr dest, IntPtr action, string name, ref IntPtr linkAnnotPtr);
	/// <summary>
	/// Popup, sticky note, line, square and circle annotations are created from a rectangle and a
	/// name.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootPopupAnnot(IntPtr handle, double x1, double y1, double x2, double y2, string name, ref IntPtr popupAnnotPtr);
	/// <summary>
	/// A bitmap watermark takes a PDFBitmap handle, its drawn width and height as doubles, a
	/// clockwise angle and an opacity.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootWatermarkAnnotFromPDFBitmap(IntPtr handle, double x1, double y1, double x2, double y2, IntPtr pdfBitmap, double bitmapWidth, double bitmapHeight, double angleCW, double opacity, string name, ref IntPtr watermarkAnnotPtr);
	/// <summary>
	/// A text watermark takes text, font handle, size, an RGB colour, an alignment code
	/// (WatermarkAnnot.mapAlignment pairs 0, 1 and 2 with Left, Center and Right), line spacing,
	/// angle and opacity.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootWatermarkAnnotFromText(IntPtr handle, double x1, double y1, double x2, double y2, string text, IntPtr font, double fontSize, double r, double g, double b, int alignment, double lineSpacing, double angleCW, double opacity, string name, ref IntPtr watermarkAnnotPtr);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootStickyNoteAnnot(IntPtr handle, double x1, double y1, double x2, double y2, string name, ref IntPtr stickyNoteAnnotPtr);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootLineAnnot(IntPtr handle, double x1, double y1, double x2, double y2, string name, ref IntPtr lineAnnotPtr);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootSquareAnnot(IntPtr handle, double x1, double y1, double x2, double y2, string name, ref IntPtr squareAnnotPtr);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootCircleAnnot(IntPtr handle, double x1, double y1, double x2, double y2, string name, ref IntPtr circleAnnotPtr);
	/// <summary>
	/// Polygon, polyline and ink annotations take a vertex array with its count passed separately.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootPolygonAnnot(IntPtr handle, double[] verticesArray, int count, string name, ref IntPtr polygonAnnotPtr);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootPolyLineAnnot(IntPtr handle, double[] verticesArray, int count, string name, ref IntPtr polyLineAnnotPtr);
	/// <summary>
	/// A stamp annotation adds an icon name to the rectangle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootStampAnnot(IntPtr handle, double x1, double y1, double x2, double y2, string iconName, string name, ref IntPtr stampAnnotPtr);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootInkAnnot(IntPtr handle, double[] verticesArray, int count, string name, ref IntPtr inkAnnotPtr);
	/// <summary>
	/// The attached file is named by path, with a description string.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootFileAttachmentAnnot(IntPtr handle, double x1, double y1, double x2, double y2, string filePath, string fileDescription, string name, ref IntPtr fileAttachmentAnnotPtr);
	/// <summary>
	/// Highlight, underline and squiggly annotations take quadrilaterals in the same form as the
	/// link annotation.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootHighlightAnnot(IntPtr handle, double[] controlPoints, int numQuadrilaterals, string name, ref IntPtr highlightAnnotPtr);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootUnderlineAnnot(IntPtr handle, double[] controlPoints, int numQuadrilaterals, string name, ref IntPtr underlineAnnotPtr);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootSquigglyAnnot(IntPtr handle, double[] controlPoints, int numQuadrilaterals, string name, ref IntPtr squigglyAnnotPtr);
	/// <summary>
	/// Creates an empty document from a creator string, a snapshot limit and a textBlocksEnabled
	/// flag; the example passes "Example", 10 and false.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreate(string creator, int maxNumOfSnapshots, short textBlocksEnabled, ref IntPtr handle);
	/// <summary>
	/// Opens from a path with a read-only flag, the snapshot limit, the text block flag and a
	/// password, reporting progress through callback with an opaque context pointer.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocOpenFromFile(string inFilePath, short asReadOnly, int maxNumOfSnapshots, short textBlocksEnabled, string password, ref IntPtr handle, ProgressMonitorDelegate callback, IntPtr context);
	/// <summary>
	/// Same as opening from a file, but the bytes come from a byte array with its length passed
	/// separately.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocOpenFromMemory(byte[] memory, int memoryLength, short asReadOnly, int maxNumOfSnapshots, short textBlocksEnabled, string password, ref IntPtr handle, ProgressMonitorDelegate callback, IntPtr context);
	/// <summary>
	/// Modified state as an int flag.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocIsModified(IntPtr handle, ref int b);
	/// <summary>
	/// Saves with no path, unlike SaveToFile below.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSave(IntPtr handle, ProgressMonitorDelegate callback, IntPtr context);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSaveToFile(IntPtr handle, string outFilePath, ProgressMonitorDelegate callback, IntPtr context);
	/// <summary>
	/// The saved bytes come back as a handle in outMemory, not as a byte array.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSaveToMemory(IntPtr handle, ref IntPtr outMemory, ProgressMonitorDelegate callback, IntPtr context);
	/// <summary>
	/// Snapshots feed undo and redo, bounded by the maxNumOfSnapshots given when the document was
	/// created or opened.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocTakeSnapshot(IntPtr handle);
	/// <summary>
	/// saveCurrentState is a 16-bit flag chosen at each undo.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocUndo(IntPtr handle, short saveCurrentState);
	/// <summary>
	/// Number of steps available to undo; the redo count below is its counterpart.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfUndoSteps(IntPtr handle, ref int numOfSteps);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocRedo(IntPtr handle);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfRedoSteps(IntPtr handle, ref int numOfSteps);
	/// <summary>
	/// Two byte arrays are filled in place with no length passed, so they must be at least as long
	/// as the IDs the native side writes.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetID(IntPtr handle, byte[] originalID, byte[] currentID);
	/// <summary>
	/// Title, author, subject and keywords each read back as a handle and are written as a string;
	/// the example sets Title and reads it back after reopening.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetTitle(IntPtr handle, ref IntPtr title);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSetTitle(IntPtr handle, string value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAuthor(IntPtr handle, ref IntPtr author);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSetAuthor(IntPtr handle, string value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetSubject(IntPtr handle, ref IntPtr subject);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSetSubject(IntPtr handle, string value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetKeywords(IntPtr handle, ref IntPtr keywords);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSetKeywords(IntPtr handle, string value);
	/// <summary>
	/// The creator has a getter only; it is set through PLSDocCreate.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetCreator(IntPtr handle, ref IntPtr creator);
	/// <summary>
	/// The open action comes back as a destination handle and an action handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetOpenAction(IntPtr handle, ref IntPtr d, ref IntPtr a);
	/// <summary>
	/// Sets the open action from a destination handle and an action handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSetOpenAction(IntPtr handle, IntPtr dest, IntPtr action);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocIsEncrypted(IntPtr handle, ref int n);
	/// <summary>
	/// Permissions come back as one int.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetPermissions(IntPtr handle, ref int n);
	/// <summary>
	/// Takes owner and user passwords, permissions as int, and two flags choosing whether strings
	/// and streams are encrypted.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocEncrypt(IntPtr handle, string ownerPassword, string userPassword, int n, short encryptStrings, short encryptStreams);
	/// <summary>
	/// Takes only the document handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocDecrypt(IntPtr handle);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfCertificates(IntPtr handle, ref int n);
	/// <summary>
	/// No count is passed, so the array's length has to be taken from PLSDocGetNumOfCertificates
	/// beforehand.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetCertificates(IntPtr handle, IntPtr[] handles);
	/// <summary>
	/// Signs with a bitmap, a page number, a rectangle and a certificate serial number; the
	/// signature comes back as a handle in outSignature.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSign(IntPtr handle, IntPtr bitmap, int pageNo, double x1, double y1, double x2, double y2, string certSerialNo, ref IntPtr outSignature);
	/// <summary>
	/// Count, ranged fetch and all-as-one-handle, for pages.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfPages(IntPtr handle, ref int numOfPages);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetPages(IntPtr handle, int pageNo, int numOfPages, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllPages(IntPtr handle, ref IntPtr pt);
	/// <summary>
	/// Inserts a page before beforePageNo and returns its handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreatePage(IntPtr handle, int beforePageNo, ref IntPtr page);
	/// <summary>
	/// Deletes numOfPages pages from pageNo; wipeOut is a 16-bit flag.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocDeletePages(IntPtr handle, int pageNo, int numOfPages, short wipeOut);
	/// <summary>
	/// Moves a run of pages to toPageNo within one document.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocMovePages(IntPtr handle, int fromPageNo, int numOfPages, int toPageNo);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCopyPages(IntPtr fromDoc, int fromPageNo, int numOfPages, IntPtr toDoc, int beforePageNo, ProgressMonitorDelegate callback, IntPtr context);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfFonts(IntPtr handle, ref int numOfFonts);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetPDFFont(IntPtr handle, int fontNo, ref IntPtr font);
	/// <summary>
	/// font is a standard font code; PDFFont.mapStandardFont gives Helvetica as 4.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocAddFontStandard(IntPtr handle, int font, ref IntPtr pdfFont);
	/// <summary>
	/// Adds a font from a file or, below, from a byte array with length, with an embed flag as
	/// short.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocAddFontFromFile(IntPtr handle, string filePath, short embed, ref IntPtr pdfFont);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocAddFontFromMemory(IntPtr handle, byte[] memory, int memoryLength, short embed, ref IntPtr pdfFont);
	/// <summary>
	/// Removes a font by its handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocDeletePDFFont(IntPtr handle, IntPtr pdfFont);
	/// <summary>
	/// Adds an image file as a PDFBitmap handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocAddBitmapFromFile(IntPtr handle, string filePath, ref IntPtr pdfBitmap);
	/// <summary>
	/// Adds an image from memory: an encoded flag, the pixel bytes with width, stride and height,
	/// colour model and space codes, bits per component, an optional mask described the same way
	/// and ICC profile bytes, with each byte array's length passed next to it.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocAddBitmapFromMemory(IntPtr handle, int encoded, byte[] memory, int memoryLength, int width, int stride, int height, int colorModel, int colorSpace, int bpc, byte[] maskMemory, int maskMemoryLength, int maskWidth, int maskStride, int maskHeight, int maskBPC, byte[] iccMemory, int iccMemoryLength, ref IntPtr pdfBitmap);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocDeletePDFBitmap(IntPtr handle, IntPtr pdfBitmap);
	/// <summary>
	/// Like the page's explicit destination but made on the document with a pageNo.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateExplicitRemoteDest(IntPtr handle, int pageNo, int type, double left, double bottom, double right, double top, double zoom, ref IntPtr dest);
	/// <summary>
	/// All destination names come back as one handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllDestsNames(IntPtr handle, ref IntPtr names);
	/// <summary>
	/// A named destination reads back as a destination handle and an action handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetDest(IntPtr handle, string name, ref IntPtr dest, ref IntPtr action);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocSetDest(IntPtr handle, string name, IntPtr dest, IntPtr action);
	/// <summary>
	/// Named destinations are created by name, local or remote.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateNamedDest(IntPtr handle, string name, ref IntPtr dest);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateNamedRemoteDest(IntPtr handle, string name, ref IntPtr dest);
	/// <summary>
	/// Wraps a destination handle in a go-to action.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateGoToAction(IntPtr handle, IntPtr dest, ref IntPtr action);
	/// <summary>
	/// destWindow is a code that Action.mapDestinationWindow pairs as 0 Current, 1 New and 2
	/// UserPreference.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateRemoteGoToAction(IntPtr handle, string filePath, IntPtr dest, int destWindow, ref IntPtr action);
	/// <summary>
	/// The embedded target chain goes as six parallel arrays of numTargets entries, five of which
	/// share names with the fields of EmbeddedGoToAction.Target.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateEmbeddedGoToAction(IntPtr handle, string filePath, IntPtr dest, int destWindow, int numTargets, int[] targetAnnotType, string[] targetEmbeddedFileName, int[] targetPageNo, string[] targetDestName, int[] targetAnnotNo, string[] targetAnnotName, ref IntPtr action);
	/// <summary>
	/// winOperation is a code that LaunchAction.mapWindowsOperation pairs as 0 Open and 1 Print,
	/// next to a directory and parameter string.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateLaunchAction(IntPtr handle, string filePath, int destWindow, string winDefDir, int winOperation, string winAppParams, ref IntPtr action);
	/// <summary>
	/// A URI action takes the URI string and an isMap flag.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateURIAction(IntPtr handle, string uri, short isMap, ref IntPtr action);
	/// <summary>
	/// Names the elements to hide in three ways, annotation handles, field handles and field names,
	/// each with its own count, plus a flag choosing hide or show.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateHideAction(IntPtr handle, int annotNum, IntPtr[] annotHandles, int fieldNum, IntPtr[] fieldHandles, int fieldNameNum, string[] fieldNames, short isHideOperation, ref IntPtr action);
	/// <summary>
	/// A named action takes only its name.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateNamedAction(IntPtr handle, string name, ref IntPtr action);
	/// <summary>
	/// format and htmlSubmitMethod are int codes that SubmitFormAction.mapFormat and
	/// mapHTMLSubmitMethod pair with their enums; the remaining 16-bit flags choose what goes into
	/// the submission.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateSubmitFormAction(IntPtr handle, string url, int fieldNum, IntPtr[] fieldHandles, short include, short includeNoValueFields, int format, int htmlSubmitMethod, short htmlSubmitCoordinates, short fdfIncludeAppendSaves, short fdfIncludeAnnotations, short useCanonicalDateFormat, short fdfExcludeNonUserAnnots, short fdfExcludeFKey, short fdfEmbedForm, ref IntPtr action);
	/// <summary>
	/// A reset applies to the listed field handles, with include as a 16-bit flag.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocCreateResetFormAction(IntPtr handle, int fieldNum, IntPtr[] fieldHandles, short include, ref IntPtr action);
	/// <summary>
	/// Count, ranged fetch and all-as-one-handle across the document's fields, repeated below for
	/// each field kind.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfFields(IntPtr handle, ref int fieldNum);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllFields(IntPtr handle, ref IntPtr handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfTextBoxFields(IntPtr handle, ref int fieldNum);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetTextBoxFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllTextBoxFields(IntPtr handle, ref IntPtr handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfComboBoxFields(IntPtr handle, ref int fieldNum);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetComboBoxFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllComboBoxFields(IntPtr handle, ref IntPtr handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfListBoxFields(IntPtr handle, ref int fieldNum);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetListBoxFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllListBoxFields(IntPtr handle, ref IntPtr handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfCheckBoxFields(IntPtr handle, ref int fieldNum);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetCheckBoxFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllCheckBoxFields(IntPtr handle, ref IntPtr handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfRadioButtonFields(IntPtr handle, ref int fieldNum);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetRadioButtonFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllRadioButtonFields(IntPtr handle, ref IntPtr handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfPushButtonFields(IntPtr handle, ref int fieldNum);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetPushButtonFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllPushButtonFields(IntPtr handle, ref IntPtr handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetNumOfSignatureFields(IntPtr handle, ref int fieldNum);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetSignatureFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] handles);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDocGetAllSignatureFields(IntPtr handle, ref IntPtr handles);
	/// <summary>
	/// Deletes fields from bare handles and a count, with no page or document handle.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDeleteFields(IntPtr[] handles, int numFields);
	/// <summary>
	/// A memory handle's length and a pointer to its bytes, read in two calls.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSMemGetLen(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSMemGetBytes(IntPtr handle, ref IntPtr data);
	/// <summary>
	/// Takes any handle the library returns.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSCloseHandle(IntPtr handle);
	/// <summary>
	/// A string handle's length and a pointer to its characters, read in two calls.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSStrGetLen(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSStrGetChars(IntPtr handle, ref IntPtr data);
	/// <summary>
	/// Full description of an error handle, in one line or several as singleLine chooses.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSErrGetDesc(IntPtr handle, short singleLine, ref IntPtr desc);
	/// <summary>
	/// Number of entries in an error handle; the calls below read entry entryNo's code, function
	/// name, line number and data.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSErrGetNumOfEntries(IntPtr handle, ref int result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSErrGetCode(IntPtr handle, int entryNo, ref int code);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSErrGetFunc(IntPtr handle, int entryNo, ref IntPtr func);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSErrGetLineNo(IntPtr handle, int entryNo, ref int result);
	/// <summary>
	/// dataNo selects one data item within an entry.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSErrGetData(IntPtr handle, int entryNo, int dataNo, ref IntPtr data);
	/// <summary>
	/// Strikeout takes quadrilaterals in the same form as the other markup annotations.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRootStrikeOutAnnot(IntPtr handle, double[] p, int numQuadrilaterals, string name, ref IntPtr hAnnot);
	/// <summary>
	/// Deletes annotations from bare handles and a count.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSDeleteAnnots(IntPtr[] handles, int numAnnots);
	/// <summary>
	/// Count, ranged fetch and all-as-one-handle, for the fields of one page, repeated below for
	/// each field kind.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfFields(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] hFormFields);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllFields(IntPtr handle, ref IntPtr hFormFieldArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfTextBoxFields(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetTextBoxFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] hFormFields);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllTextBoxFields(IntPtr handle, ref IntPtr hFormFieldArray);
	/// <summary>
	/// Each field kind is created from a partial name and a rectangle, its handle coming back in
	/// hFormField.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateTextBoxField(IntPtr handle, string partialName, double x1, double y1, double x2, double y2, ref IntPtr hFormField);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfComboBoxFields(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetComboBoxFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] hFormFields);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllComboBoxFields(IntPtr handle, ref IntPtr hFormFieldArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateComboBoxField(IntPtr handle, string partialName, double x1, double y1, double x2, double y2, ref IntPtr hFormField);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfListBoxFields(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetListBoxFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] hFormFields);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllListBoxFields(IntPtr handle, ref IntPtr hFormFieldArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateListBoxField(IntPtr handle, string partialName, double x1, double y1, double x2, double y2, ref IntPtr hFormField);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfCheckBoxFields(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetCheckBoxFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] hFormFields);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllCheckBoxFields(IntPtr handle, ref IntPtr hFormFieldArray);
	/// <summary>
	/// joinCheckBox is the handle of an existing check box whose group the new one joins.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateCheckBoxField(IntPtr handle, string partialName, IntPtr joinCheckBox, double x1, double y1, double x2, double y2, ref IntPtr hFormField);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfRadioButtonFields(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetRadioButtonFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] hFormFields);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllRadioButtonFields(IntPtr handle, ref IntPtr hFormFieldArray);
	/// <summary>
	/// joinRadioButton plays the same role for radio buttons.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateRadioButtonField(IntPtr handle, string partialName, IntPtr joinRadioButton, double x1, double y1, double x2, double y2, ref IntPtr hFormField);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfPushButtonFields(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetPushButtonFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] hFormFields);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllPushButtonFields(IntPtr handle, ref IntPtr hFormFieldArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreatePushButtonField(IntPtr handle, string partialName, double x1, double y1, double x2, double y2, ref IntPtr hFormField);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetNumOfSignatureFields(IntPtr handle, ref int num);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetSignatureFields(IntPtr handle, int fieldNo, int numOfFields, IntPtr[] hFormFields);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetAllSignatureFields(IntPtr handle, ref IntPtr hFormFieldArray);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageCreateSignatureField(IntPtr handle, string partialName, double x1, double y1, double x2, double y2, ref IntPtr hFormField);
	/// <summary>
	/// Media box as two corners, read by ref and written by value; the crop, bleed and trim boxes
	/// below have the same shape.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetMediaBox(IntPtr handle, ref double x1, ref double y1, ref double x2, ref double y2);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageSetMediaBox(IntPtr handle, double x1, double y1, double x2, double y2);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetCropBox(IntPtr handle, ref double x1, ref double y1, ref double x2, ref double y2);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageSetCropBox(IntPtr handle, double x1, double y1, double x2, double y2);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetBleedBox(IntPtr handle, ref double x1, ref double y1, ref double x2, ref double y2);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageSetBleedBox(IntPtr handle, double x1, double y1, double x2, double y2);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageGetTrimBox(IntPtr handle, ref double x1, ref double y1, ref double x2, ref double y2);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPageSetTrimBox(IntPtr handle, double x1, double y1, double x2, double y2);
	/// <summary>
	/// Stroke mode is an int code both ways.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetStrokeMode(IntPtr handle, ref int mode);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetStrokeMode(IntPtr handle, int value);
	/// <summary>
	/// Stroke colour as three doubles; the fill colour below has the same shape.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetStrokeColorRGB(IntPtr handle, ref double r, ref double g, ref double b);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetStrokeColorRGB(IntPtr handle, double r, double g, double b);
	/// <summary>
	/// Fill mode is an int code both ways.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetFillMode(IntPtr handle, ref int mode);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetFillMode(IntPtr handle, int value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetFillColorRGB(IntPtr handle, ref double r, ref double g, ref double b);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetFillColorRGB(IntPtr handle, double r, double g, double b);
	/// <summary>
	/// Line width as a double.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetLineWidth(IntPtr handle, ref double lineWidth);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetLineWidth(IntPtr handle, double value);
	/// <summary>
	/// Line cap and join are int codes.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetLineCap(IntPtr handle, ref int type);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetLineCap(IntPtr handle, int value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetLineJoin(IntPtr handle, ref int type);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetLineJoin(IntPtr handle, int value);
	/// <summary>
	/// Miter limit as a double.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetMiterLimit(IntPtr handle, ref double limit);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetMiterLimit(IntPtr handle, double value);
	/// <summary>
	/// The line dash pattern comes back as a handle but is set from a double array with its count.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectGetLineDashPattern(IntPtr handle, ref IntPtr pattern);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSPathObjectSetLineDashPattern(IntPtr handle, double[] pattern, int numPattern);
	/// <summary>
	/// Number of segments, for sizing the array the ranged fetch below fills.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSShapeObjectGetNumOfSegments(IntPtr handle, ref int result);
	/// <summary>
	/// Fills a caller-supplied double array with no length passed, so it must be sized from the
	/// segment count.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSShapeObjectGetSegments(IntPtr handle, int segmentNo, int numOfSegments, double[] segments);
	/// <summary>
	/// Overwrites segments from segmentNo onward with numCurves curves of coordinates.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSShapeObjectSetSegments(IntPtr handle, int segmentNo, double[] coords, int numCurves);
	/// <summary>
	/// Adds numCurves curves at segmentNo.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSShapeObjectAddSegments(IntPtr handle, int segmentNo, double[] coords, int numCurves);
	/// <summary>
	/// Removes numOfSegments segments starting at segmentNo.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSShapeObjectRemoveSegments(IntPtr handle, int segmentNo, int numOfSegments);
	/// <summary>
	/// The object's whole text comes back as a handle and is set from a string.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetText(IntPtr handle, ref IntPtr result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectSetText(IntPtr handle, string value);
	/// <summary>
	/// The text object's font handle and size, read and written.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetPDFFont(IntPtr handle, ref IntPtr result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectSetPDFFont(IntPtr handle, IntPtr value);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetFontSize(IntPtr handle, ref double result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectSetFontSize(IntPtr handle, double value);
	/// <summary>
	/// Number of lines, for indexing the per-line calls below.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetNumOfLines(IntPtr handle, ref int result);
	/// <summary>
	/// Adds or removes a line at lineNo.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectAddLine(IntPtr handle, int lineNo);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectRemoveLine(IntPtr handle, int lineNo);
	/// <summary>
	/// Text of one line, as a handle on read and a string on write.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetLineText(IntPtr handle, int lineNo, ref IntPtr result);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectSetLineText(IntPtr handle, int lineNo, string text);
	/// <summary>
	/// Line offset as dx and dy.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetLineOffset(IntPtr handle, int lineNo, ref double dx, ref double dy);
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectSetLineOffset(IntPtr handle, int lineNo, double dX, double dY);
	/// <summary>
	/// Number of glyphs on one line.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetNumOfGlyphs(IntPtr handle, int lineNo, ref int result);
	/// <summary>
	/// pText and pCode are raw pointers the caller provides; textLength comes back by ref with the
	/// glyph's box x1,y1,x2,y2 and the values x1B, x2B and yB.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetGlyph(IntPtr handle, int lineNo, int glyphNo, IntPtr pText, IntPtr pCode, ref int textLength, ref double x1, ref double y1, ref double x2, ref double y2, ref double x1B, ref double x2B, ref double yB);
	/// <summary>
	/// Adds a glyph at glyphNo from raw text and code pointers.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectAddGlyph(IntPtr handle, int lineNo, int glyphNo, IntPtr pText, IntPtr pCode);
	/// <summary>
	/// Removes one glyph.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectRemoveGlyph(IntPtr handle, int lineNo, int glyphNo);
	/// <summary>
	/// One glyph's offset as a double.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectGetGlyphOffset(IntPtr handle, int lineNo, int glyphNo, ref double result);
	/// <summary>
	/// moveFollowingGlyphs is a 16-bit flag passed with the new offset.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectSetGlyphOffset(IntPtr handle, int lineNo, int glyphNo, double offset, short moveFollowingGlyphs);
	/// <summary>
	/// method is an int code for the alignment.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectAlign(IntPtr handle, int method);
	/// <summary>
	/// Line spacing has a setter here but no getter.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSTextObjectSetLineSpacing(IntPtr handle, double lineSpacing);
	/// <summary>
	/// Action.Create calls this and maps the code through its mapType, 0 GoTo to 8 ResetForm.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSActionGetType(IntPtr handle, ref int type);
	/// <summary>
	/// Annotation.Create calls this and maps the code through its mapType, 0 Link to 15 StrikeOut.
	/// </summary>
	[DllImport("PLS", CharSet = CharSet.Unicode)]
	internal static extern IntPtr PLSAnnotGetType(IntPtr handle, ref int type);
}
