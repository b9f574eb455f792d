namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the data module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_dataPINVOKE : SWIGModule<liblogicalaccess_dataPINVOKE> {
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_data(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_data(StringDelegate callback);

  static liblogicalaccess_dataPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_data, SWIGRegisterStringCallback_liblogicalaccess_data);
  }
  [DllImport(Lib)] public static extern IntPtr BinaryFieldValue_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_BinaryFieldValue(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_BinaryFieldValue__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_BinaryFieldValue__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr new_BinaryFieldValue__SWIG_2(HandleRef arg0);
  [DllImport(Lib)] public static extern uint BinaryFieldValue_getLength(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr BinaryFieldValue_getData(HandleRef arg0);
  [DllImport(Lib)] public static extern void BinaryFieldValue_serialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void BinaryFieldValue_unSerialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string BinaryFieldValue_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_BitsetStream(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_BitsetStream__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_BitsetStream__SWIG_1(byte arg0, uint arg1);
  [DllImport(Lib)] public static extern IntPtr new_BitsetStream__SWIG_2(ulong arg0);
  [DllImport(Lib)] public static extern void BitsetStream_append__SWIG_0(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern void BitsetStream_append__SWIG_1(HandleRef arg0, byte arg1, uint arg2);
  [DllImport(Lib)] public static extern void BitsetStream_append__SWIG_2(HandleRef arg0, byte arg1, uint arg2, uint arg3);
  [DllImport(Lib)] public static extern void BitsetStream_concat__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern void BitsetStream_concat__SWIG_1(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern void BitsetStream_concat__SWIG_2(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport(Lib)] public static extern void BitsetStream_concat__SWIG_3(HandleRef arg0, HandleRef arg1, uint arg2, uint arg3);
  [DllImport(Lib)] public static extern void BitsetStream_writeAt__SWIG_0(HandleRef arg0, uint arg1, byte arg2, uint arg3, uint arg4);
  [DllImport(Lib)] public static extern void BitsetStream_writeAt__SWIG_1(HandleRef arg0, uint arg1, byte arg2, uint arg3);
  [DllImport(Lib)] public static extern void BitsetStream_writeAt__SWIG_2(HandleRef arg0, uint arg1, byte arg2);
  [DllImport(Lib)] public static extern void BitsetStream_writeAt__SWIG_3(HandleRef arg0, uint arg1, HandleRef arg2, uint arg3, uint arg4);
  [DllImport(Lib)] public static extern void BitsetStream_insert__SWIG_0(HandleRef arg0, uint arg1, byte arg2, uint arg3, uint arg4);
  [DllImport(Lib)] public static extern void BitsetStream_insert__SWIG_1(HandleRef arg0, uint arg1, byte arg2, uint arg3);
  [DllImport(Lib)] public static extern void BitsetStream_insert__SWIG_2(HandleRef arg0, uint arg1, byte arg2);
  [DllImport(Lib)] public static extern void BitsetStream_insert__SWIG_3(HandleRef arg0, uint arg1, HandleRef arg2, uint arg3, uint arg4);
  [DllImport(Lib)] public static extern uint BitsetStream_getByteSize(HandleRef arg0);
  [DllImport(Lib)] public static extern uint BitsetStream_getBitSize(HandleRef arg0);
  [DllImport(Lib)] public static extern string BitsetStream_toString__SWIG_0(HandleRef arg0, uint arg1, uint arg2);
  [DllImport(Lib)] public static extern string BitsetStream_toString__SWIG_1(HandleRef arg0);
  [DllImport(Lib)] public static extern uint BitsetStream_toULong(HandleRef arg0);
  [DllImport(Lib)] public static extern ulong BitsetStream_toULLong(HandleRef arg0);
  [DllImport(Lib)] public static extern bool BitsetStream_test(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern bool BitsetStream_none(HandleRef arg0);
  [DllImport(Lib)] public static extern bool BitsetStream_any(HandleRef arg0);
  [DllImport(Lib)] public static extern bool BitsetStream_all(HandleRef arg0);
  [DllImport(Lib)] public static extern void BitsetStream_clear(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr NdefRecord_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_NdefRecord(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_NdefRecord();
  [DllImport(Lib)] public static extern uint NdefRecord_getEncodedSize(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr NdefRecord_encode(HandleRef arg0, bool arg1, bool arg2);
  [DllImport(Lib)] public static extern void NdefRecord_init(HandleRef arg0, int arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4);
  [DllImport(Lib)] public static extern void NdefRecord_setTnf(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern int NdefRecord_getTnf(HandleRef arg0);
  [DllImport(Lib)] public static extern void NdefRecord_setType(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr NdefRecord_getType(HandleRef arg0);
  [DllImport(Lib)] public static extern void NdefRecord_setPayload(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr NdefRecord_getPayload(HandleRef arg0);
  [DllImport(Lib)] public static extern void NdefRecord_setId(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr NdefRecord_getId(HandleRef arg0);
  [DllImport(Lib)] public static extern void NdefRecord_serialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void NdefRecord_unSerialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string NdefRecord_getDefaultXmlNodeName(HandleRef arg0);

}

}
