/*
 * Wraps a native card service that takes a JSON template through configure and returns a string
 * from dump. It also exposes three native maps, for formats, keys and format infos, as properties.
 * The CardService base keeps its own upcast handle, so Dispose clears this class's handle before
 * calling base.Dispose. Each native call is followed by a check that rethrows a pending native
 * exception.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
public class JsonDumpCardService : CardService {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always given ownership of the upcast pointer, while this class keeps the caller's
  /// ownership flag for its own handle.
  /// </summary>
  internal JsonDumpCardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.JsonDumpCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(JsonDumpCardService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~JsonDumpCardService() {
    Dispose();
  }

  /// <summary>
  /// The derived handle is released first and base.Dispose runs last, both inside the same lock.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_JsonDumpCardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override string getCSType() {
    string ret = liblogicalaccess_corePINVOKE.JsonDumpCardService_getCSType(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// json_template is passed to native code as a string.
  /// </summary>
  public void configure(string json_template) {
    liblogicalaccess_corePINVOKE.JsonDumpCardService_configure(swigCPtr, json_template);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public string dump() {
    string ret = liblogicalaccess_corePINVOKE.JsonDumpCardService_dump(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The setter passes the map's native handle. The getter wraps the returned pointer without
  /// ownership, so disposing that map does not free the service's member, and a zero pointer yields
  /// null.
  /// </summary>
  public StringFormatMap formats_ {
    set {
      liblogicalaccess_corePINVOKE.JsonDumpCardService_formats__set(swigCPtr, StringFormatMap.getCPtr(value));
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.JsonDumpCardService_formats__get(swigCPtr);
      StringFormatMap ret = (cPtr == IntPtr.Zero) ? null : new StringFormatMap(cPtr, false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Works like formats_: the setter passes a native handle, and the getter returns a non-owning
  /// map or null for a zero pointer.
  /// </summary>
  public StringKeyMap keys_ {
    set {
      liblogicalaccess_corePINVOKE.JsonDumpCardService_keys__set(swigCPtr, StringKeyMap.getCPtr(value));
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.JsonDumpCardService_keys__get(swigCPtr);
      StringKeyMap ret = (cPtr == IntPtr.Zero) ? null : new StringKeyMap(cPtr, false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as formats_ and keys_, for the format infos map.
  /// </summary>
  public StringFormatInfosMap format_infos_ {
    set {
      liblogicalaccess_corePINVOKE.JsonDumpCardService_format_infos__set(swigCPtr, StringFormatInfosMap.getCPtr(value));
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.JsonDumpCardService_format_infos__get(swigCPtr);
      StringFormatInfosMap ret = (cPtr == IntPtr.Zero) ? null : new StringFormatInfosMap(cPtr, false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Read from native code once, when the class is initialized, and shared by all instances.
  /// </summary>
  public readonly static CardServiceType service_type_ = (CardServiceType)liblogicalaccess_corePINVOKE.JsonDumpCardService_service_type__get();
}

}
