using System.Runtime.InteropServices;

/// <summary>
/// CCaptureCoreNativeMethods: the capture core's native members that managed code calls
/// </summary>
internal static class CCaptureCoreNativeMethods
{
    internal static unsafe void Method_OnItemLimitReached(CCaptureCore* p, CaptureCore.CaptureCoreTormeraItem item)
    {
        Module1.CaptureCoreOnItemLimitReached(p, item);
    }
}

/// <summary>
/// CDownloaderNativeMethods: the native downloader listener's members that managed code calls
/// </summary>
internal static class CDownloaderNativeMethods
{
    internal static unsafe void Method_SetListener(CaptureCore.CDownloaderNative* p, MetaWebEx.IDownloaderListener listener)
    {
        Module1.DownloaderNativeSetListener(p, listener);
    }
}

/// <summary>
/// CMetaWebExConfigNativeMethods: the native recorder settings (RSConfig) that the engine's configuration reads.
/// The getters take no RSConfig (their callers pass none): they read a copy of the plain defaults that every RSConfig
/// is constructed with, never a pointer into a capture core that may have been freed since.
/// </summary>
internal static class CMetaWebExConfigNativeMethods
{
    private static RSConfig s_config;

    internal static unsafe void Method__ctor__Ptr_RSConfig__Bool(RSConfig* p, [MarshalAs(UnmanagedType.U1)] bool readOnly)
    {
        p->ReadOnly = readOnly;
        p->MapVideoHookingAndRadioRipItems = true;
        p->RadioRipEnableApplicationFilter = true;
        p->StreamRecorderHsdPlaybackMuted = false;
        p->TrimSilence = true;
        p->VideoHookingAdaptiveStreamingBufferingEnabled = true;
        p->VideoHookingAdaptiveStreamingKeepFragments = false;
        p->VideoHookingAutodetectFPS = true;
        p->SoundcardCaptureMinTrackDurationSec = 30;
        p->VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec = 10;
        s_config = *p;
    }

    internal static unsafe void Method__set__StreamRecorderHLSNumberOfRetriesFor500503Responses__UInt(RSConfig* p)
    {
        p->StreamRecorderHLSNumberOfRetriesFor500503Responses = 3;
    }

    internal static unsafe void Method__set__mShowMusicVideoDownload__Bool(RSConfig* p)
    {
        p->mShowMusicVideoDownload = false;
    }

    internal static unsafe void Method__set__mShowSongsInAlbumDownload__Bool(RSConfig* p)
    {
        p->mShowSongsInAlbumDownload = false;
    }

    internal static unsafe void Method__set__mShowMyChartsInAlbumDownload__Bool(RSConfig* p)
    {
        p->mShowMyChartsInAlbumDownload = false;
    }

    internal static unsafe void Method__set__mShowMyAlbums__Bool(RSConfig* p)
    {
        p->mShowMyAlbums = false;
    }

    internal static unsafe bool Method__get__MapVideoHookingAndRadioRipItems()
    {
        return s_config.MapVideoHookingAndRadioRipItems;
    }

    internal static unsafe bool Method__get__RadioRipEnableApplicationFilter()
    {
        return s_config.RadioRipEnableApplicationFilter;
    }

    internal static unsafe bool Method__get__StreamRecorderHsdPlaybackMuted()
    {
        return s_config.StreamRecorderHsdPlaybackMuted;
    }

    internal static unsafe bool Method__get__TrimSilence()
    {
        return s_config.TrimSilence;
    }

    internal static unsafe bool Method__get__VideoHookingAdaptiveStreamingBufferingEnabled()
    {
        return s_config.VideoHookingAdaptiveStreamingBufferingEnabled;
    }

    internal static unsafe bool Method__get__VideoHookingAdaptiveStreamingKeepFragments()
    {
        return s_config.VideoHookingAdaptiveStreamingKeepFragments;
    }

    internal static unsafe bool Method__get__VideoHookingAutodetectFPS()
    {
        return s_config.VideoHookingAutodetectFPS;
    }

    internal static unsafe int Method__get__SoundcardCaptureMinTrackDurationSec()
    {
        return s_config.SoundcardCaptureMinTrackDurationSec;
    }

    internal static unsafe int Method__get__VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec()
    {
        return s_config.VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec;
    }
}
