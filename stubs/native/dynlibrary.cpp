// Stand-in of the native library: IDynLibrary, a shared library opened with dlopen and whose
// symbols are looked up with dlsym. Nothing in the wrappers hands out an instance.
#include <dlfcn.h>
#include "swig.hpp"

class IDynLibrary {
 public:
  std::string name;
  void* handle;
  explicit IDynLibrary(const std::string& n) : name(n), handle(dlopen(n.c_str(), RTLD_NOW)) {
    if (!handle) throw std::runtime_error("cannot open " + n + ": " + dlerror());
  }
  ~IDynLibrary() { dlclose(handle); }
  void* getSymbol(const std::string& symbol) {
    dlerror();
    void* p = dlsym(handle, symbol.c_str());
    if (const char* e = dlerror()) throw std::invalid_argument("no symbol " + symbol + " in " + name + ": " + e);
    return p;
  }
  bool hasSymbol(const std::string& symbol) { dlerror(); dlsym(handle, symbol.c_str()); return !dlerror(); }
};

DELETE_PLAIN(library, IDynLibrary, IDynLibrary)
API(library, char*, IDynLibrary_getName, (void* p), { return returnString(ref<IDynLibrary>(p).name); })
API(library, void*, IDynLibrary_getSymbol, (void* p, const char* s), { return ref<IDynLibrary>(p).getSymbol(str(s)); })
API(library, unsigned, IDynLibrary_hasSymbol, (void* p, const char* s), { return ref<IDynLibrary>(p).hasSymbol(str(s)); })
