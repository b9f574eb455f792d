/*
 * Wraps a native Omnikey XX22 reader unit. It inherits every XX21 member and overrides only
 * getPCSCType, so all other calls use the XX21 wrapper's handle.
 */
namespace LibLogicalAccess.Reader
{
    using System;
    using System.Runtime.InteropServices;

    public class OmnikeyXX22ReaderUnit : OmnikeyXX21ReaderUnit {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// XX21 receives the pointer upcast to its own native type with ownership set, which is how the
  /// inherited methods reach this object.
  /// </summary>
  internal OmnikeyXX22ReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.OmnikeyXX22ReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OmnikeyXX22ReaderUnit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~OmnikeyXX22ReaderUnit() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_OmnikeyXX22ReaderUnit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Disposal continues with the XX21 wrapper's Dispose, which in turn calls its own base.
      base.Dispose();
    }
  }

  public OmnikeyXX22ReaderUnit(String name) : this(liblogicalaccess_readerPINVOKE.new_OmnikeyXX22ReaderUnit(name), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override PCSCReaderUnitType getPCSCType() {
    PCSCReaderUnitType ret = (PCSCReaderUnitType)liblogicalaccess_readerPINVOKE.OmnikeyXX22ReaderUnit_getPCSCType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
