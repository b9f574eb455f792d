// Stand-in of the native library: FeliCa cards. The stand-in card answers FeliCa command frames
// (length, command code, IDm, parameters): its system codes, its services with their key
// versions, and their blocks, read and written without encryption. Through a PC/SC reader (SCM,
// SpringCard) a frame travels inside the direct transmit pseudo-APDU FF 00 00 00 Lc frame, and
// its answer comes back with a status word. The commands, chip, location and storage service.
#include <algorithm>
#include <list>
#include "bits.hpp"
#include "core.hpp"
#include "pcsc.hpp"

// ---- the stand-in card ----
// settings["system codes"]: the system codes (2 bytes each); settings["service XXXX"]: a service's
// key version (2 bytes); memory["area N block B"]: block B of service number N (a service code is
// its number, 10 bits, then its 6 attribute bits; read-only services have bit 1 of them set).
enum : unsigned char {
  FELICA_REQUEST_SERVICE = 0x02, FELICA_REQUEST_RESPONSE = 0x04, FELICA_READ = 0x06, FELICA_WRITE = 0x08, FELICA_REQUEST_SYSTEM_CODE = 0x0C,
  // status flag 2
  SF_SERVICE_COUNT = 0xA1, SF_BLOCK_COUNT = 0xA2, SF_SERVICE = 0xA6, SF_BLOCK = 0xA8,
};
const size_t felicaBlockSize = 16, felicaBlocks = 14, felicaMaxBlocks = 15;
static std::string service(unsigned short code) { return "service " + toHex({(unsigned char)(code >> 8), (unsigned char)code}); }
static std::string area(unsigned short code, unsigned b) { return "area " + std::to_string(code >> 6) + " block " + std::to_string(b); }

// A read or write without encryption: the service list, the block list, then (write) the data.
static ByteVector blocksCommand(StandInCard& c, bool write, const ByteVector& p) {
  auto status = [](unsigned char sf2) { return ByteVector{0x01, sf2}; };
  if (p.empty() || p[0] == 0 || p[0] > 16) return status(SF_SERVICE_COUNT);
  size_t pos = 1;
  std::vector<unsigned short> codes;
  for (unsigned i = 0; i < p[0]; ++i, pos += 2) {
    if (pos + 2 > p.size()) return status(SF_SERVICE_COUNT);
    codes.push_back(p[pos] | p[pos + 1] << 8);
    if (!c.settings.count(service(codes.back())) || (write && (codes.back() & 0x02))) return status(SF_SERVICE);
  }
  if (pos >= p.size() || p[pos] == 0 || p[pos] > felicaMaxBlocks) return status(SF_BLOCK_COUNT);
  size_t count = p[pos++];
  std::vector<std::string> addresses;
  for (size_t i = 0; i < count; ++i) {
    if (pos >= p.size()) return status(SF_BLOCK);
    bool twoBytes = p[pos] & 0x80;
    unsigned index = p[pos] & 0x0F;
    if (pos + (twoBytes ? 2 : 3) > p.size() || index >= codes.size()) return status(SF_BLOCK);
    unsigned b = twoBytes ? p[pos + 1] : p[pos + 1] | p[pos + 2] << 8;
    pos += twoBytes ? 2 : 3;
    if (b >= felicaBlocks) return status(SF_BLOCK);
    addresses.push_back(area(codes[index], b));
  }
  ByteVector out{0x00, 0x00};
  if (write) {
    if (p.size() - pos != count * felicaBlockSize) return status(SF_BLOCK);
    for (size_t i = 0; i < count; ++i) c.memory[addresses[i]] = ByteVector(p.begin() + pos + i * felicaBlockSize, p.begin() + pos + (i + 1) * felicaBlockSize);
  } else {
    out.push_back(count);
    for (auto& a : addresses) out.insert(out.end(), c.memory[a].begin(), c.memory[a].end());
  }
  return out;
}

