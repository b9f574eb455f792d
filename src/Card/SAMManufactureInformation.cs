/*
 * Wraps a native SAMManufactureInformation record holding two fixed-length byte arrays,
 * uniqueserialnumber of 7 bytes and productionbatchnumber of 5. It also holds single-byte fields
 * for day, month and year of production, globalcryptosettings and modecompatibility. Each property
 * reads or writes the native field through liblogicalaccess_cardPINVOKE and rethrows any exception
 * the native call left pending, so the managed object keeps no field values of its own.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class SAMManufactureInformation : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  /// <summary>
  /// With cMemoryOwn false the wrapper only borrows cPtr, and Dispose leaves the native record in
  /// place.
  /// </summary>
  internal SAMManufactureInformation(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle for any native call that takes this record.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SAMManufactureInformation obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SAMManufactureInformation() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared before the delete and the handle is zeroed after it, so repeated Dispose
  /// calls, including the finalizer, delete at most once.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_SAMManufactureInformation(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public byte[] uniqueserialnumber {
    get {
      // Each read builds a new 7-byte array, so edits to it stay in managed memory until the array
      // is assigned back.
      byte[] arrayGet = new byte [7];
      global::System.IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.SAMManufactureInformation_uniqueserialnumber_get(swigCPtr);
      // Marshal.Copy takes exactly 7 bytes from the returned pointer, matching the length the
      // setter enforces.
      System.Runtime.InteropServices.Marshal.Copy(pinnedArrayPtr, arrayGet, 0, 7);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return arrayGet;
    } 
    set {
      // Only length 7 passes. Any other throws IndexOutOfRangeException before the native
      // setter runs, and null throws on Length.
      if (value.Length != 7) {
        throw new System.IndexOutOfRangeException();
      } 
      liblogicalaccess_cardPINVOKE.SAMManufactureInformation_uniqueserialnumber_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  public byte[] productionbatchnumber {
    get {
      // Same pattern with 5 bytes: a fresh copy on each read, written back only by assignment.
      byte[] arrayGet = new byte [5];
      global::System.IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.SAMManufactureInformation_productionbatchnumber_get(swigCPtr);
      System.Runtime.InteropServices.Marshal.Copy(pinnedArrayPtr, arrayGet, 0, 5);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return arrayGet;
    } 
    set {
      // A 5-byte array is required. For example, a 7-byte serial number passed here throws
      // IndexOutOfRangeException, and null throws on Length.
      if (value.Length != 5) {
        throw new System.IndexOutOfRangeException();
      } 
      liblogicalaccess_cardPINVOKE.SAMManufactureInformation_productionbatchnumber_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  public byte dayofproduction {
    // Any byte value from 0 to 255 is forwarded; the managed side checks nothing.
    set {
      liblogicalaccess_cardPINVOKE.SAMManufactureInformation_dayofproduction_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SAMManufactureInformation_dayofproduction_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte monthofproduction {
    // As with dayofproduction, the byte goes to the native field unchecked.
    set {
      liblogicalaccess_cardPINVOKE.SAMManufactureInformation_monthofproduction_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SAMManufactureInformation_monthofproduction_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte yearofproduction {
    // A value above 255 needs an explicit cast, which in an unchecked context wraps modulo 256;
    // for example, (byte)300 becomes 44.
    set {
      liblogicalaccess_cardPINVOKE.SAMManufactureInformation_yearofproduction_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SAMManufactureInformation_yearofproduction_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte globalcryptosettings {
    // Each write goes to the native record at once, so a later get reads the new value back from
    // native memory.
    set {
      liblogicalaccess_cardPINVOKE.SAMManufactureInformation_globalcryptosettings_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SAMManufactureInformation_globalcryptosettings_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte modecompatibility {
    set {
      liblogicalaccess_cardPINVOKE.SAMManufactureInformation_modecompatibility_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SAMManufactureInformation_modecompatibility_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The parameterless constructor always creates and owns a new native record, which is freed by
  /// Dispose or the finalizer.
  /// </summary>
  public SAMManufactureInformation() : this(liblogicalaccess_cardPINVOKE.new_SAMManufactureInformation(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
