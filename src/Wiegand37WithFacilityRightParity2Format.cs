/*
 * Wraps a native Wiegand37WithFacilityRightParity2Format object directly under StaticFormat, not
 * under WiegandFormat or Wiegand37Format, so a WiegandFormat reference can never hold it. Each
 * method forwards this class's handle, or a given BitsetStream, to a liblogicalaccess_dataPINVOKE
 * function and then rethrows any pending native exception. A facility code is read from and
 * written to the native object, and three static methods return a byte for a given bit stream
 * without an instance. The constructor gives StaticFormat an upcast pointer and keeps ownership of
 * the derived native object in swigCMemOwnDerived, which Dispose uses to delete it at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

public class Wiegand37WithFacilityRightParity2Format : StaticFormat {
  /// <summary>
  /// This class's handle. HandleRef keeps the wrapper alive during each native call, and Dispose
  /// resets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from cMemoryOwn; cleared before the native delete so the object is not deleted twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// StaticFormat always receives true together with the upcast pointer, whatever cMemoryOwn is.
  /// </summary>
  internal Wiegand37WithFacilityRightParity2Format(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Wiegand37WithFacilityRightParity2Format obj) {
    // A null wrapper becomes a zero handle, so the native function receives a zero pointer instead
    // of a managed exception being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Wiegand37WithFacilityRightParity2Format() {
    Dispose();
  }

  public override void Dispose() {
    // The lock serialises Dispose calls, so only one of them can pass the nonzero-handle check and
    // delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before delete_Wiegand37WithFacilityRightParity2Format runs, so
          // even a re-entrant call skips the delete.
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_Wiegand37WithFacilityRightParity2Format(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Suppresses finalization on every call, then passes disposal on to StaticFormat.
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Allocates and owns a new native object, and throws if native construction left an exception
  /// pending.
  /// </summary>
  public Wiegand37WithFacilityRightParity2Format() : this(liblogicalaccess_dataPINVOKE.new_Wiegand37WithFacilityRightParity2Format(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    // On a pending exception the native length is dropped and the exception is thrown instead.
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ushort getFacilityCode() {
    // The native object is the only store of the facility code, so the get always reflects the
    // last successful set.
    ushort ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getFacilityCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setFacilityCode(ushort facilityCode) {
    // The ushort is passed as given, with no range check on this side.
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_setFacilityCode(swigCPtr, facilityCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public static byte getLeftParity(BitsetStream data) {
    // Static: the result depends only on the stream passed in, and the stream's handle comes from
    // BitsetStream.getCPtr.
    byte ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getLeftParity(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getRightParity1(BitsetStream data) {
    // Static like getLeftParity, with the same stream-only input; getRightParity2 below follows
    // the same pattern.
    byte ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getRightParity1(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getRightParity2(BitsetStream data) {
    byte ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getRightParity2(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // The native result is wrapped in a new ByteVector with true as the second argument.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    // The vector goes to native code by its handle.
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getFormatLinearData(ByteVector data) {
    // The vector goes by handle, so any change the native side makes to its contents shows through
    // the same ByteVector object.
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    // indexByte is passed by ref, so the caller sees its value as native code left it.
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // The cast does not check that the native integer matches a named FormatType member.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    // parentNode is forwarded untouched as a raw pointer; unSerialize treats node the same way.
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkSkeleton(Format format) {
    // Any Format subclass can be passed, since only its Format handle is sent.
    bool ret = liblogicalaccess_dataPINVOKE.Wiegand37WithFacilityRightParity2Format_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
