// Stand-in of the native library (the real one cannot be had here): the runtime that every
// export shares, after SWIG's C# conventions.
// - Each PINVOKE class registers its own exception and string callbacks; an export names its
//   module, and a C++ exception thrown in its body becomes that module's pending exception.
// - Classes wrapped with X_SWIGSmartPtrUpcast travel as heap std::shared_ptr<T>*; collections and
//   plain structs as T*. bool crosses as unsigned (4 bytes), strings as UTF-8 char*.
#pragma once
#include <cstdint>
#include <map>
#include <memory>
#include <mutex>
#include <stdexcept>
#include <string>
#include <vector>

typedef std::vector<unsigned char> ByteVector;

enum Module { M_std, M_core, M_data, M_card, M_crypto, M_reader, M_iks, M_library, M_count };

void setPendingException(Module module, const std::exception& e);
char* returnString(const std::string& s);

template <class R, class F> R guard(Module module, F f) {
  try { return f(); }
  catch (const std::exception& e) { setPendingException(module, e); }
  return R();
}

#define EXPORT extern "C" __attribute__((visibility("default")))
// API(module, return type, name, (parameters), { body }): one native export.
#define API(mod, ret, name, params, ...) \
  EXPORT ret name params { return guard<ret>(M_##mod, [&]() -> ret __VA_ARGS__); }

// A string argument: null reads as empty.
inline std::string str(const char* s) { return s ? s : ""; }

// A plain T* handle; a null one is refused.
template <class T> T& ref(void* p) {
  if (!p) throw std::invalid_argument("null handle");
  return *static_cast<T*>(p);
}
// A std::shared_ptr<T>* handle, the object it holds.
template <class T> T& obj(void* p) {
  auto& sp = ref<std::shared_ptr<T>>(p);
  if (!sp) throw std::invalid_argument("empty object");
  return *sp;
}
template <class T> std::shared_ptr<T> sp(void* p) { return p ? *static_cast<std::shared_ptr<T>*>(p) : nullptr; }
template <class T> void* hold(std::shared_ptr<T> o) { return o ? new std::shared_ptr<T>(o) : nullptr; }
// A result handed out without ownership: one holder per object, kept for the process.
template <class T> void* view(std::shared_ptr<T> o) {
  static std::map<T*, std::shared_ptr<T>*> held;
  static std::mutex lock;
  if (!o) return nullptr;
  std::lock_guard<std::mutex> guard(lock);
  auto& h = held[o.get()];
  if (!h) h = new std::shared_ptr<T>(o);
  return h;
}
template <class T> void* newVector(const T& v) { return new T(v); }

// Trivial members, one line each.
#define DELETE_PLAIN(mod, Name, T) API(mod, void, delete_##Name, (void* p), { delete static_cast<T*>(p); })
#define DELETE_SHARED(mod, Name) API(mod, void, delete_##Name, (void* p), { delete static_cast<std::shared_ptr<Name>*>(p); })
#define UPCAST(mod, Derived, Base) \
  API(mod, void*, Derived##_SWIGSmartPtrUpcast, (void* p), { return p ? new std::shared_ptr<Base>(sp<Derived>(p)) : nullptr; })
#define NEW_SHARED(mod, Name, Export) API(mod, void*, Export, (), { return hold(std::make_shared<Name>()); })
#define NEW_PLAIN(mod, Name, Export) API(mod, void*, Export, (), { return new Name(); })
