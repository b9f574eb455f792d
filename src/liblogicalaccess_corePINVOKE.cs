namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the core module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_corePINVOKE : SWIGModule<liblogicalaccess_corePINVOKE> {
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_core(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_core(StringDelegate callback);

  static liblogicalaccess_corePINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_core, SWIGRegisterStringCallback_liblogicalaccess_core);
  }
  [DllImport(Lib)] public static extern IntPtr AES128Key_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_AES128Key(HandleRef arg0);
  [DllImport(Lib)] public static extern string AES128Key_serialize__SWIG_0_0(HandleRef arg0);
  [DllImport(Lib)] public static extern void AES128Key_unSerialize__SWIG_0_0(HandleRef arg0, string arg1, string arg2);
  [DllImport(Lib)] public static extern IntPtr new_AES128Key__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_AES128Key__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr new_AES128Key__SWIG_2(IntPtr arg0, uint arg1);
  [DllImport(Lib)] public static extern IntPtr new_AES128Key__SWIG_3(HandleRef arg0);
  [DllImport(Lib)] public static extern uint AES128Key_getLength(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr AES128Key_getData(HandleRef arg0);
  [DllImport(Lib)] public static extern void AES128Key_serialize__SWIG_1(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void AES128Key_unSerialize__SWIG_1(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string AES128Key_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern void AES128Key_fromBytes(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern void delete_AESCryptoService(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr AESCryptoService_aes_encrypt(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport(Lib)] public static extern IntPtr AESCryptoService_aes_decrypt(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport(Lib)] public static extern IntPtr new_AESCryptoService();
  [DllImport(Lib)] public static extern void delete_ASN1(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ASN1_encode_oid__SWIG_0(string arg0);
  [DllImport(Lib)] public static extern IntPtr ASN1_encode_oid__SWIG_1(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_ASN1();
  [DllImport(Lib)] public static extern void delete_BitHelper(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr BitHelper_align(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern IntPtr BitHelper_revert(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern IntPtr BitHelper_truncateLittleEndian(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern IntPtr BitHelper_swapBytes(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr BitHelper_extract(HandleRef arg0, uint arg1, uint arg2);
  [DllImport(Lib)] public static extern IntPtr new_BitHelper();
  [DllImport(Lib)] public static extern void delete_BufferHelper(HandleRef arg0);
  [DllImport(Lib)] public static extern string BufferHelper_toBase64(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr BufferHelper_fromBase64(string arg0);
  [DllImport(Lib)] public static extern string BufferHelper_getHex__SWIG_0(HandleRef arg0);
  [DllImport(Lib)] public static extern string BufferHelper_getHex__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr BufferHelper_fromHexString(string arg0);
  [DllImport(Lib)] public static extern string BufferHelper_getStdString(HandleRef arg0);
  [DllImport(Lib)] public static extern void BufferHelper_setUShort(HandleRef arg0, ushort arg1);
  [DllImport(Lib)] public static extern ushort BufferHelper_getUShort(HandleRef arg0, out uint arg1);
  [DllImport(Lib)] public static extern void BufferHelper_setInt32(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern int BufferHelper_getInt32(HandleRef arg0, out uint arg1);
  [DllImport(Lib)] public static extern uint BufferHelper_getUInt32(HandleRef arg0, out uint arg1);
  [DllImport(Lib)] public static extern void BufferHelper_setUInt32(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern void BufferHelper_setUInt64(HandleRef arg0, ulong arg1);
  [DllImport(Lib)] public static extern ulong BufferHelper_getUInt64(HandleRef arg0, out uint arg1);
  [DllImport(Lib)] public static extern void BufferHelper_setUInt16(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern uint BufferHelper_getUInt16(HandleRef arg0, out uint arg1);
  [DllImport(Lib)] public static extern void BufferHelper_setString(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern IntPtr new_BufferHelper();
  [DllImport(Lib)] public static extern IntPtr ComputerMemoryKeyStorage_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_ComputerMemoryKeyStorage(HandleRef arg0);
  [DllImport(Lib)] public static extern string ComputerMemoryKeyStorage_serialize__SWIG_0_0(HandleRef arg0);
  [DllImport(Lib)] public static extern void ComputerMemoryKeyStorage_unSerialize__SWIG_0_0(HandleRef arg0, string arg1, string arg2);
  [DllImport(Lib)] public static extern IntPtr new_ComputerMemoryKeyStorage();
  [DllImport(Lib)] public static extern int ComputerMemoryKeyStorage_getType(HandleRef arg0);
  [DllImport(Lib)] public static extern void ComputerMemoryKeyStorage_serialize__SWIG_1(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void ComputerMemoryKeyStorage_unSerialize__SWIG_1(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string ComputerMemoryKeyStorage_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr HMAC1Key_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_HMAC1Key(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_HMAC1Key__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_HMAC1Key__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr new_HMAC1Key__SWIG_2(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr Key_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_Key(HandleRef arg0);
  [DllImport(Lib)] public static extern uint Key_getLength(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr Key_getData(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr KeyStorage_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_KeyStorage(HandleRef arg0);
  [DllImport(Lib)] public static extern int KeyStorage_getType(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_ManchesterEncoder(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ManchesterEncoder_encode(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern IntPtr ManchesterEncoder_decode(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern IntPtr new_ManchesterEncoder();
  [DllImport(Lib)] public static extern IntPtr TripleDESKey_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_TripleDESKey(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_TripleDESKey__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_TripleDESKey__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr new_TripleDESKey__SWIG_2(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_XmlSerializable(HandleRef arg0);
  [DllImport(Lib)] public static extern string XmlSerializable_serialize(HandleRef arg0);
  [DllImport(Lib)] public static extern void XmlSerializable_unSerialize(HandleRef arg0, string arg1, string arg2);
  [DllImport(Lib)] public static extern string XmlSerializable_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern void XmlSerializable_serializeToFile(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern void XmlSerializable_unSerializeFromFile(HandleRef arg0, string arg1);

}

}
