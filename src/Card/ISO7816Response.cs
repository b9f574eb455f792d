/*
 * Wraps a native card response to an APDU and exposes its data and its two status bytes. The
 * wrapper deletes the native response on Dispose only if it owns it. Each getter rethrows any
 * exception that its native call left pending.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The answer of a card to an ISO 7816 APDU: its data and its status word (SW1, SW2).
/// </summary>
public class ISO7816Response : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// This type has no base wrapper to release, so Dispose ends after suppressing finalization,
  /// unlike the derived wrappers, which go on to base Dispose.
  /// </summary>
  private bool swigCMemOwnBase;

  internal ISO7816Response(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISO7816Response obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO7816Response() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_ISO7816Response(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The answer's data, without the status word.
  /// </summary>
  public ByteVector getData() {
    // The new ByteVector takes ownership of the native vector pointer returned by the call and
    // deletes it when that ByteVector is disposed.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Response_getData(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte getSW1() {
    byte ret = liblogicalaccess_cardPINVOKE.ISO7816Response_getSW1(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte getSW2() {
    byte ret = liblogicalaccess_cardPINVOKE.ISO7816Response_getSW2(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
