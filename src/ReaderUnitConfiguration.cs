/*
 * Wraps a native reader unit configuration: the constructor hands the upcast pointer to the base,
 * which always owns it, and keeps the derived pointer with the ownership it is given. Dispose
 * frees the derived object only when owned and then disposes the base. resetConfiguration forwards
 * to native code and throws any failure that call left pending.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the reader unit configurations: the settings of a reader unit, which serialize as XML.
/// </summary>
public class ReaderUnitConfiguration : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ReaderUnitConfiguration(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.ReaderUnitConfiguration_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ReaderUnitConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ReaderUnitConfiguration() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // Cleared before the delete so that a second Dispose, from the finalizer or a caller,
          // cannot free the object twice.
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_ReaderUnitConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Puts every setting back to its default.
  /// </summary>
  public virtual void resetConfiguration() {
    liblogicalaccess_corePINVOKE.ReaderUnitConfiguration_resetConfiguration(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
