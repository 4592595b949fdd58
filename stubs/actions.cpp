// Part of the plain stand-in for the native engine (pls.h): destinations, actions, open action, annotations.
#include "pls.h"
#include <algorithm>
#include <set>

static Doc* doc(H h) {
	return (Doc*)at(h, K_DOC);
}

// An object of that kind in document d that is still in its list (NotFound once deleted).
static Obj* mine(H h, int kind, Doc* d, const char* arg) {
	Obj* o = at(h, kind, arg);
	CHECK(docOf(o) == d, WrongParam, arg);
	for (Obj* p = o; p->parent; p = p->parent) p->siblings();
	return o;
}

static std::vector<Obj*> mine(H* h, int n, int kind, Doc* d, const char* arg) {
	std::vector<Obj*> out;
	for (int i = 0; i < n; ++i) out.push_back(mine(h[i], kind, d, arg));
	return out;
}

static std::string nonEmpty(const char16_t* s, const char* arg) {
	std::string v = utf8(s);
	CHECK(!v.empty(), WrongParam, arg);
	return v;
}

// Lists of strings are kept as strs "<name>.<index>"; null entries are left out.
static void strList(Obj* o, const std::string& name, int n, const char16_t** v) {
	for (int i = 0; i < n; ++i)
		if (v[i]) o->strs[name + "." + std::to_string(i)] = utf8(v[i]);
}

// --- destinations: sub is Destination.Type (-1 for a named one). A local one (ref "page") leads
// into this document, a remote one (nums "pageNo") into another: nums "remote" 0 or 1.

static Obj* newDest(Doc* d, int sub, bool remote, H* out) {
	Obj* o = create(d, "pool", K_DEST, sub);
	o->set("remote", remote);
	*out = o;
	return o;
}

static Obj* dest(H h, Doc* d, bool remote) {
	Obj* o = mine(h, K_DEST, d, "dest");
	CHECK(o->num("remote") == remote, WrongParam, "dest");
	return o;
}

// Page.CreateExplicitDest supports XYZ (0) and FitR (4) only.
API(PLSPageCreateExplicitDest, (H handle, int32_t type, double left, double bottom, double right, double top, double zoom, H* destinationPtr),
	Obj* page = at(handle, K_PAGE);
	CHECK(type == 0 || type == 4, WrongParam, "type");
	Obj* o = newDest(docOf(page), type, false, destinationPtr);
	o->setRef("page", page);
	o->nums["view"] = {left, bottom, right, top, zoom};)
API(PLSDocCreateExplicitRemoteDest, (H handle, int32_t pageNo, int32_t type, double left, double bottom, double right, double top, double zoom, H* dest),
	CHECK(pageNo >= 1, OutOfRange, std::to_string(pageNo));
	Obj* o = newDest(doc(handle), type, true, dest);
	o->set("pageNo", pageNo);
	o->nums["view"] = {left, bottom, right, top, zoom};)
API(PLSDocCreateNamedDest, (H handle, const char16_t* name, H* dest),
	std::string n = nonEmpty(name, "name");
	newDest(doc(handle), -1, false, dest)->strs["name"] = n;)
API(PLSDocCreateNamedRemoteDest, (H handle, const char16_t* name, H* dest),
	std::string n = nonEmpty(name, "name");
	newDest(doc(handle), -1, true, dest)->strs["name"] = n;)

// --- named destinations: doc refs "dest:<name>" to a destination of this document or an action

API(PLSDocSetDest, (H handle, const char16_t* name, H dest, H action),
	Doc* d = doc(handle);
	std::string key = "dest:" + nonEmpty(name, "name");
	if (dest) d->setRef(key, ::dest(dest, d, false));
	else if (action) d->setRef(key, mine(action, K_ACTION, d, "action"));
	else CHECK(d->refs.erase(key), NotFound, utf8(name));
	touch(d);)
API(PLSDocGetDest, (H handle, const char16_t* name, H* dest, H* action),
	Obj* o = doc(handle)->ref("dest:" + utf8(name));
	*dest = o && o->kind == K_DEST ? o : nullptr;
	*action = o && o->kind == K_ACTION ? o : nullptr;)
API(PLSDocGetAllDestsNames, (H handle, H* names),
	std::vector<H> out;
	for (auto& it : doc(handle)->refs)
		if (it.first.compare(0, 5, "dest:") == 0) out.push_back(str(it.first.substr(5)));
	*names = mem(std::string((const char*)out.data(), out.size() * sizeof(H)));)

