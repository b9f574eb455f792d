// Stand-in of the native library: ISO 15693 vicinity cards (a plain ISO 15693 card, ICode 1,
// ICode 2 / SLI, Tag-it, Infineon my-d): the stand-in card answers ISO/IEC 15693-3 request frames
// (flags, command code, parameters) with response frames (flags, error code or data); blocks with
// their lock state, AFI and DSFID that can be written and then locked, the system information, the
// block security status and the quiet state. The commands, chips, location and storage service.
#include <algorithm>
#include <list>
#include "bits.hpp"
#include "core.hpp"

// ---- the stand-in card ----
// memory["block N"]: block N; settings["lock block N"], settings["afi"], settings["dsfid"],
// settings["lock afi"], settings["lock dsfid"]; settings["layout"]: block count, block size, IC
// reference; session["quiet"] once the card has been told to stay quiet.
enum : unsigned char {
  FLAG_ERROR = 0x01, FLAG_HIGH_RATE = 0x02, FLAG_ADDRESS = 0x20,
  ISO15693_STAY_QUIET = 0x02, ISO15693_READ_BLOCK = 0x20, ISO15693_WRITE_BLOCK = 0x21, ISO15693_LOCK_BLOCK = 0x22,
  ISO15693_WRITE_AFI = 0x27, ISO15693_LOCK_AFI = 0x28, ISO15693_WRITE_DSFID = 0x29, ISO15693_LOCK_DSFID = 0x2A,
  ISO15693_SYSTEM_INFORMATION = 0x2B, ISO15693_SECURITY_STATUS = 0x2C,
  // error codes
  E_NOT_SUPPORTED = 0x01, E_FORMAT = 0x02, E_BLOCK_NOT_AVAILABLE = 0x10, E_ALREADY_LOCKED = 0x11, E_LOCKED = 0x12,
};

static ByteVector error(unsigned char code) { return {FLAG_ERROR, code}; }
static std::string block(unsigned n) { return "block " + std::to_string(n); }

// The UID travels least significant byte first.
static ByteVector uidLsbFirst(const StandInCard& c) { return ByteVector(c.uid.rbegin(), c.uid.rend()); }

