// Stand-in of the native library (the real one cannot be had here): Mifare Ultralight (MF0ICU1),
// Ultralight C (MF0ICU2) and Topaz (NFC Forum type 1) cards, their chips, commands, access infos,
// locations and storage service.
// - The stand-in cards hold their memory as "page N" (four bytes; Topaz: eight-byte blocks), laid
//   out after the public datasheets: UID and its check bytes in the first pages, lock bits and
//   one-time-programmable bits that can only be set, and for Ultralight C the 3DES key in pages
//   2Ch-2Fh with the protection threshold AUTH0 (page 2Ah) and AUTH1 (page 2Bh).
// - They answer the PC/SC part 3 storage card commands (FF B0 read binary, FF D6 update binary) and,
//   through FF 00 00 00 (direct transmit), Ultralight C's own 3DES authentication frames (1A, AF).
#include <algorithm>
#include <list>
#include "bits.hpp"
#include "cipher.hpp"
#include "core.hpp"

// ---- the stand-in cards ----
namespace {
struct Layout {
  unsigned unit, pages, readable;  // bytes per page, pages, pages that READ reaches
};
const Layout& layoutOf(const std::string& type) {
  static const std::map<std::string, Layout> layouts = {
      {"MifareUltralight", {4, 16, 16}}, {"MifareUltralightC", {4, 48, 0x2C}}, {"Topaz", {8, 15, 15}}};
  auto it = layouts.find(type);
  if (it == layouts.end()) throw std::invalid_argument("not a page card type: " + type);
  return it->second;
}
bool isUltralightC(const StandInCard& c) { return c.type == "MifareUltralightC"; }
std::string pageAddress(unsigned page) { return "page " + std::to_string(page); }
ByteVector& page(StandInCard& c, unsigned n) { return c.at(pageAddress(n)); }

const unsigned char NAK = 0x00;
enum : unsigned short { OK = 0x9000, WRONG_LENGTH = 0x6700, AUTH_FAILED = 0x6300, NOT_AUTHENTICATED = 0x6982,
                        LOCKED = 0x6986, OUT_OF_RANGE = 0x6B00, NOT_SUPPORTED = 0x6D00 };
const unsigned AUTH0 = 0x2A, AUTH1 = 0x2B, KEY_PAGE = 0x2C;

// The lock bit of a page: the page that holds it, the byte and the bit; false for a page without one.
bool lockBitOf(const std::string& type, unsigned p, unsigned& lockPage, unsigned& byte, unsigned& bit) {
  if (type == "Topaz") {
    if (p < 1 || p > 0x0D) return false;
    lockPage = 0x0E; byte = p / 8; bit = p % 8;
    return true;
  }
  if (p >= 3 && p <= 15) { lockPage = 2; byte = 2 + p / 8; bit = p % 8; return true; }
  // Ultralight C, LOCK2 (page 28h, byte 0): bits 1-3 lock pages 10h-1Bh, bits 5-7 pages 1Ch-27h, four at a time.
  if (type == "MifareUltralightC" && p >= 16 && p < 40) {
    unsigned group = (p - 16) / 4;
    lockPage = 0x28; byte = 0; bit = group < 3 ? group + 1 : group + 2;
    return true;
  }
  return false;
}
bool readOnly(StandInCard& c, unsigned p) {
  if (p < (c.type == "Topaz" ? 1u : 2u)) return true;  // the UID pages
  unsigned lp, byte, bit;
  return lockBitOf(c.type, p, lp, byte, bit) && (page(c, lp)[byte] >> bit & 1);
}
// Ultralight C: pages from AUTH0 on need authentication, for reading too unless AUTH1 bit 0 is set.
bool needsAuthentication(StandInCard& c, unsigned p, bool write) {
  if (!isUltralightC(c) || c.authenticated.count("3DES")) return false;
  return p >= page(c, AUTH0)[0] && (write || !(page(c, AUTH1)[0] & 1));
}

unsigned short readPages(StandInCard& c, unsigned first, unsigned count, ByteVector& out) {
  auto& l = layoutOf(c.type);
  for (unsigned p = first; p < first + count; ++p) {
    if (p >= l.readable) return OUT_OF_RANGE;
    if (needsAuthentication(c, p, false)) return NOT_AUTHENTICATED;
    auto& d = page(c, p);
    out.insert(out.end(), d.begin(), d.end());
  }
  return OK;
}

unsigned short writePage(StandInCard& c, unsigned p, const ByteVector& data) {
  auto& l = layoutOf(c.type);
  if (p >= l.pages) return OUT_OF_RANGE;
  if (data.size() != l.unit) return WRONG_LENGTH;
  if (needsAuthentication(c, p, true)) return NOT_AUTHENTICATED;
  if (readOnly(c, p)) return LOCKED;
  auto& d = page(c, p);
  // Lock and one-time-programmable bits can only be set; the first two bytes of page 2 are read-only.
  bool orOnly = c.type == "Topaz" ? p == 0x0E : p == 2 || p == 3 || (isUltralightC(c) && p == 0x28);
  for (unsigned i = 0; i < l.unit; ++i)
    if (!(p == 2 && i < 2 && c.type != "Topaz")) d[i] = orOnly ? d[i] | data[i] : data[i];
  return OK;
}

// Ultralight C's key, as 3DES takes it: the key pages hold each half's bytes in reverse order.
ByteVector cardKey(StandInCard& c) {
  ByteVector k;
  for (unsigned p = KEY_PAGE; p < KEY_PAGE + 4; ++p) k.insert(k.end(), page(c, p).begin(), page(c, p).end());
  std::reverse(k.begin(), k.begin() + 8);
  std::reverse(k.begin() + 8, k.end());
  return k;
}
ByteVector rotateLeft(const ByteVector& b) { ByteVector r(b.begin() + 1, b.end()); r.push_back(b[0]); return r; }
ByteVector slice(const ByteVector& b, size_t from, size_t n) { return ByteVector(b.begin() + from, b.begin() + from + n); }
ByteVector cat(ByteVector a, const ByteVector& b) { a.insert(a.end(), b.begin(), b.end()); return a; }
ByteVector tdes(bool encrypt, const ByteVector& key, const ByteVector& data, const ByteVector& iv) {
  return blockCipher(encrypt, "DES", "CBC", key, data, iv);
}

// The card's own frames: Ultralight C's authentication (MF0ICU2): 1A 00 gives AF || ek(RndB);
// AF || ek(RndA || RndB') gives 00 || ek(RndA'), where ' is a rotation left by one byte.
ByteVector frame(StandInCard& c, const ByteVector& f) {
  if (!isUltralightC(c) || f.empty()) return {NAK};
  auto& s = c.session;
  if (f.size() == 2 && f[0] == 0x1A && f[1] == 0x00) {
    c.authenticated.erase("3DES");
    s["rndB"] = randomBytes(8);
    s["iv"] = tdes(true, cardKey(c), s["rndB"], {});
    return cat({0xAF}, s["iv"]);
  }
  if (f.size() == 17 && f[0] == 0xAF && s.count("rndB")) {
    ByteVector answer(f.begin() + 1, f.end()), rndB = s["rndB"];
    ByteVector plain = tdes(false, cardKey(c), answer, s["iv"]);
    s.erase("rndB");
    if (slice(plain, 8, 8) != rotateLeft(rndB)) return {NAK};
    c.authenticated.insert("3DES");
    return cat({0x00}, tdes(true, cardKey(c), rotateLeft(slice(plain, 0, 8)), slice(answer, 8, 8)));
  }
  return {NAK};
}

ByteVector transmitPages(StandInCard& c, const ByteVector& cmd) {
  if (cmd.size() < 5 || cmd[0] != 0xFF) return frame(c, cmd);
  unsigned unit = layoutOf(c.type).unit, p = cmd[3], length = cmd[4];
  if (cmd[1] == 0xB0) {
    if (cmd.size() != 5 || !length || length % unit) return sw(WRONG_LENGTH);
    ByteVector out;
    unsigned short status = readPages(c, p, length / unit, out);
    return status == OK ? withSW(out, OK) : sw(status);
  }
  if (cmd[1] == 0xD6) {
    if (cmd.size() != 5 + length || !length || length % unit) return sw(WRONG_LENGTH);
    for (unsigned i = 0; i < length / unit; ++i)
      if (unsigned short status = writePage(c, p + i, slice(cmd, 5 + i * unit, unit)); status != OK) return sw(status);
    return sw(OK);
  }
  if (cmd[1] == 0x00 && cmd[2] == 0x00 && cmd[3] == 0x00 && cmd.size() == 5 + length) {
    ByteVector answer = frame(c, slice(cmd, 5, length));
    return answer.size() == 1 && answer[0] == NAK ? sw(AUTH_FAILED) : withSW(answer, OK);
  }
  return sw(NOT_SUPPORTED);
}

void initPages(StandInCard& c) {
  auto& l = layoutOf(c.type);
  for (unsigned p = 0; p < l.pages; ++p) c.memory[pageAddress(p)] = ByteVector(l.unit);
  auto& u = c.uid;
  if (c.type == "Topaz") {
    std::copy(u.begin(), u.end(), page(c, 0).begin());
    return;
  }
  page(c, 0) = {u[0], u[1], u[2], (unsigned char)(0x88 ^ u[0] ^ u[1] ^ u[2])};
  page(c, 1) = {u[3], u[4], u[5], u[6]};
  page(c, 2) = {(unsigned char)(u[3] ^ u[4] ^ u[5] ^ u[6]), 0x48, 0x00, 0x00};
  if (!isUltralightC(c)) return;
  page(c, AUTH0)[0] = 0x30;  // no page protected
  std::string key = "BREAKMEIFYOUCAN!";  // the key pages of a card as delivered
  for (unsigned i = 0; i < 16; ++i) page(c, KEY_PAGE + i / 4)[i % 4] = key[i];
}
}  // namespace

