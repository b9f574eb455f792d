namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of every chip wrapper: a card that a reader unit found, with its type, its identifier, its
/// memory layout and the services and commands it offers. Chips travel as shared native objects;
/// each derived wrapper hands this class its upcast pointer.
/// </summary>
public class Chip : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal Chip(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Chip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Chip() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_Chip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The card type, as the chip class name without "Chip" (DESFireEV1, GenericTag...).
  /// </summary>
  public virtual string getCardType() {
    string ret = liblogicalaccess_corePINVOKE.Chip_getCardType(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getGenericCardType() {
    string ret = liblogicalaccess_corePINVOKE.Chip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The chip's identifier (its UID), a new buffer.
  /// </summary>
  public virtual ByteVector getChipIdentifier() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.Chip_getChipIdentifier(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The root of the chip's memory layout; null when the chip has none.
  /// </summary>
  public virtual Card.LocationNode getRootLocationNode() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.Chip_getRootLocationNode(swigCPtr);
    Card.LocationNode ret = (cPtr == IntPtr.Zero) ? null : new Card.LocationNode(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The card service of this kind that the chip offers; null when it offers none.
  /// </summary>
  public virtual CardService getService(CardServiceType serviceType) {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.Chip_getService(swigCPtr, (int)serviceType);
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Location createLocation() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.Chip_createLocation(swigCPtr);
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual AccessInfo createAccessInfo() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.Chip_createAccessInfo(swigCPtr);
    AccessInfo ret = liblogicalaccess_dataPINVOKE.createAccessInfo(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The commands object that talks to this chip through its reader; null when there is none.
  /// </summary>
  public virtual Commands getCommands() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.Chip_getCommands(swigCPtr);
    Commands ret = liblogicalaccess_corePINVOKE.createCommands(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