// --- the open action: doc ref "openDest" or "openAction"; two zeros clear it

API(PLSDocGetOpenAction, (H handle, H* d, H* a),
	*d = doc(handle)->ref("openDest");
	*a = doc(handle)->ref("openAction");)
API(PLSDocSetOpenAction, (H handle, H dest, H action),
	Doc* d = doc(handle);
	Obj* to = dest ? ::dest(dest, d, false) : nullptr;
	Obj* act = !dest && action ? mine(action, K_ACTION, d, "action") : nullptr;
	d->setRef("openDest", to);
	d->setRef("openAction", act);
	touch(d);)

// --- actions: sub is Action.Type; created once their arguments are checked

static Obj* newAction(H handle, int type, H* out) {
	Obj* a = create(doc(handle), "pool", K_ACTION, type);
	*out = a;
	return a;
}

API(PLSActionGetType, (H handle, int32_t* type), *type = at(handle, K_ACTION)->sub;)

API(PLSDocCreateGoToAction, (H handle, H dest, H* action),
	Obj* to = ::dest(dest, doc(handle), false);
	newAction(handle, 0, action)->setRef("dest", to);)

// Remote (1) and embedded (2) go-to actions lead to a destination in another document; an
// embedded one may leave the file out (its targets start from this document).
static Obj* goTo(H handle, int type, const char16_t* filePath, H dst, int32_t destWindow, H* out) {
	Obj* to = dest(dst, doc(handle), true);
	std::string file = type == 1 ? nonEmpty(filePath, "filePath") : utf8(filePath);
	Obj* a = newAction(handle, type, out);
	a->setRef("dest", to);
	a->strs["file"] = file;
	a->set("window", destWindow);
	return a;
}

API(PLSDocCreateRemoteGoToAction, (H handle, const char16_t* filePath, H dest, int32_t destWindow, H* action),
	goTo(handle, 1, filePath, dest, destWindow, action);)

// Targets (annotType 0 parent, 1 child): a child names an embedded file, or a page (number from 1
// or destination name) and an annotation on it (number from 0 or name).
API(PLSDocCreateEmbeddedGoToAction, (H handle, const char16_t* filePath, H dest, int32_t destWindow, int32_t numTargets, int32_t* targetAnnotType,
                                     const char16_t** targetEmbeddedFileName, int32_t* targetPageNo, const char16_t** targetDestName,
                                     int32_t* targetAnnotNo, const char16_t** targetAnnotName, H* action),
	for (int i = 0; i < numTargets; ++i)
		if (targetAnnotType[i] == 1 && utf8(targetEmbeddedFileName[i]).empty()) {
			CHECK(!utf8(targetDestName[i]).empty() || targetPageNo[i] >= 1, OutOfRange, "targetPageNo");
			CHECK(!utf8(targetAnnotName[i]).empty() || targetAnnotNo[i] >= 0, OutOfRange, "targetAnnotNo");
		}
	Obj* a = goTo(handle, 2, filePath, dest, destWindow, action);
	a->nums["targetAnnotType"].assign(targetAnnotType, targetAnnotType + numTargets);
	a->nums["targetPageNo"].assign(targetPageNo, targetPageNo + numTargets);
	a->nums["targetAnnotNo"].assign(targetAnnotNo, targetAnnotNo + numTargets);
	strList(a, "targetEmbeddedFileName", numTargets, targetEmbeddedFileName);
	strList(a, "targetDestName", numTargets, targetDestName);
	strList(a, "targetAnnotName", numTargets, targetAnnotName);)

API(PLSDocCreateLaunchAction, (H handle, const char16_t* filePath, int32_t destWindow, const char16_t* winDefDir, int32_t winOperation,
                               const char16_t* winAppParams, H* action),
	std::string file = nonEmpty(filePath, "filePath");
	Obj* a = newAction(handle, 3, action);
	a->strs["file"] = file;
	a->strs["winDefDir"] = utf8(winDefDir);
	a->strs["winAppParams"] = utf8(winAppParams);
	a->set("window", destWindow);
	a->set("winOperation", winOperation);)

API(PLSDocCreateURIAction, (H handle, const char16_t* uri, int16_t isMap, H* action),
	std::string u = nonEmpty(uri, "uri");
	Obj* a = newAction(handle, 4, action);
	a->strs["uri"] = u;
	a->set("isMap", isMap);)

