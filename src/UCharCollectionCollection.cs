/*
 * Holds a native vector of byte vectors behind a handle: the public constructors create a vector
 * that this wrapper owns, while the internal one adopts a pointer with the ownership it is given.
 * Every member forwards to the native side through the handle and throws any failure that call
 * left pending. Elements go in through their handles and come out as new ByteVector wrappers that
 * own what the getter returns.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of byte vectors (the keys of a SAM key entry). Fill it from any sequence,
/// read it back by index (each element is a copy) or by enumeration.
/// </summary>
public class UCharCollectionCollection : IDisposable, global::System.Collections.Generic.IEnumerable<ByteVector> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal UCharCollectionCollection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UCharCollectionCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UCharCollectionCollection() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          lla_std_typesPINVOKE.delete_UCharCollectionCollection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public UCharCollectionCollection() : this(lla_std_typesPINVOKE.new_UCharCollectionCollection(), true) {
  }

  /// <summary>
  /// Appends the sequence's elements in order; a null sequence throws only after the empty native
  /// vector has been made.
  /// </summary>
  public UCharCollectionCollection(global::System.Collections.Generic.IEnumerable<ByteVector> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (ByteVector element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = lla_std_typesPINVOKE.UCharCollectionCollection_size(swigCPtr);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public ByteVector this[int index] {
    get {
      // Owner is true, so each read is a separate wrapper for the caller to dispose; reading the
      // same index twice gives two wrappers.
      ByteVector ret = new ByteVector(lla_std_typesPINVOKE.UCharCollectionCollection_getitem(swigCPtr, index), true);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    set {
      lla_std_typesPINVOKE.UCharCollectionCollection_setitem(swigCPtr, index, ByteVector.getCPtr(value));
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    }
  }

  public void Add(ByteVector x) {
    lla_std_typesPINVOKE.UCharCollectionCollection_Add(swigCPtr, ByteVector.getCPtr(x));
    if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<ByteVector> GetEnumerator() {
    // Count is read anew on each pass, so elements added during enumeration are visited as well.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
