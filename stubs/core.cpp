// Plain stand-in for the native PDF engine (see pls.h): handles, strings, memory, errors, the
// object tree, its text form, and the document calls that create, open and save it.
#include "pls.h"
#include <algorithm>
#include <cstring>
#include <fstream>
#include <random>
#include <set>
#include <sstream>

double Obj::num(const std::string& name, double def) const {
	auto it = nums.find(name);
	return it == nums.end() || it->second.empty() ? def : it->second[0];
}

Obj* Obj::ref(const std::string& name) const {
	auto it = refs.find(name);
	return it == refs.end() || it->second.empty() ? nullptr : it->second[0];
}

void Obj::setRef(const std::string& name, Obj* o) {
	if (o) refs[name] = {o};
	else refs.erase(name);
}

Obj* Obj::add(const std::string& list, Obj* child, int pos) {
	std::vector<Obj*>& l = lists[list];
	l.insert(pos < 0 || pos > (int)l.size() ? l.end() : l.begin() + pos, child);
	child->parent = this;
	return child;
}

std::vector<Obj*>& Obj::siblings() {
	for (auto& it : parent->lists)
		if (std::find(it.second.begin(), it.second.end(), this) != it.second.end()) return it.second;
	FAIL(NotFound);
}

void Obj::remove() {
	std::vector<Obj*>& l = siblings();
	l.erase(std::find(l.begin(), l.end(), this));
}

H mkerr(const Fail& f, const char* func) {
	Err* e = new Err();
	e->entries.push_back({f.code, func, f.line, f.data});
	return e;
}

std::string utf8(const char16_t* s) {
	std::string out;
	for (; s && *s; ++s) {
		uint32_t c = *s;
		if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
		if (c < 0x80) out += (char)c;
		else if (c < 0x800) out += {(char)(0xC0 | c >> 6), (char)(0x80 | (c & 0x3F))};
		else if (c < 0x10000) out += {(char)(0xE0 | c >> 12), (char)(0x80 | (c >> 6 & 0x3F)), (char)(0x80 | (c & 0x3F))};
		else out += {(char)(0xF0 | c >> 18), (char)(0x80 | (c >> 12 & 0x3F)), (char)(0x80 | (c >> 6 & 0x3F)), (char)(0x80 | (c & 0x3F))};
	}
	return out;
}

std::u16string utf16(const std::string& s) {
	std::u16string out;
	for (size_t i = 0; i < s.size();) {
		unsigned char b = s[i];
		int n = b < 0x80 ? 0 : b < 0xE0 ? 1 : b < 0xF0 ? 2 : 3;
		uint32_t c = n == 0 ? b : b & (0x3F >> n);
		for (int k = 1; k <= n && i + k < s.size(); ++k) c = c << 6 | (s[i + k] & 0x3F);
		i += n + 1;
		if (c >= 0x10000) out += {(char16_t)(0xD800 + ((c - 0x10000) >> 10)), (char16_t)(0xDC00 + ((c - 0x10000) & 0x3FF))};
		else out += (char16_t)c;
	}
	return out;
}

H str(const std::string& s) {
	Str* h = new Str();
	h->s = utf16(s);
	return h;
}

H mem(const std::string& bytes) {
	Mem* h = new Mem();
	h->bytes = bytes;
	return h;
}

H handles(const std::vector<Obj*>& list) {
	return mem(std::string((const char*)list.data(), list.size() * sizeof(H)));
}

H ints(const std::vector<int>& list) {
	return mem(std::string((const char*)list.data(), list.size() * sizeof(int)));
}

H doubles(const std::vector<double>& list) {
	return mem(std::string((const char*)list.data(), list.size() * sizeof(double)));
}

std::string readFile(const std::string& path) {
	std::ifstream in(path, std::ios::binary);
	CHECK(in, FileOpen, path);
	std::ostringstream out;
	out << in.rdbuf();
	return out.str();
}

