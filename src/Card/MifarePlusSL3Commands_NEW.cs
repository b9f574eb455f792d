namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native MIFARE Plus SL3 command set. It can be built with or without a string argument
/// and offers AES authentication per sector, an auth reset and plain block reads. The Dispose chain
/// runs from this class into the Commands base, which keeps its own upcast pointer.
/// </summary>
public class MifarePlusSL3Commands_NEW : Commands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifarePlusSL3Commands_NEW(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifarePlusSL3Commands_NEW_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusSL3Commands_NEW obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL3Commands_NEW() {
    Dispose();
  }
  
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusSL3Commands_NEW(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifarePlusSL3Commands_NEW() : this(liblogicalaccess_cardPINVOKE.new_MifarePlusSL3Commands_NEW__SWIG_0(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// ct is passed as a string to the second native constructor overload; no default is substituted
  /// when it is omitted.
  /// </summary>
  public MifarePlusSL3Commands_NEW(string ct) : this(liblogicalaccess_cardPINVOKE.new_MifarePlusSL3Commands_NEW__SWIG_1(ct), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result comes from native code. A native failure raised as a pending exception throws here
  /// instead of returning.
  /// </summary>
  public bool authenticate(int sector, AES128Key key, MifareKeyType type) {
    bool ret = liblogicalaccess_cardPINVOKE.MifarePlusSL3Commands_NEW_authenticate(swigCPtr, sector, AES128Key.getCPtr(key), (int)type);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Nothing is returned; only a pending native error can signal a problem.
  /// </summary>
  public void resetAuth() {
    liblogicalaccess_cardPINVOKE.MifarePlusSL3Commands_NEW_resetAuth(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Virtual so subclasses can replace it. blockno is a byte (0 to 255) and len a uint, both
  /// forwarded unchanged, and the returned vector is owned by the caller.
  /// </summary>
  public virtual ByteVector readBinaryPlain(byte blockno, uint len) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifarePlusSL3Commands_NEW_readBinaryPlain(swigCPtr, blockno, len), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

} // MifarePlusSL3Commands_NEW

} // namespace LibLogicalAccess.Card
