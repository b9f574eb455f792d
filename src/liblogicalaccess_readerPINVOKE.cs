namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the reader module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_readerPINVOKE : SWIGModule<liblogicalaccess_readerPINVOKE> {
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_reader(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_reader(StringDelegate callback);

  static liblogicalaccess_readerPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_reader, SWIGRegisterStringCallback_liblogicalaccess_reader);
  }

}

}