static ByteVector answer(StandInCard& c, const ByteVector& frame) {
  if (frame.size() < 2) return {};
  unsigned char flags = frame[0], cmd = frame[1];
  size_t pos = 2;
  if (flags & FLAG_ADDRESS) {
    if (frame.size() < 10 || ByteVector(frame.begin() + 2, frame.begin() + 10) != uidLsbFirst(c)) return {};  // another card's
    pos = 10;
  } else if (c.session.count("quiet")) {
    return {};  // a quiet card answers addressed requests only
  }
  ByteVector p(frame.begin() + pos, frame.end());
  const ByteVector& layout = c.settings["layout"];
  unsigned count = layout[0], size = layout[1];
  auto lockedError = [&](const std::string& what) -> ByteVector {
    if (c.settings.count("lock " + what)) return error(what.rfind("block", 0) == 0 ? E_LOCKED : E_ALREADY_LOCKED);
    return {};
  };
  switch (cmd) {
    case ISO15693_STAY_QUIET:
      if (!(flags & FLAG_ADDRESS)) return error(E_FORMAT);
      c.session["quiet"] = {1};
      return {};  // no answer
    case ISO15693_READ_BLOCK:
      if (p.size() != 1) return error(E_FORMAT);
      if (p[0] >= count) return error(E_BLOCK_NOT_AVAILABLE);
      { ByteVector out{0x00}; ByteVector& b = c.memory[block(p[0])]; out.insert(out.end(), b.begin(), b.end()); return out; }
    case ISO15693_WRITE_BLOCK:
      if (p.size() != 1 + size) return error(E_FORMAT);
      if (p[0] >= count) return error(E_BLOCK_NOT_AVAILABLE);
      if (c.settings.count("lock " + block(p[0]))) return error(E_LOCKED);
      c.memory[block(p[0])] = ByteVector(p.begin() + 1, p.end());
      return {0x00};
    case ISO15693_LOCK_BLOCK:
      if (p.size() != 1) return error(E_FORMAT);
      if (p[0] >= count) return error(E_BLOCK_NOT_AVAILABLE);
      if (c.settings.count("lock " + block(p[0]))) return error(E_ALREADY_LOCKED);
      c.settings["lock " + block(p[0])] = {1};
      return {0x00};
    case ISO15693_WRITE_AFI: case ISO15693_WRITE_DSFID: {
      std::string what = cmd == ISO15693_WRITE_AFI ? "afi" : "dsfid";
      if (p.size() != 1) return error(E_FORMAT);
      if (c.settings.count("lock " + what)) return error(E_LOCKED);
      c.settings[what] = p;
      return {0x00};
    }
    case ISO15693_LOCK_AFI: case ISO15693_LOCK_DSFID: {
      std::string what = cmd == ISO15693_LOCK_AFI ? "afi" : "dsfid";
      if (!p.empty()) return error(E_FORMAT);
      ByteVector refused = lockedError(what);
      if (!refused.empty()) return refused;
      c.settings["lock " + what] = {1};
      return {0x00};
    }
    case ISO15693_SYSTEM_INFORMATION: {
      // flags, info flags (DSFID, AFI, memory size, IC reference), UID, DSFID, AFI, blocks - 1, (size - 1), IC reference
      ByteVector out{0x00, 0x0F};
      ByteVector uid = uidLsbFirst(c);
      out.insert(out.end(), uid.begin(), uid.end());
      out.insert(out.end(), {c.settings["dsfid"][0], c.settings["afi"][0], (unsigned char)(count - 1), (unsigned char)(size - 1), layout[2]});
      return out;
    }
    case ISO15693_SECURITY_STATUS: {  // first block, number of blocks - 1: a status byte each (bit 0: locked)
      if (p.size() != 2) return error(E_FORMAT);
      if (p[0] + p[1] >= (int)count) return error(E_BLOCK_NOT_AVAILABLE);
      ByteVector out{0x00};
      for (unsigned b = p[0]; b <= (unsigned)p[0] + p[1]; ++b) out.push_back(c.settings.count("lock " + block(b)) ? 0x01 : 0x00);
      return out;
    }
    default:
      return error(E_NOT_SUPPORTED);
  }
}

// A card of count blocks of size bytes, its IC reference, AFI and DSFID 0.
static void layOut(StandInCard& c, unsigned char count, unsigned char size, unsigned char icReference) {
  c.settings["layout"] = {count, size, icReference};
  c.settings["afi"] = {0};
  c.settings["dsfid"] = {0};
  for (unsigned b = 0; b < count; ++b) c.memory[block(b)] = ByteVector(size);
}

// ---- chips ----
class ISO15693Chip : public Chip {
 public:
  NAMES(ISO15693Chip, Chip)
  using Chip::Chip;
  std::list<std::shared_ptr<Location>> locations;  // what createLocation hands out, kept by the chip
  std::string getGenericCardType() override { return "ISO15693"; }
  // The blocks of the card type, as a fresh card lays them out.
  std::shared_ptr<LocationNode> getRootLocationNode() override {
    auto card = newStandInCard(getCardType());
    auto root = Chip::getRootLocationNode();
    unsigned count = card->settings["layout"][0], size = card->settings["layout"][1];
    for (unsigned b = 0; b < count; ++b) {
      auto node = root->child("Block " + std::to_string(b), 1, size);
      node->parent = root;
      node->hasProperties = true;
    }
    return root;
  }
};
typedef ISO15693Chip ICode1Chip;
typedef ISO15693Chip ICode2Chip;
typedef ISO15693Chip TagItChip;
typedef ISO15693Chip InfineonMYDChip;
// The UID of an ISO 15693 card: E0, the manufacturer code, then the serial number.
static std::shared_ptr<Chip> iso15693Chip() { return std::make_shared<ISO15693Chip>(); }
#define ISO15693_CARD(Name, manufacturer, count, size, icReference) \
  CARD_TYPE(Name, t.uidLength = 8; t.chip = iso15693Chip; t.transmit = answer; t.init = [](StandInCard& c) { \
    c.uid[0] = 0xE0; c.uid[1] = manufacturer; layOut(c, count, size, icReference); })
