namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of reader units (the readers that a provider found). Fill it from any
/// sequence of reader units, read it back by index or by enumeration. An index out of range is
/// refused by the native side.
/// </summary>
public class ReaderUnitVector : IDisposable, global::System.Collections.Generic.IEnumerable<ReaderUnit> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ReaderUnitVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ReaderUnitVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ReaderUnitVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_ReaderUnitVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ReaderUnitVector() : this(liblogicalaccess_corePINVOKE.new_ReaderUnitVector(), true) {
  }

  public ReaderUnitVector(global::System.Collections.Generic.IEnumerable<ReaderUnit> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (ReaderUnit element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_corePINVOKE.ReaderUnitVector_size(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The element read is a view of the vector's element, valid while the vector holds it.
  /// </summary>
  public ReaderUnit this[int index] {
    get {
      ReaderUnit ret = liblogicalaccess_corePINVOKE.createReaderUnit(liblogicalaccess_corePINVOKE.getVectorReaderUnit(swigCPtr, index), false);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The vector holds the same native object as x (it shares it).
  /// </summary>
  public void Add(ReaderUnit x) {
    liblogicalaccess_corePINVOKE.ReaderUnitVector_Add(swigCPtr, ReaderUnit.getCPtr(x));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<ReaderUnit> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
