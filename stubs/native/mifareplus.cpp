// Stand-in of the native library: Mifare Plus on the stand-in card. Security level 1 is a Mifare
// Classic card (mifare.cpp) that also runs the AES authentication of its SL1 card authentication
// key; security level 3 (MifarePlusSL3, MifarePlusX) authenticates its sectors with AES keys and
// reads and writes with MACs and enciphered data. The exchanges, session keys, MACs and IVs follow
// the layout of NXP's public Mifare Plus datasheet (First Authenticate, Read, Write).
#include "cipher.hpp"
#include "mifare.hpp"

// ---- Mifare Plus status codes and the shared crypto ----
static const std::map<unsigned char, const char*> statusMeanings = {
    {0x06, "authentication error"}, {0x07, "command overflow"}, {0x08, "invalid MAC"}, {0x09, "invalid block number"},
    {0x0A, "not existing block number"}, {0x0B, "condition of use not satisfied"}, {0x0C, "length error"}, {0x0F, "general manipulation error"}};

void MifarePlusISO7816ResultChecker::CheckResult(const unsigned char* data, size_t length) {
  if (!length) throw std::runtime_error("the Mifare Plus answer is empty");
  if (data[0] == 0x90) return;
  auto it = statusMeanings.find(data[0]);
  char hex[4];
  snprintf(hex, sizeof hex, "%02X", data[0]);
  throw std::runtime_error(std::string("Mifare Plus status ") + hex + ": " + (it != statusMeanings.end() ? it->second : "unknown error"));
}

ByteVector mifarePlusExchange(ReaderCardAdapter& adapter, const ByteVector& command) {
  if (!adapter.transport) throw std::runtime_error("the reader card adapter has no data transport");
  ByteVector answer = adapter.adaptAnswer(adapter.transport->sendCommand(adapter.adaptCommand(command)));
  MifarePlusISO7816ResultChecker().CheckResult(answer.data(), answer.size());
  return ByteVector(answer.begin() + 1, answer.end());
}

static ByteVector cat(std::initializer_list<ByteVector> parts) {
  ByteVector out;
  for (auto& p : parts) out.insert(out.end(), p.begin(), p.end());
  return out;
}
static ByteVector le16(unsigned v) { return {(unsigned char)v, (unsigned char)(v >> 8)}; }
static ByteVector part(const ByteVector& b, size_t from, size_t n) { return ByteVector(b.begin() + from, b.begin() + from + n); }
static ByteVector rotl(const ByteVector& b) { ByteVector r(b.begin() + 1, b.end()); r.push_back(b[0]); return r; }
static ByteVector aes(bool encrypt, const ByteVector& key, const ByteVector& data, const ByteVector& iv = {}) { return blockCipher(encrypt, "AES", "CBC", key, data, iv); }
// KEnc: E(K, RndA[11..15] || RndB[11..15] || (RndA[4..8] ^ RndB[4..8]) || 11);
// KMac: E(K, RndA[7..11] || RndB[7..11] || (RndA[0..4] ^ RndB[0..4]) || 22).
static ByteVector sessionKey(const ByteVector& k, const ByteVector& a, const ByteVector& b, bool enc) {
  size_t first = enc ? 11 : 7, mixed = enc ? 4 : 0;
  ByteVector sv = cat({part(a, first, 5), part(b, first, 5)});
  for (size_t i = 0; i < 5; ++i) sv.push_back(a[mixed + i] ^ b[mixed + i]);
  sv.push_back(enc ? 0x11 : 0x22);
  return blockCipher(true, "AES", "ECB", k, sv);
}
// The MAC: the CMAC's bytes at odd positions.
static ByteVector mac8(const ByteVector& kmac, const ByteVector& data) {
  ByteVector full = cmac("AES", kmac, data), out;
  for (size_t i = 1; i < 16; i += 2) out.push_back(full[i]);
  return out;
}
// The IVs: to the card TI || (R_Ctr || W_Ctr) x 3, from the card (R_Ctr || W_Ctr) x 3 || TI.
static ByteVector ivToCard(const ByteVector& ti, unsigned r, unsigned w) { ByteVector c = cat({le16(r), le16(w)}); return cat({ti, c, c, c}); }
static ByteVector ivFromCard(const ByteVector& ti, unsigned r, unsigned w) { ByteVector c = cat({le16(r), le16(w)}); return cat({c, c, c, ti}); }

