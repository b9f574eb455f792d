/*
 * Wraps a native command object derived from MifareUltralightCPCSCCommands and adds no card
 * operations of its own. Every card call is inherited, and this class only manages a second native
 * handle and its ownership flag. Dispose deletes that handle when owned, zeroes it, and then calls
 * base.Dispose.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareUltralightCSpringCardCommands : MifareUltralightCPCSCCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer; cMemoryOwn only decides whether this class's handle
  /// is deleted in Dispose.
  /// </summary>
  internal MifareUltralightCSpringCardCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareUltralightCSpringCardCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCSpringCardCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCSpringCardCommands() {
    Dispose();
  }

  public override void Dispose() {
    // The lock, and clearing the flag before the delete, ensure Dispose and the finalizer together
    // delete the native object at most once.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareUltralightCSpringCardCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareUltralightCSpringCardCommands() : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCSpringCardCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes ct to the native constructor; the wrapper owns the result, and any pending exception is
  /// thrown after the wrapper exists.
  /// </summary>
  public MifareUltralightCSpringCardCommands(string ct) : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCSpringCardCommands__SWIG_1(ct), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
