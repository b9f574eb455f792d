// Stand-in of the native library: the generic chips (generic tag, Indala, Legic Prime, SmartFrame,
// STM LRI512), the access control service that stores formats on a generic tag, the card probe and
// the composite of formats per card type.
#include "bits.hpp"
#include "core.hpp"
#include "iks.hpp"


// ---- access control: a format's linear data kept on the card ----
class AccessControlCardService : public CardService {
 public:
  NAMES(AccessControlCardService, CardService)
  explicit AccessControlCardService(std::shared_ptr<Chip> c) : CardService(c, CST_ACCESS_CONTROL) {}
  // Where a card without a storage service keeps its format's bytes.
  static constexpr const char* address = "data";
  // A card type that has a storage service keeps the format's bytes at the location, through it.
  StorageCardService* storage() {
    auto held = lockChip().getService(CST_STORAGE);
    return held ? dynamic_cast<StorageCardService*>(held->get()) : nullptr;
  }
  // Reads the format's bits from the card into the format; refused where the card holds none.
  virtual std::shared_ptr<Format>* readFormat(std::shared_ptr<Format>* format, Location* location, AccessInfo* aiToUse = nullptr) {
    if (!format || !*format) throw std::invalid_argument("no format to read");
    if (auto s = storage()) setFormatLinearData(**format, s->readData(location, aiToUse, (formatDataLength(**format) + 7) / 8, 0));
    else setFormatLinearData(**format, lockChip().standInCard().at(address));
    return format;
  }
  virtual bool writeFormat(Format& format, Location* location, AccessInfo* aiToUse = nullptr, AccessInfo* aiToWrite = nullptr) {
    if (auto s = storage()) s->writeData(location, aiToUse, aiToWrite, formatLinearData(format), 0);
    else lockChip().standInCard().memory[address] = formatLinearData(format);
    return true;
  }
};
std::shared_ptr<CardService> newAccessControlCardService(std::shared_ptr<Chip> chip) { return std::make_shared<AccessControlCardService>(chip); }

class GenericTagAccessControlCardService : public AccessControlCardService {
 public:
  NAMES(GenericTagAccessControlCardService, AccessControlCardService)
  using AccessControlCardService::AccessControlCardService;
};

// A generic tag: its identifier is its data; setRealChip hands it the chip it stands for.
class GenericTagChip : public Chip {
 public:
  NAMES(GenericTagChip, Chip)
  unsigned tagIdBitsLength = 0;
  std::shared_ptr<Chip> realChip;
  explicit GenericTagChip(const std::string& type = "GenericTag") : Chip(type) {}
  std::string getGenericCardType() override { return "GenericTag"; }
};
typedef Chip IndalaChip;
typedef Chip LegicPrimeChip;
typedef Chip SmartFrameChip;
typedef Chip StmLri512Chip;

// A fresh generic tag holds its identifier as its data, of the card's own length in bits.
static void holdsIdentifier(StandInCard& c) { c.memory[AccessControlCardService::address] = c.uid; }
CARD_TYPE(GenericTag, t.uidLength = 5; t.init = holdsIdentifier; t.chip = [] { return std::make_shared<GenericTagChip>(); })
CARD_TYPE(Indala, t.uidLength = 8; t.init = holdsIdentifier;)
CARD_TYPE(LegicPrime, t.uidLength = 4; t.init = holdsIdentifier;)
CARD_TYPE(SmartFrame, t.uidLength = 8; t.init = holdsIdentifier;)
CARD_TYPE(StmLri512, t.uidLength = 8; t.init = holdsIdentifier;)
REGISTER(cardServices, std::to_string(CST_ACCESS_CONTROL) + ":GenericTag", [](std::shared_ptr<Chip> c) -> std::shared_ptr<CardService> { return std::make_shared<GenericTagAccessControlCardService>(c); })
// The other generic tags keep their format through the plain access control service.
static bool genericTagServices = [] {
  for (auto type : {"Indala", "LegicPrime", "SmartFrame", "StmLri512"}) cardServices()[std::to_string(CST_ACCESS_CONTROL) + ":" + type] = newAccessControlCardService;
  return true;
}();

static Location* locationOrNull(void* p) { return p ? &obj<Location>(p) : nullptr; }

