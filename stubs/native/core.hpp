// Stand-in of the native library: the reader and chip model that every card, reader and key
// server part builds on. The devices are stand-ins: a stand-in reader holds at most one stand-in
// card, and the stand-in card is one model for every card type (see StandInCard).
#pragma once
#include <functional>
#include <map>
#include <set>
#include "keys.hpp"

struct Format;
class Chip;
class Commands;
class CardService;
class ReaderUnit;
class ReaderProvider;
class ReaderCardAdapter;
class DataTransport;

// The class names that the managed factories read (most derived first, space separated): each
// class of a hierarchy names itself once, with the macro, and its wrapper of the same name is
// built, or the nearest base wrapper that the managed build holds.
#define ROOT_NAMES(Self) \
  static std::string classChain() { return #Self; } \
  virtual std::string classNames() { return classChain(); }
#define NAMES(Self, Base) \
  static std::string classChain() { return std::string(#Self " ") + Base::classChain(); } \
  std::string classNames() override { return classChain(); }
#define CLASS_NAMES_EXPORT(mod, Base) API(mod, char*, Base##_getClassNames, (void* p), { return returnString(obj<Base>(p).classNames()); })

// What a format is read with and written with on a card, and where it lies on it.
struct AccessInfo : XmlSerializable {
  ROOT_NAMES(AccessInfo)
  virtual void generateInfos() = 0;
  virtual std::string getCardType() = 0;
  virtual bool isEqual(AccessInfo& ai) = 0;
};
struct Location : XmlSerializable {
  ROOT_NAMES(Location)
  virtual std::string getCardType() = 0;
  virtual void incrementOffset(int increment) = 0;
  virtual bool isEqual(Location& location) = 0;
};
struct FormatInfos {
  std::shared_ptr<Format> format;
  std::shared_ptr<Location> location;
  std::shared_ptr<AccessInfo> aiToUse, aiToWrite;
};
// A format's linear data and its length in bits (formats.cpp).
ByteVector formatLinearData(Format& format);
void setFormatLinearData(Format& format, const ByteVector& data);
unsigned formatDataLength(Format& format);
void serializeFormat(Format& format, xmlNodePtr parent);
ByteVector formatIdentifier(Format& format);
std::string formatName(Format& format);
std::vector<std::shared_ptr<Format>> allFormats();  // one of each format type
std::shared_ptr<Format> formatFromXml(const std::string& xml, const std::string& rootNode);

// The stand-in card: one model for every card type. Memory is addressed the card's own way, as
// text that the card type's code chooses ("app 000001 file 01", "sector 1 block 2", "page 4"...);
// keys and access settings likewise; `authenticated` holds what is authenticated now, and
// `session` the session's values (session keys, IVs, counters).
struct StandInCard {
  std::string type;  // the chip class name without "Chip": DESFireEV1, MifareUltralightC, GenericTag...
  ByteVector uid;    // drawn from the random generator when the card is made
  bool present = true;
  std::map<std::string, ByteVector> memory;
  std::map<std::string, ByteVector> keys;
  std::map<std::string, ByteVector> settings;
  std::set<std::string> authenticated;
  std::map<std::string, ByteVector> session;

  ByteVector& at(const std::string& address);  // refused when nothing is there
  bool has(const std::string& address) const { return memory.count(address) != 0; }
  ByteVector atr() const;
  // A raw command (an APDU, or the card's own frame), answered by the card type's handler.
  ByteVector transmit(const ByteVector& command);
};

// A card type: how a fresh card of it is laid out, how it answers raw commands, and its chip.
struct CardType {
  size_t uidLength = 7;
  std::function<void(StandInCard&)> init;
  std::function<ByteVector(StandInCard&, const ByteVector&)> transmit;
  std::function<std::shared_ptr<Chip>()> chip;
};
std::map<std::string, CardType>& cardTypes();
const CardType& cardType(const std::string& name);  // an unknown card type is refused
std::shared_ptr<StandInCard> newStandInCard(const std::string& type);
std::shared_ptr<Chip> newChip(const std::string& type);
// Registers a card type at load time: CARD_TYPE(DESFireEV1, { t.uidLength = 7; t.init = ...; })
#define CARD_TYPE(Name, ...) \
  static bool cardType_##Name = [] { CardType t; __VA_ARGS__; cardTypes()[#Name] = t; return true; }();

// ISO 7816 status words.
ByteVector sw(unsigned short word);
inline ByteVector withSW(ByteVector data, unsigned short word) { data.push_back(word >> 8); data.push_back(word & 0xFF); return data; }

class LocationNode {
 public:
  ROOT_NAMES(LocationNode)
  std::string name;
  size_t length = 0, unit = 1;
  bool hasProperties = false;
  std::weak_ptr<LocationNode> parent;
  std::vector<std::shared_ptr<LocationNode>> children;
  std::shared_ptr<Location> location;
  std::shared_ptr<LocationNode> child(const std::string& childName, size_t childLength = 0, size_t childUnit = 1);
};

class Chip : public std::enable_shared_from_this<Chip> {
 public:
  ROOT_NAMES(Chip)
  std::string cardType;  // as StandInCard::type
  ByteVector identifier;
  int powerStatus = 0;
  std::shared_ptr<StandInCard> card;  // the card that this chip talks to, null for a chip made alone
  std::shared_ptr<Commands> commands;
  std::weak_ptr<ReaderUnit> reader;

  explicit Chip(const std::string& type = "") : cardType(type) {}
  virtual ~Chip() {}
  virtual std::string getCardType() { return cardType; }
  virtual std::string getGenericCardType() { return cardType; }
  virtual std::shared_ptr<LocationNode> getRootLocationNode();
  // The chip's service of a CardServiceType, kept by the chip: getService hands out its holder
  // without ownership. Null where the card type registers none.
  virtual std::shared_ptr<CardService>* getService(int type);
  std::map<int, std::shared_ptr<CardService>> services;
  StandInCard& standInCard();  // refused when there is none
};
// The base of the SAM chips (their commands come with the SAM).
class SAMChip : public Chip {
 public:
  NAMES(SAMChip, Chip)
  using Chip::Chip;
};

// The chip class of a card type is named <type>Chip: its wrapper comes first in the chain.
inline std::string chipNames(Chip& c) { return c.cardType + "Chip " + c.classNames(); }

class ReaderCardAdapter;
class Commands {
 public:
  ROOT_NAMES(Commands)
  std::weak_ptr<Chip> chip;
  std::shared_ptr<ReaderCardAdapter> adapter;
  std::string cmdType;
  virtual ~Commands() {}
  StandInCard& card();  // the chip's card, else the card behind the adapter; refused when there is none
};

// The base of the ISO 7816 commands of every card type that speaks ISO 7816.
class ISO7816Commands : public Commands {
 public:
  NAMES(ISO7816Commands, Commands)
};

// CardServiceType, in the managed enum's order.
enum { CST_ACCESS_CONTROL, CST_STORAGE, CST_NFC_TAG, CST_JSON_DUMP, CST_CHALLENGE };
class CardService {
 public:
  ROOT_NAMES(CardService)
  std::weak_ptr<Chip> chip;
  int serviceType;
  CardService(std::shared_ptr<Chip> c, int type) : chip(c), serviceType(type) {}
  virtual ~CardService() {}
  virtual std::string getCSType() { return lockChip().getCardType(); }
  Chip& lockChip();
};

// What every storage service does: data at a Location, with an AccessInfo to read it with and
// one to leave on the card. A card's service derives from it.
class StorageCardService : public CardService {
 public:
  NAMES(StorageCardService, CardService)
  explicit StorageCardService(std::shared_ptr<Chip> c) : CardService(c, CST_STORAGE) {}
  virtual void erase(Location* location, AccessInfo* aiToUse) { throw std::runtime_error("the " + getCSType() + " card cannot be erased"); }
  virtual ByteVector readDataHeader(Location* location, AccessInfo* aiToUse) { return {}; }
  virtual ByteVector readData(Location* location, AccessInfo* aiToUse, size_t length, int behavior) = 0;
  virtual void writeData(Location* location, AccessInfo* aiToUse, AccessInfo* aiToWrite, const ByteVector& data, int behavior) = 0;
};

// The access control service (generic.cpp): formats kept through the card type's storage service
// where it has one, for the card types that register it.
std::shared_ptr<CardService> newAccessControlCardService(std::shared_ptr<Chip> chip);

// A challenge-response service; a card's service derives from it.
class ChallengeCardService : public CardService {
 public:
  NAMES(ChallengeCardService, CardService)
  explicit ChallengeCardService(std::shared_ptr<Chip> c) : CardService(c, CST_CHALLENGE) {}
  virtual ByteVector getChallenge() = 0;
  virtual ByteVector getResponse(const ByteVector& challenge, int slot) = 0;
};

// A JSON dump of what its template names; a card's service derives from it and dumps.
class JsonDumpCardService : public CardService {
 public:
  NAMES(JsonDumpCardService, CardService)
  std::map<std::string, std::shared_ptr<Format>> formats;
  std::map<std::string, std::shared_ptr<Key>> keys;
  std::map<std::string, std::shared_ptr<FormatInfos>> formatInfos;
  std::string jsonTemplate;
  explicit JsonDumpCardService(std::shared_ptr<Chip> c) : CardService(c, CST_JSON_DUMP) {}
  virtual void configure(const std::string& t) { jsonTemplate = t; }
  virtual std::string dump() = 0;
};

class ResultChecker {
 public:
  ROOT_NAMES(ResultChecker)
  virtual ~ResultChecker() {}
  virtual void CheckResult(const unsigned char* data, size_t length) {}
  virtual bool AllowEmptyResult() { return false; }
};
// The meaning of a DESFire status byte (desfirecmds.cpp): "AE: authentication error"...
std::string desfireStatusText(unsigned char status);
// ISO 7816 status words: 90 00 passes, any other is refused with its meaning; so do DESFire's 91 xx.
class ISO7816ResultChecker : public ResultChecker {
 public:
  NAMES(ISO7816ResultChecker, ResultChecker)
  void CheckResult(const unsigned char* data, size_t length) override;
};

class DataTransport : public XmlSerializable {
 public:
  ROOT_NAMES(DataTransport)
  std::weak_ptr<ReaderUnit> reader;
  bool connected = false;
  ByteVector lastCommand, lastResult;
  std::vector<ByteVector> answers;  // what the device answered and receive has not taken yet
  virtual std::string getTransportType() { return "Memory"; }
  virtual bool connect() { return connected = true; }
  virtual void disconnect() { connected = false; }
  virtual bool isConnected() { return connected; }
  virtual std::string getName();
  // Sends a frame to the device: the reader's card by default, whose answer waits for receive.
  virtual void send(const ByteVector& data);
  // The device's next answer; refused when there is none.
  virtual ByteVector receive(long timeout);
  virtual ByteVector sendCommand(const ByteVector& command, long timeout = -1) { send(command); return receive(timeout); }
  std::string getDefaultXmlNodeName() override { return getTransportType() + "DataTransport"; }
  void serialize(xmlNodePtr parent) override { addChild(parent, getDefaultXmlNodeName()); }
  void unSerialize(xmlNodePtr node) override {}
};

class ReaderCardAdapter {
 public:
  ROOT_NAMES(ReaderCardAdapter)
  std::shared_ptr<DataTransport> transport;
  std::shared_ptr<ResultChecker> checker;
  virtual ~ReaderCardAdapter() {}
  virtual ByteVector adaptCommand(const ByteVector& command) { return command; }
  virtual ByteVector adaptAnswer(const ByteVector& answer) { return answer; }
  // adaptCommand, the transport, adaptAnswer, then the result checker on the answer.
  virtual ByteVector sendCommand(const ByteVector& command, long timeout = -1);
};

class ReaderUnitConfiguration : public XmlSerializable {
 public:
  ROOT_NAMES(ReaderUnitConfiguration)
  std::string type;
  explicit ReaderUnitConfiguration(const std::string& rpType = "") : type(rpType) {}
  virtual void resetConfiguration() {}
  virtual std::string getRPType() { return type; }
  std::string getDefaultXmlNodeName() override { return "ReaderUnitConfiguration"; }
  void serialize(xmlNodePtr parent) override { serializeFields(addChild(parent, getDefaultXmlNodeName())); }
  void unSerialize(xmlNodePtr node) override { unSerializeFields(node); }
  virtual void serializeFields(xmlNodePtr node) {}
  virtual void unSerializeFields(xmlNodePtr node) {}
};

class LCDDisplay {
 public:
  ROOT_NAMES(LCDDisplay)
  std::map<unsigned char, std::string> rows;
  std::shared_ptr<ReaderCardAdapter> adapter;
  virtual ~LCDDisplay() {}
  virtual void setMessage(unsigned char row, const std::string& message) { rows[row] = message; }
  virtual void clear() { rows.clear(); }
};
class LEDBuzzerDisplay {
 public:
  ROOT_NAMES(LEDBuzzerDisplay)
  bool greenLed = false, redLed = false, buzzer = false;
  std::shared_ptr<ReaderCardAdapter> adapter;
  virtual ~LEDBuzzerDisplay() {}
  virtual void setGreenLed(bool on) { greenLed = on; }
  virtual void setRedLed(bool on) { redLed = on; }
  virtual void setBuzzer(bool on) { buzzer = on; }
};

class ReaderService {
 public:
  ROOT_NAMES(ReaderService)
  std::weak_ptr<ReaderUnit> reader;
  int serviceType = 0;
  virtual ~ReaderService() {}
};

// A reader: it holds at most one stand-in card, of the type set with setCardType, else of the type
// that the setting STANDIN_CARD_TYPE (an environment variable) names.
class ReaderUnit : public XmlSerializable, public std::enable_shared_from_this<ReaderUnit> {
 public:
  ROOT_NAMES(ReaderUnit)
  std::string name, cardTypeSetting, serial;
  std::shared_ptr<StandInCard> card;
  std::shared_ptr<Chip> chip;  // the connected chip
  bool readerConnected = false;
  unsigned cardTechnologies = 0xFFFF;
  std::shared_ptr<ReaderUnitConfiguration> configuration;
  std::shared_ptr<ReaderCardAdapter> defaultAdapter;
  std::shared_ptr<DataTransport> transport;
  std::shared_ptr<LCDDisplay> lcd;
  std::shared_ptr<LEDBuzzerDisplay> ledBuzzer;
  std::weak_ptr<ReaderProvider> provider;
  std::shared_ptr<Chip> samChip;
  std::shared_ptr<ReaderUnit> samReader;

  explicit ReaderUnit(const std::string& n = "");
  virtual std::string getRPType() { return configuration ? configuration->getRPType() : ""; }
  virtual std::string getName() { return name; }
  virtual std::string getConnectedName() { return readerConnected ? name : ""; }
  virtual std::string getReaderSerialNumber() { return serial; }
  virtual void setCardType(const std::string& type);
  virtual std::string getCardType() { return cardTypeSetting; }
  // Inserts the stand-in card if a card type is set; else waits maxwait ms and answers false.
  virtual bool waitInsertion(unsigned maxwait);
  // The card is taken away: answers whether one was there.
  virtual bool waitRemoval(unsigned maxwait);
  virtual bool connect();
  virtual void disconnect();
  virtual bool isConnected() { return chip != nullptr; }
  virtual bool connectToReader() { readerConnected = true; if (transport) transport->connect(); return true; }
  virtual void disconnectFromReader() { disconnect(); readerConnected = false; if (transport) transport->disconnect(); }
  virtual std::shared_ptr<Chip> createChip(const std::string& type);
  virtual std::shared_ptr<Chip> createChip(const std::string& type, const ByteVector& identifier);
  virtual std::shared_ptr<Chip> getSingleChip();
  virtual std::vector<std::shared_ptr<Chip>> getChipList();
  // The commands and adapter of this reader's family for a chip of a card type. The reader's
  // families are its class names without "ReaderUnit", most derived first ("OmnikeyXX21",
  // "Omnikey", "PCSC", "ISO7816", ""): the first family that registers commands for the card
  // type gives them.
  virtual std::shared_ptr<Commands> createCommands(const std::string& cardType);
  virtual std::shared_ptr<ReaderCardAdapter> createAdapter();
  virtual std::shared_ptr<ResultChecker> createDefaultResultChecker() { return std::make_shared<ISO7816ResultChecker>(); }
  virtual ByteVector getNumber(std::shared_ptr<Chip> chip);
  virtual std::shared_ptr<ReaderCardAdapter> getDefaultReaderCardAdapter();
  virtual std::shared_ptr<DataTransport> getDataTransport();
  virtual std::shared_ptr<ReaderUnitConfiguration> getConfiguration() { return configuration; }
  virtual void setConfiguration(std::shared_ptr<ReaderUnitConfiguration> c) { configuration = c; }
  virtual std::shared_ptr<ReaderService> getService(int type) { return nullptr; }
  StandInCard& presentCard();  // the card in the reader, refused when there is none
  std::string getDefaultXmlNodeName() override { return "ReaderUnit"; }
  void serialize(xmlNodePtr parent) override;
  void unSerialize(xmlNodePtr node) override;
};

class ReaderProvider : public std::enable_shared_from_this<ReaderProvider> {
 public:
  ROOT_NAMES(ReaderProvider)
  std::vector<std::shared_ptr<ReaderUnit>> readers;
  virtual ~ReaderProvider() {}
  virtual std::string getRPType() = 0;
  virtual std::string getRPName() = 0;
  virtual bool refreshReaderList() { return true; }
  virtual std::vector<std::shared_ptr<ReaderUnit>>& getReaderList() { return readers; }
  virtual std::shared_ptr<ReaderUnit> createReaderUnit() = 0;
  virtual void release() {}
  void add(std::shared_ptr<ReaderUnit> unit) { unit->provider = weak_from_this(); readers.push_back(unit); }
};

// What a reader's card is (generic.cpp).
struct CardProbe {
  std::weak_ptr<ReaderUnit> reader;
  StandInCard& card();
  bool typeIs(const std::string& type, ByteVector* uid);  // copies the UID into uid where it is
};

// The format that a CardsFormatComposite (a handle) holds for the chip's card type, read from it.
std::shared_ptr<Format> readCompositeFormat(void* composite, std::shared_ptr<Chip> chip);

// Registered card services and commands classes, by name: "<service type>:<card type>" and
// "<reader family>:<card type>". A card or reader part registers what it holds.
std::map<std::string, std::function<std::shared_ptr<CardService>(std::shared_ptr<Chip>)>>& cardServices();
std::map<std::string, std::function<std::shared_ptr<Commands>()>>& commandsClasses();
#define REGISTER_AS(registry, key, n, ...) static bool registered_##n = (registry()[key] = __VA_ARGS__, true);
#define REGISTER_N(registry, key, n, ...) REGISTER_AS(registry, key, n, __VA_ARGS__)
#define REGISTER(registry, key, ...) REGISTER_N(registry, key, __COUNTER__, __VA_ARGS__)
// Registers the commands class C of a card type for a reader family.
#define COMMANDS_FOR(family, cardType, C) REGISTER(commandsClasses, family ":" cardType, [] { return std::make_shared<C>(); })
// The commands of the first of a reader's families (most specific first) that has commands for the card type.
std::shared_ptr<Commands> findCommands(const std::vector<std::string>& families, const std::string& cardType);
