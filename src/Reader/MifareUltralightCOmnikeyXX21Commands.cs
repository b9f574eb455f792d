/*
 * Wraps a native command object derived from MifareUltralightCPCSCCommands and declares no card
 * operations; all of them come from the base classes. This class holds a second native handle with
 * its own ownership flag. Dispose deletes that handle when owned, zeroes it, and then calls
 * base.Dispose.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareUltralightCOmnikeyXX21Commands : MifareUltralightCPCSCCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always takes ownership true for the upcast pointer, while cMemoryOwn only decides
  /// whether this class deletes its own handle.
  /// </summary>
  internal MifareUltralightCOmnikeyXX21Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareUltralightCOmnikeyXX21Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCOmnikeyXX21Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCOmnikeyXX21Commands() {
    Dispose();
  }

  public override void Dispose() {
    // The lock, and clearing the flag before the delete, keep Dispose and the finalizer from
    // deleting the native object twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareUltralightCOmnikeyXX21Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The wrapper owns the native object it creates; a pending exception is thrown only after the
  /// wrapper exists.
  /// </summary>
  public MifareUltralightCOmnikeyXX21Commands() : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCOmnikeyXX21Commands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareUltralightCOmnikeyXX21Commands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifareUltralightCOmnikeyXX21Commands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
