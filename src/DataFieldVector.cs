namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native vector of data fields (a custom format's layout). Fill it from any sequence of fields, read it back by index or by
/// enumeration. An index out of range is refused by the native side.
/// </summary>
public class DataFieldVector : IDisposable, global::System.Collections.Generic.IEnumerable<DataField> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataFieldVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataFieldVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataFieldVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_dataPINVOKE.delete_DataFieldVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public DataFieldVector() : this(liblogicalaccess_dataPINVOKE.new_DataFieldVector(), true) {
  }

  public DataFieldVector(global::System.Collections.Generic.IEnumerable<DataField> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (DataField element in c) {
      Add(element);
    }
  }

  public int Count {
    get {
      int ret = liblogicalaccess_dataPINVOKE.DataFieldVector_size(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The field read is a view of the element, valid while the vector holds it.
  /// </summary>
  public DataField this[int index] {
    get {
      IntPtr cPtr = liblogicalaccess_dataPINVOKE.DataFieldVector_getitem(swigCPtr, index);
      DataField ret = liblogicalaccess_dataPINVOKE.createDataField(cPtr, false);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    set {
      liblogicalaccess_dataPINVOKE.DataFieldVector_setitem(swigCPtr, index, DataField.getCPtr(value));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }
  }

  public void Add(DataField x) {
    liblogicalaccess_dataPINVOKE.DataFieldVector_Add(swigCPtr, DataField.getCPtr(x));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public global::System.Collections.Generic.IEnumerator<DataField> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

}
