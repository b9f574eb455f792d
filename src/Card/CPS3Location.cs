/*
 * Wraps a native CPS3 location, a Location that CPS3StorageCardService.readData can take. Every
 * member forwards to a native function with swigCPtr and then rethrows any exception the native
 * side left pending. serialize and unSerialize work on native XML node pointers supplied by the
 * caller. IsEqual compares against any Location through its handle.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class CPS3Location : Location {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base gets its own upcast pointer with ownership true; cMemoryOwn decides only whether this
  /// level deletes the object behind swigCPtr.
  /// </summary>
  internal CPS3Location(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.CPS3Location_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CPS3Location obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CPS3Location() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Checking the handle first makes repeated Dispose calls harmless at this level, while
      // base.Dispose still runs every time.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_CPS3Location(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The only public constructor, which always creates and owns a new native location.
  /// </summary>
  public CPS3Location() : this(liblogicalaccess_cardPINVOKE.new_CPS3Location(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// parentNode is an unmanaged pointer passed through unchanged; managed code neither checks it
  /// nor owns it.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.CPS3Location_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// node is forwarded as is, and the call returns nothing.
  /// </summary>
  public void unSerialize(IntPtr node) {
    liblogicalaccess_cardPINVOKE.CPS3Location_unSerialize(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.CPS3Location_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.CPS3Location_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null location becomes a zero handle through Location.getCPtr; the comparison itself runs in
  /// native code, so it may differ from reference equality.
  /// </summary>
  public override bool IsEqual(Location location) {
    bool ret = liblogicalaccess_cardPINVOKE.CPS3Location_IsEqual(swigCPtr, Location.getCPtr(location));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
