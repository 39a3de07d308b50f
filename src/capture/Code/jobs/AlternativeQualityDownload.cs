/*
 * Tracks one item's download as separate audio and video downloads and reports them to an outer
 * listener as one item. CDownloaderListenerProxy turns plain IDownloaderListener callbacks into
 * IUniqueDownloaderListener callbacks by adding the id it was built with, so one listener can tell
 * which downloader spoke. AlternativeQualityDownload is such a listener: ids 0 and 1 select the
 * audio and video streams, whose finish results it stores. URL resolution is passed upward at most
 * once per Start, and progress is relayed under the item's own id. Start resets this state,
 * creates the mutex that guards the resolution flag, then runs Run on a new thread.
 */
using CDownloaderNative = CaptureCore.CDownloaderNative;
using CAudioVideoMultiplexerListenerNative = CaptureCore.CAudioVideoMultiplexerListenerNative;
using System;
using System.Threading;

using MetaWebEx;
using MetaTubeEx;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;

/// <summary>
/// IUniqueDownloaderListener
/// </summary>
public abstract class IUniqueDownloaderListener
{
    /// <summary>
    /// The first argument of every callback is the id of the proxy that forwarded it; the second is
    /// the item id the inner downloader reported.
    /// </summary>
    abstract public void OnUniqueDownloadStarted(int id, int itemId);
    abstract public void OnUniqueDownloadUrlResolved(int id, int itemId, ResolvingResult result, bool failed);
    /// <summary>
    /// Only progress has an empty default body, so a listener that ignores progress need not
    /// override it.
    /// </summary>
    virtual public void OnUniqueDownloadProgress(int id, int itemId, long totalBytesTransfered) { }
    abstract public void OnUniqueDownloadFinished(int id, int itemId, DownloadFinishedParams param);
    /// <summary>
    /// Finish arrives in one of two shapes; this overload carries the content subtype and the
    /// result separately instead of a DownloadFinishedParams.
    /// </summary>
    abstract public void OnUniqueDownloadFinished(int id, int itemId, string mimeContentSubtype, OperationResult result);
};

/// <summary>
/// CDownloaderListenerProxy
/// </summary>
public class CDownloaderListenerProxy : IDownloaderListener, IDisposable
{
    //----------------------------------------------------------
    // CDownloaderListenerProxy
    //----------------------------------------------------------
    public CDownloaderListenerProxy(int id, IUniqueDownloaderListener listener)
    {
        // The listener is not checked here, and every forwarding method dereferences it, so it
        // must be non-null before any callback fires.
        _id = id;
        _listener = listener;
    }

    #region IDisposable Members
    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    protected virtual void Dispose(bool disposing)
    {
    }

    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    public void Dispose()
    {
        // Dispose(bool) has an empty body, so this call matters only for the finalization
        // suppression that follows.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    //----------------------------------------------------------
    // OnDownloadStarted
    //----------------------------------------------------------
    public virtual void OnDownloadStarted(int itemId)
    {
        _listener.OnUniqueDownloadStarted(_id, itemId);
    }

    //----------------------------------------------------------
    // OnDownloadUrlResolved
    //----------------------------------------------------------
    public virtual void OnDownloadUrlResolved(int itemId, ResolvingResult result, bool failed)
    {
        _listener.OnUniqueDownloadUrlResolved(_id, itemId, result, failed);
    }

    //----------------------------------------------------------
    // OnDownloadProgress
    //----------------------------------------------------------
    public virtual void OnDownloadProgress(int itemId, long totalBytesTransfered)
    {
        _listener.OnUniqueDownloadProgress(_id, itemId, totalBytesTransfered);
    }

    //----------------------------------------------------------
    // OnDownloadFinished
    //----------------------------------------------------------
    public virtual void OnDownloadFinished(int itemId, DownloadFinishedParams param)
    {
        // Both finish overloads forward their arguments unchanged, only adding _id in front.
        _listener.OnUniqueDownloadFinished(_id, itemId, param);
    }

    //----------------------------------------------------------
    // OnDownloadFinished
    //----------------------------------------------------------
    public virtual void OnDownloadFinished(int itemId, string mimeContentSubtype, OperationResult result)
    {
        _listener.OnUniqueDownloadFinished(_id, itemId, mimeContentSubtype, result);
    }

    //==========================================================
    // Protected variables
    //==========================================================
    #region Protected variables
    protected int _id;
    /// <summary>
    /// Both fields are set once in the constructor and never reassigned in this class.
    /// </summary>
    protected IUniqueDownloaderListener _listener;
    #endregion
};

/// <summary>
/// AlternativeQualityDownload
/// </summary>
public partial class AlternativeQualityDownload : IUniqueDownloaderListener, IAudioVideoMultiplexerListener, IDisposable
{
    /// <summary>
    /// The numeric values matter: OnUniqueDownloadFinished casts the proxy id to this enum, so a
    /// proxy built with 0 reports audio and one built with 1 reports video.
    /// </summary>
    private enum eDownloaderType
    {
        DOWNLOADER_TYPE_AUDIO,
        DOWNLOADER_TYPE_VIDEO,
    };

    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // ~AlternativeQualityDownload
    //----------------------------------------------------------
    ~AlternativeQualityDownload()
    {
        // Dispose(bool) ignores its flag, so finalization and explicit Dispose both end in
        // SafeDispose.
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
        SafeDispose();
    }

    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    public void Dispose()
    {
        Dispose(true);
        // Stops the finalizer from running SafeDispose a second time after an explicit Dispose.
        GC.SuppressFinalize(this);
    }
    #endregion

