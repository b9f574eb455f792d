/*
 * Wraps a native location that addresses card data by a 16-bit code and a 16-bit block. Both
 * fields read and write straight through to the native object. It also forwards serialization to
 * and from raw node pointers, reports its node name and card type, and compares itself with
 * another Location natively. Construction passes an upcast pointer to the base Location wrapper.
 * Dispose releases this level and then calls the base. Every call rethrows any exception the
 * native side left pending.
 */
namespace LibLogicalAccess.Card
{

using System;
using System.Runtime.InteropServices;

public class FeliCaLocation : Location {
  private HandleRef swigCPtr;
  /// <summary>
  /// Derived-level ownership, separate from the true flag the base is given for the upcast pointer.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal FeliCaLocation(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.FeliCaLocation_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FeliCaLocation obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FeliCaLocation() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_FeliCaLocation(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public FeliCaLocation() : this(liblogicalaccess_cardPINVOKE.new_FeliCaLocation(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The node is a raw pointer passed through untouched. This wrapper neither checks it nor manages
  /// its lifetime, so it must stay valid for the whole call.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.FeliCaLocation_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same raw-pointer contract as serialize. What the node must contain is decided entirely by the
  /// native side.
  /// </summary>
  public void unSerialize(IntPtr node) {
    liblogicalaccess_cardPINVOKE.FeliCaLocation_unSerialize(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.FeliCaLocation_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.FeliCaLocation_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool IsEqual(Location location) {
    // The other location crosses as its base Location handle, so any Location subclass can be
    // passed. A null becomes a zero handle.
    bool ret = liblogicalaccess_cardPINVOKE.FeliCaLocation_IsEqual(swigCPtr, Location.getCPtr(location));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ushort code {
    set {
      // Writes go straight to the native field with no managed copy. A later get, or native code
      // reading the same object, sees the new value immediately.
      liblogicalaccess_cardPINVOKE.FeliCaLocation_code_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      ushort ret = liblogicalaccess_cardPINVOKE.FeliCaLocation_code_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public ushort block {
    set {
      // Same write-through behaviour as code. The two fields are independent, so setting one
      // leaves the other unchanged.
      liblogicalaccess_cardPINVOKE.FeliCaLocation_block_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      ushort ret = liblogicalaccess_cardPINVOKE.FeliCaLocation_block_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

}

}