// Hides or shows annotations and fields (as objects or by name).
API(PLSDocCreateHideAction, (H handle, int32_t annotNum, H* annotHandles, int32_t fieldNum, H* fieldHandles, int32_t fieldNameNum,
                             const char16_t** fieldNames, int16_t isHideOperation, H* action),
	std::vector<Obj*> annots = mine(annotHandles, annotNum, K_ANNOT, doc(handle), "annotHandles");
	std::vector<Obj*> fields = mine(fieldHandles, fieldNum, K_FIELD, doc(handle), "fieldHandles");
	for (int i = 0; i < fieldNameNum; ++i) nonEmpty(fieldNames[i], "fieldNames");
	Obj* a = newAction(handle, 5, action);
	a->refs["annots"] = annots;
	a->refs["fields"] = fields;
	strList(a, "fieldNames", fieldNameNum, fieldNames);
	a->set("hide", isHideOperation);)

API(PLSDocCreateNamedAction, (H handle, const char16_t* name, H* action),
	std::string n = nonEmpty(name, "name");
	newAction(handle, 6, action)->strs["name"] = n;)

// Flags in the order of the call: includeNoValueFields, htmlSubmitCoordinates, fdfIncludeAppendSaves,
// fdfIncludeAnnotations, useCanonicalDateFormat, fdfExcludeNonUserAnnots, fdfExcludeFKey, fdfEmbedForm.
API(PLSDocCreateSubmitFormAction, (H handle, const char16_t* url, int32_t fieldNum, H* fieldHandles, int16_t include, int16_t includeNoValueFields,
                                   int32_t format, int32_t htmlSubmitMethod, int16_t htmlSubmitCoordinates, int16_t fdfIncludeAppendSaves,
                                   int16_t fdfIncludeAnnotations, int16_t useCanonicalDateFormat, int16_t fdfExcludeNonUserAnnots,
                                   int16_t fdfExcludeFKey, int16_t fdfEmbedForm, H* action),
	std::string u = nonEmpty(url, "url");
	std::vector<Obj*> fields = mine(fieldHandles, fieldNum, K_FIELD, doc(handle), "fieldHandles");
	Obj* a = newAction(handle, 7, action);
	a->strs["url"] = u;
	a->refs["fields"] = fields;
	a->set("include", include);
	a->set("format", format);
	a->set("htmlSubmitMethod", htmlSubmitMethod);
	a->nums["flags"] = {(double)includeNoValueFields, (double)htmlSubmitCoordinates, (double)fdfIncludeAppendSaves, (double)fdfIncludeAnnotations,
	                    (double)useCanonicalDateFormat, (double)fdfExcludeNonUserAnnots, (double)fdfExcludeFKey, (double)fdfEmbedForm};)

API(PLSDocCreateResetFormAction, (H handle, int32_t fieldNum, H* fieldHandles, int16_t include, H* action),
	std::vector<Obj*> fields = mine(fieldHandles, fieldNum, K_FIELD, doc(handle), "fieldHandles");
	Obj* a = newAction(handle, 8, action);
	a->refs["fields"] = fields;
	a->set("include", include);)

// --- annotations: page list "annots", sub is Annotation.Type, strs "name" (unique in the
// document when given), nums "rect"; callers check their other arguments first.

static Obj* annot(H handle, int type, const char16_t* name, H* out) {
	Obj* page = at(handle, K_PAGE);
	std::string n = utf8(name);
	if (!n.empty())
		for (Obj* p : docOf(page)->lists["pages"])
			for (Obj* a : p->lists["annots"]) CHECK(a->strs["name"] != n, WrongParam, "name");
	Obj* a = create(page, "annots", K_ANNOT, type);
	a->strs["name"] = n;
	*out = a;
	return a;
}

static Obj* rectAnnot(H handle, int type, double x1, double y1, double x2, double y2, const char16_t* name, H* out) {
	Obj* a = annot(handle, type, name, out);
	a->nums["rect"] = {x1, y1, x2, y2};
	return a;
}

