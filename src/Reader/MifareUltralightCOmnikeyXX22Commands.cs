/*
 * Wraps a native command object that derives directly from MifareUltralightPCSCCommands. It adds a
 * Triple DES authenticate and overrides writePage, and both forward this wrapper's handle to
 * liblogicalaccess_readerPINVOKE and rethrow any pending native exception. This class keeps its
 * own native handle and ownership flag apart from the base's. Dispose frees this class's handle
 * before calling base.Dispose.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareUltralightCOmnikeyXX22Commands : MifareUltralightPCSCCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer; cMemoryOwn only decides whether this class's Dispose
  /// deletes its own handle.
  /// </summary>
  internal MifareUltralightCOmnikeyXX22Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareUltralightCOmnikeyXX22Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCOmnikeyXX22Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCOmnikeyXX22Commands() {
    Dispose();
  }

  public override void Dispose() {
    // The lock, and clearing the flag before the delete, make the native delete happen at most
    // once across Dispose and the finalizer.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareUltralightCOmnikeyXX22Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareUltralightCOmnikeyXX22Commands() : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCOmnikeyXX22Commands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareUltralightCOmnikeyXX22Commands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCOmnikeyXX22Commands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Not an override; it takes a TripleDESKey whose handle is passed to native code, with null
  /// becoming a zero handle.
  /// </summary>
  public void authenticate(TripleDESKey authkey) {
    liblogicalaccess_readerPINVOKE.MifareUltralightCOmnikeyXX22Commands_authenticate(swigCPtr, TripleDESKey.getCPtr(authkey));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Because it overrides writePage, calls made through a MifareUltralightPCSCCommands reference
  /// reach this class's native entry point.
  /// </summary>
  public override void writePage(int page, ByteVector buf) {
    liblogicalaccess_readerPINVOKE.MifareUltralightCOmnikeyXX22Commands_writePage(swigCPtr, page, ByteVector.getCPtr(buf));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
