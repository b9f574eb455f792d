/*
 * Wraps a native SAM key entry. Each method passes swigCPtr and its arguments to a
 * liblogicalaccess_cardPINVOKE function, then rethrows any exception that call left pending, so
 * native errors surface as managed exceptions once the call returns. Enum values cross as int and
 * come back by cast. Collections and settings travel as handles taken through their getCPtr, and
 * returned objects are wrapped as owners of their native memory. Several members are virtual, so
 * derived entry types can override them.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class SAMBasicKeyEntry : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; with false, the wrapper only
  /// borrows cPtr.
  /// </summary>
  internal SAMBasicKeyEntry(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, which is what the native functions receive when a caller
  /// passes null, as in IsEqual(null).
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SAMBasicKeyEntry obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SAMBasicKeyEntry() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared before the delete and the handle is zeroed afterwards, so a second call
  /// never deletes twice, including the finalizer after an explicit Dispose. SuppressFinalize then
  /// drops the finalizer once disposal has run.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_SAMBasicKeyEntry(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public uint getLength() {
    uint ret = liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_getLength(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UCharCollectionCollection getKeysData() {
    // The returned collection is marked as owner, so disposing it, or letting it be finalized,
    // deletes the native object it points to.
    UCharCollectionCollection ret = new UCharCollectionCollection(liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_getKeysData(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setKeysData(UCharCollectionCollection keys, SAMKeyType type) {
    // The type crosses as its int value, so an undefined SAMKeyType such as (SAMKeyType)99 is
    // passed on unchanged.
    liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_setKeysData(swigCPtr, UCharCollectionCollection.getCPtr(keys), (int)type);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setDiversify(bool diversify) {
    liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_setDiversify(swigCPtr, diversify);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool getDiversify() {
    bool ret = liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_getDiversify(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setKeyType(SAMKeyType keyType) {
    liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_setKeyType(swigCPtr, (int)keyType);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public SAMKeyType getKeyType() {
    // An int with no matching SAMKeyType member still casts without error, leaving an undefined
    // enum value for the caller to handle.
    SAMKeyType ret = (SAMKeyType)liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_getKeyType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is handed through as a raw pointer with no managed check, so it must be a node the
  /// native side can use; IntPtr.Zero is passed as is.
  /// </summary>
  public virtual void serialize(global::System.IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void unSerialize(global::System.IntPtr node) {
    liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_unSerialize(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool IsEqual(SAMBasicKeyEntry key) {
    bool ret = liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_IsEqual(swigCPtr, SAMBasicKeyEntry.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// IsDifferent makes its own native call rather than negating IsEqual here, so overriding IsEqual
  /// in a derived class does not change this result.
  /// </summary>
  public bool IsDifferent(SAMBasicKeyEntry key) {
    bool ret = liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_IsDifferent(swigCPtr, SAMBasicKeyEntry.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so no native instance is needed; only the int value of t is sent.
  /// </summary>
  public static string SAMKeyEntryTypeStr(SAMKeyType t) {
    string ret = liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_SAMKeyEntryTypeStr((int)t);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getSingleLength() {
    uint ret = liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_getSingleLength(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte getUpdateMask() {
    byte ret = liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_getUpdateMask(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setUpdateMask(byte c) {
    liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_setUpdateMask(swigCPtr, c);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public KeyEntryUpdateSettings getUpdateSettings() {
    // As with getKeysData, the returned settings wrapper owns its native object.
    KeyEntryUpdateSettings ret = new KeyEntryUpdateSettings(liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_getUpdateSettings(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setUpdateSettings(KeyEntryUpdateSettings t) {
    // t is passed by handle; a null t sends a zero handle.
    liblogicalaccess_cardPINVOKE.SAMBasicKeyEntry_setUpdateSettings(swigCPtr, KeyEntryUpdateSettings.getCPtr(t));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
