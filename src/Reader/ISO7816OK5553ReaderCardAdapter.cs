/*
 * Wraps a native reader-card adapter for OK5553 readers and gives .NET access to APDU sending and
 * the adaptCommand/adaptAnswer pair. The public constructor has native code create the object and
 * takes ownership of it, while the internal constructor wraps an existing pointer. Each call
 * passes swigCPtr and the arguments to a liblogicalaccess_readerPINVOKE function, wraps the result
 * as an ISO7816Response or ByteVector with ownership true, and rethrows any pending native
 * exception. Dispose follows the same lock, flag and handle-reset sequence as the command wrapper,
 * then disposes the base.
 */
namespace LibLogicalAccess.Reader {

/// <summary>
/// This class implements adapters to adapt commands and answers (adaptCommand/adaptAnswer) for ISO 7816 cards on OK5553 readers
/// </summary>
public class ISO7816OK5553ReaderCardAdapter : LibLogicalAccess.Card.ISO7816ReaderCardAdapter {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always gets ownership true of the upcast pointer, while cMemoryOwn governs only the
  /// derived delete.
  /// </summary>
  internal ISO7816OK5553ReaderCardAdapter(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null adapter becomes a zero-pointer HandleRef, so native code receives a null pointer
  /// instead of a managed exception being raised.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ISO7816OK5553ReaderCardAdapter obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO7816OK5553ReaderCardAdapter() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before delete_ISO7816OK5553ReaderCardAdapter under the lock, so
  /// a repeated Dispose or the finalizer cannot delete the object twice.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ISO7816OK5553ReaderCardAdapter(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Chains to the internal constructor with a newly created native object and ownership true. The
  /// pending check runs after the wrapper is built, so a creation error surfaces as an exception
  /// from new.
  /// </summary>
  public ISO7816OK5553ReaderCardAdapter() : this(liblogicalaccess_readerPINVOKE.new_ISO7816OK5553ReaderCardAdapter(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// datalen is passed separately from the byte[] and is not checked against data.Length here.
  /// </summary>
  public virtual LibLogicalAccess.Card.ISO7816Response sendAPDUCommand(byte cla, byte ins, byte p1, byte p2, byte lc, byte[] data, uint datalen, byte le) {
    LibLogicalAccess.Card.ISO7816Response ret = new LibLogicalAccess.Card.ISO7816Response(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_0(swigCPtr, cla, ins, p1, p2, lc, data, datalen, le), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual LibLogicalAccess.Card.ISO7816Response sendAPDUCommand(byte cla, byte ins, byte p1, byte p2, byte lc, byte[] data, uint datalen) {
    LibLogicalAccess.Card.ISO7816Response ret = new LibLogicalAccess.Card.ISO7816Response(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_1(swigCPtr, cla, ins, p1, p2, lc, data, datalen), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual LibLogicalAccess.Card.ISO7816Response sendAPDUCommand(byte cla, byte ins, byte p1, byte p2, byte[] data, uint datalen) {
    LibLogicalAccess.Card.ISO7816Response ret = new LibLogicalAccess.Card.ISO7816Response(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_2(swigCPtr, cla, ins, p1, p2, data, datalen), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the three overloads above, this form and the ones after it are not virtual, so
  /// subclasses cannot override them.
  /// </summary>
  public LibLogicalAccess.Card.ISO7816Response sendAPDUCommand(byte cla, byte ins, byte p1, byte p2, byte le) {
    LibLogicalAccess.Card.ISO7816Response ret = new LibLogicalAccess.Card.ISO7816Response(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_3(swigCPtr, cla, ins, p1, p2, le), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public LibLogicalAccess.Card.ISO7816Response sendAPDUCommand(byte cla, byte ins, byte p1, byte p2, byte lc, byte le) {
    LibLogicalAccess.Card.ISO7816Response ret = new LibLogicalAccess.Card.ISO7816Response(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_4(swigCPtr, cla, ins, p1, p2, lc, le), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public LibLogicalAccess.Card.ISO7816Response sendAPDUCommand(byte cla, byte ins, byte p1, byte p2) {
    LibLogicalAccess.Card.ISO7816Response ret = new LibLogicalAccess.Card.ISO7816Response(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_5(swigCPtr, cla, ins, p1, p2), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// adaptCommand and adaptAnswer override the base adapter's methods and return new owned
  /// ByteVectors produced natively from the given buffer.
  /// </summary>
  public override ByteVector adaptCommand(ByteVector command) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_adaptCommand(swigCPtr, ByteVector.getCPtr(command)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector adaptAnswer(ByteVector answer) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816OK5553ReaderCardAdapter_adaptAnswer(swigCPtr, ByteVector.getCPtr(answer)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