// Annotations given by x, y pairs (quadrilaterals P1..P4, or vertices); the rect bounds them.
static Obj* pointsAnnot(H handle, int type, const char* list, const double* p, int pairs, const char16_t* name, H* out) {
	Obj* a = annot(handle, type, name, out);
	std::vector<double>& v = a->nums[list];
	v.assign(p, p + 2 * pairs);
	std::vector<double> r = {v[0], v[1], v[0], v[1]};
	for (int i = 0; i < pairs; ++i) {
		r[0] = std::min(r[0], v[2 * i]);
		r[1] = std::min(r[1], v[2 * i + 1]);
		r[2] = std::max(r[2], v[2 * i]);
		r[3] = std::max(r[3], v[2 * i + 1]);
	}
	a->nums["rect"] = r;
	return a;
}

static Obj* quadAnnot(H handle, int type, const double* p, int numQuadrilaterals, const char16_t* name, H* out) {
	CHECK(numQuadrilaterals >= 1, WrongParam, "numQuadrilaterals");
	return pointsAnnot(handle, type, "quads", p, 4 * numQuadrilaterals, name, out);
}

static Obj* vertexAnnot(H handle, int type, const double* p, int count, const char16_t* name, H* out) {
	CHECK(count >= 1, WrongParam, "count");
	return pointsAnnot(handle, type, "vertices", p, count, name, out);
}

API(PLSAnnotGetType, (H handle, int32_t* type), *type = at(handle, K_ANNOT)->sub;)
API(PLSPageGetNumOfAnnots, (H handle, int32_t* numOfAnnots), *numOfAnnots = at(handle, K_PAGE)->lists["annots"].size();)
API(PLSPageGetAnnots, (H handle, int32_t annotNo, int32_t numOfAnnots, H* annotationArray),
	fill(at(handle, K_PAGE)->lists["annots"], annotNo, numOfAnnots, annotationArray, true);)
API(PLSPageGetAllAnnots, (H handle, H* arrayPtr), *arrayPtr = handles(at(handle, K_PAGE)->lists["annots"]);)

// A link leads to a destination of this document or runs an action: exactly one of them.
API(PLSPageCreateRootLinkAnnot, (H handle, double* controlPoints, int32_t numQuadrilaterals, H dest, H action, const char16_t* name, H* linkAnnotPtr),
	Doc* d = docOf(at(handle, K_PAGE));
	CHECK(!dest != !action, WrongParam, "dest");
	Obj* to = dest ? ::dest(dest, d, false) : mine(action, K_ACTION, d, "action");
	quadAnnot(handle, 0, controlPoints, numQuadrilaterals, name, linkAnnotPtr)->setRef(dest ? "dest" : "action", to);)
API(PLSPageCreateRootPopupAnnot, (H handle, double x1, double y1, double x2, double y2, const char16_t* name, H* popupAnnotPtr),
	rectAnnot(handle, 1, x1, y1, x2, y2, name, popupAnnotPtr);)
API(PLSPageCreateRootWatermarkAnnotFromPDFBitmap, (H handle, double x1, double y1, double x2, double y2, H pdfBitmap, double bitmapWidth,
                                                   double bitmapHeight, double angleCW, double opacity, const char16_t* name, H* watermarkAnnotPtr),
	Obj* bmp = mine(pdfBitmap, K_BITMAP, docOf(at(handle, K_PAGE)), "pdfBitmap");
	Obj* a = rectAnnot(handle, 2, x1, y1, x2, y2, name, watermarkAnnotPtr);
	a->setRef("bitmap", bmp);
	a->nums["bitmapSize"] = {bitmapWidth, bitmapHeight};
	a->set("angle", angleCW);
	a->set("opacity", opacity);)
API(PLSPageCreateRootWatermarkAnnotFromText, (H handle, double x1, double y1, double x2, double y2, const char16_t* text, H font, double fontSize,
                                              double r, double g, double b, int32_t alignment, double lineSpacing, double angleCW, double opacity,
                                              const char16_t* name, H* watermarkAnnotPtr),
	Obj* f = mine(font, K_FONT, docOf(at(handle, K_PAGE)), "font");
	Obj* a = rectAnnot(handle, 2, x1, y1, x2, y2, name, watermarkAnnotPtr);
	a->strs["text"] = utf8(text);
	a->setRef("font", f);
	a->set("fontSize", fontSize);
	a->nums["color"] = {r, g, b};
	a->set("alignment", alignment);
	a->set("lineSpacing", lineSpacing);
	a->set("angle", angleCW);
	a->set("opacity", opacity);)
