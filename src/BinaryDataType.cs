/*
 * Wraps a native binary encoding type as a DataType and forwards name, encoding kind and the
 * convert and revert pair to liblogicalaccess_dataPINVOKE. convert turns a ulong and a bit length
 * into a newly owned BitsetStream, and revert reads a BitsetStream and a bit length back into a
 * ulong. Any native error is rethrown after each of these calls. The native pointer is released by
 * Dispose or the finalizer when owned, and the base is disposed afterwards.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class BinaryDataType : DataType {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// This class deletes its own pointer only when cMemoryOwn is true, while the base always owns
  /// the upcast pointer.
  /// </summary>
  internal BinaryDataType(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.BinaryDataType_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BinaryDataType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BinaryDataType() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_BinaryDataType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public BinaryDataType() : this(liblogicalaccess_dataPINVOKE.new_BinaryDataType(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.BinaryDataType_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override EncodingType getType() {
    // The native result is an integer cast to EncodingType, and a value outside the enum still
    // casts without error.
    EncodingType ret = (EncodingType)liblogicalaccess_dataPINVOKE.BinaryDataType_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream convert(ulong data, uint dataLengthBits) {
    // ret is built with ownership true, so disposing the returned stream is the caller's job.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.BinaryDataType_convert(swigCPtr, data, dataLengthBits), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ulong revert(BitsetStream data, uint dataLengthBits) {
    ulong ret = liblogicalaccess_dataPINVOKE.BinaryDataType_revert(swigCPtr, BitsetStream.getCPtr(data), dataLengthBits);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
