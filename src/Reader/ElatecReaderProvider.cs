/*
 * Exposes a native reader-provider object for Elatec readers to managed code, with lookup of a
 * shared instance, name and type queries, and reader enumeration. Each query and listing call
 * passes the held native handle to a P/Invoke entry and checks for a pending native exception
 * before returning. Reader units come back through the core createReaderUnit factory instead of a
 * direct constructor, and getReaderList copies the native list into a fresh managed vector.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class ElatecReaderProvider : ReaderProvider {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal new static HandleRef getCPtr(ElatecReaderProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElatecReaderProvider() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock on this wrapper, so a finalizer call and an explicit call cannot both delete
  /// the native object; the handle is zeroed before base.Dispose releases the upcast pointer.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ElatecReaderProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  internal ElatecReaderProvider(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ElatecReaderProvider_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static ElatecReaderProvider getSingletonInstance() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderProvider_getSingletonInstance();
    // Each call builds a new managed wrapper that owns its handle, so two calls give two distinct
    // wrapper objects; a zero pointer returns null.
    ElatecReaderProvider ret = (cPtr == IntPtr.Zero) ? null : new ElatecReaderProvider(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void release() {
    liblogicalaccess_readerPINVOKE.ElatecReaderProvider_release(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getRPType() {
    string ret = liblogicalaccess_readerPINVOKE.ElatecReaderProvider_getRPType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getRPName() {
    string ret = liblogicalaccess_readerPINVOKE.ElatecReaderProvider_getRPName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool refreshReaderList() {
    bool ret = liblogicalaccess_readerPINVOKE.ElatecReaderProvider_refreshReaderList(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ReaderUnitVector getReaderList() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderProvider_getReaderList(swigCPtr);
    // Wrapped without ownership, so disposing this temporary vector leaves the native list intact.
    ReaderUnitVector sharedVec = new ReaderUnitVector(cPtr, false);
    ReaderUnitVector ret = new ReaderUnitVector();

    // Copies element by element: a native list of three units gives three Adds at indices 0, 1 and
    // 2, and an empty list returns an empty vector.
    for (int i = 0; i < sharedVec.Count; i++)
    {
       ret.Add(liblogicalaccess_corePINVOKE.createReaderUnit(liblogicalaccess_corePINVOKE.getVectorReaderUnit(ReaderUnitVector.getCPtr(sharedVec), i), false));
    }


    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;

  }

  public override ReaderUnit createReaderUnit() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderProvider_createReaderUnit(swigCPtr);
    ReaderUnit ret = liblogicalaccess_corePINVOKE.createReaderUnit(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
