/*
 * Wraps a native Mifare Ultralight command object for PC/SC readers and serves as the base for the
 * Ultralight C variants. It overrides readPage and writePage and exposes its PCSC reader card
 * adapter. Each method forwards this wrapper's handle to liblogicalaccess_readerPINVOKE and
 * rethrows any pending native exception. This class keeps its own native handle and ownership flag
 * apart from the MifareUltralightCommands base, and Dispose frees this handle before calling
 * base.Dispose.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareUltralightPCSCCommands : LibLogicalAccess.Card.MifareUltralightCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer; cMemoryOwn only decides whether this class deletes
  /// its own handle.
  /// </summary>
  internal MifareUltralightPCSCCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareUltralightPCSCCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightPCSCCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightPCSCCommands() {
    Dispose();
  }

  public override void Dispose() {
    // The lock, and clearing the flag before the delete, ensure the native object is deleted at
    // most once, even if Dispose and the finalizer both run.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareUltralightPCSCCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareUltralightPCSCCommands() : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightPCSCCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareUltralightPCSCCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightPCSCCommands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public PCSCReaderCardAdapter getPCSCReaderCardAdapter() {
    // A zero pointer yields null; otherwise a new adapter wrapper takes ownership and deletes the
    // native adapter when it is disposed.
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.MifareUltralightPCSCCommands_getPCSCReaderCardAdapter(swigCPtr);
    PCSCReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new PCSCReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector readPage(int page) {
    // The returned vector is owned by the new wrapper, so disposing it frees the native buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.MifareUltralightPCSCCommands_readPage(swigCPtr, page), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void writePage(int page, ByteVector buf) {
    // Subclasses such as the Omnikey XX22 variant override this method, so which native entry
    // point runs depends on the runtime type.
    liblogicalaccess_readerPINVOKE.MifareUltralightPCSCCommands_writePage(swigCPtr, page, ByteVector.getCPtr(buf));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
