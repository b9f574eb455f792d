/*
 * Wraps a native location on an Ultralight card, addressed by page and byte_. It supports XML
 * serialization and equality against another location. The page and byte_ properties read and
 * write the native fields on every access, so no value is cached in managed code. As in the other
 * wrappers, every call rethrows any pending native exception, and Dispose releases this handle
 * before the base's.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;
/// <summary>
///  Mifare UL block location.
/// </summary>
public class MifareUltralightLocation : Location {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The Location base receives the upcast pointer with ownership true, and cMemoryOwn covers only
  /// this class's delete.
  /// </summary>
  internal MifareUltralightLocation(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareUltralightLocation_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightLocation obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightLocation() {
    Dispose();
  }

  /// <summary>
  /// Locking makes an explicit Dispose and a finalizer Dispose take turns. Zeroing the handle makes
  /// the delete happen at most once.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareUltralightLocation(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a new native location and takes ownership of it.
  /// </summary>
  public MifareUltralightLocation() : this(liblogicalaccess_cardPINVOKE.new_MifareUltralightLocation(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes a raw pointer to a native parent node, which the managed side does not check.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.MifareUltralightLocation_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The node is a raw native pointer handed over unchecked, and reading it is done entirely in
  /// native code.
  /// </summary>
  public void unSerialize(IntPtr node) {
    liblogicalaccess_cardPINVOKE.MifareUltralightLocation_unSerialize(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightLocation_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightLocation_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The argument is converted to its Location handle, with null sent as a zero pointer. Equality
  /// is decided natively.
  /// </summary>
  public override bool IsEqual(Location location) {
    bool ret = liblogicalaccess_cardPINVOKE.MifareUltralightLocation_IsEqual(swigCPtr, Location.getCPtr(location));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each set writes straight to the native field and then checks for a pending exception. There is
  /// no managed range validation.
  /// </summary>
  public int page {
    set {
      liblogicalaccess_cardPINVOKE.MifareUltralightLocation_page_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = liblogicalaccess_cardPINVOKE.MifareUltralightLocation_page_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// byte_ behaves like page: every get and every set is its own native call, so a value changed
  /// natively is seen on the next read.
  /// </summary>
  public int byte_ {
    set {
      liblogicalaccess_cardPINVOKE.MifareUltralightLocation_byte__set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = liblogicalaccess_cardPINVOKE.MifareUltralightLocation_byte__get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
