/*
 * Wraps a native media file joiner and its native listener behind the managed IMediaJoiner,
 * keeping both raw pointers given to the constructor. Disposal by Dispose or by the finalizer goes
 * through Dispose(bool) into SafeDispose.
 */
using CMediaJoinerListenerNative = CaptureCore.CMediaJoinerListenerNative;
using System;

using MetaWebEx;
using MetaTubeEx;
using System.Runtime.ExceptionServices;

partial class MediaJoinerManaged : IMediaJoiner
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // MediaJoinerManaged
    //----------------------------------------------------------
    public unsafe MediaJoinerManaged(IRSMediaFileJoiner* pMediaJoiner, CMediaJoinerListenerNative* pListenerNative)
    {
        // Pointers are stored unchecked; the caller must keep them valid for as long as this
        // wrapper uses them.
        m_pMediaJoiner = pMediaJoiner;
        m_pListenerNative = pListenerNative;
    }

    ~MediaJoinerManaged()
    {
        // Runs only if Dispose was never called, since Dispose suppresses finalization.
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
        // The disposing flag is ignored, so both paths do the same cleanup.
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
    private unsafe IRSMediaFileJoiner* m_pMediaJoiner;
    /// <summary>
    /// Set only in the constructor and never reassigned here.
    /// </summary>
    private unsafe CMediaJoinerListenerNative* m_pListenerNative;
    #endregion
};
