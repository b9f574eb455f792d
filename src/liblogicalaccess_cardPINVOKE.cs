namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the card module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_cardPINVOKE : SWIGModule<liblogicalaccess_cardPINVOKE> {
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_card(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_card(StringDelegate callback);

  static liblogicalaccess_cardPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_card, SWIGRegisterStringCallback_liblogicalaccess_card);
  }

}

}
