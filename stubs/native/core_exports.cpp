// Stand-in of the native library: the exports of the reader and chip model's base classes
// (core.hpp) and of its collections.
#include <chrono>
#include "reader_exports.hpp"

typedef std::vector<std::shared_ptr<Chip>> ChipVector;
typedef std::vector<std::shared_ptr<ReaderUnit>> ReaderUnitVector;
typedef std::vector<std::shared_ptr<Format>> FormatVector;
typedef std::map<std::string, std::shared_ptr<Format>> StringFormatMap;
typedef std::map<std::string, std::shared_ptr<Key>> StringKeyMap;
typedef std::map<std::string, std::shared_ptr<FormatInfos>> StringFormatInfosMap;
typedef std::weak_ptr<ReaderUnit> ReaderUnitWeakPtr;
typedef Commands ICommands;
typedef CardService CardServiceEnableShared;

// ---- class names for the managed factories ----
CLASS_NAMES_EXPORT(data, AccessInfo)
CLASS_NAMES_EXPORT(data, Location)
CLASS_NAMES_EXPORT(data, DataTransport)
CLASS_NAMES_EXPORT(core, Commands)
CLASS_NAMES_EXPORT(core, CardService)
CLASS_NAMES_EXPORT(core, ReaderUnit)
CLASS_NAMES_EXPORT(core, ReaderUnitConfiguration)
CLASS_NAMES_EXPORT(core, ReaderService)
API(core, char*, Chip_getClassNames, (void* p), { return returnString(chipNames(obj<Chip>(p))); })

// ---- chips, commands, services ----
DELETE_SHARED(core, Chip)
API(core, char*, Chip_getCardType, (void* p), { return returnString(obj<Chip>(p).getCardType()); })
API(core, char*, Chip_getGenericCardType, (void* p), { return returnString(obj<Chip>(p).getGenericCardType()); })
API(core, void*, Chip_getChipIdentifier, (void* p), { return new ByteVector(obj<Chip>(p).identifier); })
API(core, void*, Chip_getCommands, (void* p), { return hold(obj<Chip>(p).commands); })
API(core, void*, Chip_getRootLocationNode, (void* p), { return hold(obj<Chip>(p).getRootLocationNode()); })
API(core, void*, Chip_getService, (void* p, int type), { return obj<Chip>(p).getService(type); })
// A chip of no particular card type has no location or access info of its own.
API(core, void*, Chip_createLocation, (void* p), { obj<Chip>(p); return nullptr; })
API(core, void*, Chip_createAccessInfo, (void* p), { obj<Chip>(p); return nullptr; })
DELETE_SHARED(core, SAMChip) UPCAST(core, SAMChip, Chip)
DELETE_SHARED(core, Commands)
API(core, void*, Commands_getChip, (void* p), { return hold(obj<Commands>(p).chip.lock()); })
API(core, void*, Commands_getReaderCardAdapter, (void* p), { return hold(obj<Commands>(p).adapter); })
DELETE_SHARED(card, ICommands)
DELETE_SHARED(card, LocationNode)
API(card, char*, LocationNode_getName, (void* p), { return returnString(obj<LocationNode>(p).name); })
API(card, unsigned, LocationNode_getLength, (void* p), { return obj<LocationNode>(p).length; })
API(card, unsigned, LocationNode_getUnit, (void* p), { return obj<LocationNode>(p).unit; })
API(card, void*, LocationNode_getLocation, (void* p), { return hold(obj<LocationNode>(p).location); })

DELETE_SHARED(core, CardService)
DELETE_SHARED(core, CardServiceEnableShared)
API(core, void*, CardServiceEnableShared_shared_from_this, (void* p), { return &ref<std::shared_ptr<CardService>>(p); })
API(core, char*, CardService_getCSType, (void* p), { return returnString(obj<CardService>(p).getCSType()); })
API(core, int, CardService_getServiceType, (void* p), { return obj<CardService>(p).serviceType; })
API(core, void*, CardService_getChip, (void* p), { return hold(obj<CardService>(p).chip.lock()); })

