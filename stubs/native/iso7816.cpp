// Stand-in of the native library: the ISO 7816-4 stand-in card (file system, data objects,
// challenge and key checks) and its commands, chips, location and storage service; the CPS3 and
// Seos cards, ISO 7816 cards with an application of their own.
#include <algorithm>
#include "bits.hpp"
#include "cipher.hpp"
#include "iso7816.hpp"
#include "pcsc.hpp"

// ---- the stand-in card ----
namespace iso7816 {
static ByteVector bytes(const std::string& s) { return ByteVector(s.begin(), s.end()); }
static std::string text(const ByteVector& b) { return std::string(b.begin(), b.end()); }
static std::string parentOf(const std::string& path) { auto i = path.rfind('/'); return i == std::string::npos ? "" : path.substr(0, i); }
static std::string fidOf(const std::string& path) { auto i = path.rfind('/'); return i == std::string::npos ? path : path.substr(i + 1); }

void addDF(StandInCard& c, const std::string& path, const ByteVector& name) {
  c.settings[path] = {FDB_DF};
  c.settings[path + " name"] = name;
}
void addEF(StandInCard& c, const std::string& path, const ByteVector& data) {
  c.settings[path] = {FDB_TRANSPARENT};
  c.memory[path] = data;
}
void addRecordEF(StandInCard& c, const std::string& path) { c.settings[path] = {FDB_RECORDS}; }

ByteVector encipherChallenge(const ByteVector& key, const ByteVector& challenge) {
  ByteVector padded = challenge;
  padded.resize((padded.size() + 7) / 8 * 8);
  return blockCipher(true, "DES", "ECB", key, padded);
}

static bool isFile(StandInCard& c, const std::string& path) { return c.settings.count(path) && c.settings.at(path).size() == 1; }
static unsigned char kind(StandInCard& c, const std::string& path) { return c.settings.at(path)[0]; }
static std::string currentDF(StandInCard& c) { return c.session.count("df") ? text(c.session["df"]) : "3F00"; }
static size_t recordCount(StandInCard& c, const std::string& ef) {
  size_t n = 0;
  while (c.memory.count(ef + " #" + std::to_string(n + 1))) ++n;
  return n;
}
// The access that a file's key reference guards: granted when that key is authenticated.
static bool allowed(StandInCard& c, const std::string& path, const char* access) {
  auto it = c.settings.find(path + " " + access);
  return it == c.settings.end() || c.authenticated.count(text(it->second));
}

// The FCP template of a selected file: FID, descriptor, size, DF name.
static ByteVector fcp(StandInCard& c, const std::string& path) {
  ByteVector fid = fromHex(fidOf(path)), body{0x83, 0x02, fid[0], fid[1], 0x82, 0x01, kind(c, path)};
  if (kind(c, path) == FDB_TRANSPARENT) {
    size_t n = c.memory[path].size();
    body.insert(body.end(), {0x80, 0x02, (unsigned char)(n >> 8), (unsigned char)n});
  }
  auto named = c.settings.find(path + " name");
  ByteVector name = named == c.settings.end() ? ByteVector() : named->second;
  if (!name.empty()) {
    body.insert(body.end(), {0x84, (unsigned char)name.size()});
    body.insert(body.end(), name.begin(), name.end());
  }
  ByteVector out{0x62, (unsigned char)body.size()};
  out.insert(out.end(), body.begin(), body.end());
  return out;
}

static ByteVector select(StandInCard& c, unsigned char p1, unsigned char p2, const ByteVector& data) {
  std::string df = currentDF(c), found;
  if (p1 == 0x04) {  // by DF name
    for (auto& [path, value] : c.settings)
      if (isFile(c, path) && kind(c, path) == FDB_DF && !data.empty() && c.settings[path + " name"] == data) found = path;
  } else if (p1 == 0x08) {  // by path from the MF
    if (data.size() % 2) return sw(0x6700);
    found = "3F00";
    for (size_t i = 0; i < data.size(); i += 2) found += "/" + toHex({data[i], data[i + 1]});
    if (!isFile(c, found)) found.clear();
  } else if (p1 <= 0x02) {  // by FID: a child of the current DF (01: a DF, 02: an EF), else a sibling or the MF
    if (data.size() != 2 && !(p1 == 0x00 && data.empty())) return sw(0x6700);
    std::string fid = data.empty() ? "3F00" : toHex(data);
    if (fid == "3F00") found = p1 == 0x00 ? "3F00" : "";
    else for (auto& scope : {df, parentOf(df)})
      if (found.empty() && !scope.empty() && isFile(c, scope + "/" + fid)) found = scope + "/" + fid;
    if (!found.empty() && ((p1 == 0x01 && kind(c, found) != FDB_DF) || (p1 == 0x02 && kind(c, found) == FDB_DF))) found.clear();
  } else {
    return sw(0x6A86);
  }
  if (found.empty()) return sw(0x6A82);
  if (kind(c, found) == FDB_DF) { c.session["df"] = bytes(found); c.session.erase("ef"); }
  else { c.session["df"] = bytes(parentOf(found)); c.session["ef"] = bytes(found); }
  return (p2 & 0x0C) == 0x0C ? sw(0x9000) : withSW(fcp(c, found), 0x9000);
}

// The selected EF of a kind, or the status word that refuses it.
static unsigned short currentEF(StandInCard& c, unsigned char wanted, const char* access, std::string& ef) {
  if (!c.session.count("ef")) return 0x6986;  // no current EF
  ef = text(c.session["ef"]);
  if (kind(c, ef) != wanted) return 0x6981;  // command incompatible with the file structure
  if (!allowed(c, ef, access)) return 0x6982;
  return 0x9000;
}

// The parts of an APDU: header, data (Lc), Le (-1 when absent; 0 reads as 256).
struct Apdu {
  unsigned char cla, ins, p1, p2;
  ByteVector data;
  int le = -1;
};
static bool parse(const ByteVector& a, Apdu& out) {
  if (a.size() < 4) return false;
  out = {a[0], a[1], a[2], a[3], {}, -1};
  if (a.size() == 5) out.le = a[4] ? a[4] : 256;
  else if (a.size() > 5) {
    size_t lc = a[4];
    if (a.size() < 5 + lc || a.size() > 6 + lc) return false;
    out.data.assign(a.begin() + 5, a.begin() + 5 + lc);
    if (a.size() == 6 + lc) out.le = a[5 + lc] ? a[5 + lc] : 256;
  }
  return true;
}

// Finds the value of a BER-TLV tag (one byte) in a template's body.
static bool findTag(const ByteVector& body, unsigned char tag, ByteVector& value) {
  for (size_t i = 0; i + 1 < body.size();) {
    size_t n = body[i + 1];
    if (i + 2 + n > body.size()) return false;
    if (body[i] == tag) { value.assign(body.begin() + i + 2, body.begin() + i + 2 + n); return true; }
    i += 2 + n;
  }
  return false;
}

ByteVector transmit(StandInCard& c, const ByteVector& raw) {
  Apdu a;
  if (!parse(raw, a)) return sw(0x6700);
  if (a.cla & 0x80) return sw(0x6E00);  // proprietary classes: none on this card
  unsigned offset = (a.p1 & 0x7F) << 8 | a.p2;
  std::string ef, key = "key " + toHex({(unsigned char)(a.p2 & 0x1F)});
  if (!(a.p2 & 0x1F) && !c.keys.empty()) key = c.keys.begin()->first;  // no key reference: the card's default key, its first
  unsigned short status;
  switch (a.ins) {
    case 0xA4: return select(c, a.p1, a.p2, a.data);
    case 0xB0: {  // READ BINARY
      if ((status = currentEF(c, FDB_TRANSPARENT, "read", ef)) != 0x9000) return sw(status);
      ByteVector& d = c.memory[ef];
      if (offset > d.size()) return sw(0x6B00);
      size_t n = a.le < 0 ? d.size() - offset : std::min<size_t>(a.le, d.size() - offset);
      // Fewer bytes than Le asked for (Le 00 asks up to 256): end of file reached
      return withSW(ByteVector(d.begin() + offset, d.begin() + offset + n), a.le > 0 && a.le != 256 && n < (size_t)a.le ? 0x6282 : 0x9000);
    }
    case 0xD0: case 0xD6: {  // WRITE BINARY (logical OR with what is there), UPDATE BINARY
      if ((status = currentEF(c, FDB_TRANSPARENT, "write", ef)) != 0x9000) return sw(status);
      ByteVector& d = c.memory[ef];
      if (a.data.empty()) return sw(0x6700);
      if (offset + a.data.size() > d.size()) return sw(0x6A84);
      for (size_t i = 0; i < a.data.size(); ++i) d[offset + i] = a.ins == 0xD0 ? d[offset + i] | a.data[i] : a.data[i];
      return sw(0x9000);
    }
    case 0x0E: {  // ERASE BINARY: from the offset to the end
      if ((status = currentEF(c, FDB_TRANSPARENT, "write", ef)) != 0x9000) return sw(status);
      ByteVector& d = c.memory[ef];
      if (offset > d.size()) return sw(0x6B00);
      std::fill(d.begin() + offset, d.end(), 0);
      return sw(0x9000);
    }
    case 0xB2: {  // READ RECORD(S): P2 04 record P1, 05 records P1 to the last, 06 the last down to P1
      if ((status = currentEF(c, FDB_RECORDS, "read", ef)) != 0x9000) return sw(status);
      size_t count = recordCount(c, ef), mode = a.p2 & 0x07;
      if (a.p1 == 0 || a.p1 > count) return sw(0x6A83);
      if (mode < 4 || mode > 6) return sw(0x6A86);
      ByteVector out;
      for (size_t i = 0; i < count; ++i) {
        size_t n = mode == 6 ? count - i : a.p1 + i;
        if (n < a.p1 || n > count || (mode == 4 && n != a.p1)) continue;
        ByteVector& r = c.memory[ef + " #" + std::to_string(n)];
        out.insert(out.end(), r.begin(), r.end());
      }
      return withSW(out, 0x9000);
    }
    case 0xE2: {  // APPEND RECORD
      if ((status = currentEF(c, FDB_RECORDS, "write", ef)) != 0x9000) return sw(status);
      if (a.data.empty()) return sw(0x6700);
      c.memory[ef + " #" + std::to_string(recordCount(c, ef) + 1)] = a.data;
      return sw(0x9000);
    }
    case 0xCA: {  // GET DATA
      auto it = c.memory.find("do " + toHex({a.p1, a.p2}));
      if (it == c.memory.end()) return sw(0x6A88);
      ByteVector d = it->second;
      if (a.le > 0 && a.le != 256 && (size_t)a.le < d.size()) d.resize(a.le);
      return withSW(d, 0x9000);
    }
    case 0xCB: {  // GET DATA, odd: the data objects that a tag list (5C) names, as TLVs
      ByteVector tags;
      if (!findTag(a.data, 0x5C, tags)) return sw(0x6A80);
      ByteVector out;
      for (size_t i = 0; i < tags.size(); ++i) {
        ByteVector tag{tags[i]};
        if ((tags[i] & 0x1F) == 0x1F && i + 1 < tags.size()) tag.push_back(tags[++i]);
        auto it = c.memory.find("do " + toHex(tag.size() == 1 ? ByteVector{0, tag[0]} : tag));
        if (it == c.memory.end()) return sw(0x6A88);
        out.insert(out.end(), tag.begin(), tag.end());
        out.push_back(it->second.size());
        out.insert(out.end(), it->second.begin(), it->second.end());
      }
      return withSW(out, 0x9000);
    }
    case 0xDA:  // PUT DATA
      if (a.data.empty()) return sw(0x6700);
      c.memory["do " + toHex({a.p1, a.p2})] = a.data;
      return sw(0x9000);
    case 0x84: {  // GET CHALLENGE
      if (a.le <= 0) return sw(0x6700);
      c.session["challenge"] = randomBytes(a.le);
      return withSW(c.session["challenge"], 0x9000);
    }
    case 0x82: {  // EXTERNAL AUTHENTICATE: the last challenge enciphered with the referenced key
      if (!c.keys.count(key)) return sw(0x6A88);
      if (!c.session.count("challenge")) return sw(0x6985);
      ByteVector expected = encipherChallenge(c.keys[key], c.session["challenge"]);
      c.session.erase("challenge");
      if (a.data != expected) return sw(0x6300);
      c.authenticated.insert(key);
      return sw(0x9000);
    }
    case 0x88:  // INTERNAL AUTHENTICATE: the card enciphers the reader's challenge
      if (!c.keys.count(key)) return sw(0x6A88);
      if (a.data.empty()) return sw(0x6700);
      return withSW(encipherChallenge(c.keys[key], a.data), 0x9000);
    case 0x86: {  // GENERAL AUTHENTICATE: 7C {81 empty} asks a challenge, 7C {82 response} answers it
      ByteVector body, value;
      if (!c.keys.count(key)) return sw(0x6A88);
      if (!findTag(a.data, 0x7C, body)) return sw(0x6A80);
      if (findTag(body, 0x81, value) && value.empty()) {
        ByteVector challenge = c.session["challenge"] = randomBytes(8);
        ByteVector out{0x7C, 0x0A, 0x81, 0x08};
        out.insert(out.end(), challenge.begin(), challenge.end());
        return withSW(out, 0x9000);
      }
      if (!findTag(body, 0x82, value)) return sw(0x6A80);
      if (!c.session.count("challenge")) return sw(0x6985);
      bool ok = value == encipherChallenge(c.keys[key], c.session["challenge"]);
      c.session.erase("challenge");
      if (!ok) return sw(0x6300);
      c.authenticated.insert(key);
      return withSW({0x7C, 0x00}, 0x9000);
    }
    case 0xC0:  // GET RESPONSE: nothing is ever left to fetch on this card
      return sw(0x6985);
    case 0xEC: {  // REMOVE APPLICATION (ISO 7816-13): the DF of that name, and its files
      std::string df;
      for (auto& [path, value] : c.settings)
        if (isFile(c, path) && kind(c, path) == FDB_DF && c.settings[path + " name"] == a.data && !a.data.empty()) df = path;
      if (df.empty()) return sw(0x6A82);
      for (auto& m : {&c.settings, &c.memory})
        for (auto it = m->begin(); it != m->end();) it = it->first.rfind(df, 0) == 0 ? m->erase(it) : std::next(it);
      if (currentDF(c).rfind(df, 0) == 0) { c.session.erase("df"); c.session.erase("ef"); }
      return sw(0x9000);
    }
    default:
      return sw(0x6D00);
  }
}
}  // namespace iso7816

