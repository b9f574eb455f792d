/*
 * Wraps a native reader-unit configuration object for managed code. The handle is held here, and
 * an upcast pointer is passed to ReaderUnitConfiguration. Each method forwards the handle to a
 * native function in liblogicalaccess_readerPINVOKE, then rethrows any exception the native side
 * left pending. Dispose releases this class's native object before the base handle.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Reader {

public class DeisterReaderUnitConfiguration : ReaderUnitConfiguration {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base takes the upcast pointer with ownership true; cMemoryOwn only governs whether this
  /// class's own handle is deleted.
  /// </summary>
  internal DeisterReaderUnitConfiguration(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.DeisterReaderUnitConfiguration_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeisterReaderUnitConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DeisterReaderUnitConfiguration() {
    Dispose();
  }

  public override void Dispose() {
    // Deletes the native object once when it is owned, zeroes the handle, suppresses finalization,
    // then disposes the base. A second call skips the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_DeisterReaderUnitConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates and owns a fresh native configuration; a native failure during construction surfaces
  /// as an exception thrown from this constructor.
  /// </summary>
  public DeisterReaderUnitConfiguration() : this(liblogicalaccess_readerPINVOKE.new_DeisterReaderUnitConfiguration(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void resetConfiguration() {
    // Resetting happens entirely on the native side; this wrapper holds no managed state to clear.
    liblogicalaccess_readerPINVOKE.DeisterReaderUnitConfiguration_resetConfiguration(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_readerPINVOKE.DeisterReaderUnitConfiguration_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    // node is passed as a raw pointer and must stay valid for the call.
    liblogicalaccess_readerPINVOKE.DeisterReaderUnitConfiguration_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    // The node name string comes from the native object.
    string ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnitConfiguration_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
