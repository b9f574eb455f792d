// Stand-in of the native library: symmetric ciphers, hashes, random bytes, certificates and
// signatures through OpenSSL's libcrypto (EVP), and the ISO 24727-3 secure messaging.
#include <algorithm>
#include <cstring>
#include <ctime>
#include <openssl/evp.h>
#include <openssl/pem.h>
#include <openssl/pkcs7.h>
#include <openssl/rand.h>
#include <openssl/x509.h>
#include <openssl/x509v3.h>
#include "bits.hpp"
#include "keys.hpp"
#include "cipher.hpp"
#include <openssl/core_names.h>

// ---- helpers ----
template <class T, void (*F)(T*)> struct Freer { void operator()(T* p) const { F(p); } };
typedef std::unique_ptr<EVP_CIPHER_CTX, Freer<EVP_CIPHER_CTX, EVP_CIPHER_CTX_free>> CipherCtx;
typedef std::unique_ptr<EVP_CIPHER, Freer<EVP_CIPHER, EVP_CIPHER_free>> Cipher;
typedef std::unique_ptr<BIO, Freer<BIO, BIO_free_all>> Bio;

static void check(int ok, const char* what) { if (ok <= 0) throw std::runtime_error(std::string(what) + " failed"); }

ByteVector randomBytes(size_t n) {
  ByteVector b(n);
  if (n) check(RAND_bytes(b.data(), n), "random generation");
  return b;
}

static ByteVector digest(const char* name, const unsigned char* data, size_t len) {
  const EVP_MD* md = EVP_get_digestbyname(name);
  if (!md) throw std::invalid_argument(std::string("unknown hash ") + name);
  ByteVector out(EVP_MD_get_size(md));
  check(EVP_Digest(data, len, out.data(), nullptr, md, nullptr), "hash");
  return out;
}
ByteVector digest(const char* name, const ByteVector& b) { return digest(name, b.data(), b.size()); }


static ByteVector concat(ByteVector a, const ByteVector& b) { a.insert(a.end(), b.begin(), b.end()); return a; }
static ByteVector slice(const ByteVector& b, size_t from, size_t len) {
  if (from > b.size() || len > b.size() - from) throw std::invalid_argument("data too short");
  return ByteVector(b.begin() + from, b.begin() + from + len);
}

// ---- keys, IVs, ciphers ----
struct SymmetricKey { ByteVector d; };
struct InitializationVector { ByteVector d; };

struct OpenSSLSymmetricCipherContext {
  CipherCtx ctx{EVP_CIPHER_CTX_new()};
  ByteVector out;
  bool stopped = false;
};

class SymmetricCipher {
 public:
  virtual ~SymmetricCipher() {}
  // Ciphers (encrypt) or deciphers src with key and iv (an empty iv is all zeros).
  virtual ByteVector run(bool encrypt, const ByteVector& src, const ByteVector& key, const ByteVector& iv, bool padding) = 0;
  virtual unsigned char getBlockSize() = 0;
  void cipher(const ByteVector& src, ByteVector& dest, const ByteVector& key, const ByteVector& iv, bool padding) { dest = run(true, src, key, iv, padding); }
  void decipher(const ByteVector& src, ByteVector& dest, const ByteVector& key, const ByteVector& iv, bool padding) { dest = run(false, src, key, iv, padding); }
};

// AES (keys of 16, 24 or 32 bytes) or DES (8, 16 or 24 bytes: single, two-key and three-key,
// all run as DES-EDE3) in one of the modes of OpenSSLSymmetricCipher.EncMode.
class OpenSSLSymmetricCipher : public SymmetricCipher {
 public:
  enum Algorithm { AES, DES };
  enum Mode { CBC, CFB, CFB1, CFB8, ECB, OFB };
  Algorithm algorithm;
  Mode mode;
  OpenSSLSymmetricCipher(Algorithm algorithm, Mode mode) : algorithm(algorithm), mode(mode) {}

  unsigned char getBlockSize() override { return algorithm == AES ? 16 : 8; }

