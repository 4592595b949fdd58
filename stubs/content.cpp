// Part of the plain stand-in for the native engine (see pls.h): pages and their content — page
// boxes, rotation, scale, render, redaction; content objects, text, shapes, path style, bitmaps.
#include "pls.h"
#include <algorithm>
#include <cmath>
#include <cstring>
#include <memory>

// A text object owns its lines (list "lines", nums "offset" dx,dy in content space), a line owns
// its glyphs (list "glyphs": strs "text" and "code", nums "x" = offset from the line's origin in
// ems of the font size). Each glyph is ADV em wide and 1 em high, its box sitting on the base line.
enum { K_LINE = 40, K_GLYPH = 41 };
static const double ADV = 0.5;

// Matrices are [a b c d e f] with x' = a*x + c*y + e, y' = b*x + d*y + f (content to page space),
// in the row-vector convention of Matrix.Multiplied: mul(t, m) applies t first, then m. A change
// given in content space (translate, rotate, scale, skew) becomes matrix = mul(change, matrix).
typedef std::vector<double> M;

static M mul(const M& t, const M& m) {
	return {t[0] * m[0] + t[1] * m[2], t[0] * m[1] + t[1] * m[3], t[2] * m[0] + t[3] * m[2], t[2] * m[1] + t[3] * m[3],
	        t[4] * m[0] + t[5] * m[2] + m[4], t[4] * m[1] + t[5] * m[3] + m[5]};
}

// The linear change l applied about the pivot (px, py): q -> (q - p) * l + p.
static void change(H h, double a, double b, double c, double d, double px, double py) {
	Obj* o = content(h, -1);
	o->nums["matrix"] = mul({a, b, c, d, px - (a * px + c * py), py - (b * px + d * py)}, o->nums["matrix"]);
	touch(o);
}

static const double DEG = std::acos(-1.0) / 180;

// --- pages: boxes (CropBox defaults to MediaBox, the others to CropBox), rotation, scale --------

static M box(Obj* p, const std::string& name) {
	auto it = p->nums.find(name);
	if (it != p->nums.end() && it->second.size() == 4) return it->second;
	return name == "MediaBox" ? M(4) : box(p, name == "CropBox" ? "MediaBox" : "CropBox");
}

#define BOX(Get, Set, name) \
	API(Get, (H h, double* x1, double* y1, double* x2, double* y2), \
		M r = box(at(h, K_PAGE), name); *x1 = r[0]; *y1 = r[1]; *x2 = r[2]; *y2 = r[3];) \
	API(Set, (H h, double x1, double y1, double x2, double y2), at(h, K_PAGE)->nums[name] = {x1, y1, x2, y2}; touch(at(h, K_PAGE));)

BOX(PLSPageGetMediaBox, PLSPageSetMediaBox, "MediaBox")
BOX(PLSPageGetCropBox, PLSPageSetCropBox, "CropBox")
BOX(PLSPageGetBleedBox, PLSPageSetBleedBox, "BleedBox")
BOX(PLSPageGetTrimBox, PLSPageSetTrimBox, "TrimBox")
BOX(PLSPageGetArtBox, PLSPageSetArtBox, "ArtBox")

// Quarter turns, kept clockwise as the setter sends them.
NUM_GET(PLSPageGetRotation, K_PAGE, "rotation", int32_t)
API(PLSPageSetRotation, (H handle, int32_t cwDegs),
	CHECK(cwDegs % 90 == 0, WrongParam, "cwDegs");
	at(handle, K_PAGE)->set("rotation", (cwDegs % 360 + 360) % 360);
	touch(at(handle, K_PAGE));)

