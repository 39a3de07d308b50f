using System.Runtime.InteropServices;

// The capture core's own native objects, in the 32-bit layout that the Module1 functions read at fixed offsets.
// Each is allocated through Module1.@new, as the C++ `new` would; the sizes are the ones their offsets need.

#region gcroot holders: one GCHandle in a 4-byte slot
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IMetaWebEx_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CaptureCoreManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CaptureCoreLicenseCheckerManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct UserDataEventsManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct PostProcessingDeviceManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CaptureCoreAsyncerManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CaptureCoreTextProviderManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct DownloaderManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct DriverCheckerManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct EncodingBackendManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct EqualizersManagerManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HookingVideoRecorderManager_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IdGeneratorManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct MediaFileFactoryManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct PlaybackDeviceProviderManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct ProxyRetrieverManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct SystemDefaultPlaybackDeviceResetterManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct TagsReaderFactoryManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct UrlResolverManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct GcRootCaptureCoreItem { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct GcRootTagsCollection { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct GcRootString { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IAudioCore_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IDomainRecognizer_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct DownloadingItemsInfoResolver_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct ICOMediatorManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct TvSessionTags_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct FingerprintServiceManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct SiteHint_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct MetaWebExConfigManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct AdaptiveStreamingJoinerManaged_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IFeaturesValidator_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IDownloaderListener_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IAudioVideoMultiplexerListener_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IMediaJoinerListener_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IVideoResizerListener_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct AudioHookDataCallbackList_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct AudioHookCallbackList_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IAudioHook_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IHookEngine_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IVideoFrameConverter_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct VideoHookDataCallbackList_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct VideoHookCallbackList_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IVideoHook_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IHookingVideoRecorderListener_Handle { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IUrlIgnoreList_Handle { }
#endregion

#region the capture core and its embedded objects
// +12 IMetaWebEx, +24 ITormeraManager*, +216 UserDataEventsManaged, +221 continuous flag, +224 ICaptureCoreListener*,
// +228 CaptureCoreLicenseChecker, +268 CO initialized, +292 CCapturedTormeraSession, +308/+309 audio/video enabled,
// +310 muted, +312 volume, +400 CaptureCoreManaged, +404 IPostProcessing, +408 IFeaturesValidator,
// +412 AdaptiveStreamingJoinerManaged, +416 MetaWebExConfigManaged, +420 session CString, +424/+425 flags,
// +428 SiteHint, +432 CNetSnifferUrlIgnoreList, +440 CHookEngineNative, +488 CHWndList,
// +532 DomainRecognizerNativeWrapper*, +536 FingerprintServiceManaged, +540 TvSessionTags,
// +544 ICOMediatorManaged, +548 DownloadingItemsInfoResolver, +552 CCaptureCoreUDESignalManager
// +560 RSConfig (the capture core's native recorder settings)
[StructLayout(LayoutKind.Sequential, Size = 584)] public struct CCaptureCore { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct INetSnifferUrlIgnoreList { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CNetSnifferUrlIgnoreList { }
[StructLayout(LayoutKind.Sequential, Size = 48)] public struct IHookEngine { }
[StructLayout(LayoutKind.Sequential, Size = 48)] public struct CHookEngineNative { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct IAudioHook { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct IVideoHook { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CVideoHookNative { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct IVideoFrameConverter { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CVideoFrameConverterNative { }
[StructLayout(LayoutKind.Sequential, Size = 44)] public struct CHWndList { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct IDomainRecognizerNative { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct DomainRecognizerNativeWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct ICaptureCoreUDESignalManager { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct ITormeraManager { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct ICaptureCoreListener { }
#endregion

#region other native objects of the capture core
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CHookingVideoRecorderListenerNative { }
[StructLayout(LayoutKind.Sequential, Size = 248)] public struct CVideoCaptureStatus { }
[StructLayout(LayoutKind.Sequential, Size = 84)] public struct CVSyncStatus { }
[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct CLastNSecAverageCapturedFrameRateCalculator
{
    [StructLayout(LayoutKind.Sequential, Size = 32)] public struct Sample { }
}
[StructLayout(LayoutKind.Sequential, Size = 24)] public struct CLooseSimpleDownloadProgress { }
[StructLayout(LayoutKind.Sequential, Size = 20)] public struct CCaptureCorePPQJob { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IVideoHookCallback { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IVideoHookDataCallback { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IBand10EQStereoInt16 { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IEqualizersManager { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IHookingVideoRecorder { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IIdGenerator { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CSystemDefaultPlaybackDeviceResetter { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CUrlResolverNative { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IHsdDefaultPlaybackDeviceReseter { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CPlaybackDeviceResolver { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CTormeraSystemDefaultPlaybackDevice { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CTormeraSystemPlaybackDeviceEnabler { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CFormatString { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct IDriverOnDemandManager
{
    public enum TORMERA_FEATURE
    {
        _unknown
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct IPostProcessingQueue
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct CJob
    {
        public enum eStates
        {
            eNone,
            eWaiting,
            eStream,
            eStreamPrepare,
            eStreamDownloaded,
            eStopped,
            eError,
            eFinished
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public struct VideoFrameDesc
{
    public uint Width;
    public uint Height;
    public uint Pitch;
    public uint Size;
    public uint FourCc;
    public uint FourCcEx;
    public uint Bpp;
}

// VideoFrameDesc at +0, +28 HWND, +32 original width, +36 original height, +40 bool
[StructLayout(LayoutKind.Sequential, Size = 44)] public struct VideoHookStreamDesc { }
#endregion

namespace CaptureCore
{
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct CAudioHookNative { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct CDownloaderNative { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct CAudioVideoMultiplexerListenerNative { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct CMediaJoinerListenerNative { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct CVideoResizerListenerNative { }
    // +0 CIdList of the stream ids, +44 CaptureCoreManaged
    [StructLayout(LayoutKind.Sequential, Size = 48)] public struct CCaptureCoreStreamNotifier { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct CCapturedTormeraSession { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct CCaptureCoreUDESignalManager { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct IAudioHookCallback { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct IAudioHookDataCallback { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct IUDESignalSender { }
    // tWAVEFORMATEX at +0, +20 the stream's name (CString)
    [StructLayout(LayoutKind.Sequential, Size = 24)] public struct AudioHookStreamDesc { }
    [StructLayout(LayoutKind.Sequential, Size = 52)] public struct ProfileData { }

    public struct ISCDownloaderCallback
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct ResolvedResult
        {
            public ATL.ac ResolvedUrl;
            public ATL.ac FullTitle;
            public ATL.ac PluginName;
            public ATL.ac FileExt;
            public ATL.ac Title;
            public ATL.ac Artist;
            public ATL.ac Description;
            public ATL.ac ThumbnailUrl;
            public ATL.ac Json;
        }
    }
}

namespace CaptureCore
{
    // a list of ids: count at +0, capacity at +4, the ids at +8 (a block from Module1.@new)
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct CIdList { }
}

// the capture core's native recorder settings
[StructLayout(LayoutKind.Sequential)]
public struct RSConfig
{
    public bool ReadOnly;
    public bool MapVideoHookingAndRadioRipItems;
    public bool RadioRipEnableApplicationFilter;
    public bool StreamRecorderHsdPlaybackMuted;
    public bool TrimSilence;
    public bool VideoHookingAdaptiveStreamingBufferingEnabled;
    public bool VideoHookingAdaptiveStreamingKeepFragments;
    public bool VideoHookingAutodetectFPS;
    public bool mShowMusicVideoDownload;
    public bool mShowSongsInAlbumDownload;
    public bool mShowMyChartsInAlbumDownload;
    public bool mShowMyAlbums;
    public int SoundcardCaptureMinTrackDurationSec;
    public int VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec;
    public uint StreamRecorderHLSNumberOfRetriesFor500503Responses;
}
