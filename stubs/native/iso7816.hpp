// Stand-in of the native library: ISO 7816-4 cards and their commands. The stand-in card keeps a
// file system (dedicated files with FIDs and DF names, transparent and record elementary files,
// data objects) on the shared card model and answers APDUs with real status words; the commands
// build those APDUs and send them through the reader card adapter, whose result checker raises a
// failing status word.
#pragma once
#include <list>
#include "core.hpp"

// ---- the stand-in ISO 7816 card ----
// A file is addressed by its path of FIDs from the MF ("3F00", "3F00/5000", "3F00/5000/0101"):
// settings[path] holds its kind (a file descriptor byte: DF, transparent or record EF),
// settings[path + " name"] a DF's name, settings[path + " read"] / [path + " write"] the key
// reference that access needs ("BAC" for an ePassport). memory[path] is a transparent EF's data,
// memory[path + " #n"] a record EF's records, memory["do XXXX"] the data objects.
enum : unsigned char { FDB_DF = 0x38, FDB_TRANSPARENT = 0x01, FDB_RECORDS = 0x02 };
namespace iso7816 {
void addDF(StandInCard& c, const std::string& path, const ByteVector& name = {});
void addEF(StandInCard& c, const std::string& path, const ByteVector& data);
void addRecordEF(StandInCard& c, const std::string& path);
// An APDU to an ISO 7816 card: its answer with the status word.
ByteVector transmit(StandInCard& c, const ByteVector& apdu);
// The card's 3DES key check of a challenge: E(key, challenge) with two-key 3DES, ECB.
ByteVector encipherChallenge(const ByteVector& key, const ByteVector& challenge);
}  // namespace iso7816

// ---- commands ----
// ISO 7816-4 commands (core.hpp's ISO7816Commands, with its commands): each builds its APDU and
// sends it through the adapter (the reader's result checker raises a failing status word); the
// answer's data comes back without its status word.
class ISO7816APDUCommands : public ISO7816Commands {
 public:
  NAMES(ISO7816APDUCommands, ISO7816Commands)
  // Sends an APDU; without an adapter, straight to the card, its status word checked.
  virtual ByteVector transmit(const ByteVector& apdu);
  ByteVector command(unsigned char ins, unsigned char p1, unsigned char p2, const ByteVector& data = {}, int le = -1);
  void selectEF(unsigned short efid) { if (efid) selectFile(0x02, 0x0C, {(unsigned char)(efid >> 8), (unsigned char)efid}); }

  virtual ByteVector readBinary(unsigned length, unsigned offset, unsigned short efid = 0);
  virtual void writeBinary(const ByteVector& data, unsigned offset, unsigned short efid = 0);
  virtual void updateBinary(const ByteVector& data, unsigned offset, unsigned short efid = 0);
  virtual void eraseBinary(unsigned offset, unsigned short efid = 0);
  virtual ByteVector getData(unsigned short dataObject, unsigned length);
  virtual ByteVector getDataList(const ByteVector& data, unsigned length, unsigned short efid = 0);
  virtual void putData(const ByteVector& data, unsigned short dataObject);
  virtual ByteVector getResponse(unsigned char maxlength = 0);
  virtual void selectFile(unsigned char p1, unsigned char p2, const ByteVector& data);
  virtual ByteVector readRecords(unsigned short fid = 0, unsigned char startRecord = 1, int mode = 0x05);
  virtual void appendRecord(const ByteVector& data = {}, unsigned short fid = 0);
  virtual ByteVector getChallenge(unsigned length = 8);
  virtual ByteVector externalAuthenticate(unsigned char algorithm = 0, bool globalReference = false, unsigned char keyno = 0, const ByteVector& data = {}, int le = -1);
  virtual ByteVector internalAuthenticate(unsigned char algorithm = 0, bool globalReference = false, unsigned char keyno = 0, const ByteVector& rpcd2 = {}, unsigned length = 8);
  virtual ByteVector generalAuthenticate(unsigned char algorithm, bool globalReference, unsigned char keyno, const ByteVector& dataField, unsigned char le);
  virtual ByteVector generalAuthenticateChallenge(unsigned char algorithm, bool globalReference, unsigned char keyno);
  virtual ByteVector generalAuthenticateResponse(unsigned char algorithm, bool globalReference, unsigned char keyno, const ByteVector& data);
  virtual void removeApplication(const ByteVector& data, int p1 = 0x00);
  virtual ByteVector applicationManagementRequest(const ByteVector& data, int p1 = 0x00, unsigned char p2 = 0x00);
};

// The ISO 7816 commands sent through an ISO 7816 reader (PC/SC and the like).
class ISO7816ISO7816Commands : public ISO7816APDUCommands {
 public:
  NAMES(ISO7816ISO7816Commands, ISO7816APDUCommands)
};

// Commands classes that reach their card through ISO 7816 commands of their own (Seos, ePassport):
// those share their chip and adapter.
class ISO7816CommandsOwner : public Commands {
 public:
  NAMES(ISO7816CommandsOwner, Commands)
  std::shared_ptr<ISO7816Commands> iso;
  virtual std::shared_ptr<ISO7816Commands> getISO7816Commands();
};

// ---- chips ----
class ISO7816Chip : public Chip {
 public:
  NAMES(ISO7816Chip, Chip)
  using Chip::Chip;
  std::string getGenericCardType() override { return "ISO7816"; }
  // The chip's commands as ISO 7816 commands (its own, or those its commands hold).
  std::shared_ptr<ISO7816Commands> getISO7816Commands();
  std::shared_ptr<ISO7816APDUCommands> apduCommands();  // refused when there are none
  std::list<std::shared_ptr<Location>> locations;  // what createLocation hands out, kept by the chip
};

// ---- a file as a location, and the storage service that reads and writes it ----
// The file: the DF named dfname (from the MF when empty), then the EF fileid.
struct ISO7816Location : Location {
  NAMES(ISO7816Location, Location)
  ByteVector dfname;
  unsigned short fileid = 0;
  std::string cardType = "ISO7816";
  std::string getCardType() override { return cardType; }
  void incrementOffset(int) override {}
  bool isEqual(Location& l) override {
    auto o = dynamic_cast<ISO7816Location*>(&l);
    return o && o->dfname == dfname && o->fileid == fileid;
  }
  std::string getDefaultXmlNodeName() override { return "ISO7816Location"; }
  void serialize(xmlNodePtr parent) override;
  void unSerialize(xmlNodePtr node) override;
};

class ISO7816StorageCardService : public StorageCardService {
 public:
  NAMES(ISO7816StorageCardService, StorageCardService)
  using StorageCardService::StorageCardService;
  std::shared_ptr<ISO7816APDUCommands> commands();
  void selectFile(Location* location);  // refused when it is not an ISO 7816 file
  void erase(Location* location, AccessInfo*) override;
  void writeData(Location* location, AccessInfo*, AccessInfo*, const ByteVector& data, int) override;
  ByteVector readData(Location* location, AccessInfo*, size_t length, int) override;
};
