// Stand-in of the native library: the directors. A managed class derived from DummyReaderUnit,
// DummyDataTransport, PCSCReaderUnit or ISO7816ReaderUnit connects its overrides as delegates
// (X_director_connect); when native code calls one of those members, the delegate runs, else the
// native member. The X_...SwigExplicitX entries run the native member whatever is connected.
#include <cstdlib>
#include "reader_exports.hpp"

// The delegates of one director object, by the index of X_director_connect, and the indexes of
// the members that native code calls.
struct Delegates {
  std::vector<void*> callbacks;
  const std::map<std::string, int>* slots = nullptr;
  template <class F> F get(const char* member) const {
    auto it = slots->find(member);
    return it == slots->end() || it->second >= (int)callbacks.size() ? nullptr : (F)callbacks[it->second];
  }
};
// A string that a delegate returns is the caller's to free.
static std::string taken(char* s) { std::string r = s ? s : ""; free(s); return r; }

#define CALL(F, member, ...) if (auto f = delegates.get<F>(member)) return f(__VA_ARGS__)
// The same, for a delegate whose result is converted: a chip handle copied, a string taken.
#define CALL_AS(convert, F, member, ...) if (auto f = delegates.get<F>(member)) return convert(f(__VA_ARGS__))
template <class Base> class ReaderUnitDirector : public Base {
 public:
  Delegates delegates;
  using Base::Base;
  bool waitInsertion(unsigned w) override { CALL(unsigned (*)(unsigned), "waitInsertion", w); return Base::waitInsertion(w); }
  bool waitRemoval(unsigned w) override { CALL(unsigned (*)(unsigned), "waitRemoval", w); return Base::waitRemoval(w); }
  bool isConnected() override { CALL(unsigned (*)(), "isConnected"); return Base::isConnected(); }
  void setCardType(const std::string& t) override { CALL(void (*)(const char*), "setCardType", t.c_str()); Base::setCardType(t); }
  std::shared_ptr<Chip> createChip(const std::string& t) override { CALL_AS(sp<Chip>, void* (*)(const char*), "createChip", t.c_str()); return Base::createChip(t); }
  std::shared_ptr<Chip> getSingleChip() override { CALL_AS(sp<Chip>, void* (*)(), "getSingleChip"); return Base::getSingleChip(); }
  std::vector<std::shared_ptr<Chip>> getChipList() override {
    if (auto f = delegates.get<void* (*)()>("getChipList")) { void* v = f(); return v ? ref<std::vector<std::shared_ptr<Chip>>>(v) : std::vector<std::shared_ptr<Chip>>(); }
    return Base::getChipList();
  }
  bool connect() override { CALL(unsigned (*)(), "connect"); return Base::connect(); }
  void disconnect() override { CALL(void (*)(), "disconnect"); Base::disconnect(); }
  bool connectToReader() override { CALL(unsigned (*)(), "connectToReader"); return Base::connectToReader(); }
  void disconnectFromReader() override { CALL(void (*)(), "disconnectFromReader"); Base::disconnectFromReader(); }
  std::string getName() override { CALL_AS(taken, char* (*)(), "getName"); return Base::getName(); }
  std::string getConnectedName() override { CALL_AS(taken, char* (*)(), "getConnectedName"); return Base::getConnectedName(); }
  std::string getReaderSerialNumber() override { CALL_AS(taken, char* (*)(), "getReaderSerialNumber"); return Base::getReaderSerialNumber(); }
};

