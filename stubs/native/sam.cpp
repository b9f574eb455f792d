// Stand-in of the native library: the SAM AV2 and AV3. The stand-in SAM is a stand-in card (types
// SAMAV2 and SAMAV3) that holds
// - 128 key entries: keys "entry N A", "entry N B", "entry N C" in `keys`, and the entry's
//   information (KeyEntryAV2Information, 13 bytes) in settings "entry N";
// - 16 KUC entries in settings "kuc N" (SAMKUCEntryStruct, 10 bytes);
// - its version (GetVersion's 31 bytes) in memory "version", and its lock state in settings "locked".
// Host authentication (and LockUnlock, which runs the same exchange) is a real AES exchange of
// APDUs with the SAM's own transmit handler: challenge, truncated CMACs, RndA/RndB, session keys.
// The other commands act on the SAM's model, within the host session that the exchange opened.
#include <cstring>
#include "bits.hpp"
#include "cipher.hpp"
#include "desfire.hpp"
#include "sam.hpp"

using desfire::cat;
using desfire::part;
static ByteVector rotl2(const ByteVector& v) { return desfire::rotl(desfire::rotl(v)); }
static ByteVector xorOf(ByteVector a, const ByteVector& b) { for (size_t i = 0; i < a.size(); ++i) a[i] ^= b[i]; return a; }
// The SAM's truncated MAC: the odd bytes of the CMAC.
static ByteVector mact(const ByteVector& key, const ByteVector& data) {
  ByteVector m = cmac("AES", key, data), t;
  for (size_t i = 1; i < m.size(); i += 2) t.push_back(m[i]);
  return t;
}
// The key that enciphers the rest of the exchange, from both sides' first random numbers.
static ByteVector exchangeKey(const ByteVector& key, const ByteVector& rnd1, const ByteVector& rnd2) {
  return blockCipher(true, "AES", "ECB", key, cat(cat(cat(part(rnd1, 7, 5), part(rnd2, 7, 5)), xorOf(part(rnd1, 0, 5), part(rnd2, 0, 5))), {0x91}));
}
template <class T> ByteVector bytesOf(const T& s) { return ByteVector((const unsigned char*)&s, (const unsigned char*)&s + sizeof s); }
template <class T> T structOf(const ByteVector& b) {
  if (b.size() != sizeof(T)) throw std::invalid_argument("malformed SAM data");
  T s; memcpy(&s, b.data(), sizeof s); return s;
}

// ---- flags to bytes and back ----
template <class F> ByteVector flagBytes(const std::vector<F*>& flags) {
  ByteVector b((flags.size() + 7) / 8);
  for (size_t i = 0; i < flags.size(); ++i) if (*flags[i]) b[i / 8] |= 1 << (i % 8);
  return b;
}
template <class F> void setFlags(const std::vector<F*>& flags, const ByteVector& b) {
  for (size_t i = 0; i < flags.size(); ++i) *flags[i] = (b[i / 8] >> (i % 8)) & 1;
}
static std::vector<unsigned char*> flagsOf(SETAV2& s) {
  return {&s.dumpsessionkey, &s.allowcrypto, &s.keepIV, &s.keytype[0], &s.keytype[1], &s.keytype[2], &s.rfu[0], &s.rfu[1], &s.authkey,
          &s.disablekeyentry, &s.lockkey, &s.disablewritekeytopicc, &s.disabledecryption, &s.disableencryption, &s.disableverifymac, &s.disablegeneratemac};
}
static std::vector<unsigned char*> flagsOf(ExtSETStruct& s) {
  return {&s.keyclass[0], &s.keyclass[1], &s.keyclass[2], &s.dumpsessionkey, &s.diversifieduse, &s.rfu[0], &s.rfu[1]};
}
// The programming masks: most significant bit first.
static std::vector<unsigned char*> flagsOf(KeyEntryUpdateSettings& s) {
  return {&s.keyversionsentseparatly, &s.updateset, &s.refkeykuc, &s.key_no_v_cek, &s.df_aid_keyno, &s.keyVc, &s.keyVb, &s.keyVa};
}
// ChangeKUCEntry's: limit, keynockuc, keyvckuc in bits 7, 6, 5 (the others are RFU).
static KucEntryUpdateSettings kucSettings(unsigned char m) { KucEntryUpdateSettings s{}; s.limit = m >> 7 & 1, s.keynockuc = m >> 6 & 1, s.keyvckuc = m >> 5 & 1; return s; }
static unsigned char kucMask(const KucEntryUpdateSettings& s) { return (s.limit ? 0x80 : 0) | (s.keynockuc ? 0x40 : 0) | (s.keyvckuc ? 0x20 : 0); }
// SET bits the SAM checks.
enum { SET0_DUMP_SESSION_KEY = 0x01, SET1_DISABLE_KEY_ENTRY = 0x02, SET1_LOCK_KEY = 0x04, SET1_DISABLE_WRITE_KEY_TO_PICC = 0x08,
       SET1_DISABLE_DECRYPTION = 0x10, SET1_DISABLE_ENCRYPTION = 0x20 };
static int setKeyType(const unsigned char* set) { return (set[0] >> 3) & 7; }

// ---- key entries ----
struct SAMKeyShape { int type; const char* name; size_t count, length; };
static const SAMKeyShape samKeyTypes[] = {{SAM_KEY_DES, "DES", 3, 16}, {SAM_KEY_3K3DES, "3K3DES", 2, 24}, {SAM_KEY_AES, "AES", 3, 16}};
static const SAMKeyShape& shape(int type) {
  for (auto& k : samKeyTypes) if (k.type == type) return k;
  throw std::invalid_argument("unknown SAM key type " + std::to_string(type));
}
std::string SAMBasicKeyEntry::typeStr(int type) { return shape(type).name; }
size_t SAMBasicKeyEntry::keyCount(int type) { return shape(type).count; }
size_t SAMBasicKeyEntry::keyLength(int type) { return shape(type).length; }
void SAMBasicKeyEntry::setKeyType(int type) { keys.assign(keyCount(type), ByteVector(keyLength(type))); keyType = type; }
void SAMBasicKeyEntry::setKeysData(const std::vector<ByteVector>& k, int type) {
  if (k.size() != keyCount(type)) throw std::invalid_argument("a " + typeStr(type) + " key entry holds " + std::to_string(keyCount(type)) + " keys");
  for (auto& key : k)
    if (key.size() != keyLength(type)) throw std::invalid_argument("a " + typeStr(type) + " key is " + std::to_string(keyLength(type)) + " bytes long");
  keys = k;
  keyType = type;
}

