// Stand-in of the native library: the keys (bytes of a fixed or free length, written and read in
// hex) and the key storages, serialized through XmlSerializable.
#pragma once
#include "xml.hpp"

class Key : public XmlSerializable {
 public:
  ByteVector bytes;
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
  virtual void serializeFields(xmlNodePtr node) { addChild(node, "Data", toString()); }
  virtual void unSerializeFields(xmlNodePtr node) { fromString(childText(node, "Data")); }

 protected:
  size_t expected;
};

// A new TripleDESKey (a 16-byte key), for the parts that hand one out.
std::shared_ptr<Key> newTripleDESKey();

class KeyStorage : public XmlSerializable {
 public:
  virtual int getType() = 0;
};
