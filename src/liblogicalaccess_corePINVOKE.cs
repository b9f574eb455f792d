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
  [DllImport(Lib)] public static extern IntPtr LockControlTlv_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_LockControlTlv(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_LockControlTlv__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_LockControlTlv__SWIG_1(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_LockControlTlv__SWIG_2(int arg0, byte arg1, byte arg2);
  [DllImport(Lib)] public static extern IntPtr new_LockControlTlv__SWIG_3(int arg0, byte arg1);
  [DllImport(Lib)] public static extern IntPtr new_LockControlTlv__SWIG_4(int arg0);
  [DllImport(Lib)] public static extern int LockControlTlv_getAdditionalDataSize(HandleRef arg0);
  [DllImport(Lib)] public static extern void LockControlTlv_setAdditionalDataSize(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern byte LockControlTlv_getNumberOfDynamicLockBits(HandleRef arg0);
  [DllImport(Lib)] public static extern void LockControlTlv_setNumberOfDynamicLockBits(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte LockControlTlv_getBytesLockedPerLockBit(HandleRef arg0);
  [DllImport(Lib)] public static extern void LockControlTlv_setBytesLockedPerLockBit(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte LockControlTlv_getBytesPerPage(HandleRef arg0);
  [DllImport(Lib)] public static extern void LockControlTlv_setBytesPerPage(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte LockControlTlv_getOffset(HandleRef arg0);
  [DllImport(Lib)] public static extern void LockControlTlv_setOffest(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte LockControlTlv_getPageAddr(HandleRef arg0);
  [DllImport(Lib)] public static extern void LockControlTlv_setPageAddr(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte LockControlTlv_getDynamicLockBytesPosition(HandleRef arg0);
  [DllImport(Lib)] public static extern void LockControlTlv_setDynamicLockBytesPosition(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern void LockControlTlv_serialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void LockControlTlv_unSerialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string LockControlTlv_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr LockControlTlv_tlvToLockControl(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr LockControlTlv_lockControlToTLV(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_ManchesterEncoder(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ManchesterEncoder_encode(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern IntPtr ManchesterEncoder_decode(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern IntPtr new_ManchesterEncoder();
  [DllImport(Lib)] public static extern IntPtr MemoryControlTlv_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_MemoryControlTlv(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_MemoryControlTlv__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_MemoryControlTlv__SWIG_1(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_MemoryControlTlv__SWIG_2(int arg0, byte arg1);
  [DllImport(Lib)] public static extern int MemoryControlTlv_getByteAddr(HandleRef arg0);
  [DllImport(Lib)] public static extern void MemoryControlTlv_setByteAddr(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern byte MemoryControlTlv_getPageAddr(HandleRef arg0);
  [DllImport(Lib)] public static extern void MemoryControlTlv_setPageAddr(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte MemoryControlTlv_getOffset(HandleRef arg0);
  [DllImport(Lib)] public static extern void MemoryControlTlv_setOffset(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte MemoryControlTlv_getSize(HandleRef arg0);
  [DllImport(Lib)] public static extern void MemoryControlTlv_setSize(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern byte MemoryControlTlv_getBytesPerPage(HandleRef arg0);
  [DllImport(Lib)] public static extern void MemoryControlTlv_setBytesPerPage(HandleRef arg0, byte arg1);
  [DllImport(Lib)] public static extern void MemoryControlTlv_serialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void MemoryControlTlv_unSerialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string MemoryControlTlv_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr MemoryControlTlv_tlvToMemoryControl(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr MemoryControlTlv_memoryControlToTLV(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_MemoryData(HandleRef arg0);
  [DllImport(Lib)] public static extern void MemoryData_byteAddr_set(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern int MemoryData_byteAddr_get(HandleRef arg0);
  [DllImport(Lib)] public static extern void MemoryData_size_set(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern uint MemoryData_size_get(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_MemoryData();
  [DllImport(Lib)] public static extern IntPtr NdefMessage_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_NdefMessage(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_NdefMessage__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_NdefMessage__SWIG_1(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr NdefMessage_encode(HandleRef arg0);
  [DllImport(Lib)] public static extern void NdefMessage_addRecord(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern void NdefMessage_removeRecord(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern void NdefMessage_addTextRecord__SWIG_0(HandleRef arg0, string arg1, string arg2, int arg3);
  [DllImport(Lib)] public static extern void NdefMessage_addTextRecord__SWIG_1(HandleRef arg0, string arg1, string arg2);
  [DllImport(Lib)] public static extern void NdefMessage_addEmptyRecord(HandleRef arg0);
  [DllImport(Lib)] public static extern void NdefMessage_addUriRecord(HandleRef arg0, string arg1, int arg2);
  [DllImport(Lib)] public static extern void NdefMessage_addMimeMediaRecord(HandleRef arg0, string arg1, HandleRef arg2);
  [DllImport(Lib)] public static extern uint NdefMessage_getRecordCount(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr NdefMessage_getRecords(HandleRef arg0);
  [DllImport(Lib)] public static extern void NdefMessage_serialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern void NdefMessage_unSerialize(HandleRef arg0, IntPtr arg1);
  [DllImport(Lib)] public static extern string NdefMessage_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr NdefMessage_TLVToNdefMessage(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr NdefMessage_NdefMessageToTLV(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_NdefRecordCollection(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_NdefRecordCollection();
  [DllImport(Lib)] public static extern int NdefRecordCollection_size(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr NdefRecordCollection_getitem(HandleRef arg0, int arg1);
  [DllImport(Lib)] public static extern void NdefRecordCollection_Add(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr NfcData_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_NfcData(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_XmlSerializable(HandleRef arg0);
  [DllImport(Lib)] public static extern string XmlSerializable_serialize(HandleRef arg0);
  [DllImport(Lib)] public static extern void XmlSerializable_unSerialize(HandleRef arg0, string arg1, string arg2);
  [DllImport(Lib)] public static extern string XmlSerializable_getDefaultXmlNodeName(HandleRef arg0);
  [DllImport(Lib)] public static extern void XmlSerializable_serializeToFile(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern void XmlSerializable_unSerializeFromFile(HandleRef arg0, string arg1);

}

}