ISO15693_CARD(ISO15693, 0x00, 28, 4, 0x00)
ISO15693_CARD(ICode1, 0x04, 16, 4, 0x00)
ISO15693_CARD(ICode2, 0x04, 28, 4, 0x01)
ISO15693_CARD(TagIt, 0x07, 64, 4, 0x00)
ISO15693_CARD(InfineonMYD, 0x05, 32, 8, 0x00)
static const char* const iso15693Types[] = {"ISO15693", "ICode1", "ICode2", "TagIt", "InfineonMYD"};

// ---- commands: request frames to the card, non-addressed but for stay quiet ----
class ISO15693Commands : public Commands {
 public:
  NAMES(ISO15693Commands, Commands)
  struct SystemInformation {
    bool hasDSFID = false, hasAFI = false, hasVICCMemorySize = false, hasICReference = false;
    unsigned char ICReference = 0, AFI = 0, DSFID = 0;
    int blockSize = 0, nbBlocks = 0;
  };

  // Sends a request frame; an error response is refused with its error code.
  ByteVector request(unsigned char cmd, const ByteVector& params, bool addressed = false) {
    auto& c = card();
    ByteVector frame{(unsigned char)(FLAG_HIGH_RATE | (addressed ? FLAG_ADDRESS : 0)), cmd};
    if (addressed) { ByteVector uid = uidLsbFirst(c); frame.insert(frame.end(), uid.begin(), uid.end()); }
    frame.insert(frame.end(), params.begin(), params.end());
    ByteVector r = c.transmit(frame);
    if (r.empty()) throw std::runtime_error("the ISO 15693 card does not answer (quiet, or another card)");
    if (r[0] & FLAG_ERROR) {
      static const std::map<unsigned char, const char*> meanings = {
          {E_NOT_SUPPORTED, "command not supported"}, {E_FORMAT, "command not recognized"},
          {E_BLOCK_NOT_AVAILABLE, "the block is not available"}, {E_ALREADY_LOCKED, "already locked"},
          {E_LOCKED, "locked, cannot be changed"}};
      auto it = r.size() > 1 ? meanings.find(r[1]) : meanings.end();
      throw std::runtime_error(std::string("ISO 15693 error: ") + (it != meanings.end() ? it->second : "unknown error"));
    }
    return ByteVector(r.begin() + 1, r.end());
  }
  static unsigned char blockNumber(unsigned b) {
    if (b > 0xFF) throw std::out_of_range("an ISO 15693 block number is at most 255");
    return b;
  }
  void stayQuiet() { auto& c = card(); if (c.transmit({FLAG_HIGH_RATE | FLAG_ADDRESS, ISO15693_STAY_QUIET, c.uid[7], c.uid[6], c.uid[5], c.uid[4], c.uid[3], c.uid[2], c.uid[1], c.uid[0]}).size()) throw std::runtime_error("the card answered stay quiet"); }
  ByteVector readBlock(unsigned b, unsigned le = ~0u) {
    ByteVector d = request(ISO15693_READ_BLOCK, {blockNumber(b)});
    if (le < d.size()) d.resize(le);
    return d;
  }
  void writeBlock(unsigned b, const ByteVector& data) {
    ByteVector p{blockNumber(b)};
    p.insert(p.end(), data.begin(), data.end());
    request(ISO15693_WRITE_BLOCK, p);
  }
  void lockBlock(unsigned b) { request(ISO15693_LOCK_BLOCK, {blockNumber(b)}); }
  void writeAFI(unsigned afi) { request(ISO15693_WRITE_AFI, {byteOf(afi)}); }
  void lockAFI() { request(ISO15693_LOCK_AFI, {}); }
  void writeDSFID(unsigned dsfid) { request(ISO15693_WRITE_DSFID, {byteOf(dsfid)}); }
  void lockDSFID() { request(ISO15693_LOCK_DSFID, {}); }
  SystemInformation getSystemInformation() {
    ByteVector r = request(ISO15693_SYSTEM_INFORMATION, {});
    SystemInformation s;
    unsigned char info = r.at(0);
    size_t pos = 9;  // info flags, UID
    s.hasDSFID = info & 1; s.hasAFI = info & 2; s.hasVICCMemorySize = info & 4; s.hasICReference = info & 8;
    if (s.hasDSFID) s.DSFID = r.at(pos++);
    if (s.hasAFI) s.AFI = r.at(pos++);
    if (s.hasVICCMemorySize) { s.nbBlocks = r.at(pos) + 1; s.blockSize = (r.at(pos + 1) & 0x1F) + 1; pos += 2; }
    if (s.hasICReference) s.ICReference = r.at(pos++);
    return s;
  }
  unsigned char getSecurityStatus(unsigned b) { return request(ISO15693_SECURITY_STATUS, {blockNumber(b), 0}).at(0); }

