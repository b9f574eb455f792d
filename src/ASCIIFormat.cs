namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Text-based card format. Every member forwards to the native object and rethrows any pending
/// native error once the call returns.
/// </summary>
public class ASCIIFormat : StaticFormat {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the upcast pointer. This class keeps the derived pointer and its own
  /// ownership flag.
  /// </summary>
  internal ASCIIFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.ASCIIFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ASCIIFormat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ASCIIFormat() {
    Dispose();
  }

  /// <summary>
  /// Runs from both explicit disposal and the finalizer. The lock stops two threads from deleting
  /// the native object twice.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete, so a later pass cannot free the same object
          // again.
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_ASCIIFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Called on every pass, including passes where the derived pointer was already zero.
      base.Dispose();
    }
  }

  /// <summary>
  /// Objects created here always own their native counterpart. The error check runs after the
  /// chained constructor has stored the pointer.
  /// </summary>
  public ASCIIFormat() : this(liblogicalaccess_dataPINVOKE.new_ASCIIFormat(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.ASCIIFormat_getDataLength(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.ASCIIFormat_getName(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override FormatType getType() {
    // The native integer is cast without a range check, so a value with no named FormatType member
    // still comes through.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.ASCIIFormat_getType(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The node is a raw native pointer. This wrapper neither owns nor frees it.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.ASCIIFormat_serialize(swigCPtr, parentNode); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.ASCIIFormat_unSerialize(swigCPtr, node); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.ASCIIFormat_getDefaultXmlNodeName(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // The returned vector owns its native buffer and frees it when disposed.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.ASCIIFormat_getLinearData(swigCPtr), true); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    // A null vector is passed to native code as a zero pointer.
    liblogicalaccess_dataPINVOKE.ASCIIFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data)); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getASCIIValue() {
    string ret = liblogicalaccess_dataPINVOKE.ASCIIFormat_getASCIIValue(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setASCIIValue(string value) {
    liblogicalaccess_dataPINVOKE.ASCIIFormat_setASCIIValue(swigCPtr, value); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint getASCIILength() {
    uint ret = liblogicalaccess_dataPINVOKE.ASCIIFormat_getASCIILength(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setASCIILength(uint length) {
    liblogicalaccess_dataPINVOKE.ASCIIFormat_setASCIILength(swigCPtr, length); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getPadding() {
    byte ret = liblogicalaccess_dataPINVOKE.ASCIIFormat_getPadding(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setPadding(byte padding) {
    liblogicalaccess_dataPINVOKE.ASCIIFormat_setPadding(swigCPtr, padding); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool checkSkeleton(Format format) {
    bool ret = liblogicalaccess_dataPINVOKE.ASCIIFormat_checkSkeleton(swigCPtr, Format.getCPtr(format)); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool needUserConfigurationToBeUse() {
    bool ret = liblogicalaccess_dataPINVOKE.ASCIIFormat_needUserConfigurationToBeUse(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