// Scales the boxes, then places everything on the page (content, annotations, fields) scaled.
API(PLSPageScale, (H handle, double sx, double sy),
	Obj* p = at(handle, K_PAGE);
	CHECK(sx > 0, WrongParam, "sx");
	CHECK(sy > 0, WrongParam, "sy");
	for (const char* name : {"MediaBox", "CropBox", "BleedBox", "TrimBox", "ArtBox"})
		if (p->nums.count(name)) {
			M& r = p->nums[name];
			r = {r[0] * sx, r[1] * sy, r[2] * sx, r[3] * sy};
		}
	for (Obj* o : p->lists["objects"]) o->nums["matrix"] = mul(o->nums["matrix"], {sx, 0, 0, sy, 0, 0});
	for (const char* list : {"annots", "fields"})
		for (Obj* o : p->lists[list])
			if (o->nums["rect"].size() == 4) {
				M& r = o->nums["rect"];
				r = {r[0] * sx, r[1] * sy, r[2] * sx, r[3] * sy};
			}
	touch(p);)

// --- rendering: arguments checked, a blank bitmap of the size asked -------------------------

static void checkRender(int32_t colorSpace, int32_t rotationCwDegs) {
	CHECK(colorSpace == 0, WrongParam, "colorSpace");
	CHECK(rotationCwDegs % 90 == 0, WrongParam, "rotationCwDegs");
}

API(PLSPageRender, (H handle, int32_t bitmapWidth, int32_t bitmapHeight, int32_t colorModel, int32_t colorSpace, double* mediaColor, double bitmapRectX1, double bitmapRectY1, double bitmapRectX2, double bitmapRectY2, double clipRectX1, double clipRectY1, double clipRectX2, double clipRectY2, int32_t rotationCwDegs, int32_t clipRectAdjustment, int16_t renderFieldsAndAnnots, H* bitmapHandle, Progress callback, H context),
	at(handle, K_PAGE);
	checkRender(colorSpace, rotationCwDegs);
	CHECK(clipRectX1 != clipRectX2 && clipRectY1 != clipRectY2, WrongParam, "clipRect");
	CHECK(clipRectAdjustment >= 0 && clipRectAdjustment <= 3, WrongParam, "clipRectAdjustment");
	std::unique_ptr<Handle> b((Handle*)bitmap(bitmapWidth, bitmapHeight, colorModel, bitmapRectX1, bitmapRectY1, bitmapRectX2, bitmapRectY2));
	report(callback, context);
	*bitmapHandle = b.release();)

API(PLSContentObjectRender, (H handle, int32_t bitmapWidth, int32_t bitmapHeight, int32_t colorModel, int32_t colorSpace, double* mediaColor, double bitmapRectX1, double bitmapRectY1, double bitmapRectX2, double bitmapRectY2, int32_t rotationCwDegs, H* bitmap_),
	content(handle, -1);
	checkRender(colorSpace, rotationCwDegs);
	*bitmap_ = bitmap(bitmapWidth, bitmapHeight, colorModel, bitmapRectX1, bitmapRectY1, bitmapRectX2, bitmapRectY2);)

// --- text model helpers ----------------------------------------------------------------------

static Obj* text(H h) { return content(h, C_TEXT); }
static std::vector<Obj*>& lines(Obj* t) { return t->lists["lines"]; }
static std::vector<Obj*>& glyphs(Obj* l) { return l->lists["glyphs"]; }
static double size(Obj* t) { return t->num("fontSize"); }
static double spacing(Obj* t) { return t->num("lineSpacing", size(t)); }
static M& offset(Obj* l) { l->nums["offset"].resize(2); return l->nums["offset"]; }

static Obj* line(Obj* t, int no) {
	CHECK(no >= 0 && no < (int)lines(t).size(), OutOfRange, "lineNo");
	return lines(t)[no];
}

static Obj* glyph(Obj* t, int lineNo, int no) {
	std::vector<Obj*>& g = glyphs(line(t, lineNo));
	CHECK(no >= 0 && no < (int)g.size(), OutOfRange, "glyphNo");
	return g[no];
}

// Code bytes a glyph has in the text's font: one for the standard fonts (their one-byte encoding,
// Latin-1 here), two for a font from a file or memory (the UTF-16 unit, big-endian).
static int codeLen(Obj* t) {
	Obj* f = t->ref("font");
	return f && f->num("standard", -1) >= 0 ? 1 : 2;
}

static std::string encode(Obj* t, const std::string& s) {
	std::u16string u = utf16(s);
	char16_t c = u.empty() ? 0 : u[0];
	if (codeLen(t) == 1) return std::string(1, c < 256 ? (char)c : '?');
	return {(char)(c >> 8), (char)(c & 0xFF)};
}

