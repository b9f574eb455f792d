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
  [DllImport(Lib)] public static extern IntPtr DESFireKey_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_DESFireKey(HandleRef arg0);
  [DllImport(Lib)] public static extern string DESFireKey_serialize__SWIG_0_0(HandleRef arg0);
  [DllImport(Lib)] public static extern void DESFireKey_unSerialize__SWIG_0_0(HandleRef arg0, string arg1, string arg2);
  [DllImport(Lib)] public static extern IntPtr new_DESFireKey__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_DESFireKey__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr new_DESFireKey__SWIG_2(IntPtr arg0, uint arg1);
  [DllImport(Lib)] public static extern uint DESFireKey_getLength(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr DESFireKey_getData(HandleRef arg0);
  [DllImport(Lib)] public static extern void DESFireKey_setKeyVersion(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte DESFireKey_getKeyVersion(HandleRef arg0);
  [DllImport(Lib)] public static extern void DESFireKey_setKeyType(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern int DESFireKey_getKeyType(HandleRef arg0);
  [DllImport(Lib)] public static extern void DESFireKey_serialize__SWIG_1(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void DESFireKey_unSerialize__SWIG_1(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string DESFireKey_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern bool DESFireKey_IsEqual(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern bool DESFireKey_IsDifferent(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern string DESFireKey_DESFireKeyTypeStr(int arg0);
  [DllImport(Lib)] public static extern IntPtr MifareKey_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_MifareKey(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_MifareKey__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_MifareKey__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr new_MifareKey__SWIG_2(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr SeosKey_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_SeosKey(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_SeosKey__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_SeosKey__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr new_SeosKey__SWIG_2(IntPtr arg0, uint arg1);
  [DllImport(Lib)] public static extern uint SeosKey_getLength(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr SeosKey_getData(HandleRef arg0);
  [DllImport(Lib)] public static extern void SeosKey_setKeyType(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern int SeosKey_getKeyType(HandleRef arg0);
  [DllImport(Lib)] public static extern void SeosKey_serialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void SeosKey_unSerialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string SeosKey_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern bool SeosKey_IsEqual(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern bool SeosKey_IsDifferent(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern string SeosKey_SeosKeyTypeStr(int arg0);
  [DllImport(Lib)] public static extern IntPtr IKSCryptoWrapper_last_sig_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void IKSCryptoWrapper_last_sig_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern string IKSCryptoWrapper_remote_key_name_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void IKSCryptoWrapper_remote_key_name_set(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern void delete_IKSCryptoWrapper(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_IKSCryptoWrapper();

}

}
