// Stand-in of the native library: the DESFire crypto (desfire.hpp), the host's DESFireCrypto and
// SAMDESfireCrypto, and the key-change records ChangeKeyInfo and ChangeKeyDiversification.
#include "bits.hpp"
#include "desfire.hpp"

ByteVector ChangeKeyDiversification::input() const {
  ByteVector b = fromHex(divInput);
  if (b.size() < divInputSize) throw std::invalid_argument("the diversification input is shorter than its size");
  b.resize(divInputSize);
  return b;
}

namespace desfire {
uint16_t crc16(const ByteVector& data) {
  uint16_t crc = 0x6363;
  for (unsigned char b : data) {
    b ^= crc & 0xFF;
    b ^= b << 4;
    crc = (crc >> 8) ^ (uint16_t(b) << 8) ^ (uint16_t(b) << 3) ^ (b >> 4);
  }
  return crc;
}

uint32_t crc32(const ByteVector& data) {
  uint32_t crc = 0xFFFFFFFF;
  for (unsigned char b : data) {
    crc ^= b;
    for (int i = 0; i < 8; ++i) crc = (crc >> 1) ^ (crc & 1 ? 0xEDB88320 : 0);
  }
  return crc;
}

ByteVector le(uint32_t value, size_t bytes) {
  ByteVector b;
  for (size_t i = 0; i < bytes; ++i) b.push_back(value >> (8 * i));
  return b;
}
uint32_t fromLe(const ByteVector& b, size_t pos, size_t bytes) {
  if (pos + bytes > b.size()) throw std::out_of_range("the DESFire frame is too short");
  uint32_t v = 0;
  for (size_t i = 0; i < bytes; ++i) v |= uint32_t(b[pos + i]) << (8 * i);
  return v;
}
ByteVector cat(ByteVector a, const ByteVector& b) { a.insert(a.end(), b.begin(), b.end()); return a; }
ByteVector part(const ByteVector& b, size_t pos, size_t len) {
  if (pos + len > b.size()) throw std::out_of_range("the DESFire frame is too short");
  return ByteVector(b.begin() + pos, b.begin() + pos + len);
}
ByteVector rotl(const ByteVector& b) { return b.empty() ? b : cat(part(b, 1, b.size() - 1), {b[0]}); }
ByteVector zeroPad(ByteVector data, size_t block) { while (data.empty() || data.size() % block) data.push_back(0); return data; }

std::string algorithm(int keyType) { return keyType == KT_AES ? "AES" : "DES"; }
size_t blockSize(int keyType) { return keyType == KT_AES ? 16 : 8; }
size_t keyLength(int keyType) { return keyType == KT_3K3DES ? 24 : 16; }
int keyTypeOf(const std::string& cipherAlgorithm, size_t keyLength) {
  return cipherAlgorithm == "AES" ? KT_AES : keyLength == 24 ? KT_3K3DES : KT_DES;
}
ByteVector cipherKey(int keyType, const ByteVector& key) {
  if (key.size() != keyLength(keyType) && !(keyType == KT_DES && key.size() == 8))
    throw std::invalid_argument("a DESFire " + algorithm(keyType) + " key of " + std::to_string(keyLength(keyType)) + " bytes is expected");
  return key;
}

ByteVector cbc(bool encrypt, int keyType, const ByteVector& key, const ByteVector& data, const ByteVector& iv) {
  if (data.empty()) return {};
  return blockCipher(encrypt, algorithm(keyType), "CBC", cipherKey(keyType, key), data, iv);
}
static ByteVector block(bool encrypt, const ByteVector& key, const ByteVector& b) { return blockCipher(encrypt, "DES", "ECB", key, b); }
static ByteVector xorOf(ByteVector a, const ByteVector& b) { for (size_t i = 0; i < a.size() && i < b.size(); ++i) a[i] ^= b[i]; return a; }
static ByteVector lastBlock(const ByteVector& b, size_t n) { return b.size() < n ? ByteVector(n) : part(b, b.size() - n, n); }

ByteVector cbcSend(const ByteVector& key, const ByteVector& iv, const ByteVector& data) {
  ByteVector out, prev = iv.empty() ? ByteVector(8) : iv;
  for (size_t i = 0; i < data.size(); i += 8) out = cat(out, prev = block(false, key, xorOf(part(data, i, 8), prev)));
  return out;
}
// The card's side of cbcSend: x = E(y) ^ y-1.
static ByteVector cbcSendInverse(const ByteVector& key, const ByteVector& data) {
  ByteVector out, prev(8);
  for (size_t i = 0; i < data.size(); i += 8) { ByteVector y = part(data, i, 8); out = cat(out, xorOf(block(true, key, y), prev)); prev = y; }
  return out;
}
ByteVector cbcReceive(const ByteVector& key, const ByteVector& iv, const ByteVector& data) { return blockCipher(false, "DES", "CBC", key, data, iv); }
ByteVector cbcMac(const ByteVector& key, const ByteVector& iv, const ByteVector& data) {
  return lastBlock(blockCipher(true, "DES", "CBC", key, zeroPad(data, 8), iv), 8);
}
ByteVector legacyMac(const ByteVector& key, const ByteVector& data) { return part(cbcMac(key, {}, data), 0, 4); }

static ByteVector shiftLeft(const ByteVector& b, unsigned char rb) {
  ByteVector o(b.size());
  for (size_t i = 0; i < b.size(); ++i) o[i] = b[i] << 1 | (i + 1 < b.size() ? b[i + 1] >> 7 : 0);
  if (b[0] & 0x80) o.back() ^= rb;
  return o;
}
// CMAC from an IV; padTo > 0 pads the message (0x80 00...) to that length when it is shorter.
static ByteVector cmacCore(int keyType, const ByteVector& key, const ByteVector& iv, ByteVector m, size_t padTo) {
  size_t n = blockSize(keyType);
  unsigned char rb = n == 16 ? 0x87 : 0x1B;
  ByteVector k1 = shiftLeft(cbc(true, keyType, key, ByteVector(n)), rb), k2 = shiftLeft(k1, rb);
  bool padded = m.empty() || m.size() % n || (padTo && m.size() < padTo);
  if (padded) { m.push_back(0x80); while (m.size() % n || m.size() < padTo) m.push_back(0); }
  for (size_t i = 0; i < n; ++i) m[m.size() - n + i] ^= (padded ? k2 : k1)[i];
  return lastBlock(cbc(true, keyType, key, m, iv), n);
}
ByteVector cmac(int keyType, const ByteVector& key, const ByteVector& iv, const ByteVector& data) { return cmacCore(keyType, key, iv, data, 0); }

ByteVector diversify(int keyType, const ByteVector& key, const ByteVector& input) {
  if (input.size() > 31) throw std::invalid_argument("a diversification input has at most 31 bytes");
  size_t n = blockSize(keyType);
  if (keyType == KT_AES) return cmacCore(keyType, key, {}, cat({0x01}, input), 2 * n);
  ByteVector out;
  unsigned char first = keyType == KT_3K3DES ? 0x31 : 0x21;
  for (size_t i = 0; i < keyLength(keyType) / 8; ++i) out = cat(out, cmacCore(keyType, key, {}, cat({(unsigned char)(first + i)}, input), 2 * n));
  return out;
}

ByteVector sessionKey(int keyType, const ByteVector& key, const ByteVector& a, const ByteVector& b) {
  if (keyType == KT_AES) return cat(cat(part(a, 0, 4), part(b, 0, 4)), cat(part(a, 12, 4), part(b, 12, 4)));
  if (keyType == KT_3K3DES)
    return cat(cat(cat(part(a, 0, 4), part(b, 0, 4)), cat(part(a, 6, 4), part(b, 6, 4))), cat(part(a, 12, 4), part(b, 12, 4)));
  ByteVector first = cat(part(a, 0, 4), part(b, 0, 4));
  bool singleDES = key.size() == 8 || part(key, 0, 8) == part(key, 8, 8);
  return cat(first, singleDES ? first : cat(part(a, 4, 4), part(b, 4, 4)));
}

ByteVector versioned(int keyType, const ByteVector& key, unsigned char version) {
  ByteVector k = keyType == KT_DES && key.size() == 8 ? cat(key, key) : key;  // single DES: K1 = K2
  if (keyType != KT_AES)
    for (size_t i = 0; i < 8 && i < k.size(); ++i) k[i] = (k[i] & 0xFE) | ((version >> (7 - i)) & 1);
  return k;
}

ByteVector Session::mac(const ByteVector& data) {
  if (method == LEGACY) return legacyMac(key, data);
  iv = cmac(keyType, key, iv, data);
  return part(iv, 0, 8);
}

ByteVector Session::rawEncipher(const ByteVector& plain, bool cardSide) {
  if (method == LEGACY) return cardSide ? cbc(true, KT_DES, key, plain) : cbcSend(key, {}, plain);
  ByteVector c = cbc(true, keyType, key, plain, iv);
  iv = lastBlock(c, blockSize(keyType));
  return c;
}
ByteVector Session::rawDecipher(const ByteVector& c, bool cardSide) {
  if (c.empty() || c.size() % (method == LEGACY ? 8 : blockSize(keyType))) throw std::invalid_argument("a DESFire cryptogram is made of whole blocks");
  if (method == LEGACY) return cardSide ? cbcSendInverse(key, c) : cbcReceive(key, {}, c);
  ByteVector p = cbc(false, keyType, key, c, iv);
  iv = lastBlock(c, blockSize(keyType));
  return p;
}

ByteVector Session::encipher(const ByteVector& data, const ByteVector& crcPrefix, const ByteVector& crcSuffix, bool cardSide) {
  ByteVector plain = method == LEGACY ? cat(data, le(crc16(data), 2)) : cat(data, le(crc32(cat(cat(crcPrefix, data), crcSuffix)), 4));
  return rawEncipher(zeroPad(plain, method == LEGACY ? 8 : blockSize(keyType)), cardSide);
}

ByteVector Session::decipher(const ByteVector& c, size_t length, const ByteVector& crcPrefix, const ByteVector& crcSuffix, bool cardSide) {
  ByteVector p = rawDecipher(c, cardSide);
  ByteVector data = part(p, 0, length);
  bool ok = method == LEGACY ? fromLe(p, length, 2) == crc16(data) : fromLe(p, length, 4) == crc32(cat(cat(crcPrefix, data), crcSuffix));
  for (size_t i = length + (method == LEGACY ? 2 : 4); i < p.size(); ++i) ok = ok && p[i] == 0;
  if (!ok) throw std::runtime_error("DESFire integrity error: the enciphered data's CRC is wrong");
  return data;
}

ByteVector changeKeyCryptogram(Session& s, unsigned char keyNoByte, int newType, const ByteVector& newKey, unsigned char version,
                               const ByteVector& oldKey, bool sameKey) {
  ByteVector k = sameKey ? newKey : xorOf(newKey, oldKey);
  if (newType == KT_AES) k.push_back(version);
  ByteVector plain;
  if (s.method == LEGACY) {
    plain = cat(k, le(crc16(k), 2));
    if (!sameKey) plain = cat(plain, le(crc16(newKey), 2));
  } else {
    plain = cat(k, le(crc32(cat({0xC4, keyNoByte}, k)), 4));
    if (!sameKey) plain = cat(plain, le(crc32(newKey), 4));
  }
  return s.rawEncipher(zeroPad(plain, s.method == LEGACY ? 8 : blockSize(s.keyType)), false);
}
}  // namespace desfire