// ---- adapters, checkers, transports ----
DELETE_SHARED(data, ReaderCardAdapter)
NEW_SHARED(data, ReaderCardAdapter, new_ReaderCardAdapter)
#define RCA(p) obj<ReaderCardAdapter>(p)
API(data, void*, ReaderCardAdapter_adaptCommand, (void* p, void* c), { return new ByteVector(RCA(p).adaptCommand(ref<ByteVector>(c))); })
API(data, void*, ReaderCardAdapter_adaptAnswer, (void* p, void* a), { return new ByteVector(RCA(p).adaptAnswer(ref<ByteVector>(a))); })
API(data, void*, ReaderCardAdapter_sendCommand__SWIG_0, (void* p, void* c, int t), { return new ByteVector(RCA(p).sendCommand(ref<ByteVector>(c), t)); })
API(data, void*, ReaderCardAdapter_sendCommand__SWIG_1, (void* p, void* c), { return new ByteVector(RCA(p).sendCommand(ref<ByteVector>(c))); })
API(data, void*, ReaderCardAdapter_getDataTransport, (void* p), { return view(RCA(p).transport); })
API(data, void, ReaderCardAdapter_setDataTransport, (void* p, void* t), { RCA(p).transport = sp<DataTransport>(t); })
API(data, void*, ReaderCardAdapter_getResultChecker, (void* p), { return hold(RCA(p).checker); })
API(data, void, ReaderCardAdapter_setResultChecker, (void* p, void* c), { RCA(p).checker = sp<ResultChecker>(c); })
DELETE_SHARED(card, ISO7816ReaderCardAdapter) UPCAST(card, ISO7816ReaderCardAdapter, ReaderCardAdapter)
DELETE_SHARED(reader, PCSCReaderCardAdapter) UPCAST(reader, PCSCReaderCardAdapter, ISO7816ReaderCardAdapter)

DELETE_SHARED(data, ResultChecker)
NEW_SHARED(data, ResultChecker, new_ResultChecker)
API(data, void, ResultChecker_CheckResult, (void* p, void* d, unsigned n), { obj<ResultChecker>(p).CheckResult(static_cast<unsigned char*>(d), n); })
API(data, unsigned, ResultChecker_AllowEmptyResult, (void* p), { return obj<ResultChecker>(p).AllowEmptyResult(); })
DELETE_SHARED(reader, ISO7816ResultChecker) UPCAST(reader, ISO7816ResultChecker, ResultChecker)
NEW_SHARED(reader, ISO7816ResultChecker, new_ISO7816ResultChecker)

// An ISO 7816 answer: its data and status word.
struct ISO7816Response { ByteVector data; unsigned char sw1 = 0, sw2 = 0; };
DELETE_PLAIN(card, ISO7816Response, ISO7816Response)
API(card, void*, ISO7816Response_getData, (void* p), { return new ByteVector(ref<ISO7816Response>(p).data); })
API(card, unsigned char, ISO7816Response_getSW1, (void* p), { return ref<ISO7816Response>(p).sw1; })
API(card, unsigned char, ISO7816Response_getSW2, (void* p), { return ref<ISO7816Response>(p).sw2; })

DELETE_SHARED(core, DataTransport) UPCAST(core, DataTransport, XmlSerializable)
#define DT(p) obj<DataTransport>(p)
API(core, char*, DataTransport_getTransportType, (void* p), { return returnString(DT(p).getTransportType()); })
API(core, unsigned, DataTransport_connect, (void* p), { return DT(p).connect(); })
API(core, void, DataTransport_disconnect, (void* p), { DT(p).disconnect(); })
API(core, unsigned, DataTransport_isConnected, (void* p), { return DT(p).isConnected(); })
API(core, char*, DataTransport_getName, (void* p), { return returnString(DT(p).getName()); })
API(core, void*, DataTransport_sendCommand__SWIG_0, (void* p, void* c, int t), { return new ByteVector(DT(p).sendCommand(ref<ByteVector>(c), t)); })
API(core, void*, DataTransport_sendCommand__SWIG_1, (void* p, void* c), { return new ByteVector(DT(p).sendCommand(ref<ByteVector>(c))); })
API(core, void*, DataTransport_getLastCommand, (void* p), { return new ByteVector(DT(p).lastCommand); })
API(core, void*, DataTransport_getLastResult, (void* p), { return new ByteVector(DT(p).lastResult); })

