/*
 * Extends CardService with a native challenge-response exchange: getChallenge returns bytes from
 * the native service, and getResponse sends a challenge, optionally with a slot number, and
 * returns the reply. Each result is a new owned ByteVector.
 */
using System;

namespace LibLogicalAccess {

public class ChallengeCardService : CardService {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The upcast pointer goes to CardService, whose constructor upcasts again for its own base, so
  /// each instance carries three handles.
  /// </summary>
  internal ChallengeCardService(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.ChallengeCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ChallengeCardService obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ChallengeCardService() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_ChallengeCardService(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      // Disposal runs down the chain: this handle, then CardService's, then
      // CardServiceEnableShared's.
      base.Dispose();
    }
  }

  public virtual ByteVector getChallenge() {
    // An owned wrapper; if a native error is pending it is built and then dropped, leaving its
    // native vector to the finalizer.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ChallengeCardService_getChallenge(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector getResponse(ByteVector challenge, byte slot) {
    // slot is passed as a byte; the overload without it calls a separate native function.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ChallengeCardService_getResponse__SWIG_0(swigCPtr, ByteVector.getCPtr(challenge), slot), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector getResponse(ByteVector challenge) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ChallengeCardService_getResponse__SWIG_1(swigCPtr, ByteVector.getCPtr(challenge)), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
