// Stand-in of the native library: the ISO 7816 and PC/SC readers (pcsc.hpp), their families
// (Omnikey XX21, XX22, XX25, XX27, SCM, SpringCard, ACS ACR), configurations, adapters and result
// checkers. The PC/SC provider lists one stand-in reader per family, named as such a reader is.
#include <chrono>
#include <regex>
#include "bits.hpp"
#include "pcsc.hpp"

bool PCSCReaderUnit::connect(int mode) {
  shareMode = mode;
  ISO7816ReaderUnit::connect();
  activeProtocol = pcscConfiguration().transmissionProtocol & 2 ? 2 : 1;  // T=1 where allowed
  return true;
}

std::shared_ptr<DataTransport> PCSCReaderUnit::getDataTransport() {
  if (!transport) transport = std::make_shared<PCSCDataTransport>();
  return ReaderUnit::getDataTransport();
}

bool PCSCReaderUnit::processInsertion(const std::string& cardType, unsigned maxwait) {
  if (!cardType.empty()) setCardType(cardType);
  return waitInsertion(maxwait);
}

PCSCReaderUnitConfiguration& PCSCReaderUnit::pcscConfiguration() {
  auto c = std::dynamic_pointer_cast<PCSCReaderUnitConfiguration>(configuration);
  if (!c) throw std::runtime_error("the reader has no PC/SC configuration");
  return *c;
}

// ---- the families ----
class OmnikeyXX21ReaderUnitConfiguration : public PCSCReaderUnitConfiguration {
 public:
  NAMES(OmnikeyXX21ReaderUnitConfiguration, PCSCReaderUnitConfiguration)
  bool useSecureMode = false;
  int encryptionMode = 0;  // HIDEncryptionMode
  std::shared_ptr<TripleDESKey> readKey = std::make_shared<TripleDESKey>(), writeKey = std::make_shared<TripleDESKey>();
  int getPCSCType() override { return PCSC_RUT_OMNIKEY_XX21; }
  void resetConfiguration() override {
    PCSCReaderUnitConfiguration::resetConfiguration();
    useSecureMode = false; encryptionMode = 0;
    readKey = std::make_shared<TripleDESKey>(); writeKey = std::make_shared<TripleDESKey>();
  }
  std::string getDefaultXmlNodeName() override { return "OmnikeyXX21ReaderUnitConfiguration"; }
  void serializeFields(xmlNodePtr node) override {
    PCSCReaderUnitConfiguration::serializeFields(node);
    addChild(node, "UseSecureMode", useSecureMode ? "1" : "0");
    addChild(node, "EncryptionMode", std::to_string(encryptionMode));
    readKey->serialize(addChild(node, "SecureReadKey"));
    writeKey->serialize(addChild(node, "SecureWriteKey"));
  }
  void unSerializeFields(xmlNodePtr node) override {
    PCSCReaderUnitConfiguration::unSerializeFields(node);
    useSecureMode = childNumber(node, "UseSecureMode");
    encryptionMode = childNumber(node, "EncryptionMode");
    readKey->unSerialize(child(child(node, "SecureReadKey"), "TripleDESKey"));
    writeKey->unSerialize(child(child(node, "SecureWriteKey"), "TripleDESKey"));
  }
};

struct SecureModeStatus { int value; };
enum { SECURE_MODE_DISABLED, SECURE_MODE_READ, SECURE_MODE_WRITE };

class OmnikeyXX21ReaderUnit : public OmnikeyReaderUnit {
 public:
  NAMES(OmnikeyXX21ReaderUnit, OmnikeyReaderUnit)
  int secureStatus = SECURE_MODE_DISABLED;
  explicit OmnikeyXX21ReaderUnit(const std::string& n = "") : OmnikeyReaderUnit(n) { configuration = std::make_shared<OmnikeyXX21ReaderUnitConfiguration>(); }
  int getPCSCType() override { return PCSC_RUT_OMNIKEY_XX21; }
  // ISO 14443 A and B, iCLASS, ISO 15693 (the bits of the technologies that the reader can read).
  virtual unsigned getPossibleCardTechnologies() { return 0x0F; }
  void disconnect() override { OmnikeyReaderUnit::disconnect(); secureStatus = SECURE_MODE_DISABLED; }
};
#define FAMILY(C, Base, type) \
  class C : public Base { \
   public: \
    NAMES(C, Base) \
    using Base::Base; \
    int getPCSCType() override { return type; } \
  };
