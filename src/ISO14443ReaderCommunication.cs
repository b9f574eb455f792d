/*
 * Abstract wrapper over a native ISO 14443 reader communication object that exposes generic
 * request, anticollision, selectIso and halt together with every type A and type B member. The
 * class implements four interfaces, and one accessor per interface returns the native pointer for
 * that view of the same object. Each member forwards swigCPtr to this class's own native entry
 * point and then rethrows any pending native exception. Since the class is abstract, instances
 * exist only as subclasses built through the internal constructor from an existing native pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
public abstract class ISO14443ReaderCommunication : IISO14443ReaderCommunication, IReaderCommunication, IISO14443AReaderCommunication, IISO14443BReaderCommunication, IDisposable {
  /// <summary>
  /// Handle to the native object, reset to zero on Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is cleared before the delete so a
  /// repeated Dispose does not free it again.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// Wraps a pointer that already exists and does not create a native object.
  /// </summary>
  internal ISO14443ReaderCommunication(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle so native code sees a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ISO14443ReaderCommunication obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO14443ReaderCommunication() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serializes an explicit Dispose and the finalizer so the ownership check and the
    // delete happen together.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_ISO14443ReaderCommunication(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// This and the next three accessors each turn the raw handle into the pointer for one
  /// implemented interface.
  /// </summary>
  public IntPtr IISO14443ReaderCommunication_GetInterfaceCPtr() {
    return liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_IISO14443ReaderCommunication_GetInterfaceCPtr(swigCPtr.Handle);
  }

  public IntPtr IReaderCommunication_GetInterfaceCPtr() {
    return liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_IReaderCommunication_GetInterfaceCPtr(swigCPtr.Handle);
  }

  public IntPtr IISO14443AReaderCommunication_GetInterfaceCPtr() {
    return liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_IISO14443AReaderCommunication_GetInterfaceCPtr(swigCPtr.Handle);
  }

  public IntPtr IISO14443BReaderCommunication_GetInterfaceCPtr() {
    return liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_IISO14443BReaderCommunication_GetInterfaceCPtr(swigCPtr.Handle);
  }

  public virtual ByteVector request() {
    // Replies are wrapped as owning ByteVectors, so the caller's Dispose frees the native reply.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_request(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector anticollision() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_anticollision(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// uid is passed by its native handle.
  /// </summary>
  public virtual void selectIso(ByteVector uid) {
    liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_selectIso(swigCPtr, ByteVector.getCPtr(uid));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void halt() {
    liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_halt(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The type A and type B members call entry points specific to this class, not those of the
  /// separate type A or type B wrapper classes.
  /// </summary>
  public virtual ByteVector requestA() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_requestA(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector requestATS() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_requestATS(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void haltA() {
    liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_haltA(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector anticollisionA() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_anticollisionA(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes the afi byte and calls the native overload that accepts it.
  /// </summary>
  public virtual ByteVector requestB(byte afi) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_requestB__SWIG_0(swigCPtr, afi), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls the native overload that takes no afi argument.
  /// </summary>
  public virtual ByteVector requestB() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_requestB__SWIG_1(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void haltB() {
    liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_haltB(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns nothing, so a failure appears only as the rethrown pending exception.
  /// </summary>
  public virtual void attrib() {
    liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_attrib(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector anticollisionB(byte afi) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_anticollisionB__SWIG_0(swigCPtr, afi), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Parameterless counterpart of anticollisionB(byte), calling a separate native overload.
  /// </summary>
  public virtual ByteVector anticollisionB() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ISO14443ReaderCommunication_anticollisionB__SWIG_1(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
