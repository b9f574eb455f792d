namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of formats (the formats that a card service supports). Fill it from any
/// sequence of formats, read it back by index or by enumeration. An index out of range is refused
/// by the native side.
/// </summary>
public class FormatVector : IDisposable, global::System.Collections.Generic.IEnumerable<Format> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal FormatVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FormatVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FormatVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_FormatVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public FormatVector() : this(liblogicalaccess_corePINVOKE.new_FormatVector(), true) {
  }

  public FormatVector(global::System.Collections.Generic.IEnumerable<Format> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Format element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_corePINVOKE.FormatVector_size(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The element read is a view of the vector's element, valid while the vector holds it.
  /// </summary>
  public Format this[int index] {
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.FormatVector_getitem(swigCPtr, index);
      Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The vector holds the same native object as x (it shares it).
  /// </summary>
  public void Add(Format x) {
    liblogicalaccess_corePINVOKE.FormatVector_Add(swigCPtr, Format.getCPtr(x));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<Format> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
