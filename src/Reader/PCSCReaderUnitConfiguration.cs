/*
 * Wraps a native PC/SC reader unit configuration and reports which PC/SC reader family it
 * describes; it is either created empty by the public constructor or adopted from a native
 * pointer.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The configuration of a PC/SC reader unit; its reader family is given by getPCSCType.
/// </summary>
public class PCSCReaderUnitConfiguration : ISO7816ReaderUnitConfiguration {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base wrapper always owns the upcast pointer it is given; cMemoryOwn only decides whether
  /// this class deletes the derived native object.
  /// </summary>
  internal PCSCReaderUnitConfiguration(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.PCSCReaderUnitConfiguration_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PCSCReaderUnitConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PCSCReaderUnitConfiguration() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_PCSCReaderUnitConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public PCSCReaderUnitConfiguration() : this(liblogicalaccess_readerPINVOKE.new_PCSCReaderUnitConfiguration(), true) {
    // Any exception that the native constructor left pending is thrown here, after the wrapper's
    // fields are already set.
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The PC/SC reader family that the configuration is for.
  /// </summary>
  public virtual PCSCReaderUnitType getPCSCType() {
    // The native int is cast without a range check, so a value outside PCSCReaderUnitType's listed
    // members comes back unchanged as that number.
    PCSCReaderUnitType ret = (PCSCReaderUnitType)liblogicalaccess_readerPINVOKE.PCSCReaderUnitConfiguration_getPCSCType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