using namespace desfire;

// ---- the host's crypto ----
std::shared_ptr<DESFireKey> DESFireCrypto::getKey(unsigned char keyslot, unsigned char keyno) {
  auto it = keys.find({currentAid, keyslot, keyno});
  if (it != keys.end()) return it->second;
  return keys[{currentAid, keyslot, keyno}] = std::make_shared<DESFireKey>();  // the factory key: DES, all zeros
}

ByteVector DESFireCrypto::keyBytes(DESFireKey& key, const ByteVector& div) {
  return div.empty() ? key.bytes : diversify(key.type, key.bytes, div);
}

ByteVector DESFireCrypto::step1(Method method, int keyType, const ByteVector& key, const ByteVector& encRndB, size_t randomLength) {
  session = {};
  authMethod = method;
  authKeyType = keyType;
  authKeyBytes = key;
  if (method == LEGACY) {
    if (keyType != KT_DES) throw std::invalid_argument("legacy DESFire authentication takes a DES key");
    rndB = cbcReceive(key, {}, encRndB);
    rndA = randomBytes(8);
    rndB.resize(8);
    ByteVector token = cbcSend(key, {}, cat(rndA, rotl(rndB)));
    authkey = token;
    return token;
  }
  rndB = cbc(false, keyType, key, encRndB);
  if (rndB.size() != randomLength) throw std::invalid_argument("the card's challenge has the wrong length");
  rndA = randomBytes(randomLength);
  ByteVector token = cbc(true, keyType, key, cat(rndA, rotl(rndB)), lastBlock(encRndB, blockSize(keyType)));
  authkey = lastBlock(token, blockSize(keyType));  // the IV of the card's answer
  return token;
}

