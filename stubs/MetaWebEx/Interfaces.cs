// Stand-in for the maker's recording engine plug-in MetaWebEx.dll: the engine "interfaces" that the
// capture core implements (licence checker, text provider, config, downloader, user data events, the
// encoding backend, wrappers of native objects, ...) and the listeners it calls. They are abstract
// classes with the members the library overrides, or interfaces where the library uses them as a
// second base. Namespace MetaTubeEx holds the two bases the library names through it.

using System;
using System.Collections.Generic;

namespace MetaWebEx
{
    #region Bases with Dispose(bool)
    //----------------------------------------------------------
    // IBand10EQStereoInt16
    //----------------------------------------------------------
    public abstract class IBand10EQStereoInt16 : IDisposable
    {
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    //----------------------------------------------------------
    // ILicenseChecker
    //----------------------------------------------------------
    public abstract class ILicenseChecker : IDisposable
    {
        public abstract void SetListener(ILicenseCheckerListener listener);

        public abstract bool IsFingerprintServiceAllowed();

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    //----------------------------------------------------------
    // ITextProvider
    //----------------------------------------------------------
    public abstract class ITextProvider : IDisposable
    {
        public abstract string BusyStoppingOperation { get; }
        public abstract string Part { get; }
        public abstract string Movie { get; }
        public abstract string MoviePart { get; }
        public abstract string Recording { get; }
        public abstract string RecordingOf { get; }
        public abstract string RecordedAt { get; }
        public abstract string DownloadedAt { get; }
        public abstract string Unknown { get; }
        public abstract string Soundcard { get; }
        public abstract string SoundcardRecording { get; }
        public abstract string AdvertisementTitle { get; }
        public abstract string AdvertisementArtist { get; }
        public abstract string EncryptedMediaFile { get; }
        public abstract string VideoLink { get; }
        public abstract string InternetAudioRecording { get; }
        public abstract string InternetVideoRecording { get; }
        public abstract string SoundcardRecordingIntoTracks { get; }
        public abstract string SoundcardRecordingContinuously { get; }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    //----------------------------------------------------------
    // IPlaybackDeviceProvider
    //----------------------------------------------------------
    public abstract class IPlaybackDeviceProvider : IDisposable
    {
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    //----------------------------------------------------------
    // IDriverChecker
    //----------------------------------------------------------
    public abstract class IDriverChecker : IDisposable
    {
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
    #endregion

    #region Bases with Dispose() only
    //----------------------------------------------------------
    // IConfig
    //----------------------------------------------------------
    public abstract class IConfig : IDisposable
    {
        public abstract void SetListener(IConfigListener listener);

        public abstract string CountryCode { get; }
        public abstract string AppGeneration { get; }
        public abstract bool ConvertVideoAsAudio { get; }
        public abstract bool MapVideoHookingAndRadioRipItems { get; }
        public abstract int SoundcardCaptureMinTrackDurationSec { get; }
        public abstract int SoundcardCaptureAdvertisementMaxDuration { get; }
        public abstract int VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec { get; }
        public abstract bool VideoHookingAdaptiveStreamingKeepFragments { get; }
        public abstract bool VideoHookingAdaptiveStreamingBufferingEnabled { get; }
        public abstract bool VideoHookingAutodetectFPS { get; }
        public abstract bool RadioRipEnableApplicationFilter { get; }
        public abstract bool StreamRecorderHsdPlaybackMuted { get; }
        public abstract bool IsConversionEnabled { get; }
        public abstract bool ActiveTagPollingBroken { get; set; }
        public abstract uint AudioQualityBitsPerSample { get; }
        public abstract bool TrimSilence { get; }

        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IDownloader
    //----------------------------------------------------------
    public abstract class IDownloader : IDisposable
    {
        public class StartParams
        {
            public List<AlternativeQualityFormat> AlternativeQualityFormatList { get; set; } = new List<AlternativeQualityFormat>();
            public string FilePath { get; set; }
        }

        public abstract void SetListener(IDownloaderListener listener);

        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IUserDataEvents
    //----------------------------------------------------------
    public abstract class IUserDataEvents : IDisposable
    {
        public class EventRequest
        {
            public string Command { get; set; }
            public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();
        }

        public abstract void PostRequest(EventRequest eventRequest);

        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IEqualizersManager
    //----------------------------------------------------------
    public abstract class IEqualizersManager : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IHookingVideoRecorder
    //----------------------------------------------------------
    public abstract class IHookingVideoRecorder : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IIdGenerator
    //----------------------------------------------------------
    public abstract class IIdGenerator : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IMediaFileFactory
    //----------------------------------------------------------
    public abstract class IMediaFileFactory : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IMediaFile
    //----------------------------------------------------------
    public abstract class IMediaFile : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // ITagsReaderFactory
    //----------------------------------------------------------
    public abstract class ITagsReaderFactory : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // ITagsReader
    //----------------------------------------------------------
    public abstract class ITagsReader : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // ISystemDefaultPlaybackDeviceResetter
    //----------------------------------------------------------
    public abstract class ISystemDefaultPlaybackDeviceResetter : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IUrlResolver
    //----------------------------------------------------------
    public abstract class IUrlResolver : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IAudioVideoMultiplexerFactory
    //----------------------------------------------------------
    public abstract class IAudioVideoMultiplexerFactory : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IAudioVideoMultiplexer
    //----------------------------------------------------------
    public abstract class IAudioVideoMultiplexer : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IMediaJoinerFactory
    //----------------------------------------------------------
    public abstract class IMediaJoinerFactory : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IMediaJoiner
    //----------------------------------------------------------
    public abstract class IMediaJoiner : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IVideoResizerFactory
    //----------------------------------------------------------
    public abstract class IVideoResizerFactory : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IVideoResizer
    //----------------------------------------------------------
    public abstract class IVideoResizer : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
    #endregion

