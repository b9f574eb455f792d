/*
 * Wraps a native ISO 24727 cryptography object so .NET code can drive it through P/Invoke calls on
 * liblogicalaccess_cryptoPINVOKE. Each instance holds one native pointer, and every instance
 * method passes that pointer along with the native pointers of its ByteVector or SymmetricCipher
 * arguments. After each native call the wrapper checks a pending-exception slot and rethrows, so
 * native failures surface as managed exceptions. The instance methods cover a two-step
 * authentication, session key and counter access, APDU encryption and MAC computation. The static
 * helpers (padding, counter increment, hashing) never touch an instance pointer.
 */
namespace LibLogicalAccess.Crypto {
    /// <summary>
    /// Implementation of the ISO24727Crypto class.
    /// </summary>
    public class ISO24727Crypto : global::System.IDisposable {
      /// <summary>
      /// Native pointer to the wrapped object, held in a HandleRef so the wrapper stays reachable
      /// by the garbage collector until a native call using it returns; set to zero once disposed.
      /// </summary>
      private global::System.Runtime.InteropServices.HandleRef swigCPtr;
      /// <summary>
      /// True when this wrapper must delete the native object on Dispose; false when the native
      /// memory belongs to someone else.
      /// </summary>
      private bool swigCMemOwnBase;

      /// <summary>
      /// Only code inside the assembly can attach a wrapper to an existing native pointer;
      /// cMemoryOwn decides whether Dispose will free it.
      /// </summary>
      internal ISO24727Crypto(global::System.IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwnBase = cMemoryOwn;
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
      }

      /// <summary>
      /// A null wrapper becomes a zero handle, so passing null for an argument hands the native
      /// side a null pointer instead of throwing here.
      /// </summary>
      internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ISO24727Crypto obj) {
        return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
      }

      /// <summary>
      /// Finalizer.
      /// </summary>
      ~ISO24727Crypto() {
        // The finalizer reuses Dispose, so a wrapper that is never disposed still frees its owned
        // native object when collected.
        Dispose();
      }

      /// <summary>
      /// Releases all resources used by the <see cref="LibLogicalAccess.Crypto.ISO24727Crypto" />.
      /// </summary>
      /// <remarks>Call <see cref="Dispose" /> when you are finished using the <see cref="LibLogicalAccess.Crypto.ISO24727Crypto" />. The
      /// <see cref="Dispose" /> method leaves the <see cref="LibLogicalAccess.Crypto.ISO24727Crypto" /> in an unusable state. After calling
      /// <see cref="Dispose" />, you must release all references to the <see cref="LibLogicalAccess.Crypto.ISO24727Crypto" /> so
      /// the garbage collector can reclaim the memory that the <see cref="LibLogicalAccess.Crypto.ISO24727Crypto" />
      /// was occupying.</remarks>
      public virtual void Dispose() {
        // The lock serialises Dispose between an explicit call and the finalizer thread for the
        // same object.
        lock(this) {
          if(swigCPtr.Handle != global::System.IntPtr.Zero) {
            if(swigCMemOwnBase) {
              // The flag is cleared before the delete call, so a second Dispose cannot delete the
              // same native object twice.
              swigCMemOwnBase = false;
              liblogicalaccess_cryptoPINVOKE.delete_ISO24727Crypto(swigCPtr);
            }
            // The handle is zeroed even for non-owned objects, so any later call on this wrapper
            // passes a null native pointer.
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
          }
          // Finalization is suppressed whether or not anything was freed, because a disposed
          // wrapper has nothing left to release.
          global::System.GC.SuppressFinalize(this);
        }
      }

