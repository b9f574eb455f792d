/*
 * Wraps a native ISO 14443 type B reader communication object, forwarding requestB, haltB, attrib
 * and anticollisionB to native code. requestB and anticollisionB each come in two forms, with and
 * without an afi byte, and each form calls its own native overload. Replies are returned as owning
 * ByteVector wrappers, and a pending native exception is rethrown after each call.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
public class ISO14443BReaderCommunication : IISO14443BReaderCommunication, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from the constructor and cleared before the native delete, so the object is freed at most
  /// once even if both Dispose and the finalizer run.
  /// </summary>
  private bool swigCMemOwnBase;

  internal ISO14443BReaderCommunication(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, which native code receives as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ISO14443BReaderCommunication obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO14443BReaderCommunication() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_ISO14443BReaderCommunication(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public IntPtr IISO14443BReaderCommunication_GetInterfaceCPtr() {
    // Returns the native pointer to this object as seen through the type B interface.
    return liblogicalaccess_corePINVOKE.ISO14443BReaderCommunication_IISO14443BReaderCommunication_GetInterfaceCPtr(swigCPtr.Handle);
  }

  public virtual ByteVector requestB(byte afi) {
    // The afi byte goes to the native overload that takes it. The parameterless requestB below
    // calls a separate overload without that argument.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443BReaderCommunication_requestB__SWIG_0(swigCPtr, afi), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector requestB() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443BReaderCommunication_requestB__SWIG_1(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void haltB() {
    liblogicalaccess_corePINVOKE.ISO14443BReaderCommunication_haltB(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Nothing is returned, so a failure shows only as the rethrown pending exception.
  /// </summary>
  public virtual void attrib() {
    liblogicalaccess_corePINVOKE.ISO14443BReaderCommunication_attrib(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector anticollisionB(byte afi) {
    // As with requestB, this passes afi to its own native overload, separate from the
    // parameterless form.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443BReaderCommunication_anticollisionB__SWIG_0(swigCPtr, afi), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector anticollisionB() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443BReaderCommunication_anticollisionB__SWIG_1(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
