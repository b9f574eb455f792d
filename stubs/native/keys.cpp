// Stand-in of the native library: the keys (AES128Key, TripleDESKey, HMAC1Key, MifareKey,
// BinaryFieldValue, SeosKey, DESFireKey) and ComputerMemoryKeyStorage. Keys are built from their
// hex string or their bytes, read back in hex, compared and serialized to XML.
#include <cstring>
#include "bits.hpp"
#include "keys.hpp"

void Key::setBytes(const ByteVector& b) {
  if (expected && b.size() != expected)
    throw std::invalid_argument("a key of " + std::to_string(expected) + " bytes is expected, not " + std::to_string(b.size()));
  bytes = b;
}

void Key::fromString(const std::string& s) {
  std::string digits;
  for (char c : s) if (c != ' ') digits += c;
  setBytes(fromHex(digits));
}

std::string Key::toString() const {
  std::string s;
  char buf[4];
  for (size_t i = 0; i < bytes.size(); ++i) { snprintf(buf, sizeof buf, i ? " %02X" : "%02X", bytes[i]); s += buf; }
  return s;
}

void Key::serializeFields(xmlNodePtr node) {
  addChild(node, "Data", toString());
  if (storage) storage->serialize(node);
}

class SeosKey : public TypedKey<SeosKey> {
 public:
  static inline const KeyTypeInfo types[] = {{0, "2K3DES", 16}, {1, "AES", 16}};
  SeosKey() : TypedKey(16) {}
  std::string getDefaultXmlNodeName() override { return "SeosKey"; }
};

class ComputerMemoryKeyStorage : public KeyStorage {
 public:
  int getType() override { return 0; }
  std::string getDefaultXmlNodeName() override { return "ComputerMemoryKeyStorage"; }
  void serialize(xmlNodePtr parent) override { addChild(parent, getDefaultXmlNodeName()); }
  void unSerialize(xmlNodePtr node) override {}
};

template <class K> void* newKey(const ByteVector* b, const char* s) {
  auto k = std::make_shared<K>();
  if (b) k->setBytes(*b);
  if (s) k->fromString(s);
  return hold(k);
}
static ByteVector memory(void* buf, unsigned len) {
  if (!buf && len) throw std::invalid_argument("null buffer");
  return len ? ByteVector(static_cast<unsigned char*>(buf), static_cast<unsigned char*>(buf) + len) : ByteVector();
}
static xmlNodePtr node(void* n) {
  if (!n) throw std::invalid_argument("null XML node");
  return static_cast<xmlNodePtr>(n);
}

UPCAST(core, Key, XmlSerializable)
DELETE_SHARED(core, Key)
API(core, unsigned, Key_getLength, (void* p), { return obj<Key>(p).getLength(); })
API(core, const char*, Key_getData, (void* p), { return obj<Key>(p).getData(); })

