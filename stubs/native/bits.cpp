// Stand-in of the native library: the bit and buffer helpers (BitsetStream, BitHelper,
// BufferHelper, ManchesterEncoder, ASN1), computed for real.
#include <algorithm>
#include <cstring>
#include <openssl/evp.h>
#include "bits.hpp"

std::vector<bool> BitsetStream::bitsOf(const ByteVector& data, unsigned readPosStart, unsigned readLength) {
  unsigned total = data.size() * 8;
  if (readLength == ~0u) readLength = readPosStart <= total ? total - readPosStart : 0;
  if (readPosStart > total || readLength > total - readPosStart) throw std::out_of_range("read past the end of the data");
  std::vector<bool> b(readLength);
  for (unsigned i = 0; i < readLength; ++i) {
    unsigned p = readPosStart + i;
    b[i] = (data[p / 8] >> (7 - p % 8)) & 1;
  }
  return b;
}

void BitsetStream::insert(unsigned pos, const std::vector<bool>& b) {
  if (pos > bits.size()) throw std::out_of_range("position past the end of the stream");
  bits.insert(bits.begin() + pos, b.begin(), b.end());
}

void BitsetStream::writeAt(unsigned pos, const std::vector<bool>& b) {
  if (pos > bits.size()) throw std::out_of_range("position past the end of the stream");
  if (pos + b.size() > bits.size()) bits.resize(pos + b.size());
  std::copy(b.begin(), b.end(), bits.begin() + pos);
}

std::vector<bool> slice(const std::vector<bool>& b, unsigned pos, unsigned len) {
  if (pos > b.size() || len > b.size() - pos) throw std::out_of_range("bits past the end of the data");
  return std::vector<bool>(b.begin() + pos, b.begin() + pos + len);
}

uint64_t fromBits(const std::vector<bool>& b) {
  uint64_t v = 0;
  for (bool x : b) {
    if (v >> 63) throw std::overflow_error("the value does not fit in 64 bits");
    v = (v << 1) | x;
  }
  return v;
}

std::vector<bool> BitsetStream::extract(unsigned pos, unsigned length) const { return slice(bits, pos, length); }

ByteVector BitsetStream::data() const {
  ByteVector d(byteSize());
  for (unsigned i = 0; i < bits.size(); ++i)
    if (bits[i]) d[i / 8] |= 0x80 >> (i % 8);
  return d;
}

std::string BitsetStream::toString(unsigned begin, unsigned end) const {
  if (begin > end || end > bits.size()) throw std::out_of_range("range outside the stream");
  std::string s;
  for (unsigned i = begin; i < end; ++i) s += bits[i] ? '1' : '0';
  return s;
}

uint64_t BitsetStream::toULLong() const { return fromBits(bits); }

static BitsetStream& bs(void* p) { return ref<BitsetStream>(p); }
static void* newStream(const std::vector<bool>& b) { auto s = new BitsetStream(); s->bits = b; return s; }