static Obj* addGlyph(Obj* t, Obj* l, int pos, const std::string& s, const std::string& code, double x) {
	Obj* g = create(l, "glyphs", K_GLYPH, 0, pos);
	g->strs["text"] = s;
	g->strs["code"] = code;
	g->set("x", x);
	return g;
}

// Moves glyphs from..end of a line by dx ems.
static void shift(Obj* l, int from, double dx) {
	for (int i = from; i < (int)glyphs(l).size(); ++i) glyphs(l)[i]->nums["x"][0] += dx;
}

// One glyph a code point, laid out ADV apart.
static void setLine(Obj* t, Obj* l, const std::string& s) {
	glyphs(l).clear();
	for (size_t i = 0, n = 0; i < s.size(); n++) {
		size_t j = i + 1;
		while (j < s.size() && (s[j] & 0xC0) == 0x80) ++j;
		addGlyph(t, l, -1, s.substr(i, j - i), encode(t, s.substr(i, j - i)), n * ADV);
		i = j;
	}
	touch(t);
}

static std::string lineText(Obj* l) {
	std::string s;
	for (Obj* g : glyphs(l)) s += g->strs["text"];
	return s;
}

static void setText(Obj* t, const std::string& s) {
	lines(t).clear();
	size_t start = 0;
	for (int i = 0;; ++i) {
		size_t end = s.find('\n', start);
		Obj* l = create(t, "lines", K_LINE);
		offset(l) = {0, -i * spacing(t)};
		setLine(t, l, s.substr(start, end == std::string::npos ? end : end - start));
		if (end == std::string::npos) break;
		start = end + 1;
	}
}

// A glyph's box in content space; its base line is the bottom edge.
static M glyphBox(Obj* t, Obj* l, Obj* g) {
	double fs = size(t), x = offset(l)[0] + g->num("x") * fs, y = offset(l)[1];
	return {x, y, x + ADV * fs, y + fs};
}

// Width of a line from its origin to the end of its last glyph.
static double width(Obj* t, Obj* l) {
	double w = 0;
	for (Obj* g : glyphs(l)) w = std::max(w, (g->num("x") + ADV) * size(t));
	return w;
}

// --- content objects on a page -------------------------------------------------------------

static std::vector<Obj*>& objects(H h) { return at(h, K_PAGE)->lists["objects"]; }

API(PLSPageGetNumOfContentObjects, (H handle, int32_t* num), *num = objects(handle).size();)
API(PLSPageGetContentObjects, (H handle, int32_t first, int32_t num, H* out), fill(objects(handle), first, num, out, true);)
API(PLSPageGetAllContentObjects, (H handle, H* arrayPtr), *arrayPtr = handles(objects(handle));)