// A frame: LEN CMD IDm parameters; the answer: LEN CMD+1 IDm data. Another card's IDm gets no answer.
static ByteVector felicaFrame(StandInCard& c, const ByteVector& frame) {
  if (frame.size() < 10 || frame[0] != frame.size() || ByteVector(frame.begin() + 2, frame.begin() + 10) != c.uid) return {};
  unsigned char cmd = frame[1];
  ByteVector p(frame.begin() + 10, frame.end()), data;
  switch (cmd) {
    case FELICA_REQUEST_SERVICE:  // the key version of each service, FFFF for an unknown one
      if (p.empty() || p.size() != 1u + 2 * p[0]) return {};
      data.push_back(p[0]);
      for (size_t i = 0; i < p[0]; ++i) {
        auto it = c.settings.find(service(p[1 + 2 * i] | p[2 + 2 * i] << 8));
        ByteVector kv = it == c.settings.end() ? ByteVector{0xFF, 0xFF} : it->second;
        data.insert(data.end(), {kv[1], kv[0]});  // little endian
      }
      break;
    case FELICA_REQUEST_RESPONSE: data = {0x00}; break;  // mode 0
    case FELICA_READ: case FELICA_WRITE: data = blocksCommand(c, cmd == FELICA_WRITE, p); break;
    case FELICA_REQUEST_SYSTEM_CODE: {
      ByteVector& codes = c.settings["system codes"];
      data.push_back(codes.size() / 2);
      data.insert(data.end(), codes.begin(), codes.end());
      break;
    }
    default: return {};
  }
  ByteVector out{0, (unsigned char)(cmd + 1)};
  out.insert(out.end(), c.uid.begin(), c.uid.end());
  out.insert(out.end(), data.begin(), data.end());
  out[0] = out.size();
  return out;
}
static ByteVector felicaTransmit(StandInCard& c, const ByteVector& command) {
  if (command.size() >= 5 && command[0] == 0xFF && command[1] == 0x00) {  // direct transmit through a PC/SC reader
    if (command.size() != 5u + command[4]) return sw(0x6700);
    ByteVector answer = felicaFrame(c, ByteVector(command.begin() + 5, command.end()));
    return answer.empty() ? sw(0x6F00) : withSW(answer, 0x9000);
  }
  return felicaFrame(c, command);
}

class FeliCaChip : public Chip {
 public:
  NAMES(FeliCaChip, Chip)
  using Chip::Chip;
  std::list<std::shared_ptr<Location>> locations;  // what createLocation hands out, kept by the chip
  std::string getGenericCardType() override { return "FeliCa"; }
  // The services of the card type and their blocks, as a fresh card lays them out.
  std::shared_ptr<LocationNode> getRootLocationNode() override {
    auto card = newStandInCard(getCardType());
    auto root = Chip::getRootLocationNode();
    for (auto& [name, kv] : card->settings) {
      if (name.rfind("service ", 0) != 0) continue;
      auto s = root->child(name);
      s->parent = root;
      for (size_t b = 0; b < felicaBlocks; ++b) {
        auto node = s->child("Block " + std::to_string(b), 1, felicaBlockSize);
        node->parent = s;
        node->hasProperties = true;
      }
    }
    return root;
  }
};

// A FeliCa card with two system codes and service number 0, read-write (0009) and read-only (000B).
CARD_TYPE(FeliCa, t.uidLength = 8; t.transmit = felicaTransmit; t.chip = [] { return std::make_shared<FeliCaChip>(); };
          t.init = [](StandInCard& c) {
            c.settings["system codes"] = {0x12, 0xFC, 0xFE, 0x00};
            c.settings[service(0x0009)] = {0x00, 0x01};
            c.settings[service(0x000B)] = {0x00, 0x01};
            for (size_t b = 0; b < felicaBlocks; ++b) c.memory[area(0x0009, b)] = ByteVector(felicaBlockSize);
          })