 private:
  static unsigned char byteOf(unsigned v) {
    if (v > 0xFF) throw std::out_of_range("AFI and DSFID are one byte");
    return v;
  }
};
typedef ISO15693Commands::SystemInformation SystemInformation;
// Any reader reaches an ISO 15693 card with these commands.
static bool iso15693Commands = [] {
  for (auto type : iso15693Types) commandsClasses()[std::string(":") + type] = [] { return std::make_shared<ISO15693Commands>(); };
  return true;
}();

// Tag-it's own test: a block's security status says whether it is locked.
struct TagItCommands {
  static bool isLocked(ISO15693Commands& commands, unsigned char b) { return commands.getSecurityStatus(b) & 0x01; }
};

// ---- the location and the storage service ----
struct ISO15693Location : Location {
  NAMES(ISO15693Location, Location)
  int block = 0;
  std::string getCardType() override { return "ISO15693"; }
  void incrementOffset(int) override {}
  bool isEqual(Location& l) override { auto o = dynamic_cast<ISO15693Location*>(&l); return o && o->block == block; }
  std::string getDefaultXmlNodeName() override { return "ISO15693Location"; }
  void serialize(xmlNodePtr parent) override { addChild(addChild(parent, getDefaultXmlNodeName()), "Block", std::to_string(block)); }
  void unSerialize(xmlNodePtr node) override { block = childNumber(node, "Block"); }
};

// Data from a location's block onward, across as many blocks as it takes.
class ISO15693StorageCardService : public StorageCardService {
 public:
  NAMES(ISO15693StorageCardService, StorageCardService)
  using StorageCardService::StorageCardService;
  std::shared_ptr<ISO15693Commands> commands() {
    auto c = std::dynamic_pointer_cast<ISO15693Commands>(lockChip().commands);
    if (!c) throw std::runtime_error("the chip has no ISO 15693 commands");
    return c;
  }
  static unsigned firstBlock(Location* location) {
    auto l = dynamic_cast<ISO15693Location*>(location);
    if (!l) throw std::invalid_argument("an ISO 15693 location is needed");
    if (l->block < 0) throw std::out_of_range("a block number is not negative");
    return l->block;
  }
  void erase(Location* location, AccessInfo*) override {
    auto c = commands();
    unsigned b = firstBlock(location);
    c->writeBlock(b, ByteVector(c->readBlock(b).size()));
  }
  void writeData(Location* location, AccessInfo*, AccessInfo*, const ByteVector& data, int) override {
    auto c = commands();
    for (size_t b = firstBlock(location), done = 0; done < data.size(); ++b) {
      ByteVector block = c->readBlock(b);
      size_t n = std::min(block.size(), data.size() - done);
      std::copy(data.begin() + done, data.begin() + done + n, block.begin());
      c->writeBlock(b, block);
      done += n;
    }
  }
  ByteVector readData(Location* location, AccessInfo*, size_t length, int) override {
    auto c = commands();
    ByteVector out;
    for (size_t b = firstBlock(location); out.size() < length; ++b) {
      ByteVector block = c->readBlock(b);
      out.insert(out.end(), block.begin(), block.begin() + std::min<size_t>(block.size(), length - out.size()));
    }
    return out;
  }
};
static bool iso15693Services = [] {
  for (auto type : iso15693Types)
    cardServices()[std::to_string(CST_STORAGE) + ":" + type] = [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<ISO15693StorageCardService>(c); };
  return true;
}();

