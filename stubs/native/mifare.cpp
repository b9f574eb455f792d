// Stand-in of the native library: Mifare Classic (Mifare1K, Mifare4K) on the stand-in card: its
// sectors and trailers, the access conditions of NXP's public Mifare Classic datasheet, value
// blocks, the PC/SC storage-card commands that a PC/SC reader answers for it, the commands of each
// reader family, the access info with its access bits, the location and the storage service.
// The Crypto1 exchange is not run: the card compares the reader's key with its trailer's.
#include "bits.hpp"
#include "cipher.hpp"
#include "mifare.hpp"

// ---- access bits ----
ByteVector SectorAccessBits::toArray() const {
  unsigned c1 = 0, c2 = 0, c3 = 0;
  for (int i = 0; i < 4; ++i) {
    const BlockAccessBits& b = i < 3 ? (const BlockAccessBits&)d_data_blocks_access_bits[i] : d_sector_trailer_access_bits;
    c1 |= b.c1 << i; c2 |= b.c2 << i; c3 |= b.c3 << i;
  }
  return {(unsigned char)((~c2 & 0xF) << 4 | (~c1 & 0xF)), (unsigned char)(c1 << 4 | (~c3 & 0xF)), (unsigned char)(c3 << 4 | c2)};
}

bool SectorAccessBits::fromArray(const ByteVector& b) {
  if (b.size() < 3) return false;
  unsigned c1 = b[1] >> 4, c2 = b[2] & 0xF, c3 = b[2] >> 4;
  if ((b[0] & 0xF) != (~c1 & 0xF) || (b[0] >> 4) != (~c2 & 0xF) || (b[1] & 0xF) != (~c3 & 0xF)) return false;
  for (int i = 0; i < 4; ++i) {
    BlockAccessBits& x = i < 3 ? (BlockAccessBits&)d_data_blocks_access_bits[i] : d_sector_trailer_access_bits;
    x = BlockAccessBits(c1 >> i & 1, c2 >> i & 1, c3 >> i & 1);
  }
  return true;
}

// The rights of each access condition (C1 C2 C3 as a number): 1 key A, 2 key B, 3 either.
// Data blocks: read, write, increment, decrement/transfer/restore.
static const int dataRights[8][4] = {{3, 3, 3, 3}, {3, 0, 0, 3}, {3, 0, 0, 0}, {2, 2, 0, 0},
                                     {3, 2, 0, 0}, {2, 0, 0, 0}, {3, 2, 2, 3}, {0, 0, 0, 0}};
enum { R_READ, R_WRITE, R_INCREMENT, R_DECREMENT };
// Sector trailer: write key A, read access bits, write access bits, read key B, write key B.
static const int trailerRights[8][5] = {{1, 1, 0, 1, 1}, {1, 1, 1, 1, 1}, {0, 1, 0, 1, 0}, {2, 3, 2, 0, 2},
                                        {2, 3, 0, 0, 2}, {0, 3, 2, 0, 0}, {0, 3, 0, 0, 0}, {0, 3, 0, 0, 0}};
enum { T_WRITE_A, T_READ_BITS, T_WRITE_BITS, T_READ_B, T_WRITE_B };
static int keyMask(int keytype) { return keytype == KT_KEY_B ? 2 : 1; }

// ---- the card's layout ----
static bool isPlusSL3(const StandInCard& c) { return c.type == "MifarePlusSL3" || c.type == "MifarePlusX"; }
int mifareSectors(const StandInCard& c) { auto it = c.settings.find("sectors"); return it == c.settings.end() ? 0 : it->second.at(0); }
int mifareSectorOf(int block) { return block < 128 ? block / 4 : 32 + (block - 128) / 16; }
int mifareFirstBlock(int sector) { return sector < 32 ? sector * 4 : 128 + (sector - 32) * 16; }
int mifareBlocksIn(int sector) { return sector < 32 ? 4 : 16; }
static bool isTrailer(int block) { int s = mifareSectorOf(block); return block == mifareFirstBlock(s) + mifareBlocksIn(s) - 1; }
static std::string sectorAddress(int sector, int block) { return "sector " + std::to_string(sector) + " block " + std::to_string(block); }
static std::string trailerAddress(int sector) { return sectorAddress(sector, mifareBlocksIn(sector) - 1); }
static void checkBlock(const StandInCard& c, int block) {
  if (block < 0 || mifareSectorOf(block) >= mifareSectors(c))
    throw MifareRefusal(0x6A82, "block " + std::to_string(block) + " is past the end of the " + c.type + " card");
}
std::string mifareAddress(int block) { int s = mifareSectorOf(block); return sectorAddress(s, block - mifareFirstBlock(s)); }

// A fresh card: zeros, the manufacturer block (UID, its BCC for a 4-byte UID, SAK, ATQA), and
// every trailer in the transport configuration (keys FF..FF, access bits FF 07 80 69).
void initMifare(StandInCard& c, int sectors) {
  c.settings["sectors"] = {(unsigned char)sectors};
  for (int s = 0; s < mifareSectors(c); ++s)
    for (int b = 0; b < mifareBlocksIn(s); ++b) c.memory[sectorAddress(s, b)] = ByteVector(16);
  for (int s = 0; s < mifareSectors(c); ++s)
    c.memory[trailerAddress(s)] = {0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x07, 0x80, 0x69, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF};
  ByteVector block = c.uid;
  if (block.size() == 4) block.push_back(block[0] ^ block[1] ^ block[2] ^ block[3]);
  block.push_back(sectors <= 32 ? 0x08 : 0x18);
  block.push_back(sectors <= 32 ? 0x04 : 0x02);
  block.push_back(0x00);
  block.resize(16);
  c.memory[sectorAddress(0, 0)] = block;
}

