/*
 * Wraps a native dynamic-library object: name and symbol queries pass the stored pointer to native
 * code, and any recorded native error is rethrown after each call.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class IDynLibrary : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected rather than private, so subclasses can read or change whether Dispose deletes the
  /// native object.
  /// </summary>
  protected bool swigCMemOwn;
  internal IDynLibrary(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IDynLibrary obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IDynLibrary() {
    Dispose();
  }

  /// <summary>
  /// Same pattern as the other wrappers: under a lock, deletion happens only while owned and the
  /// pointer is non-zero, and finalization is then suppressed.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_libraryPINVOKE.delete_IDynLibrary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual string getName() {
    string ret = liblogicalaccess_libraryPINVOKE.IDynLibrary_getName(swigCPtr);
    if (liblogicalaccess_libraryPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_libraryPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The symbol comes back as a raw IntPtr and is returned unchanged; the caller decides what it
  /// points to and how to call it.
  /// </summary>
  public virtual IntPtr getSymbol(string symName) {
    IntPtr ret = liblogicalaccess_libraryPINVOKE.IDynLibrary_getSymbol(swigCPtr, symName);
    if (liblogicalaccess_libraryPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_libraryPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool hasSymbol(string name) {
    bool ret = liblogicalaccess_libraryPINVOKE.IDynLibrary_hasSymbol(swigCPtr, name);
    if (liblogicalaccess_libraryPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_libraryPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
