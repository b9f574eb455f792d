namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of every key wrapper. It owns the upcast pointer that each derived constructor hands it;
/// the native key holds the bytes, and its string form is the bytes in hex.
/// </summary>
public class Key : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal Key(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.Key_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Key obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Key() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_Key(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The key's length in bytes.
  /// </summary>
  public virtual uint getLength() {
    uint ret = liblogicalaccess_corePINVOKE.Key_getLength(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The key in its string form: its bytes in hex, separated by spaces.
  /// </summary>
  public virtual string getData() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.Key_getData(swigCPtr);
    string ret = Marshal.PtrToStringAnsi(cPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
