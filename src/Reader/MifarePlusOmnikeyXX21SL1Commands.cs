/*
 * Holds a native command object that authenticates with an AES key and a key-slot number, with no
 * managed base class. Construction creates the native object and owns it. AESAuthenticate returns
 * the native bool unless a pending native exception is rethrown first. Dispose and the finalizer
 * share one locked path, which deletes the object only while it is owned.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifarePlusOmnikeyXX21SL1Commands : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal MifarePlusOmnikeyXX21SL1Commands(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusOmnikeyXX21SL1Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusOmnikeyXX21SL1Commands() {
    Dispose();
  }

  /// <summary>
  /// The lock serializes Dispose calls. Once the flag is cleared and the handle zeroed, every later
  /// call does nothing except SuppressFinalize.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_MifarePlusOmnikeyXX21SL1Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool AESAuthenticate(AES128Key ptr, ushort keyslot) {
    bool ret = liblogicalaccess_readerPINVOKE.MifarePlusOmnikeyXX21SL1Commands_AESAuthenticate(swigCPtr, AES128Key.getCPtr(ptr), keyslot);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public MifarePlusOmnikeyXX21SL1Commands() : this(liblogicalaccess_readerPINVOKE.new_MifarePlusOmnikeyXX21SL1Commands(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
