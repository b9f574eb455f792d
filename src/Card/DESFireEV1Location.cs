/*
 * Wraps a native location object and exposes its fields as properties whose getters and setters
 * each call straight into native code. Nothing is cached on the .NET side, so every read reflects
 * the native object's current state. The object can also write itself to and read itself from
 * serialization nodes passed as raw pointers, report a node name and card type, and compare itself
 * with another location. Lifetime handling matches the other wrappers: the base holds an upcast
 * handle, and this class deletes its own pointer only while it owns it.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DESFireEV1Location : DESFireLocation {
  private HandleRef swigCPtr;
  /// <summary>
  /// Tells Dispose whether this wrapper must delete the native object; it is cleared before the
  /// delete, so a second Dispose or the finalizer does not repeat it.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base gets the pointer upcast to its own type and treats it as owned, independent of
  /// cMemoryOwn.
  /// </summary>
  internal DESFireEV1Location(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireEV1Location_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireEV1Location obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireEV1Location() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Once the handle is zero, later calls skip the native delete and only reach the base
      // Dispose.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireEV1Location(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The public constructor always owns the native object it creates.
  /// </summary>
  public DESFireEV1Location() : this(liblogicalaccess_cardPINVOKE.new_DESFireEV1Location(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void serialize(IntPtr parentNode) {
    // parentNode is passed to native code unchanged as a raw pointer; no check is made on this
    // side.
    liblogicalaccess_cardPINVOKE.DESFireEV1Location_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    // Uses the same raw-pointer passing as serialize; properties read afterwards come from the
    // native object.
    liblogicalaccess_cardPINVOKE.DESFireEV1Location_unSerialize(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireEV1Location_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireEV1Location_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool IsEqual(Location location) {
    // The argument goes through the base Location.getCPtr, so any Location subclass can be
    // compared, and null becomes a zero pointer.
    bool ret = liblogicalaccess_cardPINVOKE.DESFireEV1Location_IsEqual(swigCPtr, Location.getCPtr(location));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool useEV1 {
    set {
      // A set is checked for a pending native exception just like a get, so an assignment can
      // throw.
      liblogicalaccess_cardPINVOKE.DESFireEV1Location_useEV1_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = liblogicalaccess_cardPINVOKE.DESFireEV1Location_useEV1_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public DESFireKeyType cryptoMethod {
    set {
      liblogicalaccess_cardPINVOKE.DESFireEV1Location_cryptoMethod_set(swigCPtr, (int)value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The int from native code is cast without validation, so a value that DESFireKeyType
      // doesn't name comes back as an unnamed enum value.
      DESFireKeyType ret = (DESFireKeyType)liblogicalaccess_cardPINVOKE.DESFireEV1Location_cryptoMethod_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool useISO7816 {
    set {
      liblogicalaccess_cardPINVOKE.DESFireEV1Location_useISO7816_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = liblogicalaccess_cardPINVOKE.DESFireEV1Location_useISO7816_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The value is a ushort, so it ranges from 0 to 65535 and is stored on the native object with no
  /// conversion.
  /// </summary>
  public ushort applicationFID {
    set {
      liblogicalaccess_cardPINVOKE.DESFireEV1Location_applicationFID_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      ushort ret = liblogicalaccess_cardPINVOKE.DESFireEV1Location_applicationFID_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public ushort fileFID {
    set {
      // Like applicationFID, each access is a native round trip, with nothing cached here.
      liblogicalaccess_cardPINVOKE.DESFireEV1Location_fileFID_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      ushort ret = liblogicalaccess_cardPINVOKE.DESFireEV1Location_fileFID_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
