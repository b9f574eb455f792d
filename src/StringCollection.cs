/*
 * Holds a native vector of strings behind a handle: the public constructors create a new vector
 * that this wrapper owns, while the internal one adopts a pointer with the ownership it is given.
 * Every member forwards to the native side through the handle and, after each call, throws any
 * failure that call left pending. Enumeration reads Count and the indexer again on each step.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of strings. Fill it from any string sequence, read it back by index or by
/// enumeration. An index out of range is refused by the native side.
/// </summary>
public class StringCollection : IDisposable, global::System.Collections.Generic.IEnumerable<string> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringCollection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper gives a zero handle, so null can be passed on to native calls without a check
  /// at the call site.
  /// </summary>
  internal static HandleRef getCPtr(StringCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringCollection() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          lla_std_typesPINVOKE.delete_StringCollection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public StringCollection() : this(lla_std_typesPINVOKE.new_StringCollection(), true) {
  }

  /// <summary>
  /// Appends each element in the sequence's order; a null sequence throws only after the empty
  /// native vector has already been made.
  /// </summary>
  public StringCollection(global::System.Collections.Generic.IEnumerable<string> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (string element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = lla_std_typesPINVOKE.StringCollection_size(swigCPtr);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public string this[int index] {
    get {
      string ret = lla_std_typesPINVOKE.StringCollection_getitem(swigCPtr, index);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    set {
      lla_std_typesPINVOKE.StringCollection_setitem(swigCPtr, index, value);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    }
  }

  public void Add(string x) {
    lla_std_typesPINVOKE.StringCollection_Add(swigCPtr, x);
    if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<string> GetEnumerator() {
    // Count is read again on each pass, so strings added during the loop are visited too, and the
    // loop stops at the size reached.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
