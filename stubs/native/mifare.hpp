// Stand-in of the native library: Mifare Classic and Mifare Plus (the stand-in card's Mifare
// layout, its access conditions, the commands of each reader family, the access info, location
// and storage service). The card answers the PC/SC storage-card commands (PC/SC part 3) and the
// Mifare Plus SL3 commands of NXP's public datasheet.
#pragma once
#include "core.hpp"

enum { KT_KEY_A = 0x60, KT_KEY_B = 0x61 };  // MifareKeyType: the Mifare authentication command codes

// A refusal of the card, with the ISO 7816 status word that a PC/SC reader answers for it.
struct MifareRefusal : std::runtime_error {
  unsigned short word;
  MifareRefusal(unsigned short w, const std::string& what) : std::runtime_error(what), word(w) {}
};

// ---- access bits (C1 C2 C3 of a block, in the sector trailer's bytes 6 to 8) ----
struct BlockAccessBits {
  bool c1 = false, c2 = false, c3 = false;
  BlockAccessBits() {}
  BlockAccessBits(bool v1, bool v2, bool v3) : c1(v1), c2(v2), c3(v3) {}
  int cond() const { return c1 << 2 | c2 << 1 | c3; }
  void set(int cond) { c1 = cond & 4; c2 = cond & 2; c3 = cond & 1; }
  bool operator==(const BlockAccessBits& o) const { return cond() == o.cond(); }
};
struct DataBlockAccessBits : BlockAccessBits { using BlockAccessBits::BlockAccessBits; };
struct SectorTrailerAccessBits : BlockAccessBits { using BlockAccessBits::BlockAccessBits; };
// The data blocks come first: the structure's address is that of its data blocks' array.
struct SectorAccessBits {
  DataBlockAccessBits d_data_blocks_access_bits[3];
  SectorTrailerAccessBits d_sector_trailer_access_bits;
  SectorAccessBits() { setTransportConfiguration(); }
  // The trailer's bytes 6, 7 and 8; fromArray refuses bits whose inverted copy does not match.
  ByteVector toArray() const;
  bool fromArray(const ByteVector& b);
  void set(int data, int trailer) { for (auto& d : d_data_blocks_access_bits) d.set(data); d_sector_trailer_access_bits.set(trailer); }
  void setTransportConfiguration() { set(0, 1); }
  bool operator==(const SectorAccessBits& o) const { return toArray() == o.toArray(); }
};

class MifareLocation : public Location {
 public:
  NAMES(MifareLocation, Location)
  int sector = 0, block = 0, byte_ = 0;
  std::string getCardType() override { return "Mifare"; }
  void incrementOffset(int increment) override { byte_ += increment; }
  bool isEqual(Location& l) override;
  std::string getDefaultXmlNodeName() override { return "MifareLocation"; }
  void serialize(xmlNodePtr parent) override;
  void unSerialize(xmlNodePtr node) override;
};

class MifareAccessInfo : public AccessInfo {
 public:
  NAMES(MifareAccessInfo, AccessInfo)
  std::shared_ptr<Key> keyA, keyB, madKeyA, madKeyB;  // MifareKey objects
  SectorAccessBits sab;
  unsigned char gpb = 0x00, madGPB = 0xC1;
  bool useMAD = false;
  MifareAccessInfo();
  void generateInfos() override;
  std::string getCardType() override { return "Mifare"; }
  bool isEqual(AccessInfo& ai) override;
  std::string getDefaultXmlNodeName() override { return "MifareAccessInfo"; }
  void serialize(xmlNodePtr parent) override;
  void unSerialize(xmlNodePtr node) override;
};
std::shared_ptr<Key> newMifareKey(const ByteVector& bytes);

