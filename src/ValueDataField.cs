/*
 * Exposes a native value data field to managed code. Each public method passes the stored native
 * pointer and its arguments to the matching liblogicalaccess_dataPINVOKE entry point. It then
 * rethrows any exception the native side recorded during that call. Object results come back as
 * new wrappers that own their native object, and a zero pointer becomes null. The instance keeps
 * its own pointer and ownership flag and hands an upcast pointer to DataField, so disposal
 * releases this level first and then the base.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class ValueDataField : DataField {
  /// <summary>
  /// Native pointer for this level of the hierarchy. HandleRef ties it to this wrapper, so the
  /// wrapper cannot be collected while a native call that received it is still running. Dispose
  /// zeroes it, and later calls pass a null pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete its native object. It is cleared before the delete, so
  /// a second Dispose or the finalizer cannot delete the object twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Lets other wrappers pass this object to native calls. A null argument becomes a zero handle,
  /// so native code receives a null pointer and nothing is thrown here.
  /// </summary>
  internal new static HandleRef getCPtr(ValueDataField obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The base always receives the upcast pointer as its owner. cMemoryOwn decides only whether this
  /// level deletes its own pointer.
  /// </summary>
  internal ValueDataField(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.ValueDataField_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Runs the same Dispose as explicit cleanup, so native memory is still released if the caller
  /// never disposes.
  /// </summary>
  ~ValueDataField() {
    Dispose();
  }

  /// <summary>
  /// Locking on the instance stops the finalizer and an explicit call from releasing the pointer at
  /// the same time. The handle check makes repeated calls a no-op at this level, but base.Dispose
  /// still runs each time.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_ValueDataField(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The native integer is cast straight to DataFieldType, so a value with no matching member still
  /// comes through as that number rather than an error.
  /// </summary>
  public override DataFieldType getDFType() {
    DataFieldType ret = (DataFieldType)liblogicalaccess_dataPINVOKE.ValueDataField_getDFType(swigCPtr);
    // Native failures surface only here, as a managed exception, after the native call has already
    // returned.
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setDataLength(uint length) {
    liblogicalaccess_dataPINVOKE.ValueDataField_setDataLength(swigCPtr, length);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public DataRepresentation getDataRepresentation() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.ValueDataField_getDataRepresentation(swigCPtr);
    // A zero pointer maps to null. Otherwise the new wrapper takes ownership, and disposing it
    // frees the returned native object.
    DataRepresentation ret = (cPtr == IntPtr.Zero) ? null : new DataRepresentation(cPtr, true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setDataRepresentation(DataRepresentation encoding) {
    // A null encoding reaches the native setter as a zero pointer through getCPtr.
    liblogicalaccess_dataPINVOKE.ValueDataField_setDataRepresentation(swigCPtr, DataRepresentation.getCPtr(encoding));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public DataType getDataType() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.ValueDataField_getDataType(swigCPtr);
    DataType ret = (cPtr == IntPtr.Zero) ? null : new DataType(cPtr, true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setDataType(DataType encoding) {
    liblogicalaccess_dataPINVOKE.ValueDataField_setDataType(swigCPtr, DataType.getCPtr(encoding));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setIsFixedField(bool isFixed) {
    liblogicalaccess_dataPINVOKE.ValueDataField_setIsFixedField(swigCPtr, isFixed);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool getIsFixedField() {
    bool ret = liblogicalaccess_dataPINVOKE.ValueDataField_getIsFixedField(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setIsIdentifier(bool isIdentifier) {
    liblogicalaccess_dataPINVOKE.ValueDataField_setIsIdentifier(swigCPtr, isIdentifier);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool getIsIdentifier() {
    bool ret = liblogicalaccess_dataPINVOKE.ValueDataField_getIsIdentifier(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns nothing, so any result must be written by native code into the stream it is given.
  /// </summary>
  public void convertNumericData(BitsetStream data, ulong field, uint fieldlen) {
    liblogicalaccess_dataPINVOKE.ValueDataField_convertNumericData(swigCPtr, BitsetStream.getCPtr(data), field, fieldlen);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns nothing, so converted bits can reach the caller only through the stream wrappers
  /// passed in. A null stream is sent as a zero pointer.
  /// </summary>
  public void convertBinaryData(BitsetStream data, uint fieldlen, BitsetStream convertedData) {
    liblogicalaccess_dataPINVOKE.ValueDataField_convertBinaryData(swigCPtr, BitsetStream.getCPtr(data), fieldlen, BitsetStream.getCPtr(convertedData));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// pos and fieldlen go to native code unchanged, and the numeric result comes back as a ulong.
  /// </summary>
  public ulong revertNumericData(BitsetStream data, uint pos, uint fieldlen) {
    ulong ret = liblogicalaccess_dataPINVOKE.ValueDataField_revertNumericData(swigCPtr, BitsetStream.getCPtr(data), pos, fieldlen);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BitsetStream revertBinaryData(BitsetStream data, uint pos, uint fieldlen) {
    // The returned native stream is wrapped as owned, so disposing the result frees it.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.ValueDataField_revertBinaryData(swigCPtr, BitsetStream.getCPtr(data), pos, fieldlen), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native pointer passed through untouched. The caller keeps it valid for the
  /// call and owns its lifetime; unSerialize treats its node the same way.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.ValueDataField_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.ValueDataField_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