    /// <summary>
    /// Starts authentication from the card random, the reader random and the reader key random, and
    /// returns a new vector that the caller owns and frees on dispose.
    /// </summary>
    public ByteVector step1(ByteVector random_icc, ByteVector random_ifd, ByteVector random_k_ifd) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_step1__SWIG_0(swigCPtr, ByteVector.getCPtr(random_icc), ByteVector.getCPtr(random_ifd), ByteVector.getCPtr(random_k_ifd)), true);
      // The native layer records an error instead of throwing across the boundary; this check
      // turns it into a managed exception before the result is handed out.
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Overload without the reader key random, routed to its own native entry point.
    /// </summary>
    public ByteVector step1(ByteVector random_icc, ByteVector random_ifd) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_step1__SWIG_1(swigCPtr, ByteVector.getCPtr(random_icc), ByteVector.getCPtr(random_ifd)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Overload taking only the card random.
    /// </summary>
    public ByteVector step1(ByteVector random_icc) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_step1__SWIG_2(swigCPtr, ByteVector.getCPtr(random_icc)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Passes the card's authentication response to the native object and returns its boolean
    /// verdict.
    /// </summary>
    public bool step2(ByteVector auth_response) {
      bool ret = liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_step2(swigCPtr, ByteVector.getCPtr(auth_response));
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Queries the native object for a boolean flag and returns it unchanged.
    /// </summary>
    public bool secureMode() {
      bool ret = liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_secureMode(swigCPtr);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Only the APDU is passed, so any keys and counter used come from the native object's own
    /// state rather than from arguments.
    /// </summary>
    public ByteVector encrypt_apdu(ByteVector apdu) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_encrypt_apdu__SWIG_0(swigCPtr, ByteVector.getCPtr(apdu)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Counterpart of the one-argument encrypt_apdu for responses; it also draws keys and counter
    /// from the native object.
    /// </summary>
    public ByteVector decrypt_rapdu(ByteVector rapdu) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_decrypt_rapdu__SWIG_0(swigCPtr, ByteVector.getCPtr(rapdu)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Explicit variant: the cipher, encryption key, MAC key and send sequence counter are all
    /// supplied by the caller instead of read from the instance.
    /// </summary>
    public ByteVector encrypt_apdu(SymmetricCipher cipher, ByteVector apdu, ByteVector ks_enc, ByteVector ks_mac, ByteVector ssc) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_encrypt_apdu__SWIG_1(swigCPtr, SymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(apdu), ByteVector.getCPtr(ks_enc), ByteVector.getCPtr(ks_mac), ByteVector.getCPtr(ssc)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Explicit variant of decrypt_rapdu with caller-supplied cipher, keys and counter.
    /// </summary>
    public ByteVector decrypt_rapdu(SymmetricCipher cipher, ByteVector rapdu, ByteVector ks_enc, ByteVector ks_mac, ByteVector ssc) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_decrypt_rapdu__SWIG_1(swigCPtr, SymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(rapdu), ByteVector.getCPtr(ks_enc), ByteVector.getCPtr(ks_mac), ByteVector.getCPtr(ssc)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns a caller-owned vector taken from the native object; it is a separate wrapper from
    /// the one the k_enc_ property returns.
    /// </summary>
    public ByteVector get_session_enc_key() {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_get_session_enc_key(swigCPtr), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public ByteVector get_session_mac_key() {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_get_session_mac_key(swigCPtr), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns the current send sequence counter as a caller-owned vector.
    /// </summary>
    public ByteVector get_send_session_counter() {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_get_send_session_counter(swigCPtr), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual ByteVector auth_pad(ByteVector data) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_auth_pad(swigCPtr, ByteVector.getCPtr(data)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Passes the card key and card random to the native object; nothing is returned here, so
    /// results can only be read back through the getters or properties.
    /// </summary>
    public virtual void compute_session_keys(ByteVector k_icc, ByteVector random_icc) {
      liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_compute_session_keys(swigCPtr, ByteVector.getCPtr(k_icc), ByteVector.getCPtr(random_icc));
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// MAC computation with an explicit IV and counter; the shorter overloads below omit the
    /// counter, then the IV, each through its own native entry point.
    /// </summary>
    public virtual ByteVector compute_mac(SymmetricCipher cipher, ByteVector arg1, ByteVector k_mac, ByteVector iv, ByteVector scc) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_compute_mac__SWIG_0(swigCPtr, SymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(arg1), ByteVector.getCPtr(k_mac), ByteVector.getCPtr(iv), ByteVector.getCPtr(scc)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual ByteVector compute_mac(SymmetricCipher cipher, ByteVector arg1, ByteVector k_mac, ByteVector iv) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_compute_mac__SWIG_1(swigCPtr, SymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(arg1), ByteVector.getCPtr(k_mac), ByteVector.getCPtr(iv)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual ByteVector compute_mac(SymmetricCipher cipher, ByteVector arg1, ByteVector k_mac) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_compute_mac__SWIG_2(swigCPtr, SymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(arg1), ByteVector.getCPtr(k_mac)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual void reset() {
      liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_reset(swigCPtr);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// A zero pointer from native code becomes null; otherwise the caller owns the new cipher and
    /// must dispose it.
    /// </summary>
    public SymmetricCipher createCipher() {
      global::System.IntPtr cPtr = liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_createCipher(swigCPtr);
      SymmetricCipher ret = (cPtr == global::System.IntPtr.Zero) ? null : new SymmetricCipher(cPtr, true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Static: no instance pointer is passed, so this can be called without an ISO24727Crypto
    /// object; padlen is forwarded unchecked as an unsigned count.
    /// </summary>
    public static ByteVector pad(ByteVector arg0, uint padlen) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_pad__SWIG_0(ByteVector.getCPtr(arg0), padlen), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Overload that leaves the padding length to the native side.
    /// </summary>
    public static ByteVector pad(ByteVector arg0) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_pad__SWIG_1(ByteVector.getCPtr(arg0)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Static inverse helper for padded data, returning a new caller-owned vector.
    /// </summary>
    public static ByteVector unpad(ByteVector arg0) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_unpad(ByteVector.getCPtr(arg0)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns the incremented counter as a new vector; the passed-in vector is handed to native
    /// code by pointer, and whether it is also changed there is not visible here.
    /// </summary>
    public static ByteVector increment_ssc(ByteVector arg0) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_increment_ssc(ByteVector.getCPtr(arg0)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The algorithm is passed as a plain string and its validity is decided natively; an
    /// unsupported name surfaces through the pending-exception check.
    /// </summary>
    public static ByteVector hash_data(ByteVector data, string hash_algo) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_hash_data__SWIG_0(ByteVector.getCPtr(data), hash_algo), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Overload that omits the algorithm name.
    /// </summary>
    public static ByteVector hash_data(ByteVector data) {
      ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_hash_data__SWIG_1(ByteVector.getCPtr(data)), true);
      if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public ByteVector k_enc_ {
      set {
        // Setting null passes a zero pointer to the native setter through getCPtr.
        liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_k_enc__set(swigCPtr, ByteVector.getCPtr(value));
        if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        global::System.IntPtr cPtr = liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_k_enc__get(swigCPtr);
        // The returned wrapper is created with ownership false, so disposing it never frees the
        // memory it points to.
        ByteVector ret = (cPtr == global::System.IntPtr.Zero) ? null : new ByteVector(cPtr, false);
        if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public ByteVector k_mac_ {
      set {
        // Same pattern as k_enc_: the vector's native pointer is handed to the native setter, and
        // null becomes a zero pointer.
        liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_k_mac__set(swigCPtr, ByteVector.getCPtr(value));
        if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        global::System.IntPtr cPtr = liblogicalaccess_cryptoPINVOKE.ISO24727Crypto_k_mac__get(swigCPtr);
        // Non-owning view like k_enc_; a zero pointer from native code yields null.
        ByteVector ret = (cPtr == global::System.IntPtr.Zero) ? null : new ByteVector(cPtr, false);
        if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

  }
}
