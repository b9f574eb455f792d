namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of every reader provider: a kind of reader (PC/SC, serial...), which lists the reader units
/// of that kind found on this machine and creates them.
/// </summary>
public class ReaderProvider : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal ReaderProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ReaderProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ReaderProvider() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_ReaderProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Releases what the provider holds of the system (contexts, ports).
  /// </summary>
  public virtual void release() {
    liblogicalaccess_corePINVOKE.ReaderProvider_release(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The provider's type, the short name that identifies it ("PCSC"...).
  /// </summary>
  public virtual string getRPType() {
    string ret = liblogicalaccess_corePINVOKE.ReaderProvider_getRPType(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getRPName() {
    string ret = liblogicalaccess_corePINVOKE.ReaderProvider_getRPName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Looks for the reader units again; true when the list could be refreshed.
  /// </summary>
  public virtual bool refreshReaderList() {
    bool ret = liblogicalaccess_corePINVOKE.ReaderProvider_refreshReaderList(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The reader units found by the last refresh. The result is a vector of its own: it holds the
  /// same native reader units as the provider's list, and stays valid after the provider is gone.
  /// </summary>
  public virtual ReaderUnitVector getReaderList() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderProvider_getReaderList(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    // The native list is the provider's own: it is read through a non-owning view and copied.
    ReaderUnitVector ret = new ReaderUnitVector(new ReaderUnitVector(cPtr, false));
    return ret;
  }

  /// <summary>
  /// A new reader unit of this provider, not attached to any reader yet.
  /// </summary>
  public virtual ReaderUnit createReaderUnit() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderProvider_createReaderUnit(swigCPtr);
    ReaderUnit ret = liblogicalaccess_corePINVOKE.createReaderUnit(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
