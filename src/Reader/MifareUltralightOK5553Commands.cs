/*
 * Wraps a native Mifare Ultralight command object that derives directly from
 * MifareUltralightCommands. It overrides readPage and writePage and exposes its reader card
 * adapter. Each method forwards this wrapper's handle to liblogicalaccess_readerPINVOKE and
 * rethrows any pending native exception. This class keeps its own native handle and ownership flag
 * besides the base's, and Dispose frees this class's handle before calling base.Dispose.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareUltralightOK5553Commands : LibLogicalAccess.Card.MifareUltralightCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer; cMemoryOwn only governs deletion through this class's
  /// handle.
  /// </summary>
  internal MifareUltralightOK5553Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareUltralightOK5553Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightOK5553Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightOK5553Commands() {
    Dispose();
  }

  public override void Dispose() {
    // The lock, and clearing the flag before the delete, keep the native delete to at most once
    // across Dispose and the finalizer.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareUltralightOK5553Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareUltralightOK5553Commands() : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightOK5553Commands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareUltralightOK5553Commands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightOK5553Commands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector readPage(int page) {
    // page is passed unchanged as an int, and the returned vector is wrapped with ownership, so
    // disposing it frees the native buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.MifareUltralightOK5553Commands_readPage(swigCPtr, page), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void writePage(int page, ByteVector buf) {
    // buf goes by handle, so a null buffer reaches native code as a null pointer.
    liblogicalaccess_readerPINVOKE.MifareUltralightOK5553Commands_writePage(swigCPtr, page, ByteVector.getCPtr(buf));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual OK5553ReaderCardAdapter getOK5553ReaderCardAdapter() {
    // Declared virtual, unlike the similar getter in the PCSC variant. A zero pointer yields null;
    // otherwise the new adapter wrapper owns the pointer.
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.MifareUltralightOK5553Commands_getOK5553ReaderCardAdapter(swigCPtr);
    OK5553ReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new OK5553ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