// ---- access infos and locations ----
class MifareUltralightAccessInfo : public AccessInfo {
 public:
  NAMES(MifareUltralightAccessInfo, AccessInfo)
  std::string cardType;
  bool lockPage = false;
  explicit MifareUltralightAccessInfo(const std::string& type = "MifareUltralight") : cardType(type) {}
  void generateInfos() override {}
  std::string getCardType() override { return cardType; }
  bool isEqual(AccessInfo& ai) override {
    auto o = dynamic_cast<MifareUltralightAccessInfo*>(&ai);
    return o && o->classNames() == classNames() && o->lockPage == lockPage;
  }
  std::string getDefaultXmlNodeName() override { return cardType + "AccessInfo"; }
  void serialize(xmlNodePtr parent) override { serializeFields(addChild(parent, getDefaultXmlNodeName())); }
  void unSerialize(xmlNodePtr node) override { lockPage = childNumber(node, "LockPage") != 0; }
  virtual void serializeFields(xmlNodePtr node) { addChild(node, "LockPage", lockPage ? "1" : "0"); }
};
class MifareUltralightCAccessInfo : public MifareUltralightAccessInfo {
 public:
  NAMES(MifareUltralightCAccessInfo, MifareUltralightAccessInfo)
  std::shared_ptr<Key> key = std::make_shared<TripleDESKey>();
  MifareUltralightCAccessInfo() : MifareUltralightAccessInfo("MifareUltralightC") { key->fromString("49 45 4D 4B 41 45 52 42 21 4E 41 43 55 4F 59 46"); }
  void generateInfos() override { key->setBytes(randomBytes(16)); }
  bool isEqual(AccessInfo& ai) override {
    auto o = dynamic_cast<MifareUltralightCAccessInfo*>(&ai);
    return MifareUltralightAccessInfo::isEqual(ai) && o && (o->key ? o->key->bytes : ByteVector()) == (key ? key->bytes : ByteVector());
  }
  void unSerialize(xmlNodePtr node) override {
    MifareUltralightAccessInfo::unSerialize(node);
    key = std::make_shared<TripleDESKey>();
    key->unSerialize(child(node, key->getDefaultXmlNodeName()));
  }
  void serializeFields(xmlNodePtr node) override { MifareUltralightAccessInfo::serializeFields(node); if (key) key->serialize(node); }
};
// A Topaz access info is an Ultralight one of the Topaz card type.
class TopazAccessInfo : public MifareUltralightAccessInfo {
 public:
  NAMES(TopazAccessInfo, AccessInfo)
  TopazAccessInfo() : MifareUltralightAccessInfo("Topaz") {}
};

