// Stand-in of the native library: the ePassport (ICAO Doc 9303): its crypto (the key seed and the
// basic access control keys from the machine readable zone, the session keys, the retail MAC),
// its DG1 record, its commands, and the stand-in ePassport card with the LDS application and basic
// access control.
#include <cctype>
#include <chrono>
#include "bits.hpp"
#include "cipher.hpp"
#include "iso7816.hpp"

// ---- the key seed and the keys (ICAO 9303 part 11) ----
// The check digit of a field: weights 7, 3, 1; digits count as themselves, A-Z as 10-35, < as 0.
static char checkDigit(const std::string& field) {
  static const int weights[] = {7, 3, 1};
  int sum = 0;
  for (size_t i = 0; i < field.size(); ++i) {
    char c = field[i];
    int v = isdigit(c) ? c - '0' : isupper(c) ? c - 'A' + 10 : c == '<' ? 0 : -1;
    if (v < 0) throw std::invalid_argument(std::string("not a machine readable zone character: ") + c);
    sum += v * weights[i % 3];
  }
  return '0' + sum % 10;
}

// The MRZ information: document number, date of birth and date of expiry, each with its check
// digit, from the MRZ information itself (24 characters), a TD3 MRZ (2 lines of 44) or a TD1 MRZ
// (3 lines of 30); a wrong check digit is refused.
static std::string mrzInformation(const std::string& mrz) {
  std::string m;
  for (char c : mrz) if (!isspace((unsigned char)c)) m += c;
  std::string doc, birth, expiry;
  if (m.size() == 24) doc = m.substr(0, 10), birth = m.substr(10, 7), expiry = m.substr(17, 7);
  else if (m.size() == 88) doc = m.substr(44, 10), birth = m.substr(57, 7), expiry = m.substr(65, 7);
  else if (m.size() == 90) doc = m.substr(5, 10), birth = m.substr(30, 7), expiry = m.substr(38, 7);
  else throw std::invalid_argument("a machine readable zone has 24 (its information), 88 (TD3) or 90 (TD1) characters");
  for (auto* f : {&doc, &birth, &expiry})
    if (checkDigit(f->substr(0, f->size() - 1)) != f->back()) throw std::invalid_argument("wrong check digit in the machine readable zone: " + *f);
  return doc + birth + expiry;
}

static ByteVector adjustParity(ByteVector key) {
  for (auto& b : key) b = (b & 0xFE) | !(__builtin_popcount(b >> 1) & 1);
  return key;
}
// The key seed: the first 16 bytes of SHA-1 of the MRZ information.
static ByteVector keySeed(const std::string& mrz) {
  std::string info = mrzInformation(mrz);
  ByteVector h = digest("SHA1", ByteVector(info.begin(), info.end()));
  return ByteVector(h.begin(), h.begin() + 16);
}
// A DES key from the seed: the first keylen bytes of hash(seed || counter), its parity adjusted.
static ByteVector deriveKey(const ByteVector& seed, unsigned char counter, const std::string& hashAlgo, unsigned char keylen) {
  ByteVector d = seed;
  d.insert(d.end(), {0, 0, 0, counter});
  ByteVector h = digest(hashAlgo.c_str(), d);
  if (keylen == 0 || keylen > h.size()) throw std::invalid_argument("the key is longer than the hash");
  return adjustParity(ByteVector(h.begin(), h.begin() + keylen));
}

// ---- the crypto: ISO 24727-3 secure messaging (crypto.cpp) with its keys from the MRZ ----
class ISO24727Crypto;
ISO24727Crypto* newISO24727Crypto();
void setISO24727StaticKeys(ISO24727Crypto& c, const ByteVector& kEnc, const ByteVector& kMac);
void computeISO24727SessionKeys(ISO24727Crypto& c, const ByteVector& kIcc, const ByteVector& rndIcc);
ByteVector computeISO24727Mac(ISO24727Crypto& c, void* cipher, const ByteVector& data, const ByteVector& kMac, const ByteVector& iv, const ByteVector& ssc);
struct BacKeys { ByteVector kEnc, kMac; };
static BacKeys bacKeys(const std::string& mrz) {
  ByteVector seed = keySeed(mrz);
  return {deriveKey(seed, 1, "SHA1", 16), deriveKey(seed, 2, "SHA1", 16)};
}

