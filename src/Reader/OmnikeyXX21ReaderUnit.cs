/*
 * Wraps a native Omnikey XX21 reader unit, adding secure-connection status, reader key changes,
 * card-technology selection and access to its XX21 configuration. Every method forwards the handle
 * in swigCPtr to a native entry point and then rethrows any native error recorded as pending.
 * Returned native objects come back in managed wrappers that either own them or only borrow them.
 * The nested SecureModeStatus wraps the native status, with READ, WRITE and DISABLED read from
 * native code.
 */
namespace LibLogicalAccess.Reader
{
    using System;
    using System.Runtime.InteropServices;

    public class OmnikeyXX21ReaderUnit : OmnikeyReaderUnit {
  /// <summary>
  /// Handle to this level's native object, separate from the upcast pointer held by the base
  /// wrapper. It is zeroed once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object itself. It is set from cMemoryOwn
  /// and cleared on the first Dispose.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal OmnikeyXX21ReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle rather than throwing.
  /// </summary>
  internal static HandleRef getCPtr(OmnikeyXX21ReaderUnit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  /// <summary>
  /// The finalizer reuses Dispose. Because Dispose suppresses finalization, an object disposed
  /// explicitly is not finalized again.
  /// </summary>
  ~OmnikeyXX21ReaderUnit() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_OmnikeyXX21ReaderUnit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The native object is created first, then any error the native constructor left pending is
  /// thrown, so a failed construction surfaces here as an exception.
  /// </summary>
  public OmnikeyXX21ReaderUnit(String name) : this(liblogicalaccess_readerPINVOKE.new_OmnikeyXX21ReaderUnit(name), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ReaderService getService(ReaderServiceType type) {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_getService(swigCPtr, (int)type);
    // The service wrapper is requested with ownership false. It is built before the pending-error
    // check, so on a native error it is discarded and the exception is thrown instead.
    ReaderService ret = liblogicalaccess_corePINVOKE.createReaderService(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SecureModeStatus getSecureConnectionStatus() {
    SecureModeStatus ret = new SecureModeStatus(liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_getSecureConnectionStatus(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload passes the status wrapper's handle, with a null status becoming a zero handle.
  /// The other overload takes the raw int.
  /// </summary>
  public void setSecureConnectionStatus(OmnikeyXX21ReaderUnit.SecureModeStatus st) {
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_setSecureConnectionStatus__SWIG_0(swigCPtr, OmnikeyXX21ReaderUnit.SecureModeStatus.getCPtr(st));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setSecureConnectionStatus(int v) {
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_setSecureConnectionStatus__SWIG_1(swigCPtr, v);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override PCSCReaderUnitType getPCSCType() {
    // The native int is cast to the enum without a range check, so an unknown value yields an
    // undefined enum member rather than an error.
    PCSCReaderUnitType ret = (PCSCReaderUnitType)liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_getPCSCType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool waitRemoval(uint maxwait) {
    bool ret = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_waitRemoval(swigCPtr, maxwait);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ReaderCardAdapter getReaderCardAdapter(String type) {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_getReaderCardAdapter(swigCPtr, type);
    // A zero pointer means the native side returned no adapter for type, and this method reports
    // that as null. Otherwise the returned wrapper owns the native adapter.
    ReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public OmnikeyXX21ReaderUnitConfiguration getOmnikeyXX21Configuration() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_getOmnikeyXX21Configuration(swigCPtr);
    // Same null-on-zero rule; the configuration wrapper owns the pointer it receives.
    OmnikeyXX21ReaderUnitConfiguration ret = (cPtr == IntPtr.Zero) ? null : new OmnikeyXX21ReaderUnitConfiguration(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void changeReaderKey(ReaderMemoryKeyStorage keystorage, ByteVector key) {
    // Both arguments are passed as handles, and a null keystorage or key becomes a zero handle.
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_changeReaderKey(swigCPtr, ReaderMemoryKeyStorage.getCPtr(keystorage), ByteVector.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setCardTechnologies(uint bitset) {
    // bitset is handed over as an unsigned mask. getCardTechnologies reads back the current mask,
    // and getPossibleCardTechnologies reads the mask of possible technologies.
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_setCardTechnologies(swigCPtr, bitset);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getCardTechnologies() {
    uint ret = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_getCardTechnologies(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override uint getPossibleCardTechnologies() {
    uint ret = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_getPossibleCardTechnologies(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Nested wrapper for the native secure-mode status. It has no managed base, so its Dispose ends
  /// the chain instead of calling base.Dispose.
  /// </summary>
  public class SecureModeStatus : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    internal SecureModeStatus(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(OmnikeyXX21ReaderUnit.SecureModeStatus obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    ~SecureModeStatus() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_readerPINVOKE.delete_OmnikeyXX21ReaderUnit_SecureModeStatus(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// st is forwarded unchanged to the native constructor.
    /// </summary>
    public SecureModeStatus(int st) : this(liblogicalaccess_readerPINVOKE.new_OmnikeyXX21ReaderUnit_SecureModeStatus(st), true) {
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// These constants are fetched from native code once, when the class is first initialized, so
    /// their values do not appear in managed source.
    /// </summary>
    public static readonly int READ = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_SecureModeStatus_READ_get();
    public static readonly int WRITE = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_SecureModeStatus_WRITE_get();
    public static readonly int DISABLED = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnit_SecureModeStatus_DISABLED_get();

  }

}
}
