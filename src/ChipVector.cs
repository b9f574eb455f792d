namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of chips (the cards that a reader unit found). Fill it from any sequence
/// of chips, read it back by index or by enumeration. An index out of range is refused by the
/// native side.
/// </summary>
public class ChipVector : IDisposable, global::System.Collections.Generic.IEnumerable<Chip> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ChipVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ChipVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ChipVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_ChipVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ChipVector() : this(liblogicalaccess_corePINVOKE.new_ChipVector(), true) {
  }

  public ChipVector(global::System.Collections.Generic.IEnumerable<Chip> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Chip element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_corePINVOKE.ChipVector_size(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The element read is a view of the vector's element, valid while the vector holds it.
  /// </summary>
  public Chip this[int index] {
    get {
      IntPtr cPtr = liblogicalaccess_corePINVOKE.ChipVector_getitem(swigCPtr, index);
      Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The vector holds the same native object as x (it shares it).
  /// </summary>
  public void Add(Chip x) {
    liblogicalaccess_corePINVOKE.ChipVector_Add(swigCPtr, Chip.getCPtr(x));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<Chip> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
