// Stand-in of the native library: NFC data, after the NFC Forum formats. NDEF records and messages
// (NDEF 1.0, Text and URI RTDs), the NDEF message TLV and the lock and memory control TLVs of the
// Type 2 Tag data area, their XML, computed for real.
#include <algorithm>
#include "bits.hpp"
#include "xml.hpp"

// An XML child holding a number no larger than max.
static unsigned childByte(xmlNodePtr node, const std::string& name, unsigned max = 255) {
  unsigned long long v = childNumber(node, name);
  if (v > max) throw std::invalid_argument("value too large in XML node " + name);
  return v;
}

static unsigned char nibble(unsigned v) {
  if (v > 15) throw std::out_of_range("value does not fit the four bits of its TLV field");
  return v;
}

static ByteVector bytesOf(const std::string& s) { return ByteVector(s.begin(), s.end()); }

// The text, given as UTF-8, in UTF-16 big endian (the Text RTD's byte order without a mark).
static ByteVector utf16be(const std::string& s) {
  ByteVector out;
  auto put = [&](uint32_t u) { out.push_back(u >> 8); out.push_back(u & 0xFF); };
  for (size_t i = 0; i < s.size();) {
    unsigned char c = s[i];
    int n = c < 0x80 ? 0 : (c >> 5) == 6 ? 1 : (c >> 4) == 14 ? 2 : (c >> 3) == 30 ? 3 : -1;
    if (n < 0 || s.size() - i < size_t(n) + 1) throw std::invalid_argument("the text is not UTF-8");
    uint32_t cp = n ? c & (0x3F >> n) : c;
    for (int k = 1; k <= n; ++k) {
      unsigned char cc = s[i + k];
      if ((cc & 0xC0) != 0x80) throw std::invalid_argument("the text is not UTF-8");
      cp = cp << 6 | (cc & 0x3F);
    }
    i += n + 1;
    if (cp >= 0x10000) { cp -= 0x10000; put(0xD800 | cp >> 10); put(0xDC00 | (cp & 0x3FF)); }
    else put(cp);
  }
  return out;
}

// A TLV of the Type 2 Tag data area: T, L on one byte (or FF and two bytes from 0xFF on), V.
static ByteVector toTlv(unsigned char t, const ByteVector& v) {
  if (v.size() > 0xFFFE) throw std::invalid_argument("value too long for a TLV");
  ByteVector out{t};
  if (v.size() < 0xFF) out.push_back(v.size());
  else { out.push_back(0xFF); out.push_back(v.size() >> 8); out.push_back(v.size() & 0xFF); }
  out.insert(out.end(), v.begin(), v.end());
  return out;
}

// The value of the first TLV of type t in a data area, walking NULL TLVs (no length) and the other
// TLVs by their length, up to the Terminator TLV. False when there is none.
static bool findTlv(const ByteVector& area, unsigned char t, ByteVector& value) {
  for (size_t i = 0; i < area.size() && area[i] != 0xFE;) {
    if (area[i] == 0x00) { ++i; continue; }
    if (area.size() - i < 2 || (area[i + 1] == 0xFF && area.size() - i < 4)) throw std::invalid_argument("truncated TLV length");
    size_t header = area[i + 1] == 0xFF ? 4 : 2;
    size_t length = header == 4 ? area[i + 2] << 8 | area[i + 3] : area[i + 1];
    if (area.size() - i - header < length) throw std::invalid_argument("truncated TLV value");
    if (area[i] == t) { value.assign(area.begin() + i + header, area.begin() + i + header + length); return true; }
    i += header + length;
  }
  return false;
}

class NdefRecord : public XmlSerializable {
 public:
  unsigned char tnf = 0;  // TNF_EMPTY
  ByteVector type, id, payload;

