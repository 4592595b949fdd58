// Part of the plain stand-in for the native engine (see pls.h): documents — undo snapshots, pages,
// fonts and bitmaps, security, certificates and signing.
#include "pls.h"
#include <algorithm>
#include <cstdlib>
#include <set>
#include <sstream>

enum { SmallBuffer = 3009, ObjectBusy = 3014 };

static Doc* doc(H h) {
	return (Doc*)at(h, K_DOC);
}

static std::vector<Obj*>& pages(Doc* d) {
	return d->lists["pages"];
}

// Pages pageNo .. pageNo+num-1 (from 1) must exist.
static void pageRange(Doc* d, int pageNo, int num) {
	int n = pages(d).size();
	CHECK(pageNo >= 1 && pageNo <= n, OutOfRange, "pageNo");
	CHECK(num >= 0 && pageNo - 1 + num <= n, OutOfRange, "numOfPages");
}

// An object of that kind held by this document.
static Obj* own(Doc* d, H h, int kind, const char* arg) {
	Obj* o = at(h, kind, arg);
	CHECK(docOf(o) == d, WrongParam, arg);
	return o;
}

template <class F> static void walk(Obj* o, F f) {
	f(o);
	for (auto& it : o->lists)
		for (Obj* c : it.second) walk(c, f);
}

// A font or bitmap that something in the document still refers to can't be deleted.
static void deleteResource(Doc* d, Obj* o) {
	bool used = false;
	walk(d, [&](Obj* x) {
		for (auto& it : x->refs) used = used || std::count(it.second.begin(), it.second.end(), o);
	});
	CHECK(!used, ObjectBusy, "in use");
	o->remove();
	touch(d);
}

// --- undo and redo: snapshots are the document's text form, read back into the same Doc -------

static void restore(Doc* d, std::vector<std::string>& from) {
	std::string text = from.back();
	from.pop_back();
	readDoc(d, text);
	touch(d);
}

API(PLSDocTakeSnapshot, (H handle),
	Doc* d = doc(handle);
	d->undo.push_back(writeDoc(d));
	while ((int)d->undo.size() > std::max(d->maxSnapshots, 0)) d->undo.erase(d->undo.begin());
	d->redo.clear();)
// With saveCurrentState the state left behind goes to the redo list; without, redo is lost.
API(PLSDocUndo, (H handle, int16_t saveCurrentState),
	Doc* d = doc(handle);
	CHECK(!d->undo.empty(), OutOfRange, "no undo step");
	if (saveCurrentState) d->redo.push_back(writeDoc(d));
	else d->redo.clear();
	restore(d, d->undo);)
API(PLSDocGetNumOfUndoSteps, (H handle, int32_t* numOfSteps), *numOfSteps = doc(handle)->undo.size();)
API(PLSDocRedo, (H handle),
	Doc* d = doc(handle);
	CHECK(!d->redo.empty(), OutOfRange, "no redo step");
	d->undo.push_back(writeDoc(d));
	restore(d, d->redo);)
API(PLSDocGetNumOfRedoSteps, (H handle, int32_t* numOfSteps), *numOfSteps = doc(handle)->redo.size();)

// --- security: what core's open() checks ------------------------------------------------------

API(PLSDocIsEncrypted, (H handle, int32_t* n), *n = doc(handle)->num("encrypted") != 0;)
// Opened with the owner password: all; otherwise the set given when encrypted; unencrypted: all.
API(PLSDocGetPermissions, (H handle, int32_t* n),
	Doc* d = doc(handle);
	*n = !d->num("encrypted") ? 0xFF : d->openPerm >= 0 ? d->openPerm : (int)d->num("perm");)