static std::string sectorKeyName(int sector, int keytype) { return "sector " + std::to_string(sector) + (keytype == KT_KEY_B ? " key B" : " key A"); }
// The key type that authenticated the block's sector; refused when none did.
static int authenticatedKey(StandInCard& c, int sector) {
  for (int kt : {KT_KEY_A, KT_KEY_B})
    if (c.authenticated.count(sectorKeyName(sector, kt))) return kt;
  throw MifareRefusal(0x6982, "sector " + std::to_string(sector) + " is not authenticated");
}

static SectorAccessBits accessBitsOf(StandInCard& c, int sector) {
  SectorAccessBits sab;
  ByteVector& t = c.at(trailerAddress(sector));
  if (!sab.fromArray(ByteVector(t.begin() + 6, t.begin() + 9))) throw MifareRefusal(0x6A80, "the access bits of sector " + std::to_string(sector) + " are inconsistent");
  return sab;
}
// The access condition of a block (its data block group, or the trailer's).
static int conditionOf(StandInCard& c, int block) {
  int s = mifareSectorOf(block), rel = block - mifareFirstBlock(s);
  SectorAccessBits sab = accessBitsOf(c, s);
  if (isTrailer(block)) return sab.d_sector_trailer_access_bits.cond();
  return sab.d_data_blocks_access_bits[mifareBlocksIn(s) == 4 ? rel : rel / 5].cond();
}
// Refused unless the key that authenticated the block's sector has the right. A key B that the
// trailer lets be read is data, not a key: after authenticating with it, every access is refused.
static int checkKey(StandInCard& c, int block) {
  checkBlock(c, block);
  int s = mifareSectorOf(block), kt = authenticatedKey(c, s);
  if (kt == KT_KEY_B && !isPlusSL3(c)) {
    SectorAccessBits sab = accessBitsOf(c, s);
    if (trailerRights[sab.d_sector_trailer_access_bits.cond()][T_READ_B])
      throw MifareRefusal(0x6982, "key B of sector " + std::to_string(s) + " is readable and cannot be used");
  }
  return kt;
}
static void checkRight(StandInCard& c, int block, int right, const char* what) {
  int kt = checkKey(c, block);
  if (!(dataRights[conditionOf(c, block)][right] & keyMask(kt)))
    throw MifareRefusal(0x6982, std::string("the access bits of block ") + std::to_string(block) + " refuse to " + what + " it with key " + (kt == KT_KEY_B ? "B" : "A"));
}

void mifareAuthenticate(StandInCard& c, int block, int keytype, const ByteVector& key) {
  checkBlock(c, block);
  int s = mifareSectorOf(block);
  for (auto it = c.authenticated.begin(); it != c.authenticated.end();)
    it = it->rfind("sector ", 0) == 0 ? c.authenticated.erase(it) : std::next(it);
  ByteVector& t = c.at(trailerAddress(s));
  ByteVector own = keytype == KT_KEY_B ? ByteVector(t.begin() + 10, t.end()) : ByteVector(t.begin(), t.begin() + 6);
  if (key != own) throw MifareRefusal(0x6300, "authentication of sector " + std::to_string(s) + " failed: wrong key");
  c.authenticated.insert(sectorKeyName(s, keytype));
}

ByteVector mifareRead(StandInCard& c, int block) {
  if (!isTrailer(block) || isPlusSL3(c)) {
    checkRight(c, block, R_READ, "read");
    return c.at(mifareAddress(block));
  }
  // A trailer: key A reads as zeros; the access bits and key B as their rights allow.
  int kt = checkKey(c, block), cond = conditionOf(c, block);
  ByteVector t = c.at(mifareAddress(block)), out(16);
  if (trailerRights[cond][T_READ_BITS] & keyMask(kt)) std::copy(t.begin() + 6, t.begin() + 10, out.begin() + 6);
  if (trailerRights[cond][T_READ_B] & keyMask(kt)) std::copy(t.begin() + 10, t.end(), out.begin() + 10);
  return out;
}

void mifareWrite(StandInCard& c, int block, const ByteVector& data) {
  if (data.size() != 16) throw MifareRefusal(0x6700, "a Mifare block has 16 bytes");
  if (block == 0) throw MifareRefusal(0x6982, "the manufacturer block cannot be written");
  if (!isTrailer(block) || isPlusSL3(c)) {
    checkRight(c, block, R_WRITE, "write");
    c.at(mifareAddress(block)) = data;
    return;
  }
  // A trailer: each part is written where its right allows, the others stay; new access bits
  // must be consistent.
  int kt = checkKey(c, block), cond = conditionOf(c, block), m = keyMask(kt);
  ByteVector& t = c.at(mifareAddress(block));
  bool any = false;
  if (trailerRights[cond][T_WRITE_BITS] & m) {
    if (!SectorAccessBits().fromArray(ByteVector(data.begin() + 6, data.begin() + 9)))
      throw MifareRefusal(0x6A80, "the new access bits of block " + std::to_string(block) + " are inconsistent");
    std::copy(data.begin() + 6, data.begin() + 10, t.begin() + 6);
    any = true;
  }
  if (trailerRights[cond][T_WRITE_A] & m) std::copy(data.begin(), data.begin() + 6, t.begin()), any = true;
  if (trailerRights[cond][T_WRITE_B] & m) std::copy(data.begin() + 10, data.end(), t.begin() + 10), any = true;
  if (!any) throw MifareRefusal(0x6982, "the access bits of trailer block " + std::to_string(block) + " refuse any write");
}