    #region Bases without Dispose
    //----------------------------------------------------------
    // IProxyRetriever
    //----------------------------------------------------------
    public abstract class IProxyRetriever
    {
    }

    //----------------------------------------------------------
    // IFingerprintService
    //----------------------------------------------------------
    public interface IFingerprintService
    {
    }

    //----------------------------------------------------------
    // IEncodingBackend
    //----------------------------------------------------------
    public interface IEncodingBackend
    {
        IVideoResizerFactory VideoResizerFactory { get; }
        IMediaJoinerFactory MediaJoinerFactory { get; }
        IAudioVideoMultiplexerFactory AudioVideoMultiplexerFactory { get; }
    }
    #endregion

    #region Listeners
    //----------------------------------------------------------
    // ILicenseCheckerListener
    //----------------------------------------------------------
    public abstract class ILicenseCheckerListener
    {
        public abstract void OnLicenseChanged();
    }

    //----------------------------------------------------------
    // IConfigListener
    //----------------------------------------------------------
    public abstract class IConfigListener
    {
        public abstract void OnConfigChanged(string keyName);
    }

    //----------------------------------------------------------
    // IDownloaderListener
    //----------------------------------------------------------
    public interface IDownloaderListener
    {
        void OnDownloadStarted(int itemId);
        void OnDownloadUrlResolved(int itemId, ResolvingResult result, bool failed);
        void OnDownloadProgress(int itemId, long totalBytesTransfered);
        void OnDownloadFinished(int itemId, DownloadFinishedParams param);
        void OnDownloadFinished(int itemId, string mimeContentSubtype, OperationResult result);
    }

    //----------------------------------------------------------
    // IAudioVideoMultiplexerListener
    //----------------------------------------------------------
    public interface IAudioVideoMultiplexerListener
    {
        void OnAudioVideoMultiplexingStarted(int totalSeconds);
        void OnAudioVideoMultiplexingProgress(int seconds);
        void OnAudioVideoMultiplexingEnded(bool isSucceeded, bool wasCanceled, string outputFilePath);
    }

    //----------------------------------------------------------
    // IMediaJoinerListener
    //----------------------------------------------------------
    public abstract class IMediaJoinerListener
    {
        public abstract void OnVideoJoinerStarted(int totalSeconds);
        public abstract void OnVideoJoinerProgress(int seconds);
        public abstract void OnVideoJoinerEnded(bool isSucceeded, bool wasCanceled);
    }

    //----------------------------------------------------------
    // IVideoResizerListener
    //----------------------------------------------------------
    public abstract class IVideoResizerListener
    {
        public abstract void OnVideoResizeStarted(int totalSeconds);
        public abstract void OnVideoResizeProgress(int seconds);
        public abstract void OnVideoResizeEnded(bool isSucceeded, bool wasCanceled);
    }

    //----------------------------------------------------------
    // IHookingVideoRecorderListener
    //----------------------------------------------------------
    public abstract class IHookingVideoRecorderListener
    {
        public abstract void OnVideoRecordingStarted(int id);
        public abstract void OnVideoRecordingProgress(int id, long recordedDuration);
        public abstract void OnVideoRecordingThumbnailProperties(int id, ThumbnailProperties thumbnailProperties);
        public abstract void OnVideoRecordingThumbnail(int id, Thumbnail thumbnail);
        public abstract void OnVideoRecordingCaptureStatus(int streamId, VideoCaptureStatus videoCaptureStatus);
    }

    //----------------------------------------------------------
    // IMetaWebExListener
    //----------------------------------------------------------
    public abstract class IMetaWebExListener
    {
        public class StreamingProcessInfo
        {
            public int ProcessId { get; set; }
            public string ExeFileName { get; set; }
            public string SiteHintSourceKey { get; set; }
        }
    }
    #endregion
}

namespace MetaTubeEx
{
    //----------------------------------------------------------
    // IOperationCanceller
    //----------------------------------------------------------
    public abstract class IOperationCanceller
    {
        public abstract bool ShouldCancel();
    }

    //----------------------------------------------------------
    // IOpenedSourcesMonitorListener
    //----------------------------------------------------------
    public abstract class IOpenedSourcesMonitorListener
    {
        public abstract void OnStateChanged(List<string> sourceKeys);
    }
}
