// Stand-in of the native library: the stand-in DESFire EV1 card. It answers DESFire native
// commands wrapped in ISO 7816 APDUs (90 INS 00 00 Lc data 00, answered data 91 status), and the
// ISO 7816-4 SELECT, READ BINARY and UPDATE BINARY on its files, on the
// shared card model: its PICC and applications (key settings, keys with versions, ISO FID and DF
// name), its files (standard and backup data, value, linear and cyclic record; communication mode
// and access rights) and the session of the last authentication, with the card's rules.
#include <algorithm>
#include <cstdio>
#include "desfire.hpp"

using namespace desfire;

namespace {
// DESFire status codes.
enum : unsigned char {
  OK = 0x00, NO_CHANGES = 0x0C, OUT_OF_EEPROM = 0x0E, ILLEGAL_COMMAND = 0x1C, INTEGRITY_ERROR = 0x1E, NO_SUCH_KEY = 0x40,
  LENGTH_ERROR = 0x7E, PERMISSION_DENIED = 0x9D, PARAMETER_ERROR = 0x9E, APPLICATION_NOT_FOUND = 0xA0, AUTHENTICATION_ERROR = 0xAE,
  MORE = 0xAF, BOUNDARY_ERROR = 0xBE, COMMAND_ABORTED = 0xCA, DUPLICATE_ERROR = 0xDE, FILE_NOT_FOUND = 0xF0
};
struct Refusal { unsigned char status; };
[[noreturn]] void refuse(unsigned char status) { throw Refusal{status}; }
void need(bool condition, unsigned char status) { if (!condition) refuse(status); }

enum FileType { STD = 0, BACKUP = 1, VALUE = 2, LINEAR = 3, CYCLIC = 4 };
const size_t CAPACITY = 8192;  // an 8 KB EV1

std::string hex(unsigned v, int digits) { char b[16]; snprintf(b, sizeof b, "%0*X", digits, v); return b; }
std::string appAddr(unsigned aid) { return "app " + hex(aid, 6); }
std::string keyAddr(unsigned aid, unsigned no) { return appAddr(aid) + " key " + hex(no, 2); }
std::string fileAddr(unsigned aid, unsigned no) { return appAddr(aid) + " file " + hex(no, 2); }

// A file's settings: type, communication, access rights (read, write, read-write, change), and its parameters.
struct File {
  int type = STD, comm = PLAIN;
  int read = 0xE, write = 0xE, readWrite = 0xE, change = 0xE;
  uint32_t size = 0, recordSize = 0, maxRecords = 0;
  int32_t lower = 0, upper = 0, limit = 0;
  bool limitedCredit = false;
  ByteVector encode() const {
    ByteVector b{(unsigned char)type, (unsigned char)comm, (unsigned char)(readWrite << 4 | change), (unsigned char)(read << 4 | write)};
    if (type == VALUE) return cat(cat(cat(cat(b, le(lower, 4)), le(upper, 4)), le(limit, 4)), {(unsigned char)limitedCredit});
    if (type == LINEAR || type == CYCLIC) return cat(cat(b, le(recordSize, 3)), le(maxRecords, 3));
    return cat(b, le(size, 3));
  }
  static File decode(const ByteVector& b) {
    File f;
    f.type = b[0]; f.comm = b[1];
    f.readWrite = b[2] >> 4; f.change = b[2] & 0xF; f.read = b[3] >> 4; f.write = b[3] & 0xF;
    if (f.type == VALUE) { f.lower = fromLe(b, 4, 4); f.upper = fromLe(b, 8, 4); f.limit = fromLe(b, 12, 4); f.limitedCredit = b[16]; }
    else if (f.type == LINEAR || f.type == CYCLIC) { f.recordSize = fromLe(b, 4, 3); f.maxRecords = fromLe(b, 7, 3); }
    else f.size = fromLe(b, 4, 3);
    return f;
  }
  size_t allocated() const {
    size_t n = type == VALUE ? 4 : (type == LINEAR || type == CYCLIC) ? size_t(recordSize) * maxRecords : size;
    return (n + 31) / 32 * 32;
  }
};

// The card, one command at a time: its state lives in the StandInCard, its session in card.session.
struct DESFireCard {
  StandInCard& c;
  Session s;
  unsigned aid = 0;
  unsigned char ins = 0;
  std::vector<size_t> frameSizes;  // a long answer's frames (the last one takes the rest, with its MAC)

  explicit DESFireCard(StandInCard& card) : c(card) {
    if (c.session.count("aid")) aid = fromLe(c.session["aid"], 0, 3);
    if (c.session.count("meta")) {
      auto& m = c.session["meta"];
      s.active = m[0]; s.method = Method(m[1]); s.keyType = m[2]; s.keyNo = m[3];
      s.key = c.session["key"]; s.iv = c.session["iv"];
    }
  }
  void save() {
    c.session["aid"] = le(aid, 3);
    c.session["meta"] = {(unsigned char)s.active, (unsigned char)s.method, (unsigned char)s.keyType, s.keyNo};
    c.session["key"] = s.key; c.session["iv"] = s.iv;
  }
  void resetAuth() { s = {}; c.session.erase("rndB"); c.session.erase("authIV"); c.session.erase("auth"); }

