/*
 * Wraps a native Wiegand35Format object for .NET. Each method passes the stored handle to the
 * matching liblogicalaccess_dataPINVOKE function, then checks SWIGPendingException and rethrows
 * anything the native side recorded, so a native error becomes a managed exception right after the
 * call. The constructor hands the StaticFormat base an upcast pointer and records in
 * swigCMemOwnDerived whether this class must delete the native object. Dispose, called directly or
 * from the finalizer, deletes that object at most once, clears the handle and then disposes the
 * base. The three static parity methods need no instance and read only the BitsetStream passed in.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

public class Wiegand35Format : StaticFormat {
  /// <summary>
  /// This class's handle to the native object; HandleRef keeps this wrapper reachable while a
  /// platform invoke call using it runs. Dispose resets it to a zero handle, after which every
  /// method here passes a zero pointer to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object; it is cleared before the delete, so a later
  /// Dispose cannot delete the object again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives true and the pointer returned by the upcast call, whatever cMemoryOwn
  /// says; only swigCMemOwnDerived follows the caller's flag.
  /// </summary>
  internal Wiegand35Format(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Wiegand35Format_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Wiegand35Format obj) {
    // A null wrapper maps to a zero handle, so a null argument reaches native code as a zero
    // pointer rather than throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Wiegand35Format() {
    Dispose();
  }

  public override void Dispose() {
    // The lock stops two Dispose calls on different threads from both seeing a nonzero handle and
    // both calling delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_Wiegand35Format(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs on every Dispose, even when the handle was already zero, so the finalizer does not
      // run after an explicit Dispose; base.Dispose follows for the base class.
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Allocates a new native object and takes ownership of it through the true flag. The check
  /// afterwards turns a native construction failure into a managed exception.
  /// </summary>
  public Wiegand35Format() : this(liblogicalaccess_dataPINVOKE.new_Wiegand35Format(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    // The native result is returned only when no exception is pending; otherwise the pending
    // exception is thrown and the value is dropped. Every getter here follows the same order.
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ushort getCompanyCode() {
    ushort ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_getCompanyCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setCompanyCode(ushort companyCode) {
    // The ushort goes to native code as given, with no range check on this side.
    liblogicalaccess_dataPINVOKE.Wiegand35Format_setCompanyCode(swigCPtr, companyCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public static byte getLeftParity1(BitsetStream data) {
    // Static, so no Wiegand35Format instance is involved; only the stream's handle, taken through
    // BitsetStream.getCPtr, reaches native code.
    byte ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_getLeftParity1(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getLeftParity2(BitsetStream data) {
    byte ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_getLeftParity2(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte getRightParity(BitsetStream data) {
    byte ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_getRightParity(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // The returned native pointer is wrapped with true as the second argument, the same
    // ownership-flag pattern this class's own constructor uses.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.Wiegand35Format_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    // The vector is passed by its native handle, not as a managed copy.
    liblogicalaccess_dataPINVOKE.Wiegand35Format_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getFormatLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    // indexByte is passed by ref, so the caller sees any change the native side makes to it once
    // the call returns.
    liblogicalaccess_dataPINVOKE.Wiegand35Format_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // The native integer is cast to FormatType. C# accepts a value that has no matching enum
    // member without error.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Wiegand35Format_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    // parentNode is a raw pointer passed through unchanged, and this wrapper does not check it;
    // unSerialize treats node the same way.
    liblogicalaccess_dataPINVOKE.Wiegand35Format_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.Wiegand35Format_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkSkeleton(Format format) {
    // The other format goes by its Format handle, so an instance of any Format subclass can be
    // passed.
    bool ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool needUserConfigurationToBeUse() {
    bool ret = liblogicalaccess_dataPINVOKE.Wiegand35Format_needUserConfigurationToBeUse(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