API(PLSDocEncrypt, (H handle, const char16_t* ownerPassword, const char16_t* userPassword, int32_t n, int16_t encryptStrings, int16_t encryptStreams),
	Doc* d = doc(handle);
	d->set("encrypted", 1);
	d->set("perm", n & 0xFF);
	d->set("encryptStrings", encryptStrings != 0);
	d->set("encryptStreams", encryptStreams != 0);
	d->strs["owner"] = utf8(ownerPassword);
	d->strs["user"] = utf8(userPassword);
	d->openPerm = -1;
	touch(d);)
API(PLSDocDecrypt, (H handle),
	Doc* d = doc(handle);
	for (const char* k : {"encrypted", "perm", "encryptStrings", "encryptStreams"}) d->nums.erase(k);
	d->strs.erase("owner");
	d->strs.erase("user");
	d->openPerm = -1;
	touch(d);)

// --- certificates and signing -----------------------------------------------------------------

// The store: serial numbers in PLS_CERTIFICATES, separated by ';'.
static std::vector<std::string> certificates() {
	std::vector<std::string> out;
	const char* env = getenv("PLS_CERTIFICATES");
	std::istringstream in(env ? env : "");
	for (std::string s; std::getline(in, s, ';');)
		if (!s.empty()) out.push_back(s);
	return out;
}

// A serial number of the store, or NotFound.
static std::string serial(const char16_t* certSerialNo) {
	std::string s = utf8(certSerialNo);
	std::vector<std::string> certs = certificates();
	CHECK(std::count(certs.begin(), certs.end(), s), NotFound, s);
	return s;
}

static void sign(Obj* field, Obj* bitmap, const std::string& serial) {
	field->strs["cert"] = serial;
	field->setRef("bitmap", bitmap);
	touch(field);
}

API(PLSDocGetNumOfCertificates, (H handle, int32_t* n), doc(handle); *n = certificates().size();)
API(PLSDocGetCertificates, (H handle, H* handles),
	doc(handle);
	std::vector<std::string> certs = certificates();
	for (size_t i = 0; i < certs.size(); ++i) handles[i] = str(certs[i]);)
// A new signature field named Signature<n>, unique in the document, signed at once.
API(PLSDocSign, (H handle, H bitmap, int32_t pageNo, double x1, double y1, double x2, double y2, const char16_t* certSerialNo, H* outSignature),
	Doc* d = doc(handle);
	Obj* b = own(d, bitmap, K_BITMAP, "bitmap");
	pageRange(d, pageNo, 1);
	std::string cert = serial(certSerialNo);
	std::set<std::string> names;
	for (Obj* p : pages(d))
		for (Obj* f : p->lists["fields"]) names.insert(f->strs["name"]);
	int k = 1;
	while (names.count("Signature" + std::to_string(k))) ++k;
	Obj* f = create(pages(d)[pageNo - 1], "fields", K_FIELD, 6);
	f->strs["name"] = "Signature" + std::to_string(k);
	f->nums["rect"] = {x1, y1, x2, y2};
	sign(f, b, cert);
	*outSignature = f;)
API(PLSSignatureFieldSign, (H handle, H bitmap, const char16_t* certSerialNo),
	Obj* f = at(handle, K_FIELD);
	CHECK(f->sub == 6, WrongParam, "handle");
	Obj* b = own(docOf(f), bitmap, K_BITMAP, "bitmap");
	sign(f, b, serial(certSerialNo));)

// --- pages ------------------------------------------------------------------------------------

API(PLSDocGetNumOfPages, (H handle, int32_t* numOfPages), *numOfPages = pages(doc(handle)).size();)
API(PLSDocGetPages, (H handle, int32_t pageNo, int32_t numOfPages, H* handles),
	Doc* d = doc(handle);
	pageRange(d, pageNo, numOfPages);
	fill(pages(d), pageNo - 1, numOfPages, handles);)
