/*
 * Wraps a native binary data field in a managed object that holds a native pointer and forwards
 * each call to liblogicalaccess_dataPINVOKE. Construction gets a native object, upcasts its
 * pointer for the ValueDataField base, and keeps the original pointer for its own calls. After its
 * native call, each public member other than Dispose checks the pending-exception slot and
 * rethrows what the native side recorded. Dispose, or the finalizer if Dispose is never called,
 * releases an owned native object at most once and then disposes the base.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class BinaryDataField : ValueDataField {
  /// <summary>
  /// Held as a HandleRef with this object as wrapper, so the wrapper stays reachable until a native
  /// call that receives the handle returns.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; it is cleared before the delete call so
  /// the deletion happens at most once.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives true for ownership of the upcast pointer, while this class records
  /// the caller's cMemoryOwn for its own pointer.
  /// </summary>
  internal BinaryDataField(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.BinaryDataField_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BinaryDataField obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer instead of this
    // line throwing a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BinaryDataField() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zero handle means Dispose already ran, so a second call skips deletion and only repeats
      // SuppressFinalize and the base call.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_BinaryDataField(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public BinaryDataField() : this(liblogicalaccess_dataPINVOKE.new_BinaryDataField(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DataFieldType getDFType() {
    DataFieldType ret = (DataFieldType)liblogicalaccess_dataPINVOKE.BinaryDataField_getDFType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setValue(ByteVector value) {
    liblogicalaccess_dataPINVOKE.BinaryDataField_setValue(swigCPtr, ByteVector.getCPtr(value));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public ByteVector getValue() {
    // The ByteVector is built with ownership true, so the caller owns the returned native object
    // and should dispose it.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.BinaryDataField_getValue(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setPaddingChar(byte padding) {
    liblogicalaccess_dataPINVOKE.BinaryDataField_setPaddingChar(swigCPtr, padding);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getPaddingChar() {
    byte ret = liblogicalaccess_dataPINVOKE.BinaryDataField_getPaddingChar(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream getLinearData(BitsetStream arg0) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.BinaryDataField_getLinearData(swigCPtr, BitsetStream.getCPtr(arg0)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.BinaryDataField_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool checkSkeleton(DataField field) {
    bool ret = liblogicalaccess_dataPINVOKE.BinaryDataField_checkSkeleton(swigCPtr, DataField.getCPtr(field));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native pointer passed through unchecked, and no managed wrapper guards its
  /// lifetime.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.BinaryDataField_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.BinaryDataField_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.BinaryDataField_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