  OpenSSLSymmetricCipherContext* start(bool encrypt, ByteVector key, ByteVector iv, bool padding) {
    static const char* modes[] = {"CBC", "CFB", "CFB1", "CFB8", "ECB", "OFB"};
    std::string name;
    if (algorithm == AES) {
      if (key.size() != 16 && key.size() != 24 && key.size() != 32) throw std::invalid_argument("an AES key has 16, 24 or 32 bytes");
      name = "AES-" + std::to_string(key.size() * 8) + "-" + modes[mode];
    } else {
      if (key.size() == 8) key = concat(concat(key, key), key);
      else if (key.size() == 16) key = concat(key, slice(key, 0, 8));
      else if (key.size() != 24) throw std::invalid_argument("a DES key has 8, 16 or 24 bytes");
      name = std::string("DES-EDE3-") + modes[mode];
    }
    Cipher c(EVP_CIPHER_fetch(nullptr, name.c_str(), nullptr));
    if (!c) throw std::runtime_error("no cipher " + name);
    size_t ivLength = EVP_CIPHER_get_iv_length(c.get());
    if (iv.empty()) iv.resize(ivLength);
    if (iv.size() != ivLength) throw std::invalid_argument("an IV of " + std::to_string(ivLength) + " bytes is expected");
    auto context = std::make_unique<OpenSSLSymmetricCipherContext>();
    check(EVP_CipherInit_ex(context->ctx.get(), c.get(), nullptr, key.data(), ivLength ? iv.data() : nullptr, encrypt), "cipher start");
    EVP_CIPHER_CTX_set_padding(context->ctx.get(), padding);
    return context.release();
  }
  static void update(OpenSSLSymmetricCipherContext& c, const ByteVector& src) {
    if (c.stopped) throw std::runtime_error("the cipher context is stopped");
    ByteVector out(src.size() + EVP_MAX_BLOCK_LENGTH);
    int n = 0;
    check(EVP_CipherUpdate(c.ctx.get(), out.data(), &n, src.data(), src.size()), "cipher update");
    c.out.insert(c.out.end(), out.begin(), out.begin() + n);
  }
  static ByteVector stop(OpenSSLSymmetricCipherContext& c) {
    if (c.stopped) throw std::runtime_error("the cipher context is stopped");
    unsigned char out[EVP_MAX_BLOCK_LENGTH];
    int n = 0;
    if (EVP_CipherFinal_ex(c.ctx.get(), out, &n) <= 0) throw std::invalid_argument("the data does not fill whole blocks or its padding is wrong");
    c.stopped = true;
    c.out.insert(c.out.end(), out, out + n);
    return c.out;
  }
  ByteVector run(bool encrypt, const ByteVector& src, const ByteVector& key, const ByteVector& iv, bool padding) override {
    std::unique_ptr<OpenSSLSymmetricCipherContext> c(start(encrypt, key, iv, padding));
    update(*c, src);
    return stop(*c);
  }
};

static ByteVector keyOf(void* k) { return ref<SymmetricKey>(k).d; }
static ByteVector ivOf(void* iv) { return iv ? ref<InitializationVector>(iv).d : ByteVector(); }

API(crypto, void*, new_SymmetricKey__SWIG_0, (unsigned size), { return new SymmetricKey{randomBytes(size)}; })
API(crypto, void*, new_SymmetricKey__SWIG_1, (void* d), { return new SymmetricKey{ref<ByteVector>(d)}; })
DELETE_PLAIN(crypto, SymmetricKey, SymmetricKey)
API(crypto, void*, SymmetricKey_data, (void* k), { return &ref<SymmetricKey>(k).d; })
API(crypto, unsigned, IsEqual, (void* a, void* b), { return keyOf(a) == keyOf(b); })
API(crypto, unsigned, IsDifferent, (void* a, void* b), { return keyOf(a) != keyOf(b); })
API(crypto, unsigned, CompareTo, (void* a, void* b), { return keyOf(a) < keyOf(b); })

API(crypto, void*, new_InitializationVector, (void* d), { return new InitializationVector{ref<ByteVector>(d)}; })
DELETE_PLAIN(crypto, InitializationVector, InitializationVector)
API(crypto, void*, InitializationVector_data, (void* iv), { return &ref<InitializationVector>(iv).d; })

