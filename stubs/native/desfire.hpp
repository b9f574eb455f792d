// Stand-in of the native library: the DESFire crypto (CRC16 and CRC32 as DESFire appends them,
// legacy CBC send/receive/MAC, CMAC with DESFire's chained IV, AN10922 key diversification,
// session keys) and the secure messaging that the stand-in DESFire card and its commands share;
// the key-change records that SAMs and the key server take.
#pragma once
#include <map>
#include <tuple>
#include "cipher.hpp"
#include "core.hpp"
#include "iks.hpp"

// ChangeKeyInfo and ChangeKeyDiversification: plain records (handles are plain T*).
struct ChangeKeyInfo {
  unsigned char desfireNumber = 0, isMasterKey = 0, oldKeyInvolvement = 0;
  unsigned char currentKeySlotNo = 0, currentKeySlotV = 0, newKeySlotNo = 0, newKeySlotV = 0;
};
// divInput is the diversification input in hex; divInputSize its length in bytes.
struct ChangeKeyDiversification {
  int divType = 0;  // NXPKeyDiversificationType: 0 none, 1 AN10922
  std::string divInput;
  unsigned char divInputSize = 0, diversifyCurrent = 0, diversifyNew = 0;
  ByteVector input() const;  // the first divInputSize bytes of divInput; refused when it is shorter
};

namespace desfire {
enum KeyType { KT_DES = 0x00, KT_3K3DES = 0x40, KT_AES = 0x80 };
enum Method { LEGACY = 0, ISO = 1 };  // CryptoMethod: legacy DESFire, or ISO/AES (EV1 secure messaging)
enum Comm { PLAIN = 0x00, MACED = 0x01, ENCIPHERED = 0x03 };

uint16_t crc16(const ByteVector& data);  // ISO/IEC 14443-3 CRC_A (preset 6363), sent LSB first
uint32_t crc32(const ByteVector& data);  // IEEE 802.3 polynomial, preset FFFFFFFF, not complemented, sent LSB first
ByteVector le(uint32_t value, size_t bytes);
uint32_t fromLe(const ByteVector& b, size_t pos, size_t bytes);
ByteVector cat(ByteVector a, const ByteVector& b);
ByteVector part(const ByteVector& b, size_t pos, size_t len);
ByteVector rotl(const ByteVector& b);  // rotated left by one byte
ByteVector zeroPad(ByteVector data, size_t block);

std::string algorithm(int keyType);  // "AES" or "DES"
size_t blockSize(int keyType);
int keyTypeOf(const std::string& cipherAlgorithm, size_t keyLength);
// Standard CBC with an IV (empty: zeros), whole blocks.
ByteVector cbc(bool encrypt, int keyType, const ByteVector& key, const ByteVector& data, const ByteVector& iv = {});
// Legacy DESFire: the host "sends" by deciphering in CBC (y = D(x ^ y-1)), the card enciphers.
ByteVector cbcSend(const ByteVector& key, const ByteVector& iv, const ByteVector& data);
ByteVector cbcReceive(const ByteVector& key, const ByteVector& iv, const ByteVector& data);
ByteVector cbcMac(const ByteVector& key, const ByteVector& iv, const ByteVector& data);  // last block, data zero-padded
ByteVector legacyMac(const ByteVector& key, const ByteVector& data);                      // its first 4 bytes
// CMAC (NIST SP 800-38B) started from an IV, full block: DESFire EV1 chains its IV through it.
ByteVector cmac(int keyType, const ByteVector& key, const ByteVector& iv, const ByteVector& data);
// AN10922 diversification of a key with an input (UID, AID, system identifier...).
ByteVector diversify(int keyType, const ByteVector& key, const ByteVector& input);
// The session key that an authentication's random numbers give (a DES key whose halves are
// equal is single DES, and so is its session key).
ByteVector sessionKey(int keyType, const ByteVector& key, const ByteVector& rndA, const ByteVector& rndB);
// A DES key with its version in the parity bits of its first 8 bytes; other keys as they are.
ByteVector versioned(int keyType, const ByteVector& key, unsigned char version);
size_t keyLength(int keyType);
ByteVector cipherKey(int keyType, const ByteVector& key);  // the bytes the cipher takes

// One side of an authenticated session: the key, its type, the method and the chained IV.
struct Session {
  bool active = false;
  Method method = LEGACY;
  int keyType = KT_DES;
  ByteVector key, iv;
  unsigned char keyNo = 0;
  size_t macSize() const { return method == LEGACY ? 4 : 8; }
  // EV1: the CMAC of what crosses, chaining the IV; legacy: the 4-byte MAC.
  ByteVector mac(const ByteVector& data);
  // Whole blocks, chaining the IV in EV1; in legacy the host "sends" and the card enciphers.
  ByteVector rawEncipher(const ByteVector& plain, bool cardSide);
  ByteVector rawDecipher(const ByteVector& cryptogram, bool cardSide);
  // data and its CRC (CRC32 of prefix + data + suffix in EV1, CRC16 of data in legacy), padded, enciphered.
  ByteVector encipher(const ByteVector& data, const ByteVector& crcPrefix, const ByteVector& crcSuffix, bool cardSide);
  // The first length bytes of a cryptogram; refused when its CRC is wrong.
  ByteVector decipher(const ByteVector& cryptogram, size_t length, const ByteVector& crcPrefix, const ByteVector& crcSuffix, bool cardSide);
};

// The cryptogram of ChangeKey: the new key (XORed with the old one when another key than the
// authenticated one changes), its version for AES, its CRCs; enciphered with the session.
ByteVector changeKeyCryptogram(Session& s, unsigned char keyNoByte, int newType, const ByteVector& newKey, unsigned char version,
                               const ByteVector& oldKey, bool sameKey);
}

