/*
 * Declares the native entry points of the iks module as static externs, each bound through
 * [DllImport(Lib)]. The static constructor registers the module's exception and string callbacks.
 * Most entries read or write one field of a native object passed as the first HandleRef, or create
 * or destroy such an object. A few take no handle and act on process-wide configuration.
 * RemoteCrypto entries pass many handles at once and mostly return nothing.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the iks module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_iksPINVOKE : SWIGModule<liblogicalaccess_iksPINVOKE> {
  /// <summary>
  /// Kept private, so the only caller is the static constructor, which passes them to Register.
  /// </summary>
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_iks(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_iks(StringDelegate callback);

  /// <summary>
  /// Runs once, before the first use of this class, so the callbacks are registered before any
  /// field accessor or RemoteCrypto call.
  /// </summary>
  static liblogicalaccess_iksPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_iks, SWIGRegisterStringCallback_liblogicalaccess_iks);
  }
  [DllImport(Lib)] public static extern void delete_SignatureResult(HandleRef arg0);
  /// <summary>
  /// desc and signature are object fields: the setter takes a handle to the new value, the getter
  /// returns a raw pointer into the result.
  /// </summary>
  [DllImport(Lib)] public static extern void SignatureResult_desc_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr SignatureResult_desc_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_signature_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr SignatureResult_signature_get(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_SignatureResult();
  [DllImport(Lib)] public static extern void delete_SignatureResult_Description(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_Description_payload_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr SignatureResult_Description_payload_get(HandleRef arg0);
  /// <summary>
  /// nonce and timestamp are plain uint fields and cross by value; payload and run_uuid are objects
  /// passed by handle or returned as raw pointers.
  /// </summary>
  [DllImport(Lib)] public static extern void SignatureResult_Description_nonce_set(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern uint SignatureResult_Description_nonce_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_Description_run_uuid_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr SignatureResult_Description_run_uuid_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void SignatureResult_Description_timestamp_set(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern uint SignatureResult_Description_timestamp_get(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_SignatureResult_Description();
  /// <summary>
  /// IKSConfig string fields come in get/set pairs; the setter's string is marshaled into a native
  /// copy, and each getter returns a new managed string.
  /// </summary>
  [DllImport(Lib)] public static extern string GalladorKeyServer_IKSConfig_client_cert_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void GalladorKeyServer_IKSConfig_client_cert_set(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern string GalladorKeyServer_IKSConfig_client_key_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void GalladorKeyServer_IKSConfig_client_key_set(HandleRef arg0, string arg1);
  /// <summary>
  /// These four getters have no matching setter; each reads its value from the config object passed
  /// by handle.
  /// </summary>
  [DllImport(Lib)] public static extern string GalladorKeyServer_IKSConfig_get_client_cert_pem(HandleRef arg0);
  [DllImport(Lib)] public static extern string GalladorKeyServer_IKSConfig_get_client_key_pem(HandleRef arg0);
  [DllImport(Lib)] public static extern string GalladorKeyServer_IKSConfig_get_root_ca_pem(HandleRef arg0);
  [DllImport(Lib)] public static extern string GalladorKeyServer_IKSConfig_get_target(HandleRef arg0);
  [DllImport(Lib)] public static extern string GalladorKeyServer_IKSConfig_ip_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void GalladorKeyServer_IKSConfig_ip_set(HandleRef arg0, string arg1);
  /// <summary>
  /// The port crosses as a ushort, so managed callers can only pass values from 0 to 65535.
  /// </summary>
  [DllImport(Lib)] public static extern ushort GalladorKeyServer_IKSConfig_port_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void GalladorKeyServer_IKSConfig_port_set(HandleRef arg0, ushort arg1);
  [DllImport(Lib)] public static extern string GalladorKeyServer_IKSConfig_root_ca_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void GalladorKeyServer_IKSConfig_root_ca_set(HandleRef arg0, string arg1);
  /// <summary>
  /// Takes no handle: it sets process-wide configuration from two strings, a ushort and three more
  /// strings, the same argument list as new_..._IKSConfig__SWIG_1.
  /// </summary>
  [DllImport(Lib)] public static extern void GalladorKeyServer_configureGlobalInstance(string arg0, ushort arg1, string arg2, string arg3, string arg4);
  /// <summary>
  /// Takes no handle and returns a raw pointer to the global configuration object.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr GalladorKeyServer_get_global_config();
  /// <summary>
  /// div_input is an object field exchanged through handles and pointers; div_type is a string
  /// field.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr MyDivInfo_div_input_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void MyDivInfo_div_input_set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern string MyDivInfo_div_type_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void MyDivInfo_div_type_set(HandleRef arg0, string arg1);
  /// <summary>
  /// The authenticate steps return nothing, so their effect shows only in the objects passed by
  /// handle or in native state; step1 takes seven arguments and step2 eight.
  /// </summary>
  [DllImport(Lib)] public static extern void RemoteCrypto_aes_authenticate_step1(HandleRef arg0, string arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6);
  [DllImport(Lib)] public static extern void RemoteCrypto_aes_authenticate_step2(HandleRef arg0, string arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7);
  /// <summary>
  /// aes_decrypt has a five-argument form (_0) and a four-argument form (_1) that drops the last
  /// handle; aes_encrypt matches the four-argument shape.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr RemoteCrypto_aes_decrypt__SWIG_0(HandleRef arg0, HandleRef arg1, string arg2, HandleRef arg3, HandleRef arg4);
  [DllImport(Lib)] public static extern IntPtr RemoteCrypto_aes_decrypt__SWIG_1(HandleRef arg0, HandleRef arg1, string arg2, HandleRef arg3);
  [DllImport(Lib)] public static extern IntPtr RemoteCrypto_aes_encrypt(HandleRef arg0, HandleRef arg1, string arg2, HandleRef arg3);
  /// <summary>
  /// change_key takes eleven arguments, including a bool in the fourth position and a byte in the
  /// ninth.
  /// </summary>
  [DllImport(Lib)] public static extern void RemoteCrypto_change_key(HandleRef arg0, string arg1, string arg2, bool arg3, string arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7, byte arg8, HandleRef arg9, HandleRef arg10);
  [DllImport(Lib)] public static extern void RemoteCrypto_iso_authenticate_step1(HandleRef arg0, string arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7);
  [DllImport(Lib)] public static extern void RemoteCrypto_iso_authenticate_step2(HandleRef arg0, string arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6, HandleRef arg7);
  /// <summary>
  /// The only RemoteCrypto entry here with a result: a four-byte BOOL, computed from two handles
  /// and a string.
  /// </summary>
  [DllImport(Lib)] public static extern bool RemoteCrypto_verify_signature(HandleRef arg0, HandleRef arg1, string arg2);
  [DllImport(Lib)] public static extern void delete_GalladorKeyServer(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_GalladorKeyServer_IKSConfig(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_MyDivInfo(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_RemoteCrypto(HandleRef arg0);
  /// <summary>
  /// A config is created either empty or from the same five values that configureGlobalInstance
  /// takes.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_GalladorKeyServer_IKSConfig__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_GalladorKeyServer_IKSConfig__SWIG_1(string arg0, ushort arg1, string arg2, string arg3, string arg4);
  [DllImport(Lib)] public static extern IntPtr new_MyDivInfo();

}

}
