// TEMPORARY (area-fields only, deleted at merge): the few documents/actions calls the field tests use.
#include "pls.h"

API(PLSDocCreatePage, (H handle, int32_t beforePageNo, H* p),
	Obj* d = at(handle, K_DOC);
	Obj* page = create(d, "pages", K_PAGE, 0, beforePageNo - 1);
	page->nums["MediaBox"] = {0, 0, 612, 792};
	*p = page;)
API(PLSDocGetPages, (H handle, int32_t pageNo, int32_t numOfPages, H* handles_),
	fill(at(handle, K_DOC)->lists["pages"], pageNo - 1, numOfPages, handles_);)
API(PLSDocAddFontStandard, (H handle, int32_t font, H* pdfFont),
	Obj* f = create(at(handle, K_DOC), "fonts", K_FONT);
	f->set("standard", font);
	*pdfFont = f;)
API(PLSDocCreateNamedAction, (H handle, const char16_t* name, H* action),
	Obj* a = create(at(handle, K_DOC), "pool", K_ACTION, 6);
	a->strs["name"] = utf8(name);
	*action = a;)
API(PLSActionGetType, (H handle, int32_t* type), *type = at(handle, K_ACTION)->sub;)
