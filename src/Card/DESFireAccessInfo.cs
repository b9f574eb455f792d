/*
 * Wraps a native DESFire access-information object holding keys and key numbers, usable anywhere
 * an AccessInfo is accepted. It offers two serialization paths. The string overrides produce or
 * consume XML text, while the IntPtr overloads write into or read from a native XML node the
 * caller supplies. Key properties pass DESFireKey handles to native code and return a new owning
 * DESFireKey wrapper on each read. As with the other derived wrappers, the base gets its own
 * upcast pointer, and Dispose releases the derived handle before calling base.Dispose.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class DESFireAccessInfo : AccessInfo {
  private HandleRef swigCPtr;
  /// <summary>
  /// Governs only swigCPtr; the base's copy of the pointer is always owned by the base.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives the upcast pointer with ownership true, independent of cMemoryOwn.
  /// </summary>
  internal DESFireAccessInfo(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireAccessInfo_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireAccessInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireAccessInfo() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // Cleared before the delete so a repeated Dispose, serialized by the lock, deletes at
          // most once.
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireAccessInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Called last, so the base handle is released only after the derived one.
      base.Dispose();
    }
  }

  /// <summary>
  /// Returns the serialized form as a new managed string; all formatting happens in native code.
  /// </summary>
  public override string serialize() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_serialize__SWIG_0_0(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both strings go to native code as given; the call has no return value or out parameter.
  /// </summary>
  public override void unSerialize(string xmlstring, string rootNode) {
    liblogicalaccess_cardPINVOKE.DESFireAccessInfo_unSerialize__SWIG_0_0(swigCPtr, xmlstring, rootNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The only public constructor, which always creates and owns a new native object.
  /// </summary>
  public DESFireAccessInfo() : this(liblogicalaccess_cardPINVOKE.new_DESFireAccessInfo(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes no input and returns nothing; all of its work happens in native code on this object.
  /// </summary>
  public override void generateInfos() {
    liblogicalaccess_cardPINVOKE.DESFireAccessInfo_generateInfos(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload of the string-based serialize that takes a caller-supplied native node pointer,
  /// passed through unchanged and not owned here.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.DESFireAccessInfo_serialize__SWIG_1(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Counterpart of the node-based serialize; node is forwarded as is.
  /// </summary>
  public void unSerialize(IntPtr node) {
    liblogicalaccess_cardPINVOKE.DESFireAccessInfo_unSerialize__SWIG_1(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null ai becomes a zero handle through AccessInfo.getCPtr. The comparison runs natively, so
  /// it may differ from reference equality.
  /// </summary>
  public override bool IsEqual(AccessInfo ai) {
    bool ret = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_IsEqual(swigCPtr, AccessInfo.getCPtr(ai));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The setter passes only the key's handle, so a null value sends a zero pointer; the wrapper
  /// passed in is not disposed here.
  /// </summary>
  public DESFireKey masterCardKey {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessInfo_masterCardKey_set(swigCPtr, DESFireKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_masterCardKey_get(swigCPtr);
      // Each read builds a new owning DESFireKey, so two reads give different managed objects that
      // each need their own Dispose.
      DESFireKey ret = (cPtr == IntPtr.Zero) ? null : new DESFireKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as masterCardKey: a handle goes in on set, and a fresh owning wrapper or null
  /// comes back on get.
  /// </summary>
  public DESFireKey masterApplicationKey {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessInfo_masterApplicationKey_set(swigCPtr, DESFireKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_masterApplicationKey_get(swigCPtr);
      DESFireKey ret = (cPtr == IntPtr.Zero) ? null : new DESFireKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Handled like the other key properties; a zero native pointer reads back as null.
  /// </summary>
  public DESFireKey readKey {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessInfo_readKey_set(swigCPtr, DESFireKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_readKey_get(swigCPtr);
      DESFireKey ret = (cPtr == IntPtr.Zero) ? null : new DESFireKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Handled like readKey; assigning null sends a zero pointer to native code.
  /// </summary>
  public DESFireKey writeKey {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessInfo_writeKey_set(swigCPtr, DESFireKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_writeKey_get(swigCPtr);
      DESFireKey ret = (cPtr == IntPtr.Zero) ? null : new DESFireKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Key numbers are single bytes with no managed range check, so any value from 0 to 255 reaches
  /// native code.
  /// </summary>
  public byte readKeyno {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessInfo_readKeyno_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_readKeyno_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Read and written independently of readKeyno and writeKey; no managed code ties this number to
  /// any key property.
  /// </summary>
  public byte writeKeyno {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessInfo_writeKeyno_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.DESFireAccessInfo_writeKeyno_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