// ---- displays ----
DELETE_SHARED(core, LCDDisplay)
API(core, void, LCDDisplay_setMessage__SWIG_0, (void* p, const char* m), { obj<LCDDisplay>(p).setMessage(0, str(m)); })
API(core, void, LCDDisplay_setMessage__SWIG_1, (void* p, unsigned char row, const char* m), { obj<LCDDisplay>(p).setMessage(row, str(m)); })
API(core, void, LCDDisplay_clear, (void* p), { obj<LCDDisplay>(p).clear(); })
API(core, void*, LCDDisplay_getReaderCardAdapter, (void* p), { return hold(obj<LCDDisplay>(p).adapter); })
API(core, void, LCDDisplay_setReaderCardAdapter, (void* p, void* a), { obj<LCDDisplay>(p).adapter = sp<ReaderCardAdapter>(a); })
DELETE_SHARED(core, LEDBuzzerDisplay)
API(core, void, LEDBuzzerDisplay_setGreenLed, (void* p, unsigned on), { obj<LEDBuzzerDisplay>(p).setGreenLed(on); })
API(core, void, LEDBuzzerDisplay_setRedLed, (void* p, unsigned on), { obj<LEDBuzzerDisplay>(p).setRedLed(on); })
API(core, void, LEDBuzzerDisplay_setBuzzer, (void* p, unsigned on), { obj<LEDBuzzerDisplay>(p).setBuzzer(on); })

// ---- readers, providers, configurations ----
DELETE_SHARED(core, ReaderService)
DELETE_SHARED(core, ReaderUnit) UPCAST(core, ReaderUnit, XmlSerializable)
READER_UNIT_COMMON(core, ReaderUnit, , ) CONNECT_EXPORT(core, ReaderUnit)
#define RU(p) obj<ReaderUnit>(p)
API(core, unsigned, ReaderUnit_waitInsertion__SWIG_0, (void* p, unsigned w), { return RU(p).waitInsertion(w); })
// Waits for the card of this identifier.
API(core, unsigned, ReaderUnit_waitInsertion__SWIG_1, (void* p, void* id, unsigned w), { return RU(p).waitInsertion(w) && RU(p).presentCard().uid == ref<ByteVector>(id); })
API(core, void*, ReaderUnit_createChip__SWIG_0, (void* p, const char* t), { return hold(RU(p).createChip(str(t))); })
API(core, void*, ReaderUnit_createChip__SWIG_1, (void* p, const char* t, void* id), { return hold(RU(p).createChip(str(t), ref<ByteVector>(id))); })
API(core, unsigned, ReaderUnit_reconnect__SWIG_0, (void* p, int a), { RU(p).disconnect(); return RU(p).connect(); })
API(core, unsigned, ReaderUnit_reconnect__SWIG_1, (void* p), { RU(p).disconnect(); return RU(p).connect(); })
API(core, char*, ReaderUnit_getConnectedName, (void* p), { return returnString(RU(p).getConnectedName()); })
API(core, void*, ReaderUnit_getNumber__SWIG_0, (void* p, void* c), { return new ByteVector(RU(p).getNumber(sp<Chip>(c))); })
API(core, void*, ReaderUnit_getPingCommand, (void* p), { RU(p); return new ByteVector(); })
API(core, void*, ReaderUnit_getConfiguration, (void* p), { return hold(RU(p).getConfiguration()); })
API(core, void, ReaderUnit_setConfiguration, (void* p, void* c), { RU(p).setConfiguration(sp<ReaderUnitConfiguration>(c)); })
API(core, void*, ReaderUnit_getDefaultReaderCardAdapter, (void* p), { return hold(RU(p).getDefaultReaderCardAdapter()); })
API(core, void, ReaderUnit_setDefaultReaderCardAdapter, (void* p, void* a), { RU(p).defaultAdapter = sp<ReaderCardAdapter>(a); })
API(core, void*, ReaderUnit_getDataTransport, (void* p), { return hold(RU(p).getDataTransport()); })
API(core, void, ReaderUnit_setDataTransport, (void* p, void* t), {
  auto& r = RU(p);
  r.transport = sp<DataTransport>(t);
  if (r.transport) r.transport->reader = r.weak_from_this();
  if (r.defaultAdapter) r.defaultAdapter->transport = r.transport; })