class CPS3Chip : public ISO7816Chip {
 public:
  NAMES(CPS3Chip, ISO7816Chip)
  explicit CPS3Chip(const std::string& type = "CPS3") : ISO7816Chip(type) {}
  std::string getGenericCardType() override { return "CPS3"; }
};
class SeosChip : public Chip {
 public:
  NAMES(SeosChip, Chip)
  SeosChip() : Chip("Seos") {}
};
// A plain ISO 7816 card: the MF with a transparent EF and a record EF, and one application.
CARD_TYPE(ISO7816, t.uidLength = 4; t.transmit = iso7816::transmit; t.chip = [] { return std::make_shared<ISO7816Chip>(); };
          t.init = [](StandInCard& c) {
            iso7816::addDF(c, "3F00");
            iso7816::addEF(c, "3F00/0001", ByteVector(64));
            iso7816::addRecordEF(c, "3F00/0002");
            iso7816::addDF(c, "3F00/5000", {0xA0, 0x00, 0x00, 0x00, 0x01, 0x01});
            iso7816::addEF(c, "3F00/5000/0101", ByteVector(32));
            ByteVector key(16);
            for (size_t i = 0; i < key.size(); ++i) key[i] = i;
            c.keys["key 01"] = key;  // two-key 3DES: 00 01 02 ... 0F
          })

