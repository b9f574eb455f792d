/*
 * Wraps a native access-information object for the Ultralight C chip so managed code can serialize
 * it, compare it and read or replace its triple-DES key. Each member forwards to a native entry
 * point through the stored handle and then rethrows any exception the native side left pending, so
 * a native failure surfaces as a managed exception right after the call. This class and its base
 * each hold their own native handle, and Dispose releases this class's handle first and then calls
 * base.Dispose.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class MifareUltralightCAccessInfo : MifareUltralightAccessInfo {
  /// <summary>
  /// Native handle for this derived view. HandleRef keeps this wrapper reachable while a native
  /// call that uses it is running, and a zero handle marks it as released.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object. Dispose clears it before deleting,
  /// so a second Dispose cannot delete twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base gets the pointer returned by the upcast call and is always told it owns it, while
  /// cMemoryOwn governs only this class's own delete.
  /// </summary>
  internal MifareUltralightCAccessInfo(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCAccessInfo obj) {
    // A null wrapper maps to a zero handle, so passing null hands the native call a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCAccessInfo() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serializes an explicit Dispose with the finalizer's. Clearing the handle makes any
    // later call skip the delete while still reaching base.Dispose.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareUltralightCAccessInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override string serialize() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_serialize__SWIG_0_0(swigCPtr);
    // Native code cannot throw across the call boundary, so an error it records is fetched and
    // rethrown here. In that case the returned string is discarded.
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void unSerialize(string xmlstring, string rootNode) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_unSerialize__SWIG_0_0(swigCPtr, xmlstring, rootNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareUltralightCAccessInfo() : this(liblogicalaccess_cardPINVOKE.new_MifareUltralightCAccessInfo(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void generateInfos() {
    liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_generateInfos(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload writes into a native parent node given as a raw pointer, unlike serialize(),
  /// which returns a string.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_serialize__SWIG_1(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_unSerialize__SWIG_1(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool IsEqual(AccessInfo ai) {
    bool ret = liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_IsEqual(swigCPtr, AccessInfo.getCPtr(ai));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TripleDESKey key {
    set {
      // A null key is sent as a zero handle.
      liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_key_set(swigCPtr, TripleDESKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightCAccessInfo_key_get(swigCPtr);
      // Each get builds a new owning wrapper around the returned pointer, so every key read this
      // way should be disposed. A zero pointer yields null.
      TripleDESKey ret = (cPtr == IntPtr.Zero) ? null : new TripleDESKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