  void setTnf(int t) {
    if (t < 0 || t > 7) throw std::invalid_argument("a type name format has three bits");
    tnf = t;
  }
  // Header (MB ME CF SR IL TNF), type length, payload length (one byte in a short record, else
  // four), id length when there is an id, then type, id and payload.
  ByteVector encode(bool first, bool last) const {
    if (type.size() > 255 || id.size() > 255) throw std::invalid_argument("record type or id longer than 255 bytes");
    bool shortRecord = payload.size() < 256;
    ByteVector out{(unsigned char)((first ? 0x80 : 0) | (last ? 0x40 : 0) | (shortRecord ? 0x10 : 0) | (id.empty() ? 0 : 0x08) | tnf),
                   (unsigned char)type.size()};
    if (shortRecord) out.push_back(payload.size());
    else for (int s = 24; s >= 0; s -= 8) out.push_back(payload.size() >> s);
    if (!id.empty()) out.push_back(id.size());
    for (const ByteVector* part : {&type, &id, &payload}) out.insert(out.end(), part->begin(), part->end());
    return out;
  }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
    addChild(node, "Tnf", std::to_string(tnf));
    addChild(node, "Type", toHex(type));
    addChild(node, "Id", toHex(id));
    addChild(node, "Payload", toHex(payload));
  }
  void unSerialize(xmlNodePtr node) override {
    setTnf(childByte(node, "Tnf", 7));
    type = fromHex(childText(node, "Type"));
    id = fromHex(childText(node, "Id"));
    payload = fromHex(childText(node, "Payload"));
  }
  std::string getDefaultXmlNodeName() override { return "NdefRecord"; }
};

typedef std::vector<std::shared_ptr<NdefRecord>> NdefRecordCollection;

class NfcData : public XmlSerializable {};

class NdefMessage : public NfcData {
 public:
  NdefRecordCollection records;

  NdefMessage() {}
  explicit NdefMessage(const ByteVector& data) { decode(data); }

  ByteVector encode() const {
    ByteVector out;
    for (size_t i = 0; i < records.size(); ++i) {
      ByteVector r = records[i]->encode(i == 0, i + 1 == records.size());
      out.insert(out.end(), r.begin(), r.end());
    }
    return out;
  }
  // The records of an encoded message: MB on the first only, ME on the last, nothing after it.
  void decode(const ByteVector& d) {
    size_t pos = 0;
    auto take = [&](size_t n) {
      if (d.size() - pos < n) throw std::invalid_argument("truncated NDEF record");
      pos += n;
      return d.begin() + (pos - n);
    };
    for (bool end = d.empty(); !end;) {
      unsigned char h = *take(1);
      if (bool(h & 0x80) != records.empty()) throw std::invalid_argument("NDEF message begin flag misplaced");
      if (h & 0x20) throw std::invalid_argument("chunked NDEF records are not supported");
      size_t typeLength = *take(1), payloadLength = 0, idLength = 0;
      if (h & 0x10) payloadLength = *take(1);
      else { auto p = take(4); for (int i = 0; i < 4; ++i) payloadLength = payloadLength << 8 | p[i]; }
      if (h & 0x08) idLength = *take(1);
      auto r = std::make_shared<NdefRecord>();
      r->tnf = h & 0x07;
      auto t = take(typeLength); r->type.assign(t, t + typeLength);
      auto i = take(idLength); r->id.assign(i, i + idLength);
      auto p = take(payloadLength); r->payload.assign(p, p + payloadLength);
      records.push_back(r);
      end = h & 0x40;
    }
    if (pos != d.size()) throw std::invalid_argument("data after the last NDEF record");
  }
  void add(unsigned char tnf, const std::string& type, const ByteVector& payload) {
    auto r = std::make_shared<NdefRecord>();
    r->tnf = tnf; r->type = bytesOf(type); r->payload = payload;
    records.push_back(r);
  }
  // Text RTD: status byte (bit 7 UTF-16, bits 5..0 the language code's length), language, text.
  void addTextRecord(const std::string& text, const std::string& language, int utf) {
    if (utf != 0 && utf != 1) throw std::invalid_argument("unknown text encoding");
    if (language.size() > 63) throw std::invalid_argument("language code longer than 63 bytes");
    ByteVector payload{(unsigned char)((utf ? 0x80 : 0) | language.size())};
    ByteVector body = utf ? utf16be(text) : bytesOf(text);
    payload.insert(payload.end(), language.begin(), language.end());
    payload.insert(payload.end(), body.begin(), body.end());
    add(0x01, "T", payload);
  }
  // URI RTD: the identifier code of the prefix, then the rest of the URI.
  void addUriRecord(const std::string& uri, int code) {
    if (code < 0 || code > 0x23) throw std::invalid_argument("unknown URI identifier code");
    ByteVector payload{(unsigned char)code};
    payload.insert(payload.end(), uri.begin(), uri.end());
    add(0x01, "U", payload);
  }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
    for (auto& r : records) r->serialize(node);
  }
  void unSerialize(xmlNodePtr node) override {
    NdefRecordCollection read;
    for (xmlNodePtr c = node->children; c; c = c->next) {
      if (c->type != XML_ELEMENT_NODE || std::string((const char*)c->name) != "NdefRecord") continue;
      read.push_back(std::make_shared<NdefRecord>());
      read.back()->unSerialize(c);
    }
    records = read;
  }
  std::string getDefaultXmlNodeName() override { return "NdefMessage"; }
};

