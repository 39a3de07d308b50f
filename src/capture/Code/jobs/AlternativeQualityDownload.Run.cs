using CDownloaderNative = CaptureCore.CDownloaderNative;
using CAudioVideoMultiplexerListenerNative = CaptureCore.CAudioVideoMultiplexerListenerNative;
using System;
using System.IO;
using System.Threading;

using MetaWebEx;

/// <summary>
/// AlternativeQualityDownload: downloads the audio and the video format of an item separately, then muxes them
/// </summary>
public partial class AlternativeQualityDownload
{
    //==========================================================
    // Constructor
    //==========================================================
    #region Constructor
    //----------------------------------------------------------
    // AlternativeQualityDownload
    //----------------------------------------------------------
    internal unsafe AlternativeQualityDownload(ISCDownloader* pScDownloader, int itemId, IDownloader.StartParams startParams, IDownloaderListener listener)
    {
        m_pScDownloader = pScDownloader;
        _itemId = itemId;
        _startParams = startParams;
        _listener = listener;
    }
    #endregion

    //==========================================================
    // Public methods
    //==========================================================
    #region Public methods
    //----------------------------------------------------------
    // Stop: both downloads end, and the download finishes as failed
    //----------------------------------------------------------
    public unsafe void Stop()
    {
        _cancelled = true;
        if (m_pAudioDownloaderNative != null) Module1.SCDownloaderStopDownload(m_pScDownloader, AudioDownloadId);
        if (m_pVideoDownloaderNative != null) Module1.SCDownloaderStopDownload(m_pScDownloader, VideoDownloadId);
    }

    //----------------------------------------------------------
    // Abort: stops, and deletes what was written
    //----------------------------------------------------------
    public void Abort()
    {
        Stop();
        if (_thread != null) _thread.Join();
        DeleteFile(_startParams.FilePath);
    }
    #endregion

    //==========================================================
    // Inherited methods
    //==========================================================
    #region IUniqueDownloaderListener Members
    //----------------------------------------------------------
    // OnUniqueDownloadFinished
    //----------------------------------------------------------
    public override void OnUniqueDownloadFinished(int id, int itemId, string mimeContentSubtype, OperationResult result)
    {
        DownloadFinishedParams param = new DownloadFinishedParams();
        param.Result = result;
        OnUniqueDownloadFinished(id, itemId, param);
    }
    #endregion

