// Stand-in of the native library: card number formats, their data fields, the number encodings and
// bit orders, computed for real, with the base AccessInfo and Location they refer to.
// A format is a list of fields placed at bit positions; its linear data is the value fields written
// at their positions, then the parity fields computed over theirs. Positions count from 0, the first
// bit of the first byte. Decoding refuses data whose parity, checksum or fixed value does not match.
#include <algorithm>
#include <openssl/rand.h>
#include "bits.hpp"
#include "core.hpp"

enum FormatType { FT_CUSTOM, FT_WIEGAND26, FT_WIEGAND34, FT_WIEGAND34FACILITY, FT_WIEGAND35, FT_WIEGAND37,
  FT_WIEGAND37FACILITY, FT_WIEGAND37FACILITY_RIGHTPARITY2, FT_DATACLOCK, FT_FASCN200BIT, FT_GETRONIK40BIT,
  FT_HIDHONEYWELL40BIT, FT_BARIUM_FERRITE_PCSC, FT_ASCII, FT_RAW };
enum ParityType { PT_NONE, PT_ODD, PT_EVEN };
enum DataFieldType { DFT_PARITY, DFT_NUMBER, DFT_BINARY };
enum EncodingType { ET_NOENCODING, ET_BIGENDIAN, ET_LITTLEENDIAN, ET_BINARY, ET_BCDNIBBLE, ET_BCDBYTE };

typedef std::vector<bool> Bits;
typedef std::vector<unsigned> Positions;
using std::make_shared;
using std::shared_ptr;
using std::string;

static Bits bitsOf(const ByteVector& v) { return BitsetStream::bitsOf(v, 0, ~0u); }
static ByteVector bytesOf(const Bits& b) { BitsetStream s; s.bits = b; return s.data(); }
static Bits& bits(void* p) { return ref<BitsetStream>(p).bits; }
static void* newStream(const Bits& b) { auto s = new BitsetStream(); s->bits = b; return s; }
static void put(Bits& b, unsigned pos, const Bits& v) {
  if (b.size() < pos + v.size()) b.resize(pos + v.size());
  std::copy(v.begin(), v.end(), b.begin() + pos);
}
static Bits cat(Bits a, const Bits& b) { a.insert(a.end(), b.begin(), b.end()); return a; }
// value as n bits, most significant first; refused when it does not fit.
static Bits toBits(uint64_t v, unsigned n) {
  if (n < 64 && (v >> n)) throw std::invalid_argument("the value " + std::to_string(v) + " does not fit in " + std::to_string(n) + " bits");
  Bits b(n);
  for (unsigned i = 0; i < n && i < 64; ++i) b[n - 1 - i] = (v >> i) & 1;
  return b;
}
static Positions range(unsigned from, unsigned to) { Positions p; for (unsigned i = from; i <= to; ++i) p.push_back(i); return p; }
static unsigned char parity(const Bits& b, int type, const Positions& positions) {
  unsigned ones = 0;
  for (unsigned p : positions) ones += slice(b, p, 1)[0];
  return type == PT_EVEN ? ones % 2 : type == PT_ODD ? !(ones % 2) : 0;
}
static xmlNodePtr node(void* n) { if (!n) throw std::invalid_argument("null XML node"); return static_cast<xmlNodePtr>(n); }
#define NAMED(nameStr, typeValue) \
  string getName() override { return nameStr; } \
  int getType() override { return typeValue; }
#define XMLNAME(Name) string getDefaultXmlNodeName() override { return #Name; }

// Number encodings: a value to the bits of a field of n bits, and back.
struct DataType {
  virtual ~DataType() {}
  virtual string getName() = 0;
  virtual int getType() = 0;
  virtual Bits convert(uint64_t v, unsigned n) = 0;
  virtual uint64_t revert(const Bits& b, unsigned n) = 0;
};
struct BinaryDataType : DataType {
  NAMED("Binary", ET_BINARY)
  Bits convert(uint64_t v, unsigned n) override { return toBits(v, n); }
  uint64_t revert(const Bits& b, unsigned n) override { return fromBits(slice(b, 0, n)); }
};
// Decimal digits of w bits each, right-aligned in the field (zeros in front).
struct BCDDataType : DataType {
  unsigned w;
  explicit BCDDataType(unsigned w) : w(w) {}
  Bits convert(uint64_t v, unsigned n) override {
    string digits = std::to_string(v);
    if (digits.size() > n / w) throw std::invalid_argument("the value " + digits + " has more than " + std::to_string(n / w) + " digits");
    Bits b(n - digits.size() * w);
    for (char d : digits) b = cat(b, toBits(d - '0', w));
    return b;
  }
  uint64_t revert(const Bits& b, unsigned n) override {
    uint64_t v = 0;
    for (unsigned pos = n % w; pos < n; pos += w) {
      uint64_t d = fromBits(slice(b, pos, w));
      if (d > 9) throw std::invalid_argument("not a BCD digit: " + std::to_string(d));
      v = v * 10 + d;
    }
    return v;
  }
};
struct BCDNibbleDataType : BCDDataType { BCDNibbleDataType() : BCDDataType(4) {} NAMED("BCD Nibble", ET_BCDNIBBLE) };
struct BCDByteDataType : BCDDataType { BCDByteDataType() : BCDDataType(8) {} NAMED("BCD Byte", ET_BCDBYTE) };

// Bit orders applied to the encoded bits. Little endian reverses the byte order of the value
// right-aligned in whole bytes; the partial byte, now last, keeps only its low bits.
struct DataRepresentation {
  virtual ~DataRepresentation() {}
  virtual string getName() = 0;
  virtual int getType() = 0;
  virtual Bits convertNumeric(const Bits& b) { return b; }
  virtual Bits convertBinary(const Bits& b) { return b; }
  virtual unsigned convertLength(unsigned n) { return n; }
  virtual Bits revertNumeric(const Bits& b) { return b; }
  virtual Bits revertBinary(const Bits& b) { return b; }
};
struct BigEndianDataRepresentation : DataRepresentation { NAMED("Big Endian", ET_BIGENDIAN) };
struct NoDataRepresentation : DataRepresentation { NAMED("No Encoding", ET_NOENCODING) };
static Bits reverseBytes(const Bits& b) {
  Bits r;
  for (unsigned i = b.size(); i > 0; i -= 8) r = cat(r, slice(b, i - 8, 8));
  return r;
}
struct LittleEndianDataRepresentation : DataRepresentation {
  NAMED("Little Endian", ET_LITTLEENDIAN)
  Bits convertNumeric(const Bits& b) override {
    unsigned n = b.size(), pad = (8 - n % 8) % 8;
    Bits r = reverseBytes(cat(Bits(pad), b));
    return cat(slice(r, 0, n / 8 * 8), slice(r, n / 8 * 8 + pad, n % 8));
  }
  Bits revertNumeric(const Bits& b) override {
    unsigned n = b.size(), pad = (8 - n % 8) % 8;
    Bits r = reverseBytes(cat(cat(slice(b, 0, n / 8 * 8), Bits(pad)), slice(b, n / 8 * 8, n % 8)));
    return slice(r, pad, n);
  }
  Bits convertBinary(const Bits& b) override { return convertNumeric(b); }
  Bits revertBinary(const Bits& b) override { return revertNumeric(b); }
};
static shared_ptr<DataType> newDataType(int t) {
  if (t == ET_BINARY) return make_shared<BinaryDataType>();
  if (t == ET_BCDNIBBLE) return make_shared<BCDNibbleDataType>();
  if (t == ET_BCDBYTE) return make_shared<BCDByteDataType>();
  throw std::invalid_argument("unknown data type " + std::to_string(t));
}
static shared_ptr<DataRepresentation> newRepresentation(int t) {
  if (t == ET_BIGENDIAN) return make_shared<BigEndianDataRepresentation>();
  if (t == ET_LITTLEENDIAN) return make_shared<LittleEndianDataRepresentation>();
  if (t == ET_NOENCODING) return make_shared<NoDataRepresentation>();
  throw std::invalid_argument("unknown data representation " + std::to_string(t));
}

