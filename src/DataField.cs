/*
 * Wraps a native data field so managed code can get and set its name and position, read its length
 * and field type, and move its linear data in and out. It can also compare the field's skeleton
 * with another field and serialize it to a native node. Each method forwards the derived handle to
 * a liblogicalaccess_dataPINVOKE entry point and rethrows any pending native exception. Dispose
 * deletes the native field only when this wrapper owns it, zeroes the handle, then calls
 * XmlSerializable's Dispose.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class DataField : XmlSerializable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose calls delete_DataField. Wrappers made with cMemoryOwn false, such as
  /// those built by createDataField(cPtr, false), leave the native field alone.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always given ownership true for the upcast pointer; only this class's flag follows
  /// cMemoryOwn.
  /// </summary>
  internal DataField(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.DataField_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataField obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataField() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // The lock serializes Dispose calls; with a zero handle the delete is skipped but
      // base.Dispose still runs.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_DataField(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.DataField_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setPosition(uint position) {
    liblogicalaccess_dataPINVOKE.DataField_setPosition(swigCPtr, position);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint getPosition() {
    uint ret = liblogicalaccess_dataPINVOKE.DataField_getPosition(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual DataFieldType getDFType() {
    // The native int is cast to DataFieldType without checking that it names a defined member.
    DataFieldType ret = (DataFieldType)liblogicalaccess_dataPINVOKE.DataField_getDFType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public  void setName(string name) {
    liblogicalaccess_dataPINVOKE.DataField_setName(swigCPtr, name);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getName() {
    string ret = liblogicalaccess_dataPINVOKE.DataField_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BitsetStream getLinearData(BitsetStream data) {
    // The input stream goes in as a handle. The result is wrapped with ownership true, so the
    // returned BitsetStream owns its native object.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.DataField_getLinearData(swigCPtr, BitsetStream.getCPtr(data)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.DataField_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool checkSkeleton(DataField field) {
    // A null field arrives at native code as a zero pointer through getCPtr.
    bool ret = liblogicalaccess_dataPINVOKE.DataField_checkSkeleton(swigCPtr, DataField.getCPtr(field));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public  void serialize(IntPtr parentNode) {
    // parentNode is passed as a raw native pointer with no managed check.
    liblogicalaccess_dataPINVOKE.DataField_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public  void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.DataField_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