static ByteVector* result(const ByteVector& b) { return new ByteVector(b); }
static const ByteVector noData;
static const ByteVector& bytesOr(void* p) { return p ? ref<ByteVector>(p) : noData; }
// An EPassCrypto is an ISO24727Crypto: the upcast hands the same object to the base wrapper, which
// always owns it and frees it, so delete_EPassCrypto has nothing of its own to free.
API(card, void*, new_EPassCrypto__SWIG_0, (), { return newISO24727Crypto(); })
API(card, void*, new_EPassCrypto__SWIG_1, (const char* mrz), {
  BacKeys k = bacKeys(str(mrz));
  ISO24727Crypto* c = newISO24727Crypto();
  setISO24727StaticKeys(*c, k.kEnc, k.kMac);
  return c; })
API(card, void*, EPassCrypto_SWIGSmartPtrUpcast, (void* p), { return p; })
API(card, void, delete_EPassCrypto, (void* p), {})
API(card, void, EPassCrypto_reset, (void* p, const char* mrz), { BacKeys k = bacKeys(str(mrz)); setISO24727StaticKeys(ref<ISO24727Crypto>(p), k.kEnc, k.kMac); })
API(card, void*, EPassCrypto_adjust_key_parity, (void* k), { return result(adjustParity(ref<ByteVector>(k))); })
API(card, void*, EPassCrypto_compute_enc_key__SWIG_0, (void* p, void* s, const char* h, unsigned char n), { return result(deriveKey(ref<ByteVector>(s), 1, str(h), n)); })
API(card, void*, EPassCrypto_compute_enc_key__SWIG_1, (void* p, void* s, const char* h), { return result(deriveKey(ref<ByteVector>(s), 1, str(h), 16)); })
API(card, void*, EPassCrypto_compute_enc_key__SWIG_2, (void* p, void* s), { return result(deriveKey(ref<ByteVector>(s), 1, "SHA1", 16)); })
API(card, void*, EPassCrypto_compute_mac_key__SWIG_0, (void* p, void* s, const char* h, unsigned char n), { return result(deriveKey(ref<ByteVector>(s), 2, str(h), n)); })
API(card, void*, EPassCrypto_compute_mac_key__SWIG_1, (void* p, void* s, const char* h), { return result(deriveKey(ref<ByteVector>(s), 2, str(h), 16)); })
API(card, void*, EPassCrypto_compute_mac_key__SWIG_2, (void* p, void* s), { return result(deriveKey(ref<ByteVector>(s), 2, "SHA1", 16)); })
API(card, void, EPassCrypto_compute_session_keys, (void* p, void* k, void* r), { computeISO24727SessionKeys(ref<ISO24727Crypto>(p), ref<ByteVector>(k), ref<ByteVector>(r)); })
API(card, void*, EPassCrypto_compute_mac__SWIG_0, (void* p, void* c, void* d, void* k, void* iv, void* s), {
  return result(computeISO24727Mac(ref<ISO24727Crypto>(p), c, ref<ByteVector>(d), ref<ByteVector>(k), bytesOr(iv), bytesOr(s))); })
API(card, void*, EPassCrypto_compute_mac__SWIG_1, (void* p, void* c, void* d, void* k, void* iv), {
  return result(computeISO24727Mac(ref<ISO24727Crypto>(p), c, ref<ByteVector>(d), ref<ByteVector>(k), bytesOr(iv), {})); })
