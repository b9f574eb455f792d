/*
 * Wraps a native result-checker object in a managed class derived from ISO7816ResultChecker, which
 * keeps its own handle and ownership flag alongside the base's. The public constructor creates the
 * native object and takes ownership of it. Dispose, or the finalizer, deletes that object at most
 * once and then calls base.Dispose.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareOmnikeyXX27ResultChecker : ISO7816ResultChecker {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the upcast pointer with ownership true; cMemoryOwn only decides whether this
  /// class deletes its own pointer.
  /// </summary>
  internal MifareOmnikeyXX27ResultChecker(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareOmnikeyXX27ResultChecker_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal new static HandleRef getCPtr(MifareOmnikeyXX27ResultChecker obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareOmnikeyXX27ResultChecker() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareOmnikeyXX27ResultChecker(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareOmnikeyXX27ResultChecker() : this(liblogicalaccess_readerPINVOKE.new_MifareOmnikeyXX27ResultChecker(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