void SAMBasicKeyEntry::serialize(xmlNodePtr parent) { serializeFields(addChild(parent, getDefaultXmlNodeName())); }
void SAMBasicKeyEntry::unSerialize(xmlNodePtr node) { unSerializeFields(node); }
void SAMBasicKeyEntry::serializeFields(xmlNodePtr node) {
  addChild(node, "KeyType", typeStr(keyType));
  addChild(node, "Diversify", diversify ? "1" : "0");
  addChild(node, "UpdateMask", std::to_string(updateMask));
  xmlNodePtr k = addChild(node, "Keys");
  for (auto& key : keys) addChild(k, "Key", toHex(key));
}
void SAMBasicKeyEntry::unSerializeFields(xmlNodePtr node) {
  int type = -1;
  for (auto& k : samKeyTypes) if (childText(node, "KeyType") == k.name) type = k.type;
  if (type < 0) throw std::invalid_argument("unknown SAM key type " + childText(node, "KeyType"));
  std::vector<ByteVector> k;
  for (xmlNodePtr c = child(node, "Keys")->children; c; c = c->next)
    if (c->type == XML_ELEMENT_NODE) { xmlChar* t = xmlNodeGetContent(c); k.push_back(fromHex((const char*)t)); xmlFree(t); }
  setKeysData(k, type);
  diversify = childNumber(node, "Diversify") != 0;
  updateMask = childNumber(node, "UpdateMask");
}

KeyEntryAV2Information AV2SAMKeyEntry::information() const {
  KeyEntryAV2Information i = info;
  i.set[0] = (i.set[0] & ~0x38) | keyType << 3;
  return i;
}
bool AV2SAMKeyEntry::equal(SAMBasicKeyEntry& o) {
  auto* e = dynamic_cast<AV2SAMKeyEntry*>(&o);
  return e && SAMBasicKeyEntry::equal(o) && bytesOf(information()) == bytesOf(e->information());
}
static const char* infoNames[] = {"DESFireAID", "DESFireKeyNo", "CEKNo", "CEKV", "KUC", "SET", "VerA", "VerB", "VerC", "ExtSET"};
static const size_t infoSizes[] = {3, 1, 1, 1, 1, 2, 1, 1, 1, 1};
void AV2SAMKeyEntry::serializeFields(xmlNodePtr node) {
  SAMBasicKeyEntry::serializeFields(node);
  ByteVector b = bytesOf(information());
  for (size_t i = 0, at = 0; i < 10; at += infoSizes[i++]) addChild(node, infoNames[i], toHex(part(b, at, infoSizes[i])));
}
void AV2SAMKeyEntry::unSerializeFields(xmlNodePtr node) {
  SAMBasicKeyEntry::unSerializeFields(node);
  ByteVector b;
  for (size_t i = 0; i < 10; ++i) {
    ByteVector f = fromHex(childText(node, infoNames[i]));
    if (f.size() != infoSizes[i]) throw std::invalid_argument(std::string("malformed ") + infoNames[i]);
    b = cat(b, f);
  }
  info = structOf<KeyEntryAV2Information>(b);
}

// ---- the stand-in SAM ----
static std::string entryName(unsigned n) { return "entry " + std::to_string(n); }
static std::string keyName(unsigned n, int i) { return entryName(n) + " " + char('A' + i); }
static std::string kucName(unsigned n) { return "kuc " + std::to_string(n); }
// The entry's information on the SAM, in place.
static KeyEntryAV2Information& samEntry(StandInCard& c, unsigned n) {
  auto it = c.settings.find(entryName(n));
  if (it == c.settings.end()) throw std::invalid_argument("the SAM has no key entry " + std::to_string(n));
  return *reinterpret_cast<KeyEntryAV2Information*>(it->second.data());
}
static SAMKUCEntryStruct& samKuc(StandInCard& c, unsigned n) {
  auto it = c.settings.find(kucName(n));
  if (it == c.settings.end()) throw std::invalid_argument("the SAM has no KUC entry " + std::to_string(n));
  return *reinterpret_cast<SAMKUCEntryStruct*>(it->second.data());
}
static uint32_t le32(const unsigned char* b) { return b[0] | b[1] << 8 | b[2] << 16 | (uint32_t)b[3] << 24; }
// The key of an entry's version, -1 where the entry has no key of that version.
static int versionIndex(const KeyEntryAV2Information& e, unsigned char version) {
  const unsigned char versions[] = {e.vera, e.verb, e.verc};
  for (int i = 0; i < (int)SAMBasicKeyEntry::keyCount(setKeyType(e.set)); ++i) if (versions[i] == version) return i;
  return -1;
}
static ByteVector& samKey(StandInCard& c, unsigned n, unsigned char version) {
  int i = versionIndex(samEntry(c, n), version);
  if (i < 0) throw std::invalid_argument("key entry " + std::to_string(n) + " has no key of version " + std::to_string(version));
  return c.keys.at(keyName(n, i));
}

// A fresh SAM: AES key entries of zero keys (versions 0, 1, 2; entry 0 changes them all), no KUC
// limit, unlocked.
static void initSAM(StandInCard& c, unsigned char av) {
  for (unsigned n = 0; n < 128; ++n) {
    KeyEntryAV2Information e{};
    e.kuc = 0xFF;
    e.set[0] = SAM_KEY_AES << 3;
    e.verb = 1, e.verc = 2;
    c.settings[entryName(n)] = bytesOf(e);
    for (int i = 0; i < 3; ++i) c.keys[keyName(n, i)] = ByteVector(16);
  }
  for (unsigned n = 0; n < 16; ++n) {
    SAMKUCEntryStruct k{};
    memset(k.limit, 0xFF, 4);
    c.settings[kucName(n)] = bytesOf(k);
  }
  SAMVersion v{};
  v.hardware = {0x04, 0x01, 0x01, av, 0x00, 0x1A, 0x01};
  v.software = {0x04, 0x01, 0x01, av, 0x00, 0x1A, 0x01};
  memcpy(v.manufacture.uniqueserialnumber, c.uid.data(), 7);
  ByteVector batch = randomBytes(5);
  memcpy(v.manufacture.productionbatchnumber, batch.data(), 5);
  v.manufacture.dayofproduction = 1, v.manufacture.monthofproduction = 6, v.manufacture.yearofproduction = 0x26;
  v.manufacture.modecompatibility = 0xA0 | av;
  c.memory["version"] = bytesOf(v);
  c.settings["locked"] = {0};
}