void DESFireCrypto::step2(unsigned char keyno, const ByteVector& encRndA) {
  if (rndA.empty()) throw std::runtime_error("no DESFire authentication in progress");
  ByteVector answer = authMethod == LEGACY ? cbcReceive(authKeyBytes, {}, encRndA) : cbc(false, authKeyType, authKeyBytes, encRndA, authkey);
  if (answer != rotl(rndA)) {
    rndA.clear();
    throw std::runtime_error("DESFire authentication failed: the card's answer does not match (wrong key)");
  }
  session.method = authMethod;
  session.active = true;
  session.keyType = authKeyType;
  session.key = sessionKey(authKeyType, authKeyBytes, rndA, rndB);
  session.iv = ByteVector(blockSize(authKeyType));
  session.keyNo = keyno;
  rndA.clear();
}

// ---- exports: key-change records ----
#define FIELD(mod, S, T, m) \
  API(mod, void, S##_##m##_set, (void* p, T v), { ref<S>(p).m = v; }) \
  API(mod, T, S##_##m##_get, (void* p), { return ref<S>(p).m; })
NEW_PLAIN(card, ChangeKeyInfo, new_ChangeKeyInfo)
DELETE_PLAIN(card, ChangeKeyInfo, ChangeKeyInfo)
FIELD(card, ChangeKeyInfo, unsigned char, desfireNumber)
FIELD(card, ChangeKeyInfo, unsigned char, isMasterKey)
FIELD(card, ChangeKeyInfo, unsigned char, oldKeyInvolvement)
FIELD(card, ChangeKeyInfo, unsigned char, currentKeySlotNo)
FIELD(card, ChangeKeyInfo, unsigned char, currentKeySlotV)
FIELD(card, ChangeKeyInfo, unsigned char, newKeySlotNo)
FIELD(card, ChangeKeyInfo, unsigned char, newKeySlotV)
NEW_PLAIN(card, ChangeKeyDiversification, new_ChangeKeyDiversification)
DELETE_PLAIN(card, ChangeKeyDiversification, ChangeKeyDiversification)
FIELD(card, ChangeKeyDiversification, int, divType)
FIELD(card, ChangeKeyDiversification, unsigned char, divInputSize)
FIELD(card, ChangeKeyDiversification, unsigned char, diversifyCurrent)
FIELD(card, ChangeKeyDiversification, unsigned char, diversifyNew)
API(card, void, ChangeKeyDiversification_divInput_set, (void* p, const char* s), { fromHex(str(s)); ref<ChangeKeyDiversification>(p).divInput = str(s); })
API(card, const char*, ChangeKeyDiversification_divInput_get, (void* p), { return ref<ChangeKeyDiversification>(p).divInput.c_str(); })

// ---- exports: DESFireCrypto ----
static DESFireCrypto& dc(void* p) { return obj<DESFireCrypto>(p); }
static ByteVector& bv(void* p) { return ref<ByteVector>(p); }
static ByteVector bvOr(void* p) { return p ? ref<ByteVector>(p) : ByteVector(); }
static void* out(const ByteVector& b) { return new ByteVector(b); }
static DESFireKey& dkey(void* p) { return obj<DESFireKey>(p); }
// A cipher handle and a key give the key type: AES, else DES or 3K3DES by the key's length.
static int keyTypeFor(void* cipher, const ByteVector& key) { return keyTypeOf(cipherAlgorithm(cipher), key.size()); }
static Session withKey(DESFireCrypto& c, int keyType, const ByteVector& key) {
  Session s = c.session;
  s.method = ISO; s.keyType = keyType; s.key = key;
  if (s.iv.size() != blockSize(keyType)) s.iv = ByteVector(blockSize(keyType));
  return s;
}

NEW_SHARED(card, DESFireCrypto, new_DESFireCrypto)
DELETE_SHARED(card, DESFireCrypto)
API(card, void, DESFireCrypto_appendDecipherData, (void* p, void* d), { dc(p).buffer = cat(dc(p).buffer, bv(d)); })
API(card, void*, DESFireCrypto_desfireDecrypt, (void* p, unsigned length), {
  auto& c = dc(p);
  ByteVector data = c.session.decipher(c.buffer, length, {}, {0x00}, false);
  c.buffer.clear();
  return out(data);
})
API(card, unsigned, DESFireCrypto_verifyMAC, (void* p, unsigned end, void* d), {
  auto& c = dc(p);
  c.buffer = cat(c.buffer, bv(d));
  if (!end) return 1u;
  ByteVector all = c.buffer;
  c.buffer.clear();
  size_t n = c.session.macSize();
  if (all.size() < n) return 0u;
  ByteVector data = part(all, 0, all.size() - n);
  return unsigned(c.session.mac(c.session.method == LEGACY ? data : cat(data, {0x00})) == part(all, all.size() - n, n));
})
API(card, void*, DESFireCrypto_generateMAC, (void* p, unsigned char cmd, void* d), {
  auto& c = dc(p);
  return out(c.session.mac(c.session.method == LEGACY ? bv(d) : cat({cmd}, bv(d))));
})
static ByteVector encryptWith(DESFireCrypto& c, const ByteVector& data, const ByteVector& param, bool crc) {
  if (crc) return c.session.encipher(data, param, {}, false);
  return c.session.rawEncipher(zeroPad(data, c.session.method == LEGACY ? 8 : blockSize(c.session.keyType)), false);
}
API(card, void*, DESFireCrypto_desfireEncrypt__SWIG_0, (void* p, void* d, void* param, unsigned crc), { return out(encryptWith(dc(p), bv(d), bvOr(param), crc)); })
API(card, void*, DESFireCrypto_desfireEncrypt__SWIG_1, (void* p, void* d, void* param), { return out(encryptWith(dc(p), bv(d), bvOr(param), true)); })
API(card, void*, DESFireCrypto_desfireEncrypt__SWIG_2, (void* p, void* d), { return out(encryptWith(dc(p), bv(d), {}, true)); })
API(card, void*, DESFireCrypto_iso_encipherData__SWIG_0, (void* p, unsigned end, void* d, void* param), { return out(encryptWith(dc(p), bv(d), bvOr(param), true)); })
API(card, void*, DESFireCrypto_iso_encipherData__SWIG_1, (void* p, unsigned end, void* d), { return out(encryptWith(dc(p), bv(d), {}, true)); })
API(card, short, DESFireCrypto_desfire_crc16, (void* d, unsigned n), { return short(crc16(n ? ByteVector((unsigned char*)d, (unsigned char*)d + n) : ByteVector())); })
API(card, unsigned, DESFireCrypto_desfire_crc32, (void* d, unsigned n), { return crc32(n ? ByteVector((unsigned char*)d, (unsigned char*)d + n) : ByteVector()); })
API(card, void*, DESFireCrypto_desfire_CBC_send, (void* k, void* iv, void* d), { return out(cbcSend(bv(k), bvOr(iv), bv(d))); })
API(card, void*, DESFireCrypto_desfire_CBC_receive, (void* k, void* iv, void* d), { return out(cbcReceive(bv(k), bvOr(iv), bv(d))); })
API(card, void*, DESFireCrypto_desfire_CBC_mac, (void* k, void* iv, void* d), { return out(cbcMac(bv(k), bvOr(iv), bv(d))); })
API(card, void*, DESFireCrypto_sam_CBC_send, (void* k, void* iv, void* d), { return out(blockCipher(true, "DES", "CBC", bv(k), bv(d), bvOr(iv))); })
API(card, void*, DESFireCrypto_sam_encrypt, (void* k, void* d), { return out(blockCipher(true, "DES", "CBC", bv(k), zeroPad(cat(bv(d), le(crc16(bv(d)), 2)), 8))); })
API(card, void*, DESFireCrypto_desfire_mac, (void* k, void* d), { return out(legacyMac(bv(k), bv(d))); })
API(card, void*, DESFireCrypto_desfire_encrypt__SWIG_0, (void* k, void* d, unsigned crc), { return out(cbcSend(bv(k), {}, zeroPad(crc ? cat(bv(d), le(crc16(bv(d)), 2)) : bv(d), 8))); })
API(card, void*, DESFireCrypto_desfire_encrypt__SWIG_1, (void* k, void* d), { return out(cbcSend(bv(k), {}, zeroPad(cat(bv(d), le(crc16(bv(d)), 2)), 8))); })
API(card, void*, DESFireCrypto_desfire_decrypt, (void* k, void* d, unsigned n), { Session s; s.key = bv(k); return out(s.decipher(bv(d), n, {}, {}, false)); })
static ByteVector isoEncrypt(DESFireCrypto& c, const ByteVector& key, const ByteVector& data, void* cipher, const ByteVector& param, bool crc) {
  Session s = withKey(c, keyTypeFor(cipher, key), key);
  ByteVector r = crc ? s.encipher(data, param, {}, false) : s.rawEncipher(zeroPad(data, blockSize(s.keyType)), false);
  c.session.iv = s.iv;
  return r;
}
API(card, void*, DESFireCrypto_desfire_iso_encrypt__SWIG_0, (void* p, void* k, void* d, void* cipher, void* param, unsigned crc), { return out(isoEncrypt(dc(p), bv(k), bv(d), cipher, bvOr(param), crc)); })
API(card, void*, DESFireCrypto_desfire_iso_encrypt__SWIG_1, (void* p, void* k, void* d, void* cipher, void* param), { return out(isoEncrypt(dc(p), bv(k), bv(d), cipher, bvOr(param), true)); })
API(card, void*, DESFireCrypto_desfire_iso_encrypt__SWIG_2, (void* p, void* k, void* d, void* cipher), { return out(isoEncrypt(dc(p), bv(k), bv(d), cipher, {}, true)); })
API(card, void*, DESFireCrypto_desfire_iso_decrypt__SWIG_0, (void* p, void* k, void* d, void* cipher, unsigned n), {
  auto& c = dc(p);
  Session s = withKey(c, keyTypeFor(cipher, bv(k)), bv(k));
  ByteVector r = s.decipher(bv(d), n, {}, {0x00}, false);
  c.session.iv = s.iv;
  return out(r);
})
API(card, void*, DESFireCrypto_desfire_iso_decrypt__SWIG_1, (void* p, void* d, unsigned n), { return out(dc(p).session.decipher(bv(d), n, {}, {0x00}, false)); })
API(card, void*, DESFireCrypto_desfire_cmac__SWIG_0, (void* p, void* k, void* cipher, void* d), {
  auto& c = dc(p);
  Session s = withKey(c, keyTypeFor(cipher, bv(k)), bv(k));
  ByteVector r = s.mac(bv(d));
  c.session.iv = s.iv;
  return out(r);
})
API(card, void*, DESFireCrypto_desfire_cmac__SWIG_1, (void* p, void* d), {
  auto& c = dc(p);
  if (c.session.method == LEGACY || !c.session.active) throw std::runtime_error("no ISO or AES session to compute a CMAC with");
  return out(c.session.mac(bv(d)));
})
API(card, void*, DESFireCrypto_authenticate_PICC1, (void* p, unsigned char keyno, void* div, void* enc), {
  auto& c = dc(p);
  return out(c.step1(LEGACY, KT_DES, DESFireCrypto::keyBytes(*c.getKey(0, keyno), bvOr(div)), bv(enc), 8));
})
API(card, void, DESFireCrypto_authenticate_PICC2, (void* p, unsigned char keyno, void* enc), { dc(p).step2(keyno, bv(enc)); })
API(card, void*, DESFireCrypto_iso_authenticate_PICC1, (void* p, unsigned char keyno, void* div, void* enc, unsigned n), {
  auto& c = dc(p);
  auto key = c.getKey(0, keyno);
  return out(c.step1(ISO, key->type, DESFireCrypto::keyBytes(*key, bvOr(div)), bv(enc), n));
})
API(card, void, DESFireCrypto_iso_authenticate_PICC2, (void* p, unsigned char keyno, void* enc, unsigned n), { dc(p).step2(keyno, bv(enc)); })
API(card, void*, DESFireCrypto_aes_authenticate_PICC1, (void* p, unsigned char keyno, void* div, void* enc), {
  auto& c = dc(p);
  return out(c.step1(ISO, KT_AES, DESFireCrypto::keyBytes(*c.getKey(0, keyno), bvOr(div)), bv(enc), 16));
})
API(card, void*, DESFireCrypto_aes_authenticate_PICC1_GENERIC, (void* p, unsigned char keyno, void* k, void* enc), { return out(dc(p).step1(ISO, KT_AES, obj<Key>(k).bytes, bv(enc), 16)); })
API(card, void, DESFireCrypto_aes_authenticate_PICC2, (void* p, unsigned char keyno, void* enc), { dc(p).step2(keyno, bv(enc)); })
API(card, void, DESFireCrypto_aes_authenticate_PICC2_GENERIC, (void* p, unsigned char keyno, void* k, void* enc), { dc(p).step2(keyno, bv(enc)); })
API(card, void, DESFireCrypto_initBuf, (void* p), { dc(p).buffer.clear(); })
API(card, void, DESFireCrypto_getKey__SWIG_0, (void* k, void* div, void* keydiv), { bv(keydiv) = DESFireCrypto::keyBytes(dkey(k), bvOr(div)); })
API(card, void, DESFireCrypto_getKeyVersioned, (void* k, void* out), { bv(out) = versioned(dkey(k).type, dkey(k).bytes, dkey(k).version); })
API(card, void, DESFireCrypto_selectApplication, (void* p, unsigned aid), { dc(p).selectApplication(aid); })
static ByteVector changeKeyPICC(DESFireCrypto& c, unsigned char keyno, void* oldDiv, DESFireKey& newKey, void* newDiv, unsigned char keyset) {
  if (!c.session.active) throw std::runtime_error("ChangeKey needs an authentication first");
  auto old = c.getKey(keyset, keyno);
  unsigned char keyNoByte = keyno | (c.currentAid == 0 ? newKey.type : 0);
  return changeKeyCryptogram(c.session, keyNoByte, newKey.type, versioned(newKey.type, DESFireCrypto::keyBytes(newKey, bvOr(newDiv)), newKey.version),
                             newKey.version, versioned(old->type, DESFireCrypto::keyBytes(*old, bvOr(oldDiv)), old->version), keyno == c.session.keyNo);
}
API(card, void*, DESFireCrypto_changeKey_PICC__SWIG_0, (void* p, unsigned char keyno, void* oldDiv, void* k, void* newDiv, unsigned char keyset), { return out(changeKeyPICC(dc(p), keyno, oldDiv, dkey(k), newDiv, keyset)); })
API(card, void*, DESFireCrypto_changeKey_PICC__SWIG_1, (void* p, unsigned char keyno, void* oldDiv, void* k, void* newDiv), { return out(changeKeyPICC(dc(p), keyno, oldDiv, dkey(k), newDiv, 0)); })
API(card, void, DESFireCrypto_clearKeys, (void* p), { dc(p).keys.clear(); })
static std::shared_ptr<DESFireKey> defaultKey(int keyType) { auto k = std::make_shared<DESFireKey>(); k->setKeyType(keyType); return k; }
API(card, void, DESFireCrypto_createApplication, (void* p, int aid, unsigned char slots, unsigned char nbKeys, int keyType), {
  for (unsigned char s = 0; s < slots; ++s) for (unsigned char k = 0; k < nbKeys; ++k) dc(p).setKey(aid, s, k, defaultKey(keyType));
})
API(card, void*, DESFireCrypto_getDefaultKey, (int keyType), { return hold(defaultKey(keyType)); })
API(card, void, DESFireCrypto_setCryptoContext, (void* p, void* id), { dc(p).identifier = bv(id); })
API(card, void, DESFireCrypto_setIdentifier, (void* p, void* id), { dc(p).identifier = bv(id); })
API(card, void*, DESFireCrypto_getIdentifier, (void* p), { return out(dc(p).identifier); })
API(card, void, DESFireCrypto_setKey, (void* p, unsigned aid, unsigned char slot, unsigned char keyno, void* k), { dc(p).setKey(aid, slot, keyno, sp<DESFireKey>(k)); })
API(card, void, DESFireCrypto_setKeyInAllKeySet, (void* p, unsigned aid, unsigned char slots, unsigned char nbKeys, void* k), {
  for (unsigned char s = 0; s < slots; ++s) for (unsigned char n = 0; n < nbKeys; ++n) dc(p).setKey(aid, s, n, sp<DESFireKey>(k));
})
API(card, void*, DESFireCrypto_getKey__SWIG_1, (void* p, unsigned char slot, unsigned char keyno), { return hold(dc(p).getKey(slot, keyno)); })
API(card, void*, DESFireCrypto_get_last_signature, (void* p), { return new SignatureResult(dc(p).iks.last_sig); })
API(card, int, DESFireCrypto_d_auth_method_get, (void* p), { return dc(p).session.method; })
API(card, void, DESFireCrypto_d_auth_method_set, (void* p, int m), { dc(p).session.method = m ? ISO : LEGACY; })
API(card, void*, DESFireCrypto_d_cipher_get, (void* p), { auto& c = dc(p); return newCipherHandle(c.cipher.empty() ? algorithm(c.getKey(0, 0)->type) : c.cipher); })
API(card, void, DESFireCrypto_d_cipher_set, (void* p, void* c), { dc(p).cipher = cipherAlgorithm(c); })
API(card, unsigned, DESFireCrypto_d_mac_size_get, (void* p), { return dc(p).session.macSize(); })
API(card, void, DESFireCrypto_d_mac_size_set, (void* p, unsigned n), {
  if (n != 4 && n != 8) throw std::invalid_argument("a DESFire MAC has 4 (legacy) or 8 bytes");
  dc(p).session.method = n == 4 ? LEGACY : ISO;
})
API(card, void*, DESFireCrypto_d_sessionKey_get, (void* p), { return &dc(p).session.key; })
API(card, void, DESFireCrypto_d_sessionKey_set, (void* p, void* k), { dc(p).session.key = bvOr(k); })
API(card, void*, DESFireCrypto_d_authkey_get, (void* p), { return &dc(p).authkey; })
API(card, void, DESFireCrypto_d_authkey_set, (void* p, void* k), { dc(p).authkey = bvOr(k); })
API(card, void*, DESFireCrypto_d_lastIV_get, (void* p), { return &dc(p).session.iv; })
API(card, void, DESFireCrypto_d_lastIV_set, (void* p, void* iv), { dc(p).session.iv = bvOr(iv); })
API(card, unsigned, DESFireCrypto_d_currentAid_get, (void* p), { return dc(p).currentAid; })
API(card, void, DESFireCrypto_d_currentAid_set, (void* p, unsigned aid), { dc(p).currentAid = aid; })
API(card, unsigned char, DESFireCrypto_d_currentKeyNo_get, (void* p), { return dc(p).session.keyNo; })
API(card, void, DESFireCrypto_d_currentKeyNo_set, (void* p, unsigned char n), { dc(p).session.keyNo = n; })

// ---- SAMDESfireCrypto: the host's side of the exchange with a key handed in ----
class SAMDESfireCrypto : public DESFireCrypto {
 public:
  NAMES(SAMDESfireCrypto, DESFireCrypto)
};
NEW_SHARED(card, SAMDESfireCrypto, new_SAMDESfireCrypto)
DELETE_SHARED(card, SAMDESfireCrypto)
UPCAST(card, SAMDESfireCrypto, DESFireCrypto)
API(card, void*, SAMDESfireCrypto_authenticateHostP1, (void* p, void* k, void* enc, unsigned char keyno), {
  auto& key = dkey(k);
  return out(dc(p).step1(key.type == KT_DES ? LEGACY : ISO, key.type, key.bytes, bv(enc), key.type == KT_DES ? 8 : 16));
})
API(card, void, SAMDESfireCrypto_authenticateHostP2, (void* p, unsigned char keyno, void* enc, void* k), { dkey(k); dc(p).step2(keyno, bv(enc)); })
API(card, void*, SAMDESfireCrypto_sam_crc_encrypt, (void* p, void* sessionKey, void* d, void* k), {
  int type = dkey(k).type;
  Session s;
  s.method = type == KT_DES ? LEGACY : ISO; s.keyType = type; s.key = bv(sessionKey); s.iv = ByteVector(blockSize(type));
  return out(s.method == LEGACY ? blockCipher(true, "DES", "CBC", s.key, zeroPad(cat(bv(d), le(crc16(bv(d)), 2)), 8)) : s.encipher(bv(d), {}, {}, false));
})
