/*
 * Wraps a native level-1 command object that exposes three AES-keyed operations: slot-based
 * authentication, level-1 authentication and a switch to level 3. Each forwards the key's handle
 * to its native call and returns the bool result, or throws instead if a native exception is
 * pending. The parameterless constructor creates and owns the object, and Dispose or the finalizer
 * deletes it once.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifarePlusSpringcardSL1Commands : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal MifarePlusSpringcardSL1Commands(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusSpringcardSL1Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSpringcardSL1Commands() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_MifarePlusSpringcardSL1Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Despite its name, ptr is an AES128Key. keyslot is forwarded as an unsigned 16-bit value
  /// without any check.
  /// </summary>
  public bool AESAuthenticate(AES128Key ptr, ushort keyslot) {
    bool ret = liblogicalaccess_readerPINVOKE.MifarePlusSpringcardSL1Commands_AESAuthenticate(swigCPtr, AES128Key.getCPtr(ptr), keyslot);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool AESAuthenticateSL1(AES128Key ptr) {
    bool ret = liblogicalaccess_readerPINVOKE.MifarePlusSpringcardSL1Commands_AESAuthenticateSL1(swigCPtr, AES128Key.getCPtr(ptr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The wrapper keeps no state of its own, so the returned bool is the only record here of whether
  /// the switch succeeded.
  /// </summary>
  public bool switchLevel3(AES128Key key) {
    bool ret = liblogicalaccess_readerPINVOKE.MifarePlusSpringcardSL1Commands_switchLevel3(swigCPtr, AES128Key.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public MifarePlusSpringcardSL1Commands() : this(liblogicalaccess_readerPINVOKE.new_MifarePlusSpringcardSL1Commands(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
