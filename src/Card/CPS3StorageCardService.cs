/*
 * Wraps a native CPS3 storage service bound to a chip and exposes its data read. readData passes
 * the location and access info as native handles, with null arguments becoming zero handles, and
 * the behavior flags as an int. It then wraps the returned buffer in an owning ByteVector before
 * checking for a pending native exception.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class CPS3StorageCardService : ISO7816StorageCardService {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the upcast pointer with ownership true; cMemoryOwn only covers the derived
  /// handle.
  /// </summary>
  internal CPS3StorageCardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.CPS3StorageCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CPS3StorageCardService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CPS3StorageCardService() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_CPS3StorageCardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The chip is passed by handle only, and a null chip becomes a zero pointer.
  /// </summary>
  public CPS3StorageCardService(Chip chip) : this(liblogicalaccess_cardPINVOKE.new_CPS3StorageCardService(Chip.getCPtr(chip)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCSType() {
    string ret = liblogicalaccess_cardPINVOKE.CPS3StorageCardService_getCSType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector readData(Location location, AccessInfo aiToUse, uint dataLength, CardBehavior behaviorFlags) {
    // dataLength is a uint, so negative lengths cannot be passed. The ByteVector is built before
    // the exception check, so on a failed read it is never returned and is left to its finalizer.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.CPS3StorageCardService_readData(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), dataLength, (int)behaviorFlags), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
