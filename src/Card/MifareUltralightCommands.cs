/*
 * Wraps the native basic page command object for Ultralight chips. It offers single-page and
 * page-range reads and writes plus page locking. Each method is virtual, forwards page numbers and
 * buffers to native code and rethrows any pending native exception. The read methods return new
 * owning ByteVector wrappers.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
///  MF0ICU* basic commands
/// </summary>
public class MifareUltralightCommands : Commands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The Commands base receives the upcast pointer with ownership true, and cMemoryOwn affects only
  /// this class's delete.
  /// </summary>
  internal MifareUltralightCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareUltralightCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCommands() {
    Dispose();
  }

  /// <summary>
  /// Releases this class's handle under the lock, then defers to the base to release its own
  /// handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareUltralightCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// start_page and stop_page are passed as given with no managed check, and the span they cover is
  /// decided natively.
  /// </summary>
  public virtual ByteVector readPages(int start_page, int stop_page) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifareUltralightCommands_readPages(swigCPtr, start_page, stop_page), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The buffer handle is passed as it is, and a null buffer becomes a zero pointer.
  /// </summary>
  public virtual void writePages(int start_page, int stop_page, ByteVector buf) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCommands_writePages(swigCPtr, start_page, stop_page, ByteVector.getCPtr(buf));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void lockPage(int page) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCommands_lockPage(swigCPtr, page);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector readPage(int page) {
    // Each read returns a new ByteVector that owns its native buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifareUltralightCommands_readPage(swigCPtr, page), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void writePage(int page, ByteVector buf) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCommands_writePage(swigCPtr, page, ByteVector.getCPtr(buf));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
