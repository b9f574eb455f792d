// Stand-in of the native library: the DESFire EV1 chip, its commands (the host's side of the
// DESFire native commands, wrapped in ISO 7816 APDUs, with the secure messaging of desfire.hpp),
// its locations and access info, and its storage and NFC Type 4 tag services.
#include <algorithm>
#include <cstddef>
#include <list>
#include "bits.hpp"
#include "desfire.hpp"
#include "iso7816.hpp"

using namespace desfire;

void desfireInit(StandInCard& card);
ByteVector desfireTransmit(StandInCard& card, const ByteVector& apdu);

// ---- locations and access info ----
class DESFireLocation : public Location {
 public:
  NAMES(DESFireLocation, Location)
  unsigned aid = 0, byte_ = 0;
  unsigned char file = 0;
  int securityLevel = PLAIN;
  std::string getCardType() override { return "DESFire"; }
  void incrementOffset(int increment) override { byte_ += increment; }
  bool isEqual(Location& l) override {
    auto* o = dynamic_cast<DESFireLocation*>(&l);
    return o && o->classNames() == classNames() && o->aid == aid && o->file == file && o->byte_ == byte_ && o->securityLevel == securityLevel;
  }
  std::string getDefaultXmlNodeName() override { return "DESFireLocation"; }
  void serialize(xmlNodePtr parent) override { serializeFields(addChild(parent, getDefaultXmlNodeName())); }
  void unSerialize(xmlNodePtr node) override { unSerializeFields(node); }
  virtual void serializeFields(xmlNodePtr n) {
    addChild(n, "AID", std::to_string(aid)); addChild(n, "File", std::to_string(file));
    addChild(n, "Byte", std::to_string(byte_)); addChild(n, "SecurityLevel", std::to_string(securityLevel));
  }
  virtual void unSerializeFields(xmlNodePtr n) {
    aid = childNumber(n, "AID"); file = childNumber(n, "File"); byte_ = childNumber(n, "Byte"); securityLevel = childNumber(n, "SecurityLevel");
  }
};

class DESFireEV1Location : public DESFireLocation {
 public:
  NAMES(DESFireEV1Location, DESFireLocation)
  bool useEV1 = false, useISO7816 = false;
  int cryptoMethod = KT_DES;
  unsigned short applicationFID = 0, fileFID = 0;
  std::string getCardType() override { return "DESFireEV1"; }
  bool isEqual(Location& l) override {
    auto* o = dynamic_cast<DESFireEV1Location*>(&l);
    return o && DESFireLocation::isEqual(l) && o->useEV1 == useEV1 && o->cryptoMethod == cryptoMethod && o->useISO7816 == useISO7816 &&
           o->applicationFID == applicationFID && o->fileFID == fileFID;
  }
  std::string getDefaultXmlNodeName() override { return "DESFireEV1Location"; }
  void serializeFields(xmlNodePtr n) override {
    DESFireLocation::serializeFields(n);
    addChild(n, "UseEV1", std::to_string(useEV1)); addChild(n, "CryptoMethod", std::to_string(cryptoMethod));
    addChild(n, "UseISO7816", std::to_string(useISO7816)); addChild(n, "ApplicationFID", std::to_string(applicationFID));
    addChild(n, "FileFID", std::to_string(fileFID));
  }
  void unSerializeFields(xmlNodePtr n) override {
    DESFireLocation::unSerializeFields(n);
    useEV1 = childNumber(n, "UseEV1"); cryptoMethod = childNumber(n, "CryptoMethod"); useISO7816 = childNumber(n, "UseISO7816");
    applicationFID = childNumber(n, "ApplicationFID"); fileFID = childNumber(n, "FileFID");
  }
};

class DESFireAccessInfo : public AccessInfo {
 public:
  NAMES(DESFireAccessInfo, AccessInfo)
  std::shared_ptr<DESFireKey> readKey = std::make_shared<DESFireKey>(), writeKey = std::make_shared<DESFireKey>(),
                              masterApplicationKey = std::make_shared<DESFireKey>(), masterCardKey = std::make_shared<DESFireKey>();
  unsigned char readKeyno = 0, writeKeyno = 0;
  // New random read and write keys, of the types they have.
  void generateInfos() override {
    for (auto* k : {&readKey, &writeKey}) (*k)->setBytes(randomBytes((*k)->bytes.size()));
  }
  std::string getCardType() override { return "DESFire"; }
  bool isEqual(AccessInfo& ai) override {
    auto* o = dynamic_cast<DESFireAccessInfo*>(&ai);
    return o && o->readKey->equal(*readKey) && o->writeKey->equal(*writeKey) && o->masterApplicationKey->equal(*masterApplicationKey) &&
           o->masterCardKey->equal(*masterCardKey) && o->readKeyno == readKeyno && o->writeKeyno == writeKeyno;
  }
  std::string getDefaultXmlNodeName() override { return "DESFireAccessInfo"; }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr n = addChild(parent, getDefaultXmlNodeName());
    for (auto& [name, key] : keyNodes()) key->serialize(addChild(n, name));
    addChild(n, "ReadKeyno", std::to_string(readKeyno)); addChild(n, "WriteKeyno", std::to_string(writeKeyno));
  }
  void unSerialize(xmlNodePtr n) override {
    for (auto& [name, key] : keyNodes()) key->unSerialize(child(child(n, name), "DESFireKey"));
    readKeyno = childNumber(n, "ReadKeyno"); writeKeyno = childNumber(n, "WriteKeyno");
  }
  std::vector<std::pair<std::string, std::shared_ptr<DESFireKey>>> keyNodes() {
    return {{"ReadKey", readKey}, {"WriteKey", writeKey}, {"MasterApplicationKey", masterApplicationKey}, {"MasterCardKey", masterCardKey}};
  }
};

struct DFName { unsigned AID = 0; unsigned short FID = 0; std::string DF_Name; };  // DF_Name in hex
typedef std::vector<DFName> DFNameVector;
typedef std::vector<unsigned short> UShortCollection;
struct DESFireAccessRights { unsigned char readAccess = 0xE, writeAccess = 0xE, readAndWriteAccess = 0xE, changeAccess = 0xE; };

// GetVersion's answer and GetFileSettings' answer, as records.
struct DESFireCardVersion {
  unsigned char hardwareVendor, hardwareType, hardwareSubType, hardwareMjVersion, hardwareMnVersion, hardwareStorageSize, hardwareProtocol;
  unsigned char softwareVendor, softwareType, softwareSubType, softwareMjVersion, softwareMnVersion, softwareStorageSize, softwareProtocol;
  unsigned char uid[7], batchNo[5], cwProd, yearProd;
};
struct DataFileSetting { unsigned char fileSize[3] = {}; };
struct ValueFileSetting { int lowerLimit = 0, upperLimit = 0, limitedCreditValue = 0; bool limitedCreditEnabled = false; };
struct RecordFileSetting { unsigned char recordSize[3] = {}, maxNumberRecords[3] = {}, currentNumberRecords[3] = {}; };
struct FileSetting {
  unsigned char fileType = 0, comSett = 0, accessRights[2] = {};
  DataFileSetting dataFile;
  ValueFileSetting valueFile;
  RecordFileSetting recordFile;
};

// ---- the commands ----
class DESFireCommands : public Commands {
 public:
  NAMES(DESFireCommands, Commands)
  std::shared_ptr<DESFireCrypto> crypto = std::make_shared<DESFireCrypto>();
  std::shared_ptr<Chip> heldChip;  // getChip's holder
  std::vector<size_t> frameSizes;  // the frames of the last answer
  Session& session() { return crypto->session; }

  // One native command: its frame sent in an APDU, the card's status checked.
  ByteVector transmit(unsigned char ins, const ByteVector& data, bool more = false) {
    ByteVector apdu{0x90, ins, 0x00, 0x00};
    if (!data.empty()) {
      if (data.size() > 255) apdu = cat(apdu, {0x00, (unsigned char)(data.size() >> 8), (unsigned char)data.size()});
      else apdu.push_back(data.size());
      apdu = cat(apdu, data);
    }
    apdu.push_back(0x00);
    ByteVector answer;
    unsigned char status = 0xAF;
    frameSizes.clear();
    while (status == 0xAF) {
      ByteVector frame = card().transmit(apdu);
      if (frame.size() < 2 || frame[frame.size() - 2] != 0x91) throw std::runtime_error("the card did not answer as a DESFire card");
      status = frame.back();
      frame.resize(frame.size() - 2);
      answer = cat(answer, frame);
      frameSizes.push_back(frame.size());
      if (status == (more ? 0xAF : 0x00)) return answer;
      apdu = {0x90, 0xAF, 0x00, 0x00, 0x00};  // the answer's next frame
    }
    session() = {};
    throw std::runtime_error("DESFire error " + statusText(status));
  }
  static std::string statusText(unsigned char s) {
    static const std::map<unsigned char, const char*> meanings = {
        {0x0E, "out of EEPROM"}, {0x1C, "illegal command"}, {0x1E, "integrity error"}, {0x40, "no such key"}, {0x7E, "length error"},
        {0x9D, "permission denied"}, {0x9E, "parameter error"}, {0xA0, "application not found"}, {0xAE, "authentication error"},
        {0xAF, "additional frame"}, {0xBE, "boundary error"}, {0xCA, "command aborted"}, {0xDE, "duplicate error"}, {0xF0, "file not found"}};
    char hex[4];
    snprintf(hex, sizeof hex, "%02X", s);
    auto it = meanings.find(s);
    return std::string(hex) + ": " + (it != meanings.end() ? it->second : "unknown status");
  }
  // A command with a header and data, secured by the communication mode, and its answer
  // checked or deciphered (length: the answer's length when it comes enciphered).
  ByteVector command(unsigned char ins, const ByteVector& header, const ByteVector& data = {}, int commIn = PLAIN, int commOut = PLAIN, size_t length = 0, bool macOut = true) {
    Session& s = session();
    ByteVector frame = cat(header, data);
    if (s.active && commIn == ENCIPHERED) frame = cat(header, s.encipher(data, cat({ins}, header), {}, false));
    else if (s.active && commIn == MACED) frame = cat(frame, s.mac(s.method == LEGACY ? data : cat({ins}, frame)));
    else if (s.active && s.method == ISO) s.mac(cat({ins}, frame));
    ByteVector answer = transmit(ins, frame);
    return macOut ? answerOf(answer, commOut, length) : answer;
  }
  ByteVector answerOf(const ByteVector& answer, int commOut, size_t length) {
    Session& s = session();
    if (!s.active) return answer;
    if (commOut == ENCIPHERED) return s.decipher(answer, length, {}, {0x00}, false);
    if (s.method == LEGACY && commOut != MACED) return answer;
    size_t n = s.macSize();
    if (answer.size() < n) throw std::runtime_error("DESFire integrity error: the answer has no MAC");
    ByteVector plain = part(answer, 0, answer.size() - n);
    if (s.mac(s.method == LEGACY ? plain : cat(plain, {0x00})) != part(answer, answer.size() - n, n)) {
      s = {};
      throw std::runtime_error("DESFire integrity error: the answer's MAC is wrong");
    }
    return plain;
  }

