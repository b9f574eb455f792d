/*
 * Wraps a native WiegandFormat object under StaticFormat. It adds instance parity getters and
 * parity-free linear data access, which Wiegand37Format and Wiegand37WithFacilityFormat override.
 * Only an internal constructor taking a native pointer is declared. Each method forwards the
 * handle to liblogicalaccess_dataPINVOKE and rethrows any pending native exception afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

public class WiegandFormat : StaticFormat {
  /// <summary>
  /// This level's handle, built from the upcast pointer that subclasses pass in.
  /// </summary>
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// When reached from Wiegand37Format, cMemoryOwn is true, so this level's Dispose also calls
  /// delete_WiegandFormat on its handle.
  /// </summary>
  internal WiegandFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.WiegandFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(WiegandFormat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~WiegandFormat() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zero handle skips the delete, so repeated Dispose calls are harmless at this level.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_WiegandFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public byte getLeftParity() {
    // Instance method that reads from this object's native data, unlike the static parity methods
    // of other formats, which take a stream.
    byte ret = liblogicalaccess_dataPINVOKE.WiegandFormat_getLeftParity(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte getRightParity() {
    byte ret = liblogicalaccess_dataPINVOKE.WiegandFormat_getRightParity(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.WiegandFormat_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BitsetStream getLinearDataWithoutParity() {
    // Virtual and overridden by Wiegand37Format and Wiegand37WithFacilityFormat, so the native
    // function called depends on the object's runtime type.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.WiegandFormat_getLinearDataWithoutParity(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.WiegandFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Virtual, with the same overrides as getLinearDataWithoutParity, and the vector goes to native
  /// code by its handle.
  /// </summary>
  public virtual void setLinearDataWithoutParity(ByteVector data) {
    liblogicalaccess_dataPINVOKE.WiegandFormat_setLinearDataWithoutParity(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