// The SAM's side of the authentication exchange (INS A4: host authentication, INS 10: LockUnlock,
// whose P1 is the SAMLockUnlock mode). Each step answers 90 AF but the last; a failure ends it.
static ByteVector samAuthenticate(StandInCard& c, unsigned char ins, unsigned char p1, const ByteVector& data) {
  ByteVector state = c.session["auth"];
  ByteVector p1pad{p1, 0, 0, 0};
  if (data.size() == 2 || data.size() == 3 || data.size() == 4) {  // step 1: key number, key version (, unlock key)
    unsigned char keyno = data[0], keyv = data[1];
    if (!c.settings.count(entryName(keyno))) return sw(0x6A88);
    auto& e = samEntry(c, keyno);
    if (versionIndex(e, keyv) < 0) return sw(0x6A88);
    if ((e.set[1] & SET1_DISABLE_KEY_ENTRY) || setKeyType(e.set) != SAM_KEY_AES) return sw(0x6985);
    if (ins == 0xA4 && c.settings["locked"][0]) return sw(0x6985);
    if (ins == 0x10 && !(e.set[1] & SET1_LOCK_KEY)) return sw(0x6982);
    if (ins == 0x10 && p1 == 0 && c.settings.count("unlock key") && c.settings["unlock key"] != ByteVector{keyno, keyv}) return sw(0x6982);
    if (e.kuc != 0xFF && le32(samKuc(c, e.kuc).curval) >= le32(samKuc(c, e.kuc).limit)) return sw(0x6985);
    if (ins == 0xA4) c.authenticated.erase("host");  // a new host authentication ends the session
    ByteVector rnd2 = randomBytes(12);
    c.session["auth"] = cat({ins, p1, 1}, data);
    c.session["rnd2"] = rnd2;
    return withSW(rnd2, 0x90AF);
  }
  if (state.size() < 5 || state[0] != ins || state[1] != p1) return sw(0x6985);
  ByteVector key = samKey(c, state[3], state[4]);
  if (state[2] == 1 && data.size() == 20) {  // step 2: the host's MAC of Rnd2, and Rnd1
    ByteVector rnd2 = c.session["rnd2"], rnd1 = part(data, 8, 12);
    if (part(data, 0, 8) != mact(key, cat(rnd2, p1pad))) { c.session.erase("auth"); return sw(0x6300); }
    ByteVector kxe = exchangeKey(key, rnd1, rnd2);
    ByteVector rndB = randomBytes(16);
    c.session["auth"][2] = 2;
    c.session["kxe"] = kxe;
    c.session["rndB"] = rndB;
    return withSW(cat(mact(key, cat(rnd1, p1pad)), blockCipher(true, "AES", "CBC", kxe, rndB)), 0x90AF);
  }
  if (state[2] == 2 && data.size() == 32) {  // step 3: RndA and the rotated RndB
    ByteVector kxe = c.session["kxe"], rndB = c.session["rndB"];
    ByteVector plain = blockCipher(false, "AES", "CBC", kxe, data), rndA = part(plain, 0, 16);
    c.session.erase("auth");
    if (part(plain, 16, 16) != rotl2(rndB)) return sw(0x6300);
    unsigned char keyno = state[3], keyv = state[4];
    if (ins == 0xA4) {
      auto& e = samEntry(c, keyno);
      if (e.kuc != 0xFF) {
        auto& k = samKuc(c, e.kuc);
        uint32_t v = le32(k.curval) + 1;
        for (int i = 0; i < 4; ++i) k.curval[i] = v >> (8 * i);
      }
      ByteVector sv = cat(cat(part(rndA, 11, 5), part(rndB, 11, 5)), xorOf(part(rndA, 4, 5), part(rndB, 4, 5)));
      c.session["Ke"] = blockCipher(true, "AES", "ECB", key, cat(sv, {0x81}));
      c.session["Km"] = blockCipher(true, "AES", "ECB", key, cat(sv, {0x82}));
      c.session["iv"] = ByteVector(16);
      c.session["host"] = {keyno, keyv};
      c.authenticated.insert("host");
    } else {
      c.settings["locked"] = {p1 != 0};
      c.settings.erase("unlock key");
      if (p1 == 2) c.settings["unlock key"] = part(state, 5, 2);
      if (p1 != 0) c.authenticated.erase("host");
    }
    return withSW(blockCipher(true, "AES", "CBC", kxe, rotl2(rndA)), 0x9000);
  }
  c.session.erase("auth");
  return sw(0x6700);
}

static ByteVector samTransmit(StandInCard& c, const ByteVector& apdu) {
  if (apdu.size() < 4) return sw(0x6700);
  if (apdu[0] != 0x80) return sw(0x6E00);
  ByteVector data = apdu.size() > 5 ? ByteVector(apdu.begin() + 5, apdu.begin() + std::min<size_t>(apdu.size(), 5 + apdu[4])) : ByteVector();
  if (apdu[1] == 0x60) return withSW(c.at("version"), 0x9000);  // GetVersion
  if (apdu[1] == 0xA4 || apdu[1] == 0x10) return samAuthenticate(c, apdu[1], apdu[2], data);
  return sw(0x6D00);
}

// ---- the chips ----
// The SAMAV2 card type's chip is a SAMChip (core.hpp); SAMAV3Chip is the SAM AV3's.
class SAMAV3Chip : public SAMChip {
 public:
  NAMES(SAMAV3Chip, SAMChip)
  SAMAV3Chip() : SAMChip("SAMAV3") {}
};

