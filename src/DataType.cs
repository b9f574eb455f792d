/*
 * Wraps a native number encoding. convert passes a ulong value and a bit length to the native
 * encoder and wraps the resulting bits as a new owned BitsetStream, while revert passes a stream
 * and a bit length and returns the native ulong. After each native call, an error recorded there
 * is rethrown here. getType casts the native int to EncodingType.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the number encodings (binary, BCD nibble, BCD byte): converts a value to the bits of a
/// field of dataLengthBits bits and back.
/// </summary>
public class DataType : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataType(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataType() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native object only if this wrapper owns it, then zeroes the handle so repeated
  /// calls, from code or from the finalizer, do nothing native.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_dataPINVOKE.delete_DataType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual string getName() {
    string ret = liblogicalaccess_dataPINVOKE.DataType_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual EncodingType getType() {
    EncodingType ret = (EncodingType)liblogicalaccess_dataPINVOKE.DataType_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value crosses as a 64-bit unsigned integer; the returned stream is owned and freed when
  /// disposed.
  /// </summary>
  public virtual BitsetStream convert(ulong data, uint dataLengthBits) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.DataType_convert(swigCPtr, data, dataLengthBits), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ulong revert(BitsetStream data, uint dataLengthBits) {
    ulong ret = liblogicalaccess_dataPINVOKE.DataType_revert(swigCPtr, BitsetStream.getCPtr(data), dataLengthBits);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
