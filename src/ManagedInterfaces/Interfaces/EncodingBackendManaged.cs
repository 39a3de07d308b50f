/*
 * Builds the video resizer, media joiner and audio-video multiplexer factories once in the
 * constructor and hands out those same instances through three read-only properties. Dispose and
 * the finalizer both drop the references without disposing the factories. After that, every
 * property returns null.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal class EncodingBackendManaged : MetaWebEx.IEncodingBackend, IDisposable
{
    #region Fields

    private VideoResizerFactoryManaged _resizerFactory;
    private MediaJoinerFactoryManaged _joinerFactory;
    private AudioVideoMultiplexerFactoryManaged _multiplexerFactory;

    #endregion

    #region Constructor + Destructor

    public EncodingBackendManaged()
        : base()
    {
        // All three factories exist from construction, so the properties are non-null until
        // disposal.
        _resizerFactory = new VideoResizerFactoryManaged();
        _joinerFactory = new MediaJoinerFactoryManaged();
        _multiplexerFactory = new AudioVideoMultiplexerFactoryManaged();
    }

    ~EncodingBackendManaged()
    {
        Dispose(false);
    }

    #endregion

    #region Implementation of IDisposable

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.I1)]
    bool bDisposing)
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
        GC.SuppressFinalize(this);
    }

    void ManagedDispose()
    {
        NativeDispose();
    }

    void NativeDispose()
    {
        // The factories are not disposed here, only released from this object.
        _resizerFactory = null;
        _joinerFactory = null;
        _multiplexerFactory = null;
    }

    #endregion

    #region Implementation of IEncodingBackend

    /// <summary>
    /// Returns the shared instance rather than a new factory per call, so two reads give the same
    /// object.
    /// </summary>
    public virtual IVideoResizerFactory VideoResizerFactory
    {
        get
        {
            var value = _resizerFactory;
            return value;
        }
    }

    public virtual IMediaJoinerFactory MediaJoinerFactory
    {
        get
        {
            var value = _joinerFactory;
            return value;
        }
    }

    public virtual IAudioVideoMultiplexerFactory AudioVideoMultiplexerFactory
    {
        get
        {
            var value = _multiplexerFactory;
            return value;
        }
    }

    #endregion
}
