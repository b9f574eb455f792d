/*
 * Wraps a native Wiegand37Format object as a subclass of WiegandFormat. Every call forwards the
 * stored handle to a liblogicalaccess_dataPINVOKE function and then rethrows any exception the
 * native side left pending. The constructor hands an upcast pointer to the WiegandFormat base,
 * whose Dispose runs after this class has dealt with its own handle. The parity-free accessors
 * override WiegandFormat's virtual ones, and Wiegand37WithFacilityFormat overrides the virtual
 * format linear data methods.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

public class Wiegand37Format : WiegandFormat {
  /// <summary>
  /// This class's view of the native object. WiegandFormat keeps a separate handle, built from the
  /// upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// cMemoryOwn decides only whether this class deletes the native object; the base is always
  /// passed true.
  /// </summary>
  internal Wiegand37Format(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Wiegand37Format_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Wiegand37Format obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Wiegand37Format() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Skipped once the handle is zero, so repeated Dispose calls, from user code or from the
      // finalizer, do not call delete again.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_Wiegand37Format(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Owning constructor: it allocates the native object and makes this wrapper responsible for
  /// deleting it.
  /// </summary>
  public Wiegand37Format() : this(liblogicalaccess_dataPINVOKE.new_Wiegand37Format(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand37Format_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand37Format_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream getLinearDataWithoutParity() {
    // Overrides WiegandFormat's method, so a WiegandFormat reference to this object calls the
    // Wiegand37Format native function. The result is wrapped with true as the second argument.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.Wiegand37Format_getLinearDataWithoutParity(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearDataWithoutParity(ByteVector data) {
    liblogicalaccess_dataPINVOKE.Wiegand37Format_setLinearDataWithoutParity(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Virtual and overridden by Wiegand37WithFacilityFormat, so a call through a Wiegand37Format
  /// reference reaches the subclass's native function when the object is of that type.
  /// </summary>
  public virtual uint getFormatLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand37Format_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    // indexByte travels by ref, and the caller sees whatever value the native side leaves in it.
    liblogicalaccess_dataPINVOKE.Wiegand37Format_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // The cast accepts any native integer, including one with no named FormatType member.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Wiegand37Format_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Not virtual, so which serialize runs depends on the static type of the reference;
  /// Wiegand37WithFacilityFormat declares its own.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.Wiegand37Format_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.Wiegand37Format_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand37Format_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkSkeleton(Format format) {
    // The other format is passed by its Format handle, so an instance of any Format subclass can
    // be checked.
    bool ret = liblogicalaccess_dataPINVOKE.Wiegand37Format_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
