// Stand-in of the native library: StorageCardService's read and write (core.hpp), which every
// card's storage service overrides.
#include "core.hpp"

static Location* locationOf(void* l) { return l ? &obj<Location>(l) : nullptr; }
static AccessInfo* accessInfoOf(void* a) { return a ? &obj<AccessInfo>(a) : nullptr; }
API(card, void*, StorageCardService_readData, (void* p, void* l, void* a, unsigned length, int behavior), {
  return new ByteVector(obj<StorageCardService>(p).readData(locationOf(l), accessInfoOf(a), length, behavior)); })
API(card, void, StorageCardService_writeData, (void* p, void* l, void* a, void* aw, void* d, int behavior), {
  obj<StorageCardService>(p).writeData(locationOf(l), accessInfoOf(a), accessInfoOf(aw), ref<ByteVector>(d), behavior); })