// A value block: the value, its inverse and the value again (4 bytes each, least significant
// first), then the address byte, its inverse, the address and its inverse.
static uint32_t valueOf(const ByteVector& b, int block) {
  uint32_t v = b[0] | b[1] << 8 | b[2] << 16 | (uint32_t)b[3] << 24;
  for (int i = 0; i < 4; ++i)
    if (b[4 + i] != (unsigned char)~b[i] || b[8 + i] != b[i]) throw MifareRefusal(0x6A80, "block " + std::to_string(block) + " is not a value block");
  if (b[13] != (unsigned char)~b[12] || b[14] != b[12] || b[15] != b[13]) throw MifareRefusal(0x6A80, "block " + std::to_string(block) + " is not a value block");
  return v;
}
static void setValue(ByteVector& b, uint32_t v) {
  for (int i = 0; i < 4; ++i) b[i] = b[8 + i] = v >> (8 * i), b[4 + i] = ~b[i];
}
// op 1 increments, 2 decrements, 3 restores; the result is transferred to the block itself.
void mifareValue(StandInCard& c, int block, int op, uint32_t value) {
  if (op < 1 || op > 3) throw MifareRefusal(0x6A86, "unknown value operation");
  if (isTrailer(block)) throw MifareRefusal(0x6982, "a sector trailer is not a value block");
  checkRight(c, block, op == 1 ? R_INCREMENT : R_DECREMENT, op == 1 ? "increment" : op == 2 ? "decrement" : "restore");
  ByteVector& b = c.at(mifareAddress(block));
  uint32_t v = valueOf(b, block);
  setValue(b, op == 1 ? v + value : op == 2 ? v - value : v);
}

// The PC/SC storage-card commands as a PC/SC reader answers them for a Mifare card. The reader's
// key slots are kept with the card that is in it.
static std::string slotName(int keyno) { return "reader key " + std::to_string(keyno); }
ByteVector mifarePCSCTransmit(StandInCard& c, const ByteVector& a) {
  if (a.size() < 5) return sw(0x6700);
  if (a[0] != 0xFF) return sw(0x6E00);
  try {
    switch (a[1]) {
      case 0x82:  // LOAD KEYS: FF 82 (00 volatile | 20 non-volatile) keyno 06 key
        if (a[4] != 6 || a.size() != 11) return sw(0x6700);
        c.settings[slotName(a[3])] = ByteVector(a.begin() + 5, a.end());
        return sw(0x9000);
      case 0x86: {  // GENERAL AUTHENTICATE: FF 86 00 00 05 01 00 block keytype keyno
        if (a[4] != 5 || a.size() != 10 || a[5] != 1) return sw(0x6700);
        if (a[8] != KT_KEY_A && a[8] != KT_KEY_B) return sw(0x6A86);
        auto key = c.settings.find(slotName(a[9]));
        if (key == c.settings.end()) throw MifareRefusal(0x6986, "no key in reader slot " + std::to_string(a[9]));
        mifareAuthenticate(c, a[7], a[8], key->second);
        return sw(0x9000);
      }
      case 0xB0:  // READ BINARY: FF B0 00 block length
        return withSW(mifareRead(c, a[3]), 0x9000);
      case 0xD6:  // UPDATE BINARY: FF D6 00 block 10 data
        if (a[4] != 16 || a.size() != 21) return sw(0x6700);
        mifareWrite(c, a[3], ByteVector(a.begin() + 5, a.end()));
        return sw(0x9000);
      case 0xD7:  // VALUE BLOCK OPERATION: FF D7 00 block 05 op value (most significant first)
        if (a[4] != 5 || a.size() != 10) return sw(0x6700);
        mifareValue(c, a[3], a[5], (uint32_t)a[6] << 24 | a[7] << 16 | a[8] << 8 | a[9]);
        return sw(0x9000);
    }
    return sw(0x6D00);
  } catch (const MifareRefusal& e) {
    return sw(e.word);
  }
}

CARD_TYPE(Mifare1K, t.uidLength = 4; t.init = [](StandInCard& c) { initMifare(c, 16); }; t.transmit = mifarePCSCTransmit;)
CARD_TYPE(Mifare4K, t.uidLength = 4; t.init = [](StandInCard& c) { initMifare(c, 40); }; t.transmit = mifarePCSCTransmit;)

// ---- location and access info ----
bool MifareLocation::isEqual(Location& l) {
  auto* o = dynamic_cast<MifareLocation*>(&l);
  return o && o->sector == sector && o->block == block && o->byte_ == byte_;
}
void MifareLocation::serialize(xmlNodePtr parent) {
  xmlNodePtr n = addChild(parent, getDefaultXmlNodeName());
  addChild(n, "Sector", std::to_string(sector));
  addChild(n, "Block", std::to_string(block));
  addChild(n, "Byte", std::to_string(byte_));
}
void MifareLocation::unSerialize(xmlNodePtr node) {
  sector = childNumber(node, "Sector");
  block = childNumber(node, "Block");
  byte_ = childNumber(node, "Byte");
}

std::shared_ptr<Key> newMifareKey(const ByteVector& bytes) {
  auto k = std::make_shared<MifareKey>();
  k->setBytes(bytes);
  return k;
}
static const ByteVector transportKey(6, 0xFF);

MifareAccessInfo::MifareAccessInfo()
    : keyA(newMifareKey(transportKey)), keyB(newMifareKey(transportKey)), madKeyA(newMifareKey(transportKey)), madKeyB(newMifareKey(transportKey)) {}

// Fresh random keys A and B; key A reads and key B writes the data blocks.
void MifareAccessInfo::generateInfos() {
  keyA = newMifareKey(randomBytes(6));
  keyB = newMifareKey(randomBytes(6));
  sab.set(4, 3);
}

bool MifareAccessInfo::isEqual(AccessInfo& ai) {
  auto* o = dynamic_cast<MifareAccessInfo*>(&ai);
  return o && o->keyA->bytes == keyA->bytes && o->keyB->bytes == keyB->bytes && o->sab == sab && o->gpb == gpb && o->useMAD == useMAD &&
         o->madKeyA->bytes == madKeyA->bytes && o->madKeyB->bytes == madKeyB->bytes && o->madGPB == madGPB;
}

