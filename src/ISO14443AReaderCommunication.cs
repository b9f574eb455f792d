/*
 * Wraps a native ISO 14443 type A reader communication object, forwarding requestA, requestATS,
 * haltA and anticollisionA to native code. Byte replies come back as ByteVector wrappers that own
 * their native data. After each call a pending native exception is rethrown, and disposal deletes
 * the native object only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
public class ISO14443AReaderCommunication : IISO14443AReaderCommunication, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag from the constructor. It is cleared before deletion so repeated Dispose calls
  /// free the object at most once.
  /// </summary>
  private bool swigCMemOwnBase;

  internal ISO14443AReaderCommunication(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ISO14443AReaderCommunication obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO14443AReaderCommunication() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_ISO14443AReaderCommunication(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public IntPtr IISO14443AReaderCommunication_GetInterfaceCPtr() {
    // Sends the raw handle to native code and returns the pointer to the same object seen through
    // the type A interface.
    return liblogicalaccess_corePINVOKE.ISO14443AReaderCommunication_IISO14443AReaderCommunication_GetInterfaceCPtr(swigCPtr.Handle);
  }

  public virtual ByteVector requestA() {
    // The reply ByteVector is created as owner, so disposing it frees the native reply.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443AReaderCommunication_requestA(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector requestATS() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443AReaderCommunication_requestATS(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void haltA() {
    liblogicalaccess_corePINVOKE.ISO14443AReaderCommunication_haltA(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector anticollisionA() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443AReaderCommunication_anticollisionA(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