// Data fields: each writes itself into the bits of a format at its position and reads itself back.
struct DataField : XmlSerializable {
  using XmlSerializable::serialize;
  using XmlSerializable::unSerialize;
  string name;
  unsigned position = 0;
  virtual unsigned getDataLength() = 0;
  virtual void setPosition(unsigned p) { position = p; }
  virtual int getDFType() = 0;
  // data with this field written at its position
  virtual Bits getLinearData(const Bits& data) = 0;
  virtual void setLinearData(const Bits& data) = 0;
  virtual bool checkSkeleton(DataField* f) { return f && f->getDFType() == getDFType() && f->position == position && f->getDataLength() == getDataLength(); }
  virtual void writeXml(xmlNodePtr n) = 0;
  virtual void readXml(xmlNodePtr n) = 0;
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr n = addChild(parent, getDefaultXmlNodeName());
    addChild(n, "Name", name);
    addChild(n, "Position", std::to_string(position));
    writeXml(n);
  }
  void unSerialize(xmlNodePtr n) override { name = childText(n, "Name"); position = childNumber(n, "Position"); readXml(n); }
};
typedef std::weak_ptr<DataField> DataFieldEnableShared;

struct ValueDataField : DataField {
  unsigned length = 0;
  shared_ptr<DataType> type = make_shared<BinaryDataType>();
  shared_ptr<DataRepresentation> representation = make_shared<BigEndianDataRepresentation>();
  bool isFixed = false, isIdentifier = false;
  unsigned getDataLength() override { return length; }
  void convertNumericData(Bits& data, uint64_t v, unsigned n) { put(data, position, representation->convertNumeric(type->convert(v, representation->convertLength(n)))); }
  void convertBinaryData(const Bits& data, unsigned n, Bits& converted) { converted = cat(converted, representation->convertBinary(slice(data, 0, n))); }
  uint64_t revertNumericData(const Bits& data, unsigned pos, unsigned n) { return type->revert(representation->revertNumeric(slice(data, pos, n)), representation->convertLength(n)); }
  Bits revertBinaryData(const Bits& data, unsigned pos, unsigned n) { return representation->revertBinary(slice(data, pos, n)); }
  void writeXml(xmlNodePtr n) override {
    addChild(n, "DataLength", std::to_string(length));
    addChild(n, "DataType", std::to_string(type->getType()));
    addChild(n, "DataRepresentation", std::to_string(representation->getType()));
    addChild(n, "IsFixed", std::to_string(isFixed));
    addChild(n, "IsIdentifier", std::to_string(isIdentifier));
  }
  void readXml(xmlNodePtr n) override {
    length = childNumber(n, "DataLength");
    type = newDataType(childNumber(n, "DataType"));
    representation = newRepresentation(childNumber(n, "DataRepresentation"));
    isFixed = childNumber(n, "IsFixed");
    isIdentifier = childNumber(n, "IsIdentifier");
  }
};

struct NumberDataField : ValueDataField {
  int64_t value = 0;
  int getDFType() override { return DFT_NUMBER; }
  XMLNAME(NumberDataField)
  Bits getLinearData(const Bits& data) override { Bits b = data; convertNumericData(b, value, length); return b; }
  void setLinearData(const Bits& data) override {
    int64_t v = revertNumericData(data, position, length);
    if (isFixed && v != value) throw std::invalid_argument("the fixed field " + name + " does not match");
    value = v;
  }
  bool checkSkeleton(DataField* f) override {
    return DataField::checkSkeleton(f) && (!isFixed || static_cast<NumberDataField*>(f)->value == value);
  }
  void writeXml(xmlNodePtr n) override { ValueDataField::writeXml(n); addChild(n, "Value", std::to_string(value)); }
  void readXml(xmlNodePtr n) override { ValueDataField::readXml(n); value = std::stoll(childText(n, "Value")); }
};

// Bytes, padded with the padding byte to the field's length.
struct BinaryDataField : ValueDataField {
  ByteVector value;
  unsigned char padding = 0;
  int getDFType() override { return DFT_BINARY; }
  XMLNAME(BinaryDataField)
  Bits getLinearData(const Bits& data) override {
    ByteVector v = value;
    if (v.size() > (length + 7) / 8) throw std::invalid_argument("the value of " + name + " is longer than its field");
    v.resize((length + 7) / 8, padding);
    Bits converted, b = data;
    convertBinaryData(bitsOf(v), length, converted);
    put(b, position, converted);
    return b;
  }
  void setLinearData(const Bits& data) override {
    ByteVector v = bytesOf(revertBinaryData(data, position, length));
    if (isFixed && v != value) throw std::invalid_argument("the fixed field " + name + " does not match");
    value = v;
  }
  bool checkSkeleton(DataField* f) override {
    return DataField::checkSkeleton(f) && (!isFixed || static_cast<BinaryDataField*>(f)->value == value);
  }
  void writeXml(xmlNodePtr n) override { ValueDataField::writeXml(n); addChild(n, "Value", toHex(value)); addChild(n, "Padding", std::to_string(padding)); }
  void readXml(xmlNodePtr n) override { ValueDataField::readXml(n); value = fromHex(childText(n, "Value")); padding = childNumber(n, "Padding"); }
};

// One bit: the parity of the bits at its positions.
struct ParityDataField : DataField {
  int parityType = PT_NONE;
  Positions positions;
  unsigned getDataLength() override { return 1; }
  int getDFType() override { return DFT_PARITY; }
  XMLNAME(ParityDataField)
  unsigned char compute(const Bits& data) { return parity(data, parityType, positions); }
  Bits getLinearData(const Bits& data) override { Bits b = data; put(b, position, {(bool)compute(b)}); return b; }
  void setLinearData(const Bits& data) override {
    if (slice(data, position, 1)[0] != compute(data)) throw std::invalid_argument("parity error: " + name + " does not match");
  }
  bool checkFieldDependecy(DataField& f) {
    return std::any_of(positions.begin(), positions.end(), [&](unsigned p) { return p >= f.position && p < f.position + f.getDataLength(); });
  }
  bool checkSkeleton(DataField* f) override {
    return DataField::checkSkeleton(f) && static_cast<ParityDataField*>(f)->parityType == parityType && static_cast<ParityDataField*>(f)->positions == positions;
  }
  void writeXml(xmlNodePtr n) override {
    addChild(n, "ParityType", std::to_string(parityType));
    xmlNodePtr p = addChild(n, "BitsUsePositions");
    for (unsigned i : positions) addChild(p, "Position", std::to_string(i));
  }
  void readXml(xmlNodePtr n) override {
    parityType = childNumber(n, "ParityType");
    positions.clear();
    for (xmlNodePtr c = child(n, "BitsUsePositions")->children; c; c = c->next)
      if (c->type == XML_ELEMENT_NODE) positions.push_back(std::stoul((const char*)xmlNodeGetContent(c)));
  }
};

static shared_ptr<NumberDataField> numberField(const string& name, unsigned pos, unsigned len, bool identifier = false) {
  auto f = make_shared<NumberDataField>();
  f->name = name; f->position = pos; f->length = len; f->isIdentifier = identifier;
  return f;
}
static shared_ptr<ParityDataField> parityField(const string& name, unsigned pos, int type, const Positions& positions) {
  auto f = make_shared<ParityDataField>();
  f->name = name; f->position = pos; f->parityType = type; f->positions = positions;
  return f;
}
template <class T> static T* as(const shared_ptr<DataField>& f) { return dynamic_cast<T*>(f.get()); }

