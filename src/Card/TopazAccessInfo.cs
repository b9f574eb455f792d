/*
 * Wraps native Topaz access settings as an AccessInfo: a lockPage flag, info generation, card type
 * and node name queries, equality, and serialisation to and from native node pointers. Each call
 * passes swigCPtr to liblogicalaccess_cardPINVOKE and rethrows any pending native exception
 * afterwards. The base AccessInfo holds an owned upcast pointer while this class holds the
 * original pointer. Dispose releases the original pointer before calling base.Dispose.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class TopazAccessInfo : AccessInfo {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Ownership of the base pointer is always true; cMemoryOwn only decides whether
  /// delete_TopazAccessInfo runs on Dispose.
  /// </summary>
  internal TopazAccessInfo(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.TopazAccessInfo_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TopazAccessInfo obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TopazAccessInfo() {
    Dispose();
  }

  public override void Dispose()
 {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_TopazAccessInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public bool lockPage {
    set {
      liblogicalaccess_cardPINVOKE.TopazAccessInfo_lockPage_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = liblogicalaccess_cardPINVOKE.TopazAccessInfo_lockPage_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public TopazAccessInfo() : this(liblogicalaccess_cardPINVOKE.new_TopazAccessInfo(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void generateInfos() {
    liblogicalaccess_cardPINVOKE.TopazAccessInfo_generateInfos(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.TopazAccessInfo_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native pointer passed through unchanged. The managed side neither checks
  /// it nor keeps it, so it must stay valid for the whole call.
  /// </summary>
  public void serialize(global::System.IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.TopazAccessInfo_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads settings from a raw native node back into this object. Any failure surfaces as the
  /// pending exception rethrown below.
  /// </summary>
  public void unSerialize(global::System.IntPtr node) {
    liblogicalaccess_cardPINVOKE.TopazAccessInfo_unSerialize(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.TopazAccessInfo_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool IsEqual(AccessInfo ai) {
    // ai is passed as its base AccessInfo handle, so a null argument becomes a zero pointer, and
    // the comparison itself runs in native code.
    bool ret = liblogicalaccess_cardPINVOKE.TopazAccessInfo_IsEqual(swigCPtr, AccessInfo.getCPtr(ai));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