NEW_PLAIN(data, BitsetStream, new_BitsetStream__SWIG_0)
API(data, void*, new_BitsetStream__SWIG_1, (unsigned char data, unsigned byteSize), { return new BitsetStream(data, byteSize); })
API(data, void*, new_BitsetStream__SWIG_2, (uint64_t bitsSize), { return new BitsetStream(bitsSize); })
DELETE_PLAIN(data, BitsetStream, BitsetStream)
API(data, void, BitsetStream_append__SWIG_0, (void* p, unsigned char d), { bs(p).append(d); })
API(data, void, BitsetStream_append__SWIG_1, (void* p, unsigned char d, unsigned start), { bs(p).append(d, start); })
API(data, void, BitsetStream_append__SWIG_2, (void* p, unsigned char d, unsigned start, unsigned len), { bs(p).append(d, start, len); })
API(data, void, BitsetStream_concat__SWIG_0, (void* p, void* other), { auto b = bs(other).bits; bs(p).insert(bs(p).size(), b); })
API(data, void, BitsetStream_concat__SWIG_1, (void* p, void* d), { bs(p).concat(ref<ByteVector>(d)); })
API(data, void, BitsetStream_concat__SWIG_2, (void* p, void* d, unsigned start), { bs(p).concat(ref<ByteVector>(d), start); })
API(data, void, BitsetStream_concat__SWIG_3, (void* p, void* d, unsigned start, unsigned len), { bs(p).concat(ref<ByteVector>(d), start, len); })
API(data, void, BitsetStream_writeAt__SWIG_0, (void* p, unsigned pos, unsigned char d, unsigned start, unsigned len), { bs(p).writeAt(pos, BitsetStream::bitsOf(d, start, len)); })
API(data, void, BitsetStream_writeAt__SWIG_1, (void* p, unsigned pos, unsigned char d, unsigned start), { bs(p).writeAt(pos, BitsetStream::bitsOf(d, start, ~0u)); })
API(data, void, BitsetStream_writeAt__SWIG_2, (void* p, unsigned pos, unsigned char d), { bs(p).writeAt(pos, BitsetStream::bitsOf(d, 0, 8)); })
API(data, void, BitsetStream_writeAt__SWIG_3, (void* p, unsigned pos, void* d, unsigned start, unsigned len), { bs(p).writeAt(pos, BitsetStream::bitsOf(ref<ByteVector>(d), start, len)); })
API(data, void, BitsetStream_insert__SWIG_0, (void* p, unsigned pos, unsigned char d, unsigned start, unsigned len), { bs(p).insert(pos, BitsetStream::bitsOf(d, start, len)); })
API(data, void, BitsetStream_insert__SWIG_1, (void* p, unsigned pos, unsigned char d, unsigned start), { bs(p).insert(pos, BitsetStream::bitsOf(d, start, ~0u)); })
API(data, void, BitsetStream_insert__SWIG_2, (void* p, unsigned pos, unsigned char d), { bs(p).insert(pos, BitsetStream::bitsOf(d, 0, 8)); })
API(data, void, BitsetStream_insert__SWIG_3, (void* p, unsigned pos, void* d, unsigned start, unsigned len), { bs(p).insert(pos, BitsetStream::bitsOf(ref<ByteVector>(d), start, len)); })
API(data, unsigned, BitsetStream_getByteSize, (void* p), { return bs(p).byteSize(); })
API(data, unsigned, BitsetStream_getBitSize, (void* p), { return bs(p).size(); })
API(data, char*, BitsetStream_toString__SWIG_0, (void* p, unsigned begin, unsigned end), { return returnString(bs(p).toString(begin, end)); })
API(data, char*, BitsetStream_toString__SWIG_1, (void* p), { return returnString(bs(p).toString(0, bs(p).size())); })
API(data, unsigned, BitsetStream_toULong, (void* p), { return (unsigned)bs(p).toULLong(); })
API(data, uint64_t, BitsetStream_toULLong, (void* p), { return bs(p).toULLong(); })
API(data, unsigned, BitsetStream_test, (void* p, unsigned i), { return bs(p).extract(i, 1)[0]; })
API(data, unsigned, BitsetStream_none, (void* p), { auto& b = bs(p).bits; return std::none_of(b.begin(), b.end(), [](bool x) { return x; }); })
API(data, unsigned, BitsetStream_any, (void* p), { auto& b = bs(p).bits; return std::any_of(b.begin(), b.end(), [](bool x) { return x; }); })
API(data, unsigned, BitsetStream_all, (void* p), { auto& b = bs(p).bits; return std::all_of(b.begin(), b.end(), [](bool x) { return x; }); })
API(data, void, BitsetStream_clear, (void* p), { bs(p).bits.clear(); })

