// Stand-in of the native library: the exception and string callbacks that each PINVOKE class
// registers from its static constructor, as SWIG's C# modules do.
#include "swig.hpp"

typedef void (*ExceptionCallback)(const char* message);
typedef void (*ArgumentExceptionCallback)(const char* message, const char* paramName);
typedef char* (*StringCallback)(const char* s);

static ExceptionCallback applicationCallbacks[M_count];
static ArgumentExceptionCallback argumentCallbacks[M_count];
static ArgumentExceptionCallback argumentOutOfRangeCallbacks[M_count];
static StringCallback stringCallback;

void setPendingException(Module module, const std::exception& e) {
  if (dynamic_cast<const std::out_of_range*>(&e)) argumentOutOfRangeCallbacks[module](e.what(), "");
  else if (dynamic_cast<const std::invalid_argument*>(&e)) argumentCallbacks[module](e.what(), "");
  else applicationCallbacks[module](e.what());
}

char* returnString(const std::string& s) { return stringCallback(s.c_str()); }

#define REGISTER(mod, name) \
  EXPORT void SWIGRegisterExceptionCallbacks_##name(ExceptionCallback application, \
      ArgumentExceptionCallback argument, ArgumentExceptionCallback argumentOutOfRange) { \
    applicationCallbacks[M_##mod] = application; argumentCallbacks[M_##mod] = argument; \
    argumentOutOfRangeCallbacks[M_##mod] = argumentOutOfRange; } \
  EXPORT void SWIGRegisterStringCallback_##name(StringCallback callback) { stringCallback = callback; }

REGISTER(std, lla_std_types)
REGISTER(core, liblogicalaccess_core)
REGISTER(data, liblogicalaccess_data)
REGISTER(card, liblogicalaccess_card)
REGISTER(crypto, liblogicalaccess_crypto)
REGISTER(reader, liblogicalaccess_reader)
REGISTER(iks, liblogicalaccess_iks)
REGISTER(library, liblogicalaccess_library)