    //==========================================================
    // Public methods
    //==========================================================
    #region Public methods
    //----------------------------------------------------------
    // Start
    //----------------------------------------------------------
    public bool Start()
    {
        // Reset comes first so a second Start begins with FAILED results and a cleared resolution
        // flag, not the last run's values.
        Reset();
        // A fresh mutex is made on each Start; OnUniqueDownloadUrlResolved waits on this field, so
        // that callback must not arrive before Start has run.
        _mxDownloadUrlResolved = new Mutex();

        // Start does not wait for the thread: Run proceeds on the worker while the caller returns
        // at once.
        _thread = new Thread(new ThreadStart(Run));
        _thread.Start();

        // The return value is always true, whatever later happens on the worker thread.
        bool option = true;
        return option;
    }
    #endregion

    //==========================================================
    // Inherited methods
    //==========================================================
    #region IUniqueDownloaderListener Members
    //----------------------------------------------------------
    // OnUniqueDownloadStarted
    //----------------------------------------------------------
    public override void OnUniqueDownloadStarted(int id, int itemId)
    {
    }

    //----------------------------------------------------------
    // OnUniqueDownloadUrlResolved
    //----------------------------------------------------------
    public override void OnUniqueDownloadUrlResolved(int id, int itemId, ResolvingResult result, bool failed)
    {
        // Both stream proxies report resolution, so the mutex makes check-and-set one step.
        // Example: audio resolves first with failed=false, that result goes upward and the flag is
        // set; video's later call finds the flag true and is dropped, even if it failed.
        _mxDownloadUrlResolved.WaitOne();

        if (!_downloadUrlResolved)
        {
            // The outer listener gets _itemId, not the callback's itemId; with no listener set the
            // flag is still set, so resolution counts as reported.
            if (_listener != null) _listener.OnDownloadUrlResolved(_itemId, result, failed);
            _downloadUrlResolved = true;
        }
            
        _mxDownloadUrlResolved.ReleaseMutex();
    }
    //----------------------------------------------------------
    // OnUniqueDownloadProgress
    //----------------------------------------------------------
    public override void OnUniqueDownloadProgress(int id, int itemId, long totalBytesTransfered)
    {
        // Neither locked nor summed: each stream's own running byte count is passed on as is, so
        // the outer listener sees audio and video counts interleaved under one item id.
        if (_listener != null) _listener.OnDownloadProgress(_itemId, totalBytesTransfered);
    }
    //----------------------------------------------------------
    // OnUniqueDownloadFinished
    //----------------------------------------------------------
    public override void OnUniqueDownloadFinished(int id, int itemId, DownloadFinishedParams param)
    {
        // Ids other than 0 and 1 match no case and change nothing.
        switch ((eDownloaderType)id)
        {
            case eDownloaderType.DOWNLOADER_TYPE_AUDIO:
                // Stores this stream's result and marks it as no longer downloading; the video
                // case below does the same for id 1.
                _audioDownloadResult = param.Result;
                _isDownloadingAudio = false;
                break;

            case eDownloaderType.DOWNLOADER_TYPE_VIDEO:
                _videoDownloadResult = param.Result;
                _isDownloadingVideo = false;
                break;
        }
    }
    #endregion

