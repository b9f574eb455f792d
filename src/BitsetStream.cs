/*
 * Wraps a native bit stream, with append, concat, writeAt and insert for building it and text,
 * integer and bit-test methods for reading it. It is a root wrapper that owns its native pointer
 * directly and has no base to dispose. BinaryDataType and BinaryDataField both take it as input
 * and return new owned instances of it. Each overload maps to a separate native entry point, so C#
 * overload resolution picks the native variant. Every public method except Dispose checks for a
 * pending native exception after its call and rethrows it before returning.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class BitsetStream : IDisposable {
  /// <summary>
  /// Dispose zeroes this handle, so any method called afterwards passes a null native pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object; it is false for a stream this wrapper does
  /// not own.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// With cMemoryOwn false the native stream is left to whoever created it, and Dispose then only
  /// drops the handle.
  /// </summary>
  internal BitsetStream(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BitsetStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BitsetStream() {
    Dispose();
  }

  /// <summary>
  /// Virtual so a subclass can release its own state, and unlike the field and type wrappers it
  /// calls no base Dispose.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_dataPINVOKE.delete_BitsetStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This also runs from the finalizer, where suppressing finalization again has no effect.
      GC.SuppressFinalize(this);
    }
  }

  public BitsetStream() : this(liblogicalaccess_dataPINVOKE.new_BitsetStream__SWIG_0(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// data is a single byte and byteSize a count, both passed through unchanged, and native code
  /// decides how they fill the stream.
  /// </summary>
  public BitsetStream(byte data, uint byteSize) : this(liblogicalaccess_dataPINVOKE.new_BitsetStream__SWIG_1(data, byteSize), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// bitsSize is a 64-bit count, while the size getters below return 32-bit values.
  /// </summary>
  public BitsetStream(ulong bitsSize) : this(liblogicalaccess_dataPINVOKE.new_BitsetStream__SWIG_2(bitsSize), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This is the shortest of three append overloads, and each extra argument selects another native
  /// entry point.
  /// </summary>
  public void append(byte data) {
    liblogicalaccess_dataPINVOKE.BitsetStream_append__SWIG_0(swigCPtr, data);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// readPosStart, and readLength in the next overload, are forwarded as given, and native code
  /// decides which bits of data they select.
  /// </summary>
  public void append(byte data, uint readPosStart) {
    liblogicalaccess_dataPINVOKE.BitsetStream_append__SWIG_1(swigCPtr, data, readPosStart);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void append(byte data, uint readPosStart, uint readLength) {
    liblogicalaccess_dataPINVOKE.BitsetStream_append__SWIG_2(swigCPtr, data, readPosStart, readLength);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The BitsetStream overload reaches a different native entry than the ByteVector ones below, and
  /// a null data becomes a zero pointer through getCPtr.
  /// </summary>
  public void concat(BitsetStream data) {
    liblogicalaccess_dataPINVOKE.BitsetStream_concat__SWIG_0(swigCPtr, BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void concat(ByteVector data) {
    liblogicalaccess_dataPINVOKE.BitsetStream_concat__SWIG_1(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void concat(ByteVector data, uint readPosStart) {
    liblogicalaccess_dataPINVOKE.BitsetStream_concat__SWIG_2(swigCPtr, ByteVector.getCPtr(data), readPosStart);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void concat(ByteVector data, uint readPosStart, uint readLength) {
    liblogicalaccess_dataPINVOKE.BitsetStream_concat__SWIG_3(swigCPtr, ByteVector.getCPtr(data), readPosStart, readLength);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// writeAt and insert take the same argument groups, with the position pos first and then the
  /// source and its read range.
  /// </summary>
  public void writeAt(uint pos, byte data, uint readPosStart, uint readLength) {
    liblogicalaccess_dataPINVOKE.BitsetStream_writeAt__SWIG_0(swigCPtr, pos, data, readPosStart, readLength);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void writeAt(uint pos, byte data, uint readPosStart) {
    liblogicalaccess_dataPINVOKE.BitsetStream_writeAt__SWIG_1(swigCPtr, pos, data, readPosStart);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void writeAt(uint pos, byte data) {
    liblogicalaccess_dataPINVOKE.BitsetStream_writeAt__SWIG_2(swigCPtr, pos, data);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// For ByteVector sources only this four-argument form exists, so both readPosStart and
  /// readLength must be given.
  /// </summary>
  public void writeAt(uint pos, ByteVector data, uint readPosStart, uint readLength) {
    liblogicalaccess_dataPINVOKE.BitsetStream_writeAt__SWIG_3(swigCPtr, pos, ByteVector.getCPtr(data), readPosStart, readLength);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void insert(uint pos, byte data, uint readPosStart, uint readLength) {
    liblogicalaccess_dataPINVOKE.BitsetStream_insert__SWIG_0(swigCPtr, pos, data, readPosStart, readLength);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void insert(uint pos, byte data, uint readPosStart) {
    liblogicalaccess_dataPINVOKE.BitsetStream_insert__SWIG_1(swigCPtr, pos, data, readPosStart);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void insert(uint pos, byte data) {
    liblogicalaccess_dataPINVOKE.BitsetStream_insert__SWIG_2(swigCPtr, pos, data);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void insert(uint pos, ByteVector data, uint readPosStart, uint readLength) {
    liblogicalaccess_dataPINVOKE.BitsetStream_insert__SWIG_3(swigCPtr, pos, ByteVector.getCPtr(data), readPosStart, readLength);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Byte size and bit size are separate native queries, and neither is derived from the other
  /// here.
  /// </summary>
  public uint getByteSize() {
    uint ret = liblogicalaccess_dataPINVOKE.BitsetStream_getByteSize(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getBitSize() {
    uint ret = liblogicalaccess_dataPINVOKE.BitsetStream_getBitSize(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// begin and end are passed unchanged, and the parameterless overload below uses its own native
  /// entry.
  /// </summary>
  public string toString(uint begin, uint end) {
    string ret = liblogicalaccess_dataPINVOKE.BitsetStream_toString__SWIG_0(swigCPtr, begin, end);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string toString() {
    string ret = liblogicalaccess_dataPINVOKE.BitsetStream_toString__SWIG_1(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Despite the name, the result is a 32-bit uint; toULLong gives the 64-bit value.
  /// </summary>
  public uint toULong() {
    uint ret = liblogicalaccess_dataPINVOKE.BitsetStream_toULong(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ulong toULLong() {
    ulong ret = liblogicalaccess_dataPINVOKE.BitsetStream_toULLong(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// index is passed on without a managed range check.
  /// </summary>
  public bool test(uint index) {
    bool ret = liblogicalaccess_dataPINVOKE.BitsetStream_test(swigCPtr, index);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// none, any and all are three separate native queries, so none is not computed here as the
  /// negation of any.
  /// </summary>
  public bool none() {
    bool ret = liblogicalaccess_dataPINVOKE.BitsetStream_none(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool any() {
    bool ret = liblogicalaccess_dataPINVOKE.BitsetStream_any(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool all() {
    bool ret = liblogicalaccess_dataPINVOKE.BitsetStream_all(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// clear leaves the handle and the ownership flag untouched, so the wrapper stays usable and is
  /// still released by Dispose.
  /// </summary>
  public void clear() {
    liblogicalaccess_dataPINVOKE.BitsetStream_clear(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