Obj* at(H h, int kind, const char* arg) {
	Obj* o = (Obj*)h;
	CHECK(o && o->tag == T_OBJ && (kind == 0 || o->kind == kind), WrongParam, arg);
	return o;
}

Obj* content(H h, int type, const char* arg) {
	Obj* o = at(h, K_CONTENT, arg);
	CHECK(type < 0 || o->sub == type, WrongParam, arg);
	return o;
}

Doc* docOf(Obj* o) {
	while (o->parent) o = o->parent;
	return (Doc*)o;
}

Obj* pageOf(Obj* o) {
	while (o && o->kind != K_PAGE) o = o->parent;
	return o;
}

Obj* create(Obj* parent, const std::string& list, int kind, int sub, int pos) {
	Obj* o = parent->add(list, new Obj(kind, sub), pos);
	o->id = docOf(parent)->nextId++;
	touch(parent);
	return o;
}

void touch(Obj* o) {
	docOf(o)->modified = true;
}

int index(Obj* o) {
	std::vector<Obj*>& l = o->siblings();
	return std::find(l.begin(), l.end(), o) - l.begin();
}

void checkRange(int first, int num, int size) {
	CHECK(first >= 0 && first < size, OutOfRange, std::to_string(first));
	CHECK(num >= 0 && first + num <= size, OutOfRange, std::to_string(num));
}

void fill(const std::vector<Obj*>& list, int first, int num, H* out, bool fewer) {
	if (fewer) num = std::min<int>(num, list.size() - first);  // the slots past the end stay zero
	checkRange(first, num, list.size());
	std::copy(list.begin() + first, list.begin() + first + num, out);
}

std::vector<Obj*> ofSub(const std::vector<Obj*>& list, int sub) {
	std::vector<Obj*> out;
	for (Obj* o : list)
		if (o->sub == sub) out.push_back(o);
	return out;
}

void report(Progress cb, void* ctx) {
	if (!cb) return;
	for (int p : {0, 50, 100}) CHECK(cb(ctx, 0, p) != 0, Aborted);
}

// --- the text form: names and strings as <length>:<bytes>, numbers as text -------------------

static void token(std::ostream& out, const std::string& s) {
	out << s.size() << ':' << s;
}

static void collect(Obj* o, std::set<Obj*>& live) {
	live.insert(o);
	for (auto& it : o->lists)
		for (Obj* c : it.second) collect(c, live);
}

// References to objects no longer in the tree (deleted since) are left out.
static void write(std::ostream& out, Obj* o, const std::set<Obj*>& live) {
	out << "o " << o->kind << ' ' << o->sub << ' ' << o->id << '\n';
	out.precision(17);
	for (auto& it : o->nums) {
		out << "n ";
		token(out, it.first);
		out << ' ' << it.second.size();
		for (double v : it.second) out << ' ' << v;
		out << '\n';
	}
	for (auto& it : o->strs) {
		out << "s ";
		token(out, it.first);
		out << ' ';
		token(out, it.second);
		out << '\n';
	}
	for (auto& it : o->refs) {
		out << "r ";
		token(out, it.first);
		out << ' ' << std::count_if(it.second.begin(), it.second.end(), [&](Obj* r) { return live.count(r); });
		for (Obj* r : it.second)
			if (live.count(r)) out << ' ' << r->id;
		out << '\n';
	}
	for (auto& it : o->lists) {
		out << "l ";
		token(out, it.first);
		out << ' ' << it.second.size() << '\n';
		for (Obj* c : it.second) write(out, c, live);
	}
	out << "e\n";
}

std::string writeDoc(Doc* d) {
	std::ostringstream out;
	out << "PLS-STANDIN 1\n";
	std::set<Obj*> live;
	collect(d, live);
	write(out, d, live);
	return out.str();
}

