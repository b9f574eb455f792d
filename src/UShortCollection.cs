/*
 * Holds a native vector of ushort behind a HandleRef and passes size, element reads and appends to
 * liblogicalaccess_corePINVOKE. After each native call, any exception the native side left pending
 * is rethrown as a managed one. swigCMemOwn decides whether Dispose deletes the vector; Dispose
 * then zeroes the handle, so a second Dispose or the finalizer does nothing. Elements can be read
 * by index but not replaced; only Add changes the contents.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of unsigned shorts. Fill it from any sequence, read it back by index or by
/// enumeration. An index out of range is refused by the native side.
/// </summary>
public class UShortCollection : IDisposable, global::System.Collections.Generic.IEnumerable<ushort> {
  /// <summary>
  /// Passed as a HandleRef so that this wrapper stays alive until each native call that uses the
  /// pointer has returned.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set only for a vector this instance created or was handed to own; only then does Dispose free
  /// it.
  /// </summary>
  protected bool swigCMemOwn;

  internal UShortCollection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle, so native code sees a null pointer and no managed null
  /// dereference happens.
  /// </summary>
  internal static HandleRef getCPtr(UShortCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UShortCollection() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the native delete, and the handle is reset to zero after it, so
  /// every later Dispose skips the delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_UShortCollection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public UShortCollection() : this(liblogicalaccess_corePINVOKE.new_UShortCollection(), true) {
  }

  /// <summary>
  /// The owned empty vector already exists when c is checked; each element is then appended in
  /// order.
  /// </summary>
  public UShortCollection(global::System.Collections.Generic.IEnumerable<ushort> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (ushort element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_corePINVOKE.UShortCollection_size(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Read-only indexer: the native side checks the index, and a pending exception from a bad index
  /// is rethrown on the next line.
  /// </summary>
  public ushort this[int index] {
    get {
      ushort ret = liblogicalaccess_corePINVOKE.UShortCollection_getitem(swigCPtr, index);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public void Add(ushort x) {
    liblogicalaccess_corePINVOKE.UShortCollection_Add(swigCPtr, x);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<ushort> GetEnumerator() {
    // Each step calls Count and then the indexer, so for {3, 9} the loop makes two native reads
    // plus three size queries.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
