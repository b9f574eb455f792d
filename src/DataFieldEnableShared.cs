/*
 * Wraps a native object that returns a DataField view of itself. It uses the same ownership flag
 * and locked Dispose as the other wrappers, but has no managed base class to release.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class DataFieldEnableShared : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose calls delete_DataFieldEnableShared; it is cleared first so that a second
  /// Dispose skips the delete.
  /// </summary>
  private bool swigCMemOwnBase;

  internal DataFieldEnableShared(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataFieldEnableShared obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataFieldEnableShared() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_dataPINVOKE.delete_DataFieldEnableShared(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public DataField shared_from_this() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.DataFieldEnableShared_shared_from_this(swigCPtr);
    // Built with ownership false, so the returned DataField's Dispose skips delete_DataField.
    DataField ret = liblogicalaccess_dataPINVOKE.createDataField(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
