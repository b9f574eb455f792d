/*
 * Wraps a native little-endian data representation object so managed code can call it through the
 * P/Invoke layer. Each conversion and query method forwards the held native pointer to a matching
 * native function, then rethrows any exception the native side left pending. Native memory is
 * freed by Dispose, or by the finalizer, only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

public class LittleEndianDataRepresentation : DataRepresentation {
  /// <summary>
  /// Native pointer for this object; becomes a zero handle after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; cleared before deletion so a second
  /// Dispose cannot delete twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class receives the upcast pointer, while this class keeps the raw pointer and its own
  /// ownership flag.
  /// </summary>
  internal LittleEndianDataRepresentation(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.LittleEndianDataRepresentation_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LittleEndianDataRepresentation obj) {
    // A null wrapper maps to a zero handle so native calls can receive "no object".
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LittleEndianDataRepresentation() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Skips all native cleanup once the handle has been zeroed, making repeated Dispose calls
      // harmless.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_LittleEndianDataRepresentation(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs after this level's cleanup, so the base releases its own reference last.
      base.Dispose();
    }
  }

  public LittleEndianDataRepresentation() : this(liblogicalaccess_dataPINVOKE.new_LittleEndianDataRepresentation(), true) {
  // The native constructor may record an error instead of throwing; this surfaces it as a managed
  // exception.
  if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
}

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.LittleEndianDataRepresentation_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override EncodingType getType() {
    EncodingType ret = (EncodingType)liblogicalaccess_dataPINVOKE.LittleEndianDataRepresentation_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream convertNumeric(BitsetStream data) {
    // The returned wrapper owns the new native stream, so disposing it frees that result.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.LittleEndianDataRepresentation_convertNumeric(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream convertBinary(BitsetStream data) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.LittleEndianDataRepresentation_convertBinary(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes and returns a bit count; the conversion rule lives in native code.
  /// </summary>
  public override uint convertLength(uint lengthBits) {
    uint ret = liblogicalaccess_dataPINVOKE.LittleEndianDataRepresentation_convertLength(swigCPtr, lengthBits);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream revertNumeric(BitsetStream data) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.LittleEndianDataRepresentation_revertNumeric(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream revertBinary(BitsetStream data) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.LittleEndianDataRepresentation_revertBinary(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
