/*
 * Wraps a native object that performs AES authentication against a numbered key slot, as a
 * standalone IDisposable with no managed base class. The parameterless constructor creates the
 * native object and owns it. AESAuthenticate forwards the key's handle and the slot and returns
 * the native bool. Dispose deletes the object only while it is still owned and the handle is
 * non-zero.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifarePlusACSACR1222L_SL1Commands : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal MifarePlusACSACR1222L_SL1Commands(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusACSACR1222L_SL1Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusACSACR1222L_SL1Commands() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_MifarePlusACSACR1222L_SL1Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool AESAuthenticate(AES128Key ptr, ushort keyslot) {
    // A null key reaches the native call as a zero handle, because AES128Key.getCPtr maps null to
    // IntPtr.Zero.
    bool ret = liblogicalaccess_readerPINVOKE.MifarePlusACSACR1222L_SL1Commands_AESAuthenticate(swigCPtr, AES128Key.getCPtr(ptr), keyslot);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public MifarePlusACSACR1222L_SL1Commands() : this(liblogicalaccess_readerPINVOKE.new_MifarePlusACSACR1222L_SL1Commands(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