CARD_TYPE(SAMAV2, t.uidLength = 7; t.init = [](StandInCard& c) { initSAM(c, 2); }; t.transmit = samTransmit;
          t.chip = [] { return std::make_shared<SAMChip>(); })
CARD_TYPE(SAMAV3, t.uidLength = 7; t.init = [](StandInCard& c) { initSAM(c, 3); }; t.transmit = samTransmit;
          t.chip = [] { return std::make_shared<SAMAV3Chip>(); })

// ---- the commands ----
class SAMKeyEntrySETAV2Commands : public Commands {
 public:
  NAMES(SAMKeyEntrySETAV2Commands, Commands)
  ByteVector hostKey;  // the host's key of the host session, and its version
  int hostKeyVersion = -1;

  // An APDU to the SAM: its answer, refused on a failing status word (90 AF goes on).
  ByteVector send(const ByteVector& apdu) {
    ByteVector a = card().transmit(apdu);
    if (a.size() >= 2 && a[a.size() - 2] == 0x90 && a.back() == 0xAF) return a;
    ISO7816ResultChecker().CheckResult(a.data(), a.size());
    return a;
  }
  ByteVector command(unsigned char ins, unsigned char p1, const ByteVector& data) {
    ByteVector a = send(cat({0x80, ins, p1, 0x00, (unsigned char)data.size()}, cat(data, {0x00})));
    return part(a, 0, a.size() - 2);
  }
  // The host's side of the exchange, with the host's copy of the key.
  void authenticate(unsigned char ins, unsigned char p1, const ByteVector& first, DESFireKey& desfireKey) {
    ByteVector key = desfireKey.bytes;
    if (desfireKey.type != desfire::KT_AES) throw std::invalid_argument("the SAM authenticates hosts with AES keys");
    ByteVector p1pad{p1, 0, 0, 0};
    ByteVector rnd2 = part(command(ins, p1, first), 0, 12), rnd1 = randomBytes(12);
    ByteVector a = command(ins, p1, cat(mact(key, cat(rnd2, p1pad)), rnd1));
    if (part(a, 0, 8) != mact(key, cat(rnd1, p1pad))) throw std::runtime_error("the SAM's MAC does not match the host key");
    ByteVector kxe = exchangeKey(key, rnd1, rnd2);
    ByteVector rndB = blockCipher(false, "AES", "CBC", kxe, part(a, 8, 16)), rndA = randomBytes(16);
    a = command(ins, p1, blockCipher(true, "AES", "CBC", kxe, cat(rndA, rotl2(rndB))));
    if (blockCipher(false, "AES", "CBC", kxe, part(a, 0, 16)) != rotl2(rndA)) throw std::runtime_error("the SAM did not prove the key");
  }
  void authenticateHost(DESFireKey& key, unsigned char keyno) {
    authenticate(0xA4, 0x00, {keyno, key.version, 0x00}, key);
    hostKey = key.bytes;
    hostKeyVersion = key.version;
  }
  void lockUnlock(DESFireKey& key, int mode, unsigned char keyno, unsigned char unlockkeyno, unsigned char unlockkeyversion) {
    if (mode < 0 || mode > 2) throw std::invalid_argument("unknown lock mode " + std::to_string(mode));
    ByteVector first{keyno, key.version};
    if (mode == 2) first = cat(first, {unlockkeyno, unlockkeyversion});
    authenticate(0x10, mode, first, key);
  }

  // The host session on the SAM: refused without one.
  StandInCard& host() {
    auto& c = card();
    if (!c.authenticated.count("host")) throw std::runtime_error("no host authentication with the SAM");
    return c;
  }
  KeyEntryAV2Information& hostEntry() { auto& c = host(); return samEntry(c, c.session["host"][0]); }
  // key: the host's key that the change is made under, the one of the host session.
  void requireHostKey(DESFireKey& key) {
    host();
    if (key.bytes != hostKey || key.version != hostKeyVersion) throw std::runtime_error("the key is not the host session's key");
  }
  void requireChangeKey(unsigned char no, unsigned char v, const std::string& what) {
    auto& s = card().session["host"];
    if (s[0] != no || s[1] != v) throw std::runtime_error("the host session is not authenticated with the change key of " + what);
  }

  void changeKeyEntry(unsigned char keyno, AV2SAMKeyEntry& entry, DESFireKey& key) {
    requireHostKey(key);
    auto& c = card();
    auto& e = samEntry(c, keyno);
    requireChangeKey(e.cekno, e.cekv, "key entry " + std::to_string(keyno));
    KeyEntryUpdateSettings mask;
    setFlags(flagsOf(mask), {entry.updateMask});
    KeyEntryAV2Information newInfo = entry.information();
    unsigned char* updateKey[] = {&mask.keyVa, &mask.keyVb, &mask.keyVc};
    unsigned char* versions[] = {&e.vera, &e.verb, &e.verc};
    const unsigned char newVersions[] = {newInfo.vera, newInfo.verb, newInfo.verc};
    size_t count = SAMBasicKeyEntry::keyCount(entry.keyType);
    if (entry.keyType != setKeyType(e.set)) {
      for (size_t i = 0; i < count; ++i)
        if (!*updateKey[i]) throw std::invalid_argument("a new key type needs all its keys");
      c.keys.erase(keyName(keyno, 2));
      e.set[0] = (e.set[0] & ~0x38) | entry.keyType << 3;
    }
    for (size_t i = 0; i < count; ++i)
      if (*updateKey[i]) {
        c.keys[keyName(keyno, i)] = entry.keys[i];
        if (mask.keyversionsentseparatly) *versions[i] = newVersions[i];
      }
    if (mask.df_aid_keyno) memcpy(e.desfireAid, newInfo.desfireAid, 3), e.desfirekeyno = newInfo.desfirekeyno;
    if (mask.key_no_v_cek) e.cekno = newInfo.cekno, e.cekv = newInfo.cekv;
    if (mask.refkeykuc) e.kuc = newInfo.kuc;
    if (mask.updateset) e.set[0] = (newInfo.set[0] & ~0x38) | (e.set[0] & 0x38), e.set[1] = newInfo.set[1], e.ExtSET = newInfo.ExtSET;
  }
  void changeKUCEntry(unsigned char kucno, SAMKucEntry& entry, DESFireKey& key) {
    requireHostKey(key);
    auto& k = samKuc(card(), kucno);
    requireChangeKey(k.keynockuc, k.keyvckuc, "KUC entry " + std::to_string(kucno));
    KucEntryUpdateSettings mask = kucSettings(entry.updateMask);
    if (mask.limit) memcpy(k.limit, entry.kuc.limit, 4);
    if (mask.keynockuc) k.keynockuc = entry.kuc.keynockuc;
    if (mask.keyvckuc) k.keyvckuc = entry.kuc.keyvckuc;
  }
  void disableKeyEntry(unsigned char keyno) { samEntry(host(), keyno).set[1] |= SET1_DISABLE_KEY_ENTRY; }
  AV2SAMKeyEntry* getKeyEntry(unsigned char keyno) {
    auto* entry = new AV2SAMKeyEntry();
    entry->info = samEntry(card(), keyno);
    entry->setKeyType(setKeyType(entry->info.set));
    return entry;
  }
  SAMKucEntry* getKUCEntry(unsigned char kucno) {
    auto* entry = new SAMKucEntry();
    entry->kuc = samKuc(card(), kucno);
    return entry;
  }
  SAMVersion getVersion() { return structOf<SAMVersion>(command(0x60, 0x00, {})); }
  // The SAM's type from its version: SAMAV2 or SAMAV3, as the card types.
  std::string getSAMTypeFromSAM() { return "SAMAV" + std::to_string(getVersion().hardware.majorversion); }