static void keyXml(xmlNodePtr node, const char* name, Key& k) { k.serialize(addChild(node, name)); }
static void keyFromXml(xmlNodePtr node, const char* name, std::shared_ptr<Key>& k) {
  k = newMifareKey(transportKey);
  k->unSerialize(child(child(node, name), k->getDefaultXmlNodeName()));
}
void MifareAccessInfo::serialize(xmlNodePtr parent) {
  xmlNodePtr n = addChild(parent, getDefaultXmlNodeName());
  keyXml(n, "KeyA", *keyA);
  keyXml(n, "KeyB", *keyB);
  addChild(n, "SectorAccessBits", toHex(sab.toArray()));
  addChild(n, "GPB", std::to_string(gpb));
  addChild(n, "UseMAD", useMAD ? "true" : "false");
  keyXml(n, "MADKeyA", *madKeyA);
  keyXml(n, "MADKeyB", *madKeyB);
  addChild(n, "MADGPB", std::to_string(madGPB));
}
void MifareAccessInfo::unSerialize(xmlNodePtr node) {
  keyFromXml(node, "KeyA", keyA);
  keyFromXml(node, "KeyB", keyB);
  if (!sab.fromArray(fromHex(childText(node, "SectorAccessBits")))) throw std::invalid_argument("inconsistent sector access bits");
  gpb = childNumber(node, "GPB");
  useMAD = childText(node, "UseMAD") == "true";
  keyFromXml(node, "MADKeyA", madKeyA);
  keyFromXml(node, "MADKeyB", madKeyB);
  madGPB = childNumber(node, "MADGPB");
}

// ---- commands ----
ByteVector MifarePCSCCommands::send(const ByteVector& apdu) {
  if (!adapter) throw std::runtime_error("the Mifare commands have no reader card adapter");
  ByteVector answer = adapter->sendCommand(apdu);
  if (answer.size() >= 2 && answer[answer.size() - 2] == 0x90 && answer.back() == 0x00) answer.resize(answer.size() - 2);
  return answer;
}
bool MifarePCSCCommands::loadKey(unsigned char keyno, int keytype, const ByteVector& key, bool vol) {
  if (key.size() != 6) throw std::invalid_argument("a Mifare key has 6 bytes");
  ByteVector apdu{0xFF, 0x82, (unsigned char)(vol ? 0x00 : 0x20), keyno, 0x06, 0, 0, 0, 0, 0, 0};
  std::copy(key.begin(), key.end(), apdu.begin() + 5);
  send(apdu);
  return true;
}
void MifarePCSCCommands::authenticate(unsigned char blockno, unsigned char keyno, int keytype) {
  send({0xFF, 0x86, 0x00, 0x00, 0x05, 0x01, 0x00, blockno, (unsigned char)keytype, keyno});
}
ByteVector MifarePCSCCommands::readBinary(unsigned char blockno, size_t len) {
  if (len > 16) throw std::invalid_argument("a Mifare block has 16 bytes");
  ByteVector data = send({0xFF, 0xB0, 0x00, blockno, (unsigned char)len});
  data.resize(std::min(data.size(), len ? len : 16));
  return data;
}
void MifarePCSCCommands::updateBinary(unsigned char blockno, const ByteVector& buf) {
  if (buf.size() != 16) throw std::invalid_argument("a Mifare block has 16 bytes");
  ByteVector apdu(21);
  apdu[0] = 0xFF, apdu[1] = 0xD6, apdu[3] = blockno, apdu[4] = 0x10;
  std::copy(buf.begin(), buf.end(), apdu.begin() + 5);
  send(apdu);
}
void MifarePCSCCommands::valueOperation(unsigned char blockno, unsigned char op, uint32_t value) {
  send({0xFF, 0xD7, 0x00, blockno, 0x05, op, (unsigned char)(value >> 24), (unsigned char)(value >> 16), (unsigned char)(value >> 8), (unsigned char)value});
}

class MifareSCMCommands : public MifarePCSCCommands {
 public:
  NAMES(MifareSCMCommands, MifarePCSCCommands)
};
class MifareSpringCardCommands : public MifarePCSCCommands {
 public:
  NAMES(MifareSpringCardCommands, MifarePCSCCommands)
  virtual void restore(unsigned char blockno) { valueOperation(blockno, 3, 0); }
};

// STid STR: the reader keeps the keys it is given and runs the card's commands itself (its frames
// belong to the STid STR reader's adapter).
class MifareSTidSTRCommands : public MifareCommands {
 public:
  NAMES(MifareSTidSTRCommands, MifareCommands)
  std::map<int, ByteVector> slots;
  bool loadKey(unsigned char keyno, int keytype, const ByteVector& key, bool vol) override {
    if (key.size() != 6) throw std::invalid_argument("a Mifare key has 6 bytes");
    slots[keyno] = key;
    return true;
  }
  using MifareCommands::loadKey;
  using MifareCommands::authenticate;
  void authenticate(unsigned char blockno, unsigned char keyno, int keytype) override {
    auto key = slots.find(keyno);
    if (key == slots.end()) throw std::runtime_error("no key in reader slot " + std::to_string(keyno));
    mifareAuthenticate(card(), blockno, keytype, key->second);
  }
  ByteVector readBinary(unsigned char blockno, size_t len) override { ByteVector d = mifareRead(card(), blockno); d.resize(std::min<size_t>(len ? len : 16, 16)); return d; }
  void updateBinary(unsigned char blockno, const ByteVector& buf) override { mifareWrite(card(), blockno, buf); }
  void increment(unsigned char blockno, uint32_t value) override { mifareValue(card(), blockno, 1, value); }
  void decrement(unsigned char blockno, uint32_t value) override { mifareValue(card(), blockno, 2, value); }
};

