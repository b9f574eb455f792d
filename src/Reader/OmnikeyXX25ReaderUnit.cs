/*
 * Wraps a native Omnikey XX25 reader unit, a sibling of XX21 under the Omnikey wrapper, overriding
 * the reader type, card serial number retrieval and chip creation. Calls forward to the native
 * object and rethrow any native error left pending.
 */
namespace LibLogicalAccess.Reader
{
    using System;
    using System.Runtime.InteropServices;

    public class OmnikeyXX25ReaderUnit : OmnikeyReaderUnit {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal OmnikeyXX25ReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.OmnikeyXX25ReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OmnikeyXX25ReaderUnit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~OmnikeyXX25ReaderUnit() {
    Dispose();
  }

  /// <summary>
  /// Only the XX25-level native object is freed here, and only when owned; then control passes to
  /// the Omnikey wrapper.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_OmnikeyXX25ReaderUnit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public OmnikeyXX25ReaderUnit(String name) : this(liblogicalaccess_readerPINVOKE.new_OmnikeyXX25ReaderUnit(name), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override PCSCReaderUnitType getPCSCType() {
    PCSCReaderUnitType ret = (PCSCReaderUnitType)liblogicalaccess_readerPINVOKE.OmnikeyXX25ReaderUnit_getPCSCType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getCardSerialNumber() {
    // The serial number comes back as a new ByteVector that owns its native buffer, so the caller
    // should dispose it.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.OmnikeyXX25ReaderUnit_getCardSerialNumber(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Chip createChip(String type) {
    // type is passed as a string to the native factory. The chip wrapper is requested with
    // ownership false and built before the pending-error check, so a failed call still throws.
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.OmnikeyXX25ReaderUnit_createChip(swigCPtr, type);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