// The CPS3 card: an ISO 7816 card with its health professional application and files (a stand-in
// application identifier, not a registered one).
const ByteVector cps3Application{0xA0, 0x00, 0x00, 0x00, 0x00, 'C', 'P', 'S', '3'};
CARD_TYPE(CPS3, t.uidLength = 4; t.transmit = iso7816::transmit; t.chip = [] { return std::make_shared<CPS3Chip>(); };
          t.init = [](StandInCard& c) {
            iso7816::addDF(c, "3F00");
            iso7816::addDF(c, "3F00/7F10", cps3Application);
            std::string holder = "CPS3 stand-in holder";
            holder.resize(128);
            iso7816::addEF(c, "3F00/7F10/0001", ByteVector(holder.begin(), holder.end()));
            iso7816::addRecordEF(c, "3F00/7F10/0002");
          })

// The Seos card: an ISO 7816 card with the Seos application (its AID) and a data file in it.
CARD_TYPE(Seos, t.uidLength = 8; t.transmit = iso7816::transmit; t.chip = [] { return std::make_shared<SeosChip>(); };
          t.init = [](StandInCard& c) {
            iso7816::addDF(c, "3F00");
            iso7816::addDF(c, "3F00/5F00", {0xA0, 0x00, 0x00, 0x04, 0x40, 0x00, 0x01, 0x01, 0x00, 0x01});
            std::string data = "Seos stand-in data";
            iso7816::addEF(c, "3F00/5F00/0101", ByteVector(data.begin(), data.end()));
          })

