/*
 * Wraps a native keyboard reader configuration object in a managed class and forwards every reset,
 * XML serialization and property read or write through liblogicalaccess_readerPINVOKE using the
 * stored handle. After each native call, a pending native exception is rethrown as a managed
 * exception before any result is returned. The object holds two handles: the base class receives
 * an upcast pointer it owns, while this class keeps the original pointer and a flag saying whether
 * it must delete it. Dispose, whether called directly or from the finalizer, releases the derived
 * handle first and then lets the base release its own.
 */
namespace LibLogicalAccess.Reader
{
    using System;
    using System.Runtime.InteropServices;
    using LibLogicalAccess;
    public class KeyboardReaderUnitConfiguration : ReaderUnitConfiguration
    {
        /// <summary>
        /// Pointer to the native object as it was created; it is reset to a zero handle on Dispose,
        /// so later release attempts skip deletion.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// True only while this wrapper must delete the native object; it is cleared before the
        /// delete call, so a repeated Dispose cannot delete twice.
        /// </summary>
        private bool swigCMemOwnDerived;

        /// <summary>
        /// The base always receives its own upcast pointer with ownership true, whatever cMemoryOwn
        /// is; cMemoryOwn governs only the derived handle kept here.
        /// </summary>
        internal KeyboardReaderUnitConfiguration(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_SWIGSmartPtrUpcast(cPtr), true)
        {
            swigCMemOwnDerived = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(KeyboardReaderUnitConfiguration obj)
        {
            // A null wrapper maps to a zero handle, so native calls receive a null pointer rather
            // than failing on the managed side.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~KeyboardReaderUnitConfiguration()
        {
            Dispose();
        }

        public override void Dispose()
        {
            // The lock serializes concurrent Dispose calls, so only one of them finds a nonzero
            // owned handle and deletes it.
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwnDerived) {
                        swigCMemOwnDerived = false;
                        liblogicalaccess_readerPINVOKE.delete_KeyboardReaderUnitConfiguration(swigCPtr);
                    }

                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }

                // Once this runs, the finalizer will not call Dispose again; the base Dispose then
                // releases the upcast handle, always after the derived one.
                GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        public KeyboardReaderUnitConfiguration() : this(liblogicalaccess_readerPINVOKE.new_KeyboardReaderUnitConfiguration(), true)
        {
            // A native construction error is thrown here, but the pointer is already owned, so the
            // finalizer still releases it.
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void resetConfiguration()
        {
            liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_resetConfiguration(swigCPtr);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }

        public void serialize(IntPtr parentNode)
        {
            // parentNode goes to the native side unchanged as a raw pointer; no managed check is
            // made on it.
            liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_serialize(swigCPtr, parentNode);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }

        public void unSerialize(IntPtr node)
        {
            // Like serialize, the node pointer is passed through as is, and any native failure
            // comes back through the pending-exception check.
            liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_unSerialize(swigCPtr, node);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }

        public override string getDefaultXmlNodeName()
        {
            // The node name comes from the native object on each call rather than from a managed
            // constant.
            string ret = liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_getDefaultXmlNodeName(swigCPtr);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public string getPrefix()
        {
            string ret = liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_getPrefix(swigCPtr);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public void setPrefix(string prefix)
        {
            // The prefix is stored natively, and getPrefix reads it back from there; this wrapper
            // keeps no managed copy.
            liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_setPrefix(swigCPtr, prefix);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }

        public string getSuffix()
        {
            string ret = liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_getSuffix(swigCPtr);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public void setSuffix(string suffix)
        {
            liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_setSuffix(swigCPtr, suffix);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }

        public bool getIsDecimalNumber()
        {
            // The flag is read from the native object on every call, and nothing is cached in this
            // wrapper.
            bool ret = liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_getIsDecimalNumber(swigCPtr);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public void setIsDecimalNumber(bool isDecimal)
        {
            liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_setIsDecimalNumber(swigCPtr, isDecimal);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }

        public string getKeyboardLayout()
        {
            string ret = liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_getKeyboardLayout(swigCPtr);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }

        public void setKeyboardLayout(string klayout)
        {
            // No managed-side check is made on klayout before it is passed on.
            liblogicalaccess_readerPINVOKE.KeyboardReaderUnitConfiguration_setKeyboardLayout(swigCPtr, klayout);
            if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
        }
    }
}
