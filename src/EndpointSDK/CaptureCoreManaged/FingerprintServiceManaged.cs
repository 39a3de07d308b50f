/*
 * Wraps a MetaWebEx fingerprint service that is supplied later through Init, and follows the usual
 * dispose pattern. Dispose() and the finalizer both end in NativeDispose, whose body is empty.
 * Disposal therefore only suppresses finalization and leaves the stored service reference in
 * place.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

namespace CaptureCore
{
    internal class FingerprintServiceManaged : IFingerprintService, IDisposable
    {
        private MetaWebEx.IFingerprintService _mweFingerprintService;

        //
        // Constructor and destructor
        //
        public FingerprintServiceManaged() : base()
        {
            // Stays null until Init is called.
            _mweFingerprintService = null;
        }


        #region IDispose

        //
        // Finalizer
        //
        ~FingerprintServiceManaged()
        {
            Dispose(false);
        }

        //
        // Helpers
        //
        private void ManagedDispose()
        {
            NativeDispose();
        }

        private void NativeDispose()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool bDisposing)
        {
            if (bDisposing)
            {
                ManagedDispose();
            }
            else
            {
                NativeDispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Runs after Dispose(true) so that the finalizer does not later run Dispose(false) on
            // an object that is already disposed.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IFingerprintService code
        
        /// <summary>
        /// Replaces any service passed in before, and passing null clears it.
        /// </summary>
        public void Init(MetaWebEx.IFingerprintService mweFingerprintService)
        {
            _mweFingerprintService = mweFingerprintService;
        }

        #endregion
    }
}
