namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Facility-code card format with a checksum. Each call rethrows any pending native error before
/// returning.
/// </summary>
public class BariumFerritePCSCFormat : StaticFormat {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base holds the upcast pointer. This class tracks the derived pointer and whether it must
  /// delete it.
  /// </summary>
  internal BariumFerritePCSCFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BariumFerritePCSCFormat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BariumFerritePCSCFormat() {
    Dispose();
  }

  public override void Dispose() {
    // Shared by the finalizer and explicit disposal. The lock and the zeroed pointer keep the
    // native delete to a single call.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_BariumFerritePCSCFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// A wrapper built here owns the new native object. A native failure is raised only after the
  /// pointer has been stored.
  /// </summary>
  public BariumFerritePCSCFormat() : this(liblogicalaccess_dataPINVOKE.new_BariumFerritePCSCFormat(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_getDataLength(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_getName(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The facility code is a ushort, so values are limited to 0 through 65535.
  /// </summary>
  public ushort getFacilityCode() {
    ushort ret = liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_getFacilityCode(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setFacilityCode(ushort facilityCode) {
    liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_setFacilityCode(swigCPtr, facilityCode); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector getLinearData() {
    // The caller receives an owning vector and should dispose it to free the native buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_getLinearData(swigCPtr), true); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data)); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getFormatLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data)); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// indexByte is passed by reference, so the value the native side writes back is what the caller
  /// sees afterwards.
  /// </summary>
  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // An unchecked enum cast: unnamed native values pass through as plain numbers.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_getType(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_serialize(swigCPtr, parentNode); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_unSerialize(swigCPtr, node); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_getDefaultXmlNodeName(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkSkeleton(Format format) {
    bool ret = liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_checkSkeleton(swigCPtr, Format.getCPtr(format)); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so a checksum can be computed without a format instance. A null vector is sent as a
  /// zero pointer.
  /// </summary>
  public static byte calcChecksum(ByteVector data) {
    byte ret = liblogicalaccess_dataPINVOKE.BariumFerritePCSCFormat_calcChecksum(ByteVector.getCPtr(data)); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
