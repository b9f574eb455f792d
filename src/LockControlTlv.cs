/*
 * Wraps a native lock-control TLV object so managed code can build one, read and change its
 * fields, write it to and read it from XML nodes, and convert it to and from raw TLV bytes. Each
 * method passes the stored native handle to liblogicalaccess_corePINVOKE. It then checks
 * SWIGPendingException, so a native error becomes a managed exception right after the call that
 * caused it. The class keeps its own handle and ownership flag beside the ones held by the NfcData
 * base. Dispose releases this class's handle first and the base's second.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class LockControlTlv : NfcData {
  /// <summary>
  /// Native pointer for this derived type. Dispose replaces it with a zero handle, after which
  /// every forwarding call passes a zero pointer to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper is responsible for deleting the native object; wrappers built
  /// with cMemoryOwn false leave deletion to whoever owns it.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is handed an upcast pointer and is always told it owns it, whatever cMemoryOwn says;
  /// only the derived flag follows the caller's choice.
  /// </summary>
  internal LockControlTlv(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.LockControlTlv_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LockControlTlv obj) {
    // A null wrapper maps to a zero handle, so static helpers such as lockControlToTLV pass null
    // on to native code instead of throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~LockControlTlv() {
    Dispose();
  }

  public override void Dispose() {
    // The lock makes a Dispose call and a finalizer on the same object run one after the other
    // rather than interleaved.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete call, so a repeated Dispose cannot delete the
          // same native object twice.
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_LockControlTlv(swigCPtr);
        }
        // With a zero handle stored, any later Dispose skips this block entirely.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Base cleanup runs last, after the derived handle is released, because the base holds its
      // own separate upcast handle.
      base.Dispose();
    }
  }

  public LockControlTlv() : this(liblogicalaccess_corePINVOKE.new_LockControlTlv__SWIG_0(), true) {
    // Native constructors report failures through the pending-exception slot, so this check runs
    // after the object has already been wrapped as owned.
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public LockControlTlv(ByteVector data) : this(liblogicalaccess_corePINVOKE.new_LockControlTlv__SWIG_1(ByteVector.getCPtr(data)), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The arguments are passed unchanged. The shorter overloads below call different native
  /// constructors that take fewer arguments, leaving the rest to the native side.
  /// </summary>
  public LockControlTlv(int ad, byte nodlb, byte blplb) : this(liblogicalaccess_corePINVOKE.new_LockControlTlv__SWIG_2(ad, nodlb, blplb), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public LockControlTlv(int ad, byte nodlb) : this(liblogicalaccess_corePINVOKE.new_LockControlTlv__SWIG_3(ad, nodlb), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public LockControlTlv(int ad) : this(liblogicalaccess_corePINVOKE.new_LockControlTlv__SWIG_4(ad), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public int getAdditionalDataSize() {
    int ret = liblogicalaccess_corePINVOKE.LockControlTlv_getAdditionalDataSize(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setAdditionalDataSize(int additionalDataSize) {
    liblogicalaccess_corePINVOKE.LockControlTlv_setAdditionalDataSize(swigCPtr, additionalDataSize);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getNumberOfDynamicLockBits() {
    byte ret = liblogicalaccess_corePINVOKE.LockControlTlv_getNumberOfDynamicLockBits(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setNumberOfDynamicLockBits(byte numberOfDynamicLockBits) {
    liblogicalaccess_corePINVOKE.LockControlTlv_setNumberOfDynamicLockBits(swigCPtr, numberOfDynamicLockBits);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getBytesLockedPerLockBit() {
    byte ret = liblogicalaccess_corePINVOKE.LockControlTlv_getBytesLockedPerLockBit(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setBytesLockedPerLockBit(byte bytesLockedPerLockBit) {
    liblogicalaccess_corePINVOKE.LockControlTlv_setBytesLockedPerLockBit(swigCPtr, bytesLockedPerLockBit);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getBytesPerPage() {
    byte ret = liblogicalaccess_corePINVOKE.LockControlTlv_getBytesPerPage(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setBytesPerPage(byte bytesPerPage) {
    liblogicalaccess_corePINVOKE.LockControlTlv_setBytesPerPage(swigCPtr, bytesPerPage);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getOffset() {
    byte ret = liblogicalaccess_corePINVOKE.LockControlTlv_getOffset(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Exposed as setOffest, while the getter is getOffset; callers must use these exact names.
  /// </summary>
  public void setOffest(byte offset) {
    liblogicalaccess_corePINVOKE.LockControlTlv_setOffest(swigCPtr, offset);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getPageAddr() {
    byte ret = liblogicalaccess_corePINVOKE.LockControlTlv_getPageAddr(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setPageAddr(byte pageAddr) {
    liblogicalaccess_corePINVOKE.LockControlTlv_setPageAddr(swigCPtr, pageAddr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getDynamicLockBytesPosition() {
    byte ret = liblogicalaccess_corePINVOKE.LockControlTlv_getDynamicLockBytesPosition(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setDynamicLockBytesPosition(byte dynamicLockBytesPosition) {
    liblogicalaccess_corePINVOKE.LockControlTlv_setDynamicLockBytesPosition(swigCPtr, dynamicLockBytesPosition);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// parentNode is a raw pointer passed to native code with no managed check, so the caller must
  /// supply a valid native node.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_corePINVOKE.LockControlTlv_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_corePINVOKE.LockControlTlv_unSerialize(swigCPtr, node);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the NfcData member, so a call made through a base reference also reaches this type's
  /// native implementation.
  /// </summary>
  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_corePINVOKE.LockControlTlv_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static LockControlTlv tlvToLockControl(ByteVector tlv) {
    // A zero pointer from native code means no object was produced. It becomes null rather than an
    // empty wrapper, so callers must check for null.
    IntPtr cPtr = liblogicalaccess_corePINVOKE.LockControlTlv_tlvToLockControl(ByteVector.getCPtr(tlv));
    LockControlTlv ret = (cPtr == IntPtr.Zero) ? null : new LockControlTlv(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector lockControlToTLV(LockControlTlv data) {
    // The returned ByteVector owns its native buffer and frees it on Dispose. A null data argument
    // arrives at native code as a zero handle.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.LockControlTlv_lockControlToTLV(LockControlTlv.getCPtr(data)), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