// ---- the card ----
static std::string keyName(unsigned keyno) { char s[12]; snprintf(s, sizeof s, "%04X", keyno); return s; }
static int sectorOfKey(unsigned keyno) { return keyno >= 0x4000 && keyno < 0x4050 ? (keyno - 0x4000) / 2 : -1; }
static unsigned counter(StandInCard& c, const char* name) { auto& v = c.session[name]; return v.size() == 2 ? v[0] | v[1] << 8 : 0; }

// Every sector's AES keys A and B (0x4000 + 2 x sector, + 1 for B), the level 3 switch key
// (0x9003) and the SL1 card authentication key (0x9004), all FF..FF on a fresh card.
static void initPlus(StandInCard& c, int sectors) {
  initMifare(c, sectors);
  for (int k = 0; k < 2 * sectors; ++k) c.keys[keyName(0x4000 + k)] = ByteVector(16, 0xFF);
  c.keys[keyName(0x9003)] = c.keys[keyName(0x9004)] = ByteVector(16, 0xFF);
}
static bool levelThree(const StandInCard& c) { return c.type == "MifarePlusSL3" || c.type == "MifarePlusX"; }

static ByteVector status(unsigned char s) { return {s}; }
static void clearAuthentication(StandInCard& c) {
  c.session.erase("KEnc"), c.session.erase("KMac"), c.session.erase("TI"), c.session.erase("R_Ctr"), c.session.erase("W_Ctr");
  for (auto it = c.authenticated.begin(); it != c.authenticated.end();)
    it = it->rfind("sector ", 0) == 0 || *it == "SL1 card" ? c.authenticated.erase(it) : std::next(it);
}

// The Mifare Plus commands as the card answers them: its status first, then the data.
static ByteVector plusCommand(StandInCard& c, const ByteVector& f) {
  unsigned char cmd = f[0];
  if (cmd == 0x70) {  // First Authenticate: 70 keyno(LE) LenCap PCDcap2 -> E(K, RndB)
    if (f.size() < 4) return status(0x0C);
    unsigned keyno = f[1] | f[2] << 8;
    auto key = c.keys.find(keyName(keyno));
    int sector = sectorOfKey(keyno);
    if (key == c.keys.end() || (sector >= 0 ? !levelThree(c) || sector >= mifareSectors(c) : keyno != 0x9004 && keyno != 0x9003))
      return status(0x09);
    clearAuthentication(c);
    ByteVector rndB = randomBytes(16);
    c.session["pending key"] = le16(keyno), c.session["RndB"] = rndB;
    return cat({status(0x90), aes(true, key->second, rndB)});
  }
  if (cmd == 0x72) {  // its second part: 72 E(K, RndA || RndB') -> E(K, TI || RndA' || PICCcap2 || PCDcap2)
    auto pending = c.session.find("pending key");
    if (pending == c.session.end() || f.size() != 33) return status(pending == c.session.end() ? 0x0B : 0x0C);
    unsigned keyno = pending->second[0] | pending->second[1] << 8;
    ByteVector k = c.keys.at(keyName(keyno)), rndB = c.session["RndB"];
    c.session.erase("pending key"), c.session.erase("RndB");
    ByteVector d = aes(false, k, ByteVector(f.begin() + 1, f.end()));
    ByteVector rndA = part(d, 0, 16);
    if (part(d, 16, 16) != rotl(rndB)) return status(0x06);
    ByteVector ti = randomBytes(4);
    c.session["TI"] = ti, c.session["R_Ctr"] = le16(0), c.session["W_Ctr"] = le16(0);
    c.session["KEnc"] = sessionKey(k, rndA, rndB, true), c.session["KMac"] = sessionKey(k, rndA, rndB, false);
    int sector = sectorOfKey(keyno);
    c.authenticated.insert(sector >= 0 ? "sector " + std::to_string(sector) + (keyno & 1 ? " key B" : " key A") : keyno == 0x9004 ? "SL1 card" : "level 3 switch");
    return cat({status(0x90), aes(true, k, cat({ti, rotl(rndA), ByteVector(12)}))});
  }
  if (cmd == 0x78) {  // Reset Authentication
    clearAuthentication(c);
    return status(0x90);
  }
  bool read = cmd >= 0x30 && cmd <= 0x37, write = cmd >= 0xA0 && cmd <= 0xA3;
  if (!levelThree(c) || !(read || write)) return status(0x0B);
  if (!c.session.count("KMac")) return status(0x0B);
  ByteVector kmac = c.session["KMac"], kenc = c.session["KEnc"], ti = c.session["TI"];
  unsigned r = counter(c, "R_Ctr"), w = counter(c, "W_Ctr");
  if (f.size() < 4) return status(0x0C);
  unsigned bnr = f[1] | f[2] << 8;
  if (read) {  // 30..37: bit 0 MAC on the answer, bit 1 plain, bit 2 no MAC on the command
    bool macOnCommand = !(cmd & 4), plain = cmd & 2, macOnAnswer = cmd & 1;
    unsigned char ext = f[3];
    if (f.size() != (macOnCommand ? 12u : 4u) || !ext) return status(0x0C);
    if (macOnCommand && mac8(kmac, cat({{cmd}, le16(r), ti, le16(bnr), {ext}})) != part(f, 4, 8)) return status(0x08);
    ByteVector data;
    for (unsigned b = bnr; b < bnr + ext; ++b) { ByteVector blk = mifareRead(c, b); data.insert(data.end(), blk.begin(), blk.end()); }
    c.session["R_Ctr"] = le16(++r);
    if (!plain) data = aes(true, kenc, data, ivFromCard(ti, r, w));
    ByteVector answer = cat({status(0x90), data});
    if (macOnAnswer) answer = cat({answer, mac8(kmac, cat({{0x90}, le16(r), ti, le16(bnr), {ext}, data}))});
    return answer;
  }
  // A0..A3: bit 0 MAC on the answer, bit 1 plain; the command always has its MAC.
  if (f.size() < 3 + 16 + 8 || (f.size() - 11) % 16) return status(0x0C);
  ByteVector data(f.begin() + 3, f.end() - 8);
  if (mac8(kmac, cat({{cmd}, le16(w), ti, le16(bnr), data})) != ByteVector(f.end() - 8, f.end())) return status(0x08);
  if (!(cmd & 2)) data = aes(false, kenc, data, ivToCard(ti, r, w));
  for (size_t i = 0; i < data.size(); i += 16) mifareWrite(c, bnr + i / 16, part(data, i, 16));
  c.session["W_Ctr"] = le16(++w);
  ByteVector answer = status(0x90);
  if (cmd & 1) answer = cat({answer, mac8(kmac, cat({{0x90}, le16(w), ti}))});
  return answer;
}

