/*
 * Wraps a native SAM version record built from hardware, software and manufacture parts by holding
 * a pointer to it and forwarding each property read or write to a native accessor. Reads hand back
 * a new managed wrapper around the pointer the native getter returns. Writes pass the assigned
 * wrapper's pointer, or a zero pointer for null. After every native call a pending native error is
 * checked and rethrown as a managed exception. Dispose deletes the native record only when this
 * object owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
  public class SAMVersion : IDisposable {
    /// <summary>
    /// Zeroed by Dispose, which is how a second Dispose call knows to skip the delete.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper must delete the native record. The public constructor always sets it;
    /// the internal constructor takes it from its caller.
    /// </summary>
    private bool swigCMemOwnBase;

    internal SAMVersion(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(SAMVersion obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~SAMVersion() {
      Dispose();
    }

    public virtual void Dispose() {
      // The owner flag is cleared before the delete and the handle is zeroed after it, so repeated
      // calls from user code and the finalizer delete the record at most once.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_SAMVersion(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Each get builds a new SAMVersionInformation object, so two reads of hardware give two
    /// distinct managed objects.
    /// </summary>
    public SAMVersionInformation hardware {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersion_hardware_set(swigCPtr, SAMVersionInformation.getCPtr(value));
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SAMVersionInformation ret = new SAMVersionInformation(liblogicalaccess_cardPINVOKE.SAMVersion_hardware_get(swigCPtr), true);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SAMVersionInformation software {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersion_software_set(swigCPtr, SAMVersionInformation.getCPtr(value));
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SAMVersionInformation ret = new SAMVersionInformation(liblogicalaccess_cardPINVOKE.SAMVersion_software_get(swigCPtr), true);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SAMManufactureInformation manufacture {
      set {
        liblogicalaccess_cardPINVOKE.SAMVersion_manufacture_set(swigCPtr, SAMManufactureInformation.getCPtr(value));
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SAMManufactureInformation ret = new SAMManufactureInformation(liblogicalaccess_cardPINVOKE.SAMVersion_manufacture_get(swigCPtr), true);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// The native allocation runs and its pointer is stored by the chained constructor before the
    /// pending-error check throws.
    /// </summary>
    public SAMVersion() : this(liblogicalaccess_cardPINVOKE.new_SAMVersion(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}