// A reader unit with no device of its own: the stand-in reader, for managed classes to derive from.
class DummyReaderUnit : public ReaderUnit {
 public:
  NAMES(DummyReaderUnit, ReaderUnit)
  using ReaderUnit::ReaderUnit;
};
// A transport with no device of its own: to the reader's card, for managed classes to derive from.
class DummyDataTransport : public DataTransport {
 public:
  NAMES(DummyDataTransport, DataTransport)
  std::string getTransportType() override { return "Dummy"; }
};
class DataTransportDirector : public DummyDataTransport {
 public:
  Delegates delegates;
  std::string getTransportType() override { CALL_AS(taken, char* (*)(), "getTransportType"); return DummyDataTransport::getTransportType(); }
  bool connect() override { CALL(unsigned (*)(), "connect"); return DummyDataTransport::connect(); }
  void disconnect() override { CALL(void (*)(), "disconnect"); DummyDataTransport::disconnect(); }
  bool isConnected() override { CALL(unsigned (*)(), "isConnected"); return DummyDataTransport::isConnected(); }
  std::string getName() override { CALL_AS(taken, char* (*)(), "getName"); return DummyDataTransport::getName(); }
  ByteVector sendCommand(const ByteVector& c, long t) override {
    ByteVector command = c;  // the managed side borrows it
    if (auto f = delegates.get<void* (*)(void*, int)>("sendCommand")) { void* a = f(&command, t); return a ? ref<ByteVector>(a) : ByteVector(); }
    return DummyDataTransport::sendCommand(c, t);
  }
  void send(const ByteVector& d) override { ByteVector data = d; CALL(void (*)(void*), "send", &data); DummyDataTransport::send(d); }
  ByteVector receive(long t) override {
    if (auto f = delegates.get<void* (*)(int)>("receive")) { void* a = f(t); return a ? ref<ByteVector>(a) : ByteVector(); }
    return DummyDataTransport::receive(t);
  }
};

// The managed delegates' indexes (their order in each wrapper's SwigDirectorConnect).
static const std::map<std::string, int> dummyReaderSlots = {
    {"waitInsertion", 7}, {"waitRemoval", 9}, {"isConnected", 10}, {"setCardType", 11}, {"createChip", 12},
    {"getSingleChip", 15}, {"getChipList", 16}, {"connect", 18}, {"disconnect", 21}, {"connectToReader", 22},
    {"disconnectFromReader", 23}, {"getName", 24}, {"getConnectedName", 25}, {"getReaderSerialNumber", 32}};
static const std::map<std::string, int>& iso7816ReaderSlots = dummyReaderSlots;
static const std::map<std::string, int> pcscReaderSlots = {
    {"waitInsertion", 7}, {"waitRemoval", 9}, {"isConnected", 10}, {"setCardType", 11}, {"createChip", 12},
    {"getSingleChip", 15}, {"getChipList", 16}, {"connect", 18}, {"disconnect", 19}, {"connectToReader", 20},
    {"disconnectFromReader", 21}, {"getName", 22}, {"getConnectedName", 23}, {"getReaderSerialNumber", 30}};
static const std::map<std::string, int> dataTransportSlots = {
    {"getTransportType", 6}, {"connect", 7}, {"disconnect", 8}, {"isConnected", 9}, {"getName", 10},
    {"sendCommand", 11}, {"send", 15}, {"receive", 16}};

template <class T> static void connect(T& object, std::vector<void*> callbacks) {
  auto director = dynamic_cast<ReaderUnitDirector<T>*>(&object);
  if (!director) throw std::invalid_argument("not a director object");
  director->delegates.callbacks = callbacks;
}
static void connect(DummyDataTransport& object, std::vector<void*> callbacks) {
  auto director = dynamic_cast<DataTransportDirector*>(&object);
  if (!director) throw std::invalid_argument("not a director object");
  director->delegates.callbacks = callbacks;
}
template <class T> static void* newDirector(const std::string& name, const std::map<std::string, int>& slots) {
  auto d = std::make_shared<ReaderUnitDirector<T>>(name);
  d->delegates.slots = &slots;
  return hold(std::static_pointer_cast<T>(d));
}

