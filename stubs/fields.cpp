// Part of the plain stand-in for the native engine (see pls.h): form fields — the seven kinds on
// pages, their lists on a page and on the document, common properties, values and groups.
#include "pls.h"
#include <algorithm>

// Field kinds as FormField.mapType numbers them; options of combo and list boxes are owned
// children in the field's list "options" (strs "key", and "value" only when one was given).
enum FieldType { TEXT, COMBO, LIST, CHECK, RADIO, PUSH, SIG };
static const int K_OPTION = 0;

static Obj* field(H h, int type = -1) {
	Obj* f = at(h, K_FIELD);
	CHECK(type < 0 || f->sub == type, WrongParam, "handle");
	return f;
}

// Fields of a page or of the whole document in page order; type -1: all kinds.
static std::vector<Obj*> pageFields(Obj* page, int type) {
	std::vector<Obj*>& all = page->lists["fields"];
	return type < 0 ? all : ofSub(all, type);
}

static std::vector<Obj*> docFields(Obj* doc, int type) {
	std::vector<Obj*> out;
	for (Obj* p : doc->lists["pages"])
		for (Obj* f : pageFields(p, type)) out.push_back(f);
	return out;
}

// A check box or radio button group: the fields of its kind in the document with its name.
static std::vector<Obj*> group(Obj* f) {
	std::vector<Obj*> out;
	for (Obj* g : docFields(docOf(f), f->sub))
		if (g->strs["name"] == f->strs["name"]) out.push_back(g);
	return out;
}

// Checking a radio button (state "checked" or "defChecked") unchecks the others of its group.
static void check(Obj* f, const char* state, bool on) {
	if (on && f->sub == RADIO)
		for (Obj* g : group(f)) g->set(state, 0);
	f->set(state, on);
	touch(f);
}