class MifareUltralightLocation : public Location {
 public:
  NAMES(MifareUltralightLocation, Location)
  std::string cardType;
  int page = 0, byte_ = 0;
  explicit MifareUltralightLocation(const std::string& type = "MifareUltralight") : cardType(type) {}
  std::string getCardType() override { return cardType; }
  void incrementOffset(int increment) override {
    int unit = layoutOf(cardType).unit;
    byte_ += increment;
    page += byte_ / unit;
    byte_ %= unit;
  }
  bool isEqual(Location& l) override {
    auto o = dynamic_cast<MifareUltralightLocation*>(&l);
    return o && o->classNames() == classNames() && o->page == page && o->byte_ == byte_;
  }
  std::string getDefaultXmlNodeName() override { return cardType + "Location"; }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
    addChild(node, "Page", std::to_string(page));
    addChild(node, "Byte", std::to_string(byte_));
  }
  void unSerialize(xmlNodePtr node) override { page = childNumber(node, "Page"); byte_ = childNumber(node, "Byte"); }
};
// A Topaz location: a block and a byte in it (the managed build wraps it as an Ultralight location).
class TopazLocation : public MifareUltralightLocation {
 public:
  NAMES(TopazLocation, MifareUltralightLocation)
  TopazLocation() : MifareUltralightLocation("Topaz") {}
};

// ---- commands ----
// What the Ultralight, Ultralight C and Topaz commands share: pages read and written through the
// PC/SC storage card commands, and Ultralight C's frames through direct transmit.
class PageCommands : public Commands {
 public:
  unsigned unit() { return layoutOf(card().type).unit; }
  // An APDU through the reader card adapter, else straight to the card; its data without the status word.
  ByteVector apdu(const ByteVector& command) {
    ByteVector answer = adapter ? adapter->sendCommand(command) : card().transmit(command);
    ISO7816ResultChecker().CheckResult(answer.data(), answer.size());
    return ByteVector(answer.begin(), answer.end() - 2);
  }
  // A frame of the card's own protocol, sent by direct transmit (FF 00 00 00).
  ByteVector transmitFrame(const ByteVector& f) { return apdu(cat({0xFF, 0x00, 0x00, 0x00, (unsigned char)f.size()}, f)); }