FAMILY(OmnikeyXX22ReaderUnit, OmnikeyReaderUnit, PCSC_RUT_OMNIKEY_XX22)
FAMILY(OmnikeyXX25ReaderUnit, OmnikeyReaderUnit, PCSC_RUT_OMNIKEY_XX25)
FAMILY(OmnikeyXX27ReaderUnit, OmnikeyReaderUnit, PCSC_RUT_OMNIKEY_XX27)
FAMILY(SCMReaderUnit, PCSCReaderUnit, PCSC_RUT_SCM)
FAMILY(ACSACRReaderUnit, PCSCReaderUnit, PCSC_RUT_ACS_ACR)
FAMILY(ACSACR1222LReaderUnit, ACSACRReaderUnit, PCSC_RUT_ACS_ACR_1222L)

// SpringCard's own status words beside ISO 7816's.
class SpringCardResultChecker : public ISO7816ResultChecker {
 public:
  NAMES(SpringCardResultChecker, ISO7816ResultChecker)
  void CheckResult(const unsigned char* data, size_t length) override {
    if (length >= 2 && data[length - 2] == 0x6F) throw std::runtime_error("SpringCard status 6F" + toHex({data[length - 1]}) + ": the card is mute or the exchange failed");
    ISO7816ResultChecker::CheckResult(data, length);
  }
};
class MifareOmnikeyXX27ResultChecker : public ISO7816ResultChecker {
 public:
  NAMES(MifareOmnikeyXX27ResultChecker, ISO7816ResultChecker)
};
class SpringCardReaderUnit : public PCSCReaderUnit {
 public:
  NAMES(SpringCardReaderUnit, PCSCReaderUnit)
  using PCSCReaderUnit::PCSCReaderUnit;
  int getPCSCType() override { return PCSC_RUT_SPRINGCARD; }
  std::shared_ptr<ResultChecker> createDefaultResultChecker() override { return std::make_shared<SpringCardResultChecker>(); }
};

std::shared_ptr<PCSCReaderUnit> createPCSCReaderUnit(const std::string& name) {
  std::smatch m;
  if (std::regex_search(name, m, std::regex("OMNIKEY.*\\d\\d(21|22|25|27)", std::regex::icase))) {
    if (m[1] == "21") return std::make_shared<OmnikeyXX21ReaderUnit>(name);
    if (m[1] == "22") return std::make_shared<OmnikeyXX22ReaderUnit>(name);
    if (m[1] == "25") return std::make_shared<OmnikeyXX25ReaderUnit>(name);
    return std::make_shared<OmnikeyXX27ReaderUnit>(name);
  }
  if (name.find("SCM") != std::string::npos) return std::make_shared<SCMReaderUnit>(name);
  if (name.find("SpringCard") != std::string::npos) return std::make_shared<SpringCardReaderUnit>(name);
  if (name.find("ACR1222L") != std::string::npos) return std::make_shared<ACSACR1222LReaderUnit>(name);
  if (name.find("ACR") != std::string::npos) return std::make_shared<ACSACRReaderUnit>(name);
  return std::make_shared<PCSCReaderUnit>(name);
}

// Each provider lists stand-in readers of its own, so that two users never share a card.
PCSCReaderProvider::PCSCReaderProvider() {
  for (auto name : {"HID Global OMNIKEY 5021 CL 0", "HID Global OMNIKEY 5022 Smart Card Reader 0", "HID Global OMNIKEY 5025-CL 0",
                    "HID Global OMNIKEY 5427 CK 0", "SCM Microsystems SCL011 Contactless Reader 0", "SpringCard Prox'N'Roll PC/SC 0",
                    "ACS ACR122U PICC Interface 0", "ACS ACR1222L 1S CL Reader PICC 0", "Stand-in PC/SC Reader 0"})
    readers.push_back(createPCSCReaderUnit(name));
}
std::shared_ptr<ReaderUnit> PCSCReaderProvider::createReaderUnit(const std::string& name) {
  auto unit = createPCSCReaderUnit(name);
  unit->provider = weak_from_this();
  return unit;
}

std::shared_ptr<ReaderUnit> ISO7816ReaderProvider::createReaderUnit(const std::string& name) {
  auto unit = std::make_shared<ISO7816ReaderUnit>(name);
  unit->provider = weak_from_this();
  return unit;
}