// BitHelper: each result is a new stream.
NEW_PLAIN(core, char, new_BitHelper)
DELETE_PLAIN(core, BitHelper, char)
// The first dataLengthBits bits, right-aligned in whole bytes (zeros in front).
API(core, void*, BitHelper_align, (void* d, unsigned dataLengthBits), {
  auto b = bs(d).extract(0, dataLengthBits);
  b.insert(b.begin(), (8 - dataLengthBits % 8) % 8, false);
  return newStream(b);
})
// The first dataLengthBits bits in reverse order.
API(core, void*, BitHelper_revert, (void* d, unsigned dataLengthBits), { auto b = bs(d).extract(0, dataLengthBits); std::reverse(b.begin(), b.end()); return newStream(b); })
// The dataLengthBits least significant bits of a little-endian value: its whole first bytes,
// then the low bits of the next one.
API(core, void*, BitHelper_truncateLittleEndian, (void* d, unsigned dataLengthBits), {
  auto b = bs(d).extract(0, dataLengthBits / 8 * 8);
  if (dataLengthBits % 8) {
    auto rest = bs(d).extract(dataLengthBits / 8 * 8 + 8 - dataLengthBits % 8, dataLengthBits % 8);
    b.insert(b.end(), rest.begin(), rest.end());
  }
  return newStream(b);
})
API(core, void*, BitHelper_swapBytes, (void* d), {
  if (bs(d).size() % 8) throw std::invalid_argument("the stream is not made of whole bytes");
  ByteVector v = bs(d).data();
  std::reverse(v.begin(), v.end());
  return newStream(BitsetStream::bitsOf(v, 0, ~0u));
})
API(core, void*, BitHelper_extract, (void* d, unsigned pos, unsigned len), { return newStream(bs(d).extract(pos, len)); })

std::string toHex(const ByteVector& v) {
  static const char digits[] = "0123456789ABCDEF";
  std::string h;
  for (unsigned char c : v) { h += digits[c >> 4]; h += digits[c & 15]; }
  return h;
}

ByteVector fromHex(const std::string& s) {
  if (s.size() % 2 || s.find_first_not_of("0123456789abcdefABCDEF") != std::string::npos) throw std::invalid_argument("not a hex string: " + s);
  ByteVector v;
  for (size_t i = 0; i < s.size(); i += 2) v.push_back(std::stoi(s.substr(i, 2), nullptr, 16));
  return v;
}

std::string toBase64(const ByteVector& b) {
  std::string s(4 * ((b.size() + 2) / 3) + 1, '\0');
  s.resize(EVP_EncodeBlock(reinterpret_cast<unsigned char*>(&s[0]), b.data(), b.size()));
  return s;
}

ByteVector fromBase64(std::string s) {
  s.erase(std::remove_if(s.begin(), s.end(), [](char c) { return isspace((unsigned char)c); }), s.end());
  ByteVector b(s.size() / 4 * 3);
  int n = EVP_DecodeBlock(b.data(), reinterpret_cast<const unsigned char*>(s.data()), s.size());
  if (n < 0 || s.size() % 4) throw std::invalid_argument("not base64 data");
  b.resize(n - (s.empty() ? 0 : s.size() - s.find_last_not_of('=') - 1));
  return b;
}

// BufferHelper
static ByteVector& bv(void* p) { return ref<ByteVector>(p); }
// Reads size bytes, big endian, from the start of the buffer; offset receives what was read.
static uint64_t getInt(const ByteVector& b, unsigned size, unsigned* offset) {
  if (b.size() < size) throw std::out_of_range("the buffer is too short");
  uint64_t v = 0;
  for (unsigned i = 0; i < size; ++i) v = (v << 8) | b[i];
  if (offset) *offset = size;
  return v;
}
static void setInt(ByteVector& b, uint64_t v, unsigned size) { for (unsigned i = size; i-- > 0;) b.push_back(v >> (8 * i)); }

