namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the iks module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_iksPINVOKE : SWIGModule<liblogicalaccess_iksPINVOKE> {
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_iks(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_iks(StringDelegate callback);

  static liblogicalaccess_iksPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_iks, SWIGRegisterStringCallback_liblogicalaccess_iks);
  }

}

}