#define KIND_LISTS(Kind, sub) \
	API(PLSPageGetNumOf##Kind##Objects, (H handle, int32_t* num), *num = ofSub(objects(handle), sub).size();) \
	API(PLSPageGet##Kind##Objects, (H handle, int32_t first, int32_t num, H* out), fill(ofSub(objects(handle), sub), first, num, out, true);) \
	API(PLSPageGetAll##Kind##Objects, (H handle, H* arrayPtr), *arrayPtr = handles(ofSub(objects(handle), sub));)

KIND_LISTS(Text, C_TEXT)
KIND_LISTS(Shape, C_SHAPE)
KIND_LISTS(Bitmap, C_BITMAP)

// A new object goes before next (an object of the same page) or, for null, at the end.
static Obj* place(H page, H next, int sub, double a, double b, double c, double d, double e, double f) {
	Obj* p = at(page, K_PAGE);
	int pos = -1;
	if (next) {
		Obj* n = content(next, -1, "nextObjectPtr");
		std::vector<Obj*>& l = p->lists["objects"];
		CHECK(std::find(l.begin(), l.end(), n) != l.end(), WrongParam, "nextObjectPtr");
		pos = index(n);
	}
	Obj* o = create(p, "objects", K_CONTENT, sub, pos);
	o->nums["matrix"] = {a, b, c, d, e, f};
	return o;
}

// An object of the page's document, or WrongParam.
static Obj* own(Obj* o, H h, int kind, const char* arg) {
	Obj* r = at(h, kind, arg);
	CHECK(docOf(r) == docOf(o), WrongParam, arg);
	return r;
}

API(PLSPageCreateTextObject, (H handle, H nextObjectPtr, double a, double b, double c, double d, double e, double f, const char16_t* text_, H font, double fontSize, H* textObjectPtr),
	own(at(handle, K_PAGE), font, K_FONT, "font");
	CHECK(fontSize > 0, WrongParam, "fontSize");
	Obj* t = place(handle, nextObjectPtr, C_TEXT, a, b, c, d, e, f);
	t->setRef("font", (Obj*)font);
	t->set("fontSize", fontSize);
	t->set("strokeMode", 1);
	t->set("fillMode", 1);
	setText(t, utf8(text_));
	*textObjectPtr = t;)

static void checkModes(int32_t strokeMode, int32_t fillMode) {
	CHECK(strokeMode >= 0 && strokeMode <= 1, WrongParam, "strokeMode");
	CHECK(fillMode >= 0 && fillMode <= 2, WrongParam, "fillMode");
}

API(PLSPageCreateShapeObject, (H handle, H nextObjectPtr, double a, double b, double c, double d, double e, double f, double* controlPoints, int32_t numCurves, int32_t strokeMode, int32_t fillMode, H* shapeObjectPtr),
	at(handle, K_PAGE);
	CHECK(numCurves >= 0 && (controlPoints || !numCurves), WrongParam, "controlPoints");
	checkModes(strokeMode, fillMode);
	double det = a * d - b * c;
	CHECK(det != 0, WrongParam, "transMatrix");
	M pts(controlPoints, controlPoints + 8 * numCurves);
	for (size_t i = 0; i < pts.size(); i += 2) {  // page points into content space: the matrix's inverse
		double x = pts[i] - e, y = pts[i + 1] - f;
		pts[i] = (d * x - c * y) / det;
		pts[i + 1] = (a * y - b * x) / det;
	}
	Obj* s = place(handle, nextObjectPtr, C_SHAPE, a, b, c, d, e, f);
	s->nums["segments"] = pts;
	s->set("strokeMode", strokeMode);
	s->set("fillMode", fillMode);
	*shapeObjectPtr = s;)

API(PLSPageCreateBitmapObject, (H handle, H nextObjectPtr, double a, double b, double c, double d, double e, double f, H bitmap_, H* bitmapObjectPtr),
	own(at(handle, K_PAGE), bitmap_, K_BITMAP, "bitmap");
	Obj* o = place(handle, nextObjectPtr, C_BITMAP, a, b, c, d, e, f);
	o->setRef("bitmap", (Obj*)bitmap_);
	*bitmapObjectPtr = o;)

// All handles are checked (content objects still on their page) before any is taken out.
API(PLSDeleteContentObjects, (H* handles_, int32_t num),
	CHECK(num >= 0 && (handles_ || !num), WrongParam, "handles");
	for (int i = 0; i < num; ++i) {
		Obj* o = content(handles_[i], -1, "handles");
		std::vector<Obj*>& l = o->parent->lists["objects"];
		CHECK(std::find(l.begin(), l.end(), o) != l.end(), NotFound, "handles");
	}
	for (int i = 0; i < num; ++i) {
		Obj* o = (Obj*)handles_[i];
		std::vector<Obj*>& l = o->parent->lists["objects"];
		l.erase(std::remove(l.begin(), l.end(), o), l.end());
		touch(o);
	})

// Removes the glyphs whose centre, in page space, lies in the rectangle; a text object that this
// leaves without glyphs goes too.
API(PLSPageRedactContent, (H handle, double x1, double y1, double x2, double y2),
	std::vector<Obj*>& objs = objects(handle);
	for (Obj* t : ofSub(objs, C_TEXT)) {
		M& m = t->nums["matrix"];
		bool any = false, cut = false;
		for (Obj* l : lines(t)) {
			std::vector<Obj*>& g = glyphs(l);
			for (size_t i = 0; i < g.size();) {
				M r = glyphBox(t, l, g[i]);
				double cx = (r[0] + r[2]) / 2, cy = (r[1] + r[3]) / 2;
				double px = m[0] * cx + m[2] * cy + m[4], py = m[1] * cx + m[3] * cy + m[5];
				bool in = px >= std::min(x1, x2) && px <= std::max(x1, x2) && py >= std::min(y1, y2) && py <= std::max(y1, y2);
				if (in) g.erase(g.begin() + i);
				else ++i;
				cut = cut || in;
			}
			any = any || !g.empty();
		}
		if (cut && !any) objs.erase(std::find(objs.begin(), objs.end(), t));
	}
	touch(at(handle, K_PAGE));)

// --- content objects -----------------------------------------------------------------------

API(PLSContentObjectGetType, (H handle, int32_t* type), *type = content(handle, -1)->sub;)

API(PLSContentObjectGetRect, (H handle, double* x1, double* y1, double* x2, double* y2),
	Obj* o = content(handle, -1);
	M pts;      // x, y pairs
	if (o->sub == C_BITMAP) pts = {0, 0, 1, 1};
	else if (o->sub == C_SHAPE) pts = o->nums["segments"];
	else
		for (Obj* l : lines(o))
			for (Obj* g : glyphs(l)) {
				M r = glyphBox(o, l, g);
				pts.insert(pts.end(), r.begin(), r.end());
			}
	if (pts.empty()) pts = {0, 0};
	*x1 = *x2 = pts[0];
	*y1 = *y2 = pts[1];
	for (size_t i = 0; i < pts.size(); i += 2) {
		*x1 = std::min(*x1, pts[i]);
		*x2 = std::max(*x2, pts[i]);
		*y1 = std::min(*y1, pts[i + 1]);
		*y2 = std::max(*y2, pts[i + 1]);
	})

API(PLSContentObjectGetTransformation, (H handle, double* a, double* b, double* c, double* d, double* e, double* f),
	M m = content(handle, -1)->nums["matrix"];
	*a = m[0]; *b = m[1]; *c = m[2]; *d = m[3]; *e = m[4]; *f = m[5];)
API(PLSContentObjectSetTransformation, (H handle, double a, double b, double c, double d, double e, double f),
	content(handle, -1)->nums["matrix"] = {a, b, c, d, e, f};
	touch(content(handle, -1));)

API(PLSContentObjectTranslate, (H handle, double dX, double dY),
	Obj* o = content(handle, -1);
	o->nums["matrix"] = mul({1, 0, 0, 1, dX, dY}, o->nums["matrix"]);
	touch(o);)
// Clockwise by angleCW: the x axis turns to (cos, -sin), the y axis to (sin, cos).
API(PLSContentObjectRotate, (H handle, double angleCW, double px, double py),
	double r = angleCW * DEG;
	change(handle, cos(r), -sin(r), sin(r), cos(r), px, py);)
API(PLSContentObjectScale, (H handle, double sx, double sy, double px, double py),
	change(handle, sx, 0, 0, sy, px, py);)
// The x axis leans clockwise by angleXCW, the y axis by angleYCW.
API(PLSContentObjectSkew, (H handle, double angleXCW, double angleYCW, double px, double py),
	change(handle, 1, -tan(angleXCW * DEG), tan(angleYCW * DEG), 1, px, py);)

// --- path style, on shapes and text ---------------------------------------------------------

static Obj* path(H h) {
	Obj* o = content(h, -1);
	CHECK(o->sub != C_BITMAP, WrongParam, "handle");
	return o;
}

#define PATH_NUM(Get, Set, name, T, def, ok) \
	API(Get, (H h, T* out), *out = (T)path(h)->num(name, def);) \
	API(Set, (H h, T v), CHECK(ok, WrongParam, "value"); path(h)->set(name, v); touch(path(h));)
#define PATH_RGB(Get, Set, name) \
	API(Get, (H h, double* r, double* g, double* b), \
		M c = path(h)->nums[name]; c.resize(3); *r = c[0]; *g = c[1]; *b = c[2];) \
	API(Set, (H h, double r, double g, double b), path(h)->nums[name] = {r, g, b}; touch(path(h));)

PATH_NUM(PLSPathObjectGetStrokeMode, PLSPathObjectSetStrokeMode, "strokeMode", int32_t, 0, v >= 0 && v <= 1)
PATH_NUM(PLSPathObjectGetFillMode, PLSPathObjectSetFillMode, "fillMode", int32_t, 0, v >= 0 && v <= 2)
PATH_NUM(PLSPathObjectGetLineWidth, PLSPathObjectSetLineWidth, "lineWidth", double, 1, v >= 0)
PATH_NUM(PLSPathObjectGetLineCap, PLSPathObjectSetLineCap, "lineCap", int32_t, 0, v >= 0 && v <= 2)
PATH_NUM(PLSPathObjectGetLineJoin, PLSPathObjectSetLineJoin, "lineJoin", int32_t, 0, v >= 0 && v <= 2)
PATH_NUM(PLSPathObjectGetMiterLimit, PLSPathObjectSetMiterLimit, "miterLimit", double, 10, v >= 1)
PATH_RGB(PLSPathObjectGetStrokeColorRGB, PLSPathObjectSetStrokeColorRGB, "strokeColor")
PATH_RGB(PLSPathObjectGetFillColorRGB, PLSPathObjectSetFillColorRGB, "fillColor")

// Phase first, then the dash lengths (none: solid).
API(PLSPathObjectGetLineDashPattern, (H handle, H* out),
	M p = path(handle)->nums["dash"];
	if (p.empty()) p = {0};
	*out = doubles(p);)
API(PLSPathObjectSetLineDashPattern, (H handle, double* p, int32_t numP),
	CHECK(p && numP >= 1, WrongParam, "p");
	path(handle)->nums["dash"] = M(p, p + numP);
	touch(path(handle));)

// --- shapes: 8 doubles a segment (P1, C1, C2, P2) ----------------------------------------------

static M& segments(H h) { return content(h, C_SHAPE)->nums["segments"]; }

API(PLSShapeObjectGetNumOfSegments, (H handle, int32_t* result), *result = segments(handle).size() / 8;)
API(PLSShapeObjectGetSegments, (H handle, int32_t segmentNo, int32_t numOfSegments, double* out),
	M& s = segments(handle);
	checkRange(segmentNo, numOfSegments, s.size() / 8);
	std::copy(s.begin() + 8 * segmentNo, s.begin() + 8 * (segmentNo + numOfSegments), out);)
API(PLSShapeObjectSetSegments, (H handle, int32_t segmentNo, double* coords, int32_t numCurves),
	M& s = segments(handle);
	checkRange(segmentNo, numCurves, s.size() / 8);
	CHECK(coords || !numCurves, WrongParam, "coords");
	std::copy(coords, coords + 8 * numCurves, s.begin() + 8 * segmentNo);
	touch(content(handle, C_SHAPE));)
// Inserts before segmentNo; the number of segments appends.
API(PLSShapeObjectAddSegments, (H handle, int32_t segmentNo, double* coords, int32_t numCurves),
	M& s = segments(handle);
	CHECK(segmentNo >= 0 && segmentNo <= (int)s.size() / 8, OutOfRange, "segmentNo");
	CHECK(numCurves >= 0 && (coords || !numCurves), WrongParam, "coords");
	s.insert(s.begin() + 8 * segmentNo, coords, coords + 8 * numCurves);
	touch(content(handle, C_SHAPE));)
API(PLSShapeObjectRemoveSegments, (H handle, int32_t segmentNo, int32_t numOfSegments),
	M& s = segments(handle);
	checkRange(segmentNo, numOfSegments, s.size() / 8);
	s.erase(s.begin() + 8 * segmentNo, s.begin() + 8 * (segmentNo + numOfSegments));
	touch(content(handle, C_SHAPE));)

// --- bitmap objects ----------------------------------------------------------------------

API(PLSBitmapObjectGetPDFBitmap, (H handle, H* result), *result = content(handle, C_BITMAP)->ref("bitmap");)
API(PLSBitmapObjectSetPDFBitmap, (H handle, H value),
	Obj* o = content(handle, C_BITMAP);
	o->setRef("bitmap", own(o, value, K_BITMAP, "value"));
	touch(o);)

// --- text objects ------------------------------------------------------------------------

API(PLSTextObjectGetText, (H handle, H* result),
	std::string s;
	std::vector<Obj*>& l = lines(text(handle));
	for (size_t i = 0; i < l.size(); ++i) s += (i ? "\n" : "") + lineText(l[i]);
	*result = str(s);)
API(PLSTextObjectSetText, (H handle, const char16_t* value), setText(text(handle), utf8(value));)

API(PLSTextObjectGetPDFFont, (H handle, H* result), *result = text(handle)->ref("font");)
// A new font encodes every glyph afresh.
API(PLSTextObjectSetPDFFont, (H handle, H value),
	Obj* t = text(handle);
	t->setRef("font", own(t, value, K_FONT, "value"));
	for (Obj* l : lines(t))
		for (Obj* g : glyphs(l)) g->strs["code"] = encode(t, g->strs["text"]);
	touch(t);)

API(PLSTextObjectGetFontSize, (H handle, double* result), *result = size(text(handle));)
API(PLSTextObjectSetFontSize, (H handle, double value),
	CHECK(value > 0, WrongParam, "value");
	text(handle)->set("fontSize", value);
	touch(text(handle));)

API(PLSTextObjectGetNumOfLines, (H handle, int32_t* result), *result = lines(text(handle)).size();)

// A new line takes the place of line lineNo (or follows the last), the lines after it move down.
API(PLSTextObjectAddLine, (H handle, int32_t lineNo),
	Obj* t = text(handle);
	int n = lines(t).size();
	CHECK(lineNo >= 0 && lineNo <= n, OutOfRange, "lineNo");
	M off = lineNo < n ? offset(lines(t)[lineNo]) : n ? M{offset(lines(t)[n - 1])[0], offset(lines(t)[n - 1])[1] - spacing(t)} : M{0, 0};
	for (int i = lineNo; i < n; ++i) offset(lines(t)[i])[1] -= spacing(t);
	offset(create(t, "lines", K_LINE, 0, lineNo)) = off;)
API(PLSTextObjectRemoveLine, (H handle, int32_t lineNo),
	Obj* t = text(handle);
	line(t, lineNo);
	lines(t).erase(lines(t).begin() + lineNo);
	for (int i = lineNo; i < (int)lines(t).size(); ++i) offset(lines(t)[i])[1] += spacing(t);
	touch(t);)

API(PLSTextObjectGetLineText, (H handle, int32_t lineNo, H* result), *result = str(lineText(line(text(handle), lineNo)));)
API(PLSTextObjectSetLineText, (H handle, int32_t lineNo, const char16_t* s),
	setLine(text(handle), line(text(handle), lineNo), utf8(s));)

API(PLSTextObjectGetLineOffset, (H handle, int32_t lineNo, double* dx, double* dy),
	M& o = offset(line(text(handle), lineNo));
	*dx = o[0];
	*dy = o[1];)
API(PLSTextObjectSetLineOffset, (H handle, int32_t lineNo, double dX, double dY),
	offset(line(text(handle), lineNo)) = {dX, dY};
	touch(text(handle));)

API(PLSTextObjectGetNumOfGlyphs, (H handle, int32_t lineNo, int32_t* result), *result = glyphs(line(text(handle), lineNo)).size();)

// pText takes at most 4 UTF-16 units and a NUL, pCode at most 4 bytes; textLength is the code's length.
API(PLSTextObjectGetGlyph, (H handle, int32_t lineNo, int32_t glyphNo, H pText, H pCode, int32_t* textLength, double* x1, double* y1, double* x2, double* y2, double* x1B, double* x2B, double* yB),
	Obj* t = text(handle);
	Obj* g = glyph(t, lineNo, glyphNo);
	CHECK(pText && pCode, WrongParam, pText ? "pCode" : "pText");
	std::u16string u = utf16(g->strs["text"]).substr(0, 4);
	memcpy(pText, u.c_str(), (u.size() + 1) * sizeof(char16_t));
	std::string code = g->strs["code"].substr(0, 4);
	memcpy(pCode, code.data(), code.size());
	*textLength = code.size();
	M r = glyphBox(t, lines(t)[lineNo], g);
	*x1 = *x1B = r[0];
	*y1 = *yB = r[1];
	*x2 = *x2B = r[2];
	*y2 = r[3];)

// The glyph's code has as many bytes as the font gives each glyph (codeLen); pText is 1 to 4
// UTF-16 units. It takes the place of glyph glyphNo (or follows the last); the glyphs after it
// move on by its width.
API(PLSTextObjectAddGlyph, (H handle, int32_t lineNo, int32_t glyphNo, H pText, H pCode),
	Obj* t = text(handle);
	Obj* l = line(t, lineNo);
	std::vector<Obj*>& g = glyphs(l);
	CHECK(glyphNo >= 0 && glyphNo <= (int)g.size(), OutOfRange, "glyphNo");
	CHECK(pText && pCode, WrongParam, pText ? "pCode" : "pText");
	size_t units = std::char_traits<char16_t>::length((const char16_t*)pText);
	CHECK(units >= 1 && units <= 4, WrongParam, "pText");
	double x = glyphNo < (int)g.size() ? g[glyphNo]->num("x") : g.empty() ? 0 : g.back()->num("x") + ADV;
	shift(l, glyphNo, ADV);
	addGlyph(t, l, glyphNo, utf8((const char16_t*)pText), std::string((const char*)pCode, codeLen(t)), x);)
API(PLSTextObjectRemoveGlyph, (H handle, int32_t lineNo, int32_t glyphNo),
	Obj* t = text(handle);
	glyph(t, lineNo, glyphNo);
	std::vector<Obj*>& g = glyphs(lines(t)[lineNo]);
	g.erase(g.begin() + glyphNo);
	shift(lines(t)[lineNo], glyphNo, -ADV);
	touch(t);)

// A glyph's offset is its distance from its line's origin, in content space.
API(PLSTextObjectGetGlyphOffset, (H handle, int32_t lineNo, int32_t glyphNo, double* result),
	*result = glyph(text(handle), lineNo, glyphNo)->num("x") * size(text(handle));)
API(PLSTextObjectSetGlyphOffset, (H handle, int32_t lineNo, int32_t glyphNo, double offset_, int16_t moveFollowingGlyphs),
	Obj* t = text(handle);
	Obj* g = glyph(t, lineNo, glyphNo);
	double dx = offset_ / size(t) - g->num("x");
	if (moveFollowingGlyphs) shift(lines(t)[lineNo], glyphNo, dx);
	else g->nums["x"][0] += dx;
	touch(t);)

// Left, right, centre or justify (glyphs spread over the width) against the widest line, from
// the leftmost line origin.
API(PLSTextObjectAlign, (H handle, int32_t method),
	Obj* t = text(handle);
	CHECK(method >= 0 && method <= 3, WrongParam, "method");
	double left = HUGE_VAL, w = 0;
	for (Obj* l : lines(t)) {
		left = std::min(left, offset(l)[0]);
		w = std::max(w, width(t, l));
	}
	for (Obj* l : lines(t)) {
		double lw = width(t, l);
		offset(l)[0] = left + (method == 1 ? w - lw : method == 2 ? (w - lw) / 2 : 0);
		std::vector<Obj*>& g = glyphs(l);
		if (method == 3 && g.size() > 1)
			for (size_t i = 0; i < g.size(); ++i) g[i]->set("x", i * (w / size(t) - ADV) / (g.size() - 1));
	}
	touch(t);)

// Lines follow the first one lineSpacing apart (new lines too).
API(PLSTextObjectSetLineSpacing, (H handle, double lineSpacing),
	Obj* t = text(handle);
	t->set("lineSpacing", lineSpacing);
	for (size_t i = 1; i < lines(t).size(); ++i) offset(lines(t)[i])[1] = offset(lines(t)[0])[1] - i * lineSpacing;
	touch(t);)
