// Stand-in of the native library: the std types module (vectors, the list of byte vectors and
// the pair of byte vectors).
#include <algorithm>
#include <list>
#include "swig.hpp"

// A native vector that a wrapper fills and reads by index.
#define VECTOR(mod, Name, T) \
  API(mod, void*, new_##Name, (), { return new std::vector<T>(); }) \
  DELETE_PLAIN(mod, Name, std::vector<T>) \
  API(mod, unsigned, Name##_size, (void* v), { return ref<std::vector<T>>(v).size(); }) \
  API(mod, T, Name##_getitem, (void* v, int i), { return ref<std::vector<T>>(v).at(i); }) \
  API(mod, void, Name##_setitem, (void* v, int i, T x), { ref<std::vector<T>>(v).at(i) = x; }) \
  API(mod, void, Name##_Add, (void* v, T x), { ref<std::vector<T>>(v).push_back(x); })

VECTOR(std, ByteVector, unsigned char)
VECTOR(std, UIntCollection, unsigned)

typedef std::list<ByteVector> ByteVectorList;
typedef ByteVectorList::iterator Iter;
static void* iterOrNull(ByteVectorList& l, Iter it) { return it == l.end() ? nullptr : new Iter(it); }

NEW_PLAIN(std, ByteVectorList, new_ByteVectorList)
DELETE_PLAIN(std, ByteVectorList, ByteVectorList)
API(std, void, ByteVectorList_push_front, (void* l, void* x), { ref<ByteVectorList>(l).push_front(ref<ByteVector>(x)); })
API(std, void, ByteVectorList_push_back, (void* l, void* x), { ref<ByteVectorList>(l).push_back(ref<ByteVector>(x)); })
API(std, void, ByteVectorList_RemoveFirst, (void* l), { if (!ref<ByteVectorList>(l).empty()) ref<ByteVectorList>(l).pop_front(); })
API(std, void, ByteVectorList_RemoveLast, (void* l), { if (!ref<ByteVectorList>(l).empty()) ref<ByteVectorList>(l).pop_back(); })
API(std, unsigned, ByteVectorList_size, (void* l), { return ref<ByteVectorList>(l).size(); })
API(std, void, ByteVectorList_Clear, (void* l), { ref<ByteVectorList>(l).clear(); })
API(std, void*, ByteVectorList_getItem, (void* l, void* it), { return &*ref<Iter>(it); })
API(std, void, ByteVectorList_setItem, (void* l, void* it, void* x), { *ref<Iter>(it) = ref<ByteVector>(x); })
API(std, void*, ByteVectorList_getFirstIter, (void* l), { auto& list = ref<ByteVectorList>(l); return iterOrNull(list, list.begin()); })
API(std, void*, ByteVectorList_getLastIter, (void* l), {
  auto& list = ref<ByteVectorList>(l);
  return list.empty() ? nullptr : new Iter(std::prev(list.end()));
})
API(std, void*, ByteVectorList_getNextIter, (void* l, void* it), { return iterOrNull(ref<ByteVectorList>(l), std::next(ref<Iter>(it))); })
API(std, void*, ByteVectorList_getPrevIter, (void* l, void* it), {
  Iter i = ref<Iter>(it);
  return i == ref<ByteVectorList>(l).begin() ? nullptr : new Iter(std::prev(i));
})
API(std, void*, ByteVectorList_insertNode, (void* l, void* it, void* x), { return new Iter(ref<ByteVectorList>(l).insert(ref<Iter>(it), ref<ByteVector>(x))); })
API(std, void*, ByteVectorList_find, (void* l, void* x), {
  auto& list = ref<ByteVectorList>(l);
  return iterOrNull(list, std::find(list.begin(), list.end(), ref<ByteVector>(x)));
})
API(std, void, ByteVectorList_eraseIter, (void* l, void* it), { ref<ByteVectorList>(l).erase(ref<Iter>(it)); })
API(std, void, ByteVectorList_deleteIter, (void* l, void* it), { delete static_cast<Iter*>(it); })
API(std, unsigned, ByteVectorList_equals, (void* l, void* a, void* b), { return ref<Iter>(a) == ref<Iter>(b); })
API(std, unsigned, ByteVectorList_Contains, (void* l, void* x), {
  auto& list = ref<ByteVectorList>(l);
  return std::find(list.begin(), list.end(), ref<ByteVector>(x)) != list.end();
})

typedef std::pair<ByteVector, ByteVector> PairByteVectorByteVector;
NEW_PLAIN(std, PairByteVectorByteVector, new_PairByteVectorByteVector__SWIG_0)
API(std, void*, new_PairByteVectorByteVector__SWIG_1, (void* t, void* u), { return new PairByteVectorByteVector(ref<ByteVector>(t), ref<ByteVector>(u)); })
API(std, void*, new_PairByteVectorByteVector__SWIG_2, (void* p), { return new PairByteVectorByteVector(ref<PairByteVectorByteVector>(p)); })
DELETE_PLAIN(std, PairByteVectorByteVector, PairByteVectorByteVector)
API(std, void, PairByteVectorByteVector_first_set, (void* p, void* x), { ref<PairByteVectorByteVector>(p).first = ref<ByteVector>(x); })
API(std, void*, PairByteVectorByteVector_first_get, (void* p), { return &ref<PairByteVectorByteVector>(p).first; })
API(std, void, PairByteVectorByteVector_second_set, (void* p, void* x), { ref<PairByteVectorByteVector>(p).second = ref<ByteVector>(x); })
API(std, void*, PairByteVectorByteVector_second_get, (void* p), { return &ref<PairByteVectorByteVector>(p).second; })
