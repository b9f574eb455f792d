/*
 * Wraps a native static format object, exposing its name, length, type and linear data, skeleton
 * comparison and XML node serialization. It also exposes static parity helpers that need no format
 * instance and work on a caller's bit stream. Every call passes handles to a
 * liblogicalaccess_dataPINVOKE entry point and then rethrows any pending native exception.
 * Instances share one derived handle and one ownership flag. Dispose deletes the native object
 * when it is owned, zeroes the handle, then calls the base class's Dispose.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class DataClockFormat : StaticFormat {
  /// <summary>
  /// Native pointer as this type, tied to this wrapper by HandleRef; zeroed by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from cMemoryOwn, and cleared before delete_DataClockFormat so that a repeated Dispose
  /// cannot delete twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Ownership true is always passed to the base with the upcast pointer, whatever the caller's
  /// cMemoryOwn.
  /// </summary>
  internal DataClockFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.DataClockFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataClockFormat obj) {
    // Null becomes a zero handle rather than an exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataClockFormat() {
    // Runs the same release path for wrappers that were never disposed explicitly.
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zero handle means already released; SuppressFinalize and base.Dispose still run on every
      // call.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_DataClockFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The new native object is owned by this wrapper (ownership true).
  /// </summary>
  public DataClockFormat() : this(liblogicalaccess_dataPINVOKE.new_DataClockFormat(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getRightParity(BitsetStream data, ParityType type, UIntCollection locations) {
    // Static, so no instance is needed. The ParityType goes to native code as its int value. The
    // bit stream and locations go as handles, so a null argument arrives as a zero pointer.
    byte ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getRightParity(BitsetStream.getCPtr(data), (int)type, UIntCollection.getCPtr(locations));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getRightParity1(BitsetStream data) {
    // Each numbered variant takes only the bit stream and calls its own native entry point. Its
    // byte result is returned unchanged.
    byte ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getRightParity1(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getRightParity2(BitsetStream data) {
    byte ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getRightParity2(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getRightParity3(BitsetStream data) {
    byte ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getRightParity3(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getRightParity4(BitsetStream data) {
    byte ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getRightParity4(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // Returned vector wrapped with ownership true, so the caller's ByteVector owns the native copy
    // it points to.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.DataClockFormat_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.DataClockFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getFormatLinearData(ByteVector data) {
    // The caller supplies the vector used by the native call; the uint is returned as the native
    // side gives it.
    uint ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    // indexByte is passed by reference. Any value the native code writes is already in the
    // caller's variable before the pending-exception check, including when that check throws.
    liblogicalaccess_dataPINVOKE.DataClockFormat_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // Native int cast to FormatType with no range check.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.DataClockFormat_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public  void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.DataClockFormat_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public  void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.DataClockFormat_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.DataClockFormat_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkSkeleton(Format format) {
    // Format.getCPtr maps a null format to a zero pointer before the native comparison.
    bool ret = liblogicalaccess_dataPINVOKE.DataClockFormat_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