static std::string token(std::istream& in) {
	size_t n = 0;
	char colon = 0;
	in >> n >> std::noskipws >> colon >> std::skipws;
	CHECK(in && colon == ':', WrongFormat);
	std::string s(n, '\0');
	in.read(&s[0], n);
	CHECK(in, WrongFormat);
	return s;
}

struct Reader {
	std::istream& in;
	std::map<long, Obj*> ids;
	std::vector<std::pair<std::vector<Obj*>*, std::vector<long>>> pending;

	void body(Obj* o) {
		ids[o->id] = o;
		std::string tag;
		while (in >> tag && tag != "e") {
			std::string name = token(in);
			size_t n = 0;
			if (tag == "n") {
				in >> n;
				std::vector<double>& v = o->nums[name];
				v.resize(n);
				for (double& x : v) in >> x;
			} else if (tag == "s") {
				in.get();
				o->strs[name] = token(in);
			} else if (tag == "r") {
				in >> n;
				std::vector<long> refIds(n);
				for (long& x : refIds) in >> x;
				pending.push_back({&o->refs[name], refIds});
			} else if (tag == "l") {
				in >> n;
				for (size_t i = 0; i < n; ++i) {
					int kind = 0, sub = 0;
					in >> tag >> kind >> sub;
					CHECK(in && tag == "o", WrongFormat);
					Obj* c = o->add(name, new Obj(kind, sub));
					in >> c->id;
					body(c);
				}
			} else {
				FAIL(WrongFormat, tag);
			}
			CHECK(in, WrongFormat);
		}
		CHECK(in, WrongFormat);
	}
};

void readDoc(Doc* d, const std::string& text) {
	std::istringstream in(text);
	std::string magic, tag;
	int version = 0, kind = 0;
	in >> magic >> version >> tag >> kind >> d->sub >> d->id;
	CHECK(in && magic == "PLS-STANDIN" && version == 1 && tag == "o" && kind == K_DOC, WrongFormat);
	d->nums.clear();
	d->strs.clear();
	d->lists.clear();
	d->refs.clear();
	Reader r{in};
	r.body(d);
	for (auto& p : r.pending)
		for (long id : p.second) {
			CHECK(r.ids.count(id), WrongFormat, std::to_string(id));
			p.first->push_back(r.ids[id]);
		}
	for (auto& it : r.ids) d->nextId = std::max(d->nextId, it.first + 1);
}

// --- copies into another document: the tree first, then its references; what they reach that the
// source document owns (fonts, bitmaps, destinations, actions) comes along, other pages do not ---

static Obj* copyTree(Obj* o, Doc* to, std::map<Obj*, Obj*>& done) {
	Obj* c = new Obj(o->kind, o->sub);
	c->nums = o->nums;
	c->strs = o->strs;
	c->id = to->nextId++;
	done[o] = c;
	for (auto& it : o->lists)
		for (Obj* child : it.second) c->add(it.first, copyTree(child, to, done));
	return c;
}

static void fixRefs(Obj* o, Doc* to, std::map<Obj*, Obj*>& done) {
	Obj* c = done[o];
	for (auto& it : o->refs)
		for (Obj* t : it.second) {
			Obj* m = nullptr;
			if (done.count(t)) m = done[t];
			else if (docOf(t) == to) m = t;
			else if (t->parent && t->parent->kind == K_DOC && t->kind != K_PAGE) {
				std::string list;
				for (auto& l : t->parent->lists)
					if (std::find(l.second.begin(), l.second.end(), t) != l.second.end()) list = l.first;
				m = to->add(list, clone(t, to, done));
			}
			if (m) c->refs[it.first].push_back(m);
		}
	for (auto& it : o->lists)
		for (Obj* child : it.second) fixRefs(child, to, done);
}

Obj* clone(Obj* o, Doc* to, std::map<Obj*, Obj*>& done) {
	Obj* c = copyTree(o, to, done);
	fixRefs(o, to, done);
	return c;
}

// --- handles, strings, memory, errors --------------------------------------------------------

