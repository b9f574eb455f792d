/*
 * Wraps a native access control service built on a chip. It reads and writes Format objects at a
 * Location with given access info, and hands back the generic tag chip it works with. Construction
 * passes an upcast pointer to the base AccessControlCardService wrapper, and Dispose releases this
 * level before calling the base. Every call forwards its arguments as handles and rethrows any
 * exception the native side left pending.
 */
namespace LibLogicalAccess.Card
{

using System;
using System.Runtime.InteropServices;

public class GenericTagAccessControlCardService : AccessControlCardService {
  private HandleRef swigCPtr;
  /// <summary>
  /// Derived-level ownership, separate from the true flag the base receives with the upcast
  /// pointer.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal GenericTagAccessControlCardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.GenericTagAccessControlCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GenericTagAccessControlCardService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GenericTagAccessControlCardService() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_GenericTagAccessControlCardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The chip crosses as its base Chip handle, so any Chip subclass can be given. A null becomes a
  /// zero handle.
  /// </summary>
  public GenericTagAccessControlCardService(Chip chip) : this(liblogicalaccess_cardPINVOKE.new_GenericTagAccessControlCardService(Chip.getCPtr(chip)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCSType() {
    string ret = liblogicalaccess_cardPINVOKE.GenericTagAccessControlCardService_getCSType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Format readFormat(Format format, Location location, AccessInfo aiToUse) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.GenericTagAccessControlCardService_readFormat(swigCPtr, Format.getCPtr(format), Location.getCPtr(location), AccessInfo.getCPtr(aiToUse));
    // The returned format comes from the data module's factory with ownership false. The format
    // passed in is only forwarded as a handle.
    Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool writeFormat(Format format, Location location, AccessInfo aiToUse, AccessInfo aiToWrite) {
    // The native boolean is returned as is. A false result is not turned into an exception here;
    // only a pending native exception is.
    bool ret = liblogicalaccess_cardPINVOKE.GenericTagAccessControlCardService_writeFormat(swigCPtr, Format.getCPtr(format), Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), AccessInfo.getCPtr(aiToWrite));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public GenericTagChip getGenericTagChip() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.GenericTagAccessControlCardService_getGenericTagChip(swigCPtr);
    // Returns null for a zero pointer. Otherwise each call creates a new owning wrapper.
    GenericTagChip ret = (cPtr == IntPtr.Zero) ? null : new GenericTagChip(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