// The members of a key class, one line each.
#define KEY_COMMON(mod, Name) \
  UPCAST(mod, Name, Key) \
  DELETE_SHARED(mod, Name) \
  API(mod, void*, new_##Name##__SWIG_0, (), { return newKey<Name>(nullptr, nullptr); }) \
  API(mod, void*, new_##Name##__SWIG_1, (const char* s), { return newKey<Name>(nullptr, s ? s : ""); })
#define KEY_XML(mod, Name, serialize1, unSerialize1) \
  API(mod, unsigned, Name##_getLength, (void* p), { return obj<Name>(p).getLength(); }) \
  API(mod, const char*, Name##_getData, (void* p), { return obj<Name>(p).getData(); }) \
  API(mod, void, serialize1, (void* p, void* parent), { obj<Name>(p).serialize(node(parent)); }) \
  API(mod, void, unSerialize1, (void* p, void* n), { obj<Name>(p).unSerialize(node(n)); }) \
  API(mod, char*, Name##_getDefaultXmlNodeName, (void* p), { return returnString(obj<Name>(p).getDefaultXmlNodeName()); })
#define XML_STRING(mod, Name) \
  API(mod, char*, Name##_serialize__SWIG_0_0, (void* p), { return returnString(obj<Name>(p).XmlSerializable::serialize()); }) \
  API(mod, void, Name##_unSerialize__SWIG_0_0, (void* p, const char* xml, const char* root), { obj<Name>(p).XmlSerializable::unSerialize(str(xml), str(root)); })

KEY_COMMON(core, AES128Key)
API(core, void*, new_AES128Key__SWIG_2, (void* buf, unsigned len), { ByteVector b = memory(buf, len); return newKey<AES128Key>(&b, nullptr); })
API(core, void*, new_AES128Key__SWIG_3, (void* b), { return newKey<AES128Key>(&ref<ByteVector>(b), nullptr); })
API(core, void, AES128Key_fromBytes, (void* p, void* b), { obj<AES128Key>(p).setBytes(ref<ByteVector>(b)); })
KEY_XML(core, AES128Key, AES128Key_serialize__SWIG_1, AES128Key_unSerialize__SWIG_1)
XML_STRING(core, AES128Key)

KEY_COMMON(core, TripleDESKey)
API(core, void*, new_TripleDESKey__SWIG_2, (void* b), { return newKey<TripleDESKey>(&ref<ByteVector>(b), nullptr); })
KEY_COMMON(core, HMAC1Key)
API(core, void*, new_HMAC1Key__SWIG_2, (void* b), { return newKey<HMAC1Key>(&ref<ByteVector>(b), nullptr); })
KEY_COMMON(card, MifareKey)
API(card, void*, new_MifareKey__SWIG_2, (void* b), { return newKey<MifareKey>(&ref<ByteVector>(b), nullptr); })

KEY_COMMON(data, BinaryFieldValue)
API(data, void*, new_BinaryFieldValue__SWIG_2, (void* b), { return newKey<BinaryFieldValue>(&ref<ByteVector>(b), nullptr); })
KEY_XML(data, BinaryFieldValue, BinaryFieldValue_serialize, BinaryFieldValue_unSerialize)

// The members of a typed key class.
#define TYPED_KEY(Name) \
  KEY_COMMON(card, Name) \
  API(card, void*, new_##Name##__SWIG_2, (void* buf, unsigned len), { ByteVector b = memory(buf, len); return newKey<Name>(&b, nullptr); }) \
  API(card, void, Name##_setKeyType, (void* p, int t), { obj<Name>(p).setKeyType(t); }) \
  API(card, int, Name##_getKeyType, (void* p), { return obj<Name>(p).type; }) \
  API(card, unsigned, Name##_IsEqual, (void* p, void* o), { return obj<Name>(p).isEqual(o); }) \
  API(card, unsigned, Name##_IsDifferent, (void* p, void* o), { return !obj<Name>(p).isEqual(o); }) \
  API(card, char*, Name##_##Name##TypeStr, (int t), { return returnString(Name::typeStr(t)); })

TYPED_KEY(SeosKey)
KEY_XML(card, SeosKey, SeosKey_serialize, SeosKey_unSerialize)
TYPED_KEY(DESFireKey)
KEY_XML(card, DESFireKey, DESFireKey_serialize__SWIG_1, DESFireKey_unSerialize__SWIG_1)
XML_STRING(card, DESFireKey)
API(card, void, DESFireKey_setKeyVersion, (void* p, unsigned char v), { obj<DESFireKey>(p).version = v; })
API(card, unsigned char, DESFireKey_getKeyVersion, (void* p), { return obj<DESFireKey>(p).version; })

UPCAST(core, KeyStorage, XmlSerializable)
DELETE_SHARED(core, KeyStorage)
API(core, int, KeyStorage_getType, (void* p), { return obj<KeyStorage>(p).getType(); })
UPCAST(core, ComputerMemoryKeyStorage, KeyStorage)
DELETE_SHARED(core, ComputerMemoryKeyStorage)
NEW_SHARED(core, ComputerMemoryKeyStorage, new_ComputerMemoryKeyStorage)
API(core, int, ComputerMemoryKeyStorage_getType, (void* p), { return obj<ComputerMemoryKeyStorage>(p).getType(); })
API(core, void, ComputerMemoryKeyStorage_serialize__SWIG_1, (void* p, void* parent), { obj<ComputerMemoryKeyStorage>(p).serialize(node(parent)); })
API(core, void, ComputerMemoryKeyStorage_unSerialize__SWIG_1, (void* p, void* n), { obj<ComputerMemoryKeyStorage>(p).unSerialize(node(n)); })
API(core, char*, ComputerMemoryKeyStorage_getDefaultXmlNodeName, (void* p), { return returnString(obj<ComputerMemoryKeyStorage>(p).getDefaultXmlNodeName()); })
XML_STRING(core, ComputerMemoryKeyStorage)