API(PLSDocGetAllPages, (H handle, H* pt), *pt = handles(pages(doc(handle)));)
API(PLSDocCreatePage, (H handle, int32_t beforePageNo, H* p),
	Doc* d = doc(handle);
	CHECK(beforePageNo >= 0 && beforePageNo <= (int)pages(d).size(), OutOfRange, "beforePageNo");
	Obj* page = create(d, "pages", K_PAGE, 0, beforePageNo - 1);
	page->nums["MediaBox"] = {0, 0, 612, 792};
	*p = page;)
// wipeOut leaves in each deleted page's place a blank page of its size.
API(PLSDocDeletePages, (H handle, int32_t pageNo, int32_t numOfPages, int16_t wipeOut),
	Doc* d = doc(handle);
	pageRange(d, pageNo, numOfPages);
	std::vector<Obj*> gone(pages(d).begin() + pageNo - 1, pages(d).begin() + pageNo - 1 + numOfPages);
	for (Obj* p : gone) {
		if (wipeOut) create(d, "pages", K_PAGE, 0, index(p))->nums = p->nums;
		p->remove();
	}
	touch(d);)
// The moved pages become pages toPageNo .. toPageNo+numOfPages-1.
API(PLSDocMovePages, (H handle, int32_t fromPageNo, int32_t numOfPages, int32_t toPageNo),
	Doc* d = doc(handle);
	pageRange(d, fromPageNo, numOfPages);
	std::vector<Obj*>& l = pages(d);
	CHECK(toPageNo >= 1 && toPageNo - 1 + numOfPages <= (int)l.size(), OutOfRange, "toPageNo");
	std::vector<Obj*> moved(l.begin() + fromPageNo - 1, l.begin() + fromPageNo - 1 + numOfPages);
	l.erase(l.begin() + fromPageNo - 1, l.begin() + fromPageNo - 1 + numOfPages);
	l.insert(l.begin() + toPageNo - 1, moved.begin(), moved.end());
	touch(d);)
// Copies with all they hold and the document objects they refer to; references to pages left
// behind in another document are dropped.
API(PLSDocCopyPages, (H fromDoc, int32_t fromPageNo, int32_t numOfPages, H toDoc, int32_t beforePageNo, Progress callback, H context),
	Doc* from = (Doc*)at(fromDoc, K_DOC, "fromDoc");
	Doc* to = (Doc*)at(toDoc, K_DOC, "toDoc");
	pageRange(from, fromPageNo, numOfPages);
	CHECK(beforePageNo >= 0 && beforePageNo <= (int)pages(to).size(), OutOfRange, "beforePageNo");
	report(callback, context);
	std::vector<Obj*> src(pages(from).begin() + fromPageNo - 1, pages(from).begin() + fromPageNo - 1 + numOfPages);
	std::map<Obj*, Obj*> done;
	if (from != to)
		for (Obj* p : pages(from))
			if (!std::count(src.begin(), src.end(), p)) done[p] = nullptr;
	int pos = beforePageNo ? beforePageNo - 1 : pages(to).size();
	for (Obj* p : src) to->add("pages", clone(p, to, done), pos++);
	touch(to);)

// --- fonts and bitmaps ------------------------------------------------------------------------

static Obj* addFont(Doc* d, int standard, const std::string& data, int embed) {
	Obj* f = create(d, "fonts", K_FONT);
	f->set("standard", standard);
	if (standard < 0) {
		f->strs["data"] = data;
		f->set("embed", embed != 0);
	}
	return f;
}

API(PLSDocGetNumOfFonts, (H handle, int32_t* numOfFonts), *numOfFonts = doc(handle)->lists["fonts"].size();)
API(PLSDocGetPDFFont, (H handle, int32_t fontNo, H* p),
	std::vector<Obj*>& l = doc(handle)->lists["fonts"];
	CHECK(fontNo >= 0 && fontNo < (int)l.size(), OutOfRange, "fontNo");
	*p = l[fontNo];)
API(PLSDocAddFontStandard, (H handle, int32_t font, H* pdfFont),
	CHECK(font >= 0 && font <= 13, WrongParam, "font");
	*pdfFont = addFont(doc(handle), font, "", 0);)