  unsigned currentAid() { return crypto->currentAid; }
  void selectApplication(unsigned aid) {
    transmit(0x5A, le(aid, 3));
    crypto->selectApplication(aid);
  }
  // The exchange of an authentication: the card's challenge, the host's answer, the card's proof.
  void authenticate(unsigned char keyno, std::shared_ptr<DESFireKey> key, Method method) {
    int type = key->type;
    unsigned char ins = method == LEGACY ? 0x0A : type == KT_AES ? 0xAA : 0x1A;
    session() = {};
    crypto->setKey(currentAid(), 0, keyno, key);
    ByteVector challenge = transmit(ins, {keyno}, true);
    ByteVector token = crypto->step1(method, *key, challenge);  // through the key server when the key is kept there
    crypto->step2(keyno, *key, transmit(0xAF, token));
  }
  void authenticate(unsigned char keyno, std::shared_ptr<DESFireKey> key) { authenticate(keyno, key, key->type == KT_DES && !iksStorage(*key) ? LEGACY : ISO); }
  void authenticate(unsigned char keyno) { authenticate(keyno, crypto->getKey(0, keyno)); }

  void createApplication(unsigned aid, int settings, unsigned char maxNbKeys, int keyType = KT_DES, int fidSupport = 0, unsigned short fid = 0, const ByteVector& dfName = {}) {
    ByteVector d = cat(le(aid, 3), {(unsigned char)settings, (unsigned char)(maxNbKeys | keyType | fidSupport)});
    if (fidSupport) d = cat(cat(d, le(fid, 2)), dfName);
    command(0xCA, d);
    for (unsigned char k = 0; k < maxNbKeys; ++k) {
      auto key = std::make_shared<DESFireKey>();
      key->setKeyType(keyType);
      crypto->setKey(aid, 0, k, key);
    }
  }
  void deleteApplication(unsigned aid) {
    bool current = aid == currentAid();
    command(0xDA, le(aid, 3), {}, PLAIN, PLAIN, 0, !current);
    if (current) crypto->selectApplication(0);
  }
  std::vector<unsigned> getApplicationIDs() {
    ByteVector r = command(0x6A, {});
    std::vector<unsigned> ids;
    for (size_t i = 0; i + 3 <= r.size(); i += 3) ids.push_back(fromLe(r, i, 3));
    return ids;
  }
  DFNameVector getDFNames() {
    ByteVector r = command(0x6D, {});  // one frame for each application (its MAC after the last)
    DFNameVector names;
    for (size_t i = 0, pos = 0; pos < r.size(); pos += frameSizes[i++]) {
      ByteVector e = part(r, pos, i + 1 < frameSizes.size() ? frameSizes[i] : r.size() - pos);
      names.push_back({fromLe(e, 0, 3), (unsigned short)(e[3] | e[4] << 8), toHex(part(e, 5, e.size() - 5))});
    }
    return names;
  }
  void getKeySettings(int* settings, unsigned char* maxNbKeys, int* keyType) {
    ByteVector r = command(0x45, {});
    if (r.size() != 2) throw std::runtime_error("the card's key settings have the wrong length");
    if (settings) *settings = r[0];
    if (maxNbKeys) *maxNbKeys = r[1] & 0x0F;
    if (keyType) *keyType = r[1] & 0xC0;
  }
  void changeKeySettings(int settings) { command(0x54, {}, {(unsigned char)settings}, ENCIPHERED); }
  void changeKey(unsigned char keyno, std::shared_ptr<DESFireKey> key) {
    if (!session().active) throw std::runtime_error("ChangeKey needs an authentication first");
    bool same = keyno == session().keyNo;
    auto old = crypto->getKey(0, keyno);
    unsigned char keyNoByte = keyno | (currentAid() == 0 ? key->type : 0);
    ByteVector cryptogram = iksStorage(*key) || iksStorage(*old) ? crypto->iksChangeKey(keyNoByte, *key, *old, same)
        : changeKeyCryptogram(session(), keyNoByte, key->type, versioned(key->type, key->bytes, key->version), key->version,
                              versioned(old->type, old->bytes, old->version), same);
    ByteVector answer = transmit(0xC4, cat({keyNoByte}, cryptogram));
    if (same) session() = {};
    else answerOf(answer, PLAIN, 0);
    crypto->setKey(currentAid(), 0, keyno, key);
  }
  ByteVector getFileIDs() { return command(0x6F, {}); }
  UShortCollection getISOFileIDs() {
    ByteVector r = command(0x61, {});
    UShortCollection ids;
    for (size_t i = 0; i + 2 <= r.size(); i += 2) ids.push_back(r[i] | r[i + 1] << 8);
    return ids;
  }
  FileSetting getFileSettings(unsigned char fileno) {
    ByteVector r = command(0xF5, {fileno});
    FileSetting f;
    f.fileType = r.at(0); f.comSett = r.at(1); f.accessRights[0] = r.at(2); f.accessRights[1] = r.at(3);
    if (f.fileType == 2) f.valueFile = {int(fromLe(r, 4, 4)), int(fromLe(r, 8, 4)), int(fromLe(r, 12, 4)), r.at(16) != 0};
    else if (f.fileType >= 3) for (int i = 0; i < 3; ++i) {
      f.recordFile.recordSize[i] = r.at(4 + i); f.recordFile.maxNumberRecords[i] = r.at(7 + i); f.recordFile.currentNumberRecords[i] = r.at(10 + i);
    }
    else for (int i = 0; i < 3; ++i) f.dataFile.fileSize[i] = r.at(4 + i);
    return f;
  }
  // The mode that an access (read or write) to a file takes: plain where one of its rights is free.
  int getEncryptionMode(const FileSetting& f, bool isReadMode, bool* needLoadKey) {
    int read = f.accessRights[1] >> 4, write = f.accessRights[1] & 0xF, readWrite = f.accessRights[0] >> 4;
    bool free = readWrite == 0xE || (isReadMode ? read == 0xE : write == 0xE);
    if (needLoadKey) *needLoadKey = !free;
    return free ? PLAIN : f.comSett;
  }
  static ByteVector rights(DESFireAccessRights& ar) {
    return {(unsigned char)(ar.readAndWriteAccess << 4 | (ar.changeAccess & 0xF)), (unsigned char)(ar.readAccess << 4 | (ar.writeAccess & 0xF))};
  }
  void changeFileSettings(unsigned char fileno, int comm, DESFireAccessRights& ar, bool plain) {
    command(0x5F, {fileno}, cat({(unsigned char)comm}, rights(ar)), plain ? PLAIN : ENCIPHERED);
  }
  ByteVector fidOf(unsigned short fid, bool withFid) { return withFid ? le(fid, 2) : ByteVector(); }
  void createDataFile(unsigned char ins, unsigned char fileno, int comm, DESFireAccessRights& ar, unsigned size, unsigned short fid, bool withFid) {
    command(ins, cat(cat(cat(cat({fileno}, fidOf(fid, withFid)), {(unsigned char)comm}), rights(ar)), le(size, 3)));
  }
  void createValueFile(unsigned char fileno, int comm, DESFireAccessRights& ar, int lower, int upper, int value, bool limitedCredit) {
    command(0xCC, cat(cat(cat(cat(cat({fileno, (unsigned char)comm}, rights(ar)), le(lower, 4)), le(upper, 4)), le(value, 4)), {(unsigned char)limitedCredit}));
  }
  void createRecordFile(unsigned char ins, unsigned char fileno, int comm, DESFireAccessRights& ar, unsigned size, unsigned max, unsigned short fid, bool withFid) {
    command(ins, cat(cat(cat(cat(cat({fileno}, fidOf(fid, withFid)), {(unsigned char)comm}), rights(ar)), le(size, 3)), le(max, 3)));
  }
  void deleteFile(unsigned char fileno) { command(0xDF, {fileno}); }
  unsigned fileLength(unsigned char fileno) {
    FileSetting f = getFileSettings(fileno);
    if (f.fileType >= 2) throw std::invalid_argument("file " + std::to_string(fileno) + " is not a data file");
    return fromLe(ByteVector(f.dataFile.fileSize, f.dataFile.fileSize + 3), 0, 3);
  }
  ByteVector readData(unsigned char fileno, unsigned offset, unsigned length, int mode) {
    if (length == 0 && mode == ENCIPHERED) length = fileLength(fileno) - offset;
    return command(0xBD, cat(cat({fileno}, le(offset, 3)), le(length, 3)), {}, PLAIN, mode, length);
  }
  void writeData(unsigned char fileno, unsigned offset, const ByteVector& data, int mode) {
    command(0x3D, cat(cat({fileno}, le(offset, 3)), le(data.size(), 3)), data, mode);
  }
  int getValue(unsigned char fileno, int mode) { return int(fromLe(command(0x6C, {fileno}, {}, PLAIN, mode, 4), 0, 4)); }
  void valueOp(unsigned char ins, unsigned char fileno, int value, int mode) { command(ins, {fileno}, le(value, 4), mode); }
  void writeRecord(unsigned char fileno, unsigned offset, const ByteVector& data, int mode) {
    command(0x3B, cat(cat({fileno}, le(offset, 3)), le(data.size(), 3)), data, mode);
  }
  ByteVector readRecords(unsigned char fileno, unsigned offset, unsigned count, int mode) {
    size_t length = 0;
    if (mode == ENCIPHERED) {
      FileSetting f = getFileSettings(fileno);
      unsigned size = fromLe(ByteVector(f.recordFile.recordSize, f.recordFile.recordSize + 3), 0, 3);
      unsigned total = fromLe(ByteVector(f.recordFile.currentNumberRecords, f.recordFile.currentNumberRecords + 3), 0, 3);
      length = size_t(count ? count : total - offset) * size;
    }
    return command(0xBB, cat(cat({fileno}, le(offset, 3)), le(count, 3)), {}, PLAIN, mode, length);
  }
  void erase() {
    selectApplication(0);
    authenticate(0);
    command(0xFC, {});
  }
  DESFireCardVersion getVersion() {
    ByteVector r = command(0x60, {});
    if (r.size() != 28) throw std::runtime_error("the card's version has the wrong length");
    DESFireCardVersion v;
    std::copy(r.begin(), r.begin() + 14, &v.hardwareVendor);
    std::copy(r.begin() + 14, r.begin() + 21, v.uid);
    std::copy(r.begin() + 21, r.begin() + 26, v.batchNo);
    v.cwProd = r[26]; v.yearProd = r[27];
    return v;
  }
  unsigned getFreeMem() { return fromLe(command(0x6E, {}), 0, 3); }
  ByteVector getCardUID() { return command(0x51, {}, {}, PLAIN, ENCIPHERED, 7); }
  void setConfiguration(unsigned char option, const ByteVector& data) { command(0x5C, {option}, data, ENCIPHERED); }
};
static_assert(offsetof(DESFireCardVersion, softwareProtocol) == 13, "the version's bytes are contiguous");

class DESFireISO7816Commands : public DESFireCommands {
 public:
  NAMES(DESFireISO7816Commands, DESFireCommands)
};
class DESFireEV1ISO7816Commands : public DESFireISO7816Commands {
 public:
  NAMES(DESFireEV1ISO7816Commands, DESFireISO7816Commands)
};
typedef DESFireCommands DESFireEV1Commands;

