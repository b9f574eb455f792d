/*
 * Wraps a native Wiegand37WithFacilityFormat object as a subclass of Wiegand37Format and adds get
 * and set calls for a facility code. Every method sends this class's own handle to its
 * liblogicalaccess_dataPINVOKE function and then rethrows any exception the native side left
 * pending. Besides the handle held here, Wiegand37Format and WiegandFormat each hold one, set from
 * an upcast of the pointer below them. Dispose handles this class's handle first and then calls
 * down the base chain. The linear data methods override Wiegand37Format's, so callers holding a
 * base reference still reach this format's native code.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

public class Wiegand37WithFacilityFormat : Wiegand37Format {
  /// <summary>
  /// The handle for this class only; the Wiegand37Format base stores the upcast pointer in its own
  /// field.
  /// </summary>
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The upcast pointer goes to Wiegand37Format's internal constructor, which upcasts again for
  /// WiegandFormat. This class's own ownership comes only from cMemoryOwn.
  /// </summary>
  internal Wiegand37WithFacilityFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Wiegand37WithFacilityFormat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Wiegand37WithFacilityFormat() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          // Deletes through this class's native delete function. The base.Dispose call below then
          // runs Wiegand37Format's Dispose, which handles that class's handle in the same way.
          liblogicalaccess_dataPINVOKE.delete_Wiegand37WithFacilityFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Owning constructor. The pending-exception check throws if native construction failed.
  /// </summary>
  public Wiegand37WithFacilityFormat() : this(liblogicalaccess_dataPINVOKE.new_Wiegand37WithFacilityFormat(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    // Overrides Wiegand37Format.getName, so the facility variant's name is returned even through a
    // base reference.
    string ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ushort getFacilityCode() {
    // The facility code lives only in the native object; this wrapper keeps no copy, so each get
    // is a native call that returns the current value.
    ushort ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_getFacilityCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setFacilityCode(ushort facilityCode) {
    // The value is sent as given, with no range check on this side.
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_setFacilityCode(swigCPtr, facilityCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override BitsetStream getLinearDataWithoutParity() {
    // The returned native stream is wrapped with true as the second argument, like the other
    // wrapped results here.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_getLinearDataWithoutParity(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearDataWithoutParity(ByteVector data) {
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_setLinearDataWithoutParity(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getFormatLinearData(ByteVector data) {
    // Overrides the virtual method in Wiegand37Format, so a call through either type reaches the
    // facility variant's native function.
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setFormatLinearData(ByteVector data, ref uint indexByte) {
    // Passed by ref, so any change the native side makes to indexByte is visible to the caller
    // afterwards.
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // The native integer is cast to FormatType without a check that it is a defined member.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Declared without override, so it hides Wiegand37Format.serialize; a call through a
  /// Wiegand37Format reference runs the base's native serialize instead. unSerialize works the same
  /// way.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkSkeleton(Format format) {
    // Compares against any Format passed by handle; the answer comes entirely from native code.
    bool ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityFormat_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
