/*
 * Wraps a native keyboard entry whose name is kept on the native side; the name property reads and
 * writes that native field directly, with no managed copy. The public constructor creates and owns
 * a new native entry, freed on Dispose or by the finalizer.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A keyboard device that a keyboard reader reads from.
/// </summary>
public class KeyboardEntry : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal KeyboardEntry(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(KeyboardEntry obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~KeyboardEntry() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_KeyboardEntry(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The device's name.
  /// </summary>
  public string name {
    set {
      // The string is marshalled to the native setter, and any native error is rethrown after the
      // call.
      liblogicalaccess_readerPINVOKE.KeyboardEntry_name_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    }
    get {
      // Each read fetches the name again from native memory, so it reflects the latest set made
      // through any wrapper of the same object.
      string ret = liblogicalaccess_readerPINVOKE.KeyboardEntry_name_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public KeyboardEntry() : this(liblogicalaccess_readerPINVOKE.new_KeyboardEntry(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