  void checkPage(int p) { if (p < 0 || p > 0xFF) throw std::out_of_range("page " + std::to_string(p) + " out of range"); }
  virtual ByteVector readPage(int p) { checkPage(p); return apdu({0xFF, 0xB0, 0x00, (unsigned char)p, (unsigned char)unit()}); }
  virtual void writePage(int p, const ByteVector& data) {
    checkPage(p);
    if (data.size() != unit()) throw std::invalid_argument("a page holds " + std::to_string(unit()) + " bytes");
    apdu(cat({0xFF, 0xD6, 0x00, (unsigned char)p, (unsigned char)data.size()}, data));
  }
  ByteVector readPages(int start, int stop) {
    if (stop < start) throw std::invalid_argument("the last page comes before the first");
    ByteVector out;
    for (int p = start; p <= stop; ++p) out = cat(out, readPage(p));
    return out;
  }
  void writePages(int start, int stop, const ByteVector& data) {
    if (stop < start) throw std::invalid_argument("the last page comes before the first");
    if (data.size() != (size_t)(stop - start + 1) * unit()) throw std::invalid_argument("the data does not fill the pages");
    for (int p = start; p <= stop; ++p) writePage(p, slice(data, (p - start) * unit(), unit()));
  }
  // Sets the page's lock bit: the page is read-only from then on.
  virtual void lockPage(int p) {
    unsigned lp, byte, bit;
    if (p < 0 || !lockBitOf(card().type, p, lp, byte, bit)) throw std::invalid_argument("page " + std::to_string(p) + " has no lock bit");
    ByteVector bits(unit());
    bits[byte] = 1 << bit;
    writePage(lp, bits);
  }
  // Ultralight C: the 3DES challenge-response of MF0ICU2 with a 16-byte key; a wrong key is refused.
  virtual void authenticate(const ByteVector& key) {
    if (key.size() != 16) throw std::invalid_argument("an Ultralight C key has 16 bytes");
    ByteVector challenge = transmitFrame({0x1A, 0x00});
    if (challenge.size() != 9 || challenge[0] != 0xAF) throw std::runtime_error("the card refused the authentication");
    ByteVector ekRndB = slice(challenge, 1, 8), rndA = randomBytes(8);
    ByteVector rndB = tdes(false, key, ekRndB, {});
    ByteVector answer = tdes(true, key, cat(rndA, rotateLeft(rndB)), ekRndB);
    ByteVector response;
    try { response = transmitFrame(cat({0xAF}, answer)); }
    catch (const std::runtime_error&) { throw std::runtime_error("Ultralight C authentication failed: wrong key"); }
    if (response.size() != 9 || response[0] != 0x00 || tdes(false, key, slice(response, 1, 8), slice(answer, 8, 8)) != rotateLeft(rndA))
      throw std::runtime_error("Ultralight C authentication failed: the card's answer does not match");
  }
  // Ultralight C: writes the key pages, each half of the key in reverse byte order.
  virtual void changeKey(const ByteVector& key) {
    if (key.size() != 16) throw std::invalid_argument("an Ultralight C key has 16 bytes");
    ByteVector stored(key);
    std::reverse(stored.begin(), stored.begin() + 8);
    std::reverse(stored.begin() + 8, stored.end());
    writePages(KEY_PAGE, KEY_PAGE + 3, stored);
  }
};

class MifareUltralightCommands : public PageCommands { public: NAMES(MifareUltralightCommands, Commands) };
// The Ultralight C commands' own members (authenticate, changeKey) are the Ultralight commands' here.
typedef MifareUltralightCommands MifareUltralightCCommands;
class MifareUltralightPCSCCommands : public MifareUltralightCommands { public: NAMES(MifareUltralightPCSCCommands, MifareUltralightCommands) };
class MifareUltralightCPCSCCommands : public MifareUltralightPCSCCommands { public: NAMES(MifareUltralightCPCSCCommands, MifareUltralightPCSCCommands) };
class MifareUltralightCOmnikeyXX21Commands : public MifareUltralightCPCSCCommands { public: NAMES(MifareUltralightCOmnikeyXX21Commands, MifareUltralightCPCSCCommands) };
class MifareUltralightCSpringCardCommands : public MifareUltralightCPCSCCommands { public: NAMES(MifareUltralightCSpringCardCommands, MifareUltralightCPCSCCommands) };
class MifareUltralightCACSACRCommands : public MifareUltralightCPCSCCommands { public: NAMES(MifareUltralightCACSACRCommands, MifareUltralightCPCSCCommands) };
class MifareUltralightCOmnikeyXX22Commands : public MifareUltralightPCSCCommands { public: NAMES(MifareUltralightCOmnikeyXX22Commands, MifareUltralightPCSCCommands) };
class MifareUltralightOK5553Commands : public MifareUltralightCommands { public: NAMES(MifareUltralightOK5553Commands, MifareUltralightCommands) };
class TopazCommands : public PageCommands { public: NAMES(TopazCommands, Commands) };
class TopazACSACRCommands : public TopazCommands { public: NAMES(TopazACSACRCommands, TopazCommands) };
class TopazOmnikeyXX27Commands : public TopazCommands { public: NAMES(TopazOmnikeyXX27Commands, TopazCommands) };

// ---- chips ----
// The chip keeps the access infos and locations that it makes: their holders stay valid.
template <class Base> class PageChip : public Base {
 public:
  using Base::Base;
  std::list<std::shared_ptr<AccessInfo>> accessInfos;
  std::list<std::shared_ptr<Location>> locations;
  unsigned short getNbBlocks() { return layoutOf(this->getCardType()).pages; }
  std::shared_ptr<AccessInfo>* createAccessInfo() {
    auto type = this->getCardType();
    std::shared_ptr<AccessInfo> ai;
    if (type == "Topaz") ai = std::make_shared<TopazAccessInfo>();
    else if (type == "MifareUltralightC") ai = std::make_shared<MifareUltralightCAccessInfo>();
    else ai = std::make_shared<MifareUltralightAccessInfo>(type);
    return &accessInfos.emplace_back(ai);
  }
  std::shared_ptr<Location>* createLocation() {
    auto type = this->getCardType();
    return &locations.emplace_back(type == "Topaz" ? std::make_shared<TopazLocation>() : std::make_shared<MifareUltralightLocation>(type));
  }
  // The card's pages, each a child node with its location.
  std::shared_ptr<LocationNode> getRootLocationNode() override {
    auto root = Chip::getRootLocationNode();
    auto& l = layoutOf(this->getCardType());
    for (unsigned p = 0; p < l.pages; ++p) {
      auto node = root->child((this->getCardType() == "Topaz" ? "Block " : "Page ") + std::to_string(p), l.unit);
      auto loc = std::make_shared<MifareUltralightLocation>(this->getCardType());
      loc->page = p;
      node->location = loc;
      node->hasProperties = true;
    }
    return root;
  }
};
class MifareUltralightChip : public PageChip<Chip> {
 public:
  NAMES(MifareUltralightChip, Chip)
  explicit MifareUltralightChip(const std::string& type = "MifareUltralight") : PageChip<Chip>(type) {}
  std::string getGenericCardType() override { return "MifareUltralight"; }
};
class MifareUltralightCChip : public MifareUltralightChip {
 public:
  NAMES(MifareUltralightCChip, MifareUltralightChip)
  MifareUltralightCChip() : MifareUltralightChip("MifareUltralightC") {}
};
class TopazChip : public PageChip<Chip> {
 public:
  NAMES(TopazChip, Chip)
  TopazChip() : PageChip<Chip>("Topaz") {}
};

