/*
 * Exposes a native 40-bit format with a facility code as a managed StaticFormat subclass. The
 * constructor gives the base class an upcast pointer to the same native object, so this wrapper
 * holds two pointers. Calls specific to this class go through its own pointer, and calls inherited
 * from the base go through the base's pointer. Byte data moves as ByteVector and BitsetStream
 * wrappers passed by pointer. Each call checks the native pending-exception slot afterward and
 * rethrows what it finds. Dispose clears this class's pointer under a lock and then calls the base
 * Dispose.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class HIDHoneywell40BitFormat : StaticFormat {
  private HandleRef swigCPtr;
  /// <summary>
  /// Tracks ownership of the derived pointer alone; the upcast pointer's ownership lives in the
  /// base class.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// true is passed for the upcast pointer regardless of cMemoryOwn, so the base side's ownership
  /// never follows the caller's flag.
  /// </summary>
  internal HIDHoneywell40BitFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(HIDHoneywell40BitFormat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~HIDHoneywell40BitFormat() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zero handle means Dispose already ran, so a second call skips deletion but still
      // suppresses finalization and reaches the base.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_HIDHoneywell40BitFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base Dispose is called inside the lock, after this level is cleared, so the derived
      // pointer is gone before the base handles its own.
      base.Dispose();
    }
  }

  public HIDHoneywell40BitFormat() : this(liblogicalaccess_dataPINVOKE.new_HIDHoneywell40BitFormat(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ushort getFacilityCode() {
    ushort ret = liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_getFacilityCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The facility code is stored on the native object, and a native error such as an invalid value
  /// surfaces as a thrown exception here.
  /// </summary>
  public void setFacilityCode(ushort facilityCode) {
    liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_setFacilityCode(swigCPtr, facilityCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static and instance-free: rpNo is passed unchanged with the stream, and a null stream becomes
  /// a zero pointer through getCPtr.
  /// </summary>
  public static byte getRightParity(BitsetStream data, byte rpNo) {
    byte ret = liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_getRightParity(BitsetStream.getCPtr(data), rpNo);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // The new ByteVector is marked as owner of the native result, so disposing it frees that
    // buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getFormatLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Because indexByte is a ref parameter, any position the native side writes back to it is
  /// returned to the caller.
  /// </summary>
  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // A plain cast from the native integer: values outside FormatType's named members pass through
    // without an exception.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// node is forwarded as a raw pointer; nothing on the managed side checks it before the native
  /// call.
  /// </summary>
  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkSkeleton(Format format) {
    // Format.getCPtr turns a null argument into a zero pointer, so how null is handled is left to
    // the native comparison.
    bool ret = liblogicalaccess_dataPINVOKE.HIDHoneywell40BitFormat_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