API(core, void, DummyReaderUnit_director_connect, (void* p, void* c0, void* c1, void* c2, void* c3, void* c4, void* c5, void* c6, void* c7, void* c8, void* c9, void* c10, void* c11, void* c12, void* c13, void* c14, void* c15, void* c16, void* c17, void* c18, void* c19, void* c20, void* c21, void* c22, void* c23, void* c24, void* c25, void* c26, void* c27, void* c28, void* c29, void* c30, void* c31, void* c32, void* c33, void* c34, void* c35, void* c36, void* c37, void* c38, void* c39, void* c40, void* c41, void* c42), { connect(obj<DummyReaderUnit>(p), {c0, c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16, c17, c18, c19, c20, c21, c22, c23, c24, c25, c26, c27, c28, c29, c30, c31, c32, c33, c34, c35, c36, c37, c38, c39, c40, c41, c42}); })
API(core, void, DummyDataTransport_director_connect, (void* p, void* c0, void* c1, void* c2, void* c3, void* c4, void* c5, void* c6, void* c7, void* c8, void* c9, void* c10, void* c11, void* c12, void* c13, void* c14, void* c15, void* c16), { connect(obj<DummyDataTransport>(p), {c0, c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16}); })
API(reader, void, PCSCReaderUnit_director_connect, (void* p, void* c0, void* c1, void* c2, void* c3, void* c4, void* c5, void* c6, void* c7, void* c8, void* c9, void* c10, void* c11, void* c12, void* c13, void* c14, void* c15, void* c16, void* c17, void* c18, void* c19, void* c20, void* c21, void* c22, void* c23, void* c24, void* c25, void* c26, void* c27, void* c28, void* c29, void* c30, void* c31, void* c32, void* c33, void* c34, void* c35, void* c36, void* c37, void* c38, void* c39, void* c40, void* c41, void* c42, void* c43, void* c44, void* c45, void* c46, void* c47, void* c48, void* c49, void* c50, void* c51, void* c52, void* c53, void* c54, void* c55, void* c56, void* c57), { connect(obj<PCSCReaderUnit>(p), {c0, c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16, c17, c18, c19, c20, c21, c22, c23, c24, c25, c26, c27, c28, c29, c30, c31, c32, c33, c34, c35, c36, c37, c38, c39, c40, c41, c42, c43, c44, c45, c46, c47, c48, c49, c50, c51, c52, c53, c54, c55, c56, c57}); })
API(reader, void, ISO7816ReaderUnit_director_connect, (void* p, void* c0, void* c1, void* c2, void* c3, void* c4, void* c5, void* c6, void* c7, void* c8, void* c9, void* c10, void* c11, void* c12, void* c13, void* c14, void* c15, void* c16, void* c17, void* c18, void* c19, void* c20, void* c21, void* c22, void* c23, void* c24, void* c25, void* c26, void* c27, void* c28, void* c29, void* c30, void* c31, void* c32, void* c33, void* c34, void* c35, void* c36, void* c37, void* c38, void* c39, void* c40, void* c41, void* c42, void* c43, void* c44, void* c45, void* c46, void* c47, void* c48, void* c49, void* c50, void* c51), { connect(obj<ISO7816ReaderUnit>(p), {c0, c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16, c17, c18, c19, c20, c21, c22, c23, c24, c25, c26, c27, c28, c29, c30, c31, c32, c33, c34, c35, c36, c37, c38, c39, c40, c41, c42, c43, c44, c45, c46, c47, c48, c49, c50, c51}); })

// ---- DummyReaderUnit ----
API(core, void*, new_DummyReaderUnit, (const char* n), { return newDirector<DummyReaderUnit>(str(n), dummyReaderSlots); })
DELETE_SHARED(core, DummyReaderUnit) UPCAST(core, DummyReaderUnit, ReaderUnit)
READER_UNIT_MEMBERS(core, DummyReaderUnit, , ) CONNECT_EXPORT(core, DummyReaderUnit)
READER_UNIT_MEMBERS(core, DummyReaderUnit, SwigExplicitDummyReaderUnit, DummyReaderUnit::)
API(core, unsigned, DummyReaderUnit_connectSwigExplicitDummyReaderUnit, (void* p), { return obj<DummyReaderUnit>(p).DummyReaderUnit::connect(); })

