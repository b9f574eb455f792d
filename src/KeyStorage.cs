/*
 * Wraps a native key storage. The XmlSerializable base holds an upcast pointer to the same object,
 * and Dispose frees this class's pointer, if owned, before the base's. getType asks the native
 * storage which kind it is.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the key storages: where a key is kept. It owns the upcast pointer that each derived
/// constructor hands it.
/// </summary>
public class KeyStorage : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal KeyStorage(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.KeyStorage_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(KeyStorage obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~KeyStorage() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_KeyStorage(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual KeyStorageType getType() {
    // The native int is cast to KeyStorageType unchecked, so a number outside 0 to 2 comes back as
    // an unnamed enum value rather than an error.
    KeyStorageType ret = (KeyStorageType)liblogicalaccess_corePINVOKE.KeyStorage_getType(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
