/*
 * Exposes a native keyboard shared-state record to managed code as properties whose getters and
 * setters read and write the native fields directly through liblogicalaccess_readerPINVOKE.
 * Nothing is cached: every access crosses to the native object and then rethrows any pending
 * native exception. The wrapper deletes the native record on Dispose or finalization only when it
 * owns it, which the public constructor arranges.
 */
namespace LibLogicalAccess.Reader
{
    using System;
    using System.Runtime.InteropServices;
    using LibLogicalAccess;
    public class KeyboardSharedStruct : IDisposable
    {
        /// <summary>
        /// Pointer to the native record; it becomes a zero handle after Dispose, so further
        /// disposal does nothing.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// Ownership flag; it is false for records adopted without ownership, and then Dispose only
        /// drops the handle.
        /// </summary>
        private bool swigCMemOwnBase;

        /// <summary>
        /// Adopts an existing native pointer; when cMemoryOwn is false, this wrapper never deletes
        /// it.
        /// </summary>
        internal KeyboardSharedStruct(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwnBase = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(KeyboardSharedStruct obj)
        {
            // A null wrapper becomes a zero handle for the native call.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~KeyboardSharedStruct()
        {
            Dispose();
        }

        /// <summary>
        /// Virtual, so a derived wrapper can release its own handle and then call this; the lock
        /// and the cleared flag limit deletion to a single call.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwnBase) {
                        swigCMemOwnBase = false;
                        liblogicalaccess_readerPINVOKE.delete_KeyboardSharedStruct(swigCPtr);
                    }

                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }

                GC.SuppressFinalize(this);
            }
        }

        public KeyboardEntry devices {
            set {
                // Hands the native pointer behind value to the native setter; the managed value
                // object is not stored by this wrapper.
                liblogicalaccess_readerPINVOKE.KeyboardSharedStruct_devices_set(swigCPtr, KeyboardEntry.getCPtr(value));
                if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            }

            get {
                global::System.IntPtr cPtr = liblogicalaccess_readerPINVOKE.KeyboardSharedStruct_devices_get(swigCPtr);
                // A zero pointer yields null; otherwise every read builds a fresh non-owning
                // wrapper, so disposing it frees nothing and two reads give distinct objects.
                LibLogicalAccess.Reader.KeyboardEntry ret = (cPtr == global::System.IntPtr.Zero) ? null : new LibLogicalAccess.Reader.KeyboardEntry(cPtr, false);
                if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        public char enteredKeyChar {
            set {
                // The char is passed to the native field as is; the getter returns whatever the
                // native side last stored.
                liblogicalaccess_readerPINVOKE.KeyboardSharedStruct_enteredKeyChar_set(swigCPtr, value);
                if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            }

            get {
                char ret = liblogicalaccess_readerPINVOKE.KeyboardSharedStruct_enteredKeyChar_get(swigCPtr);
                if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        public string selectedDeviceName {
            set {
                liblogicalaccess_readerPINVOKE.KeyboardSharedStruct_selectedDeviceName_set(swigCPtr, value);
                if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            }

            get {
                // Each read fetches the name from the native field again, so it reflects writes
                // made by native code as well.
                string ret = liblogicalaccess_readerPINVOKE.KeyboardSharedStruct_selectedDeviceName_get(swigCPtr);
                if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        public string keyboardLayout {
            set {
                // The layout string is written straight into the native record, without any
                // managed validation.
                liblogicalaccess_readerPINVOKE.KeyboardSharedStruct_keyboardLayout_set(swigCPtr, value);
                if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            }

            get {
                string ret = liblogicalaccess_readerPINVOKE.KeyboardSharedStruct_keyboardLayout_get(swigCPtr);
                if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        public KeyboardSharedStruct() : this(liblogicalaccess_readerPINVOKE.new_KeyboardSharedStruct(), true)
        {
            // A native allocation error surfaces here; the pointer is already owned, so the
            // finalizer still releases it if this throws.
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
