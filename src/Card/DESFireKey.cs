/*
 * Represents a DESFire key as a native object. .NET code can build one empty, from a string or
 * from a raw buffer, then read its length and data, set its version and key type, compare it with
 * another key, and convert it to and from XML. Each member passes swigCPtr to one
 * liblogicalaccess_cardPINVOKE entry and rethrows any native error recorded during the call.
 * Disposal deletes the owned native key first and then lets the Key base drop its upcast
 * reference.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DESFireKey : Key {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The Key base always owns the upcast pointer; cMemoryOwn decides only whether this class
  /// deletes cPtr.
  /// </summary>
  internal DESFireKey(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireKey_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireKey obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireKey() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireKey(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// There are two serialize and unSerialize pairs: this one works on an XML string, and the IntPtr
  /// ones below work on an existing native XML node.
  /// </summary>
  public override string serialize() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireKey_serialize__SWIG_0_0(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// xmlstring and rootNode go to the native side unchanged; this wrapper holds no managed key
  /// state, so nothing here needs refreshing afterwards.
  /// </summary>
  public override void unSerialize(string xmlstring, string rootNode) {
    liblogicalaccess_cardPINVOKE.DESFireKey_unSerialize__SWIG_0_0(swigCPtr, xmlstring, rootNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public DESFireKey() : this(liblogicalaccess_cardPINVOKE.new_DESFireKey__SWIG_0(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public DESFireKey(string str) : this(liblogicalaccess_cardPINVOKE.new_DESFireKey__SWIG_1(str), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// buf and buflen are forwarded as given; nothing on this side checks that buf is non-zero or
  /// spans buflen bytes.
  /// </summary>
  public DESFireKey(IntPtr buf, uint buflen) : this(liblogicalaccess_cardPINVOKE.new_DESFireKey__SWIG_2(buf, buflen), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getLength() {
    uint ret = liblogicalaccess_cardPINVOKE.DESFireKey_getLength(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getData() {
    // Marshal.PtrToStringAnsi copies characters up to the first zero byte and yields null for a
    // zero pointer; this method does not free the native buffer.
    IntPtr ptr = liblogicalaccess_cardPINVOKE.DESFireKey_getData(swigCPtr);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setKeyVersion(byte key_version) {
    liblogicalaccess_cardPINVOKE.DESFireKey_setKeyVersion(swigCPtr, key_version);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getKeyVersion() {
    byte ret = liblogicalaccess_cardPINVOKE.DESFireKey_getKeyVersion(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setKeyType(DESFireKeyType keyType) {
    // The enum travels as its int value, and C# casts do not check range, so any int passes
    // through unchanged.
    liblogicalaccess_cardPINVOKE.DESFireKey_setKeyType(swigCPtr, (int)keyType);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public DESFireKeyType getKeyType() {
    // The returned int is cast without checking that it names a DESFireKeyType member.
    DESFireKeyType ret = (DESFireKeyType)liblogicalaccess_cardPINVOKE.DESFireKey_getKeyType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.DESFireKey_serialize__SWIG_1(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_cardPINVOKE.DESFireKey_unSerialize__SWIG_1(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireKey_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool IsEqual(DESFireKey key) {
    // A null key is sent as a null pointer, and the native comparison decides the result.
    bool ret = liblogicalaccess_cardPINVOKE.DESFireKey_IsEqual(swigCPtr, DESFireKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// IsDifferent calls its own native entry rather than negating IsEqual, so a subclass overriding
  /// the virtual IsEqual leaves IsDifferent unchanged.
  /// </summary>
  public bool IsDifferent(DESFireKey key) {
    bool ret = liblogicalaccess_cardPINVOKE.DESFireKey_IsDifferent(swigCPtr, DESFireKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it needs no key instance; the key type goes to the native side as its int value.
  /// </summary>
  public static string DESFireKeyTypeStr(DESFireKeyType t) {
    string ret = liblogicalaccess_cardPINVOKE.DESFireKey_DESFireKeyTypeStr((int)t);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