CARD_TYPE(MifareUltralight, t.uidLength = 7; t.init = initPages; t.transmit = transmitPages;
          t.chip = [] { return std::make_shared<MifareUltralightChip>(); })
CARD_TYPE(MifareUltralightC, t.uidLength = 7; t.init = initPages; t.transmit = transmitPages;
          t.chip = [] { return std::make_shared<MifareUltralightCChip>(); })
CARD_TYPE(Topaz, t.uidLength = 7; t.init = initPages; t.transmit = transmitPages;
          t.chip = [] { return std::make_shared<TopazChip>(); })

COMMANDS_FOR("PCSC", "MifareUltralight", MifareUltralightPCSCCommands)
COMMANDS_FOR("OK5553", "MifareUltralight", MifareUltralightOK5553Commands)
COMMANDS_FOR("PCSC", "MifareUltralightC", MifareUltralightCPCSCCommands)
COMMANDS_FOR("OmnikeyXX21", "MifareUltralightC", MifareUltralightCOmnikeyXX21Commands)
COMMANDS_FOR("OmnikeyXX22", "MifareUltralightC", MifareUltralightCOmnikeyXX22Commands)
COMMANDS_FOR("SpringCard", "MifareUltralightC", MifareUltralightCSpringCardCommands)
COMMANDS_FOR("ACSACR", "MifareUltralightC", MifareUltralightCACSACRCommands)
COMMANDS_FOR("ACSACR", "Topaz", TopazACSACRCommands)
COMMANDS_FOR("OmnikeyXX27", "Topaz", TopazOmnikeyXX27Commands)

// ---- storage: bytes at a page location, with an access info ----
class MifareUltralightStorageCardService : public StorageCardService {
 public:
  NAMES(MifareUltralightStorageCardService, StorageCardService)
  using StorageCardService::StorageCardService;
  PageCommands& commands() {
    auto c = std::dynamic_pointer_cast<PageCommands>(lockChip().commands);
    if (!c) throw std::runtime_error("the " + lockChip().getCardType() + " chip has no page commands on this reader");
    return *c;
  }
  static MifareUltralightLocation& pageLocation(Location* l) {
    auto loc = dynamic_cast<MifareUltralightLocation*>(l);
    if (!loc) throw std::invalid_argument("not a page location");
    return *loc;
  }
  // What the access info in use opens first (Ultralight C: its key).
  virtual void open(AccessInfo* aiToUse) {}
  ByteVector readData(Location* l, AccessInfo* aiToUse, size_t length, int behavior) override {
    auto& loc = pageLocation(l);
    open(aiToUse);
    if (!length) return {};
    unsigned unit = commands().unit(), first = loc.page + loc.byte_ / unit, offset = loc.byte_ % unit;
    ByteVector all = commands().readPages(first, first + (offset + length - 1) / unit);
    return slice(all, offset, length);
  }
  void writeData(Location* l, AccessInfo* aiToUse, AccessInfo* aiToWrite, const ByteVector& data, int behavior) override {
    auto& loc = pageLocation(l);
    open(aiToUse);
    if (data.empty()) return;
    auto& cmd = commands();
    unsigned unit = cmd.unit(), first = loc.page + loc.byte_ / unit, offset = loc.byte_ % unit;
    unsigned last = first + (offset + data.size() - 1) / unit;
    // Pages written in part keep their other bytes.
    ByteVector pages = offset || (offset + data.size()) % unit ? cmd.readPages(first, last) : ByteVector((last - first + 1) * unit);
    std::copy(data.begin(), data.end(), pages.begin() + offset);
    cmd.writePages(first, last, pages);
    auto ai = dynamic_cast<MifareUltralightAccessInfo*>(aiToWrite);
    if (ai && ai->lockPage)
      for (unsigned p = first; p <= last; ++p) cmd.lockPage(p);
  }
  // Zeros over the location's page.
  void erase(Location* l, AccessInfo* aiToUse) override {
    auto& loc = pageLocation(l);
    open(aiToUse);
    commands().writePage(loc.page, ByteVector(commands().unit()));
  }
};
class MifareUltralightCStorageCardService : public MifareUltralightStorageCardService {
 public:
  NAMES(MifareUltralightCStorageCardService, MifareUltralightStorageCardService)
  using MifareUltralightStorageCardService::MifareUltralightStorageCardService;
  static Key* keyOf(AccessInfo* ai) { auto c = dynamic_cast<MifareUltralightCAccessInfo*>(ai); return c ? c->key.get() : nullptr; }
  void open(AccessInfo* aiToUse) override { if (Key* k = keyOf(aiToUse)) commands().authenticate(k->bytes); }
  // A key in the access info to write, other than the key in use, becomes the card's key.
  void writeData(Location* l, AccessInfo* aiToUse, AccessInfo* aiToWrite, const ByteVector& data, int behavior) override {
    MifareUltralightStorageCardService::writeData(l, aiToUse, aiToWrite, data, behavior);
    Key *now = keyOf(aiToUse), *next = keyOf(aiToWrite);
    if (next && (!now || now->bytes != next->bytes)) commands().changeKey(next->bytes);
  }
};
// Topaz blocks are kept as Ultralight pages are (the managed build wraps it as the Ultralight service).
class TopazStorageCardService : public MifareUltralightStorageCardService {
 public:
  NAMES(TopazStorageCardService, MifareUltralightStorageCardService)
  using MifareUltralightStorageCardService::MifareUltralightStorageCardService;
};
REGISTER(cardServices, std::to_string(CST_STORAGE) + ":Topaz", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<TopazStorageCardService>(c); })
REGISTER(cardServices, std::to_string(CST_STORAGE) + ":MifareUltralight", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<MifareUltralightStorageCardService>(c); })
REGISTER(cardServices, std::to_string(CST_ACCESS_CONTROL) + ":MifareUltralight", newAccessControlCardService)
REGISTER(cardServices, std::to_string(CST_ACCESS_CONTROL) + ":MifareUltralightC", newAccessControlCardService)
REGISTER(cardServices, std::to_string(CST_ACCESS_CONTROL) + ":Topaz", newAccessControlCardService)
REGISTER(cardServices, std::to_string(CST_STORAGE) + ":MifareUltralightC", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<MifareUltralightCStorageCardService>(c); })

