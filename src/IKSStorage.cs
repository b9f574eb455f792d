/*
 * Wraps a native IKS key storage object so managed code can create it, optionally from a key
 * identity, read and change that identity and the IKS connection settings, and write it to or read
 * it from XML nodes given as raw pointers. Each method passes the handle in swigCPtr to a native
 * entry point, then rethrows any pending native exception. The base KeyStorage wrapper keeps its
 * own upcast handle, so Dispose clears this class's handle first and then calls base.Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
public class IKSStorage : KeyStorage {
  /// <summary>
  /// Native handle for this object, set to zero after Dispose so later calls pass a null pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object. It is cleared before the delete so a
  /// second Dispose, from the finalizer or a caller, cannot free it twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the pointer converted to its own type and is always told it owns that view,
  /// while this class keeps the caller's flag for its own handle.
  /// </summary>
  internal IKSStorage(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.IKSStorage_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IKSStorage obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IKSStorage() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps an explicit Dispose and a finalizer run from deleting the native object at
    // the same time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_IKSStorage(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // After an explicit Dispose the finalizer is no longer needed, so it is suppressed here.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public IKSStorage(string key_identity) : this(liblogicalaccess_corePINVOKE.new_IKSStorage__SWIG_0(key_identity), true) {
    // A failure in the native constructor shows up as a pending exception, which is rethrown here
    // so no half-built wrapper is returned.
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public IKSStorage() : this(liblogicalaccess_corePINVOKE.new_IKSStorage__SWIG_1(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override KeyStorageType getType() {
    KeyStorageType ret = (KeyStorageType)liblogicalaccess_corePINVOKE.IKSStorage_getType(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode and unSerialize's node are native XML node pointers, passed through unchanged.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_corePINVOKE.IKSStorage_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_corePINVOKE.IKSStorage_unSerialize(swigCPtr, node);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_corePINVOKE.IKSStorage_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getKeyIdentity() {
    string ret = liblogicalaccess_corePINVOKE.IKSStorage_getKeyIdentity(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setKeyIdentity(string idt) {
    liblogicalaccess_corePINVOKE.IKSStorage_setKeyIdentity(swigCPtr, idt);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sets the same native flag that getSerializeIKSConfig reads back.
  /// </summary>
  public void setSerializeIKSConfig(bool v) {
    liblogicalaccess_corePINVOKE.IKSStorage_setSerializeIKSConfig(swigCPtr, v);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public bool getSerializeIKSConfig() {
    bool ret = liblogicalaccess_corePINVOKE.IKSStorage_getSerializeIKSConfig(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setIKSConfig(string ip, ushort port, string client_cert, string client_key, string root_ca) {
    liblogicalaccess_corePINVOKE.IKSStorage_setIKSConfig(swigCPtr, ip, port, client_cert, client_key, root_ca);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public GalladorKeyServer.IKSConfig getIKSConfig() {
    // The returned config wrapper owns its native pointer, so disposing it releases that native
    // value.
    GalladorKeyServer.IKSConfig ret = new GalladorKeyServer.IKSConfig(liblogicalaccess_corePINVOKE.IKSStorage_getIKSConfig(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