#define MIFARE_FAMILIES(type) \
  COMMANDS_FOR("PCSC", type, MifarePCSCCommands) COMMANDS_FOR("SCM", type, MifareSCMCommands) \
  COMMANDS_FOR("SpringCard", type, MifareSpringCardCommands) COMMANDS_FOR("STidSTR", type, MifareSTidSTRCommands)
MIFARE_FAMILIES("Mifare1K")
MIFARE_FAMILIES("Mifare4K")

// ---- the storage service: data at a sector and block, under the keys of an access info ----
class MifareStorageCardService : public StorageCardService {
 public:
  NAMES(MifareStorageCardService, StorageCardService)
  using StorageCardService::StorageCardService;

  MifareCommands& commands() {
    auto m = std::dynamic_pointer_cast<MifareCommands>(lockChip().commands);
    if (!m) throw std::runtime_error("the chip has no Mifare commands");
    return *m;
  }
  static MifareLocation& location(Location* l) {
    auto* m = dynamic_cast<MifareLocation*>(l);
    if (!m) throw std::invalid_argument("a Mifare location is expected");
    return *m;
  }
  static MifareAccessInfo accessInfo(AccessInfo* ai) {
    if (!ai) return MifareAccessInfo();
    auto* m = dynamic_cast<MifareAccessInfo*>(ai);
    if (!m) throw std::invalid_argument("a Mifare access info is expected");
    return *m;
  }
  // Authenticates the block's sector with the key that the access info's bits give the right.
  void authenticate(int block, MifareAccessInfo& ai, int right, bool trailer = false) {
    int s = mifareSectorOf(block), rel = block - mifareFirstBlock(s);
    int mask = trailer ? trailerRights[ai.sab.d_sector_trailer_access_bits.cond()][right]
                       : dataRights[ai.sab.d_data_blocks_access_bits[mifareBlocksIn(s) == 4 ? rel : rel / 5].cond()][right];
    if (!mask) throw std::runtime_error("the access bits give no key the right to this on block " + std::to_string(block));
    int kt = mask & 1 ? KT_KEY_A : KT_KEY_B;
    auto& m = commands();
    m.loadKey(MifareCommands::keySlot(kt), kt, (kt == KT_KEY_A ? ai.keyA : ai.keyB)->bytes, true);
    m.authenticate(block, MifareCommands::keySlot(kt), kt);
  }
  // The data blocks from the location on, the trailers and the manufacturer block passed over.
  std::vector<int> blocks(MifareLocation& l, size_t bytes) {
    int sectors = mifareSectors(lockChip().standInCard());
    if (l.sector < 0 || l.sector >= sectors || l.block < 0 || l.block >= mifareBlocksIn(l.sector) - 1 || l.byte_ < 0)
      throw std::invalid_argument("the Mifare location is past the card's blocks");
    std::vector<int> out;
    size_t skip = l.byte_ / 16, need = bytes ? (bytes + l.byte_ % 16 + 15) / 16 : 0;
    for (int b = mifareFirstBlock(l.sector) + l.block; out.size() < need; ++b) {
      if (mifareSectorOf(b) >= sectors) throw std::out_of_range("the data runs past the end of the card");
      if (isTrailer(b) || b == 0) continue;
      if (skip) --skip;
      else out.push_back(b);
    }
    return out;
  }

  void writeData(Location* loc, AccessInfo* aiToUse, AccessInfo* aiToWrite, const ByteVector& data, int behavior = 0) override {
    MifareLocation& l = location(loc);
    MifareAccessInfo ai = accessInfo(aiToUse);
    auto& m = commands();
    size_t offset = l.byte_ % 16, pos = 0;
    int authSector = -1;
    std::set<int> sectors;
    for (int b : blocks(l, data.size())) {
      if (mifareSectorOf(b) != authSector) authenticate(b, ai, R_WRITE), authSector = mifareSectorOf(b);
      sectors.insert(authSector);
      ByteVector block = offset || data.size() - pos < 16 ? m.readBinary(b, 16) : ByteVector(16);
      size_t n = std::min(16 - offset, data.size() - pos);
      std::copy(data.begin() + pos, data.begin() + pos + n, block.begin() + offset);
      m.updateBinary(b, block);
      pos += n, offset = 0;
    }
    if (aiToWrite) {
      MifareAccessInfo w = accessInfo(aiToWrite);
      ByteVector trailer = w.keyA->bytes, bits = w.sab.toArray();
      trailer.insert(trailer.end(), bits.begin(), bits.end());
      trailer.push_back(w.gpb);
      trailer.insert(trailer.end(), w.keyB->bytes.begin(), w.keyB->bytes.end());
      for (int s : sectors) {
        int t = mifareFirstBlock(s) + mifareBlocksIn(s) - 1;
        authenticate(t, ai, T_WRITE_BITS, true);
        m.updateBinary(t, trailer);
      }
    }
  }
  ByteVector readData(Location* loc, AccessInfo* aiToUse, size_t length, int behavior = 0) override {
    MifareLocation& l = location(loc);
    MifareAccessInfo ai = accessInfo(aiToUse);
    ByteVector out;
    int authSector = -1;
    for (int b : blocks(l, length)) {
      if (mifareSectorOf(b) != authSector) authenticate(b, ai, R_READ), authSector = mifareSectorOf(b);
      ByteVector block = commands().readBinary(b, 16);
      out.insert(out.end(), block.begin(), block.end());
    }
    if (!out.empty()) out.erase(out.begin(), out.begin() + l.byte_ % 16);
    out.resize(length);
    return out;
  }
  // A Mifare sector's data has no header of its own.
  ByteVector readDataHeader(Location* loc, AccessInfo* aiToUse) override { location(loc); return {}; }
  // Zeros in the location's sector, from its block to the trailer.
  void erase(Location* loc, AccessInfo* aiToUse) override {
    MifareLocation l = location(loc);
    l.byte_ = 0;
    writeData(&l, aiToUse, nullptr, ByteVector((mifareBlocksIn(l.sector) - 1 - l.block) * 16 - (l.sector == 0 && l.block == 0 ? 16 : 0)));
  }
};
#define MIFARE_STORAGE(type) \
  REGISTER(cardServices, std::to_string(CST_STORAGE) + ":" type, [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<MifareStorageCardService>(c); })
