/*
 * Exposes a native Wiegand34WithFacilityFormat object, layered on Wiegand34Format. Each method
 * passes this level's pointer to its own liblogicalaccess_dataPINVOKE entry point and rethrows any
 * recorded native exception. Ownership spans three levels: this class, Wiegand34Format and
 * WiegandFormat each hold a pointer. Dispose releases them in that order through the chain of base
 * calls. Methods not redeclared here, such as getDataLength, run against the Wiegand34Format
 * pointer.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Adds facility-code accessors and overrides the linear-data and format methods of
/// Wiegand34Format.
/// </summary>
public class Wiegand34WithFacilityFormat : Wiegand34Format {
  /// <summary>
  /// Private to this level, so it does not replace the Wiegand34Format pointer of the same name.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from cMemoryOwn and cleared before deletion.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal new static HandleRef getCPtr(Wiegand34WithFacilityFormat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Wiegand34Format receives the upcast pointer as owner, whatever cMemoryOwn says.
  /// </summary>
  internal Wiegand34WithFacilityFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~Wiegand34WithFacilityFormat() {
    Dispose();
  }

  /// <summary>
  /// Releases this level first, then base.Dispose releases Wiegand34Format and in turn
  /// WiegandFormat.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_Wiegand34WithFacilityFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The wrapper owns the new native object. Any exception from native construction is thrown after
  /// wrapping.
  /// </summary>
  public Wiegand34WithFacilityFormat() : this(liblogicalaccess_dataPINVOKE.new_Wiegand34WithFacilityFormat(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Facility code is a ushort here, range 0 to 65535, wider than the byte used by Wiegand26Format.
  /// </summary>
  public ushort getFacilityCode() {
    ushort ret = liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_getFacilityCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Values above 65535 cannot be expressed by the ushort parameter, so they never reach native
  /// code.
  /// </summary>
  public void setFacilityCode(ushort facilityCode) {
    liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_setFacilityCode(swigCPtr, facilityCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override BitsetStream getLinearDataWithoutParity() {
    // Returns a new owned wrapper on each call.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_getLinearDataWithoutParity(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearDataWithoutParity(ByteVector data) {
    liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_setLinearDataWithoutParity(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the virtual in Wiegand34Format, so calls through a base reference use this level's
  /// native entry point.
  /// </summary>
  public override uint getFormatLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// indexByte is passed by reference, and the caller sees any value the native side leaves in it.
  /// </summary>
  public override void setFormatLinearData(ByteVector data, ref uint indexByte) {
    liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // The native integer is cast to FormatType without validation.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode passes through as a raw pointer, and its lifetime stays with the caller.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null format becomes a zero pointer through Format.getCPtr.
  /// </summary>
  public override bool checkSkeleton(Format format) {
    bool ret = liblogicalaccess_dataPINVOKE.Wiegand34WithFacilityFormat_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
