namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native map from names to formats (the formats of a JSON dump). Fill it from any sequence
/// of name and format pairs, read it back by key or by enumeration.
/// </summary>
public class StringFormatMap : IDisposable, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, Format>> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringFormatMap(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringFormatMap obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringFormatMap() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_StringFormatMap(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public StringFormatMap() : this(liblogicalaccess_corePINVOKE.new_StringFormatMap(), true) {
  }

  public StringFormatMap(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, Format>> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (global::System.Collections.Generic.KeyValuePair<string, Format> element in c) {
      Add(element.Key, element.Value);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_corePINVOKE.StringFormatMap_size(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The value read is a view of the map's value, valid while the map holds it; an unknown key is
  /// refused by the native side.
  /// </summary>
  public Format this[string key] {
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.StringFormatMap_getitem(swigCPtr, key);
      Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Adds a key and its value; a key that is there already is refused by the native side.
  /// </summary>
  public void Add(string key, Format value) {
    liblogicalaccess_corePINVOKE.StringFormatMap_Add(swigCPtr, key, Format.getCPtr(value));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The keys, in the map's order (a new collection).
  /// </summary>
  public StringCollection Keys {
    get {
      StringCollection ret = new StringCollection(liblogicalaccess_corePINVOKE.StringFormatMap_keys(swigCPtr), true);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<string, Format>> GetEnumerator() {
    foreach (string key in Keys)
      yield return new global::System.Collections.Generic.KeyValuePair<string, Format>(key, this[key]);
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
