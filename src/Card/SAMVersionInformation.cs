/*
 * Exposes the byte fields of a native version-information record (vendor, type, subtype, major and
 * minor version, storage size and protocol type) as properties. Each get and set calls one native
 * accessor on the held pointer and then rethrows any pending native error. SAMVersion hands these
 * objects out from its hardware and software properties and takes them back through getCPtr when
 * they are assigned. Disposal follows the same pattern as SAMVersion: the native record is deleted
 * once, and only if owned.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
  public class SAMVersionInformation : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    /// <summary>
    /// Wraps an existing native pointer, and cMemoryOwn decides whether Dispose deletes it.
    /// HandleRef ties the pointer to this object, so the wrapper stays reachable while a native
    /// call is using it.
    /// </summary>
    internal SAMVersionInformation(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a zero pointer, so the native setters in SAMVersion receive null
    /// rather than failing here.
    /// </summary>
    internal static HandleRef getCPtr(SAMVersionInformation obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Runs only if Dispose was never called, because Dispose suppresses finalization.
    /// </summary>
    ~SAMVersionInformation() {
      Dispose();
    }

    /// <summary>
    /// Safe to call more than once: after the first call the handle is zero and only
    /// SuppressFinalize runs again.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_SAMVersionInformation(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Values go to and from native code as single bytes by value. The managed side does no range
    /// check beyond the 0 to 255 that byte allows.
    /// </summary>
    public byte vendorid {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersionInformation_vendorid_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SAMVersionInformation_vendorid_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte type {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersionInformation_type_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SAMVersionInformation_type_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte subtype {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersionInformation_subtype_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SAMVersionInformation_subtype_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// majorversion and minorversion are separate bytes; for example, version 1.2 is read as
    /// majorversion 1 and minorversion 2.
    /// </summary>
    public byte majorversion {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersionInformation_majorversion_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SAMVersionInformation_majorversion_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte minorversion {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersionInformation_minorversion_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SAMVersionInformation_minorversion_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte storagesize {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersionInformation_storagesize_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SAMVersionInformation_storagesize_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte protocoltype {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersionInformation_protocoltype_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SAMVersionInformation_protocoltype_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a fresh native record and owns it, so Dispose or the finalizer deletes it.
    /// </summary>
    public SAMVersionInformation() : this(liblogicalaccess_cardPINVOKE.new_SAMVersionInformation(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}
