// Stand-in of the native library: UShortCollection, a native vector of unsigned shorts that a
// wrapper fills and reads by index.
#include "swig.hpp"

API(std, void*, new_UShortCollection, (), { return new std::vector<unsigned short>(); })
DELETE_PLAIN(std, UShortCollection, std::vector<unsigned short>)
API(std, unsigned, UShortCollection_size, (void* v), { return ref<std::vector<unsigned short>>(v).size(); })
API(std, unsigned short, UShortCollection_getitem, (void* v, int i), { return ref<std::vector<unsigned short>>(v).at(i); })
API(std, void, UShortCollection_setitem, (void* v, int i, unsigned short x), { ref<std::vector<unsigned short>>(v).at(i) = x; })
API(std, void, UShortCollection_Add, (void* v, unsigned short x), { ref<std::vector<unsigned short>>(v).push_back(x); })
