/*
 * Managed wrapper over a native Omnikey reader unit, extending the PC/SC reader wrapper. Each
 * method forwards to the native object and turns any native error left pending into a managed
 * exception.
 */
namespace LibLogicalAccess.Reader
{
    using System;
    using System.Runtime.InteropServices;

    public class OmnikeyReaderUnit : PCSCReaderUnit {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class gets the pointer upcast to its own native type, with ownership always set. This
  /// class keeps the original pointer, and its ownership flag comes from cMemoryOwn.
  /// </summary>
  internal OmnikeyReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.OmnikeyReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OmnikeyReaderUnit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~OmnikeyReaderUnit() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_OmnikeyReaderUnit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Base cleanup runs last, inside the same lock, after this level's handle has been zeroed.
      base.Dispose();
    }
  }

  public OmnikeyReaderUnit(String name) : this(liblogicalaccess_readerPINVOKE.new_OmnikeyReaderUnit(name), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getInternalReaderSerialNumber() {
    string ret = liblogicalaccess_readerPINVOKE.OmnikeyReaderUnit_getInternalReaderSerialNumber(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool waitRemoval(uint maxwait) {
    // maxwait is passed unchanged to the native call, and the bool comes straight from it.
    bool ret = liblogicalaccess_readerPINVOKE.OmnikeyReaderUnit_waitRemoval(swigCPtr, maxwait);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
