/*
 * Four thin managed wrappers around native hook callback pointers, two for audio and two for
 * video, each exposing its pointer through GetNative. All follow one pattern: the constructor
 * stores the pointer, GetNative returns it, and disposal by Dispose or finalizer sets it to null
 * without calling into the native object. After disposal GetNative returns null, so callers must
 * check its result before use. The audio pair is declared in CaptureCore, the video pair outside
 * any namespace.
 */
using System;

using Capture;
using MetaWebEx;
using MetaTubeEx;
using System.Runtime.ExceptionServices;


namespace CaptureCore
{
/// <summary>
/// Implements MetaWebEx.IAudioHookCallback while holding the native IAudioHookCallback type the
/// constructor takes.
/// </summary>
class AudioHookCallbackManaged : MetaWebEx.IAudioHookCallback
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // AudioHookCallbackManaged
    //----------------------------------------------------------
    public unsafe AudioHookCallbackManaged(IAudioHookCallback* pCallback)
    {
        // Stored without a null check; a null pointer here makes GetNative return null from the
        // start.
        m_pCallback = pCallback;
    }

    ~AudioHookCallbackManaged()
    {
        // Reached only when Dispose was not called, since Dispose suppresses finalization.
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
        // The flag is unused: both paths only clear the pointer.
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
    // Public methods
    //==========================================================
    #region Public methods
    //----------------------------------------------------------
    // GetNative
    //----------------------------------------------------------
    public unsafe IAudioHookCallback* GetNative()
    {
        // Returns the pointer as held now: the one given at construction, or null once disposed.
        IAudioHookCallback* pNative = m_pCallback;
        return pNative;
    }
    #endregion

    //==========================================================
    // Private methods
    //==========================================================
    #region Private methods
    //----------------------------------------------------------
    // SafeDispose
    //----------------------------------------------------------
    private unsafe void SafeDispose()
    {
        // Forgets the pointer only; the native callback object itself is not touched.
        m_pCallback = null;
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private unsafe IAudioHookCallback* m_pCallback;
    #endregion
};

/// <summary>
/// Same pattern as AudioHookCallbackManaged, for the native audio data callback.
/// </summary>
class AudioHookDataCallbackManaged : MetaWebEx.IAudioHookDataCallback
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // AudioHookDataCallbackManaged
    //----------------------------------------------------------
    public unsafe AudioHookDataCallbackManaged(IAudioHookDataCallback* pDataCallback)
    {
        // Kept until disposal; no other member writes it.
        m_pDataCallback = pDataCallback;
    }

    ~AudioHookDataCallbackManaged()
    {
        // Runs only if the object was not disposed explicitly.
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
        // Disposing and finalizing do the same thing: clear the stored pointer.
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
    // Public methods
    //==========================================================
    #region Public methods
    //----------------------------------------------------------
    // GetNative
    //----------------------------------------------------------
    public unsafe IAudioHookDataCallback* GetNative()
    {
        // Null after disposal, so callers check the result before passing it on.
        IAudioHookDataCallback* pNative = m_pDataCallback;
        return pNative;
    }
    #endregion

    //==========================================================
    // Private methods
    //==========================================================
    #region Private methods
    //----------------------------------------------------------
    // SafeDispose
    //----------------------------------------------------------
    private unsafe void SafeDispose()
    {
        // Later GetNative calls return null instead of the stored pointer.
        m_pDataCallback = null;
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private unsafe IAudioHookDataCallback* m_pDataCallback;
    #endregion
};
}

/// <summary>
/// Same pattern for video, declared at global scope rather than in CaptureCore.
/// </summary>
class VideoHookCallbackManaged : MetaWebEx.IVideoHookCallback
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // VideoHookCallbackManaged
    //----------------------------------------------------------
    public unsafe VideoHookCallbackManaged(IVideoHookCallback* pCallback)
    {
        // No null check; a null pointer simply makes GetNative return null.
        m_pCallback = pCallback;
    }

    ~VideoHookCallbackManaged()
    {
        // Finalizer path, skipped once Dispose has run.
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
        // The flag is ignored; SafeDispose only clears the pointer.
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
    // Public methods
    //==========================================================
    #region Public methods
    //----------------------------------------------------------
    // GetNative
    //----------------------------------------------------------
    public unsafe IVideoHookCallback* GetNative()
    {
        // Returns the stored pointer, or null after disposal.
        IVideoHookCallback* pNative = m_pCallback;
        return pNative;
    }
    #endregion

    //==========================================================
    // Private methods
    //==========================================================
    #region Private methods
    //----------------------------------------------------------
    // SafeDispose
    //----------------------------------------------------------
    private unsafe void SafeDispose()
    {
        // Only the managed reference is cleared; the native callback is not released here.
        m_pCallback = null;
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private unsafe IVideoHookCallback* m_pCallback;
    #endregion
};

/// <summary>
/// Same pattern for the native video data callback.
/// </summary>
class VideoHookDataCallbackManaged : MetaWebEx.IVideoHookDataCallback
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // VideoHookDataCallbackManaged
    //----------------------------------------------------------
    public unsafe VideoHookDataCallbackManaged(IVideoHookDataCallback* pDataCallback)
    {
        // Held until SafeDispose clears it.
        m_pDataCallback = pDataCallback;
    }

    ~VideoHookDataCallbackManaged()
    {
        // Runs only when Dispose was never called.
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
        // Both disposal paths only clear the pointer.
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
    // Public methods
    //==========================================================
    #region Public methods
    //----------------------------------------------------------
    // GetNative
    //----------------------------------------------------------
    public unsafe IVideoHookDataCallback* GetNative()
    {
        // Null once the object has been disposed.
        IVideoHookDataCallback* pNative = m_pDataCallback;
        return pNative;
    }
    #endregion

    //==========================================================
    // Private methods
    //==========================================================
    #region Private methods
    //----------------------------------------------------------
    // SafeDispose
    //----------------------------------------------------------
    private unsafe void SafeDispose()
    {
        // After this, GetNative returns null.
        m_pDataCallback = null;
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private unsafe IVideoHookDataCallback* m_pDataCallback;
    #endregion
};
