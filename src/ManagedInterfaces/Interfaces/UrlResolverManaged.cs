/*
 * Holds a native URL resolver pointer and follows the dispose pattern. Dispose() runs
 * Dispose(true) and suppresses finalization, the finalizer runs Dispose(false), and both reach
 * NativeDispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal partial class UrlResolverManaged : MetaWebEx.IUrlResolver, IDisposable
{
    private unsafe CUrlResolverNative* m_pNative;
    #region IDispose

    //
    // Finalizer
    //
    ~UrlResolverManaged()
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

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.I1)] bool bDisposing)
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

    public sealed override void Dispose()
    {
        // Both flag values lead to NativeDispose, so an explicit dispose and finalization do the
        // same work.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
