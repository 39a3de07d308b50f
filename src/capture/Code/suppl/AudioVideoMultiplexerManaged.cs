/*
 * Wraps a native audio-video multiplexer and its native listener behind the managed
 * IAudioVideoMultiplexer, holding both as raw pointers taken in the constructor. Disposal, whether
 * explicit or by the finalizer, goes through Dispose(bool) into SafeDispose.
 */
using CAudioVideoMultiplexerListenerNative = CaptureCore.CAudioVideoMultiplexerListenerNative;
using System;

using MetaWebEx;
using MetaTubeEx;
using System.Runtime.ExceptionServices;

partial class AudioVideoMultiplexerManaged : IAudioVideoMultiplexer
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // AudioVideoMultiplexerManaged
    //----------------------------------------------------------
    public unsafe AudioVideoMultiplexerManaged(IRSAudioVideoMultiplexer* pMultiplexer, CAudioVideoMultiplexerListenerNative* pListenerNative)
    {
        // Both pointers are stored as given, without checks; this class does not allocate them, so
        // the caller must keep them valid while the wrapper uses them.
        m_pMultiplexer = pMultiplexer;
        m_pListenerNative = pListenerNative;
    }

    ~AudioVideoMultiplexerManaged()
    {
        // Runs only when Dispose was not called, because Dispose suppresses finalization.
        Dispose(false);
    }
    #endregion

    #region IDisposable Members
    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
        // The disposing flag is not consulted, so the same cleanup runs in both paths.
        SafeDispose();
    }

    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private unsafe IRSAudioVideoMultiplexer* m_pMultiplexer;
    /// <summary>
    /// Set only in the constructor and held as long as this object lives.
    /// </summary>
    private unsafe CAudioVideoMultiplexerListenerNative* m_pListenerNative;
    #endregion
};
