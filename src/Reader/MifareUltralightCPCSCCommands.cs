/*
 * Wraps a native command object derived from MifareUltralightPCSCCommands and adds a Triple DES
 * authenticate. That call forwards this wrapper's handle and the key's handle to
 * liblogicalaccess_readerPINVOKE, then rethrows any pending native exception. This class keeps its
 * own native handle and ownership flag alongside the base's. Dispose deletes this handle when
 * owned and then calls base.Dispose.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareUltralightCPCSCCommands : MifareUltralightPCSCCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives the upcast pointer with ownership true; cMemoryOwn only controls
  /// deletion through this class's handle.
  /// </summary>
  internal MifareUltralightCPCSCCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareUltralightCPCSCCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCPCSCCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCPCSCCommands() {
    Dispose();
  }

  public override void Dispose() {
    // The lock, and clearing the flag before the delete, keep the native delete to at most once
    // across Dispose and the finalizer.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareUltralightCPCSCCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareUltralightCPCSCCommands() : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCPCSCCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareUltralightCPCSCCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCPCSCCommands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Not an override of a base method; a null authkey reaches native code as a zero handle through
  /// getCPtr.
  /// </summary>
  public void authenticate(TripleDESKey authkey) {
    liblogicalaccess_readerPINVOKE.MifareUltralightCPCSCCommands_authenticate(swigCPtr, TripleDESKey.getCPtr(authkey));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
