/*
 * Holds a native crypto wrapper object and exposes its two fields, remote_key_name and last_sig,
 * through P/Invoke getters and setters. It has no managed base class, so Dispose only deletes the
 * native object when this wrapper owns it and then zeroes the handle. Every accessor checks
 * SWIGPendingException after the native call and throws whatever the native side queued. The
 * public constructor creates the native object itself. The internal one adopts an existing pointer
 * with the ownership the caller passes.
 */
namespace LibLogicalAccess.Card {

public class IKSCryptoWrapper : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal IKSCryptoWrapper(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle instead of throwing, so native calls receive a null
  /// pointer.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(IKSCryptoWrapper obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~IKSCryptoWrapper() {
    Dispose();
  }

  /// <summary>
  /// Virtual, so a subclass can extend cleanup; the lock serializes an explicit call with the
  /// finalizer's call.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_IKSCryptoWrapper(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public string remote_key_name {
    set {
      liblogicalaccess_cardPINVOKE.IKSCryptoWrapper_remote_key_name_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = liblogicalaccess_cardPINVOKE.IKSCryptoWrapper_remote_key_name_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SignatureResult last_sig {
    set {
      liblogicalaccess_cardPINVOKE.IKSCryptoWrapper_last_sig_set(swigCPtr, SignatureResult.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Each read builds a new SignatureResult created with ownership true, so two reads give two
      // distinct managed objects, each disposed separately.
      SignatureResult ret = new SignatureResult(liblogicalaccess_cardPINVOKE.IKSCryptoWrapper_last_sig_get(swigCPtr), true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public IKSCryptoWrapper() : this(liblogicalaccess_cardPINVOKE.new_IKSCryptoWrapper(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
