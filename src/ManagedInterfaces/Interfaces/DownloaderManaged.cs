/*
 * Wraps a native downloader pointer and pairs it with two things: a separately allocated native
 * listener block and an AlternativeQualityDownloader built on the same pointer. SetListener hands
 * one listener to both parts. Disposal frees only the block allocated here; the downloader pointer
 * passed in is stored but never freed or cleared.
 */
using CDownloaderNative = CaptureCore.CDownloaderNative;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal class DownloaderManaged : MetaWebEx.IDownloader, IDisposable
{
    private unsafe ISCDownloader* m_pScDownloader;
    private unsafe CDownloaderNative* m_pDownloaderNative;
    private AlternativeQualityDownloader _alternativeQualityDownloader;

    public unsafe DownloaderManaged(ISCDownloader* pScDownloader)
    {
        m_pScDownloader = pScDownloader;
        // Eight bytes are allocated, and the listener handle is initialized at byte offset 4 of
        // that block.
        m_pDownloaderNative = (CDownloaderNative*)Module1.@new(8);
        Module1.AllocDownloaderListener((IDownloaderListener_Handle*)((byte*)m_pDownloaderNative + 4));
        _alternativeQualityDownloader = new AlternativeQualityDownloader(pScDownloader);
    }
    #region IDispose

    //
    // Finalizer
    //
    ~DownloaderManaged()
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

    private unsafe void NativeDispose()
    {
        if (m_pDownloaderNative != null)
        {
            CDownloaderNative* ptr = m_pDownloaderNative;
            Operators.Delete(ptr);
            // Nulling the pointer after Delete makes a second dispose skip the free.
            m_pDownloaderNative = null;
        }

        _alternativeQualityDownloader = null;
        GC.KeepAlive(this);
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
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    #region IManagedWrapper

    public override unsafe void SetListener(IDownloaderListener listener)
    {
        // Must be called before disposal: afterwards the native pointer and
        // _alternativeQualityDownloader are both null, so the second call would throw a
        // NullReferenceException.
        CDownloaderNativeMethods.Method_SetListener(m_pDownloaderNative, listener);
        _alternativeQualityDownloader.SetListener(listener);
        GC.KeepAlive(this);
    }

    #endregion
}
