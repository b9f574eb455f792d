/*
 * Wraps a native binary field value as a Key that can be built empty, from a string, or from a
 * ByteVector, each constructor reaching its own native entry point. Length and data are read back
 * from native code, and the data pointer is turned into a managed string by marshaling here.
 * Serialization works on raw native node pointers. Dispose or the finalizer releases an owned
 * native object at most once before the base is disposed.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class BinaryFieldValue : Key {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Ownership is split: the Key base always takes the upcast pointer as owned, and this class
  /// deletes its own pointer only when cMemoryOwn is true.
  /// </summary>
  internal BinaryFieldValue(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.BinaryFieldValue_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BinaryFieldValue obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BinaryFieldValue() {
    Dispose();
  }

  public override void Dispose() {
    // The lock stops an explicit Dispose and the finalizer from both passing the handle check and
    // deleting the native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_BinaryFieldValue(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public BinaryFieldValue() : this(liblogicalaccess_dataPINVOKE.new_BinaryFieldValue__SWIG_0(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// str is handed to native code as a string parameter, and the native constructor decides how it
  /// is read.
  /// </summary>
  public BinaryFieldValue(string str) : this(liblogicalaccess_dataPINVOKE.new_BinaryFieldValue__SWIG_1(str), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public BinaryFieldValue(ByteVector buf) : this(liblogicalaccess_dataPINVOKE.new_BinaryFieldValue__SWIG_2(ByteVector.getCPtr(buf)), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getLength() {
    uint ret = liblogicalaccess_dataPINVOKE.BinaryFieldValue_getLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getData() {
    // The native side returns a raw pointer instead of a string, and the pending-exception check
    // runs only after the conversion below.
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.BinaryFieldValue_getData(swigCPtr);
    // The native text is 8-bit on every platform, as strings are passed in. A zero pointer gives
    // null.
    string ret = Marshal.PtrToStringAnsi(cPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.BinaryFieldValue_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.BinaryFieldValue_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.BinaryFieldValue_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
