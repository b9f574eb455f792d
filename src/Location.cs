/*
 * Wraps a native location object in a managed class: each method passes the native pointer held in
 * swigCPtr to a liblogicalaccess_dataPINVOKE entry point, then rethrows any exception the native
 * side left pending. The constructor gives an upcast pointer to the XmlSerializable base, so the
 * base and derived wrappers each hold their own handle. Dispose releases the derived handle before
 * it calls base.Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

  public class Location : XmlSerializable {
    private HandleRef swigCPtr;
    /// <summary>
    /// True only while this wrapper must delete the native object; Dispose clears it before the
    /// delete, so a second call cannot free the object twice.
    /// </summary>
    private bool swigCMemOwnDerived;

    /// <summary>
    /// The base always gets ownership true for the upcast pointer, whatever cMemoryOwn says;
    /// cMemoryOwn governs only the derived handle.
    /// </summary>
    internal Location(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Location_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(Location obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~Location() {
      Dispose();
    }

    public override void Dispose() {
      // The lock serializes a Dispose from user code with one run by the finalizer.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnDerived) {
            swigCMemOwnDerived = false;
            liblogicalaccess_dataPINVOKE.delete_Location(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public virtual string getCardType() {
      string ret = liblogicalaccess_dataPINVOKE.Location_getCardType(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual void incrementOffset(int increment) {
      liblogicalaccess_dataPINVOKE.Location_incrementOffset(swigCPtr, increment);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual bool IsEqual(Location location) {
      bool ret = liblogicalaccess_dataPINVOKE.Location_IsEqual(swigCPtr, Location.getCPtr(location));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool IsDifferent(Location location) {
      bool ret = liblogicalaccess_dataPINVOKE.Location_IsDifferent(swigCPtr, Location.getCPtr(location));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
