/*
 * Exposes FeliCa card commands that a native object, reached through swigCPtr, carries out as a
 * subclass of FeliCaCommands. Each method hands swigCPtr and the handles of its arguments to
 * liblogicalaccess_readerPINVOKE. It then checks SWIGPendingException and rethrows any error the
 * native side recorded before it returns. Collections and byte vectors come back wrapped with
 * ownership, so disposing them frees their native memory. Dispose or the finalizer frees this
 * object's own native part only when swigCMemOwnDerived is set.
 */
namespace LibLogicalAccess.Reader {
public class FeliCaSpringCardCommands : LibLogicalAccess.Card.FeliCaCommands {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Tells whether this wrapper deletes the derived native object. Dispose clears it before
  /// deleting, so a second Dispose does not delete the object again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class gets the upcast pointer and always owns it, while the caller's cMemoryOwn
  /// governs only the derived pointer. The HandleRef ties this object to the pointer, so the
  /// collector keeps the wrapper alive while a native call is using it.
  /// </summary>
  internal FeliCaSpringCardCommands(nint cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.FeliCaSpringCardCommands_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(FeliCaSpringCardCommands obj) {
    // A null wrapper maps to a zero handle, which the native side receives as a null pointer.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~FeliCaSpringCardCommands() {  
    Dispose();  
  }

  public override void Dispose() {
    // The lock keeps a Dispose call and the finalizer or another thread from running this at the
    // same time. The derived handle is released first and base.Dispose releases the upcast one
    // afterwards. SuppressFinalize keeps the finalizer from running this again.
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
		  swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_FeliCaSpringCardCommands(swigCPtr);
        }
        // The handle is zeroed even when it was not owned, so a later Dispose skips this block.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public FeliCaSpringCardCommands() : this(liblogicalaccess_readerPINVOKE.new_FeliCaSpringCardCommands__SWIG_0(), true) {
    // Native errors are not thrown across the call. They are stored and rethrown here, once the
    // constructor chain has wrapped the new pointer.
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public FeliCaSpringCardCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_FeliCaSpringCardCommands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public PCSCReaderCardAdapter getPCSCReaderCardAdapter() {
    nint cPtr = liblogicalaccess_readerPINVOKE.FeliCaSpringCardCommands_getPCSCReaderCardAdapter(swigCPtr);
    // A zero pointer yields null; any other pointer is taken over by a new adapter wrapper that
    // owns it.
    PCSCReaderCardAdapter ret = (cPtr == System.IntPtr.Zero) ? null : new PCSCReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UShortCollection getSystemCodes() {
    UShortCollection ret = new UShortCollection(liblogicalaccess_readerPINVOKE.FeliCaSpringCardCommands_getSystemCodes(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UShortCollection requestServices(UShortCollection codes) {
    // A null codes argument is passed as a zero handle through getCPtr. The result is a new
    // collection that owns its native memory.
    UShortCollection ret = new UShortCollection(liblogicalaccess_readerPINVOKE.FeliCaSpringCardCommands_requestServices(swigCPtr, UShortCollection.getCPtr(codes)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override byte requestResponse() {
    byte ret = liblogicalaccess_readerPINVOKE.FeliCaSpringCardCommands_requestResponse(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector read(UShortCollection codes, UShortCollection blocks) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.FeliCaSpringCardCommands_read(swigCPtr, UShortCollection.getCPtr(codes), UShortCollection.getCPtr(blocks)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void write(UShortCollection codes, UShortCollection blocks, ByteVector data) {
    // codes, blocks and data are passed only as handles. Nothing is returned, so the
    // pending-exception check is the only error signal here.
    liblogicalaccess_readerPINVOKE.FeliCaSpringCardCommands_write(swigCPtr, UShortCollection.getCPtr(codes), UShortCollection.getCPtr(blocks), ByteVector.getCPtr(data));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