// Formats
struct Format : XmlSerializable {
  using XmlSerializable::serialize;
  using XmlSerializable::unSerialize;
  std::vector<shared_ptr<DataField>> fields;
  bool repeatable = false;
  virtual string getName() = 0;
  virtual int getType() = 0;
  virtual unsigned getDataLength() {
    unsigned n = 0;
    for (auto& f : fields) n = std::max(n, f->position + f->getDataLength());
    return n;
  }
  // The value fields at their positions, then the parity fields.
  virtual Bits build() {
    Bits b(getDataLength());
    for (auto& f : fields) if (!as<ParityDataField>(f)) b = f->getLinearData(b);
    for (auto& f : fields) if (as<ParityDataField>(f)) b = f->getLinearData(b);
    return b;
  }
  // Checks the parity fields, then reads the value fields.
  virtual void parse(const Bits& b) {
    if (b.size() < getDataLength()) throw std::invalid_argument("the linear data is too short for " + getName());
    for (auto& f : fields) if (as<ParityDataField>(f)) f->setLinearData(b);
    for (auto& f : fields) if (!as<ParityDataField>(f)) f->setLinearData(b);
  }
  ByteVector getLinearData() { return bytesOf(build()); }
  void setLinearData(const ByteVector& d) { parse(bitsOf(d)); }
  // The linear data of the fixed fields alone; returns its length in bits.
  unsigned getSkeletonLinearData(ByteVector& data) {
    Bits b(getDataLength());
    for (auto& f : fields) if (as<ValueDataField>(f) && as<ValueDataField>(f)->isFixed) b = f->getLinearData(b);
    data = bytesOf(b);
    return b.size();
  }
  // Reads the fixed fields' values from data.
  void setSkeletonLinearData(const ByteVector& data) {
    for (auto& f : fields)
      if (auto v = as<ValueDataField>(f)) if (v->isFixed) { v->isFixed = false; f->setLinearData(bitsOf(data)); v->isFixed = true; }
  }
  shared_ptr<DataField>* fieldFromName(const string& name) {
    for (auto& f : fields) if (f->name == name) return &f;
    throw std::invalid_argument("no field named " + name + " in " + getName());
  }
  template <class T> T& field(const string& name) {
    T* f = dynamic_cast<T*>(fieldFromName(name)->get());
    if (!f) throw std::invalid_argument("the field " + name + " is not of the expected kind");
    return *f;
  }
  int64_t& value(const string& name) { return field<NumberDataField>(name).value; }
  unsigned char parityBit(const string& name, const Bits& data) { return field<ParityDataField>(name).compute(data); }
  std::vector<string> getValuesFieldList() {
    std::vector<string> names;
    for (auto& f : fields) if (as<ValueDataField>(f) && !as<ValueDataField>(f)->isFixed) names.push_back(f->name);
    return names;
  }
  virtual unsigned getFieldLength(const string& name) { return (*fieldFromName(name))->getDataLength(); }
  virtual bool checkSkeleton(Format* f) {
    if (!f || f->getType() != getType() || f->fields.size() != fields.size()) return false;
    for (size_t i = 0; i < fields.size(); ++i) if (!fields[i]->checkSkeleton(f->fields[i].get())) return false;
    return true;
  }
  // The identifier fields' bits, right-aligned in whole bytes.
  ByteVector getIdentifier() {
    Bits b = build(), id;
    for (auto& f : fields)
      if (as<ValueDataField>(f) && as<ValueDataField>(f)->isIdentifier) id = cat(id, slice(b, f->position, f->getDataLength()));
    return bytesOf(cat(Bits((8 - id.size() % 8) % 8), id));
  }
  // The configuration: each number field that is neither fixed nor the identifier, big endian in
  // whole bytes, appended to data; returns the number of bytes.
  std::vector<NumberDataField*> configFields() {
    std::vector<NumberDataField*> c;
    for (auto& f : fields) if (auto n = as<NumberDataField>(f)) if (!n->isFixed && !n->isIdentifier) c.push_back(n);
    return c;
  }
  unsigned getFormatLinearData(ByteVector& data) {
    size_t start = data.size();
    for (auto f : configFields()) { ByteVector v = bytesOf(toBits(f->value, (f->length + 7) / 8 * 8)); data.insert(data.end(), v.begin(), v.end()); }
    return data.size() - start;
  }
  void setFormatLinearData(const ByteVector& data, unsigned* indexByte) {
    unsigned i = *indexByte;
    for (auto f : configFields()) {
      unsigned n = (f->length + 7) / 8;
      if (i > data.size() || n > data.size() - i) throw std::out_of_range("the format data is too short");
      f->value = fromBits(bitsOf(ByteVector(data.begin() + i, data.begin() + i + n)));
      i += n;
    }
    *indexByte = i;
  }
  // The values of the number fields that are not fixed, one node each.
  virtual void writeXml(xmlNodePtr n) { for (auto& f : getValuesFieldList()) addChild(n, f, std::to_string(value(f))); }
  virtual void readXml(xmlNodePtr n) { for (auto& f : getValuesFieldList()) value(f) = childNumber(n, f); }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr n = addChild(parent, getDefaultXmlNodeName());
    addChild(n, "Repeatable", std::to_string(repeatable));
    writeXml(n);
  }
  void unSerialize(xmlNodePtr n) override { repeatable = childNumber(n, "Repeatable"); readXml(n); }
};

struct StaticFormat : Format {
  virtual bool needUserConfigurationToBeUse() { return false; }
};
#define FORMAT(Name, nameStr, type) NAMED(nameStr, type) XMLNAME(Name)

