/*
 * Wraps a native ISO 15693 reader communication object, exposing request, anticollision and
 * selectIso plus native pointers for two interface views. Each call forwards swigCPtr and rethrows
 * a pending native exception. No finalizer is declared, so cleanup happens only when Dispose is
 * called.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
public class ISO15693ReaderCommunication : IISO15693ReaderCommunication, IReaderCommunication, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag from the constructor, which decides which path Dispose takes.
  /// </summary>
  private bool swigCMemOwnBase;

  internal ISO15693ReaderCommunication(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISO15693ReaderCommunication obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// A wrapper that does not own the object just drops its handle. An owning wrapper clears the
  /// flag and throws MethodAccessException before the handle is reset or finalization is
  /// suppressed.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public IntPtr IISO15693ReaderCommunication_GetInterfaceCPtr() {
    // Returns the native pointer for the ISO 15693 interface view of this object.
    return liblogicalaccess_corePINVOKE.ISO15693ReaderCommunication_IISO15693ReaderCommunication_GetInterfaceCPtr(swigCPtr.Handle);
  }

  public IntPtr IReaderCommunication_GetInterfaceCPtr() {
    return liblogicalaccess_corePINVOKE.ISO15693ReaderCommunication_IReaderCommunication_GetInterfaceCPtr(swigCPtr.Handle);
  }

  public virtual ByteVector request() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO15693ReaderCommunication_request(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector anticollision() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO15693ReaderCommunication_anticollision(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// uid is passed by its native handle, and nothing is returned.
  /// </summary>
  public virtual void selectIso(ByteVector uid) {
    liblogicalaccess_corePINVOKE.ISO15693ReaderCommunication_selectIso(swigCPtr, ByteVector.getCPtr(uid));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

}

}