#define FIELD_LISTS(Kind, type) \
	API(PLSPageGetNumOf##Kind##Fields, (H handle, int32_t* num), *num = pageFields(at(handle, K_PAGE), type).size();) \
	API(PLSPageGet##Kind##Fields, (H handle, int32_t fieldNo, int32_t numOfFields, H* hFormFields), \
		fill(pageFields(at(handle, K_PAGE), type), fieldNo, numOfFields, hFormFields);) \
	API(PLSPageGetAll##Kind##Fields, (H handle, H* hFormFieldArray), *hFormFieldArray = handles(pageFields(at(handle, K_PAGE), type));) \
	API(PLSDocGetNumOf##Kind##Fields, (H handle, int32_t* fieldNum), *fieldNum = docFields(at(handle, K_DOC), type).size();) \
	API(PLSDocGet##Kind##Fields, (H handle, int32_t fieldNo, int32_t numOfFields, H* handles_), \
		fill(docFields(at(handle, K_DOC), type), fieldNo, numOfFields, handles_);) \
	API(PLSDocGetAll##Kind##Fields, (H handle, H* handles_), *handles_ = handles(docFields(at(handle, K_DOC), type));)

FIELD_LISTS(, -1)
FIELD_LISTS(TextBox, TEXT)
FIELD_LISTS(ComboBox, COMBO)
FIELD_LISTS(ListBox, LIST)
FIELD_LISTS(CheckBox, CHECK)
FIELD_LISTS(RadioButton, RADIO)
FIELD_LISTS(PushButton, PUSH)
FIELD_LISTS(Signature, SIG)

// --- creation and deletion ---------------------------------------------------------------------

// A new field named partialName, or, with a join field of the same kind, one more of its group.
static Obj* newField(H page, int type, const char16_t* partialName, H join, double x1, double y1, double x2, double y2) {
	Obj* p = at(page, K_PAGE);
	std::string name = utf8(partialName);
	if (join) {
		Obj* j = at(join, K_FIELD, "join");
		CHECK(j->sub == type && docOf(j) == docOf(p), WrongParam, "join");
		name = j->strs["name"];
	}
	CHECK(!name.empty(), WrongParam, "partialName");
	Obj* f = create(p, "fields", K_FIELD, type);
	f->strs["name"] = name;
	f->nums["rect"] = {x1, y1, x2, y2};
	return f;
}

#define CREATE(Kind, type) API(PLSPageCreate##Kind##Field, (H handle, const char16_t* partialName, double x1, double y1, double x2, double y2, H* hFormField), \
	*hFormField = newField(handle, type, partialName, nullptr, x1, y1, x2, y2);)
CREATE(TextBox, TEXT)
CREATE(ComboBox, COMBO)
CREATE(ListBox, LIST)
CREATE(PushButton, PUSH)
CREATE(Signature, SIG)
API(PLSPageCreateCheckBoxField, (H handle, const char16_t* partialName, H joinCheckBox, double x1, double y1, double x2, double y2, H* hFormField),
	*hFormField = newField(handle, CHECK, partialName, joinCheckBox, x1, y1, x2, y2);)
API(PLSPageCreateRadioButtonField, (H handle, const char16_t* partialName, H joinRadioButton, double x1, double y1, double x2, double y2, H* hFormField),
	*hFormField = newField(handle, RADIO, partialName, joinRadioButton, x1, y1, x2, y2);)

API(PLSDeleteFields, (H* handles_, int32_t numFields),
	CHECK(numFields >= 0 && (handles_ || !numFields), WrongParam, "handles");
	for (int i = 0; i < numFields; ++i) at(handles_[i], K_FIELD, "handles");
	for (int i = 0; i < numFields; ++i) {
		Obj* f = (Obj*)handles_[i];
		std::vector<Obj*>& l = f->parent->lists["fields"];
		l.erase(std::remove(l.begin(), l.end(), f), l.end());
		touch(f);
	})

// --- common properties -------------------------------------------------------------------------

API(PLSFieldGetType, (H handle, int32_t* result), *result = field(handle)->sub;)
API(PLSFieldGetPage, (H handle, H* result), *result = pageOf(field(handle));)
API(PLSFieldGetPageNo, (H handle, int32_t* result), *result = index(pageOf(field(handle))) + 1;)
API(PLSFieldGetName, (H handle, H* out), *out = str(field(handle)->strs["name"]);)
STR_GET(PLSFieldGetPartialName, K_FIELD, "name")
API(PLSFieldSetPartialName, (H handle, const char16_t* value),
	CHECK(value && *value, WrongParam, "value");
	field(handle)->strs["name"] = utf8(value);
	touch(field(handle));)
STR_PROP(PLSFieldGetAltName, PLSFieldSetAltName, K_FIELD, "altName")
STR_PROP(PLSFieldGetMappingName, PLSFieldSetMappingName, K_FIELD, "mappingName")
RECT_PROP(PLSFieldGetRect, PLSFieldSetRect, K_FIELD, "rect")
NUM_PROP(PLSFieldGetRotation, PLSFieldSetRotation, K_FIELD, "rotation", int32_t)
NUM_PROP(PLSFieldGetTextQuadding, PLSFieldSetTextQuadding, K_FIELD, "quadding", int32_t)
NUM_PROP(PLSFieldGetFontSize, PLSFieldSetFontSize, K_FIELD, "fontSize", double)
RGB_PROP(PLSFieldGetFontColor, PLSFieldSetFontColor, K_FIELD, "fontColor")
NUM_PROP(PLSFieldGetBorderStyle, PLSFieldSetBorderStyle, K_FIELD, "borderStyle", int32_t)
NUM_PROP(PLSFieldGetBorderWidth, PLSFieldSetBorderWidth, K_FIELD, "borderWidth", double)

API(PLSFieldGetPDFFont, (H handle, H* out), *out = field(handle)->ref("font");)
API(PLSFieldSetPDFFont, (H handle, H value),
	Obj* font = at(value, K_FONT, "value");
	CHECK(docOf(font) == docOf(field(handle)), WrongParam, "value");
	field(handle)->setRef("font", font);
	touch(font);)

// Colours with transparency: nums r, g, b, transparent; transparent until set.
#define RGBT_PROP(Get, Set, name) \
	API(Get, (H handle, double* r, double* g, double* b, int32_t* isTransparent), \
		std::vector<double> c = field(handle)->nums[name]; \
		if (c.empty()) c = {0, 0, 0, 1}; \
		*r = c[0]; *g = c[1]; *b = c[2]; *isTransparent = c[3] != 0;) \
	API(Set, (H handle, double r, double g, double b, int16_t isTransparent), \
		field(handle)->nums[name] = {r, g, b, (double)(isTransparent != 0)}; \
		touch(field(handle));)
RGBT_PROP(PLSFieldGetBorderColor, PLSFieldSetBorderColor, "borderColor")
RGBT_PROP(PLSFieldGetBGColor, PLSFieldSetBGColor, "bgColor")

// The dash pattern is kept as it crosses: the phase first, then the dash lengths.
API(PLSFieldGetBorderDashPattern, (H handle, H* out),
	std::vector<double> d = field(handle)->nums["dash"];
	if (d.empty()) d = {0};
	*out = doubles(d);)
API(PLSFieldSetBorderDashPattern, (H handle, double* pattern, int32_t numPattern),
	CHECK(pattern && numPattern >= 1, WrongParam, "pattern");
	field(handle)->nums["dash"].assign(pattern, pattern + numPattern);
	touch(field(handle));)

// Flags: bits of one flags word, the bit values of each kind's Flag map.
API(PLSFieldGetFlag, (H handle, int32_t flag, int32_t* state), *state = ((int)field(handle)->num("flags") & flag) != 0;)
API(PLSFieldSetFlag, (H handle, int32_t flag, int16_t state),
	Obj* f = field(handle);
	int flags = (int)f->num("flags");
	f->set("flags", state ? flags | flag : flags & ~flag);
	touch(f);)

// A value: text, a selection or typed text, a checked state, a signature.
API(PLSFieldHasValue, (H handle, int32_t* result),
	Obj* f = field(handle);
	switch (f->sub) {
	case TEXT: *result = !f->strs["text"].empty(); break;
	case COMBO: *result = f->num("sel", -1) >= 0 || f->strs.count("typed"); break;
	case LIST: *result = !f->nums["sel"].empty(); break;
	case CHECK: case RADIO: *result = f->num("checked") != 0; break;
	case SIG: *result = f->strs.count("cert") != 0; break;
	default: *result = 0;
	})
// Reset puts the defaults back; a check box or radio button group is one field and resets as one.
API(PLSFieldReset, (H handle),
	Obj* f = field(handle);
	switch (f->sub) {
	case TEXT: f->strs["text"] = f->strs["defText"]; break;
	case COMBO: f->set("sel", f->num("defSel", -1)); f->strs.erase("typed"); break;
	case LIST: f->nums["sel"] = f->nums["defSel"]; break;
	case CHECK: case RADIO: for (Obj* g : group(f)) g->set("checked", g->num("defChecked")); break;
	}
	touch(f);)

API(PLSFieldRender, (H handle, int32_t bitmapWidth, int32_t bitmapHeight, int32_t colorModel, int32_t colorSpace, double* mediaColor,
                     double bitmapRectX1, double bitmapRectY1, double bitmapRectX2, double bitmapRectY2, int32_t rotationCwDegs,
                     int32_t appearance, int16_t defaultState, H* result),
	field(handle);
	CHECK(appearance >= 0 && appearance <= 2, WrongParam, "appearance");
	*result = bitmap(bitmapWidth, bitmapHeight, colorModel, bitmapRectX1, bitmapRectY1, bitmapRectX2, bitmapRectY2);)

// --- text box ----------------------------------------------------------------------------------

#define FIELD_STR(Get, Set, type, name) \
	API(Get, (H handle, H* out), *out = str(field(handle, type)->strs[name]);) \
	API(Set, (H handle, const char16_t* value), field(handle, type)->strs[name] = utf8(value); touch(field(handle, type));)
FIELD_STR(PLSTextBoxFieldGetText, PLSTextBoxFieldSetText, TEXT, "text")
FIELD_STR(PLSTextBoxFieldGetDefaultText, PLSTextBoxFieldSetDefaultText, TEXT, "defText")
API(PLSTextBoxFieldGetMaxLen, (H handle, int32_t* maxLen), *maxLen = field(handle, TEXT)->num("maxLen");)
API(PLSTextBoxFieldSetMaxLen, (H handle, int32_t value), field(handle, TEXT)->set("maxLen", value); touch(field(handle));)

// --- combo box and list box options ------------------------------------------------------------

static std::vector<Obj*>& options(Obj* f) {
	return f->lists["options"];
}

static Obj* option(Obj* f, int no) {
	CHECK(no >= 0 && no < (int)options(f).size(), OutOfRange, std::to_string(no));
	return options(f)[no];
}

static void setOption(Obj* o, const char16_t* key, const char16_t* value) {
	o->strs["key"] = utf8(key);
	if (value) o->strs["value"] = utf8(value);
	else o->strs.erase("value");
	touch(o);
}

// Keeps the selections (nums "sel", "defSel") on their options when option no comes (+1) or goes (-1).
static void shift(Obj* f, int no, int delta) {
	for (const char* name : {"sel", "defSel"}) {
		std::vector<double> out;
		for (double i : f->nums[name])
			if (i < no) out.push_back(i);
			else if (delta > 0 || i > no) out.push_back(i + delta);
		f->nums[name] = out;
	}
}

static void getOptions(H h, int type, H* keys, H* values) {
	std::vector<Obj*> k, v;
	bool any = false;
	for (Obj* o : options(field(h, type))) {
		k.push_back((Obj*)str(o->strs["key"]));
		v.push_back(o->strs.count("value") ? (Obj*)str(o->strs["value"]) : nullptr);
		any = any || v.back();
	}
	*keys = handles(k);
	*values = any ? handles(v) : nullptr;
}

static void setOptions(H h, int type, const char16_t** keys, const char16_t** values, int num) {
	Obj* f = field(h, type);
	CHECK(num >= 0 && (keys || !num), WrongParam, "keys");
	options(f).clear();
	for (int i = 0; i < num; ++i) setOption(create(f, "options", K_OPTION), keys[i], values ? values[i] : nullptr);
	f->nums.erase("sel");
	f->nums.erase("defSel");
	touch(f);
}

static void getOption(H h, int type, int no, H* key, H* value) {
	Obj* o = option(field(h, type), no);
	*key = str(o->strs["key"]);
	*value = o->strs.count("value") ? str(o->strs["value"]) : nullptr;
}

static void addOption(H h, int type, int no, const char16_t* key, const char16_t* value) {
	Obj* f = field(h, type);
	CHECK(no >= 0 && no <= (int)options(f).size(), OutOfRange, std::to_string(no));
	setOption(create(f, "options", K_OPTION, 0, no), key, value);
	shift(f, no, 1);
}

static void removeOption(H h, int type, int no) {
	Obj* f = field(h, type);
	option(f, no)->remove();
	shift(f, no, -1);
	touch(f);
}

#define OPTIONS(Kind, type) \
	API(PLS##Kind##FieldGetOptions, (H handle, H* handleKeys, H* handleValues), getOptions(handle, type, handleKeys, handleValues);) \
	API(PLS##Kind##FieldSetOptions, (H handle, const char16_t** keys, const char16_t** values, int32_t num), \
		setOptions(handle, type, keys, values, num);) \
	API(PLS##Kind##FieldGetNumOfOptions, (H handle, int32_t* numOfOptions), *numOfOptions = options(field(handle, type)).size();) \
	API(PLS##Kind##FieldGetOption, (H handle, int32_t optionNo, H* handleKey, H* handleValue), \
		getOption(handle, type, optionNo, handleKey, handleValue);) \
	API(PLS##Kind##FieldSetOption, (H handle, int32_t optionNo, const char16_t* key, const char16_t* value), \
		setOption(option(field(handle, type), optionNo), key, value);) \
	API(PLS##Kind##FieldAddOption, (H handle, int32_t optionNo, const char16_t* key, const char16_t* value), \
		addOption(handle, type, optionNo, key, value);) \
	API(PLS##Kind##FieldRemoveOption, (H handle, int32_t optionNo), removeOption(handle, type, optionNo);) \
	API(PLS##Kind##FieldRenderOption, (H handle, int32_t optionNo, int16_t renderSelRect, int32_t bitmapWidth, int32_t bitmapHeight, \
	                                   int32_t colorModel, int32_t colorSpace, double* mediaColor, double bitmapRectX1, double bitmapRectY1, \
	                                   double bitmapRectX2, double bitmapRectY2, int32_t rotationCwDegs, H* handleBitmap), \
		option(field(handle, type), optionNo); \
		*handleBitmap = bitmap(bitmapWidth, bitmapHeight, colorModel, bitmapRectX1, bitmapRectY1, bitmapRectX2, bitmapRectY2);)
OPTIONS(ComboBox, COMBO)
OPTIONS(ListBox, LIST)

// Combo box: an option's index, or -1 with typed text (strs "typed"), or -1 alone: nothing.
API(PLSComboBoxFieldGetSelection, (H handle, int32_t* optionNo, H* handleText),
	Obj* f = field(handle, COMBO);
	*optionNo = f->num("sel", -1);
	*handleText = *optionNo == -1 && f->strs.count("typed") ? str(f->strs["typed"]) : nullptr;)
API(PLSComboBoxFieldSetSelection, (H handle, int32_t optionNo, const char16_t* text),
	Obj* f = field(handle, COMBO);
	if (optionNo != -1) option(f, optionNo);
	f->set("sel", optionNo);
	if (optionNo == -1 && text) f->strs["typed"] = utf8(text);
	else f->strs.erase("typed");
	touch(f);)
API(PLSComboBoxFieldGetDefaultSelection, (H handle, int32_t* optionNo), *optionNo = field(handle, COMBO)->num("defSel", -1);)
API(PLSComboBoxFieldSetDefaultSelection, (H handle, int32_t value),
	Obj* f = field(handle, COMBO);
	if (value != -1) option(f, value);
	f->set("defSel", value);
	touch(f);)

// List box: sets of option indexes, kept sorted.
static void setSelection(H h, const char* name, int32_t* value, int32_t num) {
	Obj* f = field(h, LIST);
	CHECK(num >= 0 && (value || !num), WrongParam, "value");
	std::vector<double> sel;
	for (int i = 0; i < num; ++i) {
		option(f, value[i]);
		sel.push_back(value[i]);
	}
	std::sort(sel.begin(), sel.end());
	sel.erase(std::unique(sel.begin(), sel.end()), sel.end());
	f->nums[name] = sel;
	touch(f);
}

static H getSelection(H h, const char* name) {
	std::vector<int> sel;
	for (double i : field(h, LIST)->nums[name]) sel.push_back((int)i);
	return ints(sel);
}

API(PLSListBoxFieldGetSelection, (H handle, H* handleSelection), *handleSelection = getSelection(handle, "sel");)
API(PLSListBoxFieldSetSelection, (H handle, int32_t* value, int32_t num), setSelection(handle, "sel", value, num);)
API(PLSListBoxFieldGetDefaultSelection, (H handle, H* handleSelection), *handleSelection = getSelection(handle, "defSel");)
API(PLSListBoxFieldSetDefaultSelection, (H handle, int32_t* value, int32_t num), setSelection(handle, "defSel", value, num);)

// --- check boxes and radio buttons -------------------------------------------------------------

#define BUTTON(Kind, Plural, type) \
	API(PLS##Kind##FieldIsChecked, (H handle, int32_t* isChecked), *isChecked = field(handle, type)->num("checked") != 0;) \
	API(PLS##Kind##FieldSetChecked, (H handle, int16_t value), check(field(handle, type), "checked", value != 0);) \
	API(PLS##Kind##FieldIsDefaultChecked, (H handle, int32_t* isChecked), *isChecked = field(handle, type)->num("defChecked") != 0;) \
	API(PLS##Kind##FieldSetDefaultChecked, (H handle, int16_t value), check(field(handle, type), "defChecked", value != 0);) \
	FIELD_STR(PLS##Kind##FieldGetExportedValue, PLS##Kind##FieldSetExportedValue, type, "export") \
	API(PLS##Kind##FieldGetNumOfGroup##Plural, (H handle, int32_t* num), *num = group(field(handle, type)).size();) \
	API(PLS##Kind##FieldGetGroup##Plural, (H handle, int32_t no, int32_t num, H* out), fill(group(field(handle, type)), no, num, out);) \
	API(PLS##Kind##FieldGetAllGroup##Plural, (H handle, H* out), *out = handles(group(field(handle, type)));)
BUTTON(CheckBox, CheckBoxes, CHECK)
BUTTON(RadioButton, RadioButtons, RADIO)

// --- push button -------------------------------------------------------------------------------

API(PLSPushButtonFieldGetAction, (H handle, H* handleAction), *handleAction = field(handle, PUSH)->ref("action");)
API(PLSPushButtonFieldSetAction, (H handle, H value),
	Obj* f = field(handle, PUSH);
	Obj* a = at(value, K_ACTION, "value");
	CHECK(docOf(a) == docOf(f), WrongParam, "value");
	f->setRef("action", a);
	touch(f);)

// Each appearance (Normal 0, Rollover 1, Down 2) keeps its own caption.
static std::string caption(int appearance) {
	CHECK(appearance >= 0 && appearance <= 2, WrongParam, "appearance");
	return "caption" + std::to_string(appearance);
}

API(PLSPushButtonFieldGetCaption, (H handle, int32_t appearance, H* handleCaption),
	*handleCaption = str(field(handle, PUSH)->strs[caption(appearance)]);)
API(PLSPushButtonFieldSetCaption, (H handle, int32_t appearance, const char16_t* caption_),
	field(handle, PUSH)->strs[caption(appearance)] = utf8(caption_);
	touch(field(handle));)
