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
  void setBytes(const ByteVector& b);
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
