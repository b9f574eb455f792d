/*
 * Wraps a native AES-128 key behind the Key base class and forwards every call to
 * liblogicalaccess_corePINVOKE with the stored native handle. After each native call, any pending
 * native exception is rethrown as a .NET exception before a result is returned. The object holds
 * two views of one native object: its own handle, and an upcast handle that goes to the base
 * constructor. Dispose releases the derived handle first and the base handle after it. The
 * constructors build the key from nothing, a string, a raw buffer with its length, or a
 * ByteVector.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class AES128Key : Key {
  /// <summary>
  /// Native handle as this derived type; it is reset to a zero handle once disposed, so later calls
  /// to Dispose skip the delete.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; it is kept apart from the base class's
  /// own ownership flag.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always gets ownership true for the upcast pointer, while cMemoryOwn governs only the
  /// derived handle held here.
  /// </summary>
  internal AES128Key(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.AES128Key_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(AES128Key obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of a
    // .NET exception being raised here.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~AES128Key() {
    Dispose();
  }

  public override void Dispose() {
    // The lock stops an explicit Dispose and the finalizer from both reaching the native delete at
    // the same time.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // Clearing the flag before deleting, together with zeroing the handle below, keeps a
          // second Dispose from deleting the native object again.
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_AES128Key(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      // Base disposal runs only after the derived handle is released, inside the same lock.
      base.Dispose();
    }
  }

  public override string serialize() {
    string ret = liblogicalaccess_corePINVOKE.AES128Key_serialize__SWIG_0_0(swigCPtr);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void unSerialize(string xmlstring, string rootNode) {
    liblogicalaccess_corePINVOKE.AES128Key_unSerialize__SWIG_0_0(swigCPtr, xmlstring, rootNode);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public AES128Key() : this(liblogicalaccess_corePINVOKE.new_AES128Key__SWIG_0(), true) {
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public AES128Key(string str) : this(liblogicalaccess_corePINVOKE.new_AES128Key__SWIG_1(str), true) {
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The buffer pointer and its length pass to native code unchanged; nothing is copied on the
  /// managed side.
  /// </summary>
  public AES128Key(global::System.IntPtr buf, uint buflen) : this(liblogicalaccess_corePINVOKE.new_AES128Key__SWIG_2(buf, buflen), true) {
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public AES128Key(ByteVector data) : this(liblogicalaccess_corePINVOKE.new_AES128Key__SWIG_3(ByteVector.getCPtr(data)), true) {
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getLength() {
    uint ret = liblogicalaccess_corePINVOKE.AES128Key_getLength(swigCPtr);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getData() {
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.AES128Key_getData(swigCPtr);
    // The native text is 8-bit on every platform, as strings are passed in. A zero pointer yields null.
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(cPtr);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native node pointer passed through unchecked; this overload and
  /// unSerialize(IntPtr) work on native nodes, while the string overloads exchange text.
  /// </summary>
  public void serialize(global::System.IntPtr parentNode) {
    liblogicalaccess_corePINVOKE.AES128Key_serialize__SWIG_1(swigCPtr, parentNode);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(global::System.IntPtr node) {
    liblogicalaccess_corePINVOKE.AES128Key_unSerialize__SWIG_1(swigCPtr, node);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_corePINVOKE.AES128Key_getDefaultXmlNodeName(swigCPtr);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the vector's native handle crosses; nothing is returned, so a failure shows up only
  /// through the pending-exception check.
  /// </summary>
  public void fromBytes(ByteVector v) {
    liblogicalaccess_corePINVOKE.AES128Key_fromBytes(swigCPtr, ByteVector.getCPtr(v));
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
