namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the crypto module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_cryptoPINVOKE : SWIGModule<liblogicalaccess_cryptoPINVOKE> {
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_crypto(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_crypto(StringDelegate callback);

  static liblogicalaccess_cryptoPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_crypto, SWIGRegisterStringCallback_liblogicalaccess_crypto);
  }

}

}