API(PLSPageCreateRootStickyNoteAnnot, (H handle, double x1, double y1, double x2, double y2, const char16_t* name, H* stickyNoteAnnotPtr),
	rectAnnot(handle, 3, x1, y1, x2, y2, name, stickyNoteAnnotPtr);)
API(PLSPageCreateRootLineAnnot, (H handle, double x1, double y1, double x2, double y2, const char16_t* name, H* lineAnnotPtr),
	rectAnnot(handle, 4, x1, y1, x2, y2, name, lineAnnotPtr);)
API(PLSPageCreateRootSquareAnnot, (H handle, double x1, double y1, double x2, double y2, const char16_t* name, H* squareAnnotPtr),
	rectAnnot(handle, 5, x1, y1, x2, y2, name, squareAnnotPtr);)
API(PLSPageCreateRootCircleAnnot, (H handle, double x1, double y1, double x2, double y2, const char16_t* name, H* circleAnnotPtr),
	rectAnnot(handle, 6, x1, y1, x2, y2, name, circleAnnotPtr);)
API(PLSPageCreateRootPolygonAnnot, (H handle, double* verticesArray, int32_t count, const char16_t* name, H* polygonAnnotPtr),
	vertexAnnot(handle, 7, verticesArray, count, name, polygonAnnotPtr);)
API(PLSPageCreateRootPolyLineAnnot, (H handle, double* verticesArray, int32_t count, const char16_t* name, H* polyLineAnnotPtr),
	vertexAnnot(handle, 8, verticesArray, count, name, polyLineAnnotPtr);)
API(PLSPageCreateRootStampAnnot, (H handle, double x1, double y1, double x2, double y2, const char16_t* iconName, const char16_t* name, H* stampAnnotPtr),
	rectAnnot(handle, 9, x1, y1, x2, y2, name, stampAnnotPtr)->strs["icon"] = utf8(iconName);)
API(PLSPageCreateRootInkAnnot, (H handle, double* verticesArray, int32_t count, const char16_t* name, H* inkAnnotPtr),
	vertexAnnot(handle, 10, verticesArray, count, name, inkAnnotPtr);)
// The attached file's bytes are read now (FileOpen when it can't be) and kept in the annotation.
API(PLSPageCreateRootFileAttachmentAnnot, (H handle, double x1, double y1, double x2, double y2, const char16_t* filePath,
                                           const char16_t* fileDescription, const char16_t* name, H* fileAttachmentAnnotPtr),
	at(handle, K_PAGE);
	std::string data = readFile(utf8(filePath));
	Obj* a = rectAnnot(handle, 11, x1, y1, x2, y2, name, fileAttachmentAnnotPtr);
	a->strs["file"] = utf8(filePath);
	a->strs["description"] = utf8(fileDescription);
	a->strs["data"] = data;)
API(PLSPageCreateRootHighlightAnnot, (H handle, double* controlPoints, int32_t numQuadrilaterals, const char16_t* name, H* highlightAnnotPtr),
	quadAnnot(handle, 12, controlPoints, numQuadrilaterals, name, highlightAnnotPtr);)
API(PLSPageCreateRootUnderlineAnnot, (H handle, double* controlPoints, int32_t numQuadrilaterals, const char16_t* name, H* underlineAnnotPtr),
	quadAnnot(handle, 13, controlPoints, numQuadrilaterals, name, underlineAnnotPtr);)
API(PLSPageCreateRootSquigglyAnnot, (H handle, double* controlPoints, int32_t numQuadrilaterals, const char16_t* name, H* squigglyAnnotPtr),
	quadAnnot(handle, 14, controlPoints, numQuadrilaterals, name, squigglyAnnotPtr);)
API(PLSPageCreateRootStrikeOutAnnot, (H handle, double* p, int32_t numQuadrilaterals, const char16_t* name, H* hAnnot),
	quadAnnot(handle, 15, p, numQuadrilaterals, name, hAnnot);)

// Takes the annotations out of their pages (each checked first; one given twice goes once).
API(PLSDeleteAnnots, (H* handles, int32_t numAnnots),
	std::set<Obj*> gone;
	for (int i = 0; i < numAnnots; ++i) {
		Obj* a = at(handles[i], K_ANNOT, "handles");
		index(a);
		gone.insert(a);
	}
	for (Obj* a : gone) {
		touch(a);
		a->remove();
	})
