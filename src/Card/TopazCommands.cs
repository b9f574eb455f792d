/*
 * Wraps native Topaz page commands: reading and writing a single page or a span of pages, and
 * locking a page. Read results arrive as owned ByteVector wrappers, and writes pass a ByteVector
 * by handle. Every call rethrows any exception the native side left pending. As a Commands
 * subclass, it keeps its own handle beside the base's upcast pointer and releases that handle
 * before calling base.Dispose.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class TopazCommands : Commands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal TopazCommands(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.TopazCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TopazCommands obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TopazCommands() {
    Dispose();
  }

  public override void Dispose()
 {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_TopazCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual ByteVector readPages(int start_page, int stop_page) {
    // The native vector is wrapped with ownership true, so disposing the returned ByteVector frees
    // it. The page bounds go to native code with no managed check.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.TopazCommands_readPages(swigCPtr, start_page, stop_page), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void writePages(int start_page, int stop_page, ByteVector buf) {
    // buf is passed by handle, so a null buffer becomes a zero pointer. No length check against
    // the page range is done here.
    liblogicalaccess_cardPINVOKE.TopazCommands_writePages(swigCPtr, start_page, stop_page, ByteVector.getCPtr(buf));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void lockPage(int page) {
    liblogicalaccess_cardPINVOKE.TopazCommands_lockPage(swigCPtr, page);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector readPage(int page) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.TopazCommands_readPage(swigCPtr, page), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void writePage(int page, ByteVector buf) {
    liblogicalaccess_cardPINVOKE.TopazCommands_writePage(swigCPtr, page, ByteVector.getCPtr(buf));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
