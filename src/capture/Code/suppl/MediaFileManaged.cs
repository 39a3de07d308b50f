/*
 * Presents a native media file object as the managed MetaWebEx.IMediaFile, keeping the raw pointer
 * passed to the constructor. Explicit disposal and finalization both route through Dispose(bool)
 * into SafeDispose.
 */
using System;
using System.Runtime.ExceptionServices;

using MetaWebEx;
using MetaTubeEx;

using RSTagLib;

partial class MediaFileManaged : MetaWebEx.IMediaFile
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // MediaFileManaged
    //----------------------------------------------------------
    public unsafe MediaFileManaged(CMediaFile* pMediaFile)
    {
        // The pointer is taken as is, with no null check; whoever creates the wrapper must keep it
        // valid while the wrapper uses it.
        m_pMediaFile = pMediaFile;
    }

    //----------------------------------------------------------
    // ~MediaFileManaged
    //----------------------------------------------------------
    ~MediaFileManaged()
    {
        // Runs only if Dispose was not called first, since Dispose suppresses finalization.
        Dispose(false);
    }
    #endregion

    //==========================================================
    // Inherited methods
    //==========================================================
    #region IDisposable Members
    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
        // The disposing flag is ignored, so cleanup is the same from Dispose and from the
        // finalizer.
        SafeDispose();
    }

    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    public sealed override void Dispose()
    {
        Dispose(true);
        // Prevents a second SafeDispose call from the finalizer after an explicit Dispose.
        GC.SuppressFinalize(this);
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private unsafe CMediaFile* m_pMediaFile;
    #endregion
};