// ---- the chip ----
class DESFireChip : public Chip {
 public:
  NAMES(DESFireChip, Chip)
  using Chip::Chip;
};
class DESFireEV1Chip : public DESFireChip {
 public:
  NAMES(DESFireEV1Chip, DESFireChip)
  explicit DESFireEV1Chip(const std::string& type = "DESFireEV1") : DESFireChip(type) {}
  std::shared_ptr<DESFireCommands> desfire() {
    auto c = std::dynamic_pointer_cast<DESFireCommands>(commands);
    if (!c) throw std::runtime_error("the DESFire chip has no DESFire commands");
    if (c->chip.expired()) c->chip = shared_from_this();
    return c;
  }
  std::list<std::shared_ptr<Location>> locations;  // createLocation's holders
  // The location of the selected application.
  std::shared_ptr<DESFireEV1Location> applicationLocation() {
    auto l = std::make_shared<DESFireEV1Location>();
    if (commands) l->aid = desfire()->currentAid();
    return l;
  }
  std::shared_ptr<LocationNode> getRootLocationNode() override {
    auto root = Chip::getRootLocationNode();
    if (!card) return root;
    auto c = desfire();
    c->selectApplication(0);
    for (unsigned aid : c->getApplicationIDs()) {
      char name[32];
      snprintf(name, sizeof name, "Application %06X", aid);
      auto app = root->child(name);
      app->parent = root;
      auto loc = std::make_shared<DESFireEV1Location>();
      loc->aid = aid;
      app->location = loc;
    }
    return root;
  }
};

std::string desfireStatusText(unsigned char status) { return DESFireCommands::statusText(status); }

CARD_TYPE(DESFireEV1, t.uidLength = 7; t.init = desfireInit; t.transmit = desfireTransmit;
          t.chip = [] { return std::make_shared<DESFireEV1Chip>(); })
COMMANDS_FOR("PCSC", "DESFireEV1", DESFireEV1ISO7816Commands)
COMMANDS_FOR("ISO7816", "DESFireEV1", DESFireEV1ISO7816Commands)

// The ISO 7816 commands beside the DESFire ones: the same chip, through the same adapter. An ISO
// SELECT ends the card's DESFire authentication, and so the commands' session.
static std::shared_ptr<ISO7816ISO7816Commands> isoCommands(DESFireCommands& c) {
  auto iso = std::make_shared<ISO7816ISO7816Commands>();
  iso->chip = c.chip;
  iso->adapter = c.adapter;
  c.session() = {};
  return iso;
}

// ---- services ----
class DESFireStorageCardService : public StorageCardService {
 public:
  NAMES(DESFireStorageCardService, StorageCardService)
  explicit DESFireStorageCardService(std::shared_ptr<Chip> c) : StorageCardService(c) {}
  std::shared_ptr<DESFireCommands> cmd() {
    auto* chip = dynamic_cast<DESFireEV1Chip*>(&lockChip());
    if (!chip) throw std::invalid_argument("the DESFire storage service needs a DESFire chip");
    return chip->desfire();
  }
  static DESFireLocation& location(Location* p) {
    auto* l = dynamic_cast<DESFireLocation*>(p);
    if (!l) throw std::invalid_argument("a DESFire location is expected");
    return *l;
  }
  static DESFireLocation& location(void* p) { return location(p ? &obj<Location>(p) : nullptr); }
  static DESFireAccessInfo* accessInfo(AccessInfo* p) {
    if (!p) return nullptr;
    auto* ai = dynamic_cast<DESFireAccessInfo*>(p);
    if (!ai) throw std::invalid_argument("a DESFire access info is expected");
    return ai;
  }
  // Selects the location's application and, where the access needs it, authenticates with the
  // access info's key; answers the mode of the access.
  int prepare(DESFireLocation& l, DESFireAccessInfo* ai, bool read) {
    auto c = cmd();
    c->selectApplication(l.aid);
    bool needKey = false;
    int mode = c->getEncryptionMode(c->getFileSettings(l.file), read, &needKey);
    if (needKey) {
      if (!ai) throw std::invalid_argument("the file's access needs a key: an access info is expected");
      c->authenticate(read ? ai->readKeyno : ai->writeKeyno, read ? ai->readKey : ai->writeKey);
    }
    return mode;
  }
  ByteVector readData(Location* l, AccessInfo* ai, size_t length, int) override {
    auto& loc = location(l);
    int mode = prepare(loc, accessInfo(ai), true);
    return cmd()->readData(loc.file, loc.byte_, length, mode);
  }
  void writeData(Location* l, AccessInfo* ai, AccessInfo*, const ByteVector& data, int) override {
    auto& loc = location(l);
    int mode = prepare(loc, accessInfo(ai), false);
    cmd()->writeData(loc.file, loc.byte_, data, mode);
  }
  // Erasing a location deletes its file (with the application master key of the access info);
  // erasing the card formats it with the card master key that the commands hold.
  void erase(Location* l, AccessInfo* ai) override {
    auto& loc = location(l);
    auto c = cmd();
    c->selectApplication(loc.aid);
    if (auto* info = accessInfo(ai)) c->authenticate(0, info->masterApplicationKey);
    c->deleteFile(loc.file);
  }
};

// The NFC Forum Type 4 tag on a DESFire EV1: an application of DF name D2760000850101 holding the
// capability container (file 1) and the NDEF file (file 2), both free to read and write; made with
// DESFire commands, read and written with ISO 7816 ones.
extern "C" void* NdefMessage_encode(void* p);
extern "C" void* new_NdefMessage__SWIG_1(void* data);
class ISO7816NFCTag4CardService : public CardService {
 public:
  NAMES(ISO7816NFCTag4CardService, CardService)
  explicit ISO7816NFCTag4CardService(std::shared_ptr<Chip> c) : CardService(c, CST_NFC_TAG) {}
  // The NDEF message of the NDEF file (of an ISO FID) in the application of a DF name (the NFC
  // one when empty): a new NdefMessage handle, null when the file holds none.
  virtual void* readNDEFFile(const ByteVector& dfName, unsigned short fid) = 0;
  virtual void writeNDEF(void* message) = 0;
  virtual void eraseNDEF() = 0;
};
class DESFireEV1NFCTag4CardService : public ISO7816NFCTag4CardService {
 public:
  NAMES(DESFireEV1NFCTag4CardService, ISO7816NFCTag4CardService)
  using ISO7816NFCTag4CardService::ISO7816NFCTag4CardService;
  static inline const ByteVector NFC_DF_NAME = {0xD2, 0x76, 0x00, 0x00, 0x85, 0x01, 0x01};
  std::shared_ptr<DESFireCommands> cmd() {
    auto* chip = dynamic_cast<DESFireEV1Chip*>(&lockChip());
    if (!chip) throw std::invalid_argument("the NFC Type 4 tag service needs a DESFire chip");
    return chip->desfire();
  }
  void createNFCApplication(unsigned aid, std::shared_ptr<DESFireKey> piccKey, unsigned short appFid, unsigned short ccFid, unsigned short ndefFid, unsigned short ndefSize) {
    auto c = cmd();
    c->selectApplication(0);
    c->authenticate(0, piccKey);
    c->createApplication(aid, 0x0F, 1, KT_AES, 0x20, appFid, NFC_DF_NAME);
    c->selectApplication(aid);
    DESFireAccessRights free;
    free.changeAccess = 0x0;
    c->createDataFile(0xCD, 1, PLAIN, free, 15, ccFid, true);
    c->createDataFile(0xCD, 2, PLAIN, free, ndefSize, ndefFid, true);
    // The capability container: mapping version 2.0, MLe, MLc, and the NDEF file control TLV.
    ByteVector cc{0x00, 0x0F, 0x20, 0x00, 0x3B, 0x00, 0x34, 0x04, 0x06, (unsigned char)(ndefFid >> 8), (unsigned char)ndefFid,
                  (unsigned char)(ndefSize >> 8), (unsigned char)ndefSize, 0x00, 0x00};
    c->writeData(1, 0, cc, PLAIN);
  }
  void deleteNFCApplication(unsigned aid, std::shared_ptr<DESFireKey> piccKey) {
    auto c = cmd();
    c->selectApplication(0);
    c->authenticate(0, piccKey);
    c->deleteApplication(aid);
  }
  // Reads and writes go through ISO 7816: SELECT of the application by DF name, of the NDEF file
  // by its FID, then READ BINARY and UPDATE BINARY of at most 255 bytes each.
  std::shared_ptr<ISO7816ISO7816Commands> selectNFC(const ByteVector& dfName, unsigned short fid) {
    auto iso = isoCommands(*cmd());
    iso->selectFile(0x04, 0x00, dfName.empty() ? NFC_DF_NAME : dfName);
    iso->selectEF(fid);
    return iso;
  }
  void* readNDEFFile(const ByteVector& dfName, unsigned short fid) override {
    auto iso = selectNFC(dfName, fid);
    ByteVector nlen = iso->readBinary(2, 0);
    size_t length = nlen.at(0) << 8 | nlen.at(1);
    if (length == 0) return nullptr;
    ByteVector message;
    while (message.size() < length) message = cat(message, iso->readBinary(std::min<size_t>(255, length - message.size()), 2 + message.size()));
    return new_NdefMessage__SWIG_1(&message);
  }
  void update(ISO7816ISO7816Commands& iso, const ByteVector& data) {
    for (size_t pos = 0; pos < data.size(); pos += 255) iso.updateBinary(part(data, pos, std::min<size_t>(255, data.size() - pos)), pos);
  }
  void writeNDEF(void* message) override {
    std::unique_ptr<ByteVector> encoded(static_cast<ByteVector*>(NdefMessage_encode(message)));
    if (!encoded) throw std::invalid_argument("the NDEF message could not be encoded");
    update(*selectNFC({}, 0xE104), cat({(unsigned char)(encoded->size() >> 8), (unsigned char)encoded->size()}, *encoded));
  }
  void eraseNDEF() override { update(*selectNFC({}, 0xE104), {0x00, 0x00}); }
};

// The JSON dump: the template is a JSON array of the names to dump, among "uid", "version",
// "free_memory", "applications" and "app AAAAAA file NN" (a file free to read, in hex).
class DESFireJsonDumpCardService : public JsonDumpCardService {
 public:
  NAMES(DESFireJsonDumpCardService, JsonDumpCardService)
  using JsonDumpCardService::JsonDumpCardService;
  std::string dump() override {
    auto* chip = dynamic_cast<DESFireEV1Chip*>(&lockChip());
    if (!chip) throw std::invalid_argument("the DESFire JSON dump needs a DESFire chip");
    auto c = chip->desfire();
    std::vector<std::string> names;
    for (size_t i = jsonTemplate.find('"'); i != std::string::npos; i = jsonTemplate.find('"', i + 1)) {
      size_t end = jsonTemplate.find('"', i + 1);
      if (end == std::string::npos) throw std::invalid_argument("the JSON template has an unterminated string");
      names.push_back(jsonTemplate.substr(i + 1, end - i - 1));
      i = end;
    }
    std::string out = "{";
    for (auto& name : names) {
      std::string value;
      unsigned aid = 0, file = 0;
      c->selectApplication(0);
      if (name == "uid") { auto v = c->getVersion(); value = quoted(toHex(ByteVector(v.uid, v.uid + 7))); }
      else if (name == "version") { auto v = c->getVersion(); value = quoted(toHex(ByteVector(&v.hardwareVendor, &v.hardwareVendor + 14))); }
      else if (name == "free_memory") value = std::to_string(c->getFreeMem());
      else if (name == "applications") {
        for (unsigned a : c->getApplicationIDs()) {
          char hex[8];
          snprintf(hex, sizeof hex, "%06X", a);
          value += (value.empty() ? "" : ",") + quoted(hex);
        }
        value = "[" + value + "]";
      } else if (sscanf(name.c_str(), "app %6x file %2x", &aid, &file) == 2) {
        c->selectApplication(aid);
        value = quoted(toHex(c->readData(file, 0, 0, PLAIN)));
      } else throw std::invalid_argument("the DESFire JSON dump knows no " + name);
      out += (out.size() > 1 ? "," : "") + quoted(name) + ":" + value;
    }
    return out + "}";
  }
  static std::string quoted(const std::string& s) { return "\"" + s + "\""; }
};