// Wiegand: a left parity bit first, a right parity bit last.
struct WiegandFormat : StaticFormat {
  unsigned char getLeftParity() { return build().front(); }
  unsigned char getRightParity() { return build().back(); }
  Bits withoutParity() { return slice(build(), 1, getDataLength() - 2); }
  void setWithoutParity(const ByteVector& d) {
    Bits b = cat(cat({false}, slice(bitsOf(d), 0, getDataLength() - 2)), {false});
    for (auto& f : fields) if (!as<ParityDataField>(f)) f->setLinearData(b);
  }
};
// 26 bits: even parity over bits 1-12, facility code 8 bits, card number 16 bits, odd parity over 13-24.
struct Wiegand26Format : WiegandFormat {
  FORMAT(Wiegand26Format, "Wiegand 26", FT_WIEGAND26)
  Wiegand26Format() { fields = {numberField("FacilityCode", 1, 8), numberField("CardNumber", 9, 16, true),
    parityField("LeftParity", 0, PT_EVEN, range(1, 12)), parityField("RightParity", 25, PT_ODD, range(13, 24))}; }
};
// 34 bits: even parity over bits 1-16, card number 32 bits, odd parity over 17-32.
struct Wiegand34Format : WiegandFormat {
  FORMAT(Wiegand34Format, "Wiegand 34", FT_WIEGAND34)
  Wiegand34Format() { fields = {numberField("CardNumber", 1, 32, true),
    parityField("LeftParity", 0, PT_EVEN, range(1, 16)), parityField("RightParity", 33, PT_ODD, range(17, 32))}; }
};
// As Wiegand 34, the card number split into a facility code and a card number of 16 bits each.
struct Wiegand34WithFacilityFormat : Wiegand34Format {
  FORMAT(Wiegand34WithFacilityFormat, "Wiegand 34 With Facility", FT_WIEGAND34FACILITY)
  Wiegand34WithFacilityFormat() { fields[0] = numberField("CardNumber", 17, 16, true); fields.insert(fields.begin(), numberField("FacilityCode", 1, 16)); }
};
// 37 bits: even parity over bits 1-18, card number 35 bits, odd parity over 18-35.
struct Wiegand37Format : WiegandFormat {
  FORMAT(Wiegand37Format, "Wiegand 37", FT_WIEGAND37)
  Wiegand37Format() { fields = {numberField("CardNumber", 1, 35, true),
    parityField("LeftParity", 0, PT_EVEN, range(1, 18)), parityField("RightParity", 36, PT_ODD, range(18, 35))}; }
};
// As Wiegand 37, with a facility code of 16 bits and a card number of 19.
struct Wiegand37WithFacilityFormat : Wiegand37Format {
  FORMAT(Wiegand37WithFacilityFormat, "Wiegand 37 With Facility", FT_WIEGAND37FACILITY)
  Wiegand37WithFacilityFormat() { fields[0] = numberField("CardNumber", 17, 19, true); fields.insert(fields.begin(), numberField("FacilityCode", 1, 16)); }
};
// 35 bits (corporate 1000): odd parity over all 35 bits first, even parity over bits 2-33 but every
// third, company code 12 bits, card number 20 bits, odd parity over bits 1-32 but every third.
static Positions everyThirdOut(unsigned from, unsigned to, unsigned out) { Positions p; for (unsigned i = from; i <= to; ++i) if (i % 3 != out) p.push_back(i); return p; }
struct Wiegand35Format : StaticFormat {
  FORMAT(Wiegand35Format, "Wiegand 35", FT_WIEGAND35)
  Wiegand35Format() { fields = {numberField("CompanyCode", 2, 12), numberField("CardNumber", 14, 20, true),
    parityField("LeftParity2", 1, PT_EVEN, everyThirdOut(2, 33, 1)), parityField("RightParity", 34, PT_ODD, everyThirdOut(1, 33, 0)),
    parityField("LeftParity1", 0, PT_ODD, range(1, 34))}; }
  bool needUserConfigurationToBeUse() override { return true; }
};
// 37 bits: even parity over bits 1-17, facility code 16 bits, card number 18 bits, odd parity over
// bits 18-34, then odd parity over bits 0-35.
struct Wiegand37WithFacilityRightParity2Format : StaticFormat {
  FORMAT(Wiegand37WithFacilityRightParity2Format, "Wiegand 37 With Facility Right Parity 2", FT_WIEGAND37FACILITY_RIGHTPARITY2)
  Wiegand37WithFacilityRightParity2Format() { fields = {numberField("FacilityCode", 1, 16), numberField("CardNumber", 17, 18, true),
    parityField("LeftParity", 0, PT_EVEN, range(1, 17)), parityField("RightParity1", 35, PT_ODD, range(18, 34)),
    parityField("RightParity2", 36, PT_ODD, range(0, 35))}; }
};
// 36 bits: card number 32 bits, then four odd parities, the n-th over bits n-1, n+3, ..., n+27.
static Positions column(unsigned first, unsigned step, unsigned count) { Positions p; for (unsigned i = 0; i < count; ++i) p.push_back(first + i * step); return p; }
struct DataClockFormat : StaticFormat {
  FORMAT(DataClockFormat, "Data Clock", FT_DATACLOCK)
  DataClockFormat() {
    fields = {numberField("CardNumber", 0, 32, true)};
    for (unsigned i = 0; i < 4; ++i) fields.push_back(parityField("RightParity" + std::to_string(i + 1), 32 + i, PT_ODD, column(i, 4, 8)));
  }
};
// 40 bits: field 16 bits, card number 23 bits, odd parity over bits 0-38.
struct Getronik40BitFormat : StaticFormat {
  FORMAT(Getronik40BitFormat, "Getronik 40 Bit", FT_GETRONIK40BIT)
  Getronik40BitFormat() { fields = {numberField("Field", 0, 16), numberField("CardNumber", 16, 23, true), parityField("RightParity", 39, PT_ODD, range(0, 38))}; }
};
// 40 bits: fixed 1111, facility code 12 bits, card number 16 bits, then eight even parities, the
// n-th over bit n-1 of each of the four bytes before.
struct HIDHoneywell40BitFormat : StaticFormat {
  FORMAT(HIDHoneywell40BitFormat, "HID Honeywell 40 Bit", FT_HIDHONEYWELL40BIT)
  HIDHoneywell40BitFormat() {
    auto header = numberField("Header", 0, 4);
    header->value = 0xF; header->isFixed = true;
    fields = {header, numberField("FacilityCode", 4, 12), numberField("CardNumber", 16, 16, true)};
    for (unsigned i = 0; i < 8; ++i) fields.push_back(parityField("RightParity" + std::to_string(i + 1), 32 + i, PT_EVEN, column(i, 8, 4)));
  }
};
// 40 bits: facility code 16 bits, card number 16 bits, then the XOR of the four bytes before.
static unsigned char xorOf(const ByteVector& v) { unsigned char c = 0; for (unsigned char b : v) c ^= b; return c; }
struct BariumFerritePCSCFormat : StaticFormat {
  FORMAT(BariumFerritePCSCFormat, "Barium Ferrite PCSC", FT_BARIUM_FERRITE_PCSC)
  BariumFerritePCSCFormat() { fields = {numberField("FacilityCode", 0, 16), numberField("CardNumber", 16, 16, true)}; }
  unsigned getDataLength() override { return 40; }
  Bits build() override { Bits b = Format::build(); put(b, 32, toBits(xorOf(bytesOf(slice(b, 0, 32))), 8)); return b; }
  void parse(const Bits& b) override {
    if (b.size() < 40) throw std::invalid_argument("the linear data is too short for " + getName());
    if (fromBits(slice(b, 32, 8)) != xorOf(bytesOf(slice(b, 0, 32)))) throw std::invalid_argument("checksum error in " + getName());
    Format::parse(b);
  }
};
// FASC-N, 200 bits: 40 characters of 5 bits, 4 data bits least significant first then odd parity.
// SS agency(4) FS system(4) FS credential(6) FS series(1) FS issue(1) FS person(10) OC(1) OI(4)
// POA(1) ES LRC, the LRC being the XOR of the data bits of the 39 characters before.
enum { FASCN_SS = 0x0B, FASCN_FS = 0x0D, FASCN_ES = 0x0F };
static Bits fascnChar(unsigned v) {
  Bits b(5);
  for (unsigned i = 0; i < 4; ++i) b[i] = (v >> i) & 1;
  b[4] = parity(b, PT_ODD, range(0, 3));
  return b;
}
static unsigned fascnValue(const Bits& c) { unsigned v = 0; for (unsigned k = 0; k < 4; ++k) v |= c[k] << k; return v; }
static unsigned char fascnWithParity(unsigned v) { return fromBits(fascnChar(v)); }
static const std::vector<std::pair<string, unsigned>> fascnLayout = {{"SS", 0}, {"AgencyCode", 4}, {"FS", 0}, {"SystemCode", 4}, {"FS", 0},
  {"CardNumber", 6}, {"FS", 0}, {"SerieCode", 1}, {"FS", 0}, {"CredentialCode", 1}, {"FS", 0}, {"PersonIdentifier", 10},
  {"OrganizationalCategory", 1}, {"OrganizationalIdentifier", 4}, {"POACategory", 1}, {"ES", 0}};