#define CHIP_EXPORTS(C) \
  DELETE_SHARED(card, C) UPCAST(card, C, Chip) \
  API(card, void*, new_##C, (), { return hold(newChip(std::string(#C).substr(0, sizeof(#C) - 5))); }) \
  API(card, void*, C##_getRootLocationNode, (void* p), { return hold(obj<C>(p).getRootLocationNode()); })
#define GENERIC_TYPE(C) API(card, char*, C##_getGenericCardType, (void* p), { return returnString(obj<C>(p).getGenericCardType()); })
CHIP_EXPORTS(IndalaChip) GENERIC_TYPE(IndalaChip)
CHIP_EXPORTS(LegicPrimeChip) GENERIC_TYPE(LegicPrimeChip)
CHIP_EXPORTS(SmartFrameChip) GENERIC_TYPE(SmartFrameChip)
CHIP_EXPORTS(StmLri512Chip) GENERIC_TYPE(StmLri512Chip)

DELETE_SHARED(card, GenericTagChip) UPCAST(card, GenericTagChip, Chip)
API(card, void*, new_GenericTagChip__SWIG_0, (const char* type), { return hold(std::make_shared<GenericTagChip>(str(type))); })
API(card, void*, new_GenericTagChip__SWIG_1, (), { return hold(std::make_shared<GenericTagChip>()); })
GENERIC_TYPE(GenericTagChip)
API(card, void*, GenericTagChip_getRootLocationNode, (void* p), { return hold(obj<GenericTagChip>(p).getRootLocationNode()); })
API(card, void*, GenericTagChip_getService, (void* p, int type), { return obj<GenericTagChip>(p).getService(type); })
API(card, unsigned, GenericTagChip_getTagIdBitsLength, (void* p), { return obj<GenericTagChip>(p).tagIdBitsLength; })
API(card, void, GenericTagChip_setTagIdBitsLength, (void* p, unsigned n), { obj<GenericTagChip>(p).tagIdBitsLength = n; })
API(card, void, GenericTagChip_setRealChip, (void* p, void* c), { obj<GenericTagChip>(p).realChip = sp<Chip>(c); })

DELETE_SHARED(core, AccessControlCardService) UPCAST(core, AccessControlCardService, CardService)
API(core, void*, new_AccessControlCardService, (void* c), { return hold(std::make_shared<AccessControlCardService>(sp<Chip>(c))); })
API(core, int, AccessControlCardService_service_type__get, (), { return CST_ACCESS_CONTROL; })
API(core, char*, AccessControlCardService_getCSType, (void* p), { return returnString(obj<AccessControlCardService>(p).getCSType()); })
API(core, void*, AccessControlCardService_readFormat, (void* p, void* f, void* l, void* ai), {
  return obj<AccessControlCardService>(p).readFormat(static_cast<std::shared_ptr<Format>*>(f), locationOrNull(l), ai ? &obj<AccessInfo>(ai) : nullptr); })
API(core, unsigned, AccessControlCardService_writeFormat, (void* p, void* f, void* l, void* ai, void* aiw), {
  return obj<AccessControlCardService>(p).writeFormat(obj<Format>(f), locationOrNull(l), ai ? &obj<AccessInfo>(ai) : nullptr, aiw ? &obj<AccessInfo>(aiw) : nullptr); })
API(core, void*, AccessControlCardService_getSupportedFormatList, (void* p), { obj<AccessControlCardService>(p); return new std::vector<std::shared_ptr<Format>>(allFormats()); })
// The Wiegand formats of HID's cards.
API(core, void*, AccessControlCardService_getHIDWiegandFormatList, (void* p), {
  obj<AccessControlCardService>(p);
  auto wiegand = new std::vector<std::shared_ptr<Format>>();
  for (auto& f : allFormats()) if (formatName(*f).rfind("Wiegand", 0) == 0) wiegand->push_back(f);
  return wiegand; })
// The card's PACS bits: the bits that it holds for access control; trimmed, without the leading zero bits.
API(core, void*, AccessControlCardService_getPACSBits, (void* p, int mode), {
  auto& s = obj<AccessControlCardService>(p);
  ByteVector bits = s.lockChip().standInCard().at(s.address);
  if (mode == 1) { BitsetStream b; b.concat(bits); size_t first = 0; while (first < b.bits.size() && !b.bits[first]) ++first;
    BitsetStream t; t.insert(0, std::vector<bool>(b.bits.begin() + first, b.bits.end())); bits = t.data(); }
  return new ByteVector(bits); })
API(core, void, AccessControlCardService_writePACSBit, (void* p, void* bits), {
  auto& s = obj<AccessControlCardService>(p);
  s.lockChip().standInCard().memory[s.address] = ref<ByteVector>(bits); })
// The key server's last signed answer for the chip's card (empty when none went through it).
API(core, void*, AccessControlCardService_IKS_getPayloadSignature, (void* p), { return new SignatureResult(lastServerSignature(obj<AccessControlCardService>(p).lockChip())); })
DELETE_SHARED(card, GenericTagAccessControlCardService) UPCAST(card, GenericTagAccessControlCardService, AccessControlCardService)
API(card, void*, new_GenericTagAccessControlCardService, (void* c), { return hold(std::make_shared<GenericTagAccessControlCardService>(sp<Chip>(c))); })
API(card, char*, GenericTagAccessControlCardService_getCSType, (void* p), { return returnString(obj<GenericTagAccessControlCardService>(p).getCSType()); })
API(card, void*, GenericTagAccessControlCardService_getGenericTagChip, (void* p), {
  return hold(std::dynamic_pointer_cast<GenericTagChip>(obj<GenericTagAccessControlCardService>(p).chip.lock())); })
API(card, void*, GenericTagAccessControlCardService_readFormat, (void* p, void* f, void* l, void* ai), {
  return obj<GenericTagAccessControlCardService>(p).readFormat(static_cast<std::shared_ptr<Format>*>(f), locationOrNull(l)); })
API(card, unsigned, GenericTagAccessControlCardService_writeFormat, (void* p, void* f, void* l, void* ai, void* aiw), {
  return obj<GenericTagAccessControlCardService>(p).writeFormat(obj<Format>(f), locationOrNull(l)); })

// ---- the card probe: what the reader's card is ----
StandInCard& CardProbe::card() {
  auto r = reader.lock();
  if (!r) throw std::runtime_error("the card probe's reader is gone");
  return r->presentCard();
}
bool CardProbe::typeIs(const std::string& type, ByteVector* uid) {
  auto& c = card();
  if (c.type != type) return false;
  if (uid) *uid = c.uid;
  return true;
}
static ByteVector* uidOut(void* u) { return u ? &ref<ByteVector>(u) : nullptr; }
DELETE_SHARED(core, CardProbe)
API(core, char*, CardProbe_guessCardType, (void* p), { return returnString(obj<CardProbe>(p).card().type); })
API(core, unsigned, CardProbe_is_desfire__SWIG_0, (void* p, void* u), {
  auto& probe = obj<CardProbe>(p);
  return probe.card().type.rfind("DESFire", 0) == 0 && probe.typeIs(probe.card().type, uidOut(u)); })
API(core, unsigned, CardProbe_is_desfire__SWIG_1, (void* p), { return obj<CardProbe>(p).card().type.rfind("DESFire", 0) == 0; })
API(core, unsigned, CardProbe_is_desfire_ev1__SWIG_0, (void* p, void* u), { return obj<CardProbe>(p).typeIs("DESFireEV1", uidOut(u)); })
API(core, unsigned, CardProbe_is_desfire_ev1__SWIG_1, (void* p), { return obj<CardProbe>(p).typeIs("DESFireEV1", nullptr); })
API(core, unsigned, CardProbe_is_desfire_ev2__SWIG_0, (void* p, void* u), { return obj<CardProbe>(p).typeIs("DESFireEV2", uidOut(u)); })
API(core, unsigned, CardProbe_is_desfire_ev2__SWIG_1, (void* p), { return obj<CardProbe>(p).typeIs("DESFireEV2", nullptr); })
API(core, unsigned, CardProbe_is_desfire_ev3__SWIG_0, (void* p, void* u), { return obj<CardProbe>(p).typeIs("DESFireEV3", uidOut(u)); })
API(core, unsigned, CardProbe_is_desfire_ev3__SWIG_1, (void* p), { return obj<CardProbe>(p).typeIs("DESFireEV3", nullptr); })
API(core, unsigned, CardProbe_is_mifare_ultralight_c, (void* p), { return obj<CardProbe>(p).typeIs("MifareUltralightC", nullptr); })
// A random DESFire UID has 4 bytes and starts with 08.
API(core, unsigned, CardProbe_has_desfire_random_uid, (void* p, void* u), { auto& b = ref<ByteVector>(u); return b.size() == 4 && b[0] == 0x08; })
// Classic Mifare, or a Mifare Plus in security level 1, which answers as one.
API(core, unsigned, CardProbe_maybe_mifare_classic, (void* p), {
  auto type = obj<CardProbe>(p).card().type;
  return type.rfind("Mifare", 0) == 0 && type.rfind("MifareUltralight", 0) != 0 && type.find("SL3") == std::string::npos && type != "MifarePlusX"; })

// ---- the composite: a format per card type, read from the reader's card ----
class CardsFormatComposite : public XmlSerializable {
 public:
  std::map<std::string, FormatInfos> formats;
  std::weak_ptr<ReaderUnit> reader;
  std::shared_ptr<Format> last;  // the format read last, which readFormat hands out without ownership

  std::string getDefaultXmlNodeName() override { return "CardsFormatComposite"; }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
    for (auto& [type, infos] : formats) {
      xmlNodePtr card = addChild(node, "Card");
      addChild(card, "CardType", type);
      if (infos.format) serializeFormat(*infos.format, card);
    }
  }
  void unSerialize(xmlNodePtr node) override {
    formats.clear();
    for (xmlNodePtr c = node->children; c; c = c->next) {
      if (c->type != XML_ELEMENT_NODE || std::string((const char*)c->name) != "Card") continue;
      xmlDocPtr doc = xmlNewDoc(BAD_CAST "1.0");
      xmlDocSetRootElement(doc, xmlCopyNode(c, 1));
      xmlChar* out = nullptr;
      int size = 0;
      xmlDocDumpMemory(doc, &out, &size);
      std::string xml((const char*)out, size);
      xmlFree(out);
      xmlFreeDoc(doc);
      formats[childText(c, "CardType")].format = formatFromXml(xml, "");
    }
  }
  // Waits for a card in the reader, then reads the format configured for its type.
  std::shared_ptr<Format>* readFormat() {
    auto r = reader.lock();
    if (!r) throw std::runtime_error("the composite has no reader unit");
    if (!r->waitInsertion(1000)) throw std::runtime_error("no card was inserted");
    if (!r->connect()) throw std::runtime_error("the card cannot be connected");
    return readFormat(r->getSingleChip());
  }
  std::shared_ptr<Format>* readFormat(std::shared_ptr<Chip> chip) {
    if (!chip) throw std::invalid_argument("no chip");
    auto it = formats.find(chip->getCardType());
    if (it == formats.end() || !it->second.format) return nullptr;
    auto held = chip->getService(CST_ACCESS_CONTROL);
    auto service = held ? std::dynamic_pointer_cast<AccessControlCardService>(*held) : nullptr;
    if (!service) throw std::runtime_error("the " + chip->getCardType() + " chip has no access control service");
    last = it->second.format;
    return service->readFormat(&last, it->second.location.get());
  }
};
DELETE_SHARED(core, CardsFormatComposite) UPCAST(core, CardsFormatComposite, XmlSerializable)
NEW_SHARED(core, CardsFormatComposite, new_CardsFormatComposite)
#define COMPOSITE(p) obj<CardsFormatComposite>(p)
API(core, char*, CardsFormatComposite_getDefaultXmlNodeName, (void* p), { return returnString(COMPOSITE(p).getDefaultXmlNodeName()); })
API(core, char*, CardsFormatComposite_serialize__SWIG_0_0, (void* p), { return returnString(COMPOSITE(p).XmlSerializable::serialize()); })
API(core, void, CardsFormatComposite_serialize__SWIG_1, (void* p, void* n), { COMPOSITE(p).serialize(static_cast<xmlNodePtr>(n)); })
API(core, void, CardsFormatComposite_unSerialize__SWIG_0_0, (void* p, const char* x, const char* r), { COMPOSITE(p).XmlSerializable::unSerialize(str(x), str(r)); })
API(core, void, CardsFormatComposite_unSerialize__SWIG_1, (void* p, void* n), { COMPOSITE(p).unSerialize(static_cast<xmlNodePtr>(n)); })
API(core, void*, CardsFormatComposite_createFormatFromXml, (void* p, const char* x, const char* r), { COMPOSITE(p); return hold(formatFromXml(str(x), str(r))); })
API(core, void, CardsFormatComposite_addFormatForCard, (void* p, const char* type, void* infos), { COMPOSITE(p).formats[str(type)] = ref<FormatInfos>(infos); })
API(core, void*, CardsFormatComposite_retrieveFormatForCard, (void* p, const char* type), {
  auto& f = COMPOSITE(p).formats;
  auto it = f.find(str(type));
  return it == f.end() ? nullptr : new FormatInfos(it->second); })
API(core, void, CardsFormatComposite_removeFormatForCard, (void* p, const char* type), { COMPOSITE(p).formats.erase(str(type)); })
API(core, void*, CardsFormatComposite_getConfiguredCardTypes, (void* p), {
  auto names = new std::vector<std::string>();
  for (auto& [type, infos] : COMPOSITE(p).formats) names->push_back(type);
  return names; })
API(core, void*, CardsFormatComposite_readFormat__SWIG_0, (void* p), { return COMPOSITE(p).readFormat(); })
API(core, void*, CardsFormatComposite_readFormat__SWIG_1, (void* p, void* c), { return COMPOSITE(p).readFormat(sp<Chip>(c)); })
API(core, void*, CardsFormatComposite_getReaderUnit, (void* p), { return hold(COMPOSITE(p).reader.lock()); })
API(core, void, CardsFormatComposite_setReaderUnit, (void* p, void* w), { COMPOSITE(p).reader = ref<std::weak_ptr<ReaderUnit>>(w); })

std::shared_ptr<CardProbe> newCardProbe(ReaderUnit& reader) {
  auto probe = std::make_shared<CardProbe>();
  probe->reader = reader.weak_from_this();
  return probe;
}
std::shared_ptr<Format> readCompositeFormat(void* composite, std::shared_ptr<Chip> chip) {
  auto f = COMPOSITE(composite).readFormat(chip);
  return f ? *f : nullptr;
}
