/*
 * Wraps a native chip object so .NET code can reach its location nodes, application location, card
 * services and command set. Each instance holds a handle to its native object and a flag saying
 * whether it must delete that object, while the base class gets its own upcast handle. Every call
 * passes the handle to a native entry point and then rethrows any exception the native side left
 * pending, so errors surface right after the call that caused them.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DESFireEV1Chip : DESFireChip {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object; Dispose clears it before deleting,
  /// so the delete runs at most once.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class gets the pointer converted to its own type and is told it owns that handle,
  /// while this class keeps the caller's ownership choice apart.
  /// </summary>
  internal DESFireEV1Chip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireEV1Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireEV1Chip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireEV1Chip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zero handle means this part was already released, so a repeat call goes straight on to
      // the base class.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireEV1Chip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public DESFireEV1Chip() : this(liblogicalaccess_cardPINVOKE.new_DESFireEV1Chip__SWIG_0(), true) {
    // When the native constructor failed, the throw comes after the wrapper exists, and its
    // finalizer still runs Dispose.
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public DESFireEV1Chip(string ct) : this(liblogicalaccess_cardPINVOKE.new_DESFireEV1Chip__SWIG_1(ct), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override LocationNode getRootLocationNode() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1Chip_getRootLocationNode(swigCPtr);
    // A zero pointer yields null; otherwise the new wrapper takes ownership of the returned
    // object.
    LocationNode ret = (cPtr == IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DESFireLocation getApplicationLocation() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1Chip_getApplicationLocation(swigCPtr);
    DESFireLocation ret = (cPtr == IntPtr.Zero) ? null : new DESFireLocation(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1Chip_getService(swigCPtr, (int)serviceType);
    // Unlike the getters that wrap directly, this passes the pointer to the core module's factory
    // with ownership false.
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Location createLocation() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1Chip_createLocation(swigCPtr);
    // Same pattern as getService, but through the data module's factory, again without ownership.
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DESFireEV1Commands getDESFireEV1Commands() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1Chip_getDESFireEV1Commands(swigCPtr);
    DESFireEV1Commands ret = (cPtr == IntPtr.Zero) ? null : new DESFireEV1Commands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
