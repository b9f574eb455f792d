/*
 * Wraps a native vector of DF names behind a P/Invoke handle. Items are added by handing their
 * native pointer to Add, and each one read back is wrapped as a new owning DFName. Count is asked
 * of the native side each time, and every native call is followed by a check for a pending
 * exception, which is then rethrown. Ownership of the vector itself decides whether Dispose
 * deletes it.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of DESFire DF names. Each item read is a copy that the caller owns.
/// </summary>
public class DFNameVector : IDisposable, global::System.Collections.Generic.IEnumerable<DFName> {
  /// <summary>
  /// Handle to the native vector; it is zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether this wrapper deletes the native vector.
  /// </summary>
  protected bool swigCMemOwn;

  internal DFNameVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle for the native side.
  /// </summary>
  internal static HandleRef getCPtr(DFNameVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DFNameVector() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the native delete, so a second Dispose or the finalizer does
  /// nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_cardPINVOKE.delete_DFNameVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public DFNameVector() : this(liblogicalaccess_cardPINVOKE.new_DFNameVector(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null sequence throws ArgumentNullException; otherwise each name is added in order.
  /// </summary>
  public DFNameVector(global::System.Collections.Generic.IEnumerable<DFName> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (DFName element in c) {
      Add(element);
    }
  }

  /// <summary>
  /// Read from the native vector on each access.
  /// </summary>
  public int Count {
    get {
      int ret = liblogicalaccess_cardPINVOKE.DFNameVector_size(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public DFName this[int index] {
    get {
      // Each read returns a new DFName that owns what the native getter returned, so two reads of
      // one index give two separate wrappers.
      DFName ret = new DFName(liblogicalaccess_cardPINVOKE.DFNameVector_getitem(swigCPtr, index), true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Only the pointer of x crosses to the native side; a null x is passed as a zero handle.
  /// </summary>
  public void Add(DFName x) {
    liblogicalaccess_cardPINVOKE.DFNameVector_Add(swigCPtr, DFName.getCPtr(x));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Count is re-read on every pass, and each yielded item is a new owning DFName that the caller
  /// should dispose.
  /// </summary>
  public global::System.Collections.Generic.IEnumerator<DFName> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