REGISTER(cardServices, std::to_string(CST_STORAGE) + ":DESFireEV1", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<DESFireStorageCardService>(c); })
REGISTER(cardServices, std::to_string(CST_ACCESS_CONTROL) + ":DESFireEV1", newAccessControlCardService)
REGISTER(cardServices, std::to_string(CST_JSON_DUMP) + ":DESFireEV1", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<DESFireJsonDumpCardService>(c); })
REGISTER(cardServices, std::to_string(CST_NFC_TAG) + ":DESFireEV1", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<DESFireEV1NFCTag4CardService>(c); })

// ---- exports: locations, access info, records, collections ----
static xmlNodePtr xnode(void* n) { if (!n) throw std::invalid_argument("null XML node"); return static_cast<xmlNodePtr>(n); }
#define LOCATION_COMMON(C, Base) \
  NEW_SHARED(card, C, new_##C) DELETE_SHARED(card, C) UPCAST(card, C, Base) \
  API(card, void, C##_serialize, (void* p, void* n), { obj<C>(p).serialize(xnode(n)); }) \
  API(card, void, C##_unSerialize, (void* p, void* n), { obj<C>(p).unSerialize(xnode(n)); }) \
  API(card, char*, C##_getDefaultXmlNodeName, (void* p), { return returnString(obj<C>(p).getDefaultXmlNodeName()); }) \
  API(card, char*, C##_getCardType, (void* p), { return returnString(obj<C>(p).getCardType()); }) \
  API(card, unsigned, C##_IsEqual, (void* p, void* o), { return o && obj<C>(p).isEqual(obj<Location>(o)); })
#define MEMBER(C, T, m, field) \
  API(card, void, C##_##m##_set, (void* p, T v), { obj<C>(p).field = v; }) \
  API(card, T, C##_##m##_get, (void* p), { return obj<C>(p).field; })
LOCATION_COMMON(DESFireLocation, Location)
API(card, void, DESFireLocation_incrementOffset, (void* p, int n), { obj<DESFireLocation>(p).incrementOffset(n); })
MEMBER(DESFireLocation, unsigned, aid, aid)
MEMBER(DESFireLocation, unsigned char, file, file)
MEMBER(DESFireLocation, unsigned, byte_, byte_)
MEMBER(DESFireLocation, int, securityLevel, securityLevel)
API(card, unsigned, DESFireLocation_convertAidToUInt, (void* aid), {
  auto& a = ref<ByteVector>(aid);
  if (a.size() != 3) throw std::invalid_argument("a DESFire AID has 3 bytes");
  return unsigned(a[0]) << 16 | a[1] << 8 | a[2];
})
API(card, void, DESFireLocation_convertUIntToAid, (unsigned i, void* aid), { ref<ByteVector>(aid) = {(unsigned char)(i >> 16), (unsigned char)(i >> 8), (unsigned char)i}; })
LOCATION_COMMON(DESFireEV1Location, DESFireLocation)
MEMBER(DESFireEV1Location, unsigned, useEV1, useEV1)
MEMBER(DESFireEV1Location, int, cryptoMethod, cryptoMethod)
MEMBER(DESFireEV1Location, unsigned, useISO7816, useISO7816)
MEMBER(DESFireEV1Location, unsigned short, applicationFID, applicationFID)
MEMBER(DESFireEV1Location, unsigned short, fileFID, fileFID)

NEW_SHARED(card, DESFireAccessInfo, new_DESFireAccessInfo) DELETE_SHARED(card, DESFireAccessInfo) UPCAST(card, DESFireAccessInfo, AccessInfo)
API(card, void, DESFireAccessInfo_generateInfos, (void* p), { obj<DESFireAccessInfo>(p).generateInfos(); })
API(card, char*, DESFireAccessInfo_getCardType, (void* p), { return returnString(obj<DESFireAccessInfo>(p).getCardType()); })
API(card, char*, DESFireAccessInfo_getDefaultXmlNodeName, (void* p), { return returnString(obj<DESFireAccessInfo>(p).getDefaultXmlNodeName()); })
API(card, unsigned, DESFireAccessInfo_IsEqual, (void* p, void* o), { return o && obj<DESFireAccessInfo>(p).isEqual(obj<AccessInfo>(o)); })
API(card, void, DESFireAccessInfo_serialize__SWIG_1, (void* p, void* n), { obj<DESFireAccessInfo>(p).serialize(xnode(n)); })
API(card, void, DESFireAccessInfo_unSerialize__SWIG_1, (void* p, void* n), { obj<DESFireAccessInfo>(p).unSerialize(xnode(n)); })
API(card, char*, DESFireAccessInfo_serialize__SWIG_0_0, (void* p), { return returnString(obj<DESFireAccessInfo>(p).XmlSerializable::serialize()); })
API(card, void, DESFireAccessInfo_unSerialize__SWIG_0_0, (void* p, const char* xml, const char* root), { obj<DESFireAccessInfo>(p).XmlSerializable::unSerialize(str(xml), str(root)); })
#define AI_KEY(m) \
  API(card, void, DESFireAccessInfo_##m##_set, (void* p, void* k), { obj<DESFireKey>(k); obj<DESFireAccessInfo>(p).m = sp<DESFireKey>(k); }) \
  API(card, void*, DESFireAccessInfo_##m##_get, (void* p), { return hold(obj<DESFireAccessInfo>(p).m); })
AI_KEY(readKey) AI_KEY(writeKey) AI_KEY(masterApplicationKey) AI_KEY(masterCardKey)
MEMBER(DESFireAccessInfo, unsigned char, readKeyno, readKeyno)
MEMBER(DESFireAccessInfo, unsigned char, writeKeyno, writeKeyno)

#define PLAIN_FIELD(S, Name, T, m) \
  API(card, void, Name##_##m##_set, (void* p, T v), { ref<S>(p).m = v; }) \
  API(card, T, Name##_##m##_get, (void* p), { return ref<S>(p).m; })
#define ARRAY_FIELD(S, Name, m, n) \
  API(card, void, Name##_##m##_set, (void* p, unsigned char* v), { if (!v) throw std::invalid_argument("null array"); std::copy(v, v + n, ref<S>(p).m); }) \
  API(card, unsigned char*, Name##_##m##_get, (void* p), { return ref<S>(p).m; })
NEW_PLAIN(card, DFName, new_DFName) DELETE_PLAIN(card, DFName, DFName)
PLAIN_FIELD(DFName, DFName, unsigned, AID)
PLAIN_FIELD(DFName, DFName, unsigned short, FID)
API(card, void, DFName_DF_Name_set, (void* p, const char* s), { fromHex(str(s)); ref<DFName>(p).DF_Name = str(s); })
API(card, char*, DFName_DF_Name_get, (void* p), { return returnString(ref<DFName>(p).DF_Name); })
NEW_PLAIN(card, DFNameVector, new_DFNameVector) DELETE_PLAIN(card, DFNameVector, DFNameVector)
API(card, unsigned, DFNameVector_size, (void* v), { return ref<DFNameVector>(v).size(); })
API(card, void*, DFNameVector_getitem, (void* v, int i), { return new DFName(ref<DFNameVector>(v).at(i)); })
API(card, void, DFNameVector_Add, (void* v, void* x), { ref<DFNameVector>(v).push_back(ref<DFName>(x)); })
NEW_PLAIN(core, UShortCollection, new_UShortCollection) DELETE_PLAIN(core, UShortCollection, UShortCollection)
API(core, unsigned, UShortCollection_size, (void* v), { return ref<UShortCollection>(v).size(); })
API(core, unsigned short, UShortCollection_getitem, (void* v, int i), { return ref<UShortCollection>(v).at(i); })
API(core, void, UShortCollection_Add, (void* v, unsigned short x), { ref<UShortCollection>(v).push_back(x); })
NEW_PLAIN(card, DESFireAccessRights, new_DESFireAccessRights) DELETE_PLAIN(card, DESFireAccessRights, DESFireAccessRights)
PLAIN_FIELD(DESFireAccessRights, DESFireAccessRights, unsigned char, readAccess)
PLAIN_FIELD(DESFireAccessRights, DESFireAccessRights, unsigned char, writeAccess)
PLAIN_FIELD(DESFireAccessRights, DESFireAccessRights, unsigned char, readAndWriteAccess)
PLAIN_FIELD(DESFireAccessRights, DESFireAccessRights, unsigned char, changeAccess)

#define VERSION_FIELD(m) PLAIN_FIELD(DESFireCardVersion, DESFireCommands_DESFireCardVersion, unsigned char, m)
NEW_PLAIN(card, DESFireCardVersion, new_DESFireCommands_DESFireCardVersion) DELETE_PLAIN(card, DESFireCommands_DESFireCardVersion, DESFireCardVersion)
VERSION_FIELD(hardwareVendor) VERSION_FIELD(hardwareType) VERSION_FIELD(hardwareSubType) VERSION_FIELD(hardwareMjVersion)
VERSION_FIELD(hardwareMnVersion) VERSION_FIELD(hardwareStorageSize) VERSION_FIELD(hardwareProtocol)
VERSION_FIELD(softwareVendor) VERSION_FIELD(softwareType) VERSION_FIELD(softwareSubType) VERSION_FIELD(softwareMjVersion)
VERSION_FIELD(softwareMnVersion) VERSION_FIELD(softwareStorageSize) VERSION_FIELD(softwareProtocol)
VERSION_FIELD(cwProd) VERSION_FIELD(yearProd)
ARRAY_FIELD(DESFireCardVersion, DESFireCommands_DESFireCardVersion, uid, 7)
ARRAY_FIELD(DESFireCardVersion, DESFireCommands_DESFireCardVersion, batchNo, 5)
NEW_PLAIN(card, DataFileSetting, new_DESFireCommands_DataFileSetting) DELETE_PLAIN(card, DESFireCommands_DataFileSetting, DataFileSetting)
ARRAY_FIELD(DataFileSetting, DESFireCommands_DataFileSetting, fileSize, 3)
NEW_PLAIN(card, ValueFileSetting, new_DESFireCommands_ValueFileSetting) DELETE_PLAIN(card, DESFireCommands_ValueFileSetting, ValueFileSetting)
PLAIN_FIELD(ValueFileSetting, DESFireCommands_ValueFileSetting, int, lowerLimit)
PLAIN_FIELD(ValueFileSetting, DESFireCommands_ValueFileSetting, int, upperLimit)
PLAIN_FIELD(ValueFileSetting, DESFireCommands_ValueFileSetting, int, limitedCreditValue)
API(card, void, DESFireCommands_ValueFileSetting_limitedCreditEnabled_set, (void* p, unsigned v), { ref<ValueFileSetting>(p).limitedCreditEnabled = v; })
API(card, unsigned, DESFireCommands_ValueFileSetting_limitedCreditEnabled_get, (void* p), { return ref<ValueFileSetting>(p).limitedCreditEnabled; })
NEW_PLAIN(card, RecordFileSetting, new_DESFireCommands_RecordFileSetting) DELETE_PLAIN(card, DESFireCommands_RecordFileSetting, RecordFileSetting)
ARRAY_FIELD(RecordFileSetting, DESFireCommands_RecordFileSetting, recordSize, 3)
ARRAY_FIELD(RecordFileSetting, DESFireCommands_RecordFileSetting, maxNumberRecords, 3)
ARRAY_FIELD(RecordFileSetting, DESFireCommands_RecordFileSetting, currentNumberRecords, 3)
NEW_PLAIN(card, FileSetting, new_DESFireCommands_FileSetting) DELETE_PLAIN(card, DESFireCommands_FileSetting, FileSetting)
PLAIN_FIELD(FileSetting, DESFireCommands_FileSetting, unsigned char, fileType)
PLAIN_FIELD(FileSetting, DESFireCommands_FileSetting, unsigned char, comSett)
ARRAY_FIELD(FileSetting, DESFireCommands_FileSetting, accessRights, 2)
API(card, void*, DESFireCommands_FileSetting_getDataFile, (void* p), { return new DataFileSetting(ref<FileSetting>(p).dataFile); })
API(card, void, DESFireCommands_FileSetting_setDataFile, (void* p, void* v), { ref<FileSetting>(p).dataFile = ref<DataFileSetting>(v); })
API(card, void*, DESFireCommands_FileSetting_getValueFile, (void* p), { return new ValueFileSetting(ref<FileSetting>(p).valueFile); })
API(card, void, DESFireCommands_FileSetting_setValueFile, (void* p, void* v), { ref<FileSetting>(p).valueFile = ref<ValueFileSetting>(v); })
API(card, void*, DESFireCommands_FileSetting_getRecordFile, (void* p), { return new RecordFileSetting(ref<FileSetting>(p).recordFile); })
API(card, void, DESFireCommands_FileSetting_setRecordFile, (void* p, void* v), { ref<FileSetting>(p).recordFile = ref<RecordFileSetting>(v); })

// ---- exports: chip and commands ----
static DESFireCommands& dfc(void* p) { return obj<DESFireCommands>(p); }
static DESFireAccessRights& rightsOf(void* p) { return ref<DESFireAccessRights>(p); }
static std::shared_ptr<DESFireKey> keyOf(void* p) { obj<DESFireKey>(p); return sp<DESFireKey>(p); }
static DESFireLocation& locationOf(void* p) { return DESFireStorageCardService::location(p); }
// A key for an ISO authentication of an algorithm (DESFireISOAlgorithm; 0: the card's): refused
// when the key is of another cipher.
static std::shared_ptr<DESFireKey> isoKey(std::shared_ptr<DESFireKey> key, int algorithm) {
  static const std::map<int, int> types = {{0x02, KT_DES}, {0x04, KT_3K3DES}, {0x09, KT_AES}};
  auto it = types.find(algorithm);
  if (algorithm != 0x00 && it == types.end()) throw std::invalid_argument("unknown DESFire ISO algorithm " + std::to_string(algorithm));
  if (algorithm != 0x00 && it->second != key->type) throw std::invalid_argument("the key is not of the ISO algorithm's cipher");
  return key;
}
static void getKeySettingsOut(DESFireCommands& c, int* s, unsigned char* n, int* t) { c.getKeySettings(s, n, t); }
static void createFromLocation(DESFireCommands& c, void* l, int settings, unsigned char maxNbKeys) {
  auto& loc = locationOf(l);
  auto* ev1 = dynamic_cast<DESFireEV1Location*>(&loc);
  if (ev1 && ev1->useEV1) c.createApplication(loc.aid, settings, maxNbKeys, ev1->cryptoMethod, ev1->applicationFID ? 0x20 : 0, ev1->applicationFID);
  else c.createApplication(loc.aid, settings, maxNbKeys);
}
static void createStdFromLocation(DESFireCommands& c, void* l, void* ar, unsigned size) {
  auto& loc = locationOf(l);
  auto* ev1 = dynamic_cast<DESFireEV1Location*>(&loc);
  c.createDataFile(0xCD, loc.file, loc.securityLevel, rightsOf(ar), size, ev1 ? ev1->fileFID : 0, ev1 && ev1->fileFID);
}
static void setConfig(DESFireCommands& c, bool formatEnabled, bool randomId) { c.setConfiguration(0x00, {(unsigned char)((formatEnabled ? 0 : 1) | (randomId ? 2 : 0))}); }
static void setConfigKey(DESFireCommands& c, DESFireKey& k) {
  ByteVector key = k.bytes;
  key.resize(24);
  c.setConfiguration(0x01, cat(key, {k.version}));
}

// The members that every DESFire commands export prefix shares.
#define DF_COMMON(P, mod) \
  API(mod, unsigned, P##_getFreeMem, (void* p), { return dfc(p).getFreeMem(); }) \
  API(mod, void*, P##_getDFNames, (void* p), { return new DFNameVector(dfc(p).getDFNames()); }) \
  API(mod, void*, P##_getISOFileIDs, (void* p), { return new UShortCollection(dfc(p).getISOFileIDs()); }) \
  API(mod, void*, P##_getCardUID, (void* p), { return new ByteVector(dfc(p).getCardUID()); }) \
  API(mod, void, P##_getKeySettings, (void* p, int* s, unsigned char* n, int* t), { getKeySettingsOut(dfc(p), s, n, t); }) \
  API(mod, void, P##_authenticateAES, (void* p, unsigned char keyno), { auto& c = dfc(p); c.authenticate(keyno, c.crypto->getKey(0, keyno), ISO); }) \
  API(mod, void, P##_authenticateISO__SWIG_0, (void* p, unsigned char keyno, int alg), { auto& c = dfc(p); c.authenticate(keyno, isoKey(c.crypto->getKey(0, keyno), alg), ISO); }) \
  API(mod, void, P##_authenticateISO__SWIG_1, (void* p, unsigned char keyno), { auto& c = dfc(p); c.authenticate(keyno, c.crypto->getKey(0, keyno), ISO); }) \
  API(mod, void, P##_setConfiguration__SWIG_0, (void* p, unsigned f, unsigned r), { setConfig(dfc(p), f, r); }) \
  API(mod, void, P##_setConfiguration__SWIG_1, (void* p, void* k), { setConfigKey(dfc(p), obj<DESFireKey>(k)); }) \
  API(mod, void, P##_setConfiguration__SWIG_2, (void* p, void* ats), { dfc(p).setConfiguration(0x02, ref<ByteVector>(ats)); }) \
  API(mod, void*, P##_getISO7816Commands, (void* p), { return hold(isoCommands(dfc(p))); })

DELETE_SHARED(card, DESFireCommands) UPCAST(card, DESFireCommands, Commands)
API(card, void, DESFireCommands_erase, (void* p), { dfc(p).erase(); })
API(card, void, DESFireCommands_selectApplication__SWIG_0, (void* p, void* l), { dfc(p).selectApplication(locationOf(l).aid); })
API(card, void, DESFireCommands_selectApplication__SWIG_1, (void* p, unsigned aid), { dfc(p).selectApplication(aid); })
API(card, void, DESFireCommands_createApplication__SWIG_0, (void* p, void* l, int s, unsigned char n), { createFromLocation(dfc(p), l, s, n); })
API(card, void, DESFireCommands_createApplication__SWIG_1, (void* p, unsigned aid, int s, unsigned char n), { dfc(p).createApplication(aid, s, n); })
API(card, void, DESFireCommands_createStdDataFile__SWIG_0, (void* p, void* l, void* ar, unsigned size), { createStdFromLocation(dfc(p), l, ar, size); })
API(card, void, DESFireCommands_createStdDataFile__SWIG_1, (void* p, unsigned char f, int m, void* ar, unsigned size), { dfc(p).createDataFile(0xCD, f, m, rightsOf(ar), size, 0, false); })
API(card, void, DESFireCommands_createBackupFile, (void* p, unsigned char f, int m, void* ar, unsigned size), { dfc(p).createDataFile(0xCB, f, m, rightsOf(ar), size, 0, false); })
API(card, void, DESFireCommands_createValueFile, (void* p, unsigned char f, int m, void* ar, int lo, int hi, int v, unsigned lc), { dfc(p).createValueFile(f, m, rightsOf(ar), lo, hi, v, lc); })
API(card, void, DESFireCommands_createLinearRecordFile, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max), { dfc(p).createRecordFile(0xC1, f, m, rightsOf(ar), size, max, 0, false); })
API(card, void, DESFireCommands_createCyclicRecordFile, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max), { dfc(p).createRecordFile(0xC0, f, m, rightsOf(ar), size, max, 0, false); })
API(card, int, DESFireCommands_getEncryptionMode__SWIG_0, (void* p, unsigned char f, unsigned read, unsigned* need), {
  bool n = false; int m = dfc(p).getEncryptionMode(dfc(p).getFileSettings(f), read, &n); if (need) *need = n; return m;
})
API(card, int, DESFireCommands_getEncryptionMode__SWIG_1, (void* p, unsigned char f, unsigned read), { return dfc(p).getEncryptionMode(dfc(p).getFileSettings(f), read, nullptr); })
API(card, int, DESFireCommands_getEncryptionMode__SWIG_2, (void* p, void* fs, unsigned read, unsigned* need), {
  bool n = false; int m = dfc(p).getEncryptionMode(ref<FileSetting>(fs), read, &n); if (need) *need = n; return m;
})
API(card, int, DESFireCommands_getEncryptionMode__SWIG_3, (void* p, void* fs, unsigned read), { return dfc(p).getEncryptionMode(ref<FileSetting>(fs), read, nullptr); })
API(card, unsigned, DESFireCommands_getFileLength, (void* p, unsigned char f), { return dfc(p).fileLength(f); })
API(card, void, DESFireCommands_deleteApplication, (void* p, unsigned aid), { dfc(p).deleteApplication(aid); })
API(card, void*, DESFireCommands_getApplicationIDs, (void* p), { return new std::vector<unsigned>(dfc(p).getApplicationIDs()); })
API(card, void, DESFireCommands_changeKey, (void* p, unsigned char n, void* k), { dfc(p).changeKey(n, keyOf(k)); })
API(card, void, DESFireCommands_getKeySettings, (void* p, int* s, unsigned char* n), { getKeySettingsOut(dfc(p), s, n, nullptr); })
API(card, void, DESFireCommands_changeKeySettings, (void* p, int s), { dfc(p).changeKeySettings(s); })
API(card, void*, DESFireCommands_getFileIDs, (void* p), { return new ByteVector(dfc(p).getFileIDs()); })
API(card, void*, DESFireCommands_getFileSettings, (void* p, unsigned char f), { return new FileSetting(dfc(p).getFileSettings(f)); })
API(card, void, DESFireCommands_changeFileSettings, (void* p, unsigned char f, int m, void* ar, unsigned plain), { dfc(p).changeFileSettings(f, m, rightsOf(ar), plain); })
API(card, void, DESFireCommands_deleteFile, (void* p, unsigned char f), { dfc(p).deleteFile(f); })
API(card, void*, DESFireCommands_readData, (void* p, unsigned char f, unsigned off, unsigned len, int m), { return new ByteVector(dfc(p).readData(f, off, len, m)); })
API(card, void, DESFireCommands_writeData, (void* p, unsigned char f, unsigned off, void* d, int m), { dfc(p).writeData(f, off, ref<ByteVector>(d), m); })
API(card, int, DESFireCommands_getValue, (void* p, unsigned char f, int m), { return dfc(p).getValue(f, m); })
API(card, void, DESFireCommands_credit, (void* p, unsigned char f, unsigned v, int m), { dfc(p).valueOp(0x0C, f, v, m); })
API(card, void, DESFireCommands_debit, (void* p, unsigned char f, unsigned v, int m), { dfc(p).valueOp(0xDC, f, v, m); })
API(card, void, DESFireCommands_limitedCredit, (void* p, unsigned char f, int v, int m), { dfc(p).valueOp(0x1C, f, v, m); })
API(card, void, DESFireCommands_writeRecord, (void* p, unsigned char f, unsigned off, void* d, int m), { dfc(p).writeRecord(f, off, ref<ByteVector>(d), m); })
API(card, void*, DESFireCommands_readRecords, (void* p, unsigned char f, unsigned off, unsigned n, int m), { return new ByteVector(dfc(p).readRecords(f, off, n, m)); })
API(card, void, DESFireCommands_clearRecordFile, (void* p, unsigned char f), { dfc(p).command(0xEB, {f}); })
API(card, void, DESFireCommands_commitTransaction, (void* p), { dfc(p).command(0xC7, {}); })
API(card, void, DESFireCommands_abortTransaction, (void* p), { dfc(p).command(0xA7, {}); })
API(card, void, DESFireCommands_authenticate__SWIG_0, (void* p, unsigned char n), { dfc(p).authenticate(n); })
API(card, void, DESFireCommands_authenticate__SWIG_1, (void* p), { dfc(p).authenticate(0); })
API(card, void, DESFireCommands_authenticate__SWIG_2, (void* p, unsigned char n, void* k), { dfc(p).authenticate(n, keyOf(k)); })
API(card, void*, DESFireCommands_getVersion, (void* p), { return new DESFireCardVersion(dfc(p).getVersion()); })
API(card, void*, DESFireCommands_IKS_getLastReadSignature, (void* p), { return new SignatureResult(dfc(p).crypto->iks.last_sig); })

// DESFireEV1Commands: the EV1 members of the same commands object.
UPCAST(card, DESFireEV1Commands, Commands)
DELETE_SHARED(card, DESFireEV1Commands)
DF_COMMON(DESFireEV1Commands, card)
API(card, void, DESFireEV1Commands_selectApplication__SWIG_1, (void* p, unsigned aid), { dfc(p).selectApplication(aid); })
API(card, void, DESFireEV1Commands_selectApplication__SWIG_0, (void* p, void* l), { dfc(p).selectApplication(locationOf(l).aid); })
API(card, void, DESFireEV1Commands_createStdDataFile__SWIG_0, (void* p, void* l, void* ar, unsigned size), { createStdFromLocation(dfc(p), l, ar, size); })
API(card, void, DESFireEV1Commands_createApplication__SWIG_0, (void* p, void* l, int s, unsigned char n), { createFromLocation(dfc(p), l, s, n); })
API(card, void, DESFireEV1Commands_createApplication__SWIG_1, (void* p, unsigned aid, int s, unsigned char n, int t, int fid, unsigned short isoFid, void* name), { dfc(p).createApplication(aid, s, n, t, fid, isoFid, ref<ByteVector>(name)); })
API(card, void, DESFireEV1Commands_createApplication__SWIG_2, (void* p, unsigned aid, int s, unsigned char n, int t, int fid, unsigned short isoFid), { dfc(p).createApplication(aid, s, n, t, fid, isoFid); })
API(card, void, DESFireEV1Commands_createApplication__SWIG_3, (void* p, unsigned aid, int s, unsigned char n, int t, int fid), { dfc(p).createApplication(aid, s, n, t, fid); })
API(card, void, DESFireEV1Commands_createApplication__SWIG_4, (void* p, unsigned aid, int s, unsigned char n, int t), { dfc(p).createApplication(aid, s, n, t); })
API(card, void, DESFireEV1Commands_createStdDataFile__SWIG_1, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned short fid), { dfc(p).createDataFile(0xCD, f, m, rightsOf(ar), size, fid, true); })
API(card, void, DESFireEV1Commands_createStdDataFile__SWIG_2, (void* p, unsigned char f, int m, void* ar, unsigned size), { dfc(p).createDataFile(0xCD, f, m, rightsOf(ar), size, 0, false); })
API(card, void, DESFireEV1Commands_createBackupFile__SWIG_0, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned short fid), { dfc(p).createDataFile(0xCB, f, m, rightsOf(ar), size, fid, true); })
API(card, void, DESFireEV1Commands_createBackupFile__SWIG_1, (void* p, unsigned char f, int m, void* ar, unsigned size), { dfc(p).createDataFile(0xCB, f, m, rightsOf(ar), size, 0, false); })
API(card, void, DESFireEV1Commands_createLinearRecordFile__SWIG_0, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max, unsigned short fid), { dfc(p).createRecordFile(0xC1, f, m, rightsOf(ar), size, max, fid, true); })
API(card, void, DESFireEV1Commands_createLinearRecordFile__SWIG_1, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max), { dfc(p).createRecordFile(0xC1, f, m, rightsOf(ar), size, max, 0, false); })
API(card, void, DESFireEV1Commands_createCyclicRecordFile__SWIG_0, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max, unsigned short fid), { dfc(p).createRecordFile(0xC0, f, m, rightsOf(ar), size, max, fid, true); })
API(card, void, DESFireEV1Commands_createCyclicRecordFile__SWIG_1, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max), { dfc(p).createRecordFile(0xC0, f, m, rightsOf(ar), size, max, 0, false); })

// DESFireEV1ISO7816Commands: the commands that PC/SC and ISO 7816 readers give.
API(reader, void*, new_DESFireEV1ISO7816Commands__SWIG_0, (), { return hold(std::make_shared<DESFireEV1ISO7816Commands>()); })
API(reader, void*, new_DESFireEV1ISO7816Commands__SWIG_1, (const char* type), { auto c = std::make_shared<DESFireEV1ISO7816Commands>(); c->cmdType = str(type); return hold(c); })
DELETE_SHARED(reader, DESFireEV1ISO7816Commands)
DELETE_SHARED(reader, DESFireISO7816Commands)
API(reader, void*, DESFireISO7816Commands_SWIGSmartPtrUpcast, (void* p), { return p ? new std::shared_ptr<DESFireCommands>(sp<DESFireISO7816Commands>(p)) : nullptr; })
API(reader, void, DESFireEV1ISO7816Commands_selectApplication, (void* p, unsigned aid), { dfc(p).selectApplication(aid); })
API(reader, void*, DESFireEV1ISO7816Commands_SWIGSmartPtrUpcast, (void* p), { return p ? new std::shared_ptr<DESFireISO7816Commands>(sp<DESFireEV1ISO7816Commands>(p)) : nullptr; })
DF_COMMON(DESFireEV1ISO7816Commands, reader)
API(reader, void, DESFireEV1ISO7816Commands_authenticate, (void* p, unsigned char n, void* k), { dfc(p).authenticate(n, keyOf(k)); })
API(reader, void, DESFireEV1ISO7816Commands_createApplication__SWIG_0, (void* p, unsigned aid, int s, unsigned char n, int t, int fid, unsigned short isoFid, void* name), { dfc(p).createApplication(aid, s, n, t, fid, isoFid, ref<ByteVector>(name)); })
API(reader, void, DESFireEV1ISO7816Commands_createApplication__SWIG_1, (void* p, unsigned aid, int s, unsigned char n, int t, int fid, unsigned short isoFid), { dfc(p).createApplication(aid, s, n, t, fid, isoFid); })
API(reader, void, DESFireEV1ISO7816Commands_createApplication__SWIG_2, (void* p, unsigned aid, int s, unsigned char n, int t, int fid), { dfc(p).createApplication(aid, s, n, t, fid); })
API(reader, void, DESFireEV1ISO7816Commands_createApplication__SWIG_3, (void* p, unsigned aid, int s, unsigned char n, int t), { dfc(p).createApplication(aid, s, n, t); })
API(reader, void, DESFireEV1ISO7816Commands_createStdDataFile, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned short fid), { dfc(p).createDataFile(0xCD, f, m, rightsOf(ar), size, fid, true); })
API(reader, void, DESFireEV1ISO7816Commands_createBackupFile, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned short fid), { dfc(p).createDataFile(0xCB, f, m, rightsOf(ar), size, fid, true); })
API(reader, void, DESFireEV1ISO7816Commands_createLinearRecordFile, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max, unsigned short fid), { dfc(p).createRecordFile(0xC1, f, m, rightsOf(ar), size, max, fid, true); })
API(reader, void, DESFireEV1ISO7816Commands_createCyclicRecordFile, (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max, unsigned short fid), { dfc(p).createRecordFile(0xC0, f, m, rightsOf(ar), size, max, fid, true); })
API(reader, void, DESFireEV1ISO7816Commands_iso_authenticate__SWIG_0, (void* p, void* k, int alg, unsigned master, unsigned char n), { dfc(p).authenticate(n, isoKey(keyOf(k), alg), ISO); })
API(reader, void, DESFireEV1ISO7816Commands_iso_authenticate__SWIG_1, (void* p, void* k, int alg, unsigned master), { dfc(p).authenticate(0, isoKey(keyOf(k), alg), ISO); })
API(reader, void, DESFireEV1ISO7816Commands_iso_authenticate__SWIG_2, (void* p, void* k, int alg), { dfc(p).authenticate(0, isoKey(keyOf(k), alg), ISO); })
API(reader, void, DESFireEV1ISO7816Commands_iso_authenticate__SWIG_3, (void* p, void* k), { dfc(p).authenticate(0, keyOf(k), ISO); })
API(reader, void, DESFireEV1ISO7816Commands_pkcs_iso_authenticate__SWIG_0, (void* p, void* k, unsigned master, unsigned char n), { dfc(p).authenticate(n, keyOf(k), ISO); })
API(reader, void, DESFireEV1ISO7816Commands_pkcs_iso_authenticate__SWIG_1, (void* p, void* k, unsigned master), { dfc(p).authenticate(0, keyOf(k), ISO); })
API(reader, void, DESFireEV1ISO7816Commands_pkcs_iso_authenticate__SWIG_2, (void* p, void* k), { dfc(p).authenticate(0, keyOf(k), ISO); })
API(reader, void, DESFireEV1ISO7816Commands_sam_iso_authenticate, (void* p, void* k, int alg, unsigned master, unsigned char n), { dfc(p); throw std::runtime_error("a SAM authentication needs a key kept in a SAM, and no key storage of the library names a SAM's key entry"); })
// With a key kept on the key server (iks.cpp): the server's last signed answer is the commands' crypto's.
SignatureResult lastServerSignature(Chip& chip) {
  auto commands = std::dynamic_pointer_cast<DESFireCommands>(chip.commands);
  return commands ? commands->crypto->iks.last_sig : SignatureResult();
}
static std::shared_ptr<DESFireKey> serverKey(void* k, bool aes) {
  auto key = keyOf(k);
  if (!iksStorage(*key)) throw std::invalid_argument("the key is not kept on the key server");
  if (aes != (key->type == KT_AES)) throw std::invalid_argument(aes ? "an AES key is expected" : "a DES or 3K3DES key is expected");
  return key;
}
API(reader, void, DESFireEV1ISO7816Commands_iks_iso_authenticate, (void* p, void* k, unsigned master, unsigned char n), { dfc(p).authenticate(n, serverKey(k, false), ISO); })
API(reader, void, DESFireEV1ISO7816Commands_iks_authenticateAES, (void* p, void* k, unsigned char n), { dfc(p).authenticate(n, serverKey(k, true), ISO); })
// A DESFire key here carries no diversification: the server is asked for none.
API(reader, void*, DESFireEV1ISO7816Commands_extract_iks_div_info, (void* p, void* k, unsigned char n), { dfc(p); keyOf(k); return new MyDivInfo(); })
API(reader, void*, DESFireEV1ISO7816Commands_IKS_getLastReadSignature, (void* p), { return new SignatureResult(dfc(p).crypto->iks.last_sig); })
API(reader, void*, DESFireEV1ISO7816Commands_readData, (void* p, unsigned char f, unsigned off, unsigned len, int m), { return new ByteVector(dfc(p).readData(f, off, len, m)); })
API(reader, void*, DESFireEV1ISO7816Commands_readRecords, (void* p, unsigned char f, unsigned off, unsigned n, int m), { return new ByteVector(dfc(p).readRecords(f, off, n, m)); })
API(reader, void, DESFireEV1ISO7816Commands_changeFileSettings, (void* p, unsigned char f, int m, void* ar, unsigned plain), { dfc(p).changeFileSettings(f, m, rightsOf(ar), plain); })
API(reader, void, DESFireEV1ISO7816Commands_changeKeySettings, (void* p, int s), { dfc(p).changeKeySettings(s); })
API(reader, void, DESFireEV1ISO7816Commands_changeKey, (void* p, unsigned char n, void* k), { dfc(p).changeKey(n, keyOf(k)); })
API(reader, void*, DESFireEV1ISO7816Commands_getVersion, (void* p), { return new DESFireCardVersion(dfc(p).getVersion()); })
API(reader, void*, DESFireEV1ISO7816Commands_getApplicationIDs, (void* p), { return new std::vector<unsigned>(dfc(p).getApplicationIDs()); })
API(reader, void*, DESFireEV1ISO7816Commands_getFileIDs, (void* p), { return new ByteVector(dfc(p).getFileIDs()); })
API(reader, int, DESFireEV1ISO7816Commands_getValue, (void* p, unsigned char f, int m), { return dfc(p).getValue(f, m); })
API(reader, void*, DESFireEV1ISO7816Commands_getChip, (void* p), {
  auto& c = dfc(p);
  c.heldChip = c.chip.lock();
  return c.heldChip ? &c.heldChip : nullptr;
})
API(reader, void*, DESFireEV1ISO7816Commands_getReaderCardAdapter, (void* p), { return hold(dfc(p).adapter); })

DELETE_SHARED(card, DESFireChip) UPCAST(card, DESFireChip, Chip)
API(card, void*, DESFireChip_getApplicationLocation, (void* p), {
  auto* chip = dynamic_cast<DESFireEV1Chip*>(&obj<DESFireChip>(p));
  if (!chip) throw std::invalid_argument("not a DESFire EV1 chip");
  return hold(chip->applicationLocation());
})
DELETE_SHARED(card, DESFireEV1Chip) UPCAST(card, DESFireEV1Chip, DESFireChip)
API(card, void*, new_DESFireEV1Chip__SWIG_0, (), { return hold(std::make_shared<DESFireEV1Chip>()); })
API(card, void*, new_DESFireEV1Chip__SWIG_1, (const char* type), { return hold(std::make_shared<DESFireEV1Chip>(str(type))); })
API(card, void*, DESFireEV1Chip_getRootLocationNode, (void* p), { return hold(obj<DESFireEV1Chip>(p).getRootLocationNode()); })
API(card, void*, DESFireEV1Chip_getApplicationLocation, (void* p), { return hold(obj<DESFireEV1Chip>(p).applicationLocation()); })
API(card, void*, DESFireEV1Chip_getService, (void* p, int type), { return obj<DESFireEV1Chip>(p).getService(type); })
API(card, void*, DESFireEV1Chip_createLocation, (void* p), {
  auto& c = obj<DESFireEV1Chip>(p);
  c.locations.push_back(std::make_shared<DESFireEV1Location>());
  return &c.locations.back();
})
API(card, void*, DESFireEV1Chip_getDESFireEV1Commands, (void* p), { return hold(std::static_pointer_cast<DESFireCommands>(obj<DESFireEV1Chip>(p).desfire())); })

// ---- exports: services ----
static Location* loc(void* p) { return p ? &obj<Location>(p) : nullptr; }
static AccessInfo* info(void* p) { return p ? &obj<AccessInfo>(p) : nullptr; }
#define SERVICE_UPCAST(C, Base) API(card, void*, C##_SWIGSmartPtrUpcast, (void* p), { return p ? new std::shared_ptr<Base>(sp<C>(p)) : nullptr; })
API(card, void*, new_DESFireStorageCardService, (void* chip), { return hold(std::make_shared<DESFireStorageCardService>(sp<Chip>(chip))); })
DELETE_SHARED(card, DESFireStorageCardService) SERVICE_UPCAST(DESFireStorageCardService, StorageCardService)
API(card, char*, DESFireStorageCardService_getCSType, (void* p), { return returnString(obj<DESFireStorageCardService>(p).getCSType()); })
API(card, void*, DESFireStorageCardService_readData, (void* p, void* l, void* ai, unsigned n, int behavior), { return new ByteVector(obj<DESFireStorageCardService>(p).readData(loc(l), info(ai), n, behavior)); })
API(card, void, DESFireStorageCardService_writeData, (void* p, void* l, void* ai, void* aiw, void* d, int behavior), { obj<DESFireStorageCardService>(p).writeData(loc(l), info(ai), info(aiw), ref<ByteVector>(d), behavior); })
API(card, void*, DESFireStorageCardService_readDataHeader, (void* p, void* l, void* ai), { return new ByteVector(obj<DESFireStorageCardService>(p).readDataHeader(loc(l), info(ai))); })
API(card, void, DESFireStorageCardService_erase__SWIG_0, (void* p), { obj<DESFireStorageCardService>(p).cmd()->erase(); })
API(card, void, DESFireStorageCardService_erase__SWIG_1, (void* p, void* l, void* ai), { obj<DESFireStorageCardService>(p).erase(loc(l), info(ai)); })
DELETE_SHARED(card, ISO7816NFCTag4CardService) SERVICE_UPCAST(ISO7816NFCTag4CardService, CardService)
#define NFC_MEMBERS(C) \
  API(card, void*, C##_readNDEFFile__SWIG_0, (void* p, void* name, unsigned short fid), { return obj<C>(p).readNDEFFile(ref<ByteVector>(name), fid); }) \
  API(card, void*, C##_readNDEFFile__SWIG_1, (void* p, void* name), { return obj<C>(p).readNDEFFile(ref<ByteVector>(name), 0xE104); }) \
  API(card, void*, C##_readNDEFFile__SWIG_2, (void* p), { return obj<C>(p).readNDEFFile({}, 0xE104); }) \
  API(card, void, C##_writeNDEF, (void* p, void* m), { obj<C>(p).writeNDEF(m); }) \
  API(card, void, C##_eraseNDEF, (void* p), { obj<C>(p).eraseNDEF(); })
NFC_MEMBERS(ISO7816NFCTag4CardService)
NFC_MEMBERS(DESFireEV1NFCTag4CardService)
API(card, void*, new_DESFireEV1NFCTag4CardService, (void* chip), { return hold(std::make_shared<DESFireEV1NFCTag4CardService>(sp<Chip>(chip))); })
DELETE_SHARED(card, DESFireEV1NFCTag4CardService) SERVICE_UPCAST(DESFireEV1NFCTag4CardService, ISO7816NFCTag4CardService)
API(card, char*, DESFireEV1NFCTag4CardService_getCSType, (void* p), { return returnString(obj<DESFireEV1NFCTag4CardService>(p).getCSType()); })
#define NFC(p) obj<DESFireEV1NFCTag4CardService>(p)
API(card, void, DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_0, (void* p, unsigned aid, void* k, unsigned short a, unsigned short cc, unsigned short nd, unsigned short size), { NFC(p).createNFCApplication(aid, keyOf(k), a, cc, nd, size); })
API(card, void, DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_1, (void* p, unsigned aid, void* k, unsigned short a, unsigned short cc, unsigned short nd), { NFC(p).createNFCApplication(aid, keyOf(k), a, cc, nd, 0xFF); })
API(card, void, DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_2, (void* p, unsigned aid, void* k, unsigned short a, unsigned short cc), { NFC(p).createNFCApplication(aid, keyOf(k), a, cc, 0xE104, 0xFF); })
API(card, void, DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_3, (void* p, unsigned aid, void* k, unsigned short a), { NFC(p).createNFCApplication(aid, keyOf(k), a, 0xE103, 0xE104, 0xFF); })
API(card, void, DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_4, (void* p, unsigned aid, void* k), { NFC(p).createNFCApplication(aid, keyOf(k), 0xE105, 0xE103, 0xE104, 0xFF); })
API(card, void, DESFireEV1NFCTag4CardService_deleteNFCApplication, (void* p, unsigned aid, void* k), { NFC(p).deleteNFCApplication(aid, keyOf(k)); })
API(card, void, DESFireCrypto_setDefaultKeysAt, (void* p, void* l), {
  auto& loc = locationOf(l);
  auto& c = obj<DESFireCrypto>(p);
  for (auto& [k, key] : c.keys) if (std::get<0>(k) == loc.aid) key = std::make_shared<DESFireKey>();
})
API(card, void*, new_DESFireJsonDumpCardService, (void* chip), { return hold(std::make_shared<DESFireJsonDumpCardService>(sp<Chip>(chip))); })
DELETE_SHARED(card, DESFireJsonDumpCardService) SERVICE_UPCAST(DESFireJsonDumpCardService, JsonDumpCardService)

// ---- the DESFire EV1 commands of an STid STR reader ----
// The reader keeps keys of its own: one in RAM (the last volatile load) and others in EEPROM, by
// index in the order they were loaded; it authenticates with them, and changes a card key from
// one index to another. Its PPS baud rates are kept; releasing the RF field resets the card.
class DESFireEV1STidSTRCommands : public DESFireCommands {
 public:
  NAMES(DESFireEV1STidSTRCommands, DESFireCommands)
  enum KeyLocation { RAM = 0, INDEXED = 1 };
  std::shared_ptr<DESFireKey> ramKey;
  std::vector<std::shared_ptr<DESFireKey>> eeprom;
  int readerToChip = 0, chipToReader = 0;

  void loadKey(std::shared_ptr<DESFireKey> key, bool diversify, bool isVolatile) {
    if (diversify) {
      auto d = std::make_shared<DESFireKey>();
      d->setKeyType(key->type);
      d->bytes = desfire::diversify(key->type, key->bytes, card().uid);
      key = d;
    }
    if (isVolatile) ramKey = key;
    else eeprom.push_back(key);
  }
  std::shared_ptr<DESFireKey> readerKey(int location, unsigned char index, int type) {
    std::shared_ptr<DESFireKey> k = location == RAM ? ramKey : index < eeprom.size() ? eeprom[index] : nullptr;
    if (!k) throw std::invalid_argument("the reader holds no key at " + std::string(location == RAM ? "RAM" : "EEPROM index " + std::to_string(index)));
    auto typed = std::make_shared<DESFireKey>(*k);
    typed->setKeyType(type);
    return typed;
  }
  void changeKeyIndex(unsigned char keyno, int type, unsigned char version, unsigned char newIndex, unsigned char oldIndex) {
    crypto->setKey(currentAid(), 0, keyno, readerKey(INDEXED, oldIndex, type));
    auto key = readerKey(INDEXED, newIndex, type);
    key->version = version;
    changeKey(keyno, key);
  }
  void changePPS(int r2c, int c2r) {
    if (r2c < 0 || r2c > 3 || c2r < 0 || c2r > 3) throw std::invalid_argument("unknown DESFire baud rate");
    readerToChip = r2c; chipToReader = c2r;
  }
  void releaseRFIDField() { card().session.clear(); crypto->selectApplication(0); }
};
COMMANDS_FOR("STidSTR", "DESFireEV1", DESFireEV1STidSTRCommands)

static DESFireEV1STidSTRCommands& stid(void* p) { return obj<DESFireEV1STidSTRCommands>(p); }
API(reader, void*, new_DESFireEV1STidSTRCommands__SWIG_0, (), { return hold(std::make_shared<DESFireEV1STidSTRCommands>()); })
API(reader, void*, new_DESFireEV1STidSTRCommands__SWIG_1, (const char* type), { auto c = std::make_shared<DESFireEV1STidSTRCommands>(); c->cmdType = str(type); return hold(c); })
DELETE_SHARED(reader, DESFireEV1STidSTRCommands) UPCAST(reader, DESFireEV1STidSTRCommands, Commands)
#define STID DESFireEV1STidSTRCommands
#define S(name) DESFireEV1STidSTRCommands_##name
API(reader, void*, S(scanDESFire), (void* p), { return new ByteVector(stid(p).card().uid); })
API(reader, void, S(releaseRFIDField), (void* p), { stid(p).releaseRFIDField(); })
API(reader, void, S(changePPS), (void* p, int r2c, int c2r), { stid(p).changePPS(r2c, c2r); })
API(reader, void, S(loadKey__SWIG_0), (void* p, void* k), { stid(p).loadKey(keyOf(k), false, true); })
API(reader, void, S(loadKey__SWIG_1), (void* p, void* k, unsigned div, unsigned isVolatile), {
  auto key = std::make_shared<DESFireKey>();
  key->setKeyType(ref<ByteVector>(k).size() == 24 ? KT_3K3DES : KT_DES);
  key->setBytes(ref<ByteVector>(k));
  stid(p).loadKey(key, div, isVolatile);
})
API(reader, void, S(authenticate__SWIG_0), (void* p, int loc, unsigned char keyno, int type, unsigned char index), { stid(p).authenticate(keyno, stid(p).readerKey(loc, index, type)); })
API(reader, void, S(authenticate__SWIG_1), (void* p, unsigned char keyno), { stid(p).authenticate(keyno); })
API(reader, void, S(authenticate__SWIG_2), (void* p, unsigned char keyno, void* k), { stid(p).authenticate(keyno, keyOf(k)); })
API(reader, void, S(authenticateAES), (void* p, unsigned char keyno), { auto& c = stid(p); c.authenticate(keyno, c.crypto->getKey(0, keyno), ISO); })
API(reader, void, S(authenticateISO__SWIG_0), (void* p, unsigned char keyno, int alg), { auto& c = stid(p); c.authenticate(keyno, isoKey(c.crypto->getKey(0, keyno), alg), ISO); })
API(reader, void, S(authenticateISO__SWIG_1), (void* p, unsigned char keyno), { auto& c = stid(p); c.authenticate(keyno, c.crypto->getKey(0, keyno), ISO); })
API(reader, void, S(changeKeyIndex), (void* p, unsigned char keyno, int type, unsigned char version, unsigned char newIndex, unsigned char oldIndex), { stid(p).changeKeyIndex(keyno, type, version, newIndex, oldIndex); })
API(reader, unsigned char, S(getKeyVersion), (void* p, unsigned char keyno), { return stid(p).command(0x64, {keyno}).at(0); })
API(reader, void, S(getVersion), (void* p, void* v), { ref<DESFireCardVersion>(v) = stid(p).getVersion(); })
API(reader, void, S(getFileSettings), (void* p, unsigned char f, void* fs), { ref<FileSetting>(fs) = stid(p).getFileSettings(f); })
API(reader, void, S(getValue), (void* p, unsigned char f, int m, unsigned* v), { if (!v) throw std::invalid_argument("null value"); *v = stid(p).getValue(f, m); })
API(reader, void, S(getKeySettings__SWIG_0), (void* p, int* s, unsigned char* n), { stid(p).getKeySettings(s, n, nullptr); })
API(reader, void, S(getKeySettings__SWIG_1), (void* p, int* s, unsigned char* n, int* t), { stid(p).getKeySettings(s, n, t); })
API(reader, void*, S(getSTidSTRReaderCardAdapter), (void* p), {
  auto& a = stid(p).adapter;
  if (a && a->classNames().find("STidSTRReaderCardAdapter") == std::string::npos) throw std::runtime_error("the commands' adapter is not an STid STR one");
  return hold(a);
})
API(reader, char*, S(STidKeyLocationTypeStr), (int t), {
  if (t != STID::RAM && t != STID::INDEXED) throw std::invalid_argument("unknown STid key location");
  return returnString(t == STID::RAM ? "STID_DF_KEYLOC_RAM" : "STID_DF_KEYLOC_INDEXED");
})
API(reader, void, S(selectApplication), (void* p, unsigned aid), { stid(p).selectApplication(aid); })
API(reader, void, S(deleteApplication), (void* p, unsigned aid), { stid(p).deleteApplication(aid); })
API(reader, void, S(createApplication__SWIG_0), (void* p, unsigned aid, int s, unsigned char n), { stid(p).createApplication(aid, s, n); })
API(reader, void, S(createApplication__SWIG_1), (void* p, unsigned aid, int s, unsigned char n, int t, int fid, unsigned short isoFid, void* name), { stid(p).createApplication(aid, s, n, t, fid, isoFid, ref<ByteVector>(name)); })
API(reader, void, S(createApplication__SWIG_2), (void* p, unsigned aid, int s, unsigned char n, int t, int fid, unsigned short isoFid), { stid(p).createApplication(aid, s, n, t, fid, isoFid); })
API(reader, void, S(createApplication__SWIG_3), (void* p, unsigned aid, int s, unsigned char n, int t, int fid), { stid(p).createApplication(aid, s, n, t, fid); })
API(reader, void, S(createApplication__SWIG_4), (void* p, unsigned aid, int s, unsigned char n, int t), { stid(p).createApplication(aid, s, n, t); })
API(reader, void, S(createStdDataFile__SWIG_0), (void* p, unsigned char f, int m, void* ar, unsigned size), { stid(p).createDataFile(0xCD, f, m, rightsOf(ar), size, 0, false); })
API(reader, void, S(createStdDataFile__SWIG_1), (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned short fid), { stid(p).createDataFile(0xCD, f, m, rightsOf(ar), size, fid, true); })
API(reader, void, S(createBackupFile__SWIG_0), (void* p, unsigned char f, int m, void* ar, unsigned size), { stid(p).createDataFile(0xCB, f, m, rightsOf(ar), size, 0, false); })
API(reader, void, S(createBackupFile__SWIG_1), (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned short fid), { stid(p).createDataFile(0xCB, f, m, rightsOf(ar), size, fid, true); })
API(reader, void, S(createLinearRecordFile__SWIG_0), (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max), { stid(p).createRecordFile(0xC1, f, m, rightsOf(ar), size, max, 0, false); })
API(reader, void, S(createLinearRecordFile__SWIG_1), (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max, unsigned short fid), { stid(p).createRecordFile(0xC1, f, m, rightsOf(ar), size, max, fid, true); })
API(reader, void, S(createCyclicRecordFile__SWIG_0), (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max), { stid(p).createRecordFile(0xC0, f, m, rightsOf(ar), size, max, 0, false); })
API(reader, void, S(createCyclicRecordFile__SWIG_1), (void* p, unsigned char f, int m, void* ar, unsigned size, unsigned max, unsigned short fid), { stid(p).createRecordFile(0xC0, f, m, rightsOf(ar), size, max, fid, true); })
API(reader, void, S(createValueFile), (void* p, unsigned char f, int m, void* ar, int lo, int hi, int v, unsigned lc), { stid(p).createValueFile(f, m, rightsOf(ar), lo, hi, v, lc); })
API(reader, void, S(deleteFile), (void* p, unsigned char f), { stid(p).deleteFile(f); })
API(reader, void, S(changeFileSettings), (void* p, unsigned char f, int m, void* ar, unsigned plain), { stid(p).changeFileSettings(f, m, rightsOf(ar), plain); })
API(reader, void, S(changeKeySettings), (void* p, int s), { stid(p).changeKeySettings(s); })
API(reader, void, S(changeKey), (void* p, unsigned char n, void* k), { stid(p).changeKey(n, keyOf(k)); })
API(reader, void*, S(getApplicationIDs), (void* p), { return new std::vector<unsigned>(stid(p).getApplicationIDs()); })
API(reader, void*, S(getFileIDs), (void* p), { return new ByteVector(stid(p).getFileIDs()); })
API(reader, void*, S(getDFNames), (void* p), { return new DFNameVector(stid(p).getDFNames()); })
API(reader, void*, S(getISOFileIDs), (void* p), { return new UShortCollection(stid(p).getISOFileIDs()); })
API(reader, unsigned, S(getFreeMem), (void* p), { return stid(p).getFreeMem(); })
API(reader, void*, S(getCardUID), (void* p), { return new ByteVector(stid(p).getCardUID()); })
API(reader, void*, S(readData), (void* p, unsigned char f, unsigned off, unsigned len, int m), { return new ByteVector(stid(p).readData(f, off, len, m)); })
API(reader, void, S(writeData), (void* p, unsigned char f, unsigned off, void* d, int m), { stid(p).writeData(f, off, ref<ByteVector>(d), m); })
API(reader, void*, S(readRecords), (void* p, unsigned char f, unsigned off, unsigned n, int m), { return new ByteVector(stid(p).readRecords(f, off, n, m)); })
API(reader, void, S(writeRecord), (void* p, unsigned char f, unsigned off, void* d, int m), { stid(p).writeRecord(f, off, ref<ByteVector>(d), m); })
API(reader, void, S(clearRecordFile), (void* p, unsigned char f), { stid(p).command(0xEB, {f}); })
API(reader, void, S(credit), (void* p, unsigned char f, unsigned v, int m), { stid(p).valueOp(0x0C, f, v, m); })
API(reader, void, S(debit), (void* p, unsigned char f, unsigned v, int m), { stid(p).valueOp(0xDC, f, v, m); })
API(reader, void, S(limitedCredit), (void* p, unsigned char f, unsigned v, int m), { stid(p).valueOp(0x1C, f, v, m); })
API(reader, void, S(commitTransaction), (void* p), { stid(p).command(0xC7, {}); })
API(reader, void, S(abortTransaction), (void* p), { stid(p).command(0xA7, {}); })
API(reader, void, S(erase), (void* p), { stid(p).erase(); })
API(reader, void, S(setConfiguration__SWIG_0), (void* p, unsigned f, unsigned r), { setConfig(stid(p), f, r); })
API(reader, void, S(setConfiguration__SWIG_1), (void* p, void* k), { setConfigKey(stid(p), obj<DESFireKey>(k)); })
API(reader, void, S(setConfiguration__SWIG_2), (void* p, void* ats), { stid(p).setConfiguration(0x02, ref<ByteVector>(ats)); })
API(reader, void*, S(getChip), (void* p), {
  auto& c = stid(p);
  c.heldChip = c.chip.lock();
  return c.heldChip ? &c.heldChip : nullptr;
})
API(reader, void*, S(getReaderCardAdapter), (void* p), { return hold(stid(p).adapter); })
#undef S
#undef STID