// ---- exports ----
#include "reader_exports.hpp"
READER_UNIT_MEMBERS(reader, ISO7816ReaderUnit, , ) CONNECT_EXPORT(reader, ISO7816ReaderUnit)
ISO7816_READER_UNIT_EXPORTS(ISO7816ReaderUnit)
DELETE_SHARED(reader, ISO7816ReaderUnit) UPCAST(reader, ISO7816ReaderUnit, ReaderUnit)

READER_UNIT_MEMBERS(reader, PCSCReaderUnit, , )
SAM_SLOT_MEMBERS(PCSCReaderUnit, , )
PCSC_READER_UNIT_EXPORTS(PCSCReaderUnit)
DELETE_SHARED(reader, PCSCReaderUnit) UPCAST(reader, PCSCReaderUnit, ISO7816ReaderUnit)
API(reader, void*, PCSCReaderUnit_createPCSCReaderUnit, (const char* n), { return hold(createPCSCReaderUnit(str(n))); })
API(reader, unsigned, PCSCReaderUnit_connect__SWIG_0, (void* p), { return obj<PCSCReaderUnit>(p).connect(); })
API(reader, unsigned, PCSCReaderUnit_connect__SWIG_1, (void* p, int mode), { return obj<PCSCReaderUnit>(p).connect(mode); })
API(reader, void, PCSCReaderUnit_setName, (void* p, const char* n), { obj<PCSCReaderUnit>(p).name = str(n); })
API(reader, void*, PCSCReaderUnit_getHandle, (void* p), { auto& r = obj<PCSCReaderUnit>(p); return r.isConnected() ? &r : nullptr; })
API(reader, unsigned, PCSCReaderUnit_getActiveProtocol, (void* p), { return obj<PCSCReaderUnit>(p).activeProtocol; })
API(reader, int, PCSCReaderUnit_getShareMode, (void* p), { return obj<PCSCReaderUnit>(p).shareMode; })
API(reader, void*, PCSCReaderUnit_getATR, (void* p), { return &obj<PCSCReaderUnit>(p).getATR(); })
API(reader, void*, PCSCReaderUnit_getPCSCConfiguration, (void* p), { return hold(std::dynamic_pointer_cast<PCSCReaderUnitConfiguration>(obj<PCSCReaderUnit>(p).configuration)); })
API(reader, void*, PCSCReaderUnit_getPCSCReaderProvider, (void* p), { return hold(std::dynamic_pointer_cast<PCSCReaderProvider>(obj<PCSCReaderUnit>(p).provider.lock())); })
API(reader, void, PCSCReaderUnit_makeProxy, (void* p, void* u, void* c), {
  auto& r = obj<PCSCReaderUnit>(p);
  r.proxy = sp<PCSCReaderUnit>(u);
  if (c) r.configuration = sp<PCSCReaderUnitConfiguration>(c); })
API(reader, void*, PCSCReaderUnit_getProxyReaderUnit, (void* p), { return hold(obj<PCSCReaderUnit>(p).proxy); })
API(reader, void, PCSCReaderUnit_beginTransaction, (void* p), {
  auto& r = obj<PCSCReaderUnit>(p);
  if (!r.isConnected()) throw std::runtime_error("no card is connected");
  r.inTransaction = true; })
API(reader, void, PCSCReaderUnit_endTransaction__SWIG_0, (void* p, unsigned d), { obj<PCSCReaderUnit>(p).inTransaction = false; })
API(reader, void, PCSCReaderUnit_endTransaction__SWIG_1, (void* p), { obj<PCSCReaderUnit>(p).inTransaction = false; })
// A reset leaves the card in the reader, its session lost.
API(reader, void, PCSCReaderUnit_reset__SWIG_0, (void* p, int action), { obj<PCSCReaderUnit>(p).reconnect(action); })
API(reader, void, PCSCReaderUnit_reset__SWIG_1, (void* p), { obj<PCSCReaderUnit>(p).reconnect(0); })
API(reader, void, PCSCReaderUnit_setup_pcsc_connection, (void* p, int mode), { obj<PCSCReaderUnit>(p).connect(mode); })
API(reader, void, PCSCReaderUnit_teardown_pcsc_connection, (void* p), { obj<PCSCReaderUnit>(p).disconnect(); })

