/*
 * Wraps a native raw-data format object so managed code can read its name, type and lengths, move
 * its bytes in and out as linear or raw data, check it against another format, and serialize it
 * against native nodes. Every member passes the held native handle to a
 * liblogicalaccess_dataPINVOKE entry point and rethrows any exception the native call left pending
 * before returning. The object carries two native handles: its own, and the upcast pointer handed
 * to the StaticFormat base. Dispose releases them in that order.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class RawFormat : StaticFormat {
  /// <summary>
  /// Raw native pointer for this object. HandleRef ties it to the wrapper, so the wrapper stays
  /// reachable for the length of each native call that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object through delete_RawFormat. It is kept apart
  /// from the ownership flag the base constructor receives.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the pointer converted by RawFormat_SWIGSmartPtrUpcast, with its ownership
  /// flag fixed at true. cMemoryOwn governs only this derived handle.
  /// </summary>
  internal RawFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.RawFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RawFormat obj) {
    // A null wrapper maps to a zero handle, so null arguments reach native code as a null pointer
    // instead of throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RawFormat() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // The zero check makes Dispose idempotent: a later finalizer run or a repeated call finds
      // the handle cleared and skips the delete.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_RawFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base is released last, still under the lock, after this derived handle has been
      // cleared.
      base.Dispose();
    }
  }

  public RawFormat() : this(liblogicalaccess_dataPINVOKE.new_RawFormat(), true) {
    // If new_RawFormat left an exception pending, it is thrown here after the wrapper already
    // holds the pointer. The finalizer can still run Dispose on that wrapper.
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.RawFormat_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.RawFormat_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override FormatType getType() {
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.RawFormat_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.RawFormat_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.RawFormat_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.RawFormat_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override uint getFieldLength(string field) {
    uint ret = liblogicalaccess_dataPINVOKE.RawFormat_getFieldLength(swigCPtr, field);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // The returned vector is built with the ownership flag set, the same flag this file's wrappers
    // use to decide whether Dispose deletes the native object.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.RawFormat_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.RawFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public ByteVector getRawData() {
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.RawFormat_getRawData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setRawData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.RawFormat_setRawData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool checkSkeleton(Format format) {
    bool ret = liblogicalaccess_dataPINVOKE.RawFormat_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool needUserConfigurationToBeUse() {
    bool ret = liblogicalaccess_dataPINVOKE.RawFormat_needUserConfigurationToBeUse(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