  // Ciphering with the host session's key, chained through the session's IV.
  void loadInitVector(const ByteVector& iv) {
    if (iv.size() != 16) throw std::invalid_argument("the initialization vector is 16 bytes long");
    host().session["iv"] = iv;
  }
  ByteVector cipher(bool encrypt, ByteVector data, bool last) {
    auto& e = hostEntry();
    if (e.set[1] & (encrypt ? SET1_DISABLE_ENCRYPTION : SET1_DISABLE_DECRYPTION))
      throw std::runtime_error(std::string("the SET of the host key disables ") + (encrypt ? "encryption" : "decryption"));
    auto& c = card();
    if (encrypt && last) { data.push_back(0x80); while (data.size() % 16) data.push_back(0); }
    if (data.empty() || data.size() % 16) throw std::invalid_argument("the data is not whole 16-byte blocks");
    ByteVector out = blockCipher(encrypt, "AES", "CBC", c.session["Ke"], data, c.session["iv"]);
    c.session["iv"] = part(encrypt ? out : data, (encrypt ? out : data).size() - 16, 16);
    if (!encrypt && last) {
      while (!out.empty() && out.back() == 0) out.pop_back();
      if (out.empty() || out.back() != 0x80) throw std::runtime_error("the deciphered data has no padding");
      out.pop_back();
    }
    return out;
  }
  ByteVector dumpSessionKey() {
    if (!(hostEntry().set[0] & SET0_DUMP_SESSION_KEY)) throw std::runtime_error("the SET of the host key does not allow dumping the session key");
    return card().session["Ke"];
  }
  // DESFire's ChangeKey cryptogram (EV1 secure messaging) for the key of a key entry, enciphered
  // with the host session's key: the stand-in SAM has no PICC authentication of its own.
  ByteVector piccKey(unsigned char no, unsigned char v, bool diversify, ChangeKeyDiversification& div, int& type) {
    auto& c = card();
    auto& e = samEntry(c, no);
    if (e.set[1] & SET1_DISABLE_KEY_ENTRY) throw std::runtime_error("key entry " + std::to_string(no) + " is disabled");
    const int types[] = {desfire::KT_DES, 0, 0, desfire::KT_3K3DES, desfire::KT_AES};
    type = types[setKeyType(e.set)];
    ByteVector key = samKey(c, no, v);
    if (diversify && div.divType == 1) key = desfire::diversify(type, key, div.input());
    return desfire::versioned(type, key, v);
  }
  ByteVector changeKeyPICC(ChangeKeyInfo& info, ChangeKeyDiversification& div) {
    auto& c = host();
    if (samEntry(c, info.newKeySlotNo).set[1] & SET1_DISABLE_WRITE_KEY_TO_PICC)
      throw std::runtime_error("the SET of key entry " + std::to_string(info.newKeySlotNo) + " disables writing its key to a PICC");
    int type = 0, oldType = 0;
    ByteVector newKey = piccKey(info.newKeySlotNo, info.newKeySlotV, div.diversifyNew, div, type), oldKey;
    if (info.oldKeyInvolvement) {
      oldKey = piccKey(info.currentKeySlotNo, info.currentKeySlotV, div.diversifyCurrent, div, oldType);
      if (oldKey.size() != newKey.size()) throw std::invalid_argument("the current and new keys differ in length");
    }
    desfire::Session s;
    s.active = true, s.method = desfire::ISO, s.keyType = desfire::KT_AES, s.key = c.session["Ke"], s.iv = ByteVector(16);
    unsigned char keyNoByte = info.desfireNumber | (info.isMasterKey ? type : 0);
    return desfire::changeKeyCryptogram(s, keyNoByte, type, newKey, info.newKeySlotV, oldKey, !info.oldKeyInvolvement);
  }
  void selectApplication(const ByteVector& aid) {
    if (aid.size() != 3) throw std::invalid_argument("a DESFire application identifier is 3 bytes long");
    card().session["application"] = aid;
  }
};
COMMANDS_FOR("ISO7816", "SAMAV2", SAMKeyEntrySETAV2Commands)
COMMANDS_FOR("ISO7816", "SAMAV3", SAMKeyEntrySETAV2Commands)