#define PCSC_FAMILY_EXPORTS(C, Base) \
  DELETE_SHARED(reader, C) UPCAST(reader, C, Base) \
  API(reader, void*, new_##C, (const char* n), { return hold(std::make_shared<C>(str(n))); }) \
  API(reader, int, C##_getPCSCType, (void* p), { return obj<C>(p).getPCSCType(); })
PCSC_FAMILY_EXPORTS(OmnikeyXX22ReaderUnit, OmnikeyReaderUnit)
PCSC_FAMILY_EXPORTS(OmnikeyXX25ReaderUnit, OmnikeyReaderUnit)
PCSC_FAMILY_EXPORTS(SCMReaderUnit, PCSCReaderUnit)
PCSC_FAMILY_EXPORTS(SpringCardReaderUnit, PCSCReaderUnit)
PCSC_FAMILY_EXPORTS(OmnikeyXX21ReaderUnit, OmnikeyReaderUnit)
DELETE_SHARED(reader, OmnikeyReaderUnit) UPCAST(reader, OmnikeyReaderUnit, PCSCReaderUnit)
API(reader, void*, new_OmnikeyReaderUnit, (const char* n), { return hold(std::make_shared<OmnikeyReaderUnit>(str(n))); })
API(reader, char*, OmnikeyReaderUnit_getInternalReaderSerialNumber, (void* p), { return returnString(obj<OmnikeyReaderUnit>(p).getInternalReaderSerialNumber()); })
API(reader, unsigned, OmnikeyReaderUnit_waitRemoval, (void* p, unsigned w), { return obj<OmnikeyReaderUnit>(p).waitRemoval(w); })
API(reader, void*, OmnikeyXX25ReaderUnit_createChip, (void* p, const char* t), { return view(obj<OmnikeyXX25ReaderUnit>(p).createChip(str(t))); })
API(reader, void*, OmnikeyXX25ReaderUnit_getCardSerialNumber, (void* p), { return new ByteVector(obj<OmnikeyXX25ReaderUnit>(p).getCardSerialNumber()); })

#define XX21(p) obj<OmnikeyXX21ReaderUnit>(p)
API(reader, int, OmnikeyXX21ReaderUnit_SecureModeStatus_DISABLED_get, (), { return SECURE_MODE_DISABLED; })
API(reader, int, OmnikeyXX21ReaderUnit_SecureModeStatus_READ_get, (), { return SECURE_MODE_READ; })
API(reader, int, OmnikeyXX21ReaderUnit_SecureModeStatus_WRITE_get, (), { return SECURE_MODE_WRITE; })
API(reader, void*, new_OmnikeyXX21ReaderUnit_SecureModeStatus, (int v), { return new SecureModeStatus{v}; })
DELETE_PLAIN(reader, OmnikeyXX21ReaderUnit_SecureModeStatus, SecureModeStatus)
API(reader, void*, OmnikeyXX21ReaderUnit_getSecureConnectionStatus, (void* p), { return new SecureModeStatus{XX21(p).secureStatus}; })
API(reader, void, OmnikeyXX21ReaderUnit_setSecureConnectionStatus__SWIG_0, (void* p, void* s), { XX21(p).secureStatus = ref<SecureModeStatus>(s).value; })
API(reader, void, OmnikeyXX21ReaderUnit_setSecureConnectionStatus__SWIG_1, (void* p, int v), { XX21(p).secureStatus = v; })
API(reader, unsigned, OmnikeyXX21ReaderUnit_getCardTechnologies, (void* p), { return XX21(p).cardTechnologies; })
API(reader, void, OmnikeyXX21ReaderUnit_setCardTechnologies, (void* p, unsigned b), { XX21(p).cardTechnologies = b & XX21(p).getPossibleCardTechnologies(); })
API(reader, unsigned, OmnikeyXX21ReaderUnit_getPossibleCardTechnologies, (void* p), { return XX21(p).getPossibleCardTechnologies(); })
API(reader, void*, OmnikeyXX21ReaderUnit_getOmnikeyXX21Configuration, (void* p), { return hold(std::dynamic_pointer_cast<OmnikeyXX21ReaderUnitConfiguration>(XX21(p).configuration)); })
API(reader, void*, OmnikeyXX21ReaderUnit_getReaderCardAdapter, (void* p, const char* t), { return hold(XX21(p).getDefaultReaderCardAdapter()); })
API(reader, void*, OmnikeyXX21ReaderUnit_getService, (void* p, int t), { return view(XX21(p).getService(t)); })
API(reader, unsigned, OmnikeyXX21ReaderUnit_waitRemoval, (void* p, unsigned w), { return XX21(p).waitRemoval(w); })
// The reader's secure read and write keys are changed to key, in the key storage's place.
API(reader, void, OmnikeyXX21ReaderUnit_changeReaderKey, (void* p, void* ks, void* key), {
  auto c = std::dynamic_pointer_cast<OmnikeyXX21ReaderUnitConfiguration>(XX21(p).configuration);
  c->readKey->setBytes(ref<ByteVector>(key));
  c->writeKey->setBytes(ref<ByteVector>(key)); })

#define XX21C(p) obj<OmnikeyXX21ReaderUnitConfiguration>(p)
DELETE_SHARED(reader, OmnikeyXX21ReaderUnitConfiguration) UPCAST(reader, OmnikeyXX21ReaderUnitConfiguration, PCSCReaderUnitConfiguration)
NEW_SHARED(reader, OmnikeyXX21ReaderUnitConfiguration, new_OmnikeyXX21ReaderUnitConfiguration)
API(reader, char*, OmnikeyXX21ReaderUnitConfiguration_getDefaultXmlNodeName, (void* p), { return returnString(XX21C(p).getDefaultXmlNodeName()); })
API(reader, void, OmnikeyXX21ReaderUnitConfiguration_resetConfiguration, (void* p), { XX21C(p).resetConfiguration(); })
API(reader, int, OmnikeyXX21ReaderUnitConfiguration_getPCSCType, (void* p), { return XX21C(p).getPCSCType(); })
API(reader, unsigned, OmnikeyXX21ReaderUnitConfiguration_getUseSecureMode, (void* p), { return XX21C(p).useSecureMode; })
API(reader, void, OmnikeyXX21ReaderUnitConfiguration_setUseSecureMode, (void* p, unsigned v), { XX21C(p).useSecureMode = v; })
API(reader, int, OmnikeyXX21ReaderUnitConfiguration_getEncryptionMode, (void* p), { return XX21C(p).encryptionMode; })
API(reader, void, OmnikeyXX21ReaderUnitConfiguration_setEncryptionMode, (void* p, int v), { XX21C(p).encryptionMode = v; })
API(reader, void*, OmnikeyXX21ReaderUnitConfiguration_getSecureReadKey, (void* p), { return hold(XX21C(p).readKey); })
API(reader, void, OmnikeyXX21ReaderUnitConfiguration_setSecureReadKey, (void* p, void* k), { XX21C(p).readKey = sp<TripleDESKey>(k); })
API(reader, void*, OmnikeyXX21ReaderUnitConfiguration_getSecureWriteKey, (void* p), { return hold(XX21C(p).writeKey); })
API(reader, void, OmnikeyXX21ReaderUnitConfiguration_setSecureWriteKey, (void* p, void* k), { XX21C(p).writeKey = sp<TripleDESKey>(k); })
API(reader, void, OmnikeyXX21ReaderUnitConfiguration_serialize, (void* p, void* n), { XX21C(p).serialize(static_cast<xmlNodePtr>(n)); })
API(reader, void, OmnikeyXX21ReaderUnitConfiguration_unSerialize, (void* p, void* n), { XX21C(p).unSerialize(static_cast<xmlNodePtr>(n)); })

DELETE_SHARED(reader, SpringCardResultChecker) UPCAST(reader, SpringCardResultChecker, ISO7816ResultChecker)
NEW_SHARED(reader, SpringCardResultChecker, new_SpringCardResultChecker)
DELETE_SHARED(reader, MifareOmnikeyXX27ResultChecker) UPCAST(reader, MifareOmnikeyXX27ResultChecker, ISO7816ResultChecker)
NEW_SHARED(reader, MifareOmnikeyXX27ResultChecker, new_MifareOmnikeyXX27ResultChecker)

DELETE_SHARED(reader, ISO7816ReaderProvider) UPCAST(reader, ISO7816ReaderProvider, ReaderProvider)
API(reader, void*, ISO7816ReaderProvider_createReaderUnit__SWIG_0_0, (void* p), { return view(obj<ISO7816ReaderProvider>(p).createReaderUnit()); })
API(reader, void*, ISO7816ReaderProvider_createReaderUnit__SWIG_1, (void* p, const char* n), { return hold(obj<ISO7816ReaderProvider>(p).createReaderUnit(str(n))); })
