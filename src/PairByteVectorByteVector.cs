/*
 * Wraps a native pair of byte vectors, first and second, through lla_std_typesPINVOKE. The public
 * constructors build an empty pair, a pair from two vectors, or one from another pair, and each
 * instance owns the native pair it creates. The property getters return wrappers that do not own
 * the stored vectors.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

  public class PairByteVectorByteVector : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Protected rather than private, so subclasses can read or clear it; Dispose deletes the
    /// native pair only while it is true.
    /// </summary>
    protected bool swigCMemOwn;

    internal PairByteVectorByteVector(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(PairByteVectorByteVector obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~PairByteVectorByteVector() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            lla_std_typesPINVOKE.delete_PairByteVectorByteVector(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Unlike the other two constructors, this one does not poll for a pending native exception.
    /// </summary>
    public PairByteVectorByteVector() : this(lla_std_typesPINVOKE.new_PairByteVectorByteVector__SWIG_0(), true) {
    }

    public PairByteVectorByteVector(ByteVector t, ByteVector u) : this(lla_std_typesPINVOKE.new_PairByteVectorByteVector__SWIG_1(ByteVector.getCPtr(t), ByteVector.getCPtr(u)), true) {
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The source pair is passed as its handle, and the result is a separate native pair owned by
    /// this wrapper.
    /// </summary>
    public PairByteVectorByteVector(PairByteVectorByteVector p) : this(lla_std_typesPINVOKE.new_PairByteVectorByteVector__SWIG_2(PairByteVectorByteVector.getCPtr(p)), true) {
      if (lla_std_typesPINVOKE.SWIGPendingException.Pending) throw lla_std_typesPINVOKE.SWIGPendingException.Retrieve();
    }

    public ByteVector first {
      set {
        // The setter sends the vector's handle and does not poll for a pending native exception.
        lla_std_typesPINVOKE.PairByteVectorByteVector_first_set(swigCPtr, ByteVector.getCPtr(value));
      } 
      get {
        IntPtr cPtr = lla_std_typesPINVOKE.PairByteVectorByteVector_first_get(swigCPtr);
        // A zero native pointer becomes null; otherwise the wrapper is marked as not owning, so
        // disposing it leaves the vector inside the pair.
        ByteVector ret = (cPtr == IntPtr.Zero) ? null : new ByteVector(cPtr, false);
        return ret;
      } 
    }

    public ByteVector second {
      set {
        lla_std_typesPINVOKE.PairByteVectorByteVector_second_set(swigCPtr, ByteVector.getCPtr(value));
      } 
      get {
        IntPtr cPtr = lla_std_typesPINVOKE.PairByteVectorByteVector_second_get(swigCPtr);
        ByteVector ret = (cPtr == IntPtr.Zero) ? null : new ByteVector(cPtr, false);
        return ret;
      } 
    }

  }

}
