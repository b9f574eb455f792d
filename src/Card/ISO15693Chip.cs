/*
 * Wraps the native ISO 15693 chip object on top of Chip, and is itself the base for the ICode1,
 * ICode2 and Infineon MYD wrappers. Each method forwards to a liblogicalaccess_cardPINVOKE entry
 * point with the pointer this level holds, then rethrows any pending native exception before
 * returning. Services and locations become managed objects through factory calls in the core and
 * data interop classes. The commands object and the root node are wrapped directly, and each
 * becomes null when the native side returns a zero pointer.
 */
using System;
using System.Runtime.InteropServices;
using LibLogicalAccess;

namespace LibLogicalAccess.Card {

public class ISO15693Chip : Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ISO15693Chip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.ISO15693Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// new hides Chip.getCPtr, so callers that have an ISO15693Chip get this level's pointer; a null
  /// object maps to a zero handle.
  /// </summary>
  internal new static HandleRef getCPtr(ISO15693Chip obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO15693Chip() {
    Dispose();
  }

  /// <summary>
  /// Releases this level's native object only when owned, then lets Chip.Dispose release the upcast
  /// pointer it was given.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_ISO15693Chip(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Passes the ct string to the native constructor; the parameterless overload below uses a
  /// different native entry point, and both give the wrapper ownership.
  /// </summary>
  public ISO15693Chip(string ct) : this(liblogicalaccess_cardPINVOKE.new_ISO15693Chip__SWIG_0(ct), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public ISO15693Chip() : this(liblogicalaccess_cardPINVOKE.new_ISO15693Chip__SWIG_1(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.ISO15693Chip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.ISO15693Chip_getRootLocationNode(swigCPtr);
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
    // The enum is cast to its int value for the native call. The factory gets false as its second
    // argument, unlike the wrappers this class builds with new and ownership true.
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(liblogicalaccess_cardPINVOKE.ISO15693Chip_getService(swigCPtr, (int)serviceType), false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Location createLocation() {
    // Like getService, the location comes from a factory with false as its second argument rather
    // than from a direct constructor call.
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(liblogicalaccess_cardPINVOKE.ISO15693Chip_createLocation(swigCPtr), false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ISO15693Commands getISO15693Commands() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.ISO15693Chip_getISO15693Commands(swigCPtr);
    // A zero pointer means the native side returned no commands object, and the caller receives
    // null.
    ISO15693Commands ret = (cPtr == global::System.IntPtr.Zero) ? null : new ISO15693Commands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
