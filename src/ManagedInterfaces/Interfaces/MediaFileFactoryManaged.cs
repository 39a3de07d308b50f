/*
 * Implements the MetaWebEx media file factory interface with no state, plus the dispose pattern.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal class MediaFileFactoryManaged : MetaWebEx.IMediaFileFactory, IDisposable
{
    //
    // Constructor and destructor
    //
    public MediaFileFactoryManaged()
    {
    }

    #region IDispose

    //
    // Finalizer
    //
    ~MediaFileFactoryManaged()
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
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.I1)] bool bDisposing)
    {
        if (bDisposing)
        {
            // Both branches reach the empty NativeDispose, so disposing and finalizing do no work.
            ManagedDispose();
        }
        else
        {
            NativeDispose();
        }
    }

    public sealed override void Dispose()
    {
        // Stops the finalizer from running after an explicit Dispose.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
