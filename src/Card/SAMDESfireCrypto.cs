/*
 * Wraps a native SAMDESfireCrypto under the managed DESFireCrypto base, holding its own handle
 * beside the upcast pointer given to the base. Each method passes keys and byte vectors as handles
 * to liblogicalaccess_cardPINVOKE and rethrows any exception left pending by the native call.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class SAMDESfireCrypto : DESFireCrypto {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer, while this class's own handle is deleted only when
  /// cMemoryOwn is true.
  /// </summary>
  internal SAMDESfireCrypto(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.SAMDESfireCrypto_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SAMDESfireCrypto obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SAMDESfireCrypto() {
    Dispose();
  }

  /// <summary>
  /// Frees this class's handle at most once, then hands over to base.Dispose. A repeat call skips
  /// the delete because the flag is already false.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_SAMDESfireCrypto(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public SAMDESfireCrypto() : this(liblogicalaccess_cardPINVOKE.new_SAMDESfireCrypto(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public ByteVector authenticateHostP1(DESFireKey key, ByteVector encRndB, byte keyno) {
    // A null key or encRndB is sent as a zero handle by getCPtr; the result is wrapped as owner of
    // its native byte vector.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.SAMDESfireCrypto_authenticateHostP1(swigCPtr, DESFireKey.getCPtr(key), ByteVector.getCPtr(encRndB), keyno), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void authenticateHostP2(byte keyno, ByteVector encRndA1, DESFireKey key) {
    // Returns nothing, so the native outcome shows only through state held by the native object or
    // a thrown exception.
    liblogicalaccess_cardPINVOKE.SAMDESfireCrypto_authenticateHostP2(swigCPtr, keyno, ByteVector.getCPtr(encRndA1), DESFireKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public ByteVector sam_crc_encrypt(ByteVector d_sessionKey, ByteVector vectordata, DESFireKey key) {
    // Like authenticateHostP1, the resulting ByteVector owns its native memory.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.SAMDESfireCrypto_sam_crc_encrypt(swigCPtr, ByteVector.getCPtr(d_sessionKey), ByteVector.getCPtr(vectordata), DESFireKey.getCPtr(key)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
