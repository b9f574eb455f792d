/*
 * Exposes a native Wiegand26Format object to managed code. The public constructor creates the
 * native object and takes ownership of it. Each method passes the stored pointer to its
 * liblogicalaccess_dataPINVOKE entry point and then rethrows any recorded native exception. The
 * wrapper caches no values, so every read and write goes to the native object. Disposal releases
 * this level's pointer first, then WiegandFormat's.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class Wiegand26Format : WiegandFormat {
  /// <summary>
  /// Pointer to the Wiegand26Format object itself. It is kept apart from the upcast pointer held by
  /// WiegandFormat.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before deletion, so the native object is deleted at most once.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal new static HandleRef getCPtr(Wiegand26Format obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The base always owns its upcast pointer, while cMemoryOwn governs only this level.
  /// </summary>
  internal Wiegand26Format(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Wiegand26Format_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~Wiegand26Format() {
    Dispose();
  }

  /// <summary>
  /// The instance lock keeps the finalizer and explicit calls apart. After this level is released,
  /// WiegandFormat releases its own pointer.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_Wiegand26Format(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The native object is created and wrapped as owned before the pending-exception check. If
  /// native construction recorded an error, the constructor throws it.
  /// </summary>
  public Wiegand26Format() : this(liblogicalaccess_dataPINVOKE.new_Wiegand26Format(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Facility code is a byte here, range 0 to 255. Wiegand34WithFacilityFormat uses ushort instead.
  /// </summary>
  public byte getFacilityCode() {
    byte ret = liblogicalaccess_dataPINVOKE.Wiegand26Format_getFacilityCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The byte parameter means no value above 255 can reach native code through this method.
  /// </summary>
  public void setFacilityCode(byte facilityCode) {
    liblogicalaccess_dataPINVOKE.Wiegand26Format_setFacilityCode(swigCPtr, facilityCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand26Format_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand26Format_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream getLinearDataWithoutParity() {
    // Each call returns a new owned wrapper, so every result needs its own disposal.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.Wiegand26Format_getLinearDataWithoutParity(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ByteVector is passed by pointer, and a null vector becomes a zero pointer.
  /// </summary>
  public override void setLinearDataWithoutParity(ByteVector data) {
    liblogicalaccess_dataPINVOKE.Wiegand26Format_setLinearDataWithoutParity(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getFormatLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand26Format_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// indexByte is passed by reference, so any change the native side makes is visible to the caller
  /// after the call returns.
  /// </summary>
  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    liblogicalaccess_dataPINVOKE.Wiegand26Format_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native integer is cast directly to FormatType without a range check.
  /// </summary>
  public override FormatType getType() {
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Wiegand26Format_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.Wiegand26Format_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.Wiegand26Format_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand26Format_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The other format goes through Format.getCPtr, so null is passed as a zero pointer and not
  /// rejected here.
  /// </summary>
  public override bool checkSkeleton(Format format) {
    bool ret = liblogicalaccess_dataPINVOKE.Wiegand26Format_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
