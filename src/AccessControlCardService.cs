/*
 * Wraps a native access-control card service bound to a chip. It forwards format reads and writes,
 * PACS bit extraction and writing, format listing and a payload-signature query. Like the other
 * wrappers, it keeps its own native handle next to an upcast handle held by CardService, and
 * Dispose releases the derived one before base disposal. Results come back as ByteVector,
 * FormatVector or SignatureResult wrappers marked as owners, except readFormat, whose Format is
 * built with ownership false. After each native call a pending native exception is rethrown.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class AccessControlCardService : CardService {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the upcast pointer with ownership true; cMemoryOwn affects only the derived
  /// handle kept here.
  /// </summary>
  internal AccessControlCardService(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.AccessControlCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(AccessControlCardService obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~AccessControlCardService() {
    Dispose();
  }

  public override void Dispose() {
    // The flag is cleared and the handle zeroed before base.Dispose, so an explicit Dispose
    // followed by the finalizer deletes once.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_AccessControlCardService(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The chip's native handle goes to the native constructor, and the resulting service is owned by
  /// this wrapper.
  /// </summary>
  public AccessControlCardService(Chip chip) : this(liblogicalaccess_corePINVOKE.new_AccessControlCardService(Chip.getCPtr(chip)), true) {
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCSType() {
    string ret = liblogicalaccess_corePINVOKE.AccessControlCardService_getCSType(swigCPtr);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Format readFormat(Format format, Location location, AccessInfo aiToUse) {
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.AccessControlCardService_readFormat(swigCPtr, Format.getCPtr(format), Location.getCPtr(location), AccessInfo.getCPtr(aiToUse));
    // createFormat builds the managed Format with ownership false, so this wrapper does not delete
    // it. It runs before the pending-exception check, so it receives the pointer even when the
    // native read reported an error.
    Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SignatureResult IKS_getPayloadSignature() {
    SignatureResult ret = new SignatureResult(liblogicalaccess_corePINVOKE.AccessControlCardService_IKS_getPayloadSignature(swigCPtr), true);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool writeFormat(Format format, Location location, AccessInfo aiToUse, AccessInfo aiToWrite) {
    // aiToUse and aiToWrite pass as separate handles; the native result comes back as a plain
    // bool.
    bool ret = liblogicalaccess_corePINVOKE.AccessControlCardService_writeFormat(swigCPtr, Format.getCPtr(format), Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), AccessInfo.getCPtr(aiToWrite));
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual FormatVector getSupportedFormatList() {
    FormatVector ret = new FormatVector(liblogicalaccess_corePINVOKE.AccessControlCardService_getSupportedFormatList(swigCPtr), true);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public FormatVector getHIDWiegandFormatList() {
    FormatVector ret = new FormatVector(liblogicalaccess_corePINVOKE.AccessControlCardService_getHIDWiegandFormatList(swigCPtr), true);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector getPACSBits(PACS_EXTRACTION_MODE arg0) {
    // The extraction mode crosses the native boundary as its underlying int value.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.AccessControlCardService_getPACSBits(swigCPtr, (int)arg0), true);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void writePACSBit(ByteVector pacsbits) {
    liblogicalaccess_corePINVOKE.AccessControlCardService_writePACSBit(swigCPtr, ByteVector.getCPtr(pacsbits));
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Read once from native code when the type initialises and cast to CardServiceType; every
  /// instance shares this value.
  /// </summary>
  public static readonly CardServiceType service_type_ = (CardServiceType)liblogicalaccess_corePINVOKE.AccessControlCardService_service_type__get();
}

}
