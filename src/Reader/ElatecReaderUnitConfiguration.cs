/*
 * Holds the managed side of a native Elatec reader-unit configuration, which can be reset and
 * written to or read from native XML nodes. Each native call passes the held handle to a P/Invoke
 * entry and rethrows a pending native exception afterward. Disposal deletes the derived native
 * object only when this wrapper owns it, then lets the base class release its upcast pointer.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class ElatecReaderUnitConfiguration : ReaderUnitConfiguration {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal new static HandleRef getCPtr(ElatecReaderUnitConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElatecReaderUnitConfiguration() {
    Dispose();
  }

  /// <summary>
  /// Under a lock; a second call finds a zero handle and only reaches base.Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ElatecReaderUnitConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Wrappers returned by ElatecReaderUnit.getElatecConfiguration come through here with cMemoryOwn
  /// true, so disposing them deletes the native configuration.
  /// </summary>
  internal ElatecReaderUnitConfiguration(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ElatecReaderUnitConfiguration_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public ElatecReaderUnitConfiguration() : this(liblogicalaccess_readerPINVOKE.new_ElatecReaderUnitConfiguration(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void resetConfiguration() {
    liblogicalaccess_readerPINVOKE.ElatecReaderUnitConfiguration_resetConfiguration(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// serialize and unSerialize hand their node pointers to native code unchanged, with no
  /// managed-side check.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_readerPINVOKE.ElatecReaderUnitConfiguration_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.ElatecReaderUnitConfiguration_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnitConfiguration_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