// ---- exports ----
static Location* locationOrNull(void* p) { return p ? &obj<Location>(p) : nullptr; }
static ByteVector* result(const ByteVector& b) { return new ByteVector(b); }

DELETE_SHARED(card, ISO15693Chip) UPCAST(card, ISO15693Chip, Chip)
API(card, void*, new_ISO15693Chip__SWIG_0, (const char* ct), { return hold(std::make_shared<ISO15693Chip>(str(ct))); })
API(card, void*, new_ISO15693Chip__SWIG_1, (), { return hold(std::make_shared<ISO15693Chip>("ISO15693")); })
API(card, char*, ISO15693Chip_getGenericCardType, (void* p), { return returnString(obj<ISO15693Chip>(p).getGenericCardType()); })
API(card, void*, ISO15693Chip_getRootLocationNode, (void* p), { return hold(obj<ISO15693Chip>(p).getRootLocationNode()); })
API(card, void*, ISO15693Chip_getService, (void* p, int type), { return obj<ISO15693Chip>(p).getService(type); })
API(card, void*, ISO15693Chip_createLocation, (void* p), {
  auto& c = obj<ISO15693Chip>(p);
  return &*c.locations.insert(c.locations.end(), std::make_shared<ISO15693Location>()); })
API(card, void*, ISO15693Chip_getISO15693Commands, (void* p), { return hold(std::dynamic_pointer_cast<ISO15693Commands>(obj<ISO15693Chip>(p).commands)); })
#define ISO15693_KIND(C, type) \
  DELETE_SHARED(card, C) UPCAST(card, C, ISO15693Chip) \
  API(card, void*, new_##C, (), { return hold(newChip(type)); }) \
  API(card, void*, C##_getRootLocationNode, (void* p), { return hold(obj<C>(p).getRootLocationNode()); })
ISO15693_KIND(ICode1Chip, "ICode1")
ISO15693_KIND(ICode2Chip, "ICode2")
ISO15693_KIND(TagItChip, "TagIt")
ISO15693_KIND(InfineonMYDChip, "InfineonMYD")

#define COMMANDS(p) obj<ISO15693Commands>(p)
DELETE_SHARED(card, ISO15693Commands) UPCAST(card, ISO15693Commands, Commands)
API(card, void, ISO15693Commands_stayQuiet, (void* p), { COMMANDS(p).stayQuiet(); })
API(card, void*, ISO15693Commands_readBlock__SWIG_0, (void* p, unsigned b, unsigned le), { return result(COMMANDS(p).readBlock(b, le)); })
API(card, void*, ISO15693Commands_readBlock__SWIG_1, (void* p, unsigned b), { return result(COMMANDS(p).readBlock(b)); })
API(card, void, ISO15693Commands_writeBlock, (void* p, unsigned b, void* d), { COMMANDS(p).writeBlock(b, ref<ByteVector>(d)); })
API(card, void, ISO15693Commands_lockBlock, (void* p, unsigned b), { COMMANDS(p).lockBlock(b); })
API(card, void, ISO15693Commands_writeAFI, (void* p, unsigned v), { COMMANDS(p).writeAFI(v); })
API(card, void, ISO15693Commands_lockAFI, (void* p), { COMMANDS(p).lockAFI(); })
API(card, void, ISO15693Commands_writeDSFID, (void* p, unsigned v), { COMMANDS(p).writeDSFID(v); })
API(card, void, ISO15693Commands_lockDSFID, (void* p), { COMMANDS(p).lockDSFID(); })
API(card, void*, ISO15693Commands_getSystemInformation, (void* p), { return new SystemInformation(COMMANDS(p).getSystemInformation()); })
API(card, unsigned char, ISO15693Commands_getSecurityStatus, (void* p, unsigned b), { return COMMANDS(p).getSecurityStatus(b); })
NEW_PLAIN(card, SystemInformation, new_ISO15693Commands_SystemInformation)
DELETE_PLAIN(card, ISO15693Commands_SystemInformation, SystemInformation)
#define INFO(T, f, As) \
  API(card, void, ISO15693Commands_SystemInformation_##f##_set, (void* p, As v), { ref<SystemInformation>(p).f = v; }) \
  API(card, As, ISO15693Commands_SystemInformation_##f##_get, (void* p), { return ref<SystemInformation>(p).f; })
INFO(bool, hasDSFID, unsigned) INFO(bool, hasAFI, unsigned) INFO(bool, hasVICCMemorySize, unsigned) INFO(bool, hasICReference, unsigned)
INFO(unsigned char, ICReference, unsigned char) INFO(unsigned char, AFI, unsigned char) INFO(unsigned char, DSFID, unsigned char)
INFO(int, blockSize, int) INFO(int, nbBlocks, int)

NEW_PLAIN(card, TagItCommands, new_TagItCommands)
DELETE_PLAIN(card, TagItCommands, TagItCommands)
API(card, unsigned, TagItCommands_isLocked, (void* cmd, unsigned char b), { return TagItCommands::isLocked(COMMANDS(cmd), b); })

DELETE_SHARED(card, ISO15693Location) UPCAST(card, ISO15693Location, Location) NEW_SHARED(card, ISO15693Location, new_ISO15693Location)
API(card, unsigned, ISO15693Location_IsEqual, (void* p, void* o), { return o && obj<ISO15693Location>(p).isEqual(obj<Location>(o)); })
API(card, char*, ISO15693Location_getCardType, (void* p), { return returnString(obj<ISO15693Location>(p).getCardType()); })
API(card, char*, ISO15693Location_getDefaultXmlNodeName, (void* p), { return returnString(obj<ISO15693Location>(p).getDefaultXmlNodeName()); })
API(card, void, ISO15693Location_serialize, (void* p, void* n), { obj<ISO15693Location>(p).serialize(static_cast<xmlNodePtr>(n)); })
API(card, void, ISO15693Location_unSerialize, (void* p, void* n), { obj<ISO15693Location>(p).unSerialize(static_cast<xmlNodePtr>(n)); })
API(card, void, ISO15693Location_block_set, (void* p, int b), { obj<ISO15693Location>(p).block = b; })
API(card, int, ISO15693Location_block_get, (void* p), { return obj<ISO15693Location>(p).block; })

#define SERVICE(p) obj<ISO15693StorageCardService>(p)
DELETE_SHARED(card, ISO15693StorageCardService) UPCAST(card, ISO15693StorageCardService, StorageCardService)
API(card, void*, new_ISO15693StorageCardService, (void* c), { return hold(std::make_shared<ISO15693StorageCardService>(sp<Chip>(c))); })
API(card, char*, ISO15693StorageCardService_getCSType, (void* p), { return returnString(SERVICE(p).getCSType()); })
API(card, void, ISO15693StorageCardService_erase, (void* p, void* l, void* ai), { SERVICE(p).erase(locationOrNull(l), nullptr); })
API(card, void, ISO15693StorageCardService_writeData, (void* p, void* l, void* ai, void* aiw, void* d, int flags), { SERVICE(p).writeData(locationOrNull(l), nullptr, nullptr, ref<ByteVector>(d), flags); })
API(card, void*, ISO15693StorageCardService_readData, (void* p, void* l, void* ai, unsigned n, int flags), { return result(SERVICE(p).readData(locationOrNull(l), nullptr, n, flags)); })
API(card, void*, ISO15693StorageCardService_readDataHeader, (void* p, void* l, void* ai), { return result(SERVICE(p).readDataHeader(locationOrNull(l), nullptr)); })
