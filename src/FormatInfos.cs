/*
 * Wraps a native record that groups one Format, one Location and two AccessInfo objects, and
 * forwards each get and set to liblogicalaccess_dataPINVOKE. The class derives only from
 * IDisposable, so Dispose has no base to chain to and releases just the one native object this
 * wrapper may own. The getters wrap the returned native pointers with ownership flag false, and
 * the setters pass handles through the getCPtr helpers.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class FormatInfos : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native record. The public constructor sets it to true, and
  /// the internal constructor takes it from its caller.
  /// </summary>
  private bool swigCMemOwnBase;

  internal FormatInfos(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FormatInfos obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FormatInfos() {
    Dispose();
  }

  /// <summary>
  /// Virtual so that subclasses can add cleanup. The lock and the zero-handle check let it be
  /// called more than once without a second delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_dataPINVOKE.delete_FormatInfos(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new native record owned by this wrapper and rethrows any failure recorded during
  /// native construction.
  /// </summary>
  public FormatInfos() : this(liblogicalaccess_dataPINVOKE.new_FormatInfos(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public Format getFormat() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.FormatInfos_getFormat(swigCPtr);
    // Wrapped with ownership flag false. Disposing the returned Format is separate from disposing
    // this record.
    Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setFormat(Format format) {
    // A null format is sent as a zero handle through Format.getCPtr.
    liblogicalaccess_dataPINVOKE.FormatInfos_setFormat(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public Location getLocation() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.FormatInfos_getLocation(swigCPtr);
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setLocation(Location location) {
    liblogicalaccess_dataPINVOKE.FormatInfos_setLocation(swigCPtr, Location.getCPtr(location));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public AccessInfo getAiToUse() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.FormatInfos_getAiToUse(swigCPtr);
    // The use slot and the write slot are independent native fields, each read and set on its own.
    AccessInfo ret = liblogicalaccess_dataPINVOKE.createAccessInfo(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setAiToUse(AccessInfo aitouse) {
    // A null AccessInfo is sent as a zero handle through AccessInfo.getCPtr.
    liblogicalaccess_dataPINVOKE.FormatInfos_setAiToUse(swigCPtr, AccessInfo.getCPtr(aitouse));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public AccessInfo getAiToWrite() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.FormatInfos_getAiToWrite(swigCPtr);
    AccessInfo ret = liblogicalaccess_dataPINVOKE.createAccessInfo(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setAiToWrite(AccessInfo aittowrite) {
    liblogicalaccess_dataPINVOKE.FormatInfos_setAiToWrite(swigCPtr, AccessInfo.getCPtr(aittowrite));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