  // ---- applications and keys ----
  bool appExists(unsigned a) { return c.settings.count(appAddr(a)) != 0; }
  ByteVector& app(unsigned a) { need(appExists(a), APPLICATION_NOT_FOUND); return c.settings[appAddr(a)]; }
  int keySettings() { return app(aid)[0]; }
  int nbKeys(unsigned a) { return app(a)[1]; }
  int keyType(unsigned a) { return app(a)[2]; }
  bool authedWith(int keyNo) { return s.active && s.keyNo == keyNo; }
  bool masterAuthed() { return authedWith(0); }
  void makeApp(unsigned a, unsigned char ks, unsigned char nk, int type, bool isoFid, uint16_t fid, const ByteVector& dfName) {
    c.settings[appAddr(a)] = {ks, nk, (unsigned char)type, (unsigned char)isoFid, (unsigned char)(fid >> 8), (unsigned char)fid};
    if (!dfName.empty()) c.settings[appAddr(a) + " dfname"] = dfName;
    for (unsigned k = 0; k < nk; ++k) { c.keys[keyAddr(a, k)] = ByteVector(keyLength(type)); c.settings[keyAddr(a, k) + " version"] = {0}; }
  }
  void removePrefix(const std::string& prefix) {
    for (auto* m : {&c.memory, &c.keys, &c.settings})
      for (auto it = m->lower_bound(prefix); it != m->end() && it->first.compare(0, prefix.size(), prefix) == 0;) it = m->erase(it);
  }
  std::vector<unsigned> apps() {
    std::vector<unsigned> r;
    for (auto& [k, v] : c.settings)
      if (k.size() == 10 && k.compare(0, 4, "app ") == 0 && k != appAddr(0)) r.push_back(std::stoul(k.substr(4), nullptr, 16));
    return r;
  }
  // Listing, and creating or deleting, need the master key unless the key settings free them.
  void needListing() { need((keySettings() & 0x02) || masterAuthed(), AUTHENTICATION_ERROR); }
  void needCreateDelete() { need((keySettings() & 0x04) || masterAuthed(), AUTHENTICATION_ERROR); }

  // ---- files ----
  bool fileExists(int no) { return c.settings.count(fileAddr(aid, no)) != 0; }
  File file(int no) { need(fileExists(no), FILE_NOT_FOUND); return File::decode(c.settings[fileAddr(aid, no)]); }
  std::vector<int> files() {
    std::vector<int> r;
    for (int n = 0; n < 32; ++n) if (fileExists(n)) r.push_back(n);
    return r;
  }
  size_t freeMemory() {
    size_t used = 0;
    for (auto& [k, v] : c.settings)
      if (k.size() == 18 && k.find(" file ") == 10) used += File::decode(v).allocated();
    return used > CAPACITY ? 0 : CAPACITY - used;
  }
  // The communication of a file access: plain when one of the rights that allow it is free,
  // else the file's mode, with one of those keys authenticated.
  int access(const File& f, std::initializer_list<int> rights) {
    for (int r : rights) if (r == 0xE) return PLAIN;
    for (int r : rights) if (r != 0xF && authedWith(r)) return f.comm;
    bool anyKey = false;
    for (int r : rights) anyKey = anyKey || r != 0xF;
    refuse(anyKey && !s.active ? AUTHENTICATION_ERROR : PERMISSION_DENIED);
  }
  std::string current(int no) { return fileAddr(aid, no); }
  std::string pending(int no) { return fileAddr(aid, no) + " pending"; }
  // Backup, value and record files change in a transaction: reads see the last committed state.
  ByteVector& working(int no) {
    if (!c.memory.count(pending(no))) c.memory[pending(no)] = c.memory[current(no)];
    return c.memory[pending(no)];
  }

  // ---- secure messaging, card side ----
  bool ev1() { return s.active && s.method == ISO; }
  ByteVector plainIn(const ByteVector& data) { if (ev1()) s.mac(cat({ins}, data)); return data; }
  // The command's data after its header, by the communication mode: its MAC checked or deciphered.
  ByteVector in(const ByteVector& header, const ByteVector& rest, int comm, size_t length) {
    if (comm == ENCIPHERED) {
      try { return s.decipher(rest, length, cat({ins}, header), {}, true); } catch (std::exception&) { refuse(INTEGRITY_ERROR); }
    }
    if (comm == MACED) {
      size_t n = s.macSize();
      need(rest.size() >= n, LENGTH_ERROR);
      ByteVector data = part(rest, 0, rest.size() - n);
      need(s.mac(s.method == LEGACY ? data : cat(cat({ins}, header), data)) == part(rest, rest.size() - n, n), INTEGRITY_ERROR);
      return data;
    }
    plainIn(cat(header, rest));
    return rest;
  }
  ByteVector out(const ByteVector& data, int comm) {
    if (comm == ENCIPHERED) return s.encipher(data, {}, {0x00}, true);
    if (ev1()) return cat(data, s.mac(cat(data, {0x00})));
    if (comm == MACED && s.active) return cat(data, s.mac(data));
    return data;
  }