// The host's DESFire crypto: the keys it knows (by application, key set and number), the
// authentication in progress and the session that it gives.
class DESFireCrypto {
 public:
  ROOT_NAMES(DESFireCrypto)
  virtual ~DESFireCrypto() {}
  desfire::Session session;
  std::string cipher;  // d_cipher's algorithm as set; else that of the current application's keys
  ByteVector authkey, identifier, buffer;
  unsigned currentAid = 0;
  std::map<std::tuple<unsigned, unsigned char, unsigned char>, std::shared_ptr<DESFireKey>> keys;
  ByteVector rndA, rndB, authKeyBytes;  // the exchange in progress
  int authKeyType = 0;
  desfire::Method authMethod = desfire::LEGACY;

  std::shared_ptr<DESFireKey> getKey(unsigned char keyslot, unsigned char keyno);
  void setKey(unsigned aid, unsigned char keyslot, unsigned char keyno, std::shared_ptr<DESFireKey> key) { keys[{aid, keyslot, keyno}] = key; }
  void selectApplication(unsigned aid) { currentAid = aid; session = {}; }
  static ByteVector keyBytes(DESFireKey& key, const ByteVector& diversify);
  // The exchange, host side: the answer to the card's enciphered RndB, then the check of its RndA'.
  ByteVector step1(desfire::Method method, int keyType, const ByteVector& key, const ByteVector& encRndB, size_t randomLength);
  void step2(unsigned char keyno, const ByteVector& encRndA);
  // The same with a key: run by the key server when the key is kept there (iks.cpp), where `iks`
  // keeps the key's name and the server's last signed answer.
  IKSCryptoWrapper iks;
  ByteVector iksContext;
  ByteVector step1(desfire::Method method, DESFireKey& key, const ByteVector& encRndB);
  void step2(unsigned char keyno, DESFireKey& key, const ByteVector& encRndA);
  // The ChangeKey cryptogram of a new key kept on the key server, made there with this session.
  ByteVector iksChangeKey(unsigned char keyNoByte, DESFireKey& newKey, DESFireKey& oldKey, bool sameKey);
};
