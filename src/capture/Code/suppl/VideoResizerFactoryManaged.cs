/*
 * Disposable resizer factory with no state of its own: the constructor and SafeDispose are empty,
 * so creating or disposing it only runs the standard dispose pattern.
 */
using System;

using MetaWebEx;
using MetaTubeEx;
using System.Runtime.ExceptionServices;


/// <summary>
/// Dispose is sealed below, so a subclass can change cleanup only by overriding Dispose(bool).
/// </summary>
class VideoResizerFactoryManaged : IVideoResizerFactory
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // VideoResizerFactoryManaged
    //----------------------------------------------------------
    public VideoResizerFactoryManaged()
    {
    }

    //----------------------------------------------------------
    // ~VideoResizerFactoryManaged
    //----------------------------------------------------------
    ~VideoResizerFactoryManaged()
    {
        // Finalization reaches the empty SafeDispose and does no work.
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
        // The disposing flag is ignored; both paths call SafeDispose.
        SafeDispose();
    }

    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    public sealed override void Dispose()
    {
        Dispose(true);
        // Skips a finalizer pass that would only repeat the same no-op.
        GC.SuppressFinalize(this);
    }
    #endregion

    //==========================================================
    // Private methods
    //==========================================================
    #region Private methods
    //----------------------------------------------------------
    // SafeDispose
    //----------------------------------------------------------
    private void SafeDispose()
    {
    }
    #endregion
};
