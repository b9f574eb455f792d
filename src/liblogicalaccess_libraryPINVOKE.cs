namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the library module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_libraryPINVOKE : SWIGModule<liblogicalaccess_libraryPINVOKE> {
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_library(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_library(StringDelegate callback);
  [DllImport(Lib)] public static extern string IDynLibrary_getName(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr IDynLibrary_getSymbol(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern bool IDynLibrary_hasSymbol(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern void delete_IDynLibrary(HandleRef arg0);

  static liblogicalaccess_libraryPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_library, SWIGRegisterStringCallback_liblogicalaccess_library);
  }

}

}