// PC/SC storage-card commands (FF ...) in security level 1; Mifare Plus commands otherwise.
static ByteVector plusTransmit(StandInCard& c, const ByteVector& f) {
  if (f.empty()) return status(0x0C);
  if (f[0] == 0xFF) return levelThree(c) ? sw(0x6A81) : mifarePCSCTransmit(c, f);
  try {
    return plusCommand(c, f);
  } catch (const MifareRefusal& e) {
    static const std::map<unsigned short, unsigned char> statuses = {{0x6982, 0x0B}, {0x6A82, 0x0A}, {0x6700, 0x0C}, {0x6300, 0x06}};
    auto it = statuses.find(e.word);
    return status(it != statuses.end() ? it->second : 0x0F);
  }
}

// ---- the reader's side of the AES authentication and of the secured exchanges ----
struct MifarePlusSL3Auth {
  std::shared_ptr<ReaderCardAdapter> rca;
  ByteVector key, rndA, rndB, trans_id_;
  unsigned short write_counter_ = 0, read_counter_ = 0;

  explicit MifarePlusSL3Auth(std::shared_ptr<ReaderCardAdapter> a) : rca(a) {}
  ReaderCardAdapter& adapter() {
    if (!rca) throw std::runtime_error("the Mifare Plus authentication has no reader card adapter");
    return *rca;
  }
  // A wrong key is refused by the card (authentication error); false when the card's answer does
  // not prove that it holds the key.
  bool authenticateKey(unsigned keyno, const ByteVector& k) {
    if (k.size() != 16) throw std::invalid_argument("an AES key has 16 bytes");
    trans_id_.clear();
    ByteVector e = mifarePlusExchange(adapter(), {0x70, (unsigned char)keyno, (unsigned char)(keyno >> 8), 0x00});
    if (e.size() != 16) throw std::runtime_error("the card's challenge has a wrong length");
    key = k, rndB = aes(false, k, e), rndA = randomBytes(16);
    ByteVector d = aes(false, k, mifarePlusExchange(adapter(), cat({{0x72}, aes(true, k, cat({rndA, rotl(rndB)}))})));
    if (d.size() != 32 || part(d, 4, 16) != rotl(rndA)) return false;
    trans_id_ = part(d, 0, 4), read_counter_ = write_counter_ = 0;
    return true;
  }
  bool firstAuthenticate(int sector, const ByteVector& k, int keytype) {
    if (sector < 0 || sector >= 40) throw std::out_of_range("no sector " + std::to_string(sector));
    return authenticateKey(0x4000 + 2 * sector + (keytype == KT_KEY_B), k);
  }
  void authenticated() { if (trans_id_.size() != 4) throw std::runtime_error("no Mifare Plus authentication has run"); }
  ByteVector deriveKEnc() { authenticated(); return sessionKey(key, rndA, rndB, true); }
  ByteVector deriveKMac() { authenticated(); return sessionKey(key, rndA, rndB, false); }
  ByteVector computeWriteMac(unsigned char command, unsigned short block, const ByteVector& data) {
    return mac8(deriveKMac(), cat({{command}, le16(write_counter_), trans_id_, le16(block), data}));
  }
  ByteVector cipherWriteData(const ByteVector& data) {
    if (data.empty() || data.size() % 16) throw std::invalid_argument("the data to write is whole blocks of 16 bytes");
    return aes(true, deriveKEnc(), data, ivToCard(trans_id_, read_counter_, write_counter_));
  }
  // Read with MACs on the command and the answer, in plain: 33 BNr Ext MAC -> data MAC.
  ByteVector readPlain(unsigned block, unsigned len) {
    unsigned char ext = (len + 15) / 16 ? (len + 15) / 16 : 1;
    ByteVector kmac = deriveKMac(), head = cat({le16(block), {ext}});
    ByteVector a = mifarePlusExchange(adapter(), cat({{0x33}, head, mac8(kmac, cat({{0x33}, le16(read_counter_), trans_id_, head}))}));
    ++read_counter_;
    if (a.size() != ext * 16u + 8) throw std::runtime_error("the card's answer has a wrong length");
    ByteVector data = part(a, 0, ext * 16);
    if (mac8(kmac, cat({{0x90}, le16(read_counter_), trans_id_, head, data})) != part(a, ext * 16, 8)) throw std::runtime_error("the card's MAC is wrong");
    data.resize(len ? len : 16);
    return data;
  }
};