    //==========================================================
    // Thread
    //==========================================================
    #region Thread
    //----------------------------------------------------------
    // Run
    //----------------------------------------------------------
    private unsafe void Run()
    {
        OperationResult result = OperationResult.FAILED;
        AlternativeQualityFormat audioFormat = FindFormat(AlternativeQualityFormat.FormatType.Audio);
        AlternativeQualityFormat videoFormat = FindFormat(AlternativeQualityFormat.FormatType.Video);

        if (_listener != null) _listener.OnDownloadStarted(_itemId);

        if (audioFormat != null && videoFormat != null)
        {
            string audioFilePath = _startParams.FilePath + ".audio";
            string videoFilePath = _startParams.FilePath + ".video";

            m_pAudioDownloaderListener = new CDownloaderListenerProxy((int)eDownloaderType.DOWNLOADER_TYPE_AUDIO, this);
            m_pVideoDownloaderListener = new CDownloaderListenerProxy((int)eDownloaderType.DOWNLOADER_TYPE_VIDEO, this);
            m_pAudioDownloaderNative = NewDownloaderNative(m_pAudioDownloaderListener);
            m_pVideoDownloaderNative = NewDownloaderNative(m_pVideoDownloaderListener);

            // a download may finish before its start returns: it is downloading from before it starts
            _isDownloadingAudio = true;
            _isDownloadingVideo = true;
            bool audioStarted = Module1.SCDownloaderStartDownload(m_pScDownloader, AudioDownloadId, audioFormat.Url, audioFilePath, m_pAudioDownloaderNative);
            bool videoStarted = Module1.SCDownloaderStartDownload(m_pScDownloader, VideoDownloadId, videoFormat.Url, videoFilePath, m_pVideoDownloaderNative);
            if (!audioStarted) _isDownloadingAudio = false;
            if (!videoStarted) _isDownloadingVideo = false;
            if (!audioStarted || !videoStarted)
            {
                Stop();
            }
            while (_isDownloadingAudio || _isDownloadingVideo)
            {
                Thread.Sleep(10);
            }

            if (!_cancelled && _audioDownloadResult == OperationResult.SUCCEEDED && _videoDownloadResult == OperationResult.SUCCEEDED)
            {
                m_pMultiplexerListenerNative = (CAudioVideoMultiplexerListenerNative*)Module1.@new(8);
                Module1.AllocMultiplexerListener((IAudioVideoMultiplexerListener_Handle*)((byte*)m_pMultiplexerListenerNative + 4));
                Module1.SetMultiplexerListener((IAudioVideoMultiplexerListener_Handle*)((byte*)m_pMultiplexerListenerNative + 4), this);
                Module1.MultiplexerMultiplex(null, audioFilePath, videoFilePath, _startParams.FilePath, m_pMultiplexerListenerNative);
                if (_multiplexingSucceeded && _multiplexingFilePath == _startParams.FilePath)
                {
                    result = OperationResult.SUCCEEDED;
                }
            }

            DeleteFile(audioFilePath);
            DeleteFile(videoFilePath);
        }

        if (_listener != null) _listener.OnDownloadFinished(_itemId, new DownloadFinishedParams { Result = result });
    }
    #endregion

    //==========================================================
    // Private methods
    //==========================================================
    #region Private methods
    private uint AudioDownloadId
    {
        get { return (uint)_itemId * 2; }
    }

    private uint VideoDownloadId
    {
        get { return (uint)_itemId * 2 + 1; }
    }

    //----------------------------------------------------------
    // NewDownloaderNative: a native listener of the downloader that reports to the proxy
    //----------------------------------------------------------
    private static unsafe CDownloaderNative* NewDownloaderNative(CDownloaderListenerProxy proxy)
    {
        CDownloaderNative* pNative = (CDownloaderNative*)Module1.@new(8);
        Module1.AllocDownloaderListener((IDownloaderListener_Handle*)((byte*)pNative + 4));
        Module1.DownloaderNativeSetListener(pNative, proxy);
        return pNative;
    }

    private static unsafe void DeleteDownloaderNative(CDownloaderNative* pNative)
    {
        if (pNative != null)
        {
            Module1.FreeDownloaderListener((IDownloaderListener_Handle*)((byte*)pNative + 4));
            Operators.Delete(pNative);
        }
    }

    private static void DeleteFile(string filePath)
    {
        if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath)) File.Delete(filePath);
    }

    //----------------------------------------------------------
    // SafeDispose
    //----------------------------------------------------------
    private unsafe void SafeDispose()
    {
        DeleteDownloaderNative(m_pAudioDownloaderNative);
        m_pAudioDownloaderNative = null;
        DeleteDownloaderNative(m_pVideoDownloaderNative);
        m_pVideoDownloaderNative = null;
        if (m_pMultiplexerListenerNative != null)
        {
            Module1.FreeMultiplexerListener((IAudioVideoMultiplexerListener_Handle*)((byte*)m_pMultiplexerListenerNative + 4));
            Operators.Delete(m_pMultiplexerListenerNative);
            m_pMultiplexerListenerNative = null;
        }
        if (m_pAudioDownloaderListener != null) m_pAudioDownloaderListener.Dispose();
        if (m_pVideoDownloaderListener != null) m_pVideoDownloaderListener.Dispose();
        if (_mxDownloadUrlResolved != null) _mxDownloadUrlResolved.Close();
    }
    #endregion
};
