// Stand-in of the native library: the keys (bytes of a fixed or free length, written and read in
// hex) and the key storages, serialized through XmlSerializable.
#pragma once
#include "xml.hpp"

class KeyStorage;
// The key storage that a key's node names (an IKSStorage, iks.cpp), null when it names none.
std::shared_ptr<KeyStorage> keyStorageIn(xmlNodePtr keyNode);

class Key : public XmlSerializable {
 public:
  ByteVector bytes;
  std::shared_ptr<KeyStorage> storage;  // where the key is kept: null is this computer's memory
  std::string text;  // what getData hands out, valid until the next call

  // expected: the key's length in bytes, 0 for any length.
  explicit Key(size_t expected = 0) : bytes(expected), expected(expected) {}
  virtual unsigned getLength() { return bytes.size(); }
  virtual void setBytes(const ByteVector& b);
  // The bytes in hex, spaces between them allowed; a wrong length or a non-hex digit is refused.
  void fromString(const std::string& s);
  std::string toString() const;
  const char* getData() { text = toString(); return text.c_str(); }

  void serialize(xmlNodePtr parent) override { serializeFields(addChild(parent, getDefaultXmlNodeName())); }
  void unSerialize(xmlNodePtr node) override { unSerializeFields(node); }
  virtual void serializeFields(xmlNodePtr node);
  virtual void unSerializeFields(xmlNodePtr node) { fromString(childText(node, "Data")); storage = keyStorageIn(node); }

 protected:
  size_t expected;
};

class KeyStorage : public XmlSerializable {
 public:
  virtual int getType() = 0;
};

// A key class of a fixed length and XML node name.
#define FIXED_KEY(Name, length) \
  class Name : public Key { \
   public: \
    Name() : Key(length) {} \
    std::string getDefaultXmlNodeName() override { return #Name; } \
  };
FIXED_KEY(AES128Key, 16)
FIXED_KEY(TripleDESKey, 16)
FIXED_KEY(HMAC1Key, 10)
FIXED_KEY(MifareKey, 6)
FIXED_KEY(BinaryFieldValue, 0)
// A key that also has a type (the cipher it is for), whose name it writes in XML.
template <class Self> class TypedKey : public Key {
 public:
  int type = 0;
  using Key::Key;
  static std::string typeStr(int t) {
    for (auto& [value, name, length] : Self::types) if (value == t) return name;
    throw std::invalid_argument("unknown key type " + std::to_string(t));
  }
  static int typeOf(const std::string& s) {
    for (auto& [value, name, length] : Self::types) if (name == s) return value;
    throw std::invalid_argument("unknown key type " + s);
  }
  // A new type keeps the key's bytes, cut or filled with zeros to the type's length.
  virtual void setKeyType(int t) {
    typeStr(t);
    for (auto& [value, name, length] : Self::types) if (value == t) { expected = length; bytes.resize(length); }
    type = t;
  }
  bool isEqual(void* other) { return other && equal(obj<Self>(other)); }
  virtual bool equal(Self& o) { return type == o.type && bytes == o.bytes; }
  void serializeFields(xmlNodePtr node) override { addChild(node, "KeyType", typeStr(type)); Key::serializeFields(node); }
  void unSerializeFields(xmlNodePtr node) override { setKeyType(typeOf(childText(node, "KeyType"))); Key::unSerializeFields(node); }
};

struct KeyTypeInfo { int value; std::string name; size_t length; };

class DESFireKey : public TypedKey<DESFireKey> {
 public:
  static inline const KeyTypeInfo types[] = {{0x00, "DES", 16}, {0x40, "3K3DES", 24}, {0x80, "AES", 16}};
  unsigned char version = 0;
  DESFireKey() : TypedKey(16) {}
  // The key takes the length of its data where a DESFire key type has it: 8 or 16 bytes for DES,
  // 24 for 3K3DES, 16 for AES. A single DES key of 8 bytes stays so when its type is set to DES.
  void setBytes(const ByteVector& b) override {
    if (b.size() != 8 && b.size() != 16 && b.size() != 24) throw std::invalid_argument("a DESFire key has 8, 16 or 24 bytes, not " + std::to_string(b.size()));
    bytes = b;
  }
  void setKeyType(int t) override { if (t == 0 && bytes.size() == 8) type = t; else TypedKey::setKeyType(t); }
  std::string getDefaultXmlNodeName() override { return "DESFireKey"; }
  bool equal(DESFireKey& o) override { return version == o.version && TypedKey::equal(o); }
  void serializeFields(xmlNodePtr node) override { TypedKey::serializeFields(node); addChild(node, "KeyVersion", std::to_string(version)); }
  void unSerializeFields(xmlNodePtr node) override {
    TypedKey::unSerializeFields(node);
    unsigned long long v = childNumber(node, "KeyVersion");
    if (v > 255) throw std::invalid_argument("key version out of range");
    version = v;
  }
};