// ---- the director parts of ISO7816ReaderUnit and PCSCReaderUnit ----
API(reader, void*, new_ISO7816ReaderUnit, (const char* n), { return newDirector<ISO7816ReaderUnit>(str(n), iso7816ReaderSlots); })
API(reader, void*, new_PCSCReaderUnit, (const char* n), { return newDirector<PCSCReaderUnit>(str(n), pcscReaderSlots); })
READER_UNIT_MEMBERS(reader, ISO7816ReaderUnit, SwigExplicitISO7816ReaderUnit, ISO7816ReaderUnit::)
ISO7816_READER_UNIT_MEMBERS(ISO7816ReaderUnit, SwigExplicitISO7816ReaderUnit, ISO7816ReaderUnit::)
API(reader, unsigned, ISO7816ReaderUnit_connectSwigExplicitISO7816ReaderUnit, (void* p), { return obj<ISO7816ReaderUnit>(p).ISO7816ReaderUnit::connect(); })
API(reader, unsigned, ISO7816ReaderUnit_reconnectSwigExplicitISO7816ReaderUnit, (void* p, int a), { return obj<ISO7816ReaderUnit>(p).ISO7816ReaderUnit::reconnect(a); })
READER_UNIT_MEMBERS(reader, PCSCReaderUnit, SwigExplicitPCSCReaderUnit, PCSCReaderUnit::)
SAM_SLOT_MEMBERS(PCSCReaderUnit, SwigExplicitPCSCReaderUnit, PCSCReaderUnit::)
PCSC_READER_UNIT_MEMBERS(PCSCReaderUnit, SwigExplicitPCSCReaderUnit, PCSCReaderUnit::)

// ---- DummyDataTransport ----
API(core, void*, new_DummyDataTransport, (), {
  auto d = std::make_shared<DataTransportDirector>();
  d->delegates.slots = &dataTransportSlots;
  return hold(std::static_pointer_cast<DummyDataTransport>(d)); })
DELETE_SHARED(core, DummyDataTransport) UPCAST(core, DummyDataTransport, DataTransport)
#define TRANSPORT_MEMBERS(C, E, Q) \
  API(core, char*, C##_getTransportType##E, (void* p), { return returnString(obj<C>(p).Q getTransportType()); }) \
  API(core, unsigned, C##_connect##E, (void* p), { return obj<C>(p).Q connect(); }) \
  API(core, void, C##_disconnect##E, (void* p), { obj<C>(p).Q disconnect(); }) \
  API(core, unsigned, C##_isConnected##E, (void* p), { return obj<C>(p).Q isConnected(); }) \
  API(core, char*, C##_getName##E, (void* p), { return returnString(obj<C>(p).Q getName()); }) \
  API(core, char*, C##_getDefaultXmlNodeName##E, (void* p), { return returnString(obj<C>(p).Q getDefaultXmlNodeName()); }) \
  API(core, void, C##_send##E, (void* p, void* d), { obj<C>(p).Q send(ref<ByteVector>(d)); }) \
  API(core, void*, C##_receive##E, (void* p, int t), { return new ByteVector(obj<C>(p).Q receive(t)); })
TRANSPORT_MEMBERS(DummyDataTransport, , )
TRANSPORT_MEMBERS(DummyDataTransport, SwigExplicitDummyDataTransport, DummyDataTransport::)
API(core, void, DummyDataTransport_serialize, (void* p, void* n), { obj<DummyDataTransport>(p).serialize(static_cast<xmlNodePtr>(n)); })
API(core, void, DummyDataTransport_unSerialize, (void* p, void* n), { obj<DummyDataTransport>(p).unSerialize(static_cast<xmlNodePtr>(n)); })
API(reader, unsigned, PCSCReaderUnit_connectSwigExplicitPCSCReaderUnit__SWIG_0, (void* p), { return obj<PCSCReaderUnit>(p).PCSCReaderUnit::connect(); })
API(reader, unsigned, PCSCReaderUnit_connectSwigExplicitPCSCReaderUnit__SWIG_1, (void* p, int mode), { return obj<PCSCReaderUnit>(p).PCSCReaderUnit::connect(mode); })