MIFARE_STORAGE("Mifare1K")
MIFARE_STORAGE("Mifare4K")
MIFARE_STORAGE("MifarePlusSL1_2k")
MIFARE_STORAGE("MifarePlusSL1_4k")

// ---- exports ----
static Location* locationOrNull(void* p) { return p ? &obj<Location>(p) : nullptr; }
static AccessInfo* accessInfoOrNull(void* p) { return p ? &obj<AccessInfo>(p) : nullptr; }
static ByteVector keyBytes(void* k) { return obj<Key>(k).bytes; }

DELETE_SHARED(card, MifareAccessInfo) UPCAST(card, MifareAccessInfo, AccessInfo) NEW_SHARED(card, MifareAccessInfo, new_MifareAccessInfo)
API(card, char*, MifareAccessInfo_serialize__SWIG_0_0, (void* p), { return returnString(obj<MifareAccessInfo>(p).XmlSerializable::serialize()); })
API(card, void, MifareAccessInfo_unSerialize__SWIG_0_0, (void* p, const char* xml, const char* root), { obj<MifareAccessInfo>(p).XmlSerializable::unSerialize(str(xml), str(root)); })
API(card, void, MifareAccessInfo_serialize__SWIG_1, (void* p, void* n), { obj<MifareAccessInfo>(p).serialize(&ref<xmlNode>(n)); })
API(card, void, MifareAccessInfo_unSerialize__SWIG_1, (void* p, void* n), { obj<MifareAccessInfo>(p).unSerialize(&ref<xmlNode>(n)); })
API(card, void, MifareAccessInfo_generateInfos, (void* p), { obj<MifareAccessInfo>(p).generateInfos(); })
API(card, char*, MifareAccessInfo_getCardType, (void* p), { return returnString(obj<MifareAccessInfo>(p).getCardType()); })
API(card, char*, MifareAccessInfo_getDefaultXmlNodeName, (void* p), { return returnString(obj<MifareAccessInfo>(p).getDefaultXmlNodeName()); })
API(card, unsigned, MifareAccessInfo_IsEqual, (void* p, void* o), { return o && obj<MifareAccessInfo>(p).isEqual(obj<AccessInfo>(o)); })
#define AI_KEY(field) \
  API(card, void*, MifareAccessInfo_##field##_get, (void* p), { return hold(obj<MifareAccessInfo>(p).field); }) \
  API(card, void, MifareAccessInfo_##field##_set, (void* p, void* k), { obj<MifareAccessInfo>(p).field = newMifareKey(keyBytes(k)); })
AI_KEY(keyA) AI_KEY(keyB) AI_KEY(madKeyA) AI_KEY(madKeyB)
API(card, unsigned, MifareAccessInfo_useMAD_get, (void* p), { return obj<MifareAccessInfo>(p).useMAD; })
API(card, void, MifareAccessInfo_useMAD_set, (void* p, unsigned v), { obj<MifareAccessInfo>(p).useMAD = v; })
API(card, unsigned char, MifareAccessInfo_gpb_get, (void* p), { return obj<MifareAccessInfo>(p).gpb; })
API(card, void, MifareAccessInfo_gpb_set, (void* p, unsigned char v), { obj<MifareAccessInfo>(p).gpb = v; })
API(card, unsigned char, MifareAccessInfo_madGPB_get, (void* p), { return obj<MifareAccessInfo>(p).madGPB; })
API(card, void, MifareAccessInfo_madGPB_set, (void* p, unsigned char v), { obj<MifareAccessInfo>(p).madGPB = v; })
API(card, void*, MifareAccessInfo_sab_get, (void* p), { return new SectorAccessBits(obj<MifareAccessInfo>(p).sab); })
API(card, void, MifareAccessInfo_sab_set, (void* p, void* s), { obj<MifareAccessInfo>(p).sab = ref<SectorAccessBits>(s); })

DELETE_PLAIN(card, MifareAccessInfo_BlockAccessBits, BlockAccessBits)
API(card, void*, new_MifareAccessInfo_BlockAccessBits, (unsigned a, unsigned b, unsigned c), { return new BlockAccessBits(a, b, c); })
API(card, unsigned, MifareAccessInfo_BlockAccessBits_IsEqual, (void* p, void* o), { return ref<BlockAccessBits>(p) == ref<BlockAccessBits>(o); })
#define BIT(c) \
  API(card, unsigned, MifareAccessInfo_BlockAccessBits_##c##_get, (void* p), { return ref<BlockAccessBits>(p).c; }) \
  API(card, void, MifareAccessInfo_BlockAccessBits_##c##_set, (void* p, unsigned v), { ref<BlockAccessBits>(p).c = v; })
BIT(c1) BIT(c2) BIT(c3)
// The items of an array of access bits (the array's address is that of its owner).
#define ACCESS_BITS(Name) \
  DELETE_PLAIN(card, MifareAccessInfo_##Name, Name) NEW_PLAIN(card, Name, new_MifareAccessInfo_##Name) \
  API(card, void*, MifareAccessInfo_##Name##_SWIGUpcast, (void* p), { return static_cast<BlockAccessBits*>(static_cast<Name*>(p)); }) \
  API(card, void*, MifareAccessInfo_##Name##_getItem, (void* a, int i), { return &ref<Name>(a) + i; }) \
  API(card, void, MifareAccessInfo_##Name##_setItem, (void* a, void* item, int i), { (&ref<Name>(a))[i] = ref<Name>(item); })
ACCESS_BITS(DataBlockAccessBits) ACCESS_BITS(SectorTrailerAccessBits)

DELETE_PLAIN(card, MifareAccessInfo_SectorAccessBits, SectorAccessBits) NEW_PLAIN(card, SectorAccessBits, new_MifareAccessInfo_SectorAccessBits)
API(card, void*, MifareAccessInfo_SectorAccessBits_toArray, (void* p), { return new ByteVector(ref<SectorAccessBits>(p).toArray()); })
API(card, unsigned, MifareAccessInfo_SectorAccessBits_fromArray, (void* p, void* b), { return ref<SectorAccessBits>(p).fromArray(ref<ByteVector>(b)); })
API(card, unsigned, MifareAccessInfo_SectorAccessBits_IsEqual, (void* p, void* o), { return ref<SectorAccessBits>(p) == ref<SectorAccessBits>(o); })
API(card, unsigned, MifareAccessInfo_SectorAccessBits_IsDifferent, (void* p, void* o), { return !(ref<SectorAccessBits>(p) == ref<SectorAccessBits>(o)); })
API(card, void*, MifareAccessInfo_SectorAccessBits_d_data_blocks_access_bits_get, (void* p), { return ref<SectorAccessBits>(p).d_data_blocks_access_bits; })
// The items are in place already: the wrapper copies each one with setItem before this call.
API(card, void, MifareAccessInfo_SectorAccessBits_d_data_blocks_access_bits_set, (void* p, void* first), { ref<SectorAccessBits>(p); })
API(card, void*, MifareAccessInfo_SectorAccessBits_d_sector_trailer_access_bits_get, (void* p), { return &ref<SectorAccessBits>(p).d_sector_trailer_access_bits; })
API(card, void, MifareAccessInfo_SectorAccessBits_d_sector_trailer_access_bits_set, (void* p, void* t), {
  ref<SectorAccessBits>(p).d_sector_trailer_access_bits = ref<SectorTrailerAccessBits>(t); })
#define CONFIGURATION(Name, data, trailer) \
  API(card, void, MifareAccessInfo_SectorAccessBits_set##Name##Configuration, (void* p), { ref<SectorAccessBits>(p).set(data, trailer); })
// Data blocks (C1 C2 C3) and trailer: key B keeps the trailer where it is not the transport one.
CONFIGURATION(Transport, 0, 1) CONFIGURATION(AReadBWrite, 4, 3) CONFIGURATION(AReadNeverWrite, 2, 3) CONFIGURATION(BReadBWrite, 3, 3)
CONFIGURATION(BReadNeverWrite, 5, 3) CONFIGURATION(NeverReadNeverWrite, 7, 3) CONFIGURATION(Nfc, 0, 3)

DELETE_SHARED(card, MifareLocation) UPCAST(card, MifareLocation, Location) NEW_SHARED(card, MifareLocation, new_MifareLocation)
#define LOCATION_FIELD(f) \
  API(card, int, MifareLocation_##f##_get, (void* p), { return obj<MifareLocation>(p).f; }) \
  API(card, void, MifareLocation_##f##_set, (void* p, int v), { obj<MifareLocation>(p).f = v; })
LOCATION_FIELD(sector) LOCATION_FIELD(block) LOCATION_FIELD(byte_)

DELETE_SHARED(card, MifareStorageCardService) UPCAST(card, MifareStorageCardService, StorageCardService)
API(card, void*, new_MifareStorageCardService, (void* c), { return hold(std::make_shared<MifareStorageCardService>(sp<Chip>(c))); })
API(card, char*, MifareStorageCardService_getCSType, (void* p), { return returnString(obj<MifareStorageCardService>(p).getCSType()); })
API(card, void, MifareStorageCardService_erase, (void* p, void* l, void* ai), { obj<MifareStorageCardService>(p).erase(locationOrNull(l), accessInfoOrNull(ai)); })
API(card, void, MifareStorageCardService_writeData, (void* p, void* l, void* ai, void* aiw, void* d, int flags), {
  obj<MifareStorageCardService>(p).writeData(locationOrNull(l), accessInfoOrNull(ai), accessInfoOrNull(aiw), ref<ByteVector>(d)); })
API(card, void*, MifareStorageCardService_readData, (void* p, void* l, void* ai, unsigned length, int flags), {
  return new ByteVector(obj<MifareStorageCardService>(p).readData(locationOrNull(l), accessInfoOrNull(ai), length)); })
API(card, void*, MifareStorageCardService_readDataHeader, (void* p, void* l, void* ai), { return new ByteVector(obj<MifareStorageCardService>(p).readDataHeader(locationOrNull(l), accessInfoOrNull(ai))); })

// The commands' exports; MifareCommands' members are virtual, so one export serves every family.
DELETE_SHARED(card, MifareCommands) UPCAST(card, MifareCommands, Commands)
API(card, void, MifareCommands_loadKey__SWIG_0, (void* p, void* l, int kt, void* k), { obj<MifareCommands>(p).loadKey(locationOrNull(l), kt, keyBytes(k)); })
API(card, unsigned, MifareCommands_loadKey__SWIG_1, (void* p, unsigned char keyno, int kt, void* k, unsigned vol), { return obj<MifareCommands>(p).loadKey(keyno, kt, keyBytes(k), vol); })
API(card, unsigned, MifareCommands_loadKey__SWIG_2, (void* p, unsigned char keyno, int kt, void* k), { return obj<MifareCommands>(p).loadKey(keyno, kt, keyBytes(k), true); })
API(card, void, MifareCommands_authenticate__SWIG_0, (void* p, unsigned char b, unsigned char keyno, int kt), { obj<MifareCommands>(p).authenticate(b, keyno, kt); })
API(card, void, MifareCommands_authenticate__SWIG_1, (void* p, unsigned char b, void* ks, int kt), { obj<MifareCommands>(p).authenticate(b, ks, kt); })
API(card, void*, MifareCommands_readBinary, (void* p, unsigned char b, unsigned len), { return new ByteVector(obj<MifareCommands>(p).readBinary(b, len)); })
API(card, void, MifareCommands_updateBinary, (void* p, unsigned char b, void* d), { obj<MifareCommands>(p).updateBinary(b, ref<ByteVector>(d)); })
API(card, void, MifareCommands_increment, (void* p, unsigned char b, unsigned v), { obj<MifareCommands>(p).increment(b, v); })
API(card, void, MifareCommands_decrement, (void* p, unsigned char b, unsigned v), { obj<MifareCommands>(p).decrement(b, v); })

#define COMMANDS_LIFE(Name, Base) \
  DELETE_SHARED(reader, Name) UPCAST(reader, Name, Base) NEW_SHARED(reader, Name, new_##Name##__SWIG_0) \
  API(reader, void*, new_##Name##__SWIG_1, (const char* type), { auto c = std::make_shared<Name>(); c->cmdType = str(type); return hold(c); })
#define MIFARE_MEMBERS(Name) \
  API(reader, void*, Name##_readBinary, (void* p, unsigned char b, unsigned len), { return new ByteVector(obj<Name>(p).readBinary(b, len)); }) \
  API(reader, void, Name##_updateBinary, (void* p, unsigned char b, void* d), { obj<Name>(p).updateBinary(b, ref<ByteVector>(d)); }) \
  API(reader, void, Name##_increment, (void* p, unsigned char b, unsigned v), { obj<Name>(p).increment(b, v); }) \
  API(reader, void, Name##_decrement, (void* p, unsigned char b, unsigned v), { obj<Name>(p).decrement(b, v); })
COMMANDS_LIFE(MifarePCSCCommands, MifareCommands) MIFARE_MEMBERS(MifarePCSCCommands)
API(reader, void*, MifarePCSCCommands_getPCSCReaderCardAdapter, (void* p), { return hold(obj<MifarePCSCCommands>(p).adapter); })
COMMANDS_LIFE(MifareSCMCommands, MifarePCSCCommands)
COMMANDS_LIFE(MifareSpringCardCommands, MifarePCSCCommands)
API(reader, unsigned, MifareSpringCardCommands_loadKey__SWIG_0, (void* p, unsigned char keyno, int kt, void* k, unsigned vol), { return obj<MifareSpringCardCommands>(p).loadKey(keyno, kt, keyBytes(k), vol); })
API(reader, unsigned, MifareSpringCardCommands_loadKey__SWIG_1, (void* p, unsigned char keyno, int kt, void* k), { return obj<MifareSpringCardCommands>(p).loadKey(keyno, kt, keyBytes(k), true); })
API(reader, void, MifareSpringCardCommands_authenticate, (void* p, unsigned char b, unsigned char keyno, int kt), { obj<MifareSpringCardCommands>(p).authenticate(b, keyno, kt); })
API(reader, void, MifareSpringCardCommands_restore, (void* p, unsigned char b), { obj<MifareSpringCardCommands>(p).restore(b); })
API(reader, void, MifareSpringCardCommands_increment, (void* p, unsigned char b, unsigned v), { obj<MifareSpringCardCommands>(p).increment(b, v); })
API(reader, void, MifareSpringCardCommands_decrement, (void* p, unsigned char b, unsigned v), { obj<MifareSpringCardCommands>(p).decrement(b, v); })
COMMANDS_LIFE(MifareSTidSTRCommands, MifareCommands) MIFARE_MEMBERS(MifareSTidSTRCommands)
API(reader, void*, MifareSTidSTRCommands_getSTidSTRReaderCardAdapter, (void* p), { return hold(obj<MifareSTidSTRCommands>(p).adapter); })
API(reader, void*, MifareSTidSTRCommands_scanMifare, (void* p), { return new ByteVector(obj<MifareSTidSTRCommands>(p).card().uid); })
API(reader, void, MifareSTidSTRCommands_releaseRFIDField, (void* p), { obj<MifareSTidSTRCommands>(p).card().authenticated.clear(); })
API(reader, void, MifareSTidSTRCommands_loadKey__SWIG_0, (void* p, void* l, int kt, void* k), { obj<MifareSTidSTRCommands>(p).loadKey(locationOrNull(l), kt, keyBytes(k)); })
API(reader, unsigned, MifareSTidSTRCommands_loadKey__SWIG_1, (void* p, unsigned char keyno, int kt, void* k, unsigned vol), { return obj<MifareSTidSTRCommands>(p).loadKey(keyno, kt, keyBytes(k), vol); })
API(reader, unsigned, MifareSTidSTRCommands_loadKey__SWIG_2, (void* p, unsigned char keyno, int kt, void* k), { return obj<MifareSTidSTRCommands>(p).loadKey(keyno, kt, keyBytes(k), true); })
API(reader, void, MifareSTidSTRCommands_authenticate__SWIG_0, (void* p, unsigned char b, unsigned char keyno, int kt), { obj<MifareSTidSTRCommands>(p).authenticate(b, keyno, kt); })
API(reader, void, MifareSTidSTRCommands_authenticate__SWIG_1, (void* p, unsigned char b, void* ks, int kt), { obj<MifareSTidSTRCommands>(p).authenticate(b, ks, kt); })

// The access control service keeps a format's bytes through the storage service above.
#define MIFARE_ACCESS_CONTROL(type) REGISTER(cardServices, std::to_string(CST_ACCESS_CONTROL) + ":" type, newAccessControlCardService)
MIFARE_ACCESS_CONTROL("Mifare1K")
MIFARE_ACCESS_CONTROL("Mifare4K")
MIFARE_ACCESS_CONTROL("MifarePlusSL1_2k")
MIFARE_ACCESS_CONTROL("MifarePlusSL1_4k")