// ---- exports ----
#define STRUCT(S) NEW_PLAIN(card, S, new_##S) DELETE_PLAIN(card, S, S)
#define FIELD(S, f) \
  API(card, unsigned char, S##_##f##_get, (void* p), { return ref<S>(p).f; }) \
  API(card, void, S##_##f##_set, (void* p, unsigned char v), { ref<S>(p).f = v; })
#define CHAR_FIELD(S, f) \
  API(card, char, S##_##f##_get, (void* p), { return ref<S>(p).f; }) \
  API(card, void, S##_##f##_set, (void* p, char v), { ref<S>(p).f = v; })
#define ARRAY(S, f) \
  API(card, void*, S##_##f##_get, (void* p), { return ref<S>(p).f; }) \
  API(card, void, S##_##f##_set, (void* p, const unsigned char* v), { \
    if (!v) throw std::invalid_argument("null array"); \
    memcpy(ref<S>(p).f, v, sizeof ref<S>(p).f); \
  })
#define COPY_FIELD(S, T, f) \
  API(card, void*, S##_##f##_get, (void* p), { return new T(ref<S>(p).f); }) \
  API(card, void, S##_##f##_set, (void* p, void* v), { ref<S>(p).f = ref<T>(v); })

STRUCT(SETAV1) FIELD(SETAV1, dumpsessionkey) FIELD(SETAV1, allowcrypto) FIELD(SETAV1, keepIV) ARRAY(SETAV1, keytype) ARRAY(SETAV1, rfu)
FIELD(SETAV1, hightcommandsecurity) FIELD(SETAV1, disablekeyentry) FIELD(SETAV1, hostauthenticationafterreset)
FIELD(SETAV1, disablewritekeytopicc) FIELD(SETAV1, disabledecryption) FIELD(SETAV1, disableencryption)
FIELD(SETAV1, disableverifymac) FIELD(SETAV1, disablegeneratemac)
STRUCT(SETAV2) FIELD(SETAV2, dumpsessionkey) FIELD(SETAV2, allowcrypto) FIELD(SETAV2, keepIV) ARRAY(SETAV2, keytype) ARRAY(SETAV2, rfu)
FIELD(SETAV2, authkey) FIELD(SETAV2, disablekeyentry) FIELD(SETAV2, lockkey) FIELD(SETAV2, disablewritekeytopicc)
FIELD(SETAV2, disabledecryption) FIELD(SETAV2, disableencryption) FIELD(SETAV2, disableverifymac) FIELD(SETAV2, disablegeneratemac)
STRUCT(ExtSETStruct) ARRAY(ExtSETStruct, keyclass) FIELD(ExtSETStruct, dumpsessionkey) FIELD(ExtSETStruct, diversifieduse) ARRAY(ExtSETStruct, rfu)
STRUCT(KeyEntryAV1Information) ARRAY(KeyEntryAV1Information, desfireAid) FIELD(KeyEntryAV1Information, desfirekeyno)
FIELD(KeyEntryAV1Information, cekno) FIELD(KeyEntryAV1Information, cekv) FIELD(KeyEntryAV1Information, kuc) ARRAY(KeyEntryAV1Information, set)
FIELD(KeyEntryAV1Information, vera) FIELD(KeyEntryAV1Information, verb) FIELD(KeyEntryAV1Information, verc)
STRUCT(KeyEntryAV2Information) ARRAY(KeyEntryAV2Information, desfireAid) FIELD(KeyEntryAV2Information, desfirekeyno)
FIELD(KeyEntryAV2Information, cekno) FIELD(KeyEntryAV2Information, cekv) FIELD(KeyEntryAV2Information, kuc) ARRAY(KeyEntryAV2Information, set)
FIELD(KeyEntryAV2Information, vera) FIELD(KeyEntryAV2Information, verb) FIELD(KeyEntryAV2Information, verc) FIELD(KeyEntryAV2Information, ExtSET)
STRUCT(KeyEntryUpdateSettings) FIELD(KeyEntryUpdateSettings, keyVa) FIELD(KeyEntryUpdateSettings, keyVb) FIELD(KeyEntryUpdateSettings, keyVc)
FIELD(KeyEntryUpdateSettings, df_aid_keyno) FIELD(KeyEntryUpdateSettings, key_no_v_cek) FIELD(KeyEntryUpdateSettings, refkeykuc)
FIELD(KeyEntryUpdateSettings, updateset) FIELD(KeyEntryUpdateSettings, keyversionsentseparatly)
STRUCT(KucEntryUpdateSettings) CHAR_FIELD(KucEntryUpdateSettings, limit) CHAR_FIELD(KucEntryUpdateSettings, keynockuc) CHAR_FIELD(KucEntryUpdateSettings, keyvckuc)
API(card, char*, KucEntryUpdateSettings_rfu_get, (void* p), { return returnString(ref<KucEntryUpdateSettings>(p).rfu); })
API(card, void, KucEntryUpdateSettings_rfu_set, (void* p, const char* v), { ref<KucEntryUpdateSettings>(p).rfu = str(v); })
STRUCT(SAMKUCEntryStruct) ARRAY(SAMKUCEntryStruct, limit) FIELD(SAMKUCEntryStruct, keynockuc) FIELD(SAMKUCEntryStruct, keyvckuc) ARRAY(SAMKUCEntryStruct, curval)
STRUCT(SAMVersionInformation) FIELD(SAMVersionInformation, vendorid) FIELD(SAMVersionInformation, type) FIELD(SAMVersionInformation, subtype)
FIELD(SAMVersionInformation, majorversion) FIELD(SAMVersionInformation, minorversion) FIELD(SAMVersionInformation, storagesize)
FIELD(SAMVersionInformation, protocoltype)
STRUCT(SAMManufactureInformation) ARRAY(SAMManufactureInformation, uniqueserialnumber) ARRAY(SAMManufactureInformation, productionbatchnumber)
FIELD(SAMManufactureInformation, dayofproduction) FIELD(SAMManufactureInformation, monthofproduction) FIELD(SAMManufactureInformation, yearofproduction)
FIELD(SAMManufactureInformation, globalcryptosettings) FIELD(SAMManufactureInformation, modecompatibility)
STRUCT(SAMVersion) COPY_FIELD(SAMVersion, SAMVersionInformation, hardware) COPY_FIELD(SAMVersion, SAMVersionInformation, software)
COPY_FIELD(SAMVersion, SAMManufactureInformation, manufacture)

// Key entries (plain pointers; an AV2SAMKeyEntry is its SAMBasicKeyEntry at the same address).
typedef std::vector<ByteVector> UCharCollectionCollection;
NEW_PLAIN(std, UCharCollectionCollection, new_UCharCollectionCollection) DELETE_PLAIN(std, UCharCollectionCollection, UCharCollectionCollection)
API(std, unsigned, UCharCollectionCollection_size, (void* v), { return ref<UCharCollectionCollection>(v).size(); })
API(std, void*, UCharCollectionCollection_getitem, (void* v, int i), { return new ByteVector(ref<UCharCollectionCollection>(v).at(i)); })
API(std, void, UCharCollectionCollection_setitem, (void* v, int i, void* x), { ref<UCharCollectionCollection>(v).at(i) = ref<ByteVector>(x); })
API(std, void, UCharCollectionCollection_Add, (void* v, void* x), { ref<UCharCollectionCollection>(v).push_back(ref<ByteVector>(x)); })

DELETE_PLAIN(card, SAMBasicKeyEntry, SAMBasicKeyEntry)
API(card, unsigned, SAMBasicKeyEntry_getLength, (void* p), { auto& e = ref<SAMBasicKeyEntry>(p); return e.keyCount(e.keyType) * e.keyLength(e.keyType); })
API(card, unsigned, SAMBasicKeyEntry_getSingleLength, (void* p), { auto& e = ref<SAMBasicKeyEntry>(p); return e.keyLength(e.keyType); })
API(card, void*, SAMBasicKeyEntry_getKeysData, (void* p), { return new UCharCollectionCollection(ref<SAMBasicKeyEntry>(p).keys); })
API(card, void, SAMBasicKeyEntry_setKeysData, (void* p, void* k, int t), { ref<SAMBasicKeyEntry>(p).setKeysData(ref<UCharCollectionCollection>(k), t); })
API(card, void, SAMBasicKeyEntry_setDiversify, (void* p, unsigned d), { ref<SAMBasicKeyEntry>(p).diversify = d; })
API(card, unsigned, SAMBasicKeyEntry_getDiversify, (void* p), { return ref<SAMBasicKeyEntry>(p).diversify; })
API(card, void, SAMBasicKeyEntry_setKeyType, (void* p, int t), { ref<SAMBasicKeyEntry>(p).setKeyType(t); })
API(card, int, SAMBasicKeyEntry_getKeyType, (void* p), { return ref<SAMBasicKeyEntry>(p).keyType; })
API(card, char*, SAMBasicKeyEntry_SAMKeyEntryTypeStr, (int t), { return returnString(SAMBasicKeyEntry::typeStr(t)); })
API(card, unsigned, SAMBasicKeyEntry_IsEqual, (void* p, void* o), { return o && ref<SAMBasicKeyEntry>(p).equal(ref<SAMBasicKeyEntry>(o)); })
API(card, unsigned, SAMBasicKeyEntry_IsDifferent, (void* p, void* o), { return !(o && ref<SAMBasicKeyEntry>(p).equal(ref<SAMBasicKeyEntry>(o))); })
API(card, void, SAMBasicKeyEntry_serialize, (void* p, void* n), { ref<SAMBasicKeyEntry>(p).serialize(&ref<xmlNode>(n)); })
API(card, void, SAMBasicKeyEntry_unSerialize, (void* p, void* n), { ref<SAMBasicKeyEntry>(p).unSerialize(&ref<xmlNode>(n)); })
API(card, char*, SAMBasicKeyEntry_getDefaultXmlNodeName, (void* p), { return returnString(ref<SAMBasicKeyEntry>(p).getDefaultXmlNodeName()); })
API(card, unsigned char, SAMBasicKeyEntry_getUpdateMask, (void* p), { return ref<SAMBasicKeyEntry>(p).updateMask; })
API(card, void, SAMBasicKeyEntry_setUpdateMask, (void* p, unsigned char m), { ref<SAMBasicKeyEntry>(p).updateMask = m; })
API(card, void*, SAMBasicKeyEntry_getUpdateSettings, (void* p), {
  auto* s = new KeyEntryUpdateSettings();
  setFlags(flagsOf(*s), {ref<SAMBasicKeyEntry>(p).updateMask});
  return s;
})
API(card, void, SAMBasicKeyEntry_setUpdateSettings, (void* p, void* s), { ref<SAMBasicKeyEntry>(p).updateMask = flagBytes(flagsOf(ref<KeyEntryUpdateSettings>(s)))[0]; })

API(card, void*, new_AV2SAMKeyEntry, (), { return new AV2SAMKeyEntry(); })
API(card, void, delete_AV2SAMKeyEntry, (void* p), { delete static_cast<AV2SAMKeyEntry*>(p); })
API(card, void*, AV2SAMKeyEntry_SWIGUpcast, (void* p), { return static_cast<SAMBasicKeyEntry*>(static_cast<AV2SAMKeyEntry*>(p)); })
API(card, void*, AV2SAMKeyEntry_getKeyEntryInformation, (void* p), { return new KeyEntryAV2Information(ref<AV2SAMKeyEntry>(p).information()); })
API(card, void, AV2SAMKeyEntry_setKeyEntryInformation, (void* p, void* i), { ref<AV2SAMKeyEntry>(p).info = ref<KeyEntryAV2Information>(i); })
API(card, void*, AV2SAMKeyEntry_getSETStruct, (void* p), {
  auto* s = new SETAV2();
  auto info = ref<AV2SAMKeyEntry>(p).information();
  setFlags(flagsOf(*s), ByteVector(info.set, info.set + 2));
  return s;
})
API(card, void, AV2SAMKeyEntry_setSET, (void* p, void* s), { memcpy(ref<AV2SAMKeyEntry>(p).info.set, flagBytes(flagsOf(ref<SETAV2>(s))).data(), 2); })
API(card, void*, AV2SAMKeyEntry_getExtSETStruct, (void* p), {
  auto* s = new ExtSETStruct();
  setFlags(flagsOf(*s), {ref<AV2SAMKeyEntry>(p).info.ExtSET});
  return s;
})
API(card, void, AV2SAMKeyEntry_setExtSET, (void* p, void* s), { ref<AV2SAMKeyEntry>(p).info.ExtSET = flagBytes(flagsOf(ref<ExtSETStruct>(s)))[0]; })

DELETE_PLAIN(card, SAMKucEntry, SAMKucEntry)
NEW_PLAIN(card, SAMKucEntry, new_SAMKucEntry__SWIG_0)
API(card, void*, new_SAMKucEntry__SWIG_1, (void* k), { auto* e = new SAMKucEntry(); e->kuc = ref<SAMKUCEntryStruct>(k); return e; })
API(card, unsigned char, SAMKucEntry_getUpdateMask, (void* p), { return ref<SAMKucEntry>(p).updateMask; })
API(card, void, SAMKucEntry_setUpdateMask, (void* p, unsigned char m), { ref<SAMKucEntry>(p).updateMask = m; })
API(card, void*, SAMKucEntry_getUpdateSettings, (void* p), { return new KucEntryUpdateSettings(kucSettings(ref<SAMKucEntry>(p).updateMask)); })
API(card, void, SAMKucEntry_setUpdateSettings, (void* p, void* s), { ref<SAMKucEntry>(p).updateMask = kucMask(ref<KucEntryUpdateSettings>(s)); })
API(card, void*, SAMKucEntry_getKucEntryStruct, (void* p), { return new SAMKUCEntryStruct(ref<SAMKucEntry>(p).kuc); })
API(card, void, SAMKucEntry_setKucEntryStruct, (void* p, void* k), { ref<SAMKucEntry>(p).kuc = ref<SAMKUCEntryStruct>(k); })

// Chips and commands (shared_ptr holders).
DELETE_SHARED(card, SAMAV3Chip) UPCAST(card, SAMAV3Chip, SAMChip)
API(card, void*, new_SAMAV3Chip__SWIG_0, (), { return hold(std::static_pointer_cast<SAMAV3Chip>(newChip("SAMAV3"))); })
API(card, void*, new_SAMAV3Chip__SWIG_1, (const char* ct), { auto c = std::make_shared<SAMAV3Chip>(); c->cardType = str(ct); return hold(c); })
API(card, void*, SAMAV3Chip_getSAMAV3Commands, (void* p), { return hold(std::dynamic_pointer_cast<SAMKeyEntrySETAV2Commands>(obj<SAMAV3Chip>(p).commands)); })

typedef SAMKeyEntrySETAV2Commands SAMCommands;
DELETE_SHARED(reader, SAMKeyEntrySETAV2Commands) UPCAST(reader, SAMKeyEntrySETAV2Commands, Commands)
API(reader, void*, SAMKeyEntrySETAV2Commands_getVersion, (void* p), { return new SAMVersion(obj<SAMCommands>(p).getVersion()); })
API(reader, void*, SAMKeyEntrySETAV2Commands_getKeyEntry, (void* p, unsigned char n), { return obj<SAMCommands>(p).getKeyEntry(n); })
API(reader, void*, SAMKeyEntrySETAV2Commands_getKUCEntry, (void* p, unsigned char n), { return obj<SAMCommands>(p).getKUCEntry(n); })
API(reader, void, SAMKeyEntrySETAV2Commands_changeKeyEntry, (void* p, unsigned char n, void* e, void* k), { obj<SAMCommands>(p).changeKeyEntry(n, ref<AV2SAMKeyEntry>(e), obj<DESFireKey>(k)); })
API(reader, void, SAMKeyEntrySETAV2Commands_changeKUCEntry, (void* p, unsigned char n, void* e, void* k), { obj<SAMCommands>(p).changeKUCEntry(n, ref<SAMKucEntry>(e), obj<DESFireKey>(k)); })
API(reader, void, SAMKeyEntrySETAV2Commands_authenticateHost, (void* p, void* k, unsigned char n), { obj<SAMCommands>(p).authenticateHost(obj<DESFireKey>(k), n); })
API(reader, char*, SAMKeyEntrySETAV2Commands_getSAMTypeFromSAM, (void* p), { return returnString(obj<SAMCommands>(p).getSAMTypeFromSAM()); })
API(reader, void, SAMKeyEntrySETAV2Commands_disableKeyEntry, (void* p, unsigned char n), { obj<SAMCommands>(p).disableKeyEntry(n); })
API(reader, void, SAMKeyEntrySETAV2Commands_selectApplication, (void* p, void* aid), { obj<SAMCommands>(p).selectApplication(ref<ByteVector>(aid)); })
API(reader, void*, SAMKeyEntrySETAV2Commands_dumpSessionKey, (void* p), { return new ByteVector(obj<SAMCommands>(p).dumpSessionKey()); })
API(reader, void, SAMKeyEntrySETAV2Commands_loadInitVector, (void* p, void* iv), { obj<SAMCommands>(p).loadInitVector(ref<ByteVector>(iv)); })
API(reader, void*, SAMKeyEntrySETAV2Commands_decipherData, (void* p, void* d, unsigned last), { return new ByteVector(obj<SAMCommands>(p).cipher(false, ref<ByteVector>(d), last)); })
API(reader, void*, SAMKeyEntrySETAV2Commands_encipherData, (void* p, void* d, unsigned last), { return new ByteVector(obj<SAMCommands>(p).cipher(true, ref<ByteVector>(d), last)); })
API(reader, void*, SAMKeyEntrySETAV2Commands_changeKeyPICC, (void* p, void* i, void* d), { return new ByteVector(obj<SAMCommands>(p).changeKeyPICC(ref<ChangeKeyInfo>(i), ref<ChangeKeyDiversification>(d))); })
API(reader, void, SAMKeyEntrySETAV2Commands_lockUnlock, (void* p, void* k, int mode, unsigned char n, unsigned char un, unsigned char uv), { obj<SAMCommands>(p).lockUnlock(obj<DESFireKey>(k), mode, n, un, uv); })
// A raw APDU to the SAM and its answer; first and last (command chaining) ask nothing more of one APDU.
API(reader, void*, SAMKeyEntrySETAV2Commands_transmit__SWIG_0, (void* p, void* c, unsigned, unsigned), { return new ByteVector(obj<SAMCommands>(p).send(ref<ByteVector>(c))); })
API(reader, void*, SAMKeyEntrySETAV2Commands_transmit__SWIG_1, (void* p, void* c, unsigned), { return new ByteVector(obj<SAMCommands>(p).send(ref<ByteVector>(c))); })
API(reader, void*, SAMKeyEntrySETAV2Commands_transmit__SWIG_2, (void* p, void* c), { return new ByteVector(obj<SAMCommands>(p).send(ref<ByteVector>(c))); })