struct FASCN200BitFormat : StaticFormat {
  FORMAT(FASCN200BitFormat, "FASC-N 200 Bit", FT_FASCN200BIT)
  FASCN200BitFormat() {
    unsigned c = 0;
    for (auto& l : fascnLayout) {
      if (l.second) fields.push_back(numberField(l.first, c * 5, l.second * 5, l.first == "CardNumber"));
      c += l.second ? l.second : 1;
    }
  }
  unsigned getDataLength() override { return 200; }
  static unsigned char lrc(const Bits& b) {
    unsigned char l = 0;
    for (unsigned i = 0; i + 5 <= b.size(); i += 5) l ^= fascnValue(slice(b, i, 5));
    return l;
  }
  Bits build() override {
    Bits b;
    for (auto& l : fascnLayout) {
      if (!l.second) { b = cat(b, fascnChar(l.first == "SS" ? FASCN_SS : l.first == "FS" ? FASCN_FS : FASCN_ES)); continue; }
      string digits = std::to_string(value(l.first));
      if (digits.size() > l.second) throw std::invalid_argument("the " + l.first + " " + digits + " has more than " + std::to_string(l.second) + " digits");
      digits.insert(0, l.second - digits.size(), '0');
      for (char d : digits) b = cat(b, fascnChar(d - '0'));
    }
    return cat(b, fascnChar(lrc(b)));
  }
  void parse(const Bits& b) override {
    if (b.size() < 200) throw std::invalid_argument("the linear data is too short for " + getName());
    std::vector<unsigned> chars;
    for (unsigned i = 0; i < 200; i += 5) {
      Bits c = slice(b, i, 5);
      if (c != fascnChar(fascnValue(c))) throw std::invalid_argument("parity error in FASC-N character " + std::to_string(i / 5));
      chars.push_back(fascnValue(c));
    }
    if (chars[39] != lrc(slice(b, 0, 195))) throw std::invalid_argument("LRC error in " + getName());
    unsigned c = 0;
    std::vector<std::pair<NumberDataField*, int64_t>> values;
    for (auto& l : fascnLayout) {
      if (!l.second) {
        unsigned expected = l.first == "SS" ? FASCN_SS : l.first == "FS" ? FASCN_FS : FASCN_ES;
        if (chars[c++] != expected) throw std::invalid_argument("missing FASC-N " + l.first + " at character " + std::to_string(c - 1));
        continue;
      }
      int64_t v = 0;
      for (unsigned k = 0; k < l.second; ++k, ++c) {
        if (chars[c] > 9) throw std::invalid_argument("not a digit in FASC-N " + l.first);
        v = v * 10 + chars[c];
      }
      values.push_back({&field<NumberDataField>(l.first), v});
    }
    for (auto& v : values) v.first->value = v.second;
  }
};
// Text of a fixed number of characters, padded with the padding byte.
struct ASCIIFormat : StaticFormat {
  FORMAT(ASCIIFormat, "ASCII", FT_ASCII)
  string text;
  unsigned length = 0;
  unsigned char padding = ' ';
  unsigned getDataLength() override { return length * 8; }
  bool needUserConfigurationToBeUse() override { return true; }
  Bits build() override {
    if (text.size() > length) throw std::invalid_argument("the ASCII value is longer than " + std::to_string(length) + " characters");
    string s = text + string(length - text.size(), padding);
    return bitsOf(ByteVector(s.begin(), s.end()));
  }
  void parse(const Bits& b) override {
    if (b.size() < getDataLength()) throw std::invalid_argument("the linear data is too short for " + getName());
    ByteVector v = bytesOf(slice(b, 0, length * 8));
    text.assign(v.begin(), v.end());
    text.erase(text.find_last_not_of((char)padding) + 1);
  }
  void writeXml(xmlNodePtr n) override { addChild(n, "ASCIIValue", text); addChild(n, "ASCIILength", std::to_string(length)); addChild(n, "Padding", std::to_string(padding)); }
  void readXml(xmlNodePtr n) override { text = childText(n, "ASCIIValue"); length = childNumber(n, "ASCIILength"); padding = childNumber(n, "Padding"); }
};
// The bytes as they are.
struct RawFormat : StaticFormat {
  FORMAT(RawFormat, "Raw", FT_RAW)
  ByteVector raw;
  unsigned getDataLength() override { return raw.size() * 8; }
  unsigned getFieldLength(const string& name) override {
    if (name != "RawData") throw std::invalid_argument("no field named " + name + " in " + getName());
    return getDataLength();
  }
  bool needUserConfigurationToBeUse() override { return true; }
  Bits build() override { return bitsOf(raw); }
  void parse(const Bits& b) override { raw = bytesOf(b); }
  void writeXml(xmlNodePtr n) override { addChild(n, "RawData", toHex(raw)); }
  void readXml(xmlNodePtr n) override { raw = fromHex(childText(n, "RawData")); }
};
// A format that the user lays out field by field.
struct CustomFormat : Format {
  string name;
  string getName() override { return name; }
  int getType() override { return FT_CUSTOM; }
  XMLNAME(CustomFormat)
  // The field whose bits hold the position, or null.
  shared_ptr<DataField>* fieldForPosition(unsigned pos) {
    for (auto& f : fields) if (pos >= f->position && pos < f->position + f->getDataLength()) return &f;
    return nullptr;
  }
  void writeXml(xmlNodePtr n) override {
    addChild(n, "Name", name);
    xmlNodePtr list = addChild(n, "Fields");
    for (auto& f : fields) f->serialize(list);
  }
  void readXml(xmlNodePtr n) override {
    name = childText(n, "Name");
    fields.clear();
    for (xmlNodePtr c = child(n, "Fields")->children; c; c = c->next) {
      if (c->type != XML_ELEMENT_NODE) continue;
      string kind = (const char*)c->name;
      shared_ptr<DataField> f;
      if (kind == "NumberDataField") f = make_shared<NumberDataField>();
      else if (kind == "BinaryDataField") f = make_shared<BinaryDataField>();
      else if (kind == "ParityDataField") f = make_shared<ParityDataField>();
      else throw std::invalid_argument("unknown field node " + kind);
      f->unSerialize(c);
      fields.push_back(f);
    }
  }
};

static shared_ptr<Format> newFormat(int type) {
  switch (type) {
    case FT_CUSTOM: return make_shared<CustomFormat>();
    case FT_WIEGAND26: return make_shared<Wiegand26Format>();
    case FT_WIEGAND34: return make_shared<Wiegand34Format>();
    case FT_WIEGAND34FACILITY: return make_shared<Wiegand34WithFacilityFormat>();
    case FT_WIEGAND35: return make_shared<Wiegand35Format>();
    case FT_WIEGAND37: return make_shared<Wiegand37Format>();
    case FT_WIEGAND37FACILITY: return make_shared<Wiegand37WithFacilityFormat>();
    case FT_WIEGAND37FACILITY_RIGHTPARITY2: return make_shared<Wiegand37WithFacilityRightParity2Format>();
    case FT_DATACLOCK: return make_shared<DataClockFormat>();
    case FT_FASCN200BIT: return make_shared<FASCN200BitFormat>();
    case FT_GETRONIK40BIT: return make_shared<Getronik40BitFormat>();
    case FT_HIDHONEYWELL40BIT: return make_shared<HIDHoneywell40BitFormat>();
    case FT_BARIUM_FERRITE_PCSC: return make_shared<BariumFerritePCSCFormat>();
    case FT_ASCII: return make_shared<ASCIIFormat>();
    case FT_RAW: return make_shared<RawFormat>();
  }
  throw std::invalid_argument("unknown format type " + std::to_string(type));
}

// keySize random bytes in hex; for DES each byte gets odd parity in its low bit.
static string randomKey(unsigned keySize, bool des) {
  ByteVector k(keySize);
  if (keySize && RAND_bytes(k.data(), keySize) != 1) throw std::runtime_error("no random bytes");
  if (des) for (auto& b : k) b = (b & 0xFE) | parity(bitsOf({b}), PT_ODD, range(0, 6));
  return toHex(k);
}

