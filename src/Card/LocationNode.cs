namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// One node of a chip's memory layout (Chip.getRootLocationNode): a named area, its length in units
/// of getUnit bytes, and the location that addresses it.
/// </summary>
public class LocationNode : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal LocationNode(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LocationNode obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LocationNode() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_LocationNode(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public string getName() {
    string ret = liblogicalaccess_cardPINVOKE.LocationNode_getName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The area's length, in units.
  /// </summary>
  public uint getLength() {
    uint ret = liblogicalaccess_cardPINVOKE.LocationNode_getLength(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The size of one unit, in bytes.
  /// </summary>
  public uint getUnit() {
    uint ret = liblogicalaccess_cardPINVOKE.LocationNode_getUnit(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The location of the area on the chip; null when it has none.
  /// </summary>
  public Location getLocation() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.LocationNode_getLocation(swigCPtr);
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
