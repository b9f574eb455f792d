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
  [DllImport(Lib)] public static extern void delete_SignatureResult(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_desc_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr SignatureResult_desc_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_signature_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr SignatureResult_signature_get(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_SignatureResult();
  [DllImport(Lib)] public static extern void delete_SignatureResult_Description(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_Description_payload_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr SignatureResult_Description_payload_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_Description_nonce_set(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern uint SignatureResult_Description_nonce_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_Description_run_uuid_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr SignatureResult_Description_run_uuid_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_Description_timestamp_set(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern uint SignatureResult_Description_timestamp_get(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_SignatureResult_Description();
  [DllImport(Lib)] public static extern IntPtr MyDivInfo_div_input_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void MyDivInfo_div_input_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern string MyDivInfo_div_type_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void MyDivInfo_div_type_set(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern void delete_MyDivInfo(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_MyDivInfo();

}

}