API(PLSDocAddFontFromFile, (H handle, const char16_t* filePath, int16_t embed, H* pdfFont),
	Doc* d = doc(handle);
	std::string data = readFile(utf8(filePath));
	CHECK(!data.empty(), WrongFormat, utf8(filePath));
	*pdfFont = addFont(d, -1, data, embed);)
API(PLSDocAddFontFromMemory, (H handle, uint8_t* memory, int32_t memoryLength, int16_t embed, H* pdfFont),
	Doc* d = doc(handle);
	CHECK(memory && memoryLength > 0, WrongParam, "memory");
	*pdfFont = addFont(d, -1, std::string((const char*)memory, memoryLength), embed);)
API(PLSDocDeletePDFFont, (H handle, H pdfFont),
	Doc* d = doc(handle);
	deleteResource(d, own(d, pdfFont, K_FONT, "pdfFont"));)

// An encoded image (a file's bytes) is kept as it is; the stand-in does not decode it.
static Obj* addEncoded(Doc* d, const std::string& data) {
	CHECK(!data.empty(), WrongFormat, "memory");
	Obj* b = create(d, "bitmaps", K_BITMAP);
	b->strs["data"] = data;
	b->set("encoded", 1);
	return b;
}

API(PLSDocAddBitmapFromFile, (H handle, const char16_t* filePath, H* pdfBitmap),
	Doc* d = doc(handle);
	*pdfBitmap = addEncoded(d, readFile(utf8(filePath)));)
// Raw pixels need stride x height bytes (and the mask maskStride x maskHeight).
API(PLSDocAddBitmapFromMemory, (H handle, int32_t encoded, uint8_t* memory, int32_t memoryLength, int32_t width, int32_t stride, int32_t height, int32_t colorModel, int32_t colorSpace, int32_t bpc, uint8_t* maskMemory, int32_t maskMemoryLength, int32_t maskWidth, int32_t maskStride, int32_t maskHeight, int32_t maskBPC, uint8_t* iccMemory, int32_t iccMemoryLength, H* pdfBitmap),
	Doc* d = doc(handle);
	CHECK(memory && memoryLength >= 0, WrongParam, "memory");
	if (encoded) {
		*pdfBitmap = addEncoded(d, std::string((const char*)memory, memoryLength));
		return nullptr;
	}
	CHECK(width > 0 && height > 0 && stride > 0, WrongParam, "width");
	CHECK((int64_t)stride * height <= memoryLength, SmallBuffer, "memoryLength");
	if (maskMemory) {
		CHECK(maskWidth > 0 && maskHeight > 0 && maskStride > 0, WrongParam, "maskWidth");
		CHECK((int64_t)maskStride * maskHeight <= maskMemoryLength, SmallBuffer, "maskMemoryLength");
	}
	Obj* b = create(d, "bitmaps", K_BITMAP);
	b->strs["data"] = std::string((const char*)memory, (size_t)stride * height);
	b->set("width", width);
	b->set("stride", stride);
	b->set("height", height);
	b->set("colorModel", colorModel);
	b->set("colorSpace", colorSpace);
	b->set("bpc", bpc);
	if (maskMemory) {
		b->strs["mask"] = std::string((const char*)maskMemory, (size_t)maskStride * maskHeight);
		b->nums["maskSize"] = {(double)maskWidth, (double)maskStride, (double)maskHeight, (double)maskBPC};
	}
	if (iccMemory && iccMemoryLength > 0) b->strs["icc"] = std::string((const char*)iccMemory, iccMemoryLength);
	*pdfBitmap = b;)
API(PLSDocDeletePDFBitmap, (H handle, H pdfBitmap),
	Doc* d = doc(handle);
	deleteResource(d, own(d, pdfBitmap, K_BITMAP, "pdfBitmap"));)
