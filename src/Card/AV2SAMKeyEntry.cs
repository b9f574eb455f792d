namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A SAM AV2 key entry: its keys (SAMBasicKeyEntry), its information, its SET and its ExtSET. The
/// SET and ExtSET are read and written as their flags and kept as their bytes in the information.
/// </summary>
public class AV2SAMKeyEntry : SAMBasicKeyEntry {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base wrapper gets the upcast pointer without ownership: this class's handle deletes the
  /// native entry.
  /// </summary>
  internal AV2SAMKeyEntry(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.AV2SAMKeyEntry_SWIGUpcast(cPtr), false) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(AV2SAMKeyEntry obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~AV2SAMKeyEntry() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_AV2SAMKeyEntry(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public AV2SAMKeyEntry() : this(liblogicalaccess_cardPINVOKE.new_AV2SAMKeyEntry(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A copy of the entry's information; its SET's key type bits follow the entry's key type.
  /// </summary>
  public KeyEntryAV2Information getKeyEntryInformation() {
    KeyEntryAV2Information ret = new KeyEntryAV2Information(liblogicalaccess_cardPINVOKE.AV2SAMKeyEntry_getKeyEntryInformation(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setKeyEntryInformation(KeyEntryAV2Information t) {
    liblogicalaccess_cardPINVOKE.AV2SAMKeyEntry_setKeyEntryInformation(swigCPtr, KeyEntryAV2Information.getCPtr(t));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The SET decoded from its two bytes.
  /// </summary>
  public SETAV2 getSETStruct() {
    SETAV2 ret = new SETAV2(liblogicalaccess_cardPINVOKE.AV2SAMKeyEntry_getSETStruct(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Encodes the SET into its two bytes (its key type bits stay those of the entry's key type).
  /// </summary>
  public void setSET(SETAV2 t) {
    liblogicalaccess_cardPINVOKE.AV2SAMKeyEntry_setSET(swigCPtr, SETAV2.getCPtr(t));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public ExtSETStruct getExtSETStruct() {
    ExtSETStruct ret = new ExtSETStruct(liblogicalaccess_cardPINVOKE.AV2SAMKeyEntry_getExtSETStruct(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setExtSET(ExtSETStruct t) {
    liblogicalaccess_cardPINVOKE.AV2SAMKeyEntry_setExtSET(swigCPtr, ExtSETStruct.getCPtr(t));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