NEW_PLAIN(core, char, new_BufferHelper)
DELETE_PLAIN(core, BufferHelper, char)
API(core, char*, BufferHelper_toBase64, (void* b), { return returnString(toBase64(bv(b))); })
API(core, void*, BufferHelper_fromBase64, (const char* s), { return newVector(fromBase64(str(s))); })
API(core, char*, BufferHelper_getHex__SWIG_0, (void* b), { return returnString(toHex(bv(b))); })
API(core, char*, BufferHelper_getHex__SWIG_1, (const char* s), { std::string v = str(s); return returnString(toHex(ByteVector(v.begin(), v.end()))); })
API(core, void*, BufferHelper_fromHexString, (const char* s), { return newVector(fromHex(str(s))); })
API(core, char*, BufferHelper_getStdString, (void* b), { return returnString(std::string(bv(b).begin(), bv(b).end())); })
API(core, void, BufferHelper_setUShort, (void* b, unsigned short v), { setInt(bv(b), v, 2); })
API(core, unsigned short, BufferHelper_getUShort, (void* b, unsigned* offset), { return getInt(bv(b), 2, offset); })
API(core, void, BufferHelper_setInt32, (void* b, int v), { setInt(bv(b), (uint32_t)v, 4); })
API(core, int, BufferHelper_getInt32, (void* b, unsigned* offset), { return (int32_t)getInt(bv(b), 4, offset); })
API(core, void, BufferHelper_setUInt32, (void* b, unsigned v), { setInt(bv(b), v, 4); })
API(core, unsigned, BufferHelper_getUInt32, (void* b, unsigned* offset), { return getInt(bv(b), 4, offset); })
API(core, void, BufferHelper_setUInt64, (void* b, uint64_t v), { setInt(bv(b), v, 8); })
API(core, uint64_t, BufferHelper_getUInt64, (void* b, unsigned* offset), { return getInt(bv(b), 8, offset); })
API(core, void, BufferHelper_setUInt16, (void* b, unsigned v), { setInt(bv(b), v, 2); })
API(core, unsigned, BufferHelper_getUInt16, (void* b, unsigned* offset), { return getInt(bv(b), 2, offset); })
API(core, void, BufferHelper_setString, (void* b, const char* s), { std::string v = str(s); bv(b).insert(bv(b).end(), v.begin(), v.end()); })

// ManchesterEncoder: each bit becomes two. G.E. Thomas (type 0) writes 1 as 10 and 0 as 01;
// IEEE 802.3 (type 1) the other way round.
NEW_PLAIN(core, char, new_ManchesterEncoder)
DELETE_PLAIN(core, ManchesterEncoder, char)
API(core, void*, ManchesterEncoder_encode, (void* d, int type), {
  BitsetStream out;
  for (bool bit : BitsetStream::bitsOf(bv(d), 0, ~0u)) out.bits.insert(out.bits.end(), {bit != (type == 1), bit == (type == 1)});
  return newVector(out.data());
})
API(core, void*, ManchesterEncoder_decode, (void* d, int type), {
  auto in = BitsetStream::bitsOf(bv(d), 0, ~0u);
  if (in.size() % 16) throw std::invalid_argument("a Manchester code has two bytes per byte");
  BitsetStream out;
  for (size_t i = 0; i < in.size(); i += 2) {
    if (in[i] == in[i + 1]) throw std::invalid_argument("not a Manchester code");
    out.bits.push_back(in[i] != (type == 1));
  }
  return newVector(out.data());
})

// ASN1: the DER content octets of an object identifier.
static ByteVector encodeOid(const std::vector<unsigned>& arcs) {
  if (arcs.size() < 2 || arcs[0] > 2 || (arcs[0] < 2 && arcs[1] > 39)) throw std::invalid_argument("not an object identifier");
  std::vector<uint64_t> values{arcs[0] * 40ull + arcs[1]};
  values.insert(values.end(), arcs.begin() + 2, arcs.end());
  ByteVector out;
  for (uint64_t v : values) {
    ByteVector part{(unsigned char)(v & 0x7f)};
    while (v >>= 7) part.insert(part.begin(), 0x80 | (v & 0x7f));
    out.insert(out.end(), part.begin(), part.end());
  }
  return out;
}
NEW_PLAIN(core, char, new_ASN1)
DELETE_PLAIN(core, ASN1, char)
API(core, void*, ASN1_encode_oid__SWIG_0, (const char* s), {
  std::string in = str(s) + ".";
  std::vector<unsigned> arcs;
  for (size_t start = 0, dot; (dot = in.find('.', start)) != std::string::npos; start = dot + 1) {
    std::string arc = in.substr(start, dot - start);
    if (arc.empty() || arc.size() > 9 || arc.find_first_not_of("0123456789") != std::string::npos) throw std::invalid_argument("not an object identifier: " + str(s));
    arcs.push_back(std::stoul(arc));
  }
  return newVector(encodeOid(arcs));
})
API(core, void*, ASN1_encode_oid__SWIG_1, (void* arcs), { return newVector(encodeOid(ref<std::vector<unsigned>>(arcs))); })
