/*
 * Holds a native vector of uint behind a HandleRef and passes size, element access and appends to
 * lla_std_typesPINVOKE. After each native call it checks for an exception the native side left
 * pending and rethrows it in managed code. Ownership rests on swigCMemOwn: only an owning instance
 * deletes the native vector. Dispose, called directly or from the finalizer, zeroes the handle, so
 * later calls skip the delete. Enumeration goes through Count and the indexer, so it reads the
 * native vector at each step.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of unsigned integers. Fill it from any sequence, read it back by index or by
/// enumeration. An index out of range is refused by the native side.
/// </summary>
public class UIntCollection : IDisposable, global::System.Collections.Generic.IEnumerable<uint> {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for as long as a native call is using the pointer, so
  /// the finalizer cannot delete the vector in the middle of that call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this instance must delete the native vector when it is disposed; false when the
  /// pointer belongs to some other owner.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose frees cPtr, so it must be true only for a pointer that
  /// nothing else will free.
  /// </summary>
  internal UIntCollection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so a native call receives a null pointer instead of the
  /// managed side throwing NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(UIntCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UIntCollection() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared before the delete and the handle is zeroed after it, so a repeated Dispose
  /// or a later finalizer run finds nothing left to free.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          lla_std_typesPINVOKE.delete_UIntCollection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public UIntCollection() : this(lla_std_typesPINVOKE.new_UIntCollection(), true) {
  }

  /// <summary>
  /// this() has already allocated the empty owned vector before the null check runs; elements are
  /// appended one by one, in the order the sequence yields them.
  /// </summary>
  public UIntCollection(global::System.Collections.Generic.IEnumerable<uint> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (uint element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = lla_std_typesPINVOKE.UIntCollection_size(swigCPtr);
      // A native size error is turned into a managed exception here, so Count never returns a
      // value from a failed call.
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public uint this[int index] {
    get {
      // The index goes to native code without a managed range check; for a vector holding {5, 7},
      // this[2] leaves a pending exception that the next line throws.
      uint ret = lla_std_typesPINVOKE.UIntCollection_getitem(swigCPtr, index);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    set {
      lla_std_typesPINVOKE.UIntCollection_setitem(swigCPtr, index, value);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    }
  }

  public void Add(uint x) {
    lla_std_typesPINVOKE.UIntCollection_Add(swigCPtr, x);
    if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<uint> GetEnumerator() {
    // Count is read again before every step, so Add calls made during enumeration lengthen the
    // loop; with {5, 7} it yields 5, then 7, and stops when i reaches 2.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
