// Stand-in of the native library: the ISO 7816 and PC/SC readers. There is no PC/SC service
// here: each stand-in PC/SC reader is named after a reader family and holds a stand-in card.
#pragma once
#include "core.hpp"

// PCSCReaderUnitType and PCSCShareMode, as the managed enums number them.
enum { PCSC_RUT_DEFAULT, PCSC_RUT_OMNIKEY_XX21, PCSC_RUT_OMNIKEY_XX22, PCSC_RUT_OMNIKEY_XX25, PCSC_RUT_OMNIKEY_XX27,
       PCSC_RUT_SCM, PCSC_RUT_SPRINGCARD, PCSC_RUT_ACS_ACR, PCSC_RUT_ACS_ACR_1222L };
enum { SC_EXCLUSIVE = 1, SC_SHARED = 2, SC_DIRECT = 3 };

class ISO7816ReaderUnitConfiguration : public ReaderUnitConfiguration {
 public:
  NAMES(ISO7816ReaderUnitConfiguration, ReaderUnitConfiguration)
  std::string samType = "SAM_NONE", samReaderName;
  explicit ISO7816ReaderUnitConfiguration(const std::string& rpType = "ISO7816") : ReaderUnitConfiguration(rpType) {}
  void resetConfiguration() override { samType = "SAM_NONE"; samReaderName.clear(); }
  std::string getDefaultXmlNodeName() override { return "ISO7816ReaderUnitConfiguration"; }
  void serializeFields(xmlNodePtr node) override { addChild(node, "SAMType", samType); addChild(node, "SAMReaderName", samReaderName); }
  void unSerializeFields(xmlNodePtr node) override { samType = childText(node, "SAMType"); samReaderName = childText(node, "SAMReaderName"); }
};

class PCSCReaderUnitConfiguration : public ISO7816ReaderUnitConfiguration {
 public:
  NAMES(PCSCReaderUnitConfiguration, ISO7816ReaderUnitConfiguration)
  int shareMode = SC_SHARED;
  unsigned transmissionProtocol = 3;  // T=0 | T=1
  PCSCReaderUnitConfiguration() : ISO7816ReaderUnitConfiguration("PCSC") {}
  virtual int getPCSCType() { return PCSC_RUT_DEFAULT; }
  void resetConfiguration() override { ISO7816ReaderUnitConfiguration::resetConfiguration(); shareMode = SC_SHARED; transmissionProtocol = 3; }
  std::string getDefaultXmlNodeName() override { return "PCSCReaderUnitConfiguration"; }
  void serializeFields(xmlNodePtr node) override {
    ISO7816ReaderUnitConfiguration::serializeFields(node);
    addChild(node, "ShareMode", std::to_string(shareMode));
    addChild(node, "TransmissionProtocol", std::to_string(transmissionProtocol));
  }
  void unSerializeFields(xmlNodePtr node) override {
    ISO7816ReaderUnitConfiguration::unSerializeFields(node);
    shareMode = childNumber(node, "ShareMode");
    transmissionProtocol = childNumber(node, "TransmissionProtocol");
  }
};

class ISO7816ReaderCardAdapter : public ReaderCardAdapter {
 public:
  NAMES(ISO7816ReaderCardAdapter, ReaderCardAdapter)
};
class PCSCReaderCardAdapter : public ISO7816ReaderCardAdapter {
 public:
  NAMES(PCSCReaderCardAdapter, ISO7816ReaderCardAdapter)
};

// The transport of a PC/SC reader: APDUs to the reader's card.
class PCSCDataTransport : public DataTransport {
 public:
  NAMES(PCSCDataTransport, DataTransport)
  std::string getTransportType() override { return "PCSC"; }
};

class ISO7816ReaderUnit : public ReaderUnit {
 public:
  NAMES(ISO7816ReaderUnit, ReaderUnit)
  std::string context;
  explicit ISO7816ReaderUnit(const std::string& n = "") : ReaderUnit(n) { configuration = std::make_shared<ISO7816ReaderUnitConfiguration>(); }
  virtual bool reconnect(int action) { disconnect(); return connect(); }
  virtual void connectToSAM() { if (samReader) { samReader->connectToReader(); if (samReader->waitInsertion(0)) samReader->connect(); } }
  virtual void disconnectFromSAM() { if (samReader) samReader->disconnectFromReader(); }
  virtual void reloadReaderConfiguration() {}
  std::shared_ptr<ReaderCardAdapter> createAdapter() override { return std::make_shared<ISO7816ReaderCardAdapter>(); }
};

class PCSCReaderUnit : public ISO7816ReaderUnit {
 public:
  NAMES(PCSCReaderUnit, ISO7816ReaderUnit)
  int shareMode = SC_SHARED;
  unsigned activeProtocol = 0;
  bool inTransaction = false;
  ByteVector atr;  // handed out without ownership
  std::shared_ptr<PCSCReaderUnit> proxy;
  explicit PCSCReaderUnit(const std::string& n = "") : ISO7816ReaderUnit(n) { configuration = std::make_shared<PCSCReaderUnitConfiguration>(); }
  virtual int getPCSCType() { return PCSC_RUT_DEFAULT; }
  std::string getRPType() override { return "PCSC"; }
  bool connect() override { return connect(shareMode); }
  virtual bool connect(int mode);
  void disconnect() override { ISO7816ReaderUnit::disconnect(); activeProtocol = 0; inTransaction = false; }
  std::shared_ptr<ReaderCardAdapter> createAdapter() override { return std::make_shared<PCSCReaderCardAdapter>(); }
  std::shared_ptr<DataTransport> getDataTransport() override;
  virtual ByteVector getCardSerialNumber() { return presentCard().uid; }
  ByteVector& getATR() { atr = card && card->present ? card->atr() : ByteVector(); return atr; }
  // Waits for a card of cardType (the reader's own type when empty).
  virtual bool processInsertion(const std::string& cardType, unsigned maxwait);
  PCSCReaderUnitConfiguration& pcscConfiguration();
};

class OmnikeyReaderUnit : public PCSCReaderUnit {
 public:
  NAMES(OmnikeyReaderUnit, PCSCReaderUnit)
  using PCSCReaderUnit::PCSCReaderUnit;
  // The reader's own serial number, as Omnikey readers report it.
  virtual std::string getInternalReaderSerialNumber() { return getReaderSerialNumber(); }
};

class ISO7816ReaderProvider : public ReaderProvider {
 public:
  NAMES(ISO7816ReaderProvider, ReaderProvider)
  std::string getRPType() override { return "ISO7816"; }
  std::string getRPName() override { return "ISO 7816"; }
  std::shared_ptr<ReaderUnit> createReaderUnit() override { return createReaderUnit(""); }
  virtual std::shared_ptr<ReaderUnit> createReaderUnit(const std::string& name);
};

// The stand-in readers of a PC/SC service: one per family.
class PCSCReaderProvider : public ISO7816ReaderProvider {
 public:
  NAMES(PCSCReaderProvider, ISO7816ReaderProvider)
  PCSCReaderProvider();
  std::string getRPType() override { return "PCSC"; }
  std::string getRPName() override { return "PC/SC"; }
  std::shared_ptr<ReaderUnit> createReaderUnit(const std::string& name) override;
};
// The reader unit of the family that a PC/SC reader's name names.
std::shared_ptr<PCSCReaderUnit> createPCSCReaderUnit(const std::string& name);