// Where a control TLV points: byte address PageAddr * 2^BytesPerPage + ByteOffset, the first
// value byte being PageAddr and ByteOffset, a nibble each. BytesPerPage is the exponent field.
struct Position {
  unsigned char page = 0, offset = 0, bytesPerPage = 0;

  int address() const { return page << bytesPerPage | offset; }
  unsigned char byte() const { return page << 4 | offset; }
  void setByte(unsigned char b) { page = b >> 4; offset = b & 15; }
  // The smallest page size from four bytes (a Type 2 Tag page) up that reaches the address.
  void place(int addr) {
    if (addr < 0) throw std::out_of_range("negative byte address");
    for (unsigned e = 2; e <= 15; ++e)
      if ((addr >> e) <= 15 && (addr & ((1 << e) - 1)) <= 15) { page = addr >> e; offset = addr & ((1 << e) - 1); bytesPerPage = e; return; }
    throw std::out_of_range("byte address out of a control TLV's reach");
  }
  void write(xmlNodePtr node) {
    addChild(node, "PageAddr", std::to_string(page));
    addChild(node, "Offset", std::to_string(offset));
    addChild(node, "BytesPerPage", std::to_string(bytesPerPage));
  }
  void read(xmlNodePtr node) {
    page = childByte(node, "PageAddr", 15); offset = childByte(node, "Offset", 15); bytesPerPage = childByte(node, "BytesPerPage", 15);
  }
};

static const ByteVector& threeBytes(const ByteVector& v) {
  if (v.size() != 3) throw std::invalid_argument("a control TLV value has three bytes");
  return v;
}

// Lock Control TLV (T = 01): Position, Size (number of dynamic lock bits), PageControl
// (BytesLockedPerLockBit and BytesPerPage exponents). The additional data size is the data area
// beyond the static 48 bytes (from byte 16): the dynamic lock bytes follow it, at 64 + size.
class LockControlTlv : public NfcData {
 public:
  Position pos;
  unsigned char numberOfDynamicLockBits = 0, bytesLockedPerLockBit = 0;

  LockControlTlv() {}
  explicit LockControlTlv(const ByteVector& data) {
    const ByteVector& v = threeBytes(data);
    pos.setByte(v[0]); numberOfDynamicLockBits = v[1]; bytesLockedPerLockBit = v[2] >> 4; pos.bytesPerPage = v[2] & 15;
  }
  // Without a number of lock bits, one bit for each 2^blplb bytes of the additional data.
  LockControlTlv(int ad, int nodlb, unsigned char blplb) {
    setAdditionalDataSize(ad);
    bytesLockedPerLockBit = nibble(blplb);
    if (nodlb < 0) nodlb = (ad + (1 << blplb) - 1) >> blplb;
    if (nodlb > 255) throw std::out_of_range("more than 255 dynamic lock bits");
    numberOfDynamicLockBits = nodlb;
  }
  int getAdditionalDataSize() const { return std::max(0, pos.address() - 64); }
  void setAdditionalDataSize(int ad) {
    if (ad < 0) throw std::out_of_range("negative additional data size");
    pos.place(64 + ad);
  }
  ByteVector value() const { return {pos.byte(), numberOfDynamicLockBits, (unsigned char)(bytesLockedPerLockBit << 4 | pos.bytesPerPage)}; }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
    pos.write(node);
    addChild(node, "NumberOfDynamicLockBits", std::to_string(numberOfDynamicLockBits));
    addChild(node, "BytesLockedPerLockBit", std::to_string(bytesLockedPerLockBit));
  }
  void unSerialize(xmlNodePtr node) override {
    pos.read(node);
    numberOfDynamicLockBits = childByte(node, "NumberOfDynamicLockBits");
    bytesLockedPerLockBit = childByte(node, "BytesLockedPerLockBit", 15);
  }
  std::string getDefaultXmlNodeName() override { return "LockControlTlv"; }
};

// Memory Control TLV (T = 02): Position, Size (reserved bytes), PageControl (BytesPerPage exponent).
class MemoryControlTlv : public NfcData {
 public:
  Position pos;
  unsigned char size = 0;

