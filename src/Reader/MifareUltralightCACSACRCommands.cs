/*
 * Wraps a native command object derived from MifareUltralightCPCSCCommands and adds no card
 * operations of its own. Every card call is inherited, and this class only creates, tracks and
 * frees its own native handle. Dispose deletes that handle when owned, zeroes it, and then lets
 * the base dispose its handle.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareUltralightCACSACRCommands : MifareUltralightCPCSCCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer; cMemoryOwn only controls deletion through this
  /// class's handle.
  /// </summary>
  internal MifareUltralightCACSACRCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareUltralightCACSACRCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCACSACRCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCACSACRCommands() {
    Dispose();
  }

  public override void Dispose() {
    // The lock and the flag cleared before the delete together mean the native delete runs at most
    // once across Dispose and the finalizer.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareUltralightCACSACRCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The new native object is owned by this wrapper; a pending exception is thrown after the
  /// wrapper is built.
  /// </summary>
  public MifareUltralightCACSACRCommands() : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCACSACRCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareUltralightCACSACRCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCACSACRCommands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
