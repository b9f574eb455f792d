// Stand-in of the native library: the exports that each reader unit class repeats, every one
// reaching the same virtual member through the class's own handle. E is empty, or the suffix of
// a director's explicit entry (SwigExplicitX) with Q its qualifier (X::): that entry runs the
// class's own member, never the managed override.
#pragma once
#include "pcsc.hpp"

std::shared_ptr<CardProbe> newCardProbe(ReaderUnit& reader);

#define READER_UNIT_MEMBERS(mod, C, E, Q) READER_UNIT_COMMON(mod, C, E, Q) \
  API(mod, unsigned, C##_waitInsertion##E, (void* p, unsigned w), { return obj<C>(p).Q waitInsertion(w); }) \
  API(mod, void*, C##_createCardProbe##E, (void* p), { return hold(newCardProbe(obj<C>(p))); }) \
  API(mod, void*, C##_createDefaultResultChecker##E, (void* p), { return hold(obj<C>(p).Q createDefaultResultChecker()); })
// The members that ReaderUnit's own wrapper reaches too.
#define READER_UNIT_COMMON(mod, C, E, Q) \
  API(mod, unsigned, C##_waitRemoval##E, (void* p, unsigned w), { return obj<C>(p).Q waitRemoval(w); }) \
  API(mod, unsigned, C##_isConnected##E, (void* p), { return obj<C>(p).Q isConnected(); }) \
  API(mod, void, C##_setCardType##E, (void* p, const char* t), { obj<C>(p).Q setCardType(str(t)); }) \
  API(mod, void*, C##_getSingleChip##E, (void* p), { return view(obj<C>(p).Q getSingleChip()); }) \
  API(mod, void*, C##_getChipList##E, (void* p), { return new std::vector<std::shared_ptr<Chip>>(obj<C>(p).Q getChipList()); }) \
  API(mod, void, C##_disconnect##E, (void* p), { obj<C>(p).Q disconnect(); }) \
  API(mod, unsigned, C##_connectToReader##E, (void* p), { return obj<C>(p).Q connectToReader(); }) \
  API(mod, void, C##_disconnectFromReader##E, (void* p), { obj<C>(p).Q disconnectFromReader(); }) \
  API(mod, char*, C##_getName##E, (void* p), { return returnString(obj<C>(p).Q getName()); }) \
  API(mod, char*, C##_getReaderSerialNumber##E, (void* p), { return returnString(obj<C>(p).Q getReaderSerialNumber()); })
#define CONNECT_EXPORT(mod, C) API(mod, unsigned, C##_connect, (void* p), { return obj<C>(p).connect(); })

#define ISO7816_READER_UNIT_MEMBERS(C, E, Q) SAM_SLOT_MEMBERS(C, E, Q) \
  API(reader, void, C##_connectToSAM##E, (void* p), { obj<C>(p).Q connectToSAM(); }) \
  API(reader, void, C##_disconnectFromSAM##E, (void* p), { obj<C>(p).Q disconnectFromSAM(); }) \
  API(reader, void, C##_reloadReaderConfiguration##E, (void* p), { obj<C>(p).Q reloadReaderConfiguration(); }) \
  API(reader, char*, C##_getContext##E, (void* p), { return returnString(obj<C>(p).context); }) \
  API(reader, void, C##_setContext##E, (void* p, const char* c), { obj<C>(p).context = str(c); })
// The SAM slot: its chip and its own reader unit.
#define SAM_SLOT_MEMBERS(C, E, Q) \
  API(reader, void*, C##_getSAMChip##E, (void* p), { return hold(obj<C>(p).samChip); }) \
  API(reader, void, C##_setSAMChip##E, (void* p, void* c), { obj<C>(p).samChip = sp<Chip>(c); }) \
  API(reader, void*, C##_getSAMReaderUnit##E, (void* p), { return hold(obj<C>(p).samReader); }) \
  API(reader, void, C##_setSAMReaderUnit##E, (void* p, void* r), { obj<C>(p).samReader = sp<ReaderUnit>(r); })
#define ISO7816_READER_UNIT_EXPORTS(C) ISO7816_READER_UNIT_MEMBERS(C, , ) \
  API(reader, unsigned, C##_reconnect, (void* p, int a), { return obj<C>(p).reconnect(a); })

#define PCSC_READER_UNIT_MEMBERS(C, E, Q) \
  API(reader, void*, C##_createChip##E, (void* p, const char* t), { return view(obj<C>(p).Q createChip(str(t))); }) \
  API(reader, char*, C##_getConnectedName##E, (void* p), { return returnString(obj<C>(p).Q getConnectedName()); }) \
  API(reader, int, C##_getPCSCType##E, (void* p), { return obj<C>(p).Q getPCSCType(); }) \
  API(reader, void*, C##_getCardSerialNumber##E, (void* p), { return new ByteVector(obj<C>(p).Q getCardSerialNumber()); }) \
  API(reader, void*, C##_getConfiguration##E, (void* p), { return view(obj<C>(p).Q getConfiguration()); }) \
  API(reader, void, C##_setConfiguration##E, (void* p, void* c), { obj<C>(p).Q setConfiguration(sp<ReaderUnitConfiguration>(c)); }) \
  API(reader, void*, C##_getDefaultPCSCReaderCardAdapter##E, (void* p), { return hold(std::dynamic_pointer_cast<PCSCReaderCardAdapter>(obj<C>(p).Q getDefaultReaderCardAdapter())); }) \
  API(reader, void*, C##_getReaderCardAdapter##E, (void* p, const char* t), { return hold(obj<C>(p).Q getDefaultReaderCardAdapter()); }) \
  API(reader, unsigned, C##_getCardTechnologies##E, (void* p), { return obj<C>(p).cardTechnologies; }) \
  API(reader, void, C##_setCardTechnologies##E, (void* p, unsigned b), { obj<C>(p).cardTechnologies = b; }) \
  API(reader, void*, C##_getLCDDisplay##E, (void* p), { return hold(obj<C>(p).lcd); }) \
  API(reader, void, C##_setLCDDisplay##E, (void* p, void* d), { obj<C>(p).lcd = sp<LCDDisplay>(d); }) \
  API(reader, void*, C##_getLEDBuzzerDisplay##E, (void* p), { return hold(obj<C>(p).ledBuzzer); }) \
  API(reader, void, C##_setLEDBuzzerDisplay##E, (void* p, void* d), { obj<C>(p).ledBuzzer = sp<LEDBuzzerDisplay>(d); }) \
  API(reader, void*, C##_getService##E, (void* p, int t), { return view(obj<C>(p).Q getService(t)); }) \
  API(reader, void, C##_cardConnected##E, (void* p), { obj<C>(p).presentCard(); }) \
  API(reader, void, C##_changeReaderKey##E, (void* p, void* ks, void* key), { throw std::runtime_error(obj<C>(p).getName() + " holds no key of its own"); }) \
  API(reader, unsigned, C##_process_insertion##E, (void* p, const char* t, unsigned w, void* e), { return obj<C>(p).Q processInsertion(str(t), w); })
#define PCSC_READER_UNIT_EXPORTS(C) PCSC_READER_UNIT_MEMBERS(C, , ) \
  API(reader, void, C##_serialize, (void* p, void* n), { obj<C>(p).serialize(static_cast<xmlNodePtr>(n)); }) \
  API(reader, void, C##_unSerialize, (void* p, void* n), { obj<C>(p).unSerialize(static_cast<xmlNodePtr>(n)); })
