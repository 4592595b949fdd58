// TEMPORARY stand-in pieces of the documents area, only so the content tests run in this branch;
// the documents area replaces them (delete this file when merging).
#include "pls.h"

API(PLSDocCreatePage, (H handle, int32_t beforePageNo, H* p),
	Obj* o = create(at(handle, K_DOC), "pages", K_PAGE, 0, beforePageNo - 1);
	o->nums["MediaBox"] = {0, 0, 612, 792};
	*p = o;)
API(PLSDocGetPages, (H handle, int32_t pageNo, int32_t numOfPages, H* handles),
	fill(at(handle, K_DOC)->lists["pages"], pageNo - 1, numOfPages, handles);)
API(PLSDocAddFontStandard, (H handle, int32_t font, H* pdfFont),
	*pdfFont = create(at(handle, K_DOC), "fonts", K_FONT);
	((Obj*)*pdfFont)->set("standard", font);)
API(PLSDocAddBitmapFromMemory, (H handle, int32_t encoded, uint8_t* memory, int32_t memoryLength, int32_t width, int32_t stride, int32_t height, int32_t colorModel, int32_t colorSpace, int32_t bpc, uint8_t* maskMemory, int32_t maskMemoryLength, int32_t maskWidth, int32_t maskStride, int32_t maskHeight, int32_t maskBPC, uint8_t* iccMemory, int32_t iccMemoryLength, H* pdfBitmap),
	Obj* o = create(at(handle, K_DOC), "bitmaps", K_BITMAP);
	o->strs["data"] = std::string((const char*)memory, memoryLength);
	*pdfBitmap = o;)