API(card, void*, EPassCrypto_compute_mac__SWIG_2, (void* p, void* c, void* d, void* k), {
  return result(computeISO24727Mac(ref<ISO24727Crypto>(p), c, ref<ByteVector>(d), ref<ByteVector>(k), {}, {})); })

// ---- DG1: the document's MRZ data, as a user fills and reads it ----
struct EPassDG1 {
  std::string type, emitter, owner_name, doc_no, checksum_doc_no, nationality, checksum_birthdate, gender, checksum_expiration,
      optional_data, checksum_optional_data, checksum;
  std::chrono::system_clock::time_point birthdate, expiration;
};
NEW_PLAIN(card, EPassDG1, new_EPassDG1)
DELETE_PLAIN(card, EPassDG1, EPassDG1)
#define DG1_TEXT(f) \
  API(card, char*, EPassDG1_##f##__get, (void* p), { return returnString(ref<EPassDG1>(p).f); }) \
  API(card, void, EPassDG1_##f##__set, (void* p, const char* v), { ref<EPassDG1>(p).f = str(v); })
#define DG1_TIME(f) \
  API(card, void*, EPassDG1_##f##__get, (void* p), { return &ref<EPassDG1>(p).f; }) \
  API(card, void, EPassDG1_##f##__set, (void* p, void* v), { ref<EPassDG1>(p).f = ref<std::chrono::system_clock::time_point>(v); })
DG1_TEXT(type) DG1_TEXT(emitter) DG1_TEXT(owner_name) DG1_TEXT(doc_no) DG1_TEXT(checksum_doc_no) DG1_TEXT(nationality)
DG1_TEXT(checksum_birthdate) DG1_TEXT(gender) DG1_TEXT(checksum_expiration) DG1_TEXT(optional_data)
DG1_TEXT(checksum_optional_data) DG1_TEXT(checksum) DG1_TIME(birthdate) DG1_TIME(expiration)

// ---- commands: the ePassport's, over ISO 7816 commands ----
class EPassCommands : public ISO7816CommandsOwner {
 public:
  NAMES(EPassCommands, ISO7816CommandsOwner)
};
class EPassISO7816Commands : public EPassCommands {
 public:
  NAMES(EPassISO7816Commands, EPassCommands)
};
COMMANDS_FOR("ISO7816", "EPass", EPassISO7816Commands)
DELETE_SHARED(card, EPassCommands) UPCAST(card, EPassCommands, Commands)
API(card, void*, EPassCommands_getISO7816Commands, (void* p), { return hold(obj<EPassCommands>(p).getISO7816Commands()); })
DELETE_SHARED(reader, EPassISO7816Commands) UPCAST(reader, EPassISO7816Commands, EPassCommands)
API(reader, void*, new_EPassISO7816Commands__SWIG_0, (), { return hold(std::make_shared<EPassISO7816Commands>()); })
API(reader, void*, new_EPassISO7816Commands__SWIG_1, (const char* ct), { auto c = std::make_shared<EPassISO7816Commands>(); c->cmdType = str(ct); return hold(c); })
API(reader, void*, EPassISO7816Commands_getISO7816Commands, (void* p), { return hold(obj<EPassISO7816Commands>(p).getISO7816Commands()); })

// ---- the stand-in ePassport ----
// The LDS application (its ICAO AID) with EF.COM and EF.DG1, readable after basic access control
// (in plain: this stand-in card does not require secure messaging afterwards).
const ByteVector ldsApplication{0xA0, 0x00, 0x00, 0x02, 0x47, 0x10, 0x01};
// The TD3 MRZ of the stand-in passport: ICAO 9303's specimen holder and document.
static std::string specimenMrz() {
  std::string doc = "L898902C<", birth = "690806", expiry = "940623", optional = "ZE184226B<<<<<";
  std::string line1 = "P<UTOERIKSSON<<ANNA<MARIA";
  line1.resize(44, '<');
  std::string composite = doc + checkDigit(doc) + birth + checkDigit(birth) + expiry + checkDigit(expiry) + optional + checkDigit(optional);
  std::string line2 = doc + checkDigit(doc) + "UTO" + birth + checkDigit(birth) + "F" + expiry + checkDigit(expiry) + optional + checkDigit(optional) + checkDigit(composite);
  return line1 + line2;
}
static ByteVector retailMac(const ByteVector& key, ByteVector data) {
  data.push_back(0x80);
  while (data.size() % 8) data.push_back(0);
  ByteVector k1(key.begin(), key.begin() + 8), k2(key.begin() + 8, key.end());
  ByteVector chain = blockCipher(true, "DES", "CBC", k1, data);
  ByteVector h = blockCipher(false, "DES", "ECB", k2, ByteVector(chain.end() - 8, chain.end()));
  return blockCipher(true, "DES", "ECB", k1, h);
}
static ByteVector join(ByteVector a, const ByteVector& b) { a.insert(a.end(), b.begin(), b.end()); return a; }
// MUTUAL AUTHENTICATE (INS 82, 40 bytes E.IFD || M.IFD): the card checks the MAC and its challenge,
// answers E.ICC || M.ICC over RND.ICC || RND.IFD || K.ICC, and opens the LDS files.
static ByteVector mutualAuthenticate(StandInCard& c, const ByteVector& data) {
  std::string mrz(c.settings["mrz"].begin(), c.settings["mrz"].end());
  BacKeys k = bacKeys(mrz);
  const ByteVector &kEnc = k.kEnc, &kMac = k.kMac;
  ByteVector e(data.begin(), data.begin() + 32), m(data.begin() + 32, data.end());
  if (!c.session.count("challenge") || retailMac(kMac, e) != m) return sw(0x6300);
  ByteVector s = blockCipher(false, "DES", "CBC", kEnc, e);
  ByteVector rndIfd(s.begin(), s.begin() + 8), rndIcc(s.begin() + 8, s.begin() + 16);
  if (rndIcc != c.session["challenge"]) return sw(0x6300);
  c.session.erase("challenge");
  ByteVector eIcc = blockCipher(true, "DES", "CBC", kEnc, join(join(rndIcc, rndIfd), randomBytes(16)));
  c.authenticated.insert("BAC");
  return withSW(join(eIcc, retailMac(kMac, eIcc)), 0x9000);
}
CARD_TYPE(EPass, t.uidLength = 4; t.chip = [] { return std::make_shared<ISO7816Chip>(); };
          t.transmit = [](StandInCard& c, const ByteVector& apdu) {
            if (apdu.size() >= 45 && apdu[1] == 0x82 && apdu[2] == 0 && apdu[3] == 0 && apdu[4] == 40)
              return mutualAuthenticate(c, ByteVector(apdu.begin() + 5, apdu.begin() + 45));
            return iso7816::transmit(c, apdu);
          };
          t.init = [](StandInCard& c) {
            std::string mrz = specimenMrz();
            c.settings["mrz"] = ByteVector(mrz.begin(), mrz.end());
            iso7816::addDF(c, "3F00");
            iso7816::addDF(c, "3F00/5F01", ldsApplication);
            // EF.COM: LDS version 1.7, Unicode 4.0.0, DG1 present; EF.DG1: 61 { 5F1F: the MRZ }.
            iso7816::addEF(c, "3F00/5F01/011E", {0x60, 0x13, 0x5F, 0x01, 0x04, '0', '1', '0', '7', 0x5F, 0x36, 0x06, '0', '4', '0', '0', '0', '0', 0x5C, 0x01, 0x61});
            ByteVector dg1 = join({0x61, 0x5B, 0x5F, 0x1F, 0x58}, ByteVector(mrz.begin(), mrz.end()));
            iso7816::addEF(c, "3F00/5F01/0101", dg1);
            for (auto ef : {"3F00/5F01/011E", "3F00/5F01/0101"}) c.settings[std::string(ef) + " read"] = {'B', 'A', 'C'};
          })
