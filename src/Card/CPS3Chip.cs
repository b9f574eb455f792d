/*
 * Wraps a native CPS3 chip object behind a handle and forwards every call to
 * liblogicalaccess_cardPINVOKE. Each method passes swigCPtr to a native function. It then checks
 * SWIGPendingException and rethrows any exception the native side recorded, so a failed native
 * call never returns a value. Pointers that come back become managed wrappers. getRootLocationNode
 * and getCPS3Commands build owning wrappers, or return null for a zero pointer. getService and
 * createLocation hand the pointer to factory methods of other modules with ownership false.
 * Dispose frees the derived handle first and then the base handle.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class CPS3Chip : ISO7816Chip {
  /// <summary>
  /// Handle to the native object as this type; it is kept apart from the base class's upcast handle
  /// and zeroed by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object behind swigCPtr; it is cleared before
  /// the delete so a repeated Dispose skips it.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives the upcast pointer with ownership true, whatever cMemoryOwn says;
  /// cMemoryOwn governs only the derived handle.
  /// </summary>
  internal CPS3Chip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.CPS3Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CPS3Chip obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of a
    // NullReferenceException being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CPS3Chip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zero handle means this level is already released, so only the finalizer suppression and
      // base.Dispose run again.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_CPS3Chip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Both public constructors create and own the native chip, and the pending check turns a native
  /// constructor failure into a managed exception.
  /// </summary>
  public CPS3Chip(string ct) : this(liblogicalaccess_cardPINVOKE.new_CPS3Chip__SWIG_0(ct), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public CPS3Chip() : this(liblogicalaccess_cardPINVOKE.new_CPS3Chip__SWIG_1(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.CPS3Chip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.CPS3Chip_getRootLocationNode(swigCPtr);
    // A zero pointer yields null; otherwise each call returns a fresh owning wrapper, so two calls
    // give two distinct managed objects.
    LocationNode ret = (cPtr == IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.CPS3Chip_getService(swigCPtr, (int)serviceType);
    // Ownership false is passed to the core factory, unlike the owning wrappers built in
    // getRootLocationNode and getCPS3Commands.
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Location createLocation() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.CPS3Chip_createLocation(swigCPtr);
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CPS3Commands getCPS3Commands() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.CPS3Chip_getCPS3Commands(swigCPtr);
    CPS3Commands ret = (cPtr == IntPtr.Zero) ? null : new CPS3Commands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
