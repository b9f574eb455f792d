/*
 * Wraps a native key storage object. Each method passes the stored native pointer to a matching
 * liblogicalaccess_corePINVOKE entry, then rethrows any exception left pending by that call. The
 * public constructor creates and owns the native object, and Dispose deletes it at most once. The
 * serialize and unSerialize pairs move its state either as an XML string or through a native node
 * pointer.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class ComputerMemoryKeyStorage : KeyStorage {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from cMemoryOwn. Dispose clears it before the native delete, so a second Dispose or the
  /// finalizer cannot delete again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base wrapper gets its own copy of the pointer, upcast to the base type, and is always
  /// passed true whatever cMemoryOwn says. This class's own delete rests on swigCMemOwnDerived
  /// alone.
  /// </summary>
  internal ComputerMemoryKeyStorage(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.ComputerMemoryKeyStorage_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ComputerMemoryKeyStorage obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of a
    // NullReferenceException being raised here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ComputerMemoryKeyStorage() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_ComputerMemoryKeyStorage(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override string serialize() {
    string ret = liblogicalaccess_corePINVOKE.ComputerMemoryKeyStorage_serialize__SWIG_0_0(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void unSerialize(string xmlstring, string rootNode) {
    liblogicalaccess_corePINVOKE.ComputerMemoryKeyStorage_unSerialize__SWIG_0_0(swigCPtr, xmlstring, rootNode);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public ComputerMemoryKeyStorage() : this(liblogicalaccess_corePINVOKE.new_ComputerMemoryKeyStorage(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override KeyStorageType getType() {
    // The native result is an integer cast straight to KeyStorageType.
    KeyStorageType ret = (KeyStorageType)liblogicalaccess_corePINVOKE.ComputerMemoryKeyStorage_getType(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(System.IntPtr parentNode) {
    liblogicalaccess_corePINVOKE.ComputerMemoryKeyStorage_serialize__SWIG_1(swigCPtr, parentNode);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(System.IntPtr node) {
    liblogicalaccess_corePINVOKE.ComputerMemoryKeyStorage_unSerialize__SWIG_1(swigCPtr, node);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_corePINVOKE.ComputerMemoryKeyStorage_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
