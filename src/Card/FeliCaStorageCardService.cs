/*
 * Wraps a native storage service tied to a chip and forwards erase, write, read and header-read
 * requests, each of which takes a Location and AccessInfo. Arguments become native handles through
 * getCPtr, behaviour flags are cast to int, and read results come back as owning ByteVector
 * wrappers. Each call rethrows any exception the native side left pending. The base
 * StorageCardService wrapper receives the upcast pointer, and Dispose releases this level before
 * calling the base.
 */
namespace LibLogicalAccess.Card
{

using System;
using System.Runtime.InteropServices;

public class FeliCaStorageCardService : StorageCardService {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal FeliCaStorageCardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.FeliCaStorageCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FeliCaStorageCardService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FeliCaStorageCardService() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_FeliCaStorageCardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The chip crosses as its base Chip handle, so any Chip subclass can be passed. A null becomes a
  /// zero handle that is not checked here.
  /// </summary>
  public FeliCaStorageCardService(Chip chip) : this(liblogicalaccess_cardPINVOKE.new_FeliCaStorageCardService(Chip.getCPtr(chip)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCSType() {
    string ret = liblogicalaccess_cardPINVOKE.FeliCaStorageCardService_getCSType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void erase(Location location, AccessInfo aiToUse) {
    // Location and access info cross as base-class handles. A null for either arrives natively as
    // a zero handle.
    liblogicalaccess_cardPINVOKE.FeliCaStorageCardService_erase(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void writeData(Location location, AccessInfo aiToUse, AccessInfo aiToWrite, ByteVector data, CardBehavior behaviorFlags) {
    // Two AccessInfo handles are passed: aiToUse for this operation and aiToWrite as a separate
    // argument. behaviorFlags is cast to int, so combined enum values keep their bits.
    liblogicalaccess_cardPINVOKE.FeliCaStorageCardService_writeData(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), AccessInfo.getCPtr(aiToWrite), ByteVector.getCPtr(data), (int)behaviorFlags);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector readData(Location location, AccessInfo aiToUse, uint dataLength, CardBehavior behaviorFlags) {
    // dataLength is passed unchanged as an unsigned count. The returned vector is owning and is
    // released when it is disposed or finalized.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.FeliCaStorageCardService_readData(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), dataLength, (int)behaviorFlags), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector readDataHeader(Location location, AccessInfo aiToUse) {
    // Same owning-result pattern as readData, but without a length or behaviour flags.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.FeliCaStorageCardService_readDataHeader(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