// ---- chips ----
class MifarePlusChip : public Chip {
 public:
  NAMES(MifarePlusChip, Chip)
  virtual int getSecurityLevel() { return 0; }
};
class MifarePlusSL1Chip : public MifarePlusChip {
 public:
  NAMES(MifarePlusSL1Chip, MifarePlusChip)
  int getSecurityLevel() override { return 1; }
};
class MifarePlusSL1_2kChip : public MifarePlusSL1Chip { public: NAMES(MifarePlusSL1_2kChip, MifarePlusSL1Chip) };
class MifarePlusSL1_4kChip : public MifarePlusSL1Chip { public: NAMES(MifarePlusSL1_4kChip, MifarePlusSL1Chip) };
class MifarePlusSL3Chip : public MifarePlusChip {
 public:
  NAMES(MifarePlusSL3Chip, MifarePlusChip)
  bool is2k = false;
  int getSecurityLevel() override { return 3; }
};
class MifarePlusXChip : public MifarePlusChip {
 public:
  NAMES(MifarePlusXChip, MifarePlusChip)
  int getSecurityLevel() override { return 3; }
};

CARD_TYPE(MifarePlusSL1_2k, t.uidLength = 7; t.init = [](StandInCard& c) { initPlus(c, 32); }; t.transmit = plusTransmit;
          t.chip = [] { return std::make_shared<MifarePlusSL1_2kChip>(); };)
CARD_TYPE(MifarePlusSL1_4k, t.uidLength = 7; t.init = [](StandInCard& c) { initPlus(c, 40); }; t.transmit = plusTransmit;
          t.chip = [] { return std::make_shared<MifarePlusSL1_4kChip>(); };)
CARD_TYPE(MifarePlusSL3, t.uidLength = 7; t.init = [](StandInCard& c) { initPlus(c, 40); }; t.transmit = plusTransmit;
          t.chip = [] { return std::make_shared<MifarePlusSL3Chip>(); };)
CARD_TYPE(MifarePlusX, t.uidLength = 7; t.init = [](StandInCard& c) { initPlus(c, 40); }; t.transmit = plusTransmit;
          t.chip = [] { return std::make_shared<MifarePlusXChip>(); };)