    //----------------------------------------------------------
    // OnAudioVideoMultiplexingStarted
    //----------------------------------------------------------
    public virtual void OnAudioVideoMultiplexingStarted(int totalSeconds)
    {
    }

    //----------------------------------------------------------
    // OnAudioVideoMultiplexingProgress
    //----------------------------------------------------------
    public virtual void OnAudioVideoMultiplexingProgress(int seconds)
    {
    }

    //----------------------------------------------------------
    // OnAudioVideoMultiplexingEnded
    //----------------------------------------------------------
    public virtual void OnAudioVideoMultiplexingEnded(bool isSucceeded, bool wasCanceled, string outputFilePath)
    {
        // wasCanceled is not kept; only the success flag and the path are stored, and the path is
        // stored even when isSucceeded is false.
        _multiplexingSucceeded = isSucceeded;
        _multiplexingFilePath = outputFilePath;
    }

    //==========================================================
    // Protected methods
    //==========================================================
    #region Protected methods
    //----------------------------------------------------------
    // Reset
    //----------------------------------------------------------
    protected void Reset()
    {
        _isDownloadingAudio = false;
        // FAILED is the starting value, so a stream that never sends a finish callback still reads
        // as failed.
        _audioDownloadResult = OperationResult.FAILED;

        _isDownloadingVideo = false;
        _videoDownloadResult = OperationResult.FAILED;

        // Lets the next resolution callback through to the outer listener again.
        _downloadUrlResolved = false;

        _multiplexingSucceeded = false;

        // Clears cancellation left from an earlier run.
        _cancelled = false;
    }

    //----------------------------------------------------------
    // FindFormat
    //----------------------------------------------------------
    protected AlternativeQualityFormat FindFormat(AlternativeQualityFormat.FormatType formatType)
    {
        AlternativeQualityFormat r_pFormat = null;

        // Linear scan of the start parameters' format list: the first entry of the requested type
        // wins and later duplicates are ignored. The list must not be null, or foreach throws.
        foreach (var p_Format in _startParams.AlternativeQualityFormatList)
        {
            if (p_Format.Type == formatType)
            {
                r_pFormat = p_Format;
                break;
            }
        }

        // Null when no entry has the requested type, including when the list is empty.
        return r_pFormat;
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private unsafe ISCDownloader* m_pScDownloader;
    private unsafe CDownloaderNative* m_pAudioDownloaderNative;
    private unsafe CDownloaderNative* m_pVideoDownloaderNative;
    /// <summary>
    /// One proxy per stream; the id it was built with decides which branch of
    /// OnUniqueDownloadFinished its finish lands in.
    /// </summary>
    private CDownloaderListenerProxy m_pAudioDownloaderListener;
    private CDownloaderListenerProxy m_pVideoDownloaderListener;
    private unsafe CAudioVideoMultiplexerListenerNative* m_pMultiplexerListenerNative;

    /// <summary>
    /// The item id carried by every report to _listener, whatever item id the inner downloaders
    /// use.
    /// </summary>
    private int _itemId;
    private IDownloader.StartParams _startParams;
    private IDownloaderListener _listener;

    /// <summary>
    /// True while the stream is in progress; its finish callback and Reset set it back to false.
    /// </summary>
    private bool _isDownloadingAudio;
    private OperationResult _audioDownloadResult;
    private bool _isDownloadingVideo;
    private OperationResult _videoDownloadResult;

    /// <summary>
    /// Outside Reset, written only while _mxDownloadUrlResolved is held.
    /// </summary>
    private bool _downloadUrlResolved;
    private Mutex _mxDownloadUrlResolved;

    private bool _multiplexingSucceeded;
    private string _multiplexingFilePath;
    #endregion

    //==========================================================
    // Thread
    //==========================================================
    #region Thread
    private Thread _thread;
    /// <summary>
    /// Cleared by Reset on every Start.
    /// </summary>
    private bool _cancelled;
    #endregion
};