// ---- commands ----
typedef std::vector<unsigned short> Codes;
class FeliCaCommands : public Commands {
 public:
  NAMES(FeliCaCommands, Commands)
  // Sends a frame to the card and answers its frame's data (past LEN, the response code and IDm).
  virtual ByteVector exchange(const ByteVector& frame) { return card().transmit(frame); }
  ByteVector command(unsigned char cmd, const ByteVector& params) {
    ByteVector idm = card().uid, frame{0, cmd};
    frame.insert(frame.end(), idm.begin(), idm.end());
    frame.insert(frame.end(), params.begin(), params.end());
    if (frame.size() > 0xFF) throw std::invalid_argument("a FeliCa frame has at most 255 bytes");
    frame[0] = frame.size();
    ByteVector r = exchange(frame);
    if (r.size() < 10 || r[1] != cmd + 1 || ByteVector(r.begin() + 2, r.begin() + 10) != idm) throw std::runtime_error("the FeliCa card does not answer");
    return ByteVector(r.begin() + 10, r.end());
  }
  Codes getSystemCodes() {
    ByteVector r = command(FELICA_REQUEST_SYSTEM_CODE, {});
    Codes codes;
    for (size_t i = 1; i + 1 < r.size(); i += 2) codes.push_back(r[i] << 8 | r[i + 1]);
    return codes;
  }
  Codes requestServices(const Codes& codes) {
    if (codes.empty() || codes.size() > 32) throw std::invalid_argument("from 1 to 32 service codes");
    ByteVector p{(unsigned char)codes.size()};
    for (auto c : codes) p.insert(p.end(), {(unsigned char)c, (unsigned char)(c >> 8)});
    ByteVector r = command(FELICA_REQUEST_SERVICE, p);
    Codes versions;
    for (size_t i = 1; i + 1 < r.size(); i += 2) versions.push_back(r[i] | r[i + 1] << 8);
    return versions;
  }
  unsigned short requestService(unsigned short code) { return requestServices({code}).at(0); }
  unsigned char requestResponse() { return command(FELICA_REQUEST_RESPONSE, {}).at(0); }
  // The service list and block list of a read or write: each block in the service of the same
  // index, or all of them in the one service given.
  static ByteVector lists(const Codes& codes, const Codes& blocks) {
    if (codes.empty() || codes.size() > 16) throw std::invalid_argument("from 1 to 16 service codes");
    if (blocks.empty()) throw std::invalid_argument("no block");
    if (codes.size() != 1 && codes.size() != blocks.size()) throw std::invalid_argument("one service code, or one for each block");
    ByteVector p{(unsigned char)codes.size()};
    for (auto c : codes) p.insert(p.end(), {(unsigned char)c, (unsigned char)(c >> 8)});
    p.push_back(blocks.size());
    for (size_t i = 0; i < blocks.size(); ++i) {
      unsigned char index = codes.size() == 1 ? 0 : i;
      if (blocks[i] <= 0xFF) p.insert(p.end(), {(unsigned char)(0x80 | index), (unsigned char)blocks[i]});
      else p.insert(p.end(), {index, (unsigned char)blocks[i], (unsigned char)(blocks[i] >> 8)});
    }
    return p;
  }
  static void checkStatus(const ByteVector& r) {
    if (r.size() < 2) throw std::runtime_error("the FeliCa answer has no status flags");
    if (r[0] == 0) return;
    static const std::map<unsigned char, const char*> meanings = {
        {SF_SERVICE_COUNT, "illegal number of services"}, {SF_BLOCK_COUNT, "illegal number of blocks"},
        {SF_SERVICE, "illegal service code"}, {SF_BLOCK, "illegal block"}};
    auto it = meanings.find(r[1]);
    throw std::runtime_error(std::string("FeliCa error: ") + (it != meanings.end() ? it->second : "unknown error"));
  }
  ByteVector read(const Codes& codes, const Codes& blocks) {
    ByteVector r = command(FELICA_READ, lists(codes, blocks));
    checkStatus(r);
    return ByteVector(r.begin() + 3, r.end());
  }
  void write(const Codes& codes, const Codes& blocks, const ByteVector& data) {
    if (data.size() != blocks.size() * felicaBlockSize) throw std::invalid_argument("a FeliCa block has 16 bytes");
    ByteVector p = lists(codes, blocks);
    p.insert(p.end(), data.begin(), data.end());
    checkStatus(command(FELICA_WRITE, p));
  }
};
// Through a PC/SC reader: the frame inside a direct transmit pseudo-APDU, its status word checked
// by the adapter's result checker.
class FeliCaPCSCCommands : public FeliCaCommands {
 public:
  NAMES(FeliCaPCSCCommands, FeliCaCommands)
  ByteVector exchange(const ByteVector& frame) override {
    if (!adapter) throw std::runtime_error("the commands have no reader card adapter");
    ByteVector apdu{0xFF, 0x00, 0x00, 0x00, (unsigned char)frame.size()};
    apdu.insert(apdu.end(), frame.begin(), frame.end());
    ByteVector r = adapter->sendCommand(apdu);
    r.resize(r.size() - 2);
    return r;
  }
};
class FeliCaSCMCommands : public FeliCaPCSCCommands {
 public:
  NAMES(FeliCaSCMCommands, FeliCaPCSCCommands)
};
class FeliCaSpringCardCommands : public FeliCaPCSCCommands {
 public:
  NAMES(FeliCaSpringCardCommands, FeliCaPCSCCommands)
};
COMMANDS_FOR("", "FeliCa", FeliCaCommands)
COMMANDS_FOR("SCM", "FeliCa", FeliCaSCMCommands)
COMMANDS_FOR("SpringCard", "FeliCa", FeliCaSpringCardCommands)