API(core, unsigned, ReaderUnit_getCardTechnologies, (void* p), { return RU(p).cardTechnologies; })
API(core, void, ReaderUnit_setCardTechnologies, (void* p, unsigned b), { RU(p).cardTechnologies = b; })
API(core, unsigned, ReaderUnit_getPossibleCardTechnologies, (void* p), { RU(p); return 0xFFFF; })
API(core, void*, ReaderUnit_getLCDDisplay, (void* p), { return hold(RU(p).lcd); })
API(core, void, ReaderUnit_setLCDDisplay, (void* p, void* d), { RU(p).lcd = sp<LCDDisplay>(d); })
API(core, void*, ReaderUnit_getLEDBuzzerDisplay, (void* p), { return hold(RU(p).ledBuzzer); })
API(core, void, ReaderUnit_setLEDBuzzerDisplay, (void* p, void* d), { RU(p).ledBuzzer = sp<LEDBuzzerDisplay>(d); })
API(core, void*, ReaderUnit_getService, (void* p, int t), { return hold(RU(p).getService(t)); })

DELETE_PLAIN(core, ReaderUnitWeakPtr, ReaderUnitWeakPtr)
API(core, void*, new_ReaderUnitWeakPtr, (void* r), { return new ReaderUnitWeakPtr(sp<ReaderUnit>(r)); })
API(core, void*, ReaderUnitWeakPtr_getReaderUnit, (void* p), { return hold(ref<ReaderUnitWeakPtr>(p).lock()); })

DELETE_SHARED(core, ReaderProvider)
#define RP(p) obj<ReaderProvider>(p)
API(core, char*, ReaderProvider_getRPType, (void* p), { return returnString(RP(p).getRPType()); })
API(core, char*, ReaderProvider_getRPName, (void* p), { return returnString(RP(p).getRPName()); })
API(core, unsigned, ReaderProvider_refreshReaderList, (void* p), { return RP(p).refreshReaderList(); })
API(core, void*, ReaderProvider_getReaderList, (void* p), { return &RP(p).getReaderList(); })
API(core, void*, ReaderProvider_createReaderUnit, (void* p), { return hold(RP(p).createReaderUnit()); })
API(core, void, ReaderProvider_release, (void* p), { RP(p).release(); })
DELETE_SHARED(reader, PCSCReaderProvider) UPCAST(reader, PCSCReaderProvider, ISO7816ReaderProvider)
API(reader, void*, new_PCSCReaderProvider, (), {
  auto provider = std::make_shared<PCSCReaderProvider>();
  for (auto& r : provider->readers) r->provider = provider;
  return hold(provider); })

DELETE_SHARED(core, ReaderUnitConfiguration) UPCAST(core, ReaderUnitConfiguration, XmlSerializable)
API(core, void, ReaderUnitConfiguration_resetConfiguration, (void* p), { obj<ReaderUnitConfiguration>(p).resetConfiguration(); })
DELETE_SHARED(reader, ISO7816ReaderUnitConfiguration) UPCAST(reader, ISO7816ReaderUnitConfiguration, ReaderUnitConfiguration)
DELETE_SHARED(reader, PCSCReaderUnitConfiguration) UPCAST(reader, PCSCReaderUnitConfiguration, ISO7816ReaderUnitConfiguration)
NEW_SHARED(reader, PCSCReaderUnitConfiguration, new_PCSCReaderUnitConfiguration)
API(reader, int, PCSCReaderUnitConfiguration_getPCSCType, (void* p), { return obj<PCSCReaderUnitConfiguration>(p).getPCSCType(); })

