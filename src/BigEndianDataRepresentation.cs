namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Big-endian byte ordering. Numeric and binary data have separate convert and revert calls, each
/// returning a new owned stream.
/// </summary>
public class BigEndianDataRepresentation : DataRepresentation {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal BigEndianDataRepresentation(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.BigEndianDataRepresentation_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BigEndianDataRepresentation obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BigEndianDataRepresentation() {
    Dispose();
  }

  /// <summary>
  /// The lock and pointer reset make this run at most one native delete, whether called directly or
  /// from the finalizer.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_BigEndianDataRepresentation(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public BigEndianDataRepresentation() : this(liblogicalaccess_dataPINVOKE.new_BigEndianDataRepresentation(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.BigEndianDataRepresentation_getName(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override EncodingType getType() {
    EncodingType ret = (EncodingType)liblogicalaccess_dataPINVOKE.BigEndianDataRepresentation_getType(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream convertNumeric(BitsetStream data) {
    // The input is passed by handle and is not taken over. The result is a separate stream owned
    // by the returned wrapper.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.BigEndianDataRepresentation_convertNumeric(swigCPtr, BitsetStream.getCPtr(data)), true); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream convertBinary(BitsetStream data) {
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.BigEndianDataRepresentation_convertBinary(swigCPtr, BitsetStream.getCPtr(data)), true); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override uint convertLength(uint lengthBits) {
    // Both the argument and the result are bit counts held in uint. The mapping is computed
    // natively.
    uint ret = liblogicalaccess_dataPINVOKE.BigEndianDataRepresentation_convertLength(swigCPtr, lengthBits); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream revertNumeric(BitsetStream data) {
    // Counterpart of convertNumeric. It returns a new owned stream and leaves the input wrapper as
    // it was.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.BigEndianDataRepresentation_revertNumeric(swigCPtr, BitsetStream.getCPtr(data)), true); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream revertBinary(BitsetStream data) {
    // Counterpart of convertBinary. A null input is passed to native code as a zero pointer.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.BigEndianDataRepresentation_revertBinary(swigCPtr, BitsetStream.getCPtr(data)), true); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
