/*
 * Access information for MIFARE Ultralight cards, kept in a native object. It exposes key
 * generation, card type, XML serialization through raw node pointers, an equality check and a
 * single lockPage flag. Values live only on the native side, so every property read or write
 * crosses into native code and may throw a pending native error.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class MifareUltralightAccessInfo : AccessInfo {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base AccessInfo wrapper always owns the upcast pointer, and cMemoryOwn governs only
  /// delete_MifareUltralightAccessInfo.
  /// </summary>
  internal MifareUltralightAccessInfo(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightAccessInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightAccessInfo() {
    Dispose();
  }
  
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareUltralightAccessInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareUltralightAccessInfo() : this(liblogicalaccess_cardPINVOKE.new_MifareUltralightAccessInfo(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The call returns nothing and fills the native object in place.
  /// </summary>
  public override void generateInfos() {
    liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_generateInfos(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is an untyped native pointer passed as is; the caller must supply a node native
  /// code can use.
  /// </summary>
  public void serialize(global::System.IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads the state back into the native object from the given raw node pointer; no type check is
  /// done here.
  /// </summary>
  public void unSerialize(global::System.IntPtr node) {
    liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_unSerialize(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool IsEqual(AccessInfo ai) {
    // ai crosses as its native pointer, and the comparison itself runs in native code.
    bool ret = liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_IsEqual(swigCPtr, AccessInfo.getCPtr(ai));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each get and set goes straight to the native field; no value is cached in the wrapper.
  /// </summary>
  public bool lockPage {
    set {
      liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_lockPage_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = liblogicalaccess_cardPINVOKE.MifareUltralightAccessInfo_lockPage_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

} // MifareUltralightAccessInfo

} // namespace LibLogicalAccess.Card
