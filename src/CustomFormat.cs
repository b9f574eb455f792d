/*
 * Wraps a native custom format object so managed code can read and set its name, linear data and
 * skeleton data, compare skeletons, serialize to a native node and look up a field by position.
 * Every method forwards this wrapper's handle to a liblogicalaccess_dataPINVOKE entry point, then
 * rethrows any exception the native call left pending. The handle and its ownership flag are
 * shared by all methods and cleared by Dispose, which then hands over to the base class's Dispose.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class CustomFormat : Format {
  /// <summary>
  /// Native pointer as this type; HandleRef keeps this wrapper reachable for the length of each
  /// native call. Zeroed by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; cleared before the delete so that no
  /// later Dispose deletes it again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives the upcast pointer with ownership true, so only this flag follows the
  /// caller's cMemoryOwn.
  /// </summary>
  internal CustomFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.CustomFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CustomFormat obj) {
    // A null wrapper maps to a zero handle, so null arguments reach native calls as zero pointers.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CustomFormat() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // The lock serializes Dispose calls; once the handle is zero, only SuppressFinalize and
      // base.Dispose run again.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_CustomFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The chained constructor has already wrapped the new pointer before the pending exception is
  /// checked.
  /// </summary>
  public CustomFormat() : this(liblogicalaccess_dataPINVOKE.new_CustomFormat(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.CustomFormat_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setName(string name) {
    liblogicalaccess_dataPINVOKE.CustomFormat_setName(swigCPtr, name);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.CustomFormat_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // Wrapped with ownership true, so the returned ByteVector is responsible for the native
    // vector.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.CustomFormat_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.CustomFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool checkSkeleton(Format format) {
    bool ret = liblogicalaccess_dataPINVOKE.CustomFormat_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override FormatType getType() {
    // The native int is cast to FormatType without a range check.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.CustomFormat_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override uint getSkeletonLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.CustomFormat_getSkeletonLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setSkeletonLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.CustomFormat_setSkeletonLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public  void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.CustomFormat_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public  void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.CustomFormat_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.CustomFormat_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DataField getFieldForPosition(uint position) {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.CustomFormat_getFieldForPosition(swigCPtr, position);
    // Built with ownership false, so this DataField's Dispose skips delete_DataField. The pending
    // exception is checked only after the wrapper exists.
    DataField ret = liblogicalaccess_dataPINVOKE.createDataField(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