extern "C" H PLSCloseHandle(H h) {
	Handle* p = (Handle*)h;
	if (p && p->tag != T_OBJ) delete p;
	return nullptr;
}

static Str* asStr(H h) {
	CHECK(h && ((Handle*)h)->tag == T_STR, WrongParam, "handle");
	return (Str*)h;
}

static Mem* asMem(H h) {
	CHECK(h && ((Handle*)h)->tag == T_MEM, WrongParam, "handle");
	return (Mem*)h;
}

static Err::Entry& entry(H h, int no) {
	CHECK(h && ((Handle*)h)->tag == T_ERR, WrongParam, "handle");
	Err* e = (Err*)h;
	CHECK(no >= 0 && no < (int)e->entries.size(), OutOfRange, std::to_string(no));
	return e->entries[no];
}

API(PLSStrGetLen, (H h, int32_t* num), *num = asStr(h)->s.size();)
API(PLSStrGetChars, (H h, H* data), *data = (H)asStr(h)->s.c_str();)
API(PLSMemGetLen, (H h, int32_t* num), *num = asMem(h)->bytes.size();)
API(PLSMemGetBytes, (H h, H* data), memcpy(*data, asMem(h)->bytes.data(), asMem(h)->bytes.size());)

static std::string describe(const Err::Entry& e) {
	std::string s = e.func + " (line " + std::to_string(e.line) + "): error " + std::to_string(e.code);
	for (auto& d : e.data) s += " \"" + d + "\"";
	return s;
}

API(PLSErrGetDesc, (H h, int16_t singleLine, H* desc),
	std::string s;
	for (int i = 0; i < (int)((Err*)h)->entries.size(); ++i) s += (i ? (singleLine ? "; " : "\n") : "") + describe(entry(h, i));
	*desc = str(s);)
API(PLSErrGetNumOfEntries, (H h, int32_t* num), entry(h, 0); *num = ((Err*)h)->entries.size();)
API(PLSErrGetCode, (H h, int32_t no, int32_t* code), *code = entry(h, no).code;)
API(PLSErrGetFunc, (H h, int32_t no, H* func), *func = str(entry(h, no).func);)
API(PLSErrGetLineNo, (H h, int32_t no, int32_t* line), *line = entry(h, no).line;)
API(PLSErrGetData, (H h, int32_t no, int32_t dataNo, H* data),
	std::vector<std::string>& d = entry(h, no).data;
	CHECK(dataNo >= 0 && dataNo < (int)d.size(), OutOfRange, std::to_string(dataNo));
	*data = str(d[dataNo]);)

// --- documents: create, open, save, metadata -------------------------------------------------

static std::string newId() {
	static std::mt19937 gen(std::random_device{}());
	std::string id(16, '\0');
	for (char& c : id) c = (char)(gen() & 0xFF);
	return id;
}

static Doc* doc(H h) {
	return (Doc*)at(h, K_DOC);
}

API(PLSDocCreate, (const char16_t* creator, int32_t maxNumOfSnapshots, int16_t textBlocksEnabled, H* handle),
	Doc* d = new Doc();
	d->maxSnapshots = maxNumOfSnapshots;
	d->strs["creator"] = utf8(creator);
	d->strs["id0"] = d->strs["id1"] = newId();
	*handle = d;)

// Opens the text form; an encrypted document needs its owner password (all permissions) or its
// user password (the permissions it was given).
static void open(const std::string& text, int16_t asReadOnly, const char16_t* password, int32_t maxNumOfSnapshots,
              H* handle, Progress callback, H context) {
	report(callback, context);
	Doc* d = new Doc();
	try {
		readDoc(d, text);
		if (d->num("encrypted")) {
			std::string pw = utf8(password);
			if (pw == d->strs["owner"]) d->openPerm = 0xFF;
			else CHECK(pw == d->strs["user"], WrongPassword);
		}
	} catch (...) {
		delete d;
		throw;
	}
	d->maxSnapshots = maxNumOfSnapshots;
	d->readOnly = asReadOnly;
	*handle = d;
}

