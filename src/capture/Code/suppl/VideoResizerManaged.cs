/*
 * Wraps a native video resizer and its native listener behind the managed IVideoResizer, keeping
 * both raw pointers passed to the constructor. Disposal by Dispose or the finalizer goes through
 * Dispose(bool) into SafeDispose.
 */
using CVideoResizerListenerNative = CaptureCore.CVideoResizerListenerNative;
using System;

using MetaWebEx;
using MetaTubeEx;
using System.Runtime.ExceptionServices;

partial class VideoResizerManaged : IVideoResizer
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // VideoResizerManaged
    //----------------------------------------------------------
    public unsafe VideoResizerManaged(IRSVideoResizer* pVideoResizer, CVideoResizerListenerNative* pListenerNative)
    {
        // Stored without checks; the caller must keep both pointers valid while the wrapper uses
        // them.
        m_pVideoResizer = pVideoResizer;
        m_pListenerNative = pListenerNative;
    }

    ~VideoResizerManaged()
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
    private unsafe IRSVideoResizer* m_pVideoResizer;
    /// <summary>
    /// Set once in the constructor and never reassigned here.
    /// </summary>
    private unsafe CVideoResizerListenerNative* m_pListenerNative;
    #endregion
};