  MemoryControlTlv() {}
  explicit MemoryControlTlv(const ByteVector& data) {
    const ByteVector& v = threeBytes(data);
    pos.setByte(v[0]); size = v[1]; pos.bytesPerPage = v[2] & 15;
  }
  MemoryControlTlv(int byteAddr, unsigned char sz) : size(sz) { pos.place(byteAddr); }
  ByteVector value() const { return {pos.byte(), size, pos.bytesPerPage}; }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
    pos.write(node);
    addChild(node, "Size", std::to_string(size));
  }
  void unSerialize(xmlNodePtr node) override {
    pos.read(node);
    size = childByte(node, "Size");
  }
  std::string getDefaultXmlNodeName() override { return "MemoryControlTlv"; }
};

struct MemoryData {
  int byteAddr = 0;
  unsigned size = 0;
};

static ByteVector& bv(void* p) { return ref<ByteVector>(p); }
// An optional byte vector argument: null reads as empty.
static ByteVector optional(void* p) { return p ? bv(p) : ByteVector(); }

// The XML members every serializable class here exports.
#define XML_MEMBERS(mod, Name) \
  API(mod, void, Name##_serialize, (void* p, void* parent), { obj<Name>(p).serialize(static_cast<xmlNodePtr>(parent)); }) \
  API(mod, void, Name##_unSerialize, (void* p, void* node), { obj<Name>(p).unSerialize(static_cast<xmlNodePtr>(node)); }) \
  API(mod, char*, Name##_getDefaultXmlNodeName, (void* p), { return returnString(obj<Name>(p).getDefaultXmlNodeName()); })

// NdefRecord (data module)
NEW_SHARED(data, NdefRecord, new_NdefRecord)
DELETE_SHARED(data, NdefRecord)
UPCAST(data, NdefRecord, XmlSerializable)
API(data, unsigned, NdefRecord_getEncodedSize, (void* p), { return obj<NdefRecord>(p).encode(false, false).size(); })
API(data, void*, NdefRecord_encode, (void* p, unsigned first, unsigned last), { return newVector(obj<NdefRecord>(p).encode(first, last)); })
API(data, void, NdefRecord_init, (void* p, int tnf, void* type, void* id, void* payload), {
  auto& r = obj<NdefRecord>(p);
  r.setTnf(tnf); r.type = optional(type); r.id = optional(id); r.payload = optional(payload);
})
API(data, void, NdefRecord_setTnf, (void* p, int tnf), { obj<NdefRecord>(p).setTnf(tnf); })
API(data, int, NdefRecord_getTnf, (void* p), { return obj<NdefRecord>(p).tnf; })
API(data, void, NdefRecord_setType, (void* p, void* v), { obj<NdefRecord>(p).type = bv(v); })
API(data, void*, NdefRecord_getType, (void* p), { return &obj<NdefRecord>(p).type; })
API(data, void, NdefRecord_setPayload, (void* p, void* v), { obj<NdefRecord>(p).payload = bv(v); })
API(data, void*, NdefRecord_getPayload, (void* p), { return &obj<NdefRecord>(p).payload; })
API(data, void, NdefRecord_setId, (void* p, void* v), { obj<NdefRecord>(p).id = bv(v); })
API(data, void*, NdefRecord_getId, (void* p), { return &obj<NdefRecord>(p).id; })
XML_MEMBERS(data, NdefRecord)

// NdefRecordCollection (core module): the message's records, shared.
NEW_PLAIN(core, NdefRecordCollection, new_NdefRecordCollection)
DELETE_PLAIN(core, NdefRecordCollection, NdefRecordCollection)
API(core, int, NdefRecordCollection_size, (void* v), { return ref<NdefRecordCollection>(v).size(); })
API(core, void*, NdefRecordCollection_getitem, (void* v, int i), { return hold(ref<NdefRecordCollection>(v).at(i)); })
API(core, void, NdefRecordCollection_Add, (void* v, void* r), { obj<NdefRecord>(r); ref<NdefRecordCollection>(v).push_back(sp<NdefRecord>(r)); })

// NfcData, NdefMessage (core module)
DELETE_SHARED(core, NfcData)
UPCAST(core, NfcData, XmlSerializable)
NEW_SHARED(core, NdefMessage, new_NdefMessage__SWIG_0)
API(core, void*, new_NdefMessage__SWIG_1, (void* data), { return hold(std::make_shared<NdefMessage>(bv(data))); })
DELETE_SHARED(core, NdefMessage)
UPCAST(core, NdefMessage, NfcData)
API(core, void*, NdefMessage_encode, (void* p), { return newVector(obj<NdefMessage>(p).encode()); })
API(core, void, NdefMessage_addRecord, (void* p, void* r), { obj<NdefRecord>(r); obj<NdefMessage>(p).records.push_back(sp<NdefRecord>(r)); })
API(core, void, NdefMessage_removeRecord, (void* p, unsigned i), {
  auto& records = obj<NdefMessage>(p).records;
  if (i >= records.size()) throw std::out_of_range("no record at this index");
  records.erase(records.begin() + i);
})
API(core, void, NdefMessage_addTextRecord__SWIG_0, (void* p, const char* text, const char* language, int utf), { obj<NdefMessage>(p).addTextRecord(str(text), str(language), utf); })
API(core, void, NdefMessage_addTextRecord__SWIG_1, (void* p, const char* text, const char* language), { obj<NdefMessage>(p).addTextRecord(str(text), str(language), 0); })
API(core, void, NdefMessage_addEmptyRecord, (void* p), { obj<NdefMessage>(p).add(0x00, "", {}); })
API(core, void, NdefMessage_addUriRecord, (void* p, const char* uri, int code), { obj<NdefMessage>(p).addUriRecord(str(uri), code); })
API(core, void, NdefMessage_addMimeMediaRecord, (void* p, const char* mime, void* payload), { obj<NdefMessage>(p).add(0x02, str(mime), bv(payload)); })
API(core, unsigned, NdefMessage_getRecordCount, (void* p), { return obj<NdefMessage>(p).records.size(); })
API(core, void*, NdefMessage_getRecords, (void* p), { return &obj<NdefMessage>(p).records; })
XML_MEMBERS(core, NdefMessage)
// The NDEF Message TLV (T = 03) of a data area; null when the area holds none.
API(core, void*, NdefMessage_TLVToNdefMessage, (void* tlv), {
  ByteVector value;
  return findTlv(bv(tlv), 0x03, value) ? hold(std::make_shared<NdefMessage>(value)) : nullptr;
})
API(core, void*, NdefMessage_NdefMessageToTLV, (void* p), { return newVector(toTlv(0x03, obj<NdefMessage>(p).encode())); })

// LockControlTlv (core module)
NEW_SHARED(core, LockControlTlv, new_LockControlTlv__SWIG_0)
API(core, void*, new_LockControlTlv__SWIG_1, (void* data), { return hold(std::make_shared<LockControlTlv>(bv(data))); })
API(core, void*, new_LockControlTlv__SWIG_2, (int ad, unsigned char nodlb, unsigned char blplb), { return hold(std::make_shared<LockControlTlv>(ad, nodlb, blplb)); })
API(core, void*, new_LockControlTlv__SWIG_3, (int ad, unsigned char nodlb), { return hold(std::make_shared<LockControlTlv>(ad, nodlb, 3)); })
API(core, void*, new_LockControlTlv__SWIG_4, (int ad), { return hold(std::make_shared<LockControlTlv>(ad, -1, 3)); })
DELETE_SHARED(core, LockControlTlv)
UPCAST(core, LockControlTlv, NfcData)
API(core, int, LockControlTlv_getAdditionalDataSize, (void* p), { return obj<LockControlTlv>(p).getAdditionalDataSize(); })
API(core, void, LockControlTlv_setAdditionalDataSize, (void* p, int ad), { obj<LockControlTlv>(p).setAdditionalDataSize(ad); })
API(core, unsigned char, LockControlTlv_getNumberOfDynamicLockBits, (void* p), { return obj<LockControlTlv>(p).numberOfDynamicLockBits; })
API(core, void, LockControlTlv_setNumberOfDynamicLockBits, (void* p, unsigned char v), { obj<LockControlTlv>(p).numberOfDynamicLockBits = v; })
API(core, unsigned char, LockControlTlv_getBytesLockedPerLockBit, (void* p), { return obj<LockControlTlv>(p).bytesLockedPerLockBit; })
API(core, void, LockControlTlv_setBytesLockedPerLockBit, (void* p, unsigned char v), { obj<LockControlTlv>(p).bytesLockedPerLockBit = nibble(v); })
API(core, unsigned char, LockControlTlv_getBytesPerPage, (void* p), { return obj<LockControlTlv>(p).pos.bytesPerPage; })
API(core, void, LockControlTlv_setBytesPerPage, (void* p, unsigned char v), { obj<LockControlTlv>(p).pos.bytesPerPage = nibble(v); })
API(core, unsigned char, LockControlTlv_getOffset, (void* p), { return obj<LockControlTlv>(p).pos.offset; })
API(core, void, LockControlTlv_setOffest, (void* p, unsigned char v), { obj<LockControlTlv>(p).pos.offset = nibble(v); })
API(core, unsigned char, LockControlTlv_getPageAddr, (void* p), { return obj<LockControlTlv>(p).pos.page; })
API(core, void, LockControlTlv_setPageAddr, (void* p, unsigned char v), { obj<LockControlTlv>(p).pos.page = nibble(v); })
API(core, unsigned char, LockControlTlv_getDynamicLockBytesPosition, (void* p), { return obj<LockControlTlv>(p).pos.byte(); })
API(core, void, LockControlTlv_setDynamicLockBytesPosition, (void* p, unsigned char v), { obj<LockControlTlv>(p).pos.setByte(v); })
XML_MEMBERS(core, LockControlTlv)
API(core, void*, LockControlTlv_tlvToLockControl, (void* tlv), {
  ByteVector value;
  return findTlv(bv(tlv), 0x01, value) ? hold(std::make_shared<LockControlTlv>(value)) : nullptr;
})
API(core, void*, LockControlTlv_lockControlToTLV, (void* p), { return newVector(toTlv(0x01, obj<LockControlTlv>(p).value())); })

// MemoryControlTlv (core module)
NEW_SHARED(core, MemoryControlTlv, new_MemoryControlTlv__SWIG_0)
API(core, void*, new_MemoryControlTlv__SWIG_1, (void* data), { return hold(std::make_shared<MemoryControlTlv>(bv(data))); })
API(core, void*, new_MemoryControlTlv__SWIG_2, (int byteAddr, unsigned char size), { return hold(std::make_shared<MemoryControlTlv>(byteAddr, size)); })
DELETE_SHARED(core, MemoryControlTlv)
UPCAST(core, MemoryControlTlv, NfcData)
API(core, int, MemoryControlTlv_getByteAddr, (void* p), { return obj<MemoryControlTlv>(p).pos.address(); })
API(core, void, MemoryControlTlv_setByteAddr, (void* p, int addr), { obj<MemoryControlTlv>(p).pos.place(addr); })
API(core, unsigned char, MemoryControlTlv_getPageAddr, (void* p), { return obj<MemoryControlTlv>(p).pos.page; })
API(core, void, MemoryControlTlv_setPageAddr, (void* p, unsigned char v), { obj<MemoryControlTlv>(p).pos.page = nibble(v); })
API(core, unsigned char, MemoryControlTlv_getOffset, (void* p), { return obj<MemoryControlTlv>(p).pos.offset; })
API(core, void, MemoryControlTlv_setOffset, (void* p, unsigned char v), { obj<MemoryControlTlv>(p).pos.offset = nibble(v); })
API(core, unsigned char, MemoryControlTlv_getSize, (void* p), { return obj<MemoryControlTlv>(p).size; })
API(core, void, MemoryControlTlv_setSize, (void* p, unsigned char v), { obj<MemoryControlTlv>(p).size = v; })
API(core, unsigned char, MemoryControlTlv_getBytesPerPage, (void* p), { return obj<MemoryControlTlv>(p).pos.bytesPerPage; })
API(core, void, MemoryControlTlv_setBytesPerPage, (void* p, unsigned char v), { obj<MemoryControlTlv>(p).pos.bytesPerPage = nibble(v); })
XML_MEMBERS(core, MemoryControlTlv)
API(core, void*, MemoryControlTlv_tlvToMemoryControl, (void* tlv), {
  ByteVector value;
  return findTlv(bv(tlv), 0x02, value) ? hold(std::make_shared<MemoryControlTlv>(value)) : nullptr;
})
API(core, void*, MemoryControlTlv_memoryControlToTLV, (void* p), { return newVector(toTlv(0x02, obj<MemoryControlTlv>(p).value())); })

// MemoryData (core module): a plain struct.
NEW_PLAIN(core, MemoryData, new_MemoryData)
DELETE_PLAIN(core, MemoryData, MemoryData)
API(core, void, MemoryData_byteAddr_set, (void* p, int v), { ref<MemoryData>(p).byteAddr = v; })
API(core, int, MemoryData_byteAddr_get, (void* p), { return ref<MemoryData>(p).byteAddr; })
API(core, void, MemoryData_size_set, (void* p, unsigned v), { ref<MemoryData>(p).size = v; })
API(core, unsigned, MemoryData_size_get, (void* p), { return ref<MemoryData>(p).size; })