// Exports. Every class's members reach the same virtual members, through the class's own handle.
static Format* formatOrNull(void* p) { return p ? &obj<Format>(p) : nullptr; }
static DataField* fieldOrNull(void* p) { return p ? &obj<DataField>(p) : nullptr; }
static ByteVector& bv(void* p) { return ref<ByteVector>(p); }
#define LIFE(C, Base) DELETE_SHARED(data, C) UPCAST(data, C, Base)
#define NEW(C) NEW_SHARED(data, C, new_##C)
#define NAME_TYPE(C) \
  API(data, char*, C##_getName, (void* p), { return returnString(obj<C>(p).getName()); }) \
  API(data, int, C##_getType, (void* p), { return obj<C>(p).getType(); })
#define XML(C) \
  API(data, void, C##_serialize, (void* p, void* n), { obj<C>(p).serialize(node(n)); }) \
  API(data, void, C##_unSerialize, (void* p, void* n), { obj<C>(p).unSerialize(node(n)); })
#define XMLNODE(C) API(data, char*, C##_getDefaultXmlNodeName, (void* p), { return returnString(obj<C>(p).getDefaultXmlNodeName()); })
#define LEN(C) API(data, unsigned, C##_getDataLength, (void* p), { return obj<C>(p).getDataLength(); })
#define FORMAT_BASICS(C) NAME_TYPE(C) XML(C) XMLNODE(C) \
  API(data, unsigned, C##_checkSkeleton, (void* p, void* f), { return obj<C>(p).checkSkeleton(formatOrNull(f)); })
#define LINEAR(C) \
  API(data, void*, C##_getLinearData, (void* p), { return newVector(obj<C>(p).getLinearData()); }) \
  API(data, void, C##_setLinearData, (void* p, void* d), { obj<C>(p).setLinearData(bv(d)); })
#define NOPARITY(C) \
  API(data, void*, C##_getLinearDataWithoutParity, (void* p), { return newStream(obj<C>(p).withoutParity()); }) \
  API(data, void, C##_setLinearDataWithoutParity, (void* p, void* d), { obj<C>(p).setWithoutParity(bv(d)); })
#define FORMAT_LINEAR(C) \
  API(data, unsigned, C##_getFormatLinearData, (void* p, void* d), { return obj<C>(p).getFormatLinearData(bv(d)); }) \
  API(data, void, C##_setFormatLinearData, (void* p, void* d, unsigned* i), { obj<C>(p).setFormatLinearData(bv(d), &ref<unsigned>(i)); })
#define VALUE(C, T, Member, fieldName) \
  API(data, T, C##_get##Member, (void* p), { return obj<C>(p).value(fieldName); }) \
  API(data, void, C##_set##Member, (void* p, T v), { obj<C>(p).value(fieldName) = v; })
#define USER_CONFIGURATION(C) API(data, unsigned, C##_needUserConfigurationToBeUse, (void* p), { return obj<C>(p).needUserConfigurationToBeUse(); })
#define STATIC_PARITY(C, Member, fieldName) API(data, unsigned char, C##_##Member, (void* d), { return C().parityBit(fieldName, bits(d)); })

// Format
LIFE(Format, XmlSerializable)
LEN(Format)
NAME_TYPE(Format)
LINEAR(Format)
API(data, unsigned, Format_getSkeletonLinearData, (void* p, void* d), { return obj<Format>(p).getSkeletonLinearData(bv(d)); })
API(data, void, Format_setSkeletonLinearData, (void* p, void* d), { obj<Format>(p).setSkeletonLinearData(bv(d)); })
API(data, void*, Format_getByFormatType, (int type), { return hold(newFormat(type)); })
API(data, void*, Format_getValuesFieldList, (void* p), { return newVector(obj<Format>(p).getValuesFieldList()); })
API(data, unsigned, Format_getFieldLength, (void* p, const char* f), { return obj<Format>(p).getFieldLength(str(f)); })
API(data, unsigned, Format_checkSkeleton, (void* p, void* f), { return obj<Format>(p).checkSkeleton(formatOrNull(f)); })
API(data, unsigned char, Format_calculateParity, (void* d, int type, void* positions), { return parity(bits(d), type, ref<Positions>(positions)); })
API(data, void*, Format_getIdentifier, (void* p), { return newVector(obj<Format>(p).getIdentifier()); })
API(data, void*, Format_getFieldList, (void* p), { return &obj<Format>(p).fields; })
API(data, void, Format_setFieldList, (void* p, void* f), {
  for (auto& field : ref<std::vector<shared_ptr<DataField>>>(f)) if (!field) throw std::invalid_argument("null field");
  obj<Format>(p).fields = ref<std::vector<shared_ptr<DataField>>>(f);
})
API(data, void*, Format_getFieldFromName, (void* p, const char* f), { return obj<Format>(p).fieldFromName(str(f)); })
API(data, unsigned, Format_isRepeatable, (void* p), { return obj<Format>(p).repeatable; })
API(data, void, Format_setRepeatable, (void* p, unsigned v), { obj<Format>(p).repeatable = v; })
LIFE(StaticFormat, Format)
USER_CONFIGURATION(StaticFormat)
LIFE(WiegandFormat, StaticFormat)
API(data, unsigned char, WiegandFormat_getLeftParity, (void* p), { return obj<WiegandFormat>(p).getLeftParity(); })
API(data, unsigned char, WiegandFormat_getRightParity, (void* p), { return obj<WiegandFormat>(p).getRightParity(); })
LINEAR(WiegandFormat)
NOPARITY(WiegandFormat)

LIFE(Wiegand26Format, WiegandFormat) NEW(Wiegand26Format) LEN(Wiegand26Format) FORMAT_BASICS(Wiegand26Format)
NOPARITY(Wiegand26Format) FORMAT_LINEAR(Wiegand26Format) VALUE(Wiegand26Format, unsigned char, FacilityCode, "FacilityCode")
LIFE(Wiegand34Format, WiegandFormat) NEW(Wiegand34Format) LEN(Wiegand34Format) FORMAT_BASICS(Wiegand34Format)
NOPARITY(Wiegand34Format) FORMAT_LINEAR(Wiegand34Format)
LIFE(Wiegand34WithFacilityFormat, Wiegand34Format) NEW(Wiegand34WithFacilityFormat) FORMAT_BASICS(Wiegand34WithFacilityFormat)
NOPARITY(Wiegand34WithFacilityFormat) FORMAT_LINEAR(Wiegand34WithFacilityFormat) VALUE(Wiegand34WithFacilityFormat, unsigned short, FacilityCode, "FacilityCode")
LIFE(Wiegand37Format, WiegandFormat) NEW(Wiegand37Format) LEN(Wiegand37Format) FORMAT_BASICS(Wiegand37Format)
NOPARITY(Wiegand37Format) FORMAT_LINEAR(Wiegand37Format)
LIFE(Wiegand37WithFacilityFormat, Wiegand37Format) NEW(Wiegand37WithFacilityFormat) FORMAT_BASICS(Wiegand37WithFacilityFormat)
NOPARITY(Wiegand37WithFacilityFormat) FORMAT_LINEAR(Wiegand37WithFacilityFormat) VALUE(Wiegand37WithFacilityFormat, unsigned short, FacilityCode, "FacilityCode")
LIFE(Wiegand35Format, StaticFormat) NEW(Wiegand35Format) LEN(Wiegand35Format) FORMAT_BASICS(Wiegand35Format) LINEAR(Wiegand35Format)
FORMAT_LINEAR(Wiegand35Format) VALUE(Wiegand35Format, unsigned short, CompanyCode, "CompanyCode") USER_CONFIGURATION(Wiegand35Format)
STATIC_PARITY(Wiegand35Format, getLeftParity1, "LeftParity1") STATIC_PARITY(Wiegand35Format, getLeftParity2, "LeftParity2")
STATIC_PARITY(Wiegand35Format, getRightParity, "RightParity")
LIFE(Wiegand37WithFacilityRightParity2Format, StaticFormat) NEW(Wiegand37WithFacilityRightParity2Format) LEN(Wiegand37WithFacilityRightParity2Format) FORMAT_BASICS(Wiegand37WithFacilityRightParity2Format) LINEAR(Wiegand37WithFacilityRightParity2Format) FORMAT_LINEAR(Wiegand37WithFacilityRightParity2Format)
VALUE(Wiegand37WithFacilityRightParity2Format, unsigned short, FacilityCode, "FacilityCode") STATIC_PARITY(Wiegand37WithFacilityRightParity2Format, getLeftParity, "LeftParity")
STATIC_PARITY(Wiegand37WithFacilityRightParity2Format, getRightParity1, "RightParity1") STATIC_PARITY(Wiegand37WithFacilityRightParity2Format, getRightParity2, "RightParity2")

LIFE(DataClockFormat, StaticFormat) NEW(DataClockFormat) LEN(DataClockFormat) FORMAT_BASICS(DataClockFormat) LINEAR(DataClockFormat)
FORMAT_LINEAR(DataClockFormat)
API(data, unsigned char, DataClockFormat_getRightParity, (void* d, int type, void* positions), { return parity(bits(d), type, ref<Positions>(positions)); })
STATIC_PARITY(DataClockFormat, getRightParity1, "RightParity1") STATIC_PARITY(DataClockFormat, getRightParity2, "RightParity2")
STATIC_PARITY(DataClockFormat, getRightParity3, "RightParity3") STATIC_PARITY(DataClockFormat, getRightParity4, "RightParity4")
LIFE(Getronik40BitFormat, StaticFormat) NEW(Getronik40BitFormat) LEN(Getronik40BitFormat) FORMAT_BASICS(Getronik40BitFormat)
LINEAR(Getronik40BitFormat) FORMAT_LINEAR(Getronik40BitFormat) VALUE(Getronik40BitFormat, unsigned short, Field, "Field")
STATIC_PARITY(Getronik40BitFormat, getRightParity, "RightParity")
LIFE(HIDHoneywell40BitFormat, StaticFormat) NEW(HIDHoneywell40BitFormat) LEN(HIDHoneywell40BitFormat) FORMAT_BASICS(HIDHoneywell40BitFormat)
LINEAR(HIDHoneywell40BitFormat) FORMAT_LINEAR(HIDHoneywell40BitFormat) VALUE(HIDHoneywell40BitFormat, unsigned short, FacilityCode, "FacilityCode")
API(data, unsigned char, HIDHoneywell40BitFormat_getRightParity, (void* d, unsigned char n), { return HIDHoneywell40BitFormat().parityBit("RightParity" + std::to_string(n), bits(d)); })
LIFE(BariumFerritePCSCFormat, StaticFormat) NEW(BariumFerritePCSCFormat) LEN(BariumFerritePCSCFormat) FORMAT_BASICS(BariumFerritePCSCFormat)
LINEAR(BariumFerritePCSCFormat) FORMAT_LINEAR(BariumFerritePCSCFormat) VALUE(BariumFerritePCSCFormat, unsigned short, FacilityCode, "FacilityCode")
API(data, unsigned char, BariumFerritePCSCFormat_calcChecksum, (void* d), { return xorOf(bv(d)); })

LIFE(FASCN200BitFormat, StaticFormat) NEW(FASCN200BitFormat) LEN(FASCN200BitFormat) FORMAT_BASICS(FASCN200BitFormat) LINEAR(FASCN200BitFormat) FORMAT_LINEAR(FASCN200BitFormat)
API(data, unsigned char, FASCN200BitFormat_FASCN_SS_get, (), { return FASCN_SS; })
API(data, unsigned char, FASCN200BitFormat_FASCN_FS_get, (), { return FASCN_FS; })
API(data, unsigned char, FASCN200BitFormat_FASCN_ES_get, (), { return FASCN_ES; })
API(data, unsigned char, FASCN200BitFormat_FASCN_SS_WITH_PARITY_get, (), { return fascnWithParity(FASCN_SS); })
API(data, unsigned char, FASCN200BitFormat_FASCN_FS_WITH_PARITY_get, (), { return fascnWithParity(FASCN_FS); })
API(data, unsigned char, FASCN200BitFormat_FASCN_ES_WITH_PARITY_get, (), { return fascnWithParity(FASCN_ES); })
VALUE(FASCN200BitFormat, unsigned short, AgencyCode, "AgencyCode") VALUE(FASCN200BitFormat, unsigned short, SystemCode, "SystemCode")
VALUE(FASCN200BitFormat, unsigned char, SerieCode, "SerieCode") VALUE(FASCN200BitFormat, unsigned char, CredentialCode, "CredentialCode")
VALUE(FASCN200BitFormat, uint64_t, PersonIdentifier, "PersonIdentifier") VALUE(FASCN200BitFormat, int, OrganizationalCategory, "OrganizationalCategory")
VALUE(FASCN200BitFormat, unsigned short, OrganizationalIdentifier, "OrganizationalIdentifier") VALUE(FASCN200BitFormat, int, POACategory, "POACategory")
API(data, unsigned char, FASCN200BitFormat_calculateLRC, (void* p, void* d), { return FASCN200BitFormat::lrc(bits(d)); })

LIFE(ASCIIFormat, StaticFormat) NEW(ASCIIFormat) LEN(ASCIIFormat) FORMAT_BASICS(ASCIIFormat) LINEAR(ASCIIFormat) USER_CONFIGURATION(ASCIIFormat)
API(data, char*, ASCIIFormat_getASCIIValue, (void* p), { return returnString(obj<ASCIIFormat>(p).text); })
API(data, void, ASCIIFormat_setASCIIValue, (void* p, const char* v), { obj<ASCIIFormat>(p).text = str(v); })
API(data, unsigned, ASCIIFormat_getASCIILength, (void* p), { return obj<ASCIIFormat>(p).length; })
API(data, void, ASCIIFormat_setASCIILength, (void* p, unsigned v), { obj<ASCIIFormat>(p).length = v; })
API(data, unsigned char, ASCIIFormat_getPadding, (void* p), { return obj<ASCIIFormat>(p).padding; })
API(data, void, ASCIIFormat_setPadding, (void* p, unsigned char v), { obj<ASCIIFormat>(p).padding = v; })
LIFE(RawFormat, StaticFormat) NEW(RawFormat) LEN(RawFormat) FORMAT_BASICS(RawFormat) LINEAR(RawFormat) USER_CONFIGURATION(RawFormat)
API(data, unsigned, RawFormat_getFieldLength, (void* p, const char* f), { return obj<RawFormat>(p).getFieldLength(str(f)); })
API(data, void*, RawFormat_getRawData, (void* p), { return newVector(obj<RawFormat>(p).raw); })
API(data, void, RawFormat_setRawData, (void* p, void* d), { obj<RawFormat>(p).raw = bv(d); })
LIFE(CustomFormat, Format) NEW(CustomFormat) LEN(CustomFormat) FORMAT_BASICS(CustomFormat) LINEAR(CustomFormat)
API(data, void, CustomFormat_setName, (void* p, const char* n), { obj<CustomFormat>(p).name = str(n); })
API(data, unsigned, CustomFormat_getSkeletonLinearData, (void* p, void* d), { return obj<CustomFormat>(p).getSkeletonLinearData(bv(d)); })
API(data, void, CustomFormat_setSkeletonLinearData, (void* p, void* d), { obj<CustomFormat>(p).setSkeletonLinearData(bv(d)); })
API(data, void*, CustomFormat_getFieldForPosition, (void* p, unsigned pos), { return obj<CustomFormat>(p).fieldForPosition(pos); })

// Data fields
#define FIELD_LINEAR(C) \
  API(data, void*, C##_getLinearData, (void* p, void* d), { return newStream(obj<C>(p).getLinearData(bits(d))); }) \
  API(data, void, C##_setLinearData, (void* p, void* d), { obj<C>(p).setLinearData(bitsOf(bv(d))); }) \
  API(data, unsigned, C##_checkSkeleton, (void* p, void* f), { return obj<C>(p).checkSkeleton(fieldOrNull(f)); })
#define DFTYPE(C) API(data, int, C##_getDFType, (void* p), { return obj<C>(p).getDFType(); })
LIFE(DataField, XmlSerializable) LEN(DataField) DFTYPE(DataField) FIELD_LINEAR(DataField) XML(DataField)
API(data, void, DataField_setPosition, (void* p, unsigned v), { obj<DataField>(p).setPosition(v); })
API(data, unsigned, DataField_getPosition, (void* p), { return obj<DataField>(p).position; })
API(data, void, DataField_setName, (void* p, const char* v), { obj<DataField>(p).name = str(v); })
API(data, char*, DataField_getName, (void* p), { return returnString(obj<DataField>(p).name); })
DELETE_PLAIN(data, DataFieldEnableShared, DataFieldEnableShared)
API(data, void*, DataFieldEnableShared_shared_from_this, (void* p), { return hold(ref<DataFieldEnableShared>(p).lock()); })

LIFE(ValueDataField, DataField) DFTYPE(ValueDataField) XML(ValueDataField)
API(data, void, ValueDataField_setDataLength, (void* p, unsigned v), { obj<ValueDataField>(p).length = v; })
API(data, void*, ValueDataField_getDataRepresentation, (void* p), { return hold(obj<ValueDataField>(p).representation); })
API(data, void, ValueDataField_setDataRepresentation, (void* p, void* r), {
  if (!r) throw std::invalid_argument("null data representation");
  obj<ValueDataField>(p).representation = sp<DataRepresentation>(r);
})
API(data, void*, ValueDataField_getDataType, (void* p), { return hold(obj<ValueDataField>(p).type); })
API(data, void, ValueDataField_setDataType, (void* p, void* t), {
  if (!t) throw std::invalid_argument("null data type");
  obj<ValueDataField>(p).type = sp<DataType>(t);
})
API(data, void, ValueDataField_setIsFixedField, (void* p, unsigned v), { obj<ValueDataField>(p).isFixed = v; })
API(data, unsigned, ValueDataField_getIsFixedField, (void* p), { return obj<ValueDataField>(p).isFixed; })
API(data, void, ValueDataField_setIsIdentifier, (void* p, unsigned v), { obj<ValueDataField>(p).isIdentifier = v; })
API(data, unsigned, ValueDataField_getIsIdentifier, (void* p), { return obj<ValueDataField>(p).isIdentifier; })
API(data, void, ValueDataField_convertNumericData, (void* p, void* d, uint64_t v, unsigned n), { obj<ValueDataField>(p).convertNumericData(bits(d), v, n); })
API(data, void, ValueDataField_convertBinaryData, (void* p, void* d, unsigned n, void* out), { obj<ValueDataField>(p).convertBinaryData(bits(d), n, bits(out)); })
API(data, uint64_t, ValueDataField_revertNumericData, (void* p, void* d, unsigned pos, unsigned n), { return obj<ValueDataField>(p).revertNumericData(bits(d), pos, n); })
API(data, void*, ValueDataField_revertBinaryData, (void* p, void* d, unsigned pos, unsigned n), { return newStream(obj<ValueDataField>(p).revertBinaryData(bits(d), pos, n)); })

LIFE(NumberDataField, ValueDataField) NEW(NumberDataField) DFTYPE(NumberDataField) FIELD_LINEAR(NumberDataField) XML(NumberDataField) XMLNODE(NumberDataField)
API(data, void, NumberDataField_setValue, (void* p, int64_t v), { obj<NumberDataField>(p).value = v; })
API(data, int64_t, NumberDataField_getValue, (void* p), { return obj<NumberDataField>(p).value; })
LIFE(BinaryDataField, ValueDataField) NEW(BinaryDataField) DFTYPE(BinaryDataField) FIELD_LINEAR(BinaryDataField) XML(BinaryDataField) XMLNODE(BinaryDataField)
API(data, void, BinaryDataField_setValue, (void* p, void* v), { obj<BinaryDataField>(p).value = bv(v); })
API(data, void*, BinaryDataField_getValue, (void* p), { return newVector(obj<BinaryDataField>(p).value); })
API(data, void, BinaryDataField_setPaddingChar, (void* p, unsigned char v), { obj<BinaryDataField>(p).padding = v; })
API(data, unsigned char, BinaryDataField_getPaddingChar, (void* p), { return obj<BinaryDataField>(p).padding; })
LIFE(ParityDataField, DataField) NEW(ParityDataField) DFTYPE(ParityDataField) FIELD_LINEAR(ParityDataField) XML(ParityDataField) XMLNODE(ParityDataField)
API(data, void, ParityDataField_setPosition, (void* p, unsigned v), { obj<ParityDataField>(p).setPosition(v); })
API(data, void, ParityDataField_setParityType, (void* p, int v), { obj<ParityDataField>(p).parityType = v; })
API(data, int, ParityDataField_getParityType, (void* p), { return obj<ParityDataField>(p).parityType; })
API(data, void, ParityDataField_setBitsUsePositions, (void* p, void* v), { obj<ParityDataField>(p).positions = ref<Positions>(v); })
API(data, void*, ParityDataField_getBitsUsePositions, (void* p), { return newVector(obj<ParityDataField>(p).positions); })
API(data, unsigned, ParityDataField_checkFieldDependecy, (void* p, void* f), { return obj<ParityDataField>(p).checkFieldDependecy(obj<DataField>(f)); })

typedef std::vector<shared_ptr<DataField>> DataFieldVector;
API(data, void*, new_DataFieldVector, (), { return new DataFieldVector(); })
DELETE_PLAIN(data, DataFieldVector, DataFieldVector)
API(data, int, DataFieldVector_size, (void* v), { return ref<DataFieldVector>(v).size(); })
API(data, void*, DataFieldVector_getitem, (void* v, int i), { return &ref<DataFieldVector>(v).at(i); })
API(data, void, DataFieldVector_setitem, (void* v, int i, void* f), { ref<DataFieldVector>(v).at(i) = sp<DataField>(f); })
API(data, void, DataFieldVector_Add, (void* v, void* f), { ref<DataFieldVector>(v).push_back(sp<DataField>(f)); })

typedef std::vector<string> StringCollection;
API(std, void*, new_StringCollection, (), { return new StringCollection(); })
DELETE_PLAIN(std, StringCollection, StringCollection)
API(std, int, StringCollection_size, (void* v), { return ref<StringCollection>(v).size(); })
API(std, char*, StringCollection_getitem, (void* v, int i), { return returnString(ref<StringCollection>(v).at(i)); })
API(std, void, StringCollection_setitem, (void* v, int i, const char* s), { ref<StringCollection>(v).at(i) = str(s); })
API(std, void, StringCollection_Add, (void* v, const char* s), { ref<StringCollection>(v).push_back(str(s)); })

// Data types and representations
#define CONVERSION(C, Base) LIFE(C, Base) NEW(C) NAME_TYPE(C)
#define DATA_TYPE(C) CONVERSION(C, DataType) \
  API(data, void*, C##_convert, (void* p, uint64_t v, unsigned n), { return newStream(obj<C>(p).convert(v, n)); }) \
  API(data, uint64_t, C##_revert, (void* p, void* d, unsigned n), { return obj<C>(p).revert(bits(d), n); })
#define REPRESENTATION_MEMBERS(C) \
  API(data, void*, C##_convertNumeric, (void* p, void* d), { return newStream(obj<C>(p).convertNumeric(bits(d))); }) \
  API(data, void*, C##_convertBinary, (void* p, void* d), { return newStream(obj<C>(p).convertBinary(bits(d))); }) \
  API(data, unsigned, C##_convertLength, (void* p, unsigned n), { return obj<C>(p).convertLength(n); }) \
  API(data, void*, C##_revertNumeric, (void* p, void* d), { return newStream(obj<C>(p).revertNumeric(bits(d))); }) \
  API(data, void*, C##_revertBinary, (void* p, void* d), { return newStream(obj<C>(p).revertBinary(bits(d))); })
DELETE_SHARED(data, DataType) NAME_TYPE(DataType)
API(data, void*, DataType_convert, (void* p, uint64_t v, unsigned n), { return newStream(obj<DataType>(p).convert(v, n)); })
API(data, uint64_t, DataType_revert, (void* p, void* d, unsigned n), { return obj<DataType>(p).revert(bits(d), n); })
DATA_TYPE(BinaryDataType) DATA_TYPE(BCDNibbleDataType) DATA_TYPE(BCDByteDataType)
DELETE_SHARED(data, DataRepresentation) NAME_TYPE(DataRepresentation) REPRESENTATION_MEMBERS(DataRepresentation)
CONVERSION(BigEndianDataRepresentation, DataRepresentation) REPRESENTATION_MEMBERS(BigEndianDataRepresentation)
CONVERSION(LittleEndianDataRepresentation, DataRepresentation) REPRESENTATION_MEMBERS(LittleEndianDataRepresentation)
CONVERSION(NoDataRepresentation, DataRepresentation) REPRESENTATION_MEMBERS(NoDataRepresentation)

// What the card services read and write of a format.
ByteVector formatLinearData(Format& format) { return format.getLinearData(); }
void setFormatLinearData(Format& format, const ByteVector& data) { format.setLinearData(data); }
unsigned formatDataLength(Format& format) { return format.getDataLength(); }
void serializeFormat(Format& format, xmlNodePtr parent) { format.serialize(parent); }
ByteVector formatIdentifier(Format& format) { return format.getIdentifier(); }
string formatName(Format& format) { return format.getName(); }
std::vector<shared_ptr<Format>> allFormats() {
  std::vector<shared_ptr<Format>> all;
  for (int type = FT_CUSTOM; type <= FT_RAW; ++type) all.push_back(newFormat(type));
  return all;
}
// The first format whose node the XML holds.
shared_ptr<Format> formatFromXml(const string& xml, const string& rootNode) {
  for (int type = FT_CUSTOM; type <= FT_RAW; ++type) {
    auto f = newFormat(type);
    if (xml.find("<" + f->getDefaultXmlNodeName()) == string::npos) continue;
    f->XmlSerializable::unSerialize(xml, rootNode);
    return f;
  }
  throw std::invalid_argument("no format node in the XML");
}

// FormatInfos, AccessInfo, Location
NEW_PLAIN(data, FormatInfos, new_FormatInfos)
DELETE_PLAIN(data, FormatInfos, FormatInfos)
#define INFO(Member, T, field) \
  API(data, void*, FormatInfos_get##Member, (void* p), { auto& v = ref<FormatInfos>(p).field; return v ? &v : nullptr; }) \
  API(data, void, FormatInfos_set##Member, (void* p, void* v), { ref<FormatInfos>(p).field = sp<T>(v); })
INFO(Format, Format, format) INFO(Location, Location, location) INFO(AiToUse, AccessInfo, aiToUse) INFO(AiToWrite, AccessInfo, aiToWrite)
LIFE(AccessInfo, XmlSerializable)
API(data, void, AccessInfo_generateInfos, (void* p), { obj<AccessInfo>(p).generateInfos(); })
API(data, char*, AccessInfo_getCardType, (void* p), { return returnString(obj<AccessInfo>(p).getCardType()); })
API(data, char*, AccessInfo_generateSimpleKey, (unsigned n), { return returnString(randomKey(n, false)); })
API(data, char*, AccessInfo_generateSimpleDESKey, (unsigned n), { return returnString(randomKey(n, true)); })
API(data, unsigned, AccessInfo_IsEqual, (void* p, void* o), { return o && obj<AccessInfo>(p).isEqual(obj<AccessInfo>(o)); })
API(data, unsigned, AccessInfo_IsDifferent, (void* p, void* o), { return !(o && obj<AccessInfo>(p).isEqual(obj<AccessInfo>(o))); })
LIFE(Location, XmlSerializable)
API(data, char*, Location_getCardType, (void* p), { return returnString(obj<Location>(p).getCardType()); })
API(data, void, Location_incrementOffset, (void* p, int n), { obj<Location>(p).incrementOffset(n); })
API(data, unsigned, Location_IsEqual, (void* p, void* o), { return o && obj<Location>(p).isEqual(obj<Location>(o)); })
API(data, unsigned, Location_IsDifferent, (void* p, void* o), { return !(o && obj<Location>(p).isEqual(obj<Location>(o))); })