// ---- the location and the storage service ----
struct FeliCaLocation : Location {
  NAMES(FeliCaLocation, Location)
  unsigned short code = 0x0009, block = 0;
  std::string getCardType() override { return "FeliCa"; }
  void incrementOffset(int) override {}
  bool isEqual(Location& l) override { auto o = dynamic_cast<FeliCaLocation*>(&l); return o && o->code == code && o->block == block; }
  std::string getDefaultXmlNodeName() override { return "FeliCaLocation"; }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
    addChild(node, "Code", std::to_string(code));
    addChild(node, "Block", std::to_string(block));
  }
  void unSerialize(xmlNodePtr node) override { code = childNumber(node, "Code"); block = childNumber(node, "Block"); }
};

// Data from a location's block onward, in its service, across as many blocks as it takes.
class FeliCaStorageCardService : public StorageCardService {
 public:
  NAMES(FeliCaStorageCardService, StorageCardService)
  using StorageCardService::StorageCardService;
  std::shared_ptr<FeliCaCommands> commands() {
    auto c = std::dynamic_pointer_cast<FeliCaCommands>(lockChip().commands);
    if (!c) throw std::runtime_error("the chip has no FeliCa commands");
    return c;
  }
  static FeliCaLocation& at(Location* location) {
    auto l = dynamic_cast<FeliCaLocation*>(location);
    if (!l) throw std::invalid_argument("a FeliCa location is needed");
    return *l;
  }
  void erase(Location* location, AccessInfo*) override { auto& l = at(location); commands()->write({l.code}, {l.block}, ByteVector(felicaBlockSize)); }
  void writeData(Location* location, AccessInfo*, AccessInfo*, const ByteVector& data, int) override {
    auto& l = at(location);
    auto c = commands();
    for (size_t done = 0, b = l.block; done < data.size(); done += felicaBlockSize, ++b) {
      ByteVector block = done + felicaBlockSize <= data.size() ? ByteVector(felicaBlockSize) : c->read({l.code}, {(unsigned short)b});
      std::copy(data.begin() + done, data.begin() + std::min(data.size(), done + felicaBlockSize), block.begin());
      c->write({l.code}, {(unsigned short)b}, block);
    }
  }
  ByteVector readData(Location* location, AccessInfo*, size_t length, int) override {
    auto& l = at(location);
    auto c = commands();
    ByteVector out;
    for (size_t b = l.block; out.size() < length; ++b) {
      ByteVector block = c->read({l.code}, {(unsigned short)b});
      out.insert(out.end(), block.begin(), block.begin() + std::min(block.size(), length - out.size()));
    }
    return out;
  }
};
REGISTER(cardServices, std::to_string(CST_STORAGE) + ":FeliCa", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<FeliCaStorageCardService>(c); })