// ---- exports ----
static xmlNodePtr xmlNodeOf(void* n) { if (!n) throw std::invalid_argument("null XML node"); return static_cast<xmlNodePtr>(n); }
static ByteVector bytesOf(void* b) { return ref<ByteVector>(b); }
static ByteVector keyBytes(void* k) { return obj<Key>(k).bytes; }
static AccessInfo* aiOrNull(void* p) { return p ? &obj<AccessInfo>(p) : nullptr; }
static Location* locationOf(void* p) { return &obj<Location>(p); }

#define ACCESS_INFO_EXPORTS(C, serialize1, unSerialize1) \
  DELETE_SHARED(card, C) UPCAST(card, C, AccessInfo) NEW_SHARED(card, C, new_##C) \
  API(card, void, C##_generateInfos, (void* p), { obj<C>(p).generateInfos(); }) \
  API(card, char*, C##_getCardType, (void* p), { return returnString(obj<C>(p).getCardType()); }) \
  API(card, void, serialize1, (void* p, void* n), { obj<C>(p).serialize(xmlNodeOf(n)); }) \
  API(card, void, unSerialize1, (void* p, void* n), { obj<C>(p).unSerialize(xmlNodeOf(n)); }) \
  API(card, char*, C##_getDefaultXmlNodeName, (void* p), { return returnString(obj<C>(p).getDefaultXmlNodeName()); }) \
  API(card, unsigned, C##_IsEqual, (void* p, void* o), { return o && obj<C>(p).isEqual(obj<AccessInfo>(o)); })
ACCESS_INFO_EXPORTS(MifareUltralightAccessInfo, MifareUltralightAccessInfo_serialize, MifareUltralightAccessInfo_unSerialize)
API(card, unsigned, MifareUltralightAccessInfo_lockPage_get, (void* p), { return obj<MifareUltralightAccessInfo>(p).lockPage; })
API(card, void, MifareUltralightAccessInfo_lockPage_set, (void* p, unsigned v), { obj<MifareUltralightAccessInfo>(p).lockPage = v; })
ACCESS_INFO_EXPORTS(MifareUltralightCAccessInfo, MifareUltralightCAccessInfo_serialize__SWIG_1, MifareUltralightCAccessInfo_unSerialize__SWIG_1)
API(card, char*, MifareUltralightCAccessInfo_serialize__SWIG_0_0, (void* p), { return returnString(obj<MifareUltralightCAccessInfo>(p).XmlSerializable::serialize()); })
API(card, void, MifareUltralightCAccessInfo_unSerialize__SWIG_0_0, (void* p, const char* xml, const char* root), {
  obj<MifareUltralightCAccessInfo>(p).XmlSerializable::unSerialize(str(xml), str(root)); })
API(card, void*, MifareUltralightCAccessInfo_key_get, (void* p), { return hold(obj<MifareUltralightCAccessInfo>(p).key); })
API(card, void, MifareUltralightCAccessInfo_key_set, (void* p, void* k), { obj<MifareUltralightCAccessInfo>(p).key = sp<Key>(k); })
ACCESS_INFO_EXPORTS(TopazAccessInfo, TopazAccessInfo_serialize, TopazAccessInfo_unSerialize)
API(card, unsigned, TopazAccessInfo_lockPage_get, (void* p), { return obj<TopazAccessInfo>(p).lockPage; })
API(card, void, TopazAccessInfo_lockPage_set, (void* p, unsigned v), { obj<TopazAccessInfo>(p).lockPage = v; })

DELETE_SHARED(card, MifareUltralightLocation) UPCAST(card, MifareUltralightLocation, Location) NEW_SHARED(card, MifareUltralightLocation, new_MifareUltralightLocation)
API(card, void, MifareUltralightLocation_serialize, (void* p, void* n), { obj<MifareUltralightLocation>(p).serialize(xmlNodeOf(n)); })
API(card, void, MifareUltralightLocation_unSerialize, (void* p, void* n), { obj<MifareUltralightLocation>(p).unSerialize(xmlNodeOf(n)); })
API(card, char*, MifareUltralightLocation_getDefaultXmlNodeName, (void* p), { return returnString(obj<MifareUltralightLocation>(p).getDefaultXmlNodeName()); })
API(card, char*, MifareUltralightLocation_getCardType, (void* p), { return returnString(obj<MifareUltralightLocation>(p).getCardType()); })
API(card, unsigned, MifareUltralightLocation_IsEqual, (void* p, void* o), { return o && obj<MifareUltralightLocation>(p).isEqual(obj<Location>(o)); })
API(card, int, MifareUltralightLocation_page_get, (void* p), { return obj<MifareUltralightLocation>(p).page; })
API(card, void, MifareUltralightLocation_page_set, (void* p, int v), { obj<MifareUltralightLocation>(p).page = v; })
API(card, int, MifareUltralightLocation_byte__get, (void* p), { return obj<MifareUltralightLocation>(p).byte_; })
API(card, void, MifareUltralightLocation_byte__set, (void* p, int v), { obj<MifareUltralightLocation>(p).byte_ = v; })

#define CHIP_COMMON(C) \
  DELETE_SHARED(card, C) UPCAST(card, C, Chip) \
  API(card, void*, C##_getRootLocationNode, (void* p), { return hold(obj<C>(p).getRootLocationNode()); }) \
  API(card, void*, C##_getService, (void* p, int type), { return obj<C>(p).getService(type); }) \
  API(card, void*, C##_createAccessInfo, (void* p), { return obj<C>(p).createAccessInfo(); })
CHIP_COMMON(MifareUltralightChip)
API(card, void*, new_MifareUltralightChip__SWIG_0, (), { return hold(newChip("MifareUltralight")); })
API(card, void*, new_MifareUltralightChip__SWIG_1, (const char* type), { return hold(std::make_shared<MifareUltralightChip>(str(type))); })
API(card, char*, MifareUltralightChip_getGenericCardType, (void* p), { return returnString(obj<MifareUltralightChip>(p).getGenericCardType()); })
API(card, unsigned short, MifareUltralightChip_getNbBlocks__SWIG_0, (void* p, unsigned checkOnCard), { return obj<MifareUltralightChip>(p).getNbBlocks(); })
API(card, unsigned short, MifareUltralightChip_getNbBlocks__SWIG_1, (void* p), { return obj<MifareUltralightChip>(p).getNbBlocks(); })
API(card, void*, MifareUltralightChip_createLocation, (void* p), { return obj<MifareUltralightChip>(p).createLocation(); })
API(card, void*, MifareUltralightChip_getMifareUltralightCommands, (void* p), {
  return hold(std::dynamic_pointer_cast<MifareUltralightCommands>(obj<MifareUltralightChip>(p).commands)); })
CHIP_COMMON(MifareUltralightCChip)
API(card, void*, new_MifareUltralightCChip, (), { return hold(newChip("MifareUltralightC")); })
API(card, void*, MifareUltralightCChip_getDefaultKey, (void* p), {
  auto k = std::make_shared<TripleDESKey>();
  k->fromString("49 45 4D 4B 41 45 52 42 21 4E 41 43 55 4F 59 46");
  return hold(k); })
API(card, void*, MifareUltralightCChip_getMifareUltralightCCommands, (void* p), {
  return hold(std::dynamic_pointer_cast<MifareUltralightCCommands>(obj<MifareUltralightCChip>(p).commands)); })
CHIP_COMMON(TopazChip)
API(card, void*, new_TopazChip, (), { return hold(newChip("Topaz")); })
API(card, char*, TopazChip_getGenericCardType, (void* p), { return returnString(obj<TopazChip>(p).getGenericCardType()); })
API(card, unsigned short, TopazChip_getNbBlocks__SWIG_0, (void* p, unsigned checkOnCard), { return obj<TopazChip>(p).getNbBlocks(); })
API(card, unsigned short, TopazChip_getNbBlocks__SWIG_1, (void* p), { return obj<TopazChip>(p).getNbBlocks(); })
API(card, void*, TopazChip_createLocation, (void* p), { return obj<TopazChip>(p).createLocation(); })
API(card, void*, TopazChip_getTopazCommands, (void* p), { return hold(std::dynamic_pointer_cast<TopazCommands>(obj<TopazChip>(p).commands)); })

#define PAGE_COMMANDS(mod, C) \
  API(mod, void*, C##_readPage, (void* p, int page), { return new ByteVector(obj<C>(p).readPage(page)); }) \
  API(mod, void, C##_writePage, (void* p, int page, void* b), { obj<C>(p).writePage(page, bytesOf(b)); })
#define PAGES_COMMANDS(C) \
  DELETE_SHARED(card, C) UPCAST(card, C, Commands) PAGE_COMMANDS(card, C) \
  API(card, void*, C##_readPages, (void* p, int start, int stop), { return new ByteVector(obj<C>(p).readPages(start, stop)); }) \
  API(card, void, C##_writePages, (void* p, int start, int stop, void* b), { obj<C>(p).writePages(start, stop, bytesOf(b)); }) \
  API(card, void, C##_lockPage, (void* p, int page), { obj<C>(p).lockPage(page); })
PAGES_COMMANDS(MifareUltralightCommands)
PAGES_COMMANDS(TopazCommands)
DELETE_SHARED(card, MifareUltralightCCommands)
API(card, void, MifareUltralightCCommands_authenticate__SWIG_0, (void* p, void* ai), {
  obj<MifareUltralightCCommands>(p).authenticate(obj<MifareUltralightCAccessInfo>(ai).key->bytes); })
API(card, void, MifareUltralightCCommands_authenticate__SWIG_1, (void* p, void* k), { obj<MifareUltralightCCommands>(p).authenticate(keyBytes(k)); })
API(card, void, MifareUltralightCCommands_changeKey__SWIG_0, (void* p, void* ai), {
  obj<MifareUltralightCCommands>(p).changeKey(obj<MifareUltralightCAccessInfo>(ai).key->bytes); })
API(card, void, MifareUltralightCCommands_changeKey__SWIG_1, (void* p, void* k), { obj<MifareUltralightCCommands>(p).changeKey(keyBytes(k)); })
API(card, void, MifareUltralightCCommands_lockPage, (void* p, int page), { obj<MifareUltralightCCommands>(p).lockPage(page); })
API(card, void, MifareUltralightCCommands_writePage, (void* p, int page, void* b), { obj<MifareUltralightCCommands>(p).writePage(page, bytesOf(b)); })

// The reader families' commands: made alone (an optional command type), upcast to their base.
#define FAMILY_COMMANDS(C, Base) \
  DELETE_SHARED(reader, C) UPCAST(reader, C, Base) \
  API(reader, void*, new_##C##__SWIG_0, (), { return hold(std::make_shared<C>()); }) \
  API(reader, void*, new_##C##__SWIG_1, (const char* type), { auto c = std::make_shared<C>(); c->cmdType = str(type); return hold(c); })
#define ADAPTER(C, Name) API(reader, void*, C##_get##Name, (void* p), { return hold(obj<C>(p).adapter); })
FAMILY_COMMANDS(MifareUltralightPCSCCommands, MifareUltralightCommands)
ADAPTER(MifareUltralightPCSCCommands, PCSCReaderCardAdapter)
PAGE_COMMANDS(reader, MifareUltralightPCSCCommands)
FAMILY_COMMANDS(MifareUltralightCPCSCCommands, MifareUltralightPCSCCommands)
API(reader, void, MifareUltralightCPCSCCommands_authenticate, (void* p, void* k), { obj<MifareUltralightCPCSCCommands>(p).authenticate(keyBytes(k)); })
FAMILY_COMMANDS(MifareUltralightCOmnikeyXX21Commands, MifareUltralightCPCSCCommands)
FAMILY_COMMANDS(MifareUltralightCSpringCardCommands, MifareUltralightCPCSCCommands)
FAMILY_COMMANDS(MifareUltralightCACSACRCommands, MifareUltralightCPCSCCommands)
FAMILY_COMMANDS(MifareUltralightCOmnikeyXX22Commands, MifareUltralightPCSCCommands)
API(reader, void, MifareUltralightCOmnikeyXX22Commands_authenticate, (void* p, void* k), { obj<MifareUltralightCOmnikeyXX22Commands>(p).authenticate(keyBytes(k)); })
API(reader, void, MifareUltralightCOmnikeyXX22Commands_writePage, (void* p, int page, void* b), { obj<MifareUltralightCOmnikeyXX22Commands>(p).writePage(page, bytesOf(b)); })
FAMILY_COMMANDS(MifareUltralightOK5553Commands, MifareUltralightCommands)
ADAPTER(MifareUltralightOK5553Commands, OK5553ReaderCardAdapter)
PAGE_COMMANDS(reader, MifareUltralightOK5553Commands)
FAMILY_COMMANDS(TopazACSACRCommands, TopazCommands)
ADAPTER(TopazACSACRCommands, PCSCReaderCardAdapter)
PAGE_COMMANDS(reader, TopazACSACRCommands)
FAMILY_COMMANDS(TopazOmnikeyXX27Commands, TopazCommands)
ADAPTER(TopazOmnikeyXX27Commands, PCSCReaderCardAdapter)
PAGE_COMMANDS(reader, TopazOmnikeyXX27Commands)

#define STORAGE_EXPORTS(C) \
  DELETE_SHARED(card, C) \
  API(card, void*, C##_readData, (void* p, void* l, void* ai, unsigned length, int behavior), { \
    return new ByteVector(obj<C>(p).readData(locationOf(l), aiOrNull(ai), length, behavior)); }) \
  API(card, void, C##_writeData, (void* p, void* l, void* ai, void* aiw, void* d, int behavior), { \
    obj<C>(p).writeData(locationOf(l), aiOrNull(ai), aiOrNull(aiw), bytesOf(d), behavior); })
STORAGE_EXPORTS(MifareUltralightStorageCardService)
UPCAST(card, MifareUltralightStorageCardService, StorageCardService)
STORAGE_EXPORTS(MifareUltralightCStorageCardService)
UPCAST(card, MifareUltralightCStorageCardService, MifareUltralightStorageCardService)
API(card, void*, new_MifareUltralightCStorageCardService, (void* c), { return hold(std::make_shared<MifareUltralightCStorageCardService>(sp<Chip>(c))); })
API(card, char*, MifareUltralightCStorageCardService_getCSType, (void* p), { return returnString(obj<MifareUltralightCStorageCardService>(p).getCSType()); })
API(card, void, MifareUltralightCStorageCardService_erase, (void* p, void* l, void* ai), { obj<MifareUltralightCStorageCardService>(p).erase(locationOf(l), aiOrNull(ai)); })
