// Plain stand-in for the native PDF engine that PDFLibrary calls (libPLS.so). It is not a PDF
// engine: it keeps each document as a tree of generic objects in memory, saves and opens its own
// plain text form of that tree (not PDF), and renders blank bitmaps of the size asked.
#pragma once
#include <cstdint>
#include <string>
#include <vector>
#include <map>

typedef void* H;
typedef int32_t (*Progress)(void* context, int32_t reserved, int32_t progress);

// Error numbers of PDFLibrary.Exception.Code.
enum Code { Aborted = 1014, OutOfRange = 3004, NotFound = 3006, WrongParam = 3008, WrongFormat = 3015,
            WrongPassword = 3026, FileOpen = 3037, FileSave = 3038, FileReadOnly = 3041 };

// What a handle points at; PLSCloseHandle frees all but objects of a document.
enum Tag { T_STR = 1, T_MEM, T_ERR, T_BMP, T_OBJ };
struct Handle {
	int tag;
	explicit Handle(int tag) : tag(tag) {}
	virtual ~Handle() {}
};

enum Kind { K_DOC = 1, K_PAGE, K_FONT, K_BITMAP, K_CONTENT, K_DEST, K_ACTION, K_ANNOT, K_FIELD };
// Subtypes of K_CONTENT, as ContentObject.mapType numbers them.
enum ContentType { C_TEXT = 0, C_SHAPE = 1, C_BITMAP = 2 };

// One generic object serves every kind: named numbers and number lists, named strings (UTF-8, or
// raw bytes), owned lists of objects and references to objects owned elsewhere in the document.
struct Obj : Handle {
	int kind, sub;
	long id = 0;
	Obj* parent = nullptr;
	std::map<std::string, std::vector<double>> nums;
	std::map<std::string, std::string> strs;
	std::map<std::string, std::vector<Obj*>> lists;
	std::map<std::string, std::vector<Obj*>> refs;
	Obj(int kind, int sub = 0) : Handle(T_OBJ), kind(kind), sub(sub) {}
	double num(const std::string& name, double def = 0) const;
	void set(const std::string& name, double v) { nums[name] = {v}; }
	Obj* ref(const std::string& name) const;
	void setRef(const std::string& name, Obj* o);
	Obj* add(const std::string& list, Obj* child, int pos = -1);  // owns child; pos -1 appends
	void remove();                                              // takes it out of its parent's list
	std::vector<Obj*>& siblings();                              // the parent's list holding it
};

// The root object, with what is not saved: snapshots, the file it came from, the modified flag
// the permissions of the password it was opened with (-1: those it holds) and whether it was
// opened read-only (not saved over its file).
struct Doc : Obj {
	std::vector<std::string> undo, redo;
	std::string path;
	bool modified = false;
	int maxSnapshots = 0;
	int openPerm = -1;
	bool readOnly = false;
	long nextId = 1;
	Doc() : Obj(K_DOC) {}
};

struct Str : Handle { std::u16string s; Str() : Handle(T_STR) {} };
struct Mem : Handle { std::string bytes; Mem() : Handle(T_MEM) {} };
struct Bmp : Handle { int width, height; std::string pixels; Bmp() : Handle(T_BMP) {} };
struct Err : Handle {
	struct Entry { int code; std::string func; int line; std::vector<std::string> data; };
	std::vector<Entry> entries;
	Err() : Handle(T_ERR) {}
};

// A failing check throws Fail; API turns it into an error handle named after the function.
struct Fail { int code; int line; std::vector<std::string> data; };
#define FAIL(code, ...) throw Fail{code, __LINE__, {__VA_ARGS__}}
#define CHECK(cond, code, ...) do { if (!(cond)) FAIL(code, __VA_ARGS__); } while (0)
H mkerr(const Fail& f, const char* func);
#define API(name, params, ...) extern "C" H name params { try { __VA_ARGS__ } \
	catch (Fail& f) { return mkerr(f, #name); } return nullptr; }

// Strings: UTF-16 in and out, UTF-8 inside.
std::string utf8(const char16_t* s);
std::u16string utf16(const std::string& s);
H str(const std::string& s);
H mem(const std::string& bytes);
H handles(const std::vector<Obj*>& list);
H ints(const std::vector<int>& list);
H doubles(const std::vector<double>& list);
std::string readFile(const std::string& path);     // fails with FileOpen

// Handles in: the object of that kind (0: any), or WrongParam naming the argument.
Obj* at(H h, int kind, const char* arg = "handle");
Obj* content(H h, int type, const char* arg = "handle");
Doc* docOf(Obj* o);
Obj* pageOf(Obj* o);
Obj* create(Obj* parent, const std::string& list, int kind, int sub = 0, int pos = -1);
void touch(Obj* o);                                 // marks its document modified
int index(Obj* o);                                  // position in its parent's list
void checkRange(int first, int num, int size);      // OutOfRange unless [first, first+num) fits
void fill(const std::vector<Obj*>& list, int first, int num, H* out, bool fewer = false);  // fewer: a count past the end fills what there is
std::vector<Obj*> ofSub(const std::vector<Obj*>& list, int sub);
void report(Progress cb, void* ctx);                // 0, 50, 100; a 0 answer fails with Aborted
H bitmap(int width, int height, int colorModel, double x1, double y1, double x2, double y2);

// The document's text form: Save, Open and the undo snapshots.
std::string writeDoc(Doc* d);
void readDoc(Doc* d, const std::string& text);      // fails with WrongFormat
Obj* clone(Obj* o, Doc* to, std::map<Obj*, Obj*>& done);

// Get/Set pairs on the generic object.
#define NUM_GET(Get, kind, name, T) API(Get, (H h, T* out), *out = (T)at(h, kind)->num(name);)
#define NUM_SET(Set, kind, name, T) API(Set, (H h, T v), at(h, kind)->set(name, v); touch(at(h, kind));)
#define NUM_PROP(Get, Set, kind, name, T) NUM_GET(Get, kind, name, T) NUM_SET(Set, kind, name, T)
#define STR_GET(Get, kind, name) API(Get, (H h, H* out), *out = str(at(h, kind)->strs[name]);)
#define STR_SET(Set, kind, name) API(Set, (H h, const char16_t* v), at(h, kind)->strs[name] = utf8(v); touch(at(h, kind));)
#define STR_PROP(Get, Set, kind, name) STR_GET(Get, kind, name) STR_SET(Set, kind, name)
#define RECT_PROP(Get, Set, kind, name) \
	API(Get, (H h, double* x1, double* y1, double* x2, double* y2), \
		std::vector<double> r = at(h, kind)->nums[name]; r.resize(4); *x1 = r[0]; *y1 = r[1]; *x2 = r[2]; *y2 = r[3];) \
	API(Set, (H h, double x1, double y1, double x2, double y2), at(h, kind)->nums[name] = {x1, y1, x2, y2}; touch(at(h, kind));)
#define RGB_PROP(Get, Set, kind, name) \
	API(Get, (H h, double* r, double* g, double* b), \
		std::vector<double> c = at(h, kind)->nums[name]; c.resize(3); *r = c[0]; *g = c[1]; *b = c[2];) \
	API(Set, (H h, double r, double g, double b), at(h, kind)->nums[name] = {r, g, b}; touch(at(h, kind));)
