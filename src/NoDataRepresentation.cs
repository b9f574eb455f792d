/*
 * Supplies the DataRepresentation overrides for one representation type, with every conversion
 * carried out by native code. convertNumeric and convertBinary map a BitsetStream one way,
 * revertNumeric and revertBinary map it the other way, and convertLength maps a bit count. Each
 * method passes the native handles of itself and its argument to liblogicalaccess_dataPINVOKE,
 * wraps the result and rethrows any exception left pending.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

  public class NoDataRepresentation : DataRepresentation {
    private HandleRef swigCPtr;
    private bool swigCMemOwnDerived;

    /// <summary>
    /// The DataRepresentation base always gets ownership true for the upcast pointer; cMemoryOwn
    /// governs only this class's handle.
    /// </summary>
    internal NoDataRepresentation(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.NoDataRepresentation_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(NoDataRepresentation obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~NoDataRepresentation() {
      Dispose();
    }

    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnDerived) {
            swigCMemOwnDerived = false;
            liblogicalaccess_dataPINVOKE.delete_NoDataRepresentation(swigCPtr);
          }
          // Clearing the handle makes repeated Dispose calls, including the finalizer's, skip the
          // delete.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    /// <summary>
    /// The new native object is owned by this wrapper.
    /// </summary>
    public NoDataRepresentation() : this(liblogicalaccess_dataPINVOKE.new_NoDataRepresentation(), true) {
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public override string getName() {
      string ret = liblogicalaccess_dataPINVOKE.NoDataRepresentation_getName(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override EncodingType getType() {
      // The native int is cast to EncodingType with no range check.
      EncodingType ret = (EncodingType)liblogicalaccess_dataPINVOKE.NoDataRepresentation_getType(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override BitsetStream convertNumeric(BitsetStream data) {
      // Each converted stream wraps a native result with ownership true, so the returned
      // BitsetStream frees it on Dispose; the input stream goes over as its handle.
      BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.NoDataRepresentation_convertNumeric(swigCPtr, BitsetStream.getCPtr(data)), true);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override BitsetStream convertBinary(BitsetStream data) {
      BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.NoDataRepresentation_convertBinary(swigCPtr, BitsetStream.getCPtr(data)), true);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The bit count is a uint both ways, so neither the input nor the result can be negative; the
    /// value comes straight from native code.
    /// </summary>
    public override uint convertLength(uint lengthBits) {
      uint ret = liblogicalaccess_dataPINVOKE.NoDataRepresentation_convertLength(swigCPtr, lengthBits);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override BitsetStream revertNumeric(BitsetStream data) {
      // Like the convert methods, each revert returns a newly owned BitsetStream wrapper.
      BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.NoDataRepresentation_revertNumeric(swigCPtr, BitsetStream.getCPtr(data)), true);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override BitsetStream revertBinary(BitsetStream data) {
      BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.NoDataRepresentation_revertBinary(swigCPtr, BitsetStream.getCPtr(data)), true);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
