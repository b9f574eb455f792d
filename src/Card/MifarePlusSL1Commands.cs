/*
 * Wraps a native Mifare Plus SL1 commands object. The constructor hands the base class an upcast
 * handle while this class keeps its own handle. Dispose releases this class's native object before
 * the base's. AESAuthenticateSL1 forwards the key handle to the native call and rethrows any error
 * the native side recorded.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the Mifare Plus security level 1 commands: the Mifare Classic commands, and the AES
/// authentication of the card's SL1 card authentication key.
/// </summary>
public class MifarePlusSL1Commands : MifareCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast handle it receives, but this class deletes its own native
  /// object only when cMemoryOwn is true.
  /// </summary>
  internal MifarePlusSL1Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifarePlusSL1Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusSL1Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL1Commands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusSL1Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual bool AESAuthenticateSL1(AES128Key key) {
    bool ret = liblogicalaccess_cardPINVOKE.MifarePlusSL1Commands_AESAuthenticateSL1(swigCPtr, AES128Key.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