  // ---- the commands ----
  std::pair<ByteVector, unsigned char> run(const ByteVector& d);
  ByteVector authenticate(Method method, const ByteVector& d);
  ByteVector authenticateEnd(const ByteVector& token);
  ByteVector createApplication(const ByteVector& d);
  ByteVector changeKey(const ByteVector& d);
  ByteVector createFile(const ByteVector& d);
  ByteVector readData(const ByteVector& d);
  ByteVector writeData(const ByteVector& d);
  ByteVector valueOp(const ByteVector& d);
  ByteVector writeRecord(const ByteVector& d);
  ByteVector readRecords(const ByteVector& d);
  void commit(bool apply);
};

ByteVector DESFireCard::authenticate(Method method, const ByteVector& d) {
  resetAuth();
  need(d.size() == 1, LENGTH_ERROR);
  int type = keyType(aid);
  need(method == LEGACY ? type == KT_DES : ins == 0xAA ? type == KT_AES : type != KT_AES, AUTHENTICATION_ERROR);
  need(d[0] < nbKeys(aid), NO_SUCH_KEY);
  size_t n = type == KT_DES ? 8 : 16;
  ByteVector rndB = randomBytes(n);
  ByteVector key = c.keys[keyAddr(aid, d[0])];
  ByteVector enc = cbc(true, type, key, rndB);
  c.session["rndB"] = rndB;
  c.session["authIV"] = part(enc, enc.size() - blockSize(type), blockSize(type));
  c.session["auth"] = {(unsigned char)method, (unsigned char)type, d[0]};
  return enc;
}

ByteVector DESFireCard::authenticateEnd(const ByteVector& token) {
  need(c.session.count("auth") != 0, ILLEGAL_COMMAND);
  ByteVector auth = c.session["auth"], rndB = c.session["rndB"], iv = c.session["authIV"];
  resetAuth();
  Method method = Method(auth[0]);
  int type = auth[1];
  ByteVector key = c.keys[keyAddr(aid, auth[2])];
  need(token.size() == 2 * rndB.size(), LENGTH_ERROR);
  Session legacy;
  legacy.key = key;
  ByteVector plain = method == LEGACY ? legacy.rawDecipher(token, true) : cbc(false, type, key, token, iv);
  ByteVector rndA = part(plain, 0, rndB.size());
  need(part(plain, rndB.size(), rndB.size()) == rotl(rndB), AUTHENTICATION_ERROR);
  ByteVector answer = cbc(true, type, key, rotl(rndA), method == LEGACY ? ByteVector() : part(token, token.size() - blockSize(type), blockSize(type)));
  s.active = true; s.method = method; s.keyType = type; s.keyNo = auth[2];
  s.key = sessionKey(type, key, rndA, rndB);
  s.iv = ByteVector(blockSize(type));
  return answer;
}

ByteVector DESFireCard::createApplication(const ByteVector& d) {
  need(aid == 0, PERMISSION_DENIED);
  plainIn(d);
  need(d.size() >= 5, LENGTH_ERROR);
  needCreateDelete();
  unsigned a = fromLe(d, 0, 3);
  need(a != 0 && !appExists(a), DUPLICATE_ERROR);
  unsigned char ks = d[3], nk = d[4] & 0x0F;
  int type = d[4] & 0xC0;
  bool isoFid = d[4] & 0x20;
  need(nk >= 1 && nk <= 14 && type != 0xC0, PARAMETER_ERROR);
  need(apps().size() < 28, COMMAND_ABORTED);
  uint16_t fid = 0;
  ByteVector name;
  if (isoFid) {
    need(d.size() >= 7 && d.size() <= 7 + 16, LENGTH_ERROR);
    fid = fromLe(d, 5, 2);
    name = part(d, 7, d.size() - 7);
  } else need(d.size() == 5, LENGTH_ERROR);
  makeApp(a, ks, nk, type, isoFid, fid, name);
  return {};
}

ByteVector DESFireCard::changeKey(const ByteVector& d) {
  need(d.size() >= 2 && s.active, AUTHENTICATION_ERROR);
  unsigned char keyNoByte = d[0], no = d[0] & 0x0F;
  int type = aid == 0 ? (d[0] & 0xC0) : keyType(aid);
  need(aid == 0 ? no == 0 : no < nbKeys(aid), NO_SUCH_KEY);
  int ks = keySettings(), changeRight = ks >> 4;
  if (no == 0 || aid == 0) need((ks & 0x01) && masterAuthed(), PERMISSION_DENIED);
  else if (changeRight == 0xF) refuse(PERMISSION_DENIED);
  else need(authedWith(changeRight == 0xE ? no : changeRight), PERMISSION_DENIED);
  bool same = s.keyNo == no;
  ByteVector plain;
  try { plain = s.rawDecipher(part(d, 1, d.size() - 1), true); } catch (std::exception&) { refuse(INTEGRITY_ERROR); }
  size_t kl = keyLength(type) + (type == KT_AES ? 1 : 0);
  size_t crcLen = s.method == LEGACY ? 2 : 4;
  need(plain.size() >= kl + crcLen * (same ? 1 : 2), LENGTH_ERROR);
  ByteVector k = part(plain, 0, kl);
  bool ok = s.method == LEGACY ? fromLe(plain, kl, 2) == crc16(k) : fromLe(plain, kl, 4) == crc32(cat({0xC4, keyNoByte}, k));
  ByteVector oldKey = c.keys[keyAddr(aid, no)];
  ByteVector newKey = part(k, 0, keyLength(type));
  if (!same) {
    for (size_t i = 0; i < newKey.size() && i < oldKey.size(); ++i) newKey[i] ^= oldKey[i];
    ok = ok && fromLe(plain, kl + crcLen, crcLen) == (s.method == LEGACY ? crc16(newKey) : crc32(newKey));
  }
  need(ok, INTEGRITY_ERROR);
  if (aid == 0 && type != keyType(0)) app(0)[2] = type;
  c.keys[keyAddr(aid, no)] = newKey;
  unsigned char version = 0;
  if (type == KT_AES) version = k.back();
  else for (int i = 0; i < 8; ++i) version |= (newKey[i] & 1) << (7 - i);
  c.settings[keyAddr(aid, no) + " version"] = {version};
  if (same) { resetAuth(); return {}; }
  return out({}, PLAIN);
}

ByteVector DESFireCard::createFile(const ByteVector& d) {
  need(!d.empty(), LENGTH_ERROR);
  need(aid != 0, PERMISSION_DENIED);
  plainIn(d);
  needCreateDelete();
  int no = d[0];
  need(no < 32, PARAMETER_ERROR);
  need(!fileExists(no), DUPLICATE_ERROR);
  bool isoFid = app(aid)[3] && ins != 0xCC;
  size_t pos = 1 + (isoFid ? 2 : 0);
  static const std::map<unsigned char, size_t> lengths = {{0xCD, 6}, {0xCB, 6}, {0xCC, 16}, {0xC1, 9}, {0xC0, 9}};
  need(d.size() == pos + lengths.at(ins), LENGTH_ERROR);
  File f;
  f.type = ins == 0xCD ? STD : ins == 0xCB ? BACKUP : ins == 0xCC ? VALUE : ins == 0xC1 ? LINEAR : CYCLIC;
  f.comm = d[pos];
  need(f.comm == PLAIN || f.comm == MACED || f.comm == ENCIPHERED, PARAMETER_ERROR);
  f.readWrite = d[pos + 1] >> 4; f.change = d[pos + 1] & 0xF; f.read = d[pos + 2] >> 4; f.write = d[pos + 2] & 0xF;
  pos += 3;
  ByteVector initial;
  if (f.type == VALUE) {
    f.lower = fromLe(d, pos, 4); f.upper = fromLe(d, pos + 4, 4);
    int32_t value = fromLe(d, pos + 8, 4);
    f.limitedCredit = d[pos + 12] & 1;
    need(f.lower <= f.upper && value >= f.lower && value <= f.upper, BOUNDARY_ERROR);
    initial = le(value, 4);
  } else if (f.type == LINEAR || f.type == CYCLIC) {
    f.recordSize = fromLe(d, pos, 3); f.maxRecords = fromLe(d, pos + 3, 3);
    need(f.recordSize > 0 && f.maxRecords >= (f.type == CYCLIC ? 2u : 1u), PARAMETER_ERROR);
  } else {
    f.size = fromLe(d, pos, 3);
    initial = ByteVector(f.size);
  }
  need(f.allocated() <= freeMemory(), OUT_OF_EEPROM);
  c.settings[fileAddr(aid, no)] = f.encode();
  if (isoFid) c.settings[fileAddr(aid, no) + " fid"] = {d[2], d[1]};
  c.memory[current(no)] = initial;
  return out({}, PLAIN);
}

ByteVector DESFireCard::readData(const ByteVector& d) {
  need(d.size() == 7, LENGTH_ERROR);
  File f = file(d[0]);
  need(f.type == STD || f.type == BACKUP, PERMISSION_DENIED);
  int comm = access(f, {f.read, f.readWrite});
  plainIn(d);
  uint32_t offset = fromLe(d, 1, 3), length = fromLe(d, 4, 3);
  ByteVector& data = c.memory[current(d[0])];
  if (length == 0) { need(offset <= data.size(), BOUNDARY_ERROR); length = data.size() - offset; }
  need(uint64_t(offset) + length <= data.size(), BOUNDARY_ERROR);
  return out(part(data, offset, length), comm);
}

ByteVector DESFireCard::writeData(const ByteVector& d) {
  need(d.size() >= 7, LENGTH_ERROR);
  File f = file(d[0]);
  need(f.type == STD || f.type == BACKUP, PERMISSION_DENIED);
  int comm = access(f, {f.write, f.readWrite});
  uint32_t offset = fromLe(d, 1, 3), length = fromLe(d, 4, 3);
  ByteVector data = in(part(d, 0, 7), part(d, 7, d.size() - 7), comm, length);
  need(data.size() == length, LENGTH_ERROR);
  need(uint64_t(offset) + length <= f.size, BOUNDARY_ERROR);
  ByteVector& target = f.type == BACKUP ? working(d[0]) : c.memory[current(d[0])];
  std::copy(data.begin(), data.end(), target.begin() + offset);
  return out({}, PLAIN);
}

// GetValue, Credit, Debit and LimitedCredit.
ByteVector DESFireCard::valueOp(const ByteVector& d) {
  need(!d.empty(), LENGTH_ERROR);
  File f = file(d[0]);
  need(f.type == VALUE, PERMISSION_DENIED);
  if (ins == 0x6C) {
    int comm = access(f, {f.read, f.write, f.readWrite});
    plainIn(d);
    return out(c.memory[current(d[0])], comm);
  }
  int comm = ins == 0x0C ? access(f, {f.readWrite}) : ins == 0xDC ? access(f, {f.read, f.write, f.readWrite}) : access(f, {f.write, f.readWrite});
  int32_t amount = fromLe(in({d[0]}, part(d, 1, d.size() - 1), comm, 4), 0, 4);
  need(amount >= 0, PARAMETER_ERROR);
  ByteVector& value = working(d[0]);
  int64_t v = int32_t(fromLe(value, 0, 4));
  if (ins == 0x0C) v += amount;
  else if (ins == 0xDC) v -= amount;
  else {
    need(f.limitedCredit && amount <= f.limit, BOUNDARY_ERROR);
    v += amount;
    f.limit -= amount;
    c.settings[fileAddr(aid, d[0])] = f.encode();
  }
  need(v >= f.lower && v <= f.upper, BOUNDARY_ERROR);
  value = le(uint32_t(v), 4);
  return out({}, PLAIN);
}

// A record written in a transaction is a new record; a full cyclic file drops its oldest one.
ByteVector DESFireCard::writeRecord(const ByteVector& d) {
  need(d.size() >= 7, LENGTH_ERROR);
  File f = file(d[0]);
  need(f.type == LINEAR || f.type == CYCLIC, PERMISSION_DENIED);
  int comm = access(f, {f.write, f.readWrite});
  uint32_t offset = fromLe(d, 1, 3), length = fromLe(d, 4, 3);
  ByteVector data = in(part(d, 0, 7), part(d, 7, d.size() - 7), comm, length);
  need(data.size() == length && length > 0 && uint64_t(offset) + length <= f.recordSize, BOUNDARY_ERROR);
  bool open = c.settings.count(pending(d[0]) + " open") != 0;
  ByteVector& records = working(d[0]);
  if (!open) {
    size_t count = records.size() / f.recordSize;
    if (count >= f.maxRecords) {
      need(f.type == CYCLIC, BOUNDARY_ERROR);
      records.erase(records.begin(), records.begin() + f.recordSize);
    }
    records.resize(records.size() + f.recordSize);
    c.settings[pending(d[0]) + " open"] = {};
  }
  std::copy(data.begin(), data.end(), records.end() - f.recordSize + offset);
  return out({}, PLAIN);
}

// Records counted back from the newest (offset 0), answered oldest first.
ByteVector DESFireCard::readRecords(const ByteVector& d) {
  need(d.size() == 7, LENGTH_ERROR);
  File f = file(d[0]);
  need(f.type == LINEAR || f.type == CYCLIC, PERMISSION_DENIED);
  int comm = access(f, {f.read, f.readWrite});
  plainIn(d);
  uint32_t offset = fromLe(d, 1, 3), count = fromLe(d, 4, 3);
  ByteVector& records = c.memory[current(d[0])];
  uint32_t total = records.size() / f.recordSize;
  need(offset < total, BOUNDARY_ERROR);
  if (count == 0) count = total - offset;
  need(uint64_t(offset) + count <= total, BOUNDARY_ERROR);
  return out(part(records, size_t(total - offset - count) * f.recordSize, size_t(count) * f.recordSize), comm);
}

void DESFireCard::commit(bool apply) {
  for (int no : files()) {
    if (!c.memory.count(pending(no))) continue;
    if (apply) {
      File f = file(no);
      if (f.type == VALUE && int32_t(fromLe(c.memory[pending(no)], 0, 4)) < int32_t(fromLe(c.memory[current(no)], 0, 4))) {
        f.limit = int32_t(fromLe(c.memory[current(no)], 0, 4)) - int32_t(fromLe(c.memory[pending(no)], 0, 4));
        c.settings[fileAddr(aid, no)] = f.encode();
      }
      c.memory[current(no)] = c.memory[pending(no)];
    }
    c.memory.erase(pending(no));
    c.settings.erase(pending(no) + " open");
  }
}

std::pair<ByteVector, unsigned char> DESFireCard::run(const ByteVector& d) {
  switch (ins) {
    case 0x0A: return {authenticate(LEGACY, d), MORE};
    case 0x1A: case 0xAA: return {authenticate(ISO, d), MORE};
    case 0xAF: {
      if (c.session.count("auth")) return {authenticateEnd(d), OK};
      // The next frame of a long answer.
      need(d.empty() && c.session.count("frames"), ILLEGAL_COMMAND);
      ByteVector& frames = c.session["frames"];
      ByteVector next = part(frames, 1, frames.at(0));
      frames.erase(frames.begin(), frames.begin() + 1 + next.size());
      bool last = frames.empty();
      if (last) c.session.erase("frames");
      return {next, last ? OK : MORE};
    }
    case 0x5A: {
      need(d.size() == 3, LENGTH_ERROR);
      unsigned a = fromLe(d, 0, 3);
      need(a == 0 || appExists(a), APPLICATION_NOT_FOUND);
      commit(false);
      resetAuth();
      aid = a;
      return {{}, OK};
    }
    case 0xCA: return {out(createApplication(d), PLAIN), OK};
    case 0xDA: {
      need(d.size() == 3, LENGTH_ERROR);
      unsigned a = fromLe(d, 0, 3);
      need(a != 0, PARAMETER_ERROR);
      plainIn(d);
      app(a);
      need((aid == 0 && (masterAuthed() || (keySettings() & 0x04))) || (aid == a && masterAuthed()), AUTHENTICATION_ERROR);
      removePrefix(appAddr(a) + " ");
      c.settings.erase(appAddr(a));
      if (aid == a) { aid = 0; resetAuth(); return {{}, OK}; }
      return {out({}, PLAIN), OK};
    }
    case 0x6A: case 0x6D: {
      need(aid == 0, PERMISSION_DENIED);
      plainIn(d);
      needListing();
      ByteVector r;
      for (unsigned a : apps()) {
        if (ins == 0x6A) { r = cat(r, le(a, 3)); continue; }
        ByteVector& info = app(a);
        if (!info[3]) continue;
        ByteVector entry = cat(cat(le(a, 3), {info[5], info[4]}), c.settings[appAddr(a) + " dfname"]);
        frameSizes.push_back(entry.size());
        r = cat(r, entry);
      }
      return {out(r, PLAIN), OK};  // one frame for each application
    }
    case 0x45: {
      plainIn(d);
      needListing();
      return {out({(unsigned char)keySettings(), (unsigned char)(nbKeys(aid) | keyType(aid))}, PLAIN), OK};
    }
    case 0x54: {
      need(masterAuthed(), AUTHENTICATION_ERROR);
      need(keySettings() & 0x08, PERMISSION_DENIED);
      ByteVector ks = in({}, d, ENCIPHERED, 1);
      app(aid)[0] = ks[0];
      return {out({}, PLAIN), OK};
    }
    case 0xC4: return {changeKey(d), OK};
    case 0x64: {
      plainIn(d);
      need(d.size() == 1 && (d[0] & 0x0F) < nbKeys(aid), NO_SUCH_KEY);
      return {out(c.settings[keyAddr(aid, d[0] & 0x0F) + " version"], PLAIN), OK};
    }
    case 0x6F: case 0x61: {
      need(aid != 0, PERMISSION_DENIED);
      plainIn(d);
      needListing();
      ByteVector r;
      for (int no : files()) {
        if (ins == 0x6F) r.push_back(no);
        else if (c.settings.count(fileAddr(aid, no) + " fid")) { auto& fid = c.settings[fileAddr(aid, no) + " fid"]; r = cat(r, {fid[1], fid[0]}); }
      }
      return {out(r, PLAIN), OK};
    }
    case 0xF5: {
      need(d.size() == 1, LENGTH_ERROR);
      plainIn(d);
      needListing();
      File f = file(d[0]);
      ByteVector r = f.encode();
      if (f.type == LINEAR || f.type == CYCLIC) r = cat(r, le(c.memory[current(d[0])].size() / f.recordSize, 3));
      return {out(r, PLAIN), OK};
    }
    case 0x5F: {
      need(!d.empty(), LENGTH_ERROR);
      File f = file(d[0]);
      need(f.change != 0xF, PERMISSION_DENIED);
      if (f.change != 0xE) need(authedWith(f.change), PERMISSION_DENIED);
      ByteVector settings = in({d[0]}, part(d, 1, d.size() - 1), f.change == 0xE ? PLAIN : ENCIPHERED, 3);
      need(settings.size() == 3, LENGTH_ERROR);
      f.comm = settings[0];
      f.readWrite = settings[1] >> 4; f.change = settings[1] & 0xF; f.read = settings[2] >> 4; f.write = settings[2] & 0xF;
      c.settings[fileAddr(aid, d[0])] = f.encode();
      return {out({}, PLAIN), OK};
    }
    case 0xCD: case 0xCB: case 0xCC: case 0xC1: case 0xC0: return {createFile(d), OK};
    case 0xDF: {
      need(d.size() == 1, LENGTH_ERROR);
      plainIn(d);
      needCreateDelete();
      file(d[0]);
      removePrefix(fileAddr(aid, d[0]));
      return {out({}, PLAIN), OK};
    }
    case 0xBD: return {readData(d), OK};
    case 0x3D: return {writeData(d), OK};
    case 0x6C: case 0x0C: case 0xDC: case 0x1C: return {valueOp(d), OK};
    case 0x3B: return {writeRecord(d), OK};
    case 0xBB: return {readRecords(d), OK};
    case 0xEB: {
      need(d.size() == 1, LENGTH_ERROR);
      File f = file(d[0]);
      need(f.type == LINEAR || f.type == CYCLIC, PERMISSION_DENIED);
      access(f, {f.readWrite});
      plainIn(d);
      working(d[0]).clear();
      c.settings[pending(d[0]) + " open"] = {};
      return {out({}, PLAIN), OK};
    }
    case 0xC7: case 0xA7: plainIn(d); commit(ins == 0xC7); return {out({}, PLAIN), OK};
    case 0xFC: {
      need(aid == 0 && masterAuthed(), AUTHENTICATION_ERROR);
      need(!c.settings.count("config") || !(c.settings["config"][0] & 0x01), PERMISSION_DENIED);
      plainIn(d);
      for (unsigned a : apps()) { removePrefix(appAddr(a) + " "); c.settings.erase(appAddr(a)); }
      return {out({}, PLAIN), OK};
    }
    case 0x60: {
      plainIn(d);
      ByteVector v{0x04, 0x01, 0x01, 0x01, 0x00, 0x1A, 0x05, 0x04, 0x01, 0x01, 0x01, 0x04, 0x1A, 0x05};
      v = cat(cat(v, part(cat(c.uid, ByteVector(7)), 0, 7)), {0xBA, 0x7C, 0x11, 0x00, 0x00, 0x12, 0x26});
      frameSizes = {7, 7, 14};  // hardware, software, then UID, batch and production date
      return {out(v, PLAIN), OK};
    }
    case 0x6E: plainIn(d); return {out(le(freeMemory(), 3), PLAIN), OK};
    case 0x51: {
      need(s.active, AUTHENTICATION_ERROR);
      plainIn(d);
      return {out(part(cat(c.uid, ByteVector(7)), 0, 7), ENCIPHERED), OK};
    }
    case 0x5C: {
      need(aid == 0 && masterAuthed(), AUTHENTICATION_ERROR);
      need(!d.empty(), LENGTH_ERROR);
      ByteVector plain;
      try { plain = s.rawDecipher(part(d, 1, d.size() - 1), true); } catch (std::exception&) { refuse(INTEGRITY_ERROR); }
      size_t length = d[0] == 0x00 ? 1 : d[0] == 0x01 ? 25 : plain.at(0);
      need(plain.size() >= length + (s.method == LEGACY ? 2 : 4), LENGTH_ERROR);
      ByteVector option = part(plain, 0, length);
      need(s.method == LEGACY ? fromLe(plain, length, 2) == crc16(option) : fromLe(plain, length, 4) == crc32(cat({ins, d[0]}, option)), INTEGRITY_ERROR);
      c.settings["config " + hex(d[0], 2)] = option;
      if (d[0] == 0x00) c.settings["config"] = option;
      return {out({}, PLAIN), OK};
    }
  }
  refuse(ILLEGAL_COMMAND);
}

// ISO 7816-4 commands (CLA 00) on the DESFire file system, as EV1 answers them: SELECT by DF name
// or by ISO FID (an application at the PICC level, else a file of the selected application),
// READ BINARY and UPDATE BINARY on a standard or backup file whose access is free.
ByteVector isoTransmit(StandInCard& card, const ByteVector& apdu) {
  DESFireCard desfireCard(card);
  unsigned char ins = apdu[1], p1 = apdu[2], p2 = apdu[3];
  size_t lc = apdu.size() > 5 ? apdu[4] : 0;
  if (5 + lc > apdu.size() && lc) return sw(0x6700);
  ByteVector data(apdu.begin() + (lc ? 5 : 4), apdu.begin() + (lc ? 5 + lc : 4));
  size_t le = apdu.size() == 5 ? (apdu[4] ? apdu[4] : 256) : apdu.size() > 5 + lc ? (apdu[5 + lc] ? apdu[5 + lc] : 256) : 0;
  auto selectApp = [&](unsigned a) { desfireCard.commit(false); desfireCard.resetAuth(); desfireCard.aid = a; card.session.erase("iso file"); desfireCard.save(); };
  if (ins == 0xA4) {
    if (p1 == 0x04) {
      for (unsigned a : desfireCard.apps())
        if (card.settings[appAddr(a)][3] && card.settings[appAddr(a) + " dfname"] == data) { selectApp(a); return sw(0x9000); }
      return sw(0x6A82);
    }
    if ((p1 != 0x00 && p1 != 0x02) || data.size() != 2) return sw(0x6A86);
    if (data == ByteVector{0x3F, 0x00}) { selectApp(0); return sw(0x9000); }
    if (desfireCard.aid == 0) {
      for (unsigned a : desfireCard.apps()) {
        auto& info = card.settings[appAddr(a)];
        if (info[3] && info[4] == data[0] && info[5] == data[1]) { selectApp(a); return sw(0x9000); }
      }
      return sw(0x6A82);
    }
    for (int no : desfireCard.files())
      if (card.settings.count(fileAddr(desfireCard.aid, no) + " fid") && card.settings[fileAddr(desfireCard.aid, no) + " fid"] == data) {
        card.session["iso file"] = {(unsigned char)no};
        return sw(0x9000);
      }
    return sw(0x6A82);
  }
  if (ins != 0xB0 && ins != 0xD6) return sw(0x6D00);
  if (!card.session.count("iso file")) return sw(0x6986);
  int no = card.session["iso file"][0];
  File f = File::decode(card.settings[fileAddr(desfireCard.aid, no)]);
  if (f.type != STD && f.type != BACKUP) return sw(0x6981);
  bool read = ins == 0xB0;
  if ((read ? f.read : f.write) != 0xE && f.readWrite != 0xE) return sw(0x6982);
  size_t offset = (p1 & 0x7F) << 8 | p2;
  ByteVector& content = card.memory[fileAddr(desfireCard.aid, no)];
  if (read) {
    if (offset > content.size()) return sw(0x6B00);
    return withSW(part(content, offset, std::min(le, content.size() - offset)), 0x9000);
  }
  if (offset + data.size() > content.size()) return sw(0x6700);
  std::copy(data.begin(), data.end(), content.begin() + offset);
  return sw(0x9000);
}

ByteVector transmit(StandInCard& card, const ByteVector& apdu) {
  if (apdu.size() >= 4 && apdu[0] == 0x00) return isoTransmit(card, apdu);
  if (apdu.size() < 4 || apdu[0] != 0x90) return sw(0x6E00);
  if (apdu[2] || apdu[3]) return sw(0x6A86);
  ByteVector data;
  if (apdu.size() > 5) {
    size_t lc = apdu[4], start = 5;
    if (lc == 0 && apdu.size() > 7) { lc = apdu[5] << 8 | apdu[6]; start = 7; }  // extended length
    if (start + lc > apdu.size()) return sw(0x6700);
    data = ByteVector(apdu.begin() + start, apdu.begin() + start + lc);
  }
  DESFireCard desfireCard(card);
  desfireCard.ins = apdu[1];
  try {
    if (desfireCard.ins != 0xAF) card.session.erase("frames");
    auto [answer, status] = desfireCard.run(data);
    // A long answer goes in frames: the first now (91 AF), the others on each AF command.
    if (desfireCard.frameSizes.size() > 1 && status == OK) {
      size_t first = desfireCard.frameSizes[0];
      ByteVector rest;
      for (size_t i = 1, pos = first; i < desfireCard.frameSizes.size(); pos += desfireCard.frameSizes[i++]) {
        size_t n = i + 1 == desfireCard.frameSizes.size() ? answer.size() - pos : desfireCard.frameSizes[i];
        rest = cat(cat(rest, {(unsigned char)n}), part(answer, pos, n));
      }
      card.session["frames"] = rest;
      answer.resize(first);
      status = MORE;
    }
    desfireCard.save();
    return withSW(answer, 0x9100 | status);
  } catch (Refusal& r) {
    desfireCard.resetAuth();
    desfireCard.save();
    return sw(0x9100 | r.status);
  } catch (std::out_of_range&) {
    desfireCard.resetAuth();
    desfireCard.save();
    return sw(0x9100 | LENGTH_ERROR);
  }
}
}  // namespace

void desfireInit(StandInCard& card) {
  DESFireCard desfireCard(card);
  desfireCard.makeApp(0, 0x0F, 1, KT_DES, false, 0, {});
  desfireCard.save();
}
ByteVector desfireTransmit(StandInCard& card, const ByteVector& apdu) { return transmit(card, apdu); }
