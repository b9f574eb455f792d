// Stand-in of the native library: the bit stream that formats and the bit helpers work on.
// Bits are kept most significant first; position 0 is the first bit of the first byte.
#pragma once
#include "swig.hpp"

// Bits [pos, pos + len), refused past the end; bits as an unsigned value, most significant first.
std::vector<bool> slice(const std::vector<bool>& b, unsigned pos, unsigned len);
uint64_t fromBits(const std::vector<bool>& b);

class BitsetStream {
 public:
  std::vector<bool> bits;

  BitsetStream() {}
  BitsetStream(unsigned char data, unsigned byteSize) { for (unsigned i = 0; i < byteSize; ++i) append(data); }
  explicit BitsetStream(uint64_t bitsSize) : bits(bitsSize) {}

  // Bits [readPosStart, readPosStart + readLength) of the byte, or of the byte vector.
  static std::vector<bool> bitsOf(const ByteVector& data, unsigned readPosStart, unsigned readLength);
  static std::vector<bool> bitsOf(unsigned char data, unsigned readPosStart, unsigned readLength) {
    return bitsOf(ByteVector{data}, readPosStart, readLength);
  }
  void append(unsigned char data, unsigned readPosStart = 0, unsigned readLength = ~0u) { insert(size(), bitsOf(data, readPosStart, readLength)); }
  void concat(const ByteVector& data, unsigned readPosStart = 0, unsigned readLength = ~0u) { insert(size(), bitsOf(data, readPosStart, readLength)); }
  void insert(unsigned pos, const std::vector<bool>& b);
  void writeAt(unsigned pos, const std::vector<bool>& b);
  // Bits [pos, pos + length), refused past the end.
  std::vector<bool> extract(unsigned pos, unsigned length) const;
  unsigned size() const { return bits.size(); }
  unsigned byteSize() const { return (bits.size() + 7) / 8; }
  // The bits as bytes, the last byte padded with zeros on the right.
  ByteVector data() const;
  std::string toString(unsigned begin, unsigned end) const;
  uint64_t toULLong() const;
};

// Bytes in upper-case hex, and back; a string that is not hex is refused.
std::string toHex(const ByteVector& v);
ByteVector fromHex(const std::string& s);
// Bytes in base64, and back (white space is passed over); a string that is not base64 is refused.
std::string toBase64(const ByteVector& b);
ByteVector fromBase64(std::string s);