// The reader's own memory of keys: a key slot of the reader.
class ReaderMemoryKeyStorage : public KeyStorage {
 public:
  unsigned char keySlot = 0;
  int getType() override { return 1; }  // KST_READER_MEMORY
  std::string getDefaultXmlNodeName() override { return "ReaderMemoryKeyStorage"; }
  void serialize(xmlNodePtr parent) override { addChild(addChild(parent, getDefaultXmlNodeName()), "KeySlot", std::to_string(keySlot)); }
  void unSerialize(xmlNodePtr node) override { keySlot = childNumber(node, "KeySlot"); }
};
NEW_SHARED(core, ReaderMemoryKeyStorage, new_ReaderMemoryKeyStorage)
DELETE_SHARED(core, ReaderMemoryKeyStorage) UPCAST(core, ReaderMemoryKeyStorage, KeyStorage)
API(core, unsigned char, ReaderMemoryKeyStorage_getKeySlot, (void* p), { return obj<ReaderMemoryKeyStorage>(p).keySlot; })
API(core, void, ReaderMemoryKeyStorage_setKeySlot, (void* p, unsigned char s), { obj<ReaderMemoryKeyStorage>(p).keySlot = s; })

// The time since a wait began, in milliseconds.
struct ElapsedTimeCounter { std::chrono::steady_clock::time_point start = std::chrono::steady_clock::now(); };
DELETE_PLAIN(reader, ElapsedTimeCounter, ElapsedTimeCounter)
API(reader, unsigned, ElapsedTimeCounter_elapsed, (void* p), {
  return std::chrono::duration_cast<std::chrono::milliseconds>(std::chrono::steady_clock::now() - ref<ElapsedTimeCounter>(p).start).count(); })

