/*
 * Wraps a native key object in the same two-pointer scheme as the other derived wrappers, with a
 * Key base that holds an upcast pointer. The native key can be built empty, from a string, or from
 * a raw buffer and its length. It can be read back as a length and string data, given a key type,
 * serialized to and from native XML nodes, and compared with another key. Every method forwards to
 * one native call and rethrows any pending native error.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
  public class SeosKey : Key {
    private HandleRef swigCPtr;
    private bool swigCMemOwnDerived;

    /// <summary>
    /// The base always owns the upcast pointer, while ownership of this layer's pointer follows
    /// cMemoryOwn.
    /// </summary>
    internal SeosKey(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.SeosKey_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(SeosKey obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~SeosKey() {
      Dispose();
    }

    /// <summary>
    /// The key-level pointer is freed before base.Dispose runs, and both happen under one lock.
    /// </summary>
    public override void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnDerived) {
            swigCMemOwnDerived = false;
            liblogicalaccess_cardPINVOKE.delete_SeosKey(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public SeosKey() : this(liblogicalaccess_cardPINVOKE.new_SeosKey__SWIG_0(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public SeosKey(string str) : this(liblogicalaccess_cardPINVOKE.new_SeosKey__SWIG_1(str), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// buf is a raw native pointer and buflen its byte count. Both go to native code unchecked, so
    /// buf must point to at least buflen readable bytes.
    /// </summary>
    public SeosKey(IntPtr buf, uint buflen) : this(liblogicalaccess_cardPINVOKE.new_SeosKey__SWIG_2(buf, buflen), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns whatever length native code reports for the key.
    /// </summary>
    public override uint getLength() {
      uint ret = liblogicalaccess_cardPINVOKE.SeosKey_getLength(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override string getData() {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.SeosKey_getData(swigCPtr);
      // PtrToStringAnsi returns null for a zero pointer. Otherwise it reads up to the first null
      // character.
      string ret = Marshal.PtrToStringAnsi(cPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The enum crosses to native code as its int value, and getKeyType casts the int back. An int
    /// that has no named member still comes back as a SeosKeyType value.
    /// </summary>
    public void setKeyType(SeosKeyType keyType) {
      liblogicalaccess_cardPINVOKE.SeosKey_setKeyType(swigCPtr, (int)keyType);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public SeosKeyType getKeyType() {
      SeosKeyType ret = (SeosKeyType)liblogicalaccess_cardPINVOKE.SeosKey_getKeyType(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// parentNode and node are raw native pointers to XML nodes that are passed through untouched.
    /// </summary>
    public void serialize(IntPtr parentNode) {
      liblogicalaccess_cardPINVOKE.SeosKey_serialize(swigCPtr, parentNode);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public void unSerialize(IntPtr node) {
      liblogicalaccess_cardPINVOKE.SeosKey_unSerialize(swigCPtr, node);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Supplies the node name for serialization, taken from native code.
    /// </summary>
    public override string getDefaultXmlNodeName() {
      string ret = liblogicalaccess_cardPINVOKE.SeosKey_getDefaultXmlNodeName(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// A null key is passed as a zero pointer through getCPtr rather than being checked here.
    /// </summary>
    public virtual bool IsEqual(SeosKey key) {
      bool ret = liblogicalaccess_cardPINVOKE.SeosKey_IsEqual(swigCPtr, SeosKey.getCPtr(key));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Calls its own native function rather than negating IsEqual.
    /// </summary>
    public bool IsDifferent(SeosKey key) {
      bool ret = liblogicalaccess_cardPINVOKE.SeosKey_IsDifferent(swigCPtr, SeosKey.getCPtr(key));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Static, so it needs no key instance: it passes the enum as an int and returns the native
    /// string.
    /// </summary>
    public static string SeosKeyTypeStr(SeosKeyType t) {
      string ret = liblogicalaccess_cardPINVOKE.SeosKey_SeosKeyTypeStr((int)t);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
