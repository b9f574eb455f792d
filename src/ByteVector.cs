/*
 * Wraps a native byte vector behind a P/Invoke handle. The constructors create the native vector,
 * and Count, the indexer and Add each forward one call to it. After every native call a pending
 * native exception is retrieved and rethrown as a managed one. An ownership flag decides whether
 * Dispose or the finalizer deletes the native vector.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of bytes. Fill it from any byte sequence, read it back by index or by
/// enumeration. An index out of range is refused by the native side.
/// </summary>
public class ByteVector : IDisposable, global::System.Collections.Generic.IEnumerable<byte> {
  /// <summary>
  /// Handle to the native vector; Dispose sets it back to zero, which turns any later Dispose into
  /// a no-op.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native vector; it is cleared before the delete, so
  /// the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer; cMemoryOwn says whether this wrapper is responsible for
  /// deleting it.
  /// </summary>
  internal ByteVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so the native side receives a null pointer instead of a
  /// NullReferenceException being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(ByteVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer only reaches native memory if Dispose has not already run.
  /// </summary>
  ~ByteVector() {
    Dispose();
  }

  /// <summary>
  /// The lock keeps a concurrent Dispose and finalizer from both deleting; SuppressFinalize runs
  /// even when the handle was already zero.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          lla_std_typesPINVOKE.delete_ByteVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates an empty native vector that this wrapper owns.
  /// </summary>
  public ByteVector() : this(lla_std_typesPINVOKE.new_ByteVector(), true) {
  }

  /// <summary>
  /// Copies element by element through Add, keeping order; a null sequence throws
  /// ArgumentNullException before anything is added, though the empty native vector already exists.
  /// </summary>
  public ByteVector(global::System.Collections.Generic.IEnumerable<byte> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (byte element in c) {
      Add(element);
    }
  }

  /// <summary>
  /// Asked of the native vector on every read; it is not cached.
  /// </summary>
  public int Count {
    get {
      int ret = lla_std_typesPINVOKE.ByteVector_size(swigCPtr);
      // The native side reports errors by leaving a pending exception, which is rethrown here on
      // the managed side.
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Reads and writes one element at a time through the native side.
  /// </summary>
  public byte this[int index] {
    get {
      byte ret = lla_std_typesPINVOKE.ByteVector_getitem(swigCPtr, index);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    set {
      lla_std_typesPINVOKE.ByteVector_setitem(swigCPtr, index, value);
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Appends one byte at the end of the native vector.
  /// </summary>
  public void Add(byte x) {
    lla_std_typesPINVOKE.ByteVector_Add(swigCPtr, x);
    if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Count is read again on every pass, so the loop follows the vector's current size rather than
  /// its size when enumeration began.
  /// </summary>
  public global::System.Collections.Generic.IEnumerator<byte> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  /// <summary>
  /// The non-generic enumerator simply reuses the generic one.
  /// </summary>
  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