// ---- commands ----
ByteVector ISO7816APDUCommands::transmit(const ByteVector& apdu) {
  if (adapter) return adapter->sendCommand(apdu);
  ByteVector answer = card().transmit(apdu);
  ISO7816ResultChecker().CheckResult(answer.data(), answer.size());
  return answer;
}

ByteVector ISO7816APDUCommands::command(unsigned char ins, unsigned char p1, unsigned char p2, const ByteVector& data, int le) {
  if (data.size() > 255) throw std::invalid_argument("an APDU carries at most 255 bytes");
  if (le > 256) throw std::invalid_argument("an APDU expects at most 256 bytes");
  ByteVector apdu{0x00, ins, p1, p2};
  if (!data.empty()) { apdu.push_back(data.size()); apdu.insert(apdu.end(), data.begin(), data.end()); }
  if (le >= 0) apdu.push_back(le & 0xFF);
  ByteVector answer = transmit(apdu);
  answer.resize(answer.size() >= 2 ? answer.size() - 2 : 0);
  return answer;
}

static unsigned char hi(unsigned offset) {
  if (offset > 0x7FFF) throw std::out_of_range("an offset is at most 7FFF");
  return offset >> 8;
}
ByteVector ISO7816APDUCommands::readBinary(unsigned length, unsigned offset, unsigned short efid) {
  selectEF(efid);
  return command(0xB0, hi(offset), offset, {}, length);
}
void ISO7816APDUCommands::writeBinary(const ByteVector& data, unsigned offset, unsigned short efid) { selectEF(efid); command(0xD0, hi(offset), offset, data); }
void ISO7816APDUCommands::updateBinary(const ByteVector& data, unsigned offset, unsigned short efid) { selectEF(efid); command(0xD6, hi(offset), offset, data); }
void ISO7816APDUCommands::eraseBinary(unsigned offset, unsigned short efid) { selectEF(efid); command(0x0E, hi(offset), offset); }
ByteVector ISO7816APDUCommands::getData(unsigned short dataObject, unsigned length) { return command(0xCA, dataObject >> 8, dataObject, {}, length); }
ByteVector ISO7816APDUCommands::getDataList(const ByteVector& data, unsigned length, unsigned short efid) { return command(0xCB, efid >> 8, efid, data, length); }
void ISO7816APDUCommands::putData(const ByteVector& data, unsigned short dataObject) { command(0xDA, dataObject >> 8, dataObject, data); }
ByteVector ISO7816APDUCommands::getResponse(unsigned char maxlength) { return command(0xC0, 0, 0, {}, maxlength); }
void ISO7816APDUCommands::selectFile(unsigned char p1, unsigned char p2, const ByteVector& data) { command(0xA4, p1, p2, data); }
ByteVector ISO7816APDUCommands::readRecords(unsigned short fid, unsigned char startRecord, int mode) {
  selectEF(fid);
  return command(0xB2, startRecord, mode, {}, 0);
}
void ISO7816APDUCommands::appendRecord(const ByteVector& data, unsigned short fid) { selectEF(fid); command(0xE2, 0, 0, data); }
ByteVector ISO7816APDUCommands::getChallenge(unsigned length) { return command(0x84, 0, 0, {}, length); }
static unsigned char reference(bool globalReference, unsigned char keyno) { return (globalReference ? 0x00 : 0x80) | (keyno & 0x1F); }
ByteVector ISO7816APDUCommands::externalAuthenticate(unsigned char algorithm, bool globalReference, unsigned char keyno, const ByteVector& data, int le) {
  return command(0x82, algorithm, reference(globalReference, keyno), data, le);
}
ByteVector ISO7816APDUCommands::internalAuthenticate(unsigned char algorithm, bool globalReference, unsigned char keyno, const ByteVector& rpcd2, unsigned length) {
  return command(0x88, algorithm, reference(globalReference, keyno), rpcd2, length);
}
ByteVector ISO7816APDUCommands::generalAuthenticate(unsigned char algorithm, bool globalReference, unsigned char keyno, const ByteVector& dataField, unsigned char le) {
  return command(0x86, algorithm, reference(globalReference, keyno), dataField, le);
}
// The dynamic authentication template (7C) with an empty witness request (81), then with the response (82).
ByteVector ISO7816APDUCommands::generalAuthenticateChallenge(unsigned char algorithm, bool globalReference, unsigned char keyno) {
  return generalAuthenticate(algorithm, globalReference, keyno, {0x7C, 0x02, 0x81, 0x00}, 0);
}
ByteVector ISO7816APDUCommands::generalAuthenticateResponse(unsigned char algorithm, bool globalReference, unsigned char keyno, const ByteVector& data) {
  if (data.size() > 250) throw std::invalid_argument("the response is too long");
  ByteVector field = data;
  field.insert(field.begin(), {0x7C, (unsigned char)(data.size() + 2), 0x82, (unsigned char)data.size()});
  return generalAuthenticate(algorithm, globalReference, keyno, field, 0);
}
void ISO7816APDUCommands::removeApplication(const ByteVector& data, int p1) { command(0xEC, p1, 0, data); }
ByteVector ISO7816APDUCommands::applicationManagementRequest(const ByteVector& data, int p1, unsigned char p2) { return command(0x40, p1, p2, data, 0); }

