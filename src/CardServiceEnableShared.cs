/*
 * Base wrapper for card services that hands back a CardService wrapper built from the pointer
 * returned by the native shared_from_this call.
 */
using System;

namespace LibLogicalAccess {

public class CardServiceEnableShared : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Set only from the constructor argument; CardService passes true here for its upcast handle.
  /// </summary>
  private bool swigCMemOwnBase;

  internal CardServiceEnableShared(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(CardServiceEnableShared obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~CardServiceEnableShared() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_CardServiceEnableShared(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public CardService shared_from_this() {
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.CardServiceEnableShared_shared_from_this(swigCPtr);
    // createCardService receives false as its ownership argument; the result is built before the
    // pending check, so it is dropped if native code reported an error.
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