// ---- exports ----
static Location* locationOrNull(void* p) { return p ? &obj<Location>(p) : nullptr; }
static ByteVector* result(const ByteVector& b) { return new ByteVector(b); }
static Codes& codes(void* p) { return ref<Codes>(p); }

DELETE_SHARED(card, FeliCaChip) UPCAST(card, FeliCaChip, Chip)
API(card, void*, new_FeliCaChip__SWIG_0, (const char* ct), { return hold(std::make_shared<FeliCaChip>(str(ct))); })
API(card, void*, new_FeliCaChip__SWIG_1, (), { return hold(std::make_shared<FeliCaChip>("FeliCa")); })
API(card, char*, FeliCaChip_getGenericCardType, (void* p), { return returnString(obj<FeliCaChip>(p).getGenericCardType()); })
API(card, void*, FeliCaChip_getRootLocationNode, (void* p), { return hold(obj<FeliCaChip>(p).getRootLocationNode()); })
API(card, void*, FeliCaChip_getService, (void* p, int type), { return obj<FeliCaChip>(p).getService(type); })
API(card, void*, FeliCaChip_createLocation, (void* p), {
  auto& c = obj<FeliCaChip>(p);
  return &*c.locations.insert(c.locations.end(), std::make_shared<FeliCaLocation>()); })
API(card, void*, FeliCaChip_getFeliCaCommands, (void* p), { return hold(std::dynamic_pointer_cast<FeliCaCommands>(obj<FeliCaChip>(p).commands)); })