// ---- commands ----
class MifarePlusSL3Commands_NEW : public Commands {
 public:
  NAMES(MifarePlusSL3Commands_NEW, Commands)
  std::shared_ptr<MifarePlusSL3Auth> auth;
  bool authenticate(int sector, const ByteVector& key, int keytype) {
    auth = std::make_shared<MifarePlusSL3Auth>(adapter);
    return auth->firstAuthenticate(sector, key, keytype);
  }
  void resetAuth() {
    auth.reset();
    if (!adapter) throw std::runtime_error("the Mifare Plus commands have no reader card adapter");
    mifarePlusExchange(*adapter, {0x78});
  }
  virtual ByteVector readBinaryPlain(unsigned char blockno, unsigned len) {
    if (!auth) throw std::runtime_error("no Mifare Plus authentication has run");
    return auth->readPlain(blockno, len);
  }
};
class MifarePlusSL3PCSCCommands : public MifarePlusSL3Commands_NEW {
 public:
  NAMES(MifarePlusSL3PCSCCommands, MifarePlusSL3Commands_NEW)
};

// Security level 1 through a PC/SC reader: the Mifare Classic commands of classic_impl, and the
// AES authentication of the card's keys (sl1_impl_ runs it where it is set).
class MifarePlusSL1PCSCCommands : public MifarePlusSL1Commands {
 public:
  NAMES(MifarePlusSL1PCSCCommands, MifarePlusSL1Commands)
  std::shared_ptr<MifarePCSCCommands> classic_impl = std::make_shared<MifarePCSCCommands>();
  std::shared_ptr<MifarePlusSL1Commands> sl1_impl_;
  // Hands this command set's chip and adapter to the commands it uses.
  void fixup() {
    for (Commands* c : {(Commands*)classic_impl.get(), (Commands*)sl1_impl_.get()})
      if (c) c->chip = chip, c->adapter = adapter;
  }
  MifarePCSCCommands& classic() {
    if (!classic_impl) throw std::runtime_error("no Mifare commands to run");
    fixup();
    return *classic_impl;
  }
  // The AES authentication of one of the card's key numbers.
  virtual bool AESAuthenticate(const ByteVector& key, unsigned short keyno) {
    if (!adapter) throw std::runtime_error("the Mifare Plus commands have no reader card adapter");
    return MifarePlusSL3Auth(adapter).authenticateKey(keyno, key);
  }
  bool AESAuthenticateSL1(const ByteVector& key) override {
    if (sl1_impl_) return fixup(), sl1_impl_->AESAuthenticateSL1(key);
    return AESAuthenticate(key, 0x9004);
  }
  bool loadKey(unsigned char keyno, int keytype, const ByteVector& key, bool vol) override { return classic().loadKey(keyno, keytype, key, vol); }
  void loadKey(Location* location, int keytype, const ByteVector& key) override { classic().loadKey(location, keytype, key); }
  void authenticate(unsigned char blockno, unsigned char keyno, int keytype) override { classic().authenticate(blockno, keyno, keytype); }
  void authenticate(unsigned char blockno, void* keyStorage, int keytype) override { classic().authenticate(blockno, keyStorage, keytype); }
  ByteVector readBinary(unsigned char blockno, size_t len) override { return classic().readBinary(blockno, len); }
  void updateBinary(unsigned char blockno, const ByteVector& buf) override { classic().updateBinary(blockno, buf); }
  void increment(unsigned char blockno, uint32_t value) override { classic().increment(blockno, value); }
  void decrement(unsigned char blockno, uint32_t value) override { classic().decrement(blockno, value); }
};
// The SL1 commands of the reader families that have their own: the same exchanges here.
class MifarePlusOmnikeyXX21SL1Commands : public MifarePlusSL1PCSCCommands { public: NAMES(MifarePlusOmnikeyXX21SL1Commands, MifarePlusSL1PCSCCommands) };
class MifarePlusACSACR1222L_SL1Commands : public MifarePlusSL1PCSCCommands { public: NAMES(MifarePlusACSACR1222L_SL1Commands, MifarePlusSL1PCSCCommands) };
class MifarePlusSpringcardSL1Commands : public MifarePlusSL1PCSCCommands {
 public:
  NAMES(MifarePlusSpringcardSL1Commands, MifarePlusSL1PCSCCommands)
  // Authenticates with the level 3 switch key; the card then works in security level 3.
  bool switchLevel3(const ByteVector& key) {
    if (!AESAuthenticate(key, 0x9003)) return false;
    StandInCard& c = card();
    c.type = "MifarePlusSL3";
    clearAuthentication(c);
    return true;
  }
};
class MifarePlusSpringcardAES_SL1_Auth : public Commands {
 public:
  NAMES(MifarePlusSpringcardAES_SL1_Auth, Commands)
  bool AESAuthenticateSL1(const ByteVector& key) {
    if (!adapter) throw std::runtime_error("the Mifare Plus authentication has no reader card adapter");
    return MifarePlusSL3Auth(adapter).authenticateKey(0x9004, key);
  }
};