// ---- the card's Mifare layout ----
// 1K and SL1 2K: sectors of 4 blocks; 4K: 32 sectors of 4 blocks then 8 of 16. Block numbers
// count from the card's first block.
int mifareSectors(const StandInCard& c);
int mifareSectorOf(int block);
int mifareFirstBlock(int sector);
int mifareBlocksIn(int sector);
std::string mifareAddress(int block);  // "sector S block B"
void initMifare(StandInCard& c, int sectors);
// What the card does: authenticate a sector (a wrong key is refused), read, write, and the value
// operations (1 increment, 2 decrement, 3 restore) as the sector's access bits allow.
void mifareAuthenticate(StandInCard& c, int block, int keytype, const ByteVector& key);
ByteVector mifareRead(StandInCard& c, int block);
void mifareWrite(StandInCard& c, int block, const ByteVector& data);
void mifareValue(StandInCard& c, int block, int op, uint32_t value);
// The PC/SC storage-card commands (FF ...), as a PC/SC reader answers them for the card.
ByteVector mifarePCSCTransmit(StandInCard& c, const ByteVector& apdu);

// ---- the commands of every reader family ----
class MifareCommands : public Commands {
 public:
  NAMES(MifareCommands, Commands)
  // The reader's key slots: a key is loaded into one, then a sector is authenticated with it.
  virtual bool loadKey(unsigned char keyno, int keytype, const ByteVector& key, bool vol) = 0;
  // A key for a location: it goes to the volatile slot of its key type (A: 0, B: 1).
  virtual void loadKey(Location* location, int keytype, const ByteVector& key) { loadKey(keySlot(keytype), keytype, key, true); }
  virtual void authenticate(unsigned char blockno, unsigned char keyno, int keytype) = 0;
  // With a key storage: the key loaded for the key type's slot (computer or reader memory).
  virtual void authenticate(unsigned char blockno, void* keyStorage, int keytype) { authenticate(blockno, keySlot(keytype), keytype); }
  virtual ByteVector readBinary(unsigned char blockno, size_t len) = 0;
  virtual void updateBinary(unsigned char blockno, const ByteVector& buf) = 0;
  virtual void increment(unsigned char blockno, uint32_t value) = 0;
  virtual void decrement(unsigned char blockno, uint32_t value) = 0;
  static unsigned char keySlot(int keytype) { return keytype == KT_KEY_B ? 1 : 0; }
};

// PC/SC: the storage-card commands of PC/SC part 3 through the reader card adapter (LOAD KEYS,
// GENERAL AUTHENTICATE, READ BINARY, UPDATE BINARY) and the value block operation FF D7.
class MifarePCSCCommands : public MifareCommands {
 public:
  NAMES(MifarePCSCCommands, MifareCommands)
  ByteVector send(const ByteVector& apdu);
  bool loadKey(unsigned char keyno, int keytype, const ByteVector& key, bool vol) override;
  using MifareCommands::loadKey;
  using MifareCommands::authenticate;
  void authenticate(unsigned char blockno, unsigned char keyno, int keytype) override;
  ByteVector readBinary(unsigned char blockno, size_t len) override;
  void updateBinary(unsigned char blockno, const ByteVector& buf) override;
  void increment(unsigned char blockno, uint32_t value) override { valueOperation(blockno, 1, value); }
  void decrement(unsigned char blockno, uint32_t value) override { valueOperation(blockno, 2, value); }
  virtual void valueOperation(unsigned char blockno, unsigned char op, uint32_t value);
};

// Mifare Plus in security level 1: a Mifare Classic card that also runs the AES authentication
// of its SL1 card authentication key (0x9004).
class MifarePlusSL1Commands : public MifareCommands {
 public:
  NAMES(MifarePlusSL1Commands, MifareCommands)
  virtual bool AESAuthenticateSL1(const ByteVector& key) = 0;
};

// The answers of the Mifare Plus commands: their first byte is the card's status, 0x90 passes.
class MifarePlusISO7816ResultChecker : public ResultChecker {
 public:
  NAMES(MifarePlusISO7816ResultChecker, ResultChecker)
  void CheckResult(const unsigned char* data, size_t length) override;
};
// A Mifare Plus command through the adapter, its answer checked as above; the status is taken off.
ByteVector mifarePlusExchange(ReaderCardAdapter& adapter, const ByteVector& command);
