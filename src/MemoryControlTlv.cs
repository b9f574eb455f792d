/*
 * Wraps a native memory-control TLV object. It can be built empty, from bytes, or from an address
 * and size, then read and changed field by field. It can also be written to and read from XML
 * nodes, and converted to and from raw TLV bytes. Every call passes this object's native handle
 * and then rethrows any error the native side recorded. Disposal releases this class's handle
 * first and then the NfcData base's handle, which the constructor created from an upcast pointer.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class MemoryControlTlv : NfcData {
  /// <summary>
  /// Handle to the derived native object; Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the derived native object. It is cleared before the delete, so
  /// a second Dispose skips it.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always told it owns the upcast pointer, independent of cMemoryOwn.
  /// </summary>
  internal MemoryControlTlv(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.MemoryControlTlv_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MemoryControlTlv obj) {
    // A null wrapper becomes a zero handle, so memoryControlToTLV accepts null without a managed
    // exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MemoryControlTlv() {
    // Reached only when Dispose never ran, since Dispose suppresses finalization.
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps a racing Dispose and finalizer from both entering the delete path.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_MemoryControlTlv(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Releasing the base after the derived handle lets a single Dispose call cover both handles.
      base.Dispose();
    }
  }

  public MemoryControlTlv() : this(liblogicalaccess_corePINVOKE.new_MemoryControlTlv__SWIG_0(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public MemoryControlTlv(ByteVector data) : this(liblogicalaccess_corePINVOKE.new_MemoryControlTlv__SWIG_1(ByteVector.getCPtr(data)), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// byteAddr is an int and size a byte, matching the getters below. Both go straight to the native
  /// constructor with no managed range checks.
  /// </summary>
  public MemoryControlTlv(int byteAddr, byte size) : this(liblogicalaccess_corePINVOKE.new_MemoryControlTlv__SWIG_2(byteAddr, size), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public int getByteAddr() {
    int ret = liblogicalaccess_corePINVOKE.MemoryControlTlv_getByteAddr(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Any range check on addr happens in native code, and a failure there arrives as the exception
  /// thrown by the check that follows.
  /// </summary>
  public void setByteAddr(int addr) {
    liblogicalaccess_corePINVOKE.MemoryControlTlv_setByteAddr(swigCPtr, addr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getPageAddr() {
    byte ret = liblogicalaccess_corePINVOKE.MemoryControlTlv_getPageAddr(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setPageAddr(byte pageAddr) {
    liblogicalaccess_corePINVOKE.MemoryControlTlv_setPageAddr(swigCPtr, pageAddr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getOffset() {
    byte ret = liblogicalaccess_corePINVOKE.MemoryControlTlv_getOffset(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setOffset(byte offset) {
    liblogicalaccess_corePINVOKE.MemoryControlTlv_setOffset(swigCPtr, offset);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getSize() {
    byte ret = liblogicalaccess_corePINVOKE.MemoryControlTlv_getSize(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setSize(byte size) {
    liblogicalaccess_corePINVOKE.MemoryControlTlv_setSize(swigCPtr, size);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getBytesPerPage() {
    byte ret = liblogicalaccess_corePINVOKE.MemoryControlTlv_getBytesPerPage(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setBytesPerPage(byte bytesPerPage) {
    liblogicalaccess_corePINVOKE.MemoryControlTlv_setBytesPerPage(swigCPtr, bytesPerPage);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// parentNode is a raw pointer with no managed validation, so it must point to a valid native
  /// node for the duration of the call.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_corePINVOKE.MemoryControlTlv_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_corePINVOKE.MemoryControlTlv_unSerialize(swigCPtr, node);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_corePINVOKE.MemoryControlTlv_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static MemoryControlTlv tlvToMemoryControl(ByteVector tlv) {
    // Native code returns a zero pointer when no object is produced; that becomes null, so callers
    // must test the result.
    IntPtr cPtr = liblogicalaccess_corePINVOKE.MemoryControlTlv_tlvToMemoryControl(ByteVector.getCPtr(tlv));
    MemoryControlTlv ret = (cPtr == IntPtr.Zero) ? null : new MemoryControlTlv(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector memoryControlToTLV(MemoryControlTlv data) {
    // The result owns its native byte buffer, and the caller should dispose it.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.MemoryControlTlv_memoryControlToTLV(MemoryControlTlv.getCPtr(data)), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
