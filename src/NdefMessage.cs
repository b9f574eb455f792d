/*
 * Wraps a native NDEF message. Records are added through typed helpers or as NdefRecord objects,
 * removed by index, and counted or listed. The whole message is turned into bytes with encode, or
 * moved to and from a TLV byte form. Each call passes the native handle and then throws any error
 * the native side left pending. Dispose releases this wrapper's handle first and then the NfcData
 * base handle created from the upcast pointer in the constructor.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class NdefMessage : NfcData {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always gets ownership of the upcast pointer, while the derived flag follows
  /// cMemoryOwn.
  /// </summary>
  internal NdefMessage(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.NdefMessage_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(NdefMessage obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~NdefMessage() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serializes Dispose against the finalizer, so the ownership flag is tested and
    // cleared by one caller at a time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_NdefMessage(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public NdefMessage() : this(liblogicalaccess_corePINVOKE.new_NdefMessage__SWIG_0(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// If native code fails while building the message from these bytes, the failure is thrown right
  /// after construction.
  /// </summary>
  public NdefMessage(ByteVector data) : this(liblogicalaccess_corePINVOKE.new_NdefMessage__SWIG_1(ByteVector.getCPtr(data)), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public ByteVector encode() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.NdefMessage_encode(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void addRecord(NdefRecord record) {
    // Only the record's native handle is passed; a null record becomes a zero handle before
    // reaching native code.
    liblogicalaccess_corePINVOKE.NdefMessage_addRecord(swigCPtr, NdefRecord.getCPtr(record));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// i indexes the native record list, and any failure for that index is reported by the native
  /// side through the check below.
  /// </summary>
  public void removeRecord(uint i) {
    liblogicalaccess_corePINVOKE.NdefMessage_removeRecord(swigCPtr, i);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The UTF value travels as its int value. The two-argument overload below leaves the encoding to
  /// native code.
  /// </summary>
  public void addTextRecord(string text, string language, UTF utf) {
    liblogicalaccess_corePINVOKE.NdefMessage_addTextRecord__SWIG_0(swigCPtr, text, language, (int)utf);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void addTextRecord(string text, string language) {
    liblogicalaccess_corePINVOKE.NdefMessage_addTextRecord__SWIG_1(swigCPtr, text, language);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void addEmptyRecord() {
    liblogicalaccess_corePINVOKE.NdefMessage_addEmptyRecord(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// uritype is sent as its int value, so the enum order must match what the native side expects.
  /// </summary>
  public void addUriRecord(string uri, UriType uritype) {
    liblogicalaccess_corePINVOKE.NdefMessage_addUriRecord(swigCPtr, uri, (int)uritype);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void addMimeMediaRecord(string mimeType, ByteVector payload) {
    liblogicalaccess_corePINVOKE.NdefMessage_addMimeMediaRecord(swigCPtr, mimeType, ByteVector.getCPtr(payload));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Asks native code on every call, so the count reflects records added or removed since the
  /// previous call.
  /// </summary>
  public uint getRecordCount() {
    uint ret = liblogicalaccess_corePINVOKE.NdefMessage_getRecordCount(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public NdefRecordCollection getRecords() {
    // The collection wrapper is created with ownership false, so it does not free the native list.
    // Keep this message alive and undisposed while using it.
    NdefRecordCollection ret = new NdefRecordCollection(liblogicalaccess_corePINVOKE.NdefMessage_getRecords(swigCPtr), false);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_corePINVOKE.NdefMessage_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_corePINVOKE.NdefMessage_unSerialize(swigCPtr, node);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_corePINVOKE.NdefMessage_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static NdefMessage TLVToNdefMessage(ByteVector tlv) {
    // A zero pointer becomes null, so callers must check for null before use.
    IntPtr cPtr = liblogicalaccess_corePINVOKE.NdefMessage_TLVToNdefMessage(ByteVector.getCPtr(tlv));
    NdefMessage ret = (cPtr == IntPtr.Zero) ? null : new NdefMessage(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector NdefMessageToTLV(NdefMessage record) {
    // A null record is passed as a zero handle. The returned ByteVector owns its buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.NdefMessage_NdefMessageToTLV(NdefMessage.getCPtr(record)), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