std::shared_ptr<ISO7816Commands> ISO7816CommandsOwner::getISO7816Commands() {
  if (!iso) iso = std::make_shared<ISO7816ISO7816Commands>();
  iso->chip = chip;
  iso->adapter = adapter;
  return iso;
}

// The CPS3 commands: ISO 7816 commands of their own class.
class CPS3Commands : public ISO7816ISO7816Commands {
 public:
  NAMES(CPS3Commands, ISO7816ISO7816Commands)
};
// The Seos commands reach the card through ISO 7816 commands.
class SeosCommands : public ISO7816CommandsOwner {
 public:
  NAMES(SeosCommands, ISO7816CommandsOwner)
};
COMMANDS_FOR("ISO7816", "ISO7816", ISO7816ISO7816Commands)
COMMANDS_FOR("ISO7816", "CPS3", CPS3Commands)
COMMANDS_FOR("ISO7816", "Seos", SeosCommands)

// ---- chips ----
std::shared_ptr<ISO7816Commands> ISO7816Chip::getISO7816Commands() {
  if (auto owner = std::dynamic_pointer_cast<ISO7816CommandsOwner>(commands)) return owner->getISO7816Commands();
  return std::dynamic_pointer_cast<ISO7816Commands>(commands);
}
std::shared_ptr<ISO7816APDUCommands> ISO7816Chip::apduCommands() {
  auto c = std::dynamic_pointer_cast<ISO7816APDUCommands>(getISO7816Commands());
  if (!c) throw std::runtime_error("the " + getCardType() + " chip has no ISO 7816 commands");
  return c;
}

// The root node of an ISO 7816 card: its DFs and EFs, as the fresh card lays them out.
static std::shared_ptr<LocationNode> fileNodes(Chip& chip) {
  auto card = newStandInCard(chip.getCardType());
  auto root = std::make_shared<LocationNode>();
  root->name = chip.getCardType();
  std::map<std::string, std::shared_ptr<LocationNode>> nodes{{"3F00", root}};
  for (auto& [path, kind] : card->settings) {
    if (path.rfind("3F00/", 0) != 0 || path.find(' ') != std::string::npos) continue;  // files below the MF only
    auto parent = nodes[path.substr(0, path.rfind('/'))];
    size_t length = card->memory.count(path) ? card->memory[path].size() : 0;
    auto node = nodes[path] = parent->child(path.substr(path.rfind('/') + 1), length);
    node->parent = parent;
    node->hasProperties = kind[0] != FDB_DF;
  }
  return root;
}

// ---- the location and the storage service ----
void ISO7816Location::serialize(xmlNodePtr parent) {
  xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
  addChild(node, "DFName", toHex(dfname));
  addChild(node, "FileID", std::to_string(fileid));
}
void ISO7816Location::unSerialize(xmlNodePtr node) {
  dfname = fromHex(childText(node, "DFName"));
  fileid = childNumber(node, "FileID");
}
// A CPS3 location: a file of the CPS3 application, its holder data file unless its XML says another.
struct CPS3Location : ISO7816Location {
  NAMES(CPS3Location, ISO7816Location)
  CPS3Location() { dfname = cps3Application; fileid = 0x0001; cardType = "CPS3"; }
  std::string getDefaultXmlNodeName() override { return "CPS3Location"; }
};

// The ISO 7816 commands of a service's chip; refused when it is not an ISO 7816 chip.
static std::shared_ptr<ISO7816APDUCommands> apduCommandsOf(Chip& chip) {
  auto c = std::dynamic_pointer_cast<ISO7816Chip>(chip.shared_from_this());
  if (!c) throw std::runtime_error("the chip is not an ISO 7816 chip");
  return c->apduCommands();
}
std::shared_ptr<ISO7816APDUCommands> ISO7816StorageCardService::commands() { return apduCommandsOf(lockChip()); }
void ISO7816StorageCardService::selectFile(Location* location) {
  auto l = dynamic_cast<ISO7816Location*>(location);
  if (!l) throw std::invalid_argument("an ISO 7816 location is needed");
  if (!l->fileid) throw std::invalid_argument("the location names no file");
  auto c = commands();
  if (l->dfname.empty()) c->selectFile(0x00, 0x0C, {});
  else c->selectFile(0x04, 0x0C, l->dfname);
  c->selectEF(l->fileid);
}
void ISO7816StorageCardService::erase(Location* location, AccessInfo*) { selectFile(location); commands()->eraseBinary(0); }
void ISO7816StorageCardService::writeData(Location* location, AccessInfo*, AccessInfo*, const ByteVector& data, int) {
  selectFile(location);
  for (size_t done = 0; done < data.size(); done += 255)
    commands()->updateBinary(ByteVector(data.begin() + done, data.begin() + std::min(data.size(), done + 255)), done);
}
ByteVector ISO7816StorageCardService::readData(Location* location, AccessInfo*, size_t length, int) {
  selectFile(location);
  ByteVector out;
  while (out.size() < length) {
    ByteVector part = commands()->readBinary(std::min<size_t>(256, length - out.size()), out.size());
    if (part.empty()) break;
    out.insert(out.end(), part.begin(), part.end());
  }
  return out;
}
class CPS3StorageCardService : public ISO7816StorageCardService {
 public:
  NAMES(CPS3StorageCardService, ISO7816StorageCardService)
  using ISO7816StorageCardService::ISO7816StorageCardService;
};
REGISTER(cardServices, std::to_string(CST_STORAGE) + ":ISO7816", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<ISO7816StorageCardService>(c); })
REGISTER(cardServices, std::to_string(CST_STORAGE) + ":CPS3", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<CPS3StorageCardService>(c); })