// ---- collections ----
#define VECTOR(mod, Name, T) \
  NEW_PLAIN(mod, Name, new_##Name) DELETE_PLAIN(mod, Name, Name) \
  API(mod, int, Name##_size, (void* p), { return ref<Name>(p).size(); }) \
  API(mod, void*, Name##_getitem, (void* p, int i), { return hold(ref<Name>(p).at(i)); }) \
  API(mod, void, Name##_Add, (void* p, void* v), { ref<Name>(p).push_back(sp<T>(v)); })
VECTOR(core, ChipVector, Chip)
VECTOR(core, ReaderUnitVector, ReaderUnit)
VECTOR(core, FormatVector, Format)
#define STRING_MAP(Name, T, holder) \
  NEW_PLAIN(core, Name, new_##Name) DELETE_PLAIN(core, Name, Name) \
  API(core, int, Name##_size, (void* p), { return ref<Name>(p).size(); }) \
  API(core, void*, Name##_getitem, (void* p, const char* k), { return holder(ref<Name>(p).at(str(k))); }) \
  API(core, void*, Name##_keys, (void* p), { \
    auto keys = new std::vector<std::string>(); \
    for (auto& [k, v] : ref<Name>(p)) keys->push_back(k); \
    return keys; }) \
  API(core, void, Name##_Add, (void* p, const char* k, void* v), { \
    if (!ref<Name>(p).emplace(str(k), sp<T>(v)).second) throw std::invalid_argument("the key " + str(k) + " is there already"); })
STRING_MAP(StringFormatMap, Format, hold)
STRING_MAP(StringKeyMap, Key, hold)
static void* infosHolder(std::shared_ptr<FormatInfos> i) { return new FormatInfos(*i); }
NEW_PLAIN(core, StringFormatInfosMap, new_StringFormatInfosMap) DELETE_PLAIN(core, StringFormatInfosMap, StringFormatInfosMap)
API(core, int, StringFormatInfosMap_size, (void* p), { return ref<StringFormatInfosMap>(p).size(); })
API(core, void*, StringFormatInfosMap_getitem, (void* p, const char* k), { return infosHolder(ref<StringFormatInfosMap>(p).at(str(k))); })
API(core, void*, StringFormatInfosMap_keys, (void* p), {
  auto keys = new std::vector<std::string>();
  for (auto& [k, v] : ref<StringFormatInfosMap>(p)) keys->push_back(k);
  return keys; })
API(core, void, StringFormatInfosMap_Add, (void* p, const char* k, void* v), {
  if (!ref<StringFormatInfosMap>(p).emplace(str(k), std::make_shared<FormatInfos>(ref<FormatInfos>(v))).second) throw std::invalid_argument("the key " + str(k) + " is there already"); })

// ---- the bases that cards' services derive from ----
DELETE_SHARED(core, ChallengeCardService) UPCAST(core, ChallengeCardService, CardService)
API(core, void*, ChallengeCardService_getChallenge, (void* p), { return new ByteVector(obj<ChallengeCardService>(p).getChallenge()); })
API(core, void*, ChallengeCardService_getResponse__SWIG_0, (void* p, void* c, unsigned char slot), { return new ByteVector(obj<ChallengeCardService>(p).getResponse(ref<ByteVector>(c), slot)); })
API(core, void*, ChallengeCardService_getResponse__SWIG_1, (void* p, void* c), { return new ByteVector(obj<ChallengeCardService>(p).getResponse(ref<ByteVector>(c), -1)); })
DELETE_SHARED(core, JsonDumpCardService) UPCAST(core, JsonDumpCardService, CardService)
API(core, int, JsonDumpCardService_service_type__get, (), { return CST_JSON_DUMP; })
API(core, char*, JsonDumpCardService_getCSType, (void* p), { return returnString(obj<JsonDumpCardService>(p).getCSType()); })
API(core, void, JsonDumpCardService_configure, (void* p, const char* t), { obj<JsonDumpCardService>(p).configure(str(t)); })
API(core, char*, JsonDumpCardService_dump, (void* p), { return returnString(obj<JsonDumpCardService>(p).dump()); })
API(core, void*, JsonDumpCardService_formats__get, (void* p), { return &obj<JsonDumpCardService>(p).formats; })
API(core, void, JsonDumpCardService_formats__set, (void* p, void* m), { obj<JsonDumpCardService>(p).formats = ref<StringFormatMap>(m); })
API(core, void*, JsonDumpCardService_keys__get, (void* p), { return &obj<JsonDumpCardService>(p).keys; })
API(core, void, JsonDumpCardService_keys__set, (void* p, void* m), { obj<JsonDumpCardService>(p).keys = ref<StringKeyMap>(m); })
API(core, void*, JsonDumpCardService_format_infos__get, (void* p), { return &obj<JsonDumpCardService>(p).formatInfos; })
API(core, void, JsonDumpCardService_format_infos__set, (void* p, void* m), { obj<JsonDumpCardService>(p).formatInfos = ref<StringFormatInfosMap>(m); })
UPCAST(core, CardService, CardServiceEnableShared)
static Location* locationOf(void* l) { return l ? &obj<Location>(l) : nullptr; }
static AccessInfo* accessInfoOf(void* a) { return a ? &obj<AccessInfo>(a) : nullptr; }
DELETE_SHARED(card, StorageCardService) UPCAST(card, StorageCardService, CardService)
API(card, void, StorageCardService_erase, (void* p, void* l, void* a), { obj<StorageCardService>(p).erase(locationOf(l), accessInfoOf(a)); })
API(card, void*, StorageCardService_readData, (void* p, void* l, void* a, unsigned n, int b), { return new ByteVector(obj<StorageCardService>(p).readData(locationOf(l), accessInfoOf(a), n, b)); })
API(card, void, StorageCardService_writeData, (void* p, void* l, void* a, void* aw, void* d, int b), {
  obj<StorageCardService>(p).writeData(locationOf(l), accessInfoOf(a), accessInfoOf(aw), ref<ByteVector>(d), b); })
API(card, void*, StorageCardService_readDataHeader, (void* p, void* l, void* a), { return new ByteVector(obj<StorageCardService>(p).readDataHeader(locationOf(l), accessInfoOf(a))); })
DELETE_SHARED(card, ISO7816Commands) UPCAST(card, ISO7816Commands, Commands)
API(core, char*, XmlSerializable_serializeWithHeaders, (void* p), { return returnString(obj<XmlSerializable>(p).serialize()); })
// The number of a chip as the format that the composite holds for its card type reads it.
API(core, void*, ReaderUnit_getNumber__SWIG_1, (void* p, void* c, void* composite), {
  auto chip = sp<Chip>(c);
  auto format = composite ? readCompositeFormat(composite, chip) : nullptr;
  return new ByteVector(format ? formatIdentifier(*format) : RU(p).getNumber(chip)); })
