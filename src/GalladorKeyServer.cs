/*
 * Wraps a native key-server object and its nested configuration object in managed classes. Each
 * class holds a native pointer and a flag that says whether it owns that pointer. Every call
 * passes the stored pointer to a static interop function and then checks a pending-exception slot,
 * so a native failure becomes a managed exception right after the call that caused it. The static
 * methods configure and read a process-wide instance and need no GalladorKeyServer object.
 * IKSConfig carries the same address, port, certificate, key and CA values that
 * configureGlobalInstance takes as separate arguments.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class GalladorKeyServer : IDisposable {
  /// <summary>
  /// The native pointer sits in a HandleRef so that this object stays reachable while a native call
  /// using it runs; Dispose resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; it is cleared before deletion so a
  /// second Dispose, such as the finalizer's, cannot delete twice.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// cMemoryOwn decides whether Dispose frees the native object; pass false for pointers owned
  /// elsewhere.
  /// </summary>
  internal GalladorKeyServer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GalladorKeyServer obj) {
    // A null wrapper maps to a zero pointer, so the native call receives null instead of this line
    // throwing NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path for wrappers never disposed explicitly; it reaches the same Dispose, whose
  /// checks make repeat calls harmless.
  /// </summary>
  ~GalladorKeyServer() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking the instance keeps an explicit Dispose and the finalizer, or two threads, from both
    // passing the ownership check and deleting twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_iksPINVOKE.delete_GalladorKeyServer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs even when the pointer was already zero, so once Dispose has run the finalizer is
      // skipped.
      GC.SuppressFinalize(this);
    }
  }

  public static void configureGlobalInstance(string ip, ushort port, string client_cert, string client_key, string root_ca) {
    liblogicalaccess_iksPINVOKE.GalladorKeyServer_configureGlobalInstance(ip, port, client_cert, client_key, root_ca);
    // The native call records an error instead of throwing across the boundary; this check turns
    // that record into a managed exception.
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
  }

  public static IKSConfig get_global_config() {
    // Passing true makes the returned IKSConfig own the native object it wraps and delete it on
    // Dispose or finalization.
    IKSConfig ret = new IKSConfig(liblogicalaccess_iksPINVOKE.GalladorKeyServer_get_global_config(), true);
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Nested config type with its own handle and ownership flag, disposed independently of
  /// GalladorKeyServer.
  /// </summary>
  public class IKSConfig : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    /// <summary>
    /// Same ownership contract as the outer class: only when cMemoryOwn is true does Dispose delete
    /// the native config.
    /// </summary>
    internal IKSConfig(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(GalladorKeyServer.IKSConfig obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IKSConfig() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_iksPINVOKE.delete_GalladorKeyServer_IKSConfig(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Creates and owns a native config whose field values are whatever the native default
    /// constructor assigns.
    /// </summary>
    public IKSConfig() : this(liblogicalaccess_iksPINVOKE.new_GalladorKeyServer_IKSConfig__SWIG_0(), true) {
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The five values go straight to the native constructor; if it records an error, the exception
    /// is thrown after the wrapper already owns the pointer.
    /// </summary>
    public IKSConfig(string ip, ushort port, string client_cert, string client_key, string root_ca) : this(liblogicalaccess_iksPINVOKE.new_GalladorKeyServer_IKSConfig__SWIG_1(ip, port, client_cert, client_key, root_ca), true) {
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Each property reads or writes the native field on every access and caches nothing in managed
    /// memory, so a read always reflects the current native state.
    /// </summary>
    public string ip {
      set {
        liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_ip_set(swigCPtr, value);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_ip_get(swigCPtr);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public ushort port {
      set {
        liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_port_set(swigCPtr, value);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        ushort ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_port_get(swigCPtr);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string client_cert {
      set {
        liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_client_cert_set(swigCPtr, value);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_client_cert_get(swigCPtr);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string client_key {
      set {
        liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_client_key_set(swigCPtr, value);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_client_key_get(swigCPtr);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string root_ca {
      set {
        liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_root_ca_set(swigCPtr, value);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_root_ca_get(swigCPtr);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// These queries, like the properties, go through the native object and throw a managed
    /// exception if the native side records an error.
    /// </summary>
    public string get_client_cert_pem() {
      string ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_get_client_cert_pem(swigCPtr);
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string get_client_key_pem() {
      string ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_get_client_key_pem(swigCPtr);
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string get_root_ca_pem() {
      string ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_get_root_ca_pem(swigCPtr);
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public string get_target() {
      string ret = liblogicalaccess_iksPINVOKE.GalladorKeyServer_IKSConfig_get_target(swigCPtr);
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}

}
