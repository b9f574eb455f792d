// Stand-in of the native library: what the key server's client (iks.cpp) and the stand-in key
// server (stubs/keyserver) share: the signed result, the text its signature covers, and the wire
// form of a request and an answer over TLS.
// A message is a count of fields (4 bytes, big endian) and then each field: its length (4 bytes,
// big endian) and its bytes. A request is [operation, nonce, arguments...]; an answer is
// ["OK", results..., payload, nonce, run id, timestamp, signature] or ["ERR", message].
#pragma once
#include <openssl/ssl.h>
#include "bits.hpp"

struct SignatureResult {
  struct Description { ByteVector payload; uint32_t nonce = 0; ByteVector run_uuid; uint32_t timestamp = 0; };
  Description desc;
  ByteVector signature;
};

// What the server signs (SHA-512, with the private key of its certificate): the payload and the
// run id in hex, nonce and timestamp in decimal, joined by ':'.
inline std::string signedText(const SignatureResult::Description& d) {
  return toHex(d.payload) + ":" + std::to_string(d.nonce) + ":" + toHex(d.run_uuid) + ":" + std::to_string(d.timestamp);
}

typedef std::vector<ByteVector> Fields;
inline ByteVector field(const std::string& s) { return ByteVector(s.begin(), s.end()); }
inline ByteVector field(uint32_t n) { return {(unsigned char)(n >> 24), (unsigned char)(n >> 16), (unsigned char)(n >> 8), (unsigned char)n}; }
inline std::string text(const ByteVector& b) { return std::string(b.begin(), b.end()); }
inline uint32_t number(const ByteVector& b) {
  if (b.size() != 4) throw std::invalid_argument("a number field has 4 bytes");
  return (uint32_t)b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
}

inline void sendFields(SSL* ssl, const Fields& fields) {
  ByteVector out = field((uint32_t)fields.size());
  for (auto& f : fields) {
    ByteVector n = field((uint32_t)f.size());
    out.insert(out.end(), n.begin(), n.end());
    out.insert(out.end(), f.begin(), f.end());
  }
  if (SSL_write(ssl, out.data(), out.size()) != (int)out.size()) throw std::runtime_error("the key server connection broke while sending");
}

inline ByteVector readBytes(SSL* ssl, size_t n) {
  ByteVector b(n);
  for (size_t got = 0; got < n;) {
    int r = SSL_read(ssl, b.data() + got, n - got);
    if (r <= 0) throw std::runtime_error("the key server connection closed");
    got += r;
  }
  return b;
}

inline Fields readFields(SSL* ssl) {
  uint32_t count = number(readBytes(ssl, 4));
  if (count > 64) throw std::runtime_error("too many fields in a key server message");
  Fields fields;
  for (uint32_t i = 0; i < count; ++i) {
    uint32_t n = number(readBytes(ssl, 4));
    if (n > (1u << 20)) throw std::runtime_error("a key server field is too long");
    fields.push_back(readBytes(ssl, n));
  }
  return fields;
}