API(PLSDocOpenFromFile, (const char16_t* inFilePath, int16_t asReadOnly, int32_t maxNumOfSnapshots, int16_t textBlocksEnabled,
                         const char16_t* password, H* handle, Progress callback, H context),
	std::string path = utf8(inFilePath);
	open(readFile(path), asReadOnly, password, maxNumOfSnapshots, handle, callback, context);
	((Doc*)*handle)->path = path;)
API(PLSDocOpenFromMemory, (uint8_t* memory, int32_t memoryLength, int16_t asReadOnly, int32_t maxNumOfSnapshots,
                           int16_t textBlocksEnabled, const char16_t* password, H* handle, Progress callback, H context),
	CHECK(memory && memoryLength >= 0, WrongParam, "memory");
	open(std::string((const char*)memory, memoryLength), asReadOnly, password, maxNumOfSnapshots, handle, callback, context);)

static std::string save(Doc* d, Progress callback, H context) {
	report(callback, context);
	d->strs["id1"] = newId();
	d->modified = false;
	return writeDoc(d);
}

static void saveTo(Doc* d, const std::string& path, Progress callback, H context) {
	std::string text = save(d, callback, context);
	std::ofstream out(path, std::ios::binary);
	out << text;
	CHECK(out, FileSave, path);
	d->path = path;
}

API(PLSDocSave, (H handle, Progress callback, H context),
	CHECK(!doc(handle)->readOnly, FileReadOnly, "path");
	CHECK(!doc(handle)->path.empty(), FileSave, "path");
	saveTo(doc(handle), doc(handle)->path, callback, context);)
API(PLSDocSaveToFile, (H handle, const char16_t* outFilePath, Progress callback, H context),
	saveTo(doc(handle), utf8(outFilePath), callback, context);)
API(PLSDocSaveToMemory, (H handle, H* outMemory, Progress callback, H context),
	*outMemory = mem(save(doc(handle), callback, context));)
API(PLSDocIsModified, (H handle, int32_t* b), *b = doc(handle)->modified;)
API(PLSDocGetID, (H handle, uint8_t* original, uint8_t* current),
	memcpy(original, doc(handle)->strs["id0"].data(), 16);
	memcpy(current, doc(handle)->strs["id1"].data(), 16);)

STR_PROP(PLSDocGetTitle, PLSDocSetTitle, K_DOC, "title")
STR_PROP(PLSDocGetAuthor, PLSDocSetAuthor, K_DOC, "author")
STR_PROP(PLSDocGetSubject, PLSDocSetSubject, K_DOC, "subject")
STR_PROP(PLSDocGetKeywords, PLSDocSetKeywords, K_DOC, "keywords")
STR_GET(PLSDocGetCreator, K_DOC, "creator")

// --- rendering: the arguments are checked and a blank (white) bitmap of the size asked comes back

H bitmap(int width, int height, int colorModel, double x1, double y1, double x2, double y2) {
	CHECK(width > 0, WrongParam, "bitmapWidth");
	CHECK(height > 0, WrongParam, "bitmapHeight");
	// Bytes a pixel for Bitonal, GrayScale, RGBColor, RGBTrans, RGBAColor and XMYK (mapColorModel).
	static const int bytes[] = {0, 1, 3, 4, 4, 4};
	CHECK(colorModel >= 0 && colorModel < 6, WrongParam, "colorModel");
	CHECK(x1 != x2 && y1 != y2, WrongParam, "bitmapRect");
	Bmp* b = new Bmp();
	b->width = width;
	b->height = height;
	int stride = colorModel == 0 ? (width + 7) / 8 : width * bytes[colorModel];
	b->pixels.assign((size_t)stride * height, '\xFF');
	return b;
}