#define SL1_FAMILIES(type) \
  COMMANDS_FOR("PCSC", type, MifarePlusSL1PCSCCommands) COMMANDS_FOR("OmnikeyXX21", type, MifarePlusOmnikeyXX21SL1Commands) \
  COMMANDS_FOR("ACSACR1222L", type, MifarePlusACSACR1222L_SL1Commands) COMMANDS_FOR("SpringCard", type, MifarePlusSpringcardSL1Commands)
SL1_FAMILIES("MifarePlusSL1_2k")
SL1_FAMILIES("MifarePlusSL1_4k")
COMMANDS_FOR("PCSC", "MifarePlusSL3", MifarePlusSL3PCSCCommands)
COMMANDS_FOR("PCSC", "MifarePlusX", MifarePlusSL3PCSCCommands)

// ---- exports ----
static ByteVector keyBytes(void* k) { return obj<Key>(k).bytes; }
static Location* locationOrNull(void* p) { return p ? &obj<Location>(p) : nullptr; }

DELETE_SHARED(card, MifarePlusChip) UPCAST(card, MifarePlusChip, Chip)
API(card, int, MifarePlusChip_getSecurityLevel, (void* p), { return obj<MifarePlusChip>(p).getSecurityLevel(); })
DELETE_SHARED(card, MifarePlusSL1Chip) UPCAST(card, MifarePlusSL1Chip, MifarePlusChip)
DELETE_SHARED(card, MifarePlusSL1_2kChip) UPCAST(card, MifarePlusSL1_2kChip, MifarePlusSL1Chip)
API(card, void*, new_MifarePlusSL1_2kChip, (), { return hold(newChip("MifarePlusSL1_2k")); })
DELETE_SHARED(card, MifarePlusSL1_4kChip) UPCAST(card, MifarePlusSL1_4kChip, MifarePlusSL1Chip)
API(card, void*, new_MifarePlusSL1_4kChip, (), { return hold(newChip("MifarePlusSL1_4k")); })
API(card, void*, MifarePlusSL1_4kChip_getRootLocationNode, (void* p), { return hold(obj<MifarePlusSL1_4kChip>(p).getRootLocationNode()); })
#define LEVEL3_CHIP(C) \
  DELETE_SHARED(card, C) UPCAST(card, C, MifarePlusChip) \
  API(card, char*, C##_getCardType, (void* p), { return returnString(obj<C>(p).getCardType()); }) \
  API(card, char*, C##_getGenericCardType, (void* p), { return returnString(obj<C>(p).getGenericCardType()); }) \
  API(card, void*, C##_getCommands, (void* p), { auto& c = obj<C>(p); return c.commands ? &c.commands : nullptr; }) \
  API(card, void*, C##_getChipIdentifier, (void* p), { return new ByteVector(obj<C>(p).identifier); }) \
  API(card, void*, C##_getService, (void* p, int type), { return obj<C>(p).getService(type); })
LEVEL3_CHIP(MifarePlusSL3Chip)
LEVEL3_CHIP(MifarePlusXChip)
API(card, void*, new_MifarePlusSL3Chip, (int is2k), {
  auto c = std::static_pointer_cast<MifarePlusSL3Chip>(newChip("MifarePlusSL3"));
  c->is2k = is2k;
  return hold(c); })
API(card, int, MifarePlusSL3Chip_getSecurityLevel, (void* p), { return obj<MifarePlusSL3Chip>(p).getSecurityLevel(); })
API(card, void*, new_MifarePlusXChip, (), { return hold(newChip("MifarePlusX")); })

DELETE_SHARED(card, MifarePlusSL3Auth)
API(card, void*, new_MifarePlusSL3Auth, (void* rca), { return hold(std::make_shared<MifarePlusSL3Auth>(sp<ReaderCardAdapter>(rca))); })
API(card, unsigned, MifarePlusSL3Auth_firstAuthenticate, (void* p, int sector, void* k, int kt), { return obj<MifarePlusSL3Auth>(p).firstAuthenticate(sector, keyBytes(k), kt); })
API(card, void*, MifarePlusSL3Auth_deriveKEnc, (void* p), { return new ByteVector(obj<MifarePlusSL3Auth>(p).deriveKEnc()); })
API(card, void*, MifarePlusSL3Auth_deriveKMac, (void* p), { return new ByteVector(obj<MifarePlusSL3Auth>(p).deriveKMac()); })
API(card, void*, MifarePlusSL3Auth_computeWriteMac, (void* p, unsigned char cmd, unsigned short block, void* d), {
  return new ByteVector(obj<MifarePlusSL3Auth>(p).computeWriteMac(cmd, block, ref<ByteVector>(d))); })
API(card, void*, MifarePlusSL3Auth_cipherWriteData, (void* p, void* d), { return new ByteVector(obj<MifarePlusSL3Auth>(p).cipherWriteData(ref<ByteVector>(d))); })
API(card, void*, MifarePlusSL3Auth_trans_id__get, (void* p), { return &obj<MifarePlusSL3Auth>(p).trans_id_; })
API(card, void, MifarePlusSL3Auth_trans_id__set, (void* p, void* v), { obj<MifarePlusSL3Auth>(p).trans_id_ = ref<ByteVector>(v); })
API(card, unsigned short, MifarePlusSL3Auth_write_counter__get, (void* p), { return obj<MifarePlusSL3Auth>(p).write_counter_; })
API(card, void, MifarePlusSL3Auth_write_counter__set, (void* p, unsigned short v), { obj<MifarePlusSL3Auth>(p).write_counter_ = v; })
API(card, unsigned short, MifarePlusSL3Auth_read_counter__get, (void* p), { return obj<MifarePlusSL3Auth>(p).read_counter_; })
API(card, void, MifarePlusSL3Auth_read_counter__set, (void* p, unsigned short v), { obj<MifarePlusSL3Auth>(p).read_counter_ = v; })

DELETE_SHARED(card, MifarePlusSL3Commands_NEW) UPCAST(card, MifarePlusSL3Commands_NEW, Commands)
NEW_SHARED(card, MifarePlusSL3Commands_NEW, new_MifarePlusSL3Commands_NEW__SWIG_0)
API(card, void*, new_MifarePlusSL3Commands_NEW__SWIG_1, (const char* type), { auto c = std::make_shared<MifarePlusSL3Commands_NEW>(); c->cmdType = str(type); return hold(c); })
API(card, unsigned, MifarePlusSL3Commands_NEW_authenticate, (void* p, int sector, void* k, int kt), { return obj<MifarePlusSL3Commands_NEW>(p).authenticate(sector, keyBytes(k), kt); })
API(card, void, MifarePlusSL3Commands_NEW_resetAuth, (void* p), { obj<MifarePlusSL3Commands_NEW>(p).resetAuth(); })
API(card, void*, MifarePlusSL3Commands_NEW_readBinaryPlain, (void* p, unsigned char b, unsigned len), { return new ByteVector(obj<MifarePlusSL3Commands_NEW>(p).readBinaryPlain(b, len)); })
DELETE_SHARED(reader, MifarePlusSL3PCSCCommands) UPCAST(reader, MifarePlusSL3PCSCCommands, MifarePlusSL3Commands_NEW)
NEW_SHARED(reader, MifarePlusSL3PCSCCommands, new_MifarePlusSL3PCSCCommands)

DELETE_SHARED(card, MifarePlusSL1Commands) UPCAST(card, MifarePlusSL1Commands, MifareCommands)
API(card, unsigned, MifarePlusSL1Commands_AESAuthenticateSL1, (void* p, void* k), { return obj<MifarePlusSL1Commands>(p).AESAuthenticateSL1(keyBytes(k)); })
DELETE_SHARED(reader, MifarePlusSL1PCSCCommands) UPCAST(reader, MifarePlusSL1PCSCCommands, MifarePlusSL1Commands)
API(reader, void, MifarePlusSL1PCSCCommands_fixup, (void* p), { obj<MifarePlusSL1PCSCCommands>(p).fixup(); })
API(reader, unsigned, MifarePlusSL1PCSCCommands_AESAuthenticateSL1, (void* p, void* k), { return obj<MifarePlusSL1PCSCCommands>(p).AESAuthenticateSL1(keyBytes(k)); })
API(reader, void, MifarePlusSL1PCSCCommands_authenticate__SWIG_0, (void* p, unsigned char b, unsigned char keyno, int kt), { obj<MifarePlusSL1PCSCCommands>(p).authenticate(b, keyno, kt); })
API(reader, void, MifarePlusSL1PCSCCommands_authenticate__SWIG_1, (void* p, unsigned char b, void* ks, int kt), { obj<MifarePlusSL1PCSCCommands>(p).authenticate(b, ks, kt); })
API(reader, void*, MifarePlusSL1PCSCCommands_readBinary, (void* p, unsigned char b, unsigned len), { return new ByteVector(obj<MifarePlusSL1PCSCCommands>(p).readBinary(b, len)); })
API(reader, void, MifarePlusSL1PCSCCommands_updateBinary, (void* p, unsigned char b, void* d), { obj<MifarePlusSL1PCSCCommands>(p).updateBinary(b, ref<ByteVector>(d)); })
API(reader, unsigned, MifarePlusSL1PCSCCommands_loadKey__SWIG_0, (void* p, unsigned char keyno, int kt, void* k, unsigned vol), { return obj<MifarePlusSL1PCSCCommands>(p).loadKey(keyno, kt, keyBytes(k), vol); })
API(reader, void, MifarePlusSL1PCSCCommands_loadKey__SWIG_1, (void* p, void* l, int kt, void* k), { obj<MifarePlusSL1PCSCCommands>(p).loadKey(locationOrNull(l), kt, keyBytes(k)); })
API(reader, void, MifarePlusSL1PCSCCommands_increment, (void* p, unsigned char b, unsigned v), { obj<MifarePlusSL1PCSCCommands>(p).increment(b, v); })
API(reader, void, MifarePlusSL1PCSCCommands_decrement, (void* p, unsigned char b, unsigned v), { obj<MifarePlusSL1PCSCCommands>(p).decrement(b, v); })
API(reader, void*, MifarePlusSL1PCSCCommands_sl1_impl__get, (void* p), { return hold(obj<MifarePlusSL1PCSCCommands>(p).sl1_impl_); })
API(reader, void, MifarePlusSL1PCSCCommands_sl1_impl__set, (void* p, void* v), { obj<MifarePlusSL1PCSCCommands>(p).sl1_impl_ = sp<MifarePlusSL1Commands>(v); })
API(reader, void*, MifarePlusSL1PCSCCommands_classic_impl_get, (void* p), { return hold(obj<MifarePlusSL1PCSCCommands>(p).classic_impl); })
API(reader, void, MifarePlusSL1PCSCCommands_classic_impl_set, (void* p, void* v), { obj<MifarePlusSL1PCSCCommands>(p).classic_impl = sp<MifarePCSCCommands>(v); })

#define SL1_READER(Name) \
  DELETE_SHARED(reader, Name) NEW_SHARED(reader, Name, new_##Name) \
  API(reader, unsigned, Name##_AESAuthenticate, (void* p, void* k, unsigned short keyno), { return obj<Name>(p).AESAuthenticate(keyBytes(k), keyno); })
SL1_READER(MifarePlusOmnikeyXX21SL1Commands)
SL1_READER(MifarePlusACSACR1222L_SL1Commands)
SL1_READER(MifarePlusSpringcardSL1Commands)
API(reader, unsigned, MifarePlusSpringcardSL1Commands_AESAuthenticateSL1, (void* p, void* k), { return obj<MifarePlusSpringcardSL1Commands>(p).AESAuthenticateSL1(keyBytes(k)); })
API(reader, unsigned, MifarePlusSpringcardSL1Commands_switchLevel3, (void* p, void* k), { return obj<MifarePlusSpringcardSL1Commands>(p).switchLevel3(keyBytes(k)); })
DELETE_SHARED(reader, MifarePlusSpringcardAES_SL1_Auth) NEW_SHARED(reader, MifarePlusSpringcardAES_SL1_Auth, new_MifarePlusSpringcardAES_SL1_Auth)
API(reader, unsigned, MifarePlusSpringcardAES_SL1_Auth_AESAuthenticateSL1, (void* p, void* k), { return obj<MifarePlusSpringcardAES_SL1_Auth>(p).AESAuthenticateSL1(keyBytes(k)); })

DELETE_SHARED(reader, MifarePlusISO7816ResultChecker) UPCAST(reader, MifarePlusISO7816ResultChecker, ResultChecker)
NEW_SHARED(reader, MifarePlusISO7816ResultChecker, new_MifarePlusISO7816ResultChecker)
API(reader, void, MifarePlusISO7816ResultChecker_CheckResult, (void* p, void* data, unsigned length), {
  obj<MifarePlusISO7816ResultChecker>(p).CheckResult(static_cast<const unsigned char*>(data), length); })
