namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Wraps a native access descriptor. The native object is freed only if this wrapper was created as
/// its owner.
/// </summary>
public class AccessInfo : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class gets its own handle to the upcast pointer, so this class keeps a separate
  /// pointer and ownership flag for the derived part.
  /// </summary>
  internal AccessInfo(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.AccessInfo_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AccessInfo obj) {
    // A null wrapper becomes a zero pointer, so native calls receive null for a null argument.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AccessInfo() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Zeroing the pointer after the first pass means later Dispose calls, including the
      // finalizer's, skip the delete.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_AccessInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual void generateInfos() {
    // Native errors are stored as pending and rethrown here. The check has to stay right after the
    // native call.
    liblogicalaccess_dataPINVOKE.AccessInfo_generateInfos(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string getCardType() {
    string ret = liblogicalaccess_dataPINVOKE.AccessInfo_getCardType(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string generateSimpleKey(uint keySize) {
    string ret = liblogicalaccess_dataPINVOKE.AccessInfo_generateSimpleKey(keySize); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string generateSimpleDESKey(uint keySize) {
    string ret = liblogicalaccess_dataPINVOKE.AccessInfo_generateSimpleDESKey(keySize); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool IsEqual(AccessInfo ai) {
    bool ret = liblogicalaccess_dataPINVOKE.AccessInfo_IsEqual(swigCPtr, AccessInfo.getCPtr(ai)); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool IsDifferent(AccessInfo ai) {
    // This has its own native entry and does not negate IsEqual, so overriding IsEqual leaves it
    // unchanged.
    bool ret = liblogicalaccess_dataPINVOKE.AccessInfo_IsDifferent(swigCPtr, AccessInfo.getCPtr(ai)); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
