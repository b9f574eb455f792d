/*
 * Reads, writes and erases data on a DESFire card through a native storage service tied to a Chip.
 * Callers describe where data sits with a Location and how to reach it with AccessInfo objects.
 * The wrapper forwards these as native pointers and passes CardBehavior flags as their int value.
 * Results come back as ByteVector wrappers that own the returned native buffers, and every call
 * rethrows any error the native side recorded.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DESFireStorageCardService : StorageCardService {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The StorageCardService base always owns the upcast pointer; cMemoryOwn decides only whether
  /// Dispose deletes cPtr.
  /// </summary>
  internal DESFireStorageCardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireStorageCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireStorageCardService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireStorageCardService() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireStorageCardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public DESFireStorageCardService(Chip chip) : this(liblogicalaccess_cardPINVOKE.new_DESFireStorageCardService(Chip.getCPtr(chip)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCSType() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireStorageCardService_getCSType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The parameterless erase is a separate virtual native entry, not a call to the located overload
  /// with default arguments.
  /// </summary>
  public virtual void erase() {
    liblogicalaccess_cardPINVOKE.DESFireStorageCardService_erase__SWIG_0(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void erase(Location location, AccessInfo aiToUse) {
    liblogicalaccess_cardPINVOKE.DESFireStorageCardService_erase__SWIG_1(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// aiToUse and aiToWrite go as two separate native pointers, a null one arriving as a null
  /// pointer. behaviorFlags goes as its int value, so combined flag bits pass through unchanged.
  /// </summary>
  public override void writeData(Location location, AccessInfo aiToUse, AccessInfo aiToWrite, ByteVector data, CardBehavior behaviorFlags) {
    liblogicalaccess_cardPINVOKE.DESFireStorageCardService_writeData(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), AccessInfo.getCPtr(aiToWrite), ByteVector.getCPtr(data), (int)behaviorFlags);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector readData(Location location, AccessInfo aiToUse, uint dataLength, CardBehavior behaviorFlags) {
    // There is no zero check here: the returned pointer is always wrapped with ownership, so the
    // ByteVector frees the native buffer when disposed or finalised.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireStorageCardService_readData(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), dataLength, (int)behaviorFlags), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector readDataHeader(Location location, AccessInfo aiToUse) {
    // The header is returned the same way, as an owning ByteVector built before the pending-error
    // check.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireStorageCardService_readDataHeader(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