// The FeliCa commands, under each name that a wrapper calls them by.
#define FELICA_COMMANDS(mod, X) \
  API(mod, void*, X##_getSystemCodes, (void* p), { return new Codes(obj<X>(p).getSystemCodes()); }) \
  API(mod, void*, X##_requestServices, (void* p, void* c), { return new Codes(obj<X>(p).requestServices(codes(c))); }) \
  API(mod, unsigned char, X##_requestResponse, (void* p), { return obj<X>(p).requestResponse(); })
FELICA_COMMANDS(card, FeliCaCommands)
DELETE_SHARED(card, FeliCaCommands) UPCAST(card, FeliCaCommands, Commands)
API(card, unsigned short, FeliCaCommands_requestService, (void* p, unsigned short c), { return obj<FeliCaCommands>(p).requestService(c); })
API(card, void*, FeliCaCommands_read__SWIG_0, (void* p, unsigned short c, unsigned short b), { return result(obj<FeliCaCommands>(p).read({c}, {b})); })
API(card, void*, FeliCaCommands_read__SWIG_1, (void* p, unsigned short c, void* b), { return result(obj<FeliCaCommands>(p).read({c}, codes(b))); })
API(card, void*, FeliCaCommands_read__SWIG_2, (void* p, void* c, void* b), { return result(obj<FeliCaCommands>(p).read(codes(c), codes(b))); })
API(card, void, FeliCaCommands_write__SWIG_0, (void* p, unsigned short c, void* b, void* d), { obj<FeliCaCommands>(p).write({c}, codes(b), ref<ByteVector>(d)); })
API(card, void, FeliCaCommands_write__SWIG_1, (void* p, unsigned short c, unsigned short b, void* d), { obj<FeliCaCommands>(p).write({c}, {b}, ref<ByteVector>(d)); })
API(card, void, FeliCaCommands_write__SWIG_2, (void* p, void* c, void* b, void* d), { obj<FeliCaCommands>(p).write(codes(c), codes(b), ref<ByteVector>(d)); })
#define FELICA_PCSC(X) \
  FELICA_COMMANDS(reader, X) \
  DELETE_SHARED(reader, X) UPCAST(reader, X, FeliCaCommands) \
  API(reader, void*, new_##X##__SWIG_0, (), { return hold(std::make_shared<X>()); }) \
  API(reader, void*, new_##X##__SWIG_1, (const char* ct), { auto c = std::make_shared<X>(); c->cmdType = str(ct); return hold(c); }) \
  API(reader, void*, X##_getPCSCReaderCardAdapter, (void* p), { return hold(std::dynamic_pointer_cast<PCSCReaderCardAdapter>(obj<X>(p).adapter)); }) \
  API(reader, void*, X##_read, (void* p, void* c, void* b), { return result(obj<X>(p).read(codes(c), codes(b))); }) \
  API(reader, void, X##_write, (void* p, void* c, void* b, void* d), { obj<X>(p).write(codes(c), codes(b), ref<ByteVector>(d)); })
FELICA_PCSC(FeliCaSCMCommands)
FELICA_PCSC(FeliCaSpringCardCommands)

DELETE_SHARED(card, FeliCaLocation) UPCAST(card, FeliCaLocation, Location) NEW_SHARED(card, FeliCaLocation, new_FeliCaLocation)
API(card, unsigned, FeliCaLocation_IsEqual, (void* p, void* o), { return o && obj<FeliCaLocation>(p).isEqual(obj<Location>(o)); })
API(card, char*, FeliCaLocation_getCardType, (void* p), { return returnString(obj<FeliCaLocation>(p).getCardType()); })
API(card, char*, FeliCaLocation_getDefaultXmlNodeName, (void* p), { return returnString(obj<FeliCaLocation>(p).getDefaultXmlNodeName()); })
API(card, void, FeliCaLocation_serialize, (void* p, void* n), { obj<FeliCaLocation>(p).serialize(static_cast<xmlNodePtr>(n)); })
API(card, void, FeliCaLocation_unSerialize, (void* p, void* n), { obj<FeliCaLocation>(p).unSerialize(static_cast<xmlNodePtr>(n)); })
API(card, void, FeliCaLocation_code_set, (void* p, unsigned short v), { obj<FeliCaLocation>(p).code = v; })
API(card, unsigned short, FeliCaLocation_code_get, (void* p), { return obj<FeliCaLocation>(p).code; })
API(card, void, FeliCaLocation_block_set, (void* p, unsigned short v), { obj<FeliCaLocation>(p).block = v; })
API(card, unsigned short, FeliCaLocation_block_get, (void* p), { return obj<FeliCaLocation>(p).block; })

#define SERVICE(p) obj<FeliCaStorageCardService>(p)
DELETE_SHARED(card, FeliCaStorageCardService) UPCAST(card, FeliCaStorageCardService, StorageCardService)
API(card, void*, new_FeliCaStorageCardService, (void* c), { return hold(std::make_shared<FeliCaStorageCardService>(sp<Chip>(c))); })
API(card, char*, FeliCaStorageCardService_getCSType, (void* p), { return returnString(SERVICE(p).getCSType()); })
API(card, void, FeliCaStorageCardService_erase, (void* p, void* l, void* ai), { SERVICE(p).erase(locationOrNull(l), nullptr); })
API(card, void, FeliCaStorageCardService_writeData, (void* p, void* l, void* ai, void* aiw, void* d, int flags), { SERVICE(p).writeData(locationOrNull(l), nullptr, nullptr, ref<ByteVector>(d), flags); })
API(card, void*, FeliCaStorageCardService_readData, (void* p, void* l, void* ai, unsigned n, int flags), { return result(SERVICE(p).readData(locationOrNull(l), nullptr, n, flags)); })
API(card, void*, FeliCaStorageCardService_readDataHeader, (void* p, void* l, void* ai), { return result(SERVICE(p).readDataHeader(locationOrNull(l), nullptr)); })
