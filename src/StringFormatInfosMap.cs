namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native map from names to format infos (a format with where it lies and how it is read).
/// Fill it from any sequence of name and format infos pairs, read it back by key or by enumeration.
/// </summary>
public class StringFormatInfosMap : IDisposable, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, FormatInfos>> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringFormatInfosMap(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringFormatInfosMap obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringFormatInfosMap() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_StringFormatInfosMap(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public StringFormatInfosMap() : this(liblogicalaccess_corePINVOKE.new_StringFormatInfosMap(), true) {
  }

  public StringFormatInfosMap(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, FormatInfos>> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (global::System.Collections.Generic.KeyValuePair<string, FormatInfos> element in c) {
      Add(element.Key, element.Value);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_corePINVOKE.StringFormatInfosMap_size(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The value read is a view of the map's value, valid while the map holds it; an unknown key is
  /// refused by the native side.
  /// </summary>
  public FormatInfos this[string key] {
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.StringFormatInfosMap_getitem(swigCPtr, key);
      FormatInfos ret = (cPtr == IntPtr.Zero) ? null : new FormatInfos(cPtr, false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Adds a key and its value; a key that is there already is refused by the native side.
  /// </summary>
  public void Add(string key, FormatInfos value) {
    liblogicalaccess_corePINVOKE.StringFormatInfosMap_Add(swigCPtr, key, FormatInfos.getCPtr(value));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The keys, in the map's order (a new collection).
  /// </summary>
  public StringCollection Keys {
    get {
      StringCollection ret = new StringCollection(liblogicalaccess_corePINVOKE.StringFormatInfosMap_keys(swigCPtr), true);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<string, FormatInfos>> GetEnumerator() {
    foreach (string key in Keys)
      yield return new global::System.Collections.Generic.KeyValuePair<string, FormatInfos>(key, this[key]);
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
