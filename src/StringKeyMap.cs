namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native map from names to keys (the keys of a JSON dump). Fill it from any sequence of
/// name and key pairs, read it back by key or by enumeration.
/// </summary>
public class StringKeyMap : IDisposable, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, Key>> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringKeyMap(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringKeyMap obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringKeyMap() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_StringKeyMap(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public StringKeyMap() : this(liblogicalaccess_corePINVOKE.new_StringKeyMap(), true) {
  }

  public StringKeyMap(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, Key>> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (global::System.Collections.Generic.KeyValuePair<string, Key> element in c) {
      Add(element.Key, element.Value);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_corePINVOKE.StringKeyMap_size(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The value read is a view of the map's value, valid while the map holds it; an unknown key is
  /// refused by the native side.
  /// </summary>
  public Key this[string key] {
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.StringKeyMap_getitem(swigCPtr, key);
      Key ret = (cPtr == IntPtr.Zero) ? null : new Key(cPtr, false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Adds a key and its value; a key that is there already is refused by the native side.
  /// </summary>
  public void Add(string key, Key value) {
    liblogicalaccess_corePINVOKE.StringKeyMap_Add(swigCPtr, key, Key.getCPtr(value));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The keys, in the map's order (a new collection).
  /// </summary>
  public StringCollection Keys {
    get {
      StringCollection ret = new StringCollection(liblogicalaccess_corePINVOKE.StringKeyMap_keys(swigCPtr), true);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<string, Key>> GetEnumerator() {
    foreach (string key in Keys)
      yield return new global::System.Collections.Generic.KeyValuePair<string, Key>(key, this[key]);
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
