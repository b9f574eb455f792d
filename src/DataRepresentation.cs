/*
 * Wraps a native data representation that rewrites the bits of a value field. convertNumeric and
 * convertBinary map a BitsetStream to a new one, revertNumeric and revertBinary map one back, and
 * convertLength maps a bit count. Each method passes this object's handle to the native side,
 * rethrows any native error recorded during the call, and wraps a returned stream as a new owned
 * BitsetStream. Dispose deletes the native object only when this wrapper owns it.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the bit orders (big endian, little endian, none) that a value field applies to its
/// encoded bits.
/// </summary>
public class DataRepresentation : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected, so derived wrappers can see or change whether this wrapper deletes the native
  /// object.
  /// </summary>
  protected bool swigCMemOwn;

  internal DataRepresentation(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataRepresentation obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataRepresentation() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_dataPINVOKE.delete_DataRepresentation(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called even when the handle was already zero, so the finalizer never runs after an
      // explicit Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public virtual string getName() {
    string ret = liblogicalaccess_dataPINVOKE.DataRepresentation_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual EncodingType getType() {
    // The native side returns an int, and the cast to EncodingType is unchecked, so a value with
    // no named member comes through as is.
    EncodingType ret = (EncodingType)liblogicalaccess_dataPINVOKE.DataRepresentation_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BitsetStream convertNumeric(BitsetStream data) {
    // The result owns its native stream; the input is passed as a handle, and a null input becomes
    // a zero handle.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.DataRepresentation_convertNumeric(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BitsetStream convertBinary(BitsetStream data) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.DataRepresentation_convertBinary(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint convertLength(uint lengthBits) {
    uint ret = liblogicalaccess_dataPINVOKE.DataRepresentation_convertLength(swigCPtr, lengthBits);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BitsetStream revertNumeric(BitsetStream data) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.DataRepresentation_revertNumeric(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BitsetStream revertBinary(BitsetStream data) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.DataRepresentation_revertBinary(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