// The challenge service of an ISO 7816 card: its GET CHALLENGE, and its INTERNAL AUTHENTICATE of a
// challenge with the key of a slot (without a slot, no key reference: the card's default key).
class ISO7816ChallengeCardService : public ChallengeCardService {
 public:
  NAMES(ISO7816ChallengeCardService, ChallengeCardService)
  using ChallengeCardService::ChallengeCardService;
  std::shared_ptr<ISO7816APDUCommands> commands() { return apduCommandsOf(lockChip()); }
  ByteVector getChallenge() override { return commands()->getChallenge(8); }
  ByteVector getResponse(const ByteVector& challenge, int slot) override {
    return commands()->internalAuthenticate(0, slot < 0, slot < 0 ? 0 : slot, challenge, challenge.size());
  }
};
REGISTER(cardServices, std::to_string(CST_CHALLENGE) + ":ISO7816", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<ISO7816ChallengeCardService>(c); })

// ---- exports ----
static Location* locationOrNull(void* p) { return p ? &obj<Location>(p) : nullptr; }
static ByteVector* result(const ByteVector& b) { return new ByteVector(b); }
static ByteVector noData;
static const ByteVector& bytesOr(void* p) { return p ? ref<ByteVector>(p) : noData; }

// The chip exports of an ISO 7816 chip class.
#define ISO7816_CHIP(C) \
  DELETE_SHARED(card, C) \
  API(card, char*, C##_getGenericCardType, (void* p), { return returnString(obj<C>(p).getGenericCardType()); }) \
  API(card, void*, C##_getRootLocationNode, (void* p), { return hold(fileNodes(obj<C>(p))); }) \
  API(card, void*, C##_getService, (void* p, int type), { return obj<C>(p).getService(type); })
ISO7816_CHIP(ISO7816Chip) UPCAST(card, ISO7816Chip, Chip)
API(card, void*, new_ISO7816Chip__SWIG_0, (const char* ct), { return hold(std::make_shared<ISO7816Chip>(str(ct))); })
API(card, void*, new_ISO7816Chip__SWIG_1, (), { return hold(std::make_shared<ISO7816Chip>("ISO7816")); })
API(card, void*, ISO7816Chip_createLocation, (void* p), {
  auto& c = obj<ISO7816Chip>(p);
  return &*c.locations.insert(c.locations.end(), std::make_shared<ISO7816Location>()); })
API(card, void*, ISO7816Chip_getISO7816Commands, (void* p), { return hold(obj<ISO7816Chip>(p).getISO7816Commands()); })

ISO7816_CHIP(CPS3Chip) UPCAST(card, CPS3Chip, ISO7816Chip)
API(card, void*, new_CPS3Chip__SWIG_0, (const char* ct), { return hold(std::make_shared<CPS3Chip>(str(ct))); })
API(card, void*, new_CPS3Chip__SWIG_1, (), { return hold(std::make_shared<CPS3Chip>()); })
API(card, void*, CPS3Chip_createLocation, (void* p), {
  auto& c = obj<CPS3Chip>(p);
  return &*c.locations.insert(c.locations.end(), std::make_shared<CPS3Location>()); })
API(card, void*, CPS3Chip_getCPS3Commands, (void* p), { return hold(std::dynamic_pointer_cast<CPS3Commands>(obj<CPS3Chip>(p).commands)); })
DELETE_SHARED(card, CPS3Commands) UPCAST(card, CPS3Commands, Commands)
API(card, void*, new_CPS3Commands__SWIG_0, (), { return hold(std::make_shared<CPS3Commands>()); })
API(card, void*, new_CPS3Commands__SWIG_1, (const char* ct), { auto c = std::make_shared<CPS3Commands>(); c->cmdType = str(ct); return hold(c); })

#define LOCATION(mod, L) \
  DELETE_SHARED(mod, L) UPCAST(mod, L, Location) NEW_SHARED(mod, L, new_##L) \
  API(mod, unsigned, L##_IsEqual, (void* p, void* o), { return o && obj<L>(p).isEqual(obj<Location>(o)); }) \
  API(mod, char*, L##_getCardType, (void* p), { return returnString(obj<L>(p).getCardType()); }) \
  API(mod, char*, L##_getDefaultXmlNodeName, (void* p), { return returnString(obj<L>(p).getDefaultXmlNodeName()); }) \
  API(mod, void, L##_serialize, (void* p, void* n), { obj<L>(p).serialize(static_cast<xmlNodePtr>(n)); }) \
  API(mod, void, L##_unSerialize, (void* p, void* n), { obj<L>(p).unSerialize(static_cast<xmlNodePtr>(n)); })
LOCATION(card, CPS3Location)

DELETE_SHARED(card, ISO7816StorageCardService) UPCAST(card, ISO7816StorageCardService, StorageCardService)
DELETE_SHARED(card, CPS3StorageCardService) UPCAST(card, CPS3StorageCardService, ISO7816StorageCardService)
API(card, void*, new_CPS3StorageCardService, (void* c), { return hold(std::make_shared<CPS3StorageCardService>(sp<Chip>(c))); })
API(card, char*, CPS3StorageCardService_getCSType, (void* p), { return returnString(obj<CPS3StorageCardService>(p).getCSType()); })
API(card, void*, CPS3StorageCardService_readData, (void* p, void* l, void* ai, unsigned length, int flags), {
  return result(obj<CPS3StorageCardService>(p).readData(locationOrNull(l), nullptr, length, flags)); })

DELETE_SHARED(card, SeosChip) UPCAST(card, SeosChip, Chip) NEW_SHARED(card, SeosChip, new_SeosChip)
API(card, char*, SeosChip_getGenericCardType, (void* p), { return returnString(obj<SeosChip>(p).getGenericCardType()); })
API(card, void*, SeosChip_getRootLocationNode, (void* p), { return hold(fileNodes(obj<SeosChip>(p))); })
API(card, void*, SeosChip_getService, (void* p, int type), { return obj<SeosChip>(p).getService(type); })
API(card, void*, SeosChip_getSeosCommands, (void* p), { return hold(std::dynamic_pointer_cast<SeosCommands>(obj<SeosChip>(p).commands)); })
DELETE_SHARED(card, SeosCommands) UPCAST(card, SeosCommands, Commands)
API(card, void*, new_SeosCommands__SWIG_0, (), { return hold(std::make_shared<SeosCommands>()); })
API(card, void*, new_SeosCommands__SWIG_1, (const char* ct), { auto c = std::make_shared<SeosCommands>(); c->cmdType = str(ct); return hold(c); })
API(card, void*, SeosCommands_getISO7816Commands, (void* p), { return hold(obj<SeosCommands>(p).getISO7816Commands()); })

// The ISO 7816 commands, under each name that a wrapper calls them by (X_member).
#define ISO7816_COMMANDS(mod, X, get) \
  API(mod, void*, X##_readBinary__SWIG_0, (void* p, unsigned n, unsigned o, unsigned short ef), { return result(get(p).readBinary(n, o, ef)); }) \
  API(mod, void*, X##_readBinary__SWIG_1, (void* p, unsigned n, unsigned o), { return result(get(p).readBinary(n, o)); }) \
  API(mod, void, X##_writeBinary__SWIG_0, (void* p, void* d, unsigned o, unsigned short ef), { get(p).writeBinary(ref<ByteVector>(d), o, ef); }) \
  API(mod, void, X##_writeBinary__SWIG_1, (void* p, void* d, unsigned o), { get(p).writeBinary(ref<ByteVector>(d), o); }) \
  API(mod, void, X##_updateBinary__SWIG_0, (void* p, void* d, unsigned o, unsigned short ef), { get(p).updateBinary(ref<ByteVector>(d), o, ef); }) \
  API(mod, void, X##_updateBinary__SWIG_1, (void* p, void* d, unsigned o), { get(p).updateBinary(ref<ByteVector>(d), o); }) \
  API(mod, void, X##_eraseBinary__SWIG_0, (void* p, unsigned o, unsigned short ef), { get(p).eraseBinary(o, ef); }) \
  API(mod, void, X##_eraseBinary__SWIG_1, (void* p, unsigned o), { get(p).eraseBinary(o); }) \
  API(mod, void*, X##_getData, (void* p, unsigned short d, unsigned n), { return result(get(p).getData(d, n)); }) \
  API(mod, void*, X##_getDataList__SWIG_0, (void* p, void* d, unsigned n, unsigned short ef), { return result(get(p).getDataList(ref<ByteVector>(d), n, ef)); }) \
  API(mod, void*, X##_getDataList__SWIG_1, (void* p, void* d, unsigned n), { return result(get(p).getDataList(ref<ByteVector>(d), n)); }) \
  API(mod, void, X##_putData, (void* p, void* d, unsigned short o), { get(p).putData(ref<ByteVector>(d), o); }) \
  API(mod, void*, X##_getResponse__SWIG_0, (void* p, unsigned char n), { return result(get(p).getResponse(n)); }) \
  API(mod, void*, X##_getResponse__SWIG_1, (void* p), { return result(get(p).getResponse()); }) \
  API(mod, void, X##_selectFile, (void* p, unsigned char p1, unsigned char p2, void* d), { get(p).selectFile(p1, p2, bytesOr(d)); }) \
  API(mod, void*, X##_readRecords__SWIG_0, (void* p, unsigned short f, unsigned char s, int m), { return result(get(p).readRecords(f, s, m)); }) \
  API(mod, void*, X##_readRecords__SWIG_1, (void* p, unsigned short f, unsigned char s), { return result(get(p).readRecords(f, s)); }) \
  API(mod, void*, X##_readRecords__SWIG_2, (void* p, unsigned short f), { return result(get(p).readRecords(f)); }) \
  API(mod, void*, X##_readRecords__SWIG_3, (void* p), { return result(get(p).readRecords()); }) \
  API(mod, void, X##_appendrecord__SWIG_0, (void* p, void* d, unsigned short f), { get(p).appendRecord(ref<ByteVector>(d), f); }) \
  API(mod, void, X##_appendrecord__SWIG_1, (void* p, void* d), { get(p).appendRecord(ref<ByteVector>(d)); }) \
  API(mod, void, X##_appendrecord__SWIG_2, (void* p), { get(p).appendRecord(); }) \
  API(mod, void*, X##_getChallenge__SWIG_0, (void* p, unsigned n), { return result(get(p).getChallenge(n)); }) \
  API(mod, void*, X##_getChallenge__SWIG_1, (void* p), { return result(get(p).getChallenge()); }) \
  API(mod, void, X##_externalAuthenticate__SWIG_0, (void* p, unsigned char a, unsigned g, unsigned char k, void* d), { get(p).externalAuthenticate(a, g, k, ref<ByteVector>(d)); }) \
  API(mod, void, X##_externalAuthenticate__SWIG_1, (void* p, unsigned char a, unsigned g, unsigned char k), { get(p).externalAuthenticate(a, g, k); }) \
  API(mod, void, X##_externalAuthenticate__SWIG_2, (void* p, unsigned char a, unsigned g), { get(p).externalAuthenticate(a, g); }) \
  API(mod, void, X##_externalAuthenticate__SWIG_3, (void* p, unsigned char a), { get(p).externalAuthenticate(a); }) \
  API(mod, void, X##_externalAuthenticate__SWIG_4, (void* p), { get(p).externalAuthenticate(); }) \
  API(mod, void*, X##_externalAuthenticate__SWIG_5, (void* p, unsigned char a, unsigned g, unsigned char k, void* d, unsigned char le), { \
    return result(get(p).externalAuthenticate(a, g, k, ref<ByteVector>(d), le)); }) \
  API(mod, void*, X##_internalAuthenticate__SWIG_0, (void* p, unsigned char a, unsigned g, unsigned char k, void* d, unsigned n), { \
    return result(get(p).internalAuthenticate(a, g, k, ref<ByteVector>(d), n)); }) \
  API(mod, void*, X##_internalAuthenticate__SWIG_1, (void* p, unsigned char a, unsigned g, unsigned char k, void* d), { return result(get(p).internalAuthenticate(a, g, k, ref<ByteVector>(d))); }) \
  API(mod, void*, X##_internalAuthenticate__SWIG_2, (void* p, unsigned char a, unsigned g, unsigned char k), { return result(get(p).internalAuthenticate(a, g, k)); }) \
  API(mod, void*, X##_internalAuthenticate__SWIG_3, (void* p, unsigned char a, unsigned g), { return result(get(p).internalAuthenticate(a, g)); }) \
  API(mod, void*, X##_internalAuthenticate__SWIG_4, (void* p, unsigned char a), { return result(get(p).internalAuthenticate(a)); }) \
  API(mod, void*, X##_internalAuthenticate__SWIG_5, (void* p), { return result(get(p).internalAuthenticate()); }) \
  API(mod, void*, X##_generalAuthenticate, (void* p, unsigned char a, unsigned g, unsigned char k, void* d, unsigned char le), { \
    return result(get(p).generalAuthenticate(a, g, k, ref<ByteVector>(d), le)); }) \
  API(mod, void*, X##_generalAuthenticate_challenge, (void* p, unsigned char a, unsigned g, unsigned char k), { return result(get(p).generalAuthenticateChallenge(a, g, k)); }) \
  API(mod, void*, X##_generalAuthenticate_response, (void* p, unsigned char a, unsigned g, unsigned char k, void* d), { \
    return result(get(p).generalAuthenticateResponse(a, g, k, ref<ByteVector>(d))); }) \
  API(mod, void, X##_removeApplication__SWIG_0, (void* p, void* d, int p1), { get(p).removeApplication(ref<ByteVector>(d), p1); }) \
  API(mod, void, X##_removeApplication__SWIG_1, (void* p, void* d), { get(p).removeApplication(ref<ByteVector>(d)); }) \
  API(mod, void*, X##_applicationManagementRequest__SWIG_0, (void* p, void* d, int p1, unsigned char p2), { return result(get(p).applicationManagementRequest(ref<ByteVector>(d), p1, p2)); }) \
  API(mod, void*, X##_applicationManagementRequest__SWIG_1, (void* p, void* d, int p1), { return result(get(p).applicationManagementRequest(ref<ByteVector>(d), p1)); }) \
  API(mod, void*, X##_applicationManagementRequest__SWIG_2, (void* p, void* d), { return result(get(p).applicationManagementRequest(ref<ByteVector>(d))); })
// The base class's exports reach the commands of whatever class implements them.
static ISO7816APDUCommands& apdu(void* p) {
  auto c = dynamic_cast<ISO7816APDUCommands*>(&obj<ISO7816Commands>(p));
  if (!c) throw std::runtime_error("these commands do not send ISO 7816 commands");
  return *c;
}
#define ISO7816ISO7816(p) obj<ISO7816ISO7816Commands>(p)
ISO7816_COMMANDS(card, ISO7816Commands, apdu)
ISO7816_COMMANDS(reader, ISO7816ISO7816Commands, ISO7816ISO7816)
DELETE_SHARED(reader, ISO7816ISO7816Commands) UPCAST(reader, ISO7816ISO7816Commands, ISO7816Commands)
API(reader, void*, ISO7816ISO7816Commands_getISO7816ReaderCardAdapter, (void* p), { return hold(std::dynamic_pointer_cast<ISO7816ReaderCardAdapter>(obj<ISO7816ISO7816Commands>(p).adapter)); })
