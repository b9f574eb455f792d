/*
 * Presents a native vector of NDEF records as a .NET collection. Count and the indexer call into
 * the native vector, the enumerator walks indices 0 to Count-1 through them, and Add appends
 * through the native vector. Each call checks for a pending native exception and rethrows it.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of shared NDEF records. A record read from it is a new handle to the same
/// native record; a record added to it is shared, not copied.
/// </summary>
public class NdefRecordCollection : IDisposable, global::System.Collections.Generic.IEnumerable<NdefRecord> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal NdefRecordCollection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(NdefRecordCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~NdefRecordCollection() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_NdefRecordCollection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public NdefRecordCollection() : this(liblogicalaccess_corePINVOKE.new_NdefRecordCollection(), true) {
  }

  /// <summary>
  /// The native vector is made by this() before c is checked, so a null c throws after the empty
  /// vector exists; that vector is freed on Dispose or finalization.
  /// </summary>
  public NdefRecordCollection(global::System.Collections.Generic.IEnumerable<NdefRecord> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (NdefRecord element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_corePINVOKE.NdefRecordCollection_size(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public NdefRecord this[int index] {
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.NdefRecordCollection_getitem(swigCPtr, index);
      // A zero pointer becomes null. Otherwise a fresh owning wrapper is built on each read, so
      // reading index 2 twice gives two distinct NdefRecord objects, each to be disposed on its
      // own.
      NdefRecord ret = (cPtr == IntPtr.Zero) ? null : new NdefRecord(cPtr, true);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public void Add(NdefRecord x) {
    liblogicalaccess_corePINVOKE.NdefRecordCollection_Add(swigCPtr, NdefRecord.getCPtr(x));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<NdefRecord> GetEnumerator() {
    // Count is asked again on each step, so records added during the walk are reached too.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
