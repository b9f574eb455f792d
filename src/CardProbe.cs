/*
 * Wraps a native card probe that reports on the card: a guessed card type string and yes/no checks
 * for several card families. Every query passes this wrapper's own handle to a native function and
 * checks the pending-exception slot before returning, so the probe's state lives entirely on the
 * native side. The class declares no public constructor; instances come only through the internal
 * pointer constructor.
 */
using System;

namespace LibLogicalAccess {

public class CardProbe : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag; when false, Dispose only forgets the handle and leaves the native probe alive.
  /// </summary>
  private bool swigCMemOwnBase;

  internal CardProbe(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(CardProbe obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer reuses Dispose, so a probe that is never disposed still has its owned native
  /// object deleted when collected.
  /// </summary>
  ~CardProbe() {
    Dispose();
  }

  public virtual void Dispose() {
    // Dispose is idempotent: the zeroed handle makes later calls skip both the delete and the
    // reset.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_CardProbe(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Calls through the probe's own handle; after Dispose that handle is zero, and the zero pointer
  /// is what native code receives.
  /// </summary>
  public virtual string guessCardType() {
	  string ret = liblogicalaccess_corePINVOKE.CardProbe_guessCardType(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  /// <summary>
  /// The overloads taking a uid pass that vector's handle alongside the probe's; the parameterless
  /// ones go to separate native entry points with only the probe handle.
  /// </summary>
  public virtual bool is_desfire(ByteVector uid) {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_desfire__SWIG_0(swigCPtr, ByteVector.getCPtr(uid));
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public virtual bool is_desfire() {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_desfire__SWIG_1(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  /// <summary>
  /// The same two-overload pairing repeats for ev1, ev2 and ev3, each overload with its own native
  /// function.
  /// </summary>
  public virtual bool is_desfire_ev1(ByteVector uid) {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_desfire_ev1__SWIG_0(swigCPtr, ByteVector.getCPtr(uid));
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public virtual bool is_desfire_ev1() {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_desfire_ev1__SWIG_1(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public virtual bool is_desfire_ev2(ByteVector uid) {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_desfire_ev2__SWIG_0(swigCPtr, ByteVector.getCPtr(uid));
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public virtual bool is_desfire_ev2() {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_desfire_ev2__SWIG_1(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public virtual bool is_desfire_ev3(ByteVector uid) {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_desfire_ev3__SWIG_0(swigCPtr, ByteVector.getCPtr(uid));
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public virtual bool is_desfire_ev3() {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_desfire_ev3__SWIG_1(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  /// <summary>
  /// Only one form exists for this check and for maybe_mifare_classic, and neither takes a uid.
  /// </summary>
  public virtual bool is_mifare_ultralight_c() {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_is_mifare_ultralight_c(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public virtual bool maybe_mifare_classic() {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_maybe_mifare_classic(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  /// <summary>
  /// Takes a uid but, unlike the is_desfire pairs, has no parameterless overload.
  /// </summary>
  public virtual bool has_desfire_random_uid(ByteVector uid) {
	  bool ret = liblogicalaccess_corePINVOKE.CardProbe_has_desfire_random_uid(swigCPtr, ByteVector.getCPtr(uid));
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

}

}