// The overloads without padding cipher whole blocks, without padding.
DELETE_SHARED(crypto, SymmetricCipher)
#define CIPHER_OVERLOADS(op) \
  API(crypto, void, SymmetricCipher_##op##__SWIG_0, (void* p, void* s, void* d, void* k, void* iv, unsigned padding), { obj<SymmetricCipher>(p).op(ref<ByteVector>(s), ref<ByteVector>(d), keyOf(k), ivOf(iv), padding); }) \
  API(crypto, void, SymmetricCipher_##op##__SWIG_1, (void* p, void* s, void* d, void* k), { obj<SymmetricCipher>(p).op(ref<ByteVector>(s), ref<ByteVector>(d), keyOf(k), {}, false); }) \
  API(crypto, void, SymmetricCipher_##op##__SWIG_2, (void* p, void* s, void* d, void* k, void* iv), { obj<SymmetricCipher>(p).op(ref<ByteVector>(s), ref<ByteVector>(d), ref<ByteVector>(k), iv ? ref<ByteVector>(iv) : ByteVector(), false); }) \
  API(crypto, void, SymmetricCipher_##op##__SWIG_3, (void* p, void* s, void* d, void* k), { obj<SymmetricCipher>(p).op(ref<ByteVector>(s), ref<ByteVector>(d), ref<ByteVector>(k), {}, false); }) \
  API(crypto, void, OpenSSLSymmetricCipher_##op, (void* p, void* s, void* d, void* k, void* iv, unsigned padding), { obj<OpenSSLSymmetricCipher>(p).op(ref<ByteVector>(s), ref<ByteVector>(d), keyOf(k), ivOf(iv), padding); })
CIPHER_OVERLOADS(cipher)
CIPHER_OVERLOADS(decipher)
API(crypto, unsigned char, SymmetricCipher_getBlockSize, (void* p), { return obj<SymmetricCipher>(p).getBlockSize(); })

UPCAST(crypto, OpenSSLSymmetricCipher, SymmetricCipher)
DELETE_SHARED(crypto, OpenSSLSymmetricCipher)
// method: 0 enciphers, 1 deciphers.
API(crypto, void*, OpenSSLSymmetricCipher_start, (void* p, int method, void* k, void* iv, unsigned padding), {
  if (method != 0 && method != 1) throw std::invalid_argument("unknown cipher method");
  return obj<OpenSSLSymmetricCipher>(p).start(method == 0, keyOf(k), ivOf(iv), padding);
})
API(crypto, void, OpenSSLSymmetricCipher_update, (void* c, void* s), { OpenSSLSymmetricCipher::update(ref<OpenSSLSymmetricCipherContext>(c), ref<ByteVector>(s)); })
API(crypto, void*, OpenSSLSymmetricCipher_stop, (void* c), { return new ByteVector(OpenSSLSymmetricCipher::stop(ref<OpenSSLSymmetricCipherContext>(c))); })
DELETE_PLAIN(crypto, OpenSSLSymmetricCipherContext, OpenSSLSymmetricCipherContext)
ByteVector blockCipher(bool encrypt, const std::string& algorithm, const std::string& mode, const ByteVector& key, const ByteVector& data, const ByteVector& iv) {
  OpenSSLSymmetricCipher c(algorithm == "AES" ? OpenSSLSymmetricCipher::AES : OpenSSLSymmetricCipher::DES,
                           mode == "ECB" ? OpenSSLSymmetricCipher::ECB : OpenSSLSymmetricCipher::CBC);
  return c.run(encrypt, data, key, mode == "ECB" ? ByteVector() : iv, false);
}

ByteVector cmac(const std::string& algorithm, const ByteVector& key, const ByteVector& data) {
  ByteVector k = key;
  if (algorithm != "AES" && k.size() == 8) k = concat(concat(k, k), k);
  else if (algorithm != "AES" && k.size() == 16) k = concat(k, slice(k, 0, 8));
  std::string name = algorithm == "AES" ? "AES-" + std::to_string(k.size() * 8) + "-CBC" : "DES-EDE3-CBC";
  EVP_MAC* mac = EVP_MAC_fetch(nullptr, "CMAC", nullptr);
  EVP_MAC_CTX* ctx = mac ? EVP_MAC_CTX_new(mac) : nullptr;
  OSSL_PARAM params[] = {OSSL_PARAM_construct_utf8_string(OSSL_MAC_PARAM_CIPHER, name.data(), 0), OSSL_PARAM_construct_end()};
  ByteVector out(16);
  size_t n = 0;
  bool ok = ctx && EVP_MAC_init(ctx, k.data(), k.size(), params) && EVP_MAC_update(ctx, data.data(), data.size()) && EVP_MAC_final(ctx, out.data(), &n, out.size());
  EVP_MAC_CTX_free(ctx);
  EVP_MAC_free(mac);
  check(ok, "CMAC");
  out.resize(n);
  return out;
}

// One initializer for the process; each wrapper holds it through its own holder.
struct OpenSSLInitializer { OpenSSLInitializer() { check(OPENSSL_init_crypto(0, nullptr), "OpenSSL initialization"); } };
API(crypto, void*, OpenSSLInitializer_GetInstance, (), { static auto instance = std::make_shared<OpenSSLInitializer>(); return hold(instance); })
DELETE_SHARED(crypto, OpenSSLInitializer)

// AES-CBC of whole blocks, without padding; an empty IV is all zeros.
struct AESCryptoService {};
static ByteVector aes(bool encrypt, void* data, void* iv, void* key) {
  return OpenSSLSymmetricCipher(OpenSSLSymmetricCipher::AES, OpenSSLSymmetricCipher::CBC).run(encrypt, ref<ByteVector>(data), obj<Key>(key).bytes, ref<ByteVector>(iv), false);
}
NEW_PLAIN(core, AESCryptoService, new_AESCryptoService)
DELETE_PLAIN(core, AESCryptoService, AESCryptoService)
API(core, void*, AESCryptoService_aes_encrypt, (void* p, void* data, void* iv, void* key), { ref<AESCryptoService>(p); return new ByteVector(aes(true, data, iv, key)); })
API(core, void*, AESCryptoService_aes_decrypt, (void* p, void* data, void* iv, void* key), { ref<AESCryptoService>(p); return new ByteVector(aes(false, data, iv, key)); })

// ---- hashes and random bytes ----
API(crypto, void*, SHA256Hash__SWIG_0, (void* b), { return new ByteVector(digest("SHA256", ref<ByteVector>(b))); })
API(crypto, void*, SHA256Hash__SWIG_1, (const char* s), { std::string t = str(s); return new ByteVector(digest("SHA256", (const unsigned char*)t.data(), t.size())); })
API(crypto, void*, SHA1Hash, (void* b), { return new ByteVector(digest("SHA1", ref<ByteVector>(b))); })

struct RandomHelper {};
NEW_PLAIN(crypto, RandomHelper, new_RandomHelper)
DELETE_PLAIN(crypto, RandomHelper, RandomHelper)
API(crypto, unsigned char, RandomHelper_byte_, (), { return randomBytes(1)[0]; })
API(crypto, void*, RandomHelper_bytes, (unsigned size), { return new ByteVector(randomBytes(size)); })

// ---- public keys, certificates, signatures ----
typedef std::unique_ptr<X509, Freer<X509, X509_free>> X509Ptr;
typedef std::unique_ptr<PKCS7, Freer<PKCS7, PKCS7_free>> PKCS7Ptr;

struct PublicKey {
  EVP_PKEY* key = nullptr;
  ~PublicKey() { EVP_PKEY_free(key); }
  void set(EVP_PKEY* k) {
    if (k) EVP_PKEY_up_ref(k);
    EVP_PKEY_free(key);
    key = k;
  }
};
API(crypto, void*, new_PublicKey__SWIG_0, (), { return new PublicKey(); })
API(crypto, void*, new_PublicKey__SWIG_1, (void* k), { auto p = new PublicKey(); p->set(static_cast<EVP_PKEY*>(k)); return p; })
DELETE_PLAIN(crypto, PublicKey, PublicKey)
API(crypto, void, PublicKey_setPublicKey, (void* p, void* k), { ref<PublicKey>(p).set(static_cast<EVP_PKEY*>(k)); })
API(crypto, void*, PublicKey_getPublicKey, (void* p), { return ref<PublicKey>(p).key; })

static Bio memoryBio(const std::string& s) { return Bio(BIO_new_mem_buf(s.data(), s.size())); }
static bool isPem(const std::string& s) { return s.find("-----BEGIN") != std::string::npos; }

// 1 when the certificate's signature verifies with the key, else 0.
static int verifyWith(X509* cert, void* key) {
  EVP_PKEY* k = ref<PublicKey>(key).key;
  if (!k) throw std::invalid_argument("empty public key");
  return X509_verify(cert, k) == 1;
}

static std::string expiryOf(X509* cert) {
  struct tm t = {};
  check(ASN1_TIME_to_tm(X509_get0_notAfter(cert), &t), "reading the expiry date");
  char buf[32];
  strftime(buf, sizeof buf, "%Y-%m-%dT%H:%M:%SZ", &t);
  return buf;
}

// A certificate set from PEM text or from base64 DER; its raw data is its DER in base64.
struct X509Certificate {
  X509Ptr cert;
  void setData(const std::string& data) {
    X509* c = nullptr;
    if (isPem(data)) c = PEM_read_bio_X509(memoryBio(data).get(), nullptr, nullptr, nullptr);
    else { ByteVector der = fromBase64(data); const unsigned char* p = der.data(); c = d2i_X509(nullptr, &p, der.size()); }
    if (!c) throw std::invalid_argument("not an X509 certificate");
    cert.reset(c);
  }
  X509* get() { if (!cert) throw std::runtime_error("no certificate set"); return cert.get(); }
};

// A PKCS#7 signed-data structure that carries certificates; "the" certificate is the one that
// issued none of the others (the leaf).
struct Pkcs7Certificate {
  PKCS7Ptr p7;
  void setData(const std::string& data) {
    PKCS7* p = nullptr;
    if (isPem(data)) p = PEM_read_bio_PKCS7(memoryBio(data).get(), nullptr, nullptr, nullptr);
    else { ByteVector der = fromBase64(data); const unsigned char* q = der.data(); p = d2i_PKCS7(nullptr, &q, der.size()); }
    if (!p) throw std::invalid_argument("not PKCS#7 data");
    PKCS7Ptr held(p);
    if (!PKCS7_type_is_signed(p) || !p->d.sign->cert || !sk_X509_num(p->d.sign->cert)) throw std::invalid_argument("PKCS#7 data without certificates");
    p7 = std::move(held);
  }
  X509* get() {
    if (!p7) throw std::runtime_error("no certificate set");
    STACK_OF(X509)* certs = p7->d.sign->cert;
    for (int i = 0; i < sk_X509_num(certs); ++i) {
      X509* c = sk_X509_value(certs, i);
      bool issuer = false;
      for (int j = 0; j < sk_X509_num(certs); ++j)
        if (j != i && X509_check_issued(c, sk_X509_value(certs, j)) == X509_V_OK) issuer = true;
      if (!issuer) return c;
    }
    return sk_X509_value(certs, 0);
  }
};

template <class T, int (*I2D)(const T*, unsigned char**)> static std::string derBase64(T* x) {
  int n = I2D(x, nullptr);
  check(n, "encoding");
  ByteVector der(n);
  unsigned char* p = der.data();
  I2D(x, &p);
  return toBase64(der);
}

API(crypto, void*, new_X509Certificate__SWIG_0, (), { return new X509Certificate(); })
API(crypto, void*, new_X509Certificate__SWIG_1, (const char* d), { auto c = std::make_unique<X509Certificate>(); c->setData(str(d)); return c.release(); })
DELETE_PLAIN(crypto, X509Certificate, X509Certificate)
API(crypto, void, X509Certificate_setData, (void* p, const char* d), { ref<X509Certificate>(p).setData(str(d)); })
API(crypto, char*, X509Certificate_getRawData, (void* p), { return returnString(derBase64<X509, i2d_X509>(ref<X509Certificate>(p).get())); })
API(crypto, void*, X509Certificate_getKey, (void* p), {
  auto k = std::make_unique<PublicKey>();
  k->key = X509_get_pubkey(ref<X509Certificate>(p).get());
  if (!k->key) throw std::invalid_argument("the certificate's key cannot be read");
  return k.release();
})
API(crypto, int, X509Certificate_verify, (void* p, void* k), { return verifyWith(ref<X509Certificate>(p).get(), k); })
API(crypto, char*, X509Certificate_getExpiryDate, (void* p), { return returnString(expiryOf(ref<X509Certificate>(p).get())); })

API(crypto, void*, new_Pkcs7Certificate__SWIG_0, (), { return new Pkcs7Certificate(); })
API(crypto, void*, new_Pkcs7Certificate__SWIG_1, (const char* d), { auto c = std::make_unique<Pkcs7Certificate>(); c->setData(str(d)); return c.release(); })
DELETE_PLAIN(crypto, Pkcs7Certificate, Pkcs7Certificate)
API(crypto, void, Pkcs7Certificate_setData, (void* p, const char* d), { ref<Pkcs7Certificate>(p).setData(str(d)); })
API(crypto, char*, Pkcs7Certificate_getRawData, (void* p), {
  auto& c = ref<Pkcs7Certificate>(p);
  c.get();
  return returnString(derBase64<PKCS7, i2d_PKCS7>(c.p7.get()));
})
API(crypto, int, Pkcs7Certificate_verify, (void* p, void* k), { return verifyWith(ref<Pkcs7Certificate>(p).get(), k); })
API(crypto, char*, Pkcs7Certificate_getExpiryDate, (void* p), { return returnString(expiryOf(ref<Pkcs7Certificate>(p).get())); })

// data as given, signature in base64, the key in PEM (SubjectPublicKeyInfo).
struct SignatureHelper {};
NEW_PLAIN(crypto, SignatureHelper, new_SignatureHelper)
DELETE_PLAIN(crypto, SignatureHelper, SignatureHelper)
API(crypto, unsigned, SignatureHelper_verify_sha512, (const char* data, const char* signature, const char* pem), {
  std::unique_ptr<EVP_PKEY, Freer<EVP_PKEY, EVP_PKEY_free>> key(PEM_read_bio_PUBKEY(memoryBio(str(pem)).get(), nullptr, nullptr, nullptr));
  if (!key) throw std::invalid_argument("not a PEM public key");
  ByteVector sig = fromBase64(str(signature));
  std::unique_ptr<EVP_MD_CTX, Freer<EVP_MD_CTX, EVP_MD_CTX_free>> ctx(EVP_MD_CTX_new());
  check(EVP_DigestVerifyInit(ctx.get(), nullptr, EVP_sha512(), nullptr, key.get()), "signature check");
  std::string d = str(data);
  return EVP_DigestVerify(ctx.get(), sig.data(), sig.size(), (const unsigned char*)d.data(), d.size()) == 1;
})

// ---- ISO 24727-3 secure messaging ----
// Mutual authentication and secure messaging with two-key triple DES, as ISO/IEC 24727-3 and
// ICAO 9303 describe them: ISO/IEC 9797-1 padding method 2, MAC algorithm 3 (retail MAC),
// session keys from SHA-1 of the key seed and a counter, a send sequence counter (SSC) raised
// before each command and each response.
static ByteVector pad(ByteVector b, unsigned padlen) {
  if (!padlen) throw std::invalid_argument("padding length 0");
  b.push_back(0x80);
  while (b.size() % padlen) b.push_back(0);
  return b;
}
static ByteVector unpad(ByteVector b) {
  while (!b.empty() && b.back() == 0) b.pop_back();
  if (b.empty() || b.back() != 0x80) throw std::invalid_argument("the data is not padded");
  b.pop_back();
  return b;
}
static ByteVector incrementSsc(ByteVector ssc) {
  for (size_t i = ssc.size(); i-- > 0;) if (++ssc[i]) break;
  return ssc;
}
// A TLV data object with a BER length.
static ByteVector tlv(unsigned char tag, const ByteVector& value) {
  ByteVector b{tag};
  size_t n = value.size();
  if (n < 0x80) b.push_back(n);
  else if (n < 0x100) b.insert(b.end(), {0x81, (unsigned char)n});
  else b.insert(b.end(), {0x82, (unsigned char)(n >> 8), (unsigned char)n});
  return concat(b, value);
}
// Reads the TLV at pos (moved past it); refused when it is cut short.
static ByteVector readTlv(const ByteVector& b, size_t& pos, unsigned char& tag) {
  tag = slice(b, pos, 1)[0];
  size_t n = slice(b, pos + 1, 1)[0], head = 2;
  if (n == 0x81) { n = slice(b, pos + 2, 1)[0]; head = 3; }
  else if (n == 0x82) { ByteVector l = slice(b, pos + 2, 2); n = l[0] << 8 | l[1]; head = 4; }
  ByteVector value = slice(b, pos + head, n);
  pos += head + n;
  return value;
}

class ISO24727Crypto {
 public:
  ByteVector k_enc, k_mac, rnd_icc, rnd_ifd, k_ifd, ks_enc, ks_mac, ssc;
  bool secure = false;

  std::shared_ptr<SymmetricCipher> createCipher() { return std::make_shared<OpenSSLSymmetricCipher>(OpenSSLSymmetricCipher::DES, OpenSSLSymmetricCipher::CBC); }
  ByteVector auth_pad(const ByteVector& data) { return pad(data, createCipher()->getBlockSize()); }

  ByteVector compute_mac(SymmetricCipher& cipher, const ByteVector& data, const ByteVector& kmac, ByteVector iv, const ByteVector& ssc) {
    if (cipher.getBlockSize() != 8) throw std::invalid_argument("the retail MAC needs a DES cipher");
    if (kmac.size() != 16) throw std::invalid_argument("a MAC key has 16 bytes");
    if (iv.empty()) iv.resize(8);
    ByteVector k1 = slice(kmac, 0, 8), k2 = slice(kmac, 8, 8), zero(8);
    ByteVector chain = cipher.run(true, pad(concat(ssc, data), 8), k1, iv, false);
    ByteVector h = cipher.run(false, slice(chain, chain.size() - 8, 8), k2, zero, false);
    return cipher.run(true, h, k1, zero, false);
  }

  void compute_session_keys(const ByteVector& k_icc, const ByteVector& random_icc) {
    if (k_ifd.size() != 16 || rnd_ifd.size() != 8) throw std::runtime_error("step1 has not run");
    if (k_icc.size() != 16 || random_icc.size() != 8) throw std::invalid_argument("K.ICC has 16 bytes and RND.ICC 8");
    ByteVector seed(16);
    for (size_t i = 0; i < 16; ++i) seed[i] = k_ifd[i] ^ k_icc[i];
    ks_enc = derive(seed, 1);
    ks_mac = derive(seed, 2);
    ssc = concat(slice(random_icc, 4, 4), slice(rnd_ifd, 4, 4));
  }

  // The command cryptogram E.IFD || M.IFD over RND.IFD || RND.ICC || K.IFD.
  ByteVector step1(const ByteVector& random_icc, const ByteVector& random_ifd, const ByteVector& random_k_ifd) {
    if (random_icc.size() != 8 || random_ifd.size() != 8 || random_k_ifd.size() != 16) throw std::invalid_argument("RND.ICC and RND.IFD have 8 bytes, K.IFD 16");
    reset();
    rnd_icc = random_icc; rnd_ifd = random_ifd; k_ifd = random_k_ifd;
    auto cipher = createCipher();
    ByteVector e = cipher->run(true, concat(concat(rnd_ifd, rnd_icc), k_ifd), staticKey(k_enc), {}, false);
    return concat(e, compute_mac(*cipher, e, staticKey(k_mac), {}, {}));
  }

  // Checks the card's answer E.ICC || M.ICC over RND.ICC || RND.IFD || K.ICC; on success the
  // session keys are set and secure messaging starts.
  bool step2(const ByteVector& response) {
    if (response.size() != 40) throw std::invalid_argument("the authentication response has 40 bytes");
    if (k_ifd.empty()) throw std::runtime_error("step1 has not run");
    auto cipher = createCipher();
    ByteVector e = slice(response, 0, 32);
    if (compute_mac(*cipher, e, staticKey(k_mac), {}, {}) != slice(response, 32, 8)) return false;
    ByteVector r = cipher->run(false, e, staticKey(k_enc), {}, false);
    if (slice(r, 0, 8) != rnd_icc || slice(r, 8, 8) != rnd_ifd) return false;
    compute_session_keys(slice(r, 16, 16), rnd_icc);
    secure = true;
    return true;
  }

  // CLA|0C INS P1 P2 Lc' [87: 01 || enciphered padded data] [97: Le] 8E: MAC 00
  ByteVector encrypt_apdu(SymmetricCipher& cipher, const ByteVector& apdu, const ByteVector& kenc, const ByteVector& kmac, const ByteVector& ssc) {
    if (apdu.size() < 4) throw std::invalid_argument("an APDU has at least 4 bytes");
    ByteVector header = slice(apdu, 0, 4), data, le;
    header[0] |= 0x0C;
    if (apdu.size() == 5) le = slice(apdu, 4, 1);
    else if (apdu.size() > 5) {
      data = slice(apdu, 5, apdu[4]);
      if (apdu.size() == 6u + apdu[4]) le = slice(apdu, 5 + apdu[4], 1);
      else if (apdu.size() != 5u + apdu[4]) throw std::invalid_argument("the APDU's Lc does not match its data");
    }
    ByteVector objects;
    if (!data.empty()) objects = tlv(0x87, concat({0x01}, cipher.run(true, pad(data, 8), kenc, {}, false)));
    if (!le.empty()) objects = concat(objects, tlv(0x97, le));
    ByteVector mac = compute_mac(cipher, concat(pad(header, 8), objects), kmac, {}, ssc);
    objects = concat(objects, tlv(0x8E, mac));
    if (objects.size() > 255) throw std::invalid_argument("the APDU is too long");
    return concat(concat(header, concat({(unsigned char)objects.size()}, objects)), {0x00});
  }

  // [87: 01 || enciphered data] 99: SW1 SW2  8E: MAC  SW1 SW2 -> data SW1 SW2, the MAC checked.
  ByteVector decrypt_rapdu(SymmetricCipher& cipher, const ByteVector& rapdu, const ByteVector& kenc, const ByteVector& kmac, const ByteVector& ssc) {
    if (rapdu.size() < 2) throw std::invalid_argument("a response has at least 2 bytes");
    ByteVector body = slice(rapdu, 0, rapdu.size() - 2), macced, enc, sw, mac;
    for (size_t pos = 0; pos < body.size();) {
      size_t start = pos;
      unsigned char tag;
      ByteVector value = readTlv(body, pos, tag);
      if (tag == 0x8E) { mac = value; continue; }
      macced = concat(macced, slice(body, start, pos - start));
      if (tag == 0x87) enc = value;
      else if (tag == 0x99) sw = value;
    }
    if (mac.empty() || sw.size() != 2) throw std::invalid_argument("the response lacks its MAC or status");
    if (compute_mac(cipher, macced, kmac, {}, ssc) != mac) throw std::runtime_error("the response's MAC is wrong");
    ByteVector data;
    if (!enc.empty()) {
      if (enc[0] != 0x01) throw std::invalid_argument("unknown padding indicator");
      data = unpad(cipher.run(false, slice(enc, 1, enc.size() - 1), kenc, {}, false));
    }
    return concat(data, sw);
  }

  ByteVector encrypt_apdu(const ByteVector& apdu) { requireSecure(); ssc = incrementSsc(ssc); return encrypt_apdu(*createCipher(), apdu, ks_enc, ks_mac, ssc); }
  ByteVector decrypt_rapdu(const ByteVector& rapdu) { requireSecure(); ssc = incrementSsc(ssc); return decrypt_rapdu(*createCipher(), rapdu, ks_enc, ks_mac, ssc); }
  void reset() { rnd_icc.clear(); rnd_ifd.clear(); k_ifd.clear(); ks_enc.clear(); ks_mac.clear(); ssc.clear(); secure = false; }

 private:
  void requireSecure() { if (!secure) throw std::runtime_error("secure messaging has not started"); }
  static const ByteVector& staticKey(const ByteVector& k) {
    if (k.size() != 16) throw std::invalid_argument("k_enc_ and k_mac_ have 16 bytes");
    return k;
  }
  // The first 16 bytes of SHA-1(seed || counter), with DES parity.
  static ByteVector derive(const ByteVector& seed, unsigned char counter) {
    ByteVector k = slice(digest("SHA1", concat(seed, {0, 0, 0, counter})), 0, 16);
    for (auto& b : k) b = (b & 0xFE) | !(__builtin_popcount(b >> 1) & 1);
    return k;
  }
};

static ISO24727Crypto& iso(void* p) { return ref<ISO24727Crypto>(p); }
static ByteVector* result(const ByteVector& b) { return new ByteVector(b); }
DELETE_PLAIN(crypto, ISO24727Crypto, ISO24727Crypto)
API(crypto, void*, ISO24727Crypto_step1__SWIG_0, (void* p, void* icc, void* ifd, void* kifd), { return result(iso(p).step1(ref<ByteVector>(icc), ref<ByteVector>(ifd), ref<ByteVector>(kifd))); })
API(crypto, void*, ISO24727Crypto_step1__SWIG_1, (void* p, void* icc, void* ifd), { return result(iso(p).step1(ref<ByteVector>(icc), ref<ByteVector>(ifd), randomBytes(16))); })
API(crypto, void*, ISO24727Crypto_step1__SWIG_2, (void* p, void* icc), { return result(iso(p).step1(ref<ByteVector>(icc), randomBytes(8), randomBytes(16))); })
API(crypto, unsigned, ISO24727Crypto_step2, (void* p, void* r), { return iso(p).step2(ref<ByteVector>(r)); })
API(crypto, unsigned, ISO24727Crypto_secureMode, (void* p), { return iso(p).secure; })
API(crypto, void*, ISO24727Crypto_encrypt_apdu__SWIG_0, (void* p, void* a), { return result(iso(p).encrypt_apdu(ref<ByteVector>(a))); })
API(crypto, void*, ISO24727Crypto_decrypt_rapdu__SWIG_0, (void* p, void* r), { return result(iso(p).decrypt_rapdu(ref<ByteVector>(r))); })
API(crypto, void*, ISO24727Crypto_encrypt_apdu__SWIG_1, (void* p, void* c, void* a, void* ke, void* km, void* s), {
  return result(iso(p).encrypt_apdu(obj<SymmetricCipher>(c), ref<ByteVector>(a), ref<ByteVector>(ke), ref<ByteVector>(km), ref<ByteVector>(s)));
})
API(crypto, void*, ISO24727Crypto_decrypt_rapdu__SWIG_1, (void* p, void* c, void* r, void* ke, void* km, void* s), {
  return result(iso(p).decrypt_rapdu(obj<SymmetricCipher>(c), ref<ByteVector>(r), ref<ByteVector>(ke), ref<ByteVector>(km), ref<ByteVector>(s)));
})
API(crypto, void*, ISO24727Crypto_get_session_enc_key, (void* p), { return result(iso(p).ks_enc); })
API(crypto, void*, ISO24727Crypto_get_session_mac_key, (void* p), { return result(iso(p).ks_mac); })
API(crypto, void*, ISO24727Crypto_get_send_session_counter, (void* p), { return result(iso(p).ssc); })
API(crypto, void*, ISO24727Crypto_auth_pad, (void* p, void* d), { return result(iso(p).auth_pad(ref<ByteVector>(d))); })
API(crypto, void, ISO24727Crypto_compute_session_keys, (void* p, void* k, void* r), { iso(p).compute_session_keys(ref<ByteVector>(k), ref<ByteVector>(r)); })
API(crypto, void*, ISO24727Crypto_compute_mac__SWIG_0, (void* p, void* c, void* d, void* k, void* iv, void* s), {
  return result(iso(p).compute_mac(obj<SymmetricCipher>(c), ref<ByteVector>(d), ref<ByteVector>(k), ref<ByteVector>(iv), ref<ByteVector>(s)));
})
API(crypto, void*, ISO24727Crypto_compute_mac__SWIG_1, (void* p, void* c, void* d, void* k, void* iv), { return result(iso(p).compute_mac(obj<SymmetricCipher>(c), ref<ByteVector>(d), ref<ByteVector>(k), ref<ByteVector>(iv), {})); })
API(crypto, void*, ISO24727Crypto_compute_mac__SWIG_2, (void* p, void* c, void* d, void* k), { return result(iso(p).compute_mac(obj<SymmetricCipher>(c), ref<ByteVector>(d), ref<ByteVector>(k), {}, {})); })
API(crypto, void, ISO24727Crypto_reset, (void* p), { iso(p).reset(); })
API(crypto, void*, ISO24727Crypto_createCipher, (void* p), { return hold(iso(p).createCipher()); })
API(crypto, void*, ISO24727Crypto_pad__SWIG_0, (void* d, unsigned padlen), { return result(pad(ref<ByteVector>(d), padlen)); })
API(crypto, void*, ISO24727Crypto_pad__SWIG_1, (void* d), { return result(pad(ref<ByteVector>(d), 8)); })
API(crypto, void*, ISO24727Crypto_unpad, (void* d), { return result(unpad(ref<ByteVector>(d))); })
API(crypto, void*, ISO24727Crypto_increment_ssc, (void* d), { return result(incrementSsc(ref<ByteVector>(d))); })
API(crypto, void*, ISO24727Crypto_hash_data__SWIG_0, (void* d, const char* algo), { return result(digest(str(algo).c_str(), ref<ByteVector>(d))); })
API(crypto, void*, ISO24727Crypto_hash_data__SWIG_1, (void* d), { return result(digest("SHA1", ref<ByteVector>(d))); })
API(crypto, void, ISO24727Crypto_k_enc__set, (void* p, void* k), { iso(p).k_enc = ref<ByteVector>(k); })
API(crypto, void*, ISO24727Crypto_k_enc__get, (void* p), { return &iso(p).k_enc; })
API(crypto, void, ISO24727Crypto_k_mac__set, (void* p, void* k), { iso(p).k_mac = ref<ByteVector>(k); })
API(crypto, void*, ISO24727Crypto_k_mac__get, (void* p), { return &iso(p).k_mac; })

// The ePassport's crypto (epass.cpp) is this one, its static keys derived from a machine readable zone.
ISO24727Crypto* newISO24727Crypto() { return new ISO24727Crypto(); }
void setISO24727StaticKeys(ISO24727Crypto& c, const ByteVector& kEnc, const ByteVector& kMac) { c.reset(); c.k_enc = kEnc; c.k_mac = kMac; }
void computeISO24727SessionKeys(ISO24727Crypto& c, const ByteVector& kIcc, const ByteVector& rndIcc) { c.compute_session_keys(kIcc, rndIcc); }
ByteVector computeISO24727Mac(ISO24727Crypto& c, void* cipher, const ByteVector& data, const ByteVector& kMac, const ByteVector& iv, const ByteVector& ssc) {
  return c.compute_mac(obj<SymmetricCipher>(cipher), data, kMac, iv, ssc);
}

std::string cipherAlgorithm(void* p) { return p ? (obj<OpenSSLSymmetricCipher>(p).algorithm == OpenSSLSymmetricCipher::AES ? "AES" : "DES") : ""; }
void* newCipherHandle(const std::string& algorithm) {
  return hold(std::make_shared<OpenSSLSymmetricCipher>(algorithm == "AES" ? OpenSSLSymmetricCipher::AES : OpenSSLSymmetricCipher::DES, OpenSSLSymmetricCipher::CBC));
}
