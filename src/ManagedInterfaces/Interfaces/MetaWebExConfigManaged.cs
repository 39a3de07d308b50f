/*
 * Adapts settings for MetaWebEx through the IConfig interface. The constructor runs native setup
 * on the RSConfig it receives. After that, each getter reads its value fresh, with no caching,
 * from one of several sources: managed config singletons, GenUtils, native getters, a constant, or
 * the one local flag. Native reads run in an unsafe block and are followed by GC.KeepAlive.
 * ActiveTagPollingBroken is the only setting stored and settable here, and changing it notifies
 * the registered listener.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using TormeraComponents;
using BelsaTra.Utils;

internal class MetaWebExConfigManaged : MetaWebEx.IConfig, IDisposable
{
    //
    // Constructor and destructor
    //
    public unsafe MetaWebExConfigManaged(RSConfig* pRSConfig)
    {
        // No listener is registered at first, so changes made before SetListener are not reported.
        _listener = null;
        _activeTagPollingBroken = false;
        // The native constructor call on pRSConfig runs first, with false as its flag, before the
        // setters below are applied to the same pointer.
        CMetaWebExConfigNativeMethods.Method__ctor__Ptr_RSConfig__Bool(pRSConfig, false);
        // Each setter receives only the RSConfig pointer and no value argument.
        CMetaWebExConfigNativeMethods.Method__set__StreamRecorderHLSNumberOfRetriesFor500503Responses__UInt(pRSConfig);
        CMetaWebExConfigNativeMethods.Method__set__mShowMusicVideoDownload__Bool(pRSConfig);
        CMetaWebExConfigNativeMethods.Method__set__mShowSongsInAlbumDownload__Bool(pRSConfig);
        CMetaWebExConfigNativeMethods.Method__set__mShowMyChartsInAlbumDownload__Bool(pRSConfig);
        CMetaWebExConfigNativeMethods.Method__set__mShowMyAlbums__Bool(pRSConfig);
        // Keeps this wrapper reachable until the native constructor calls have returned.
        GC.KeepAlive(this);
    }


    #region IDispose

    //
    // Finalizer
    //
    ~MetaWebExConfigManaged()
    {
        Dispose(false);
    }

    //
    // Helpers
    //
    private void ManagedDispose()
    {
        NativeDispose();
    }

    private void NativeDispose()
    {
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.I1)] bool bDisposing)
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

    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    //
    // Attributes
    //
    private MetaWebEx.IConfigListener _listener;
    /// <summary>
    /// Kept only in this object; it starts false.
    /// </summary>
    private bool _activeTagPollingBroken;

    //
    // Accessors
    //
    public override void SetListener(MetaWebEx.IConfigListener listener)
    {
        // A single listener is kept: a new call replaces the previous one, and null turns
        // notification off.
        _listener = listener;
    }

    public override string CountryCode
    {
        get
        {
            // Read from the config singleton on every access, so the value can change between
            // reads.
            var value = ManagedConfig.CommonConfig.Instance.CountryCodeFromServer;
            return value;
        }
    }

    public override string AppGeneration
    {
        get
        {
            // Comes from GenUtils rather than from a config singleton.
            var value = GenUtils.TormeraAppGeneration;
            return value;
        }
    }

    public override bool ConvertVideoAsAudio
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            // Taken from the capture-tab video-as-audio setting of the MetaWeb config singleton.
            var value = ManagedConfig.MetaWebConfig.Instance.CaptureTab_VideoAsAudio;
            return value;
        }
    }

    public override bool MapVideoHookingAndRadioRipItems
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            bool value;
            unsafe
            {
                // Read from the native side on every access.
                value = CMetaWebExConfigNativeMethods.Method__get__MapVideoHookingAndRadioRipItems();
            }

            // Prevents the wrapper from being finalized before the native call has returned; the
            // same pattern follows each native getter below.
            GC.KeepAlive(this);

            return value;
        }
    }

    public override int SoundcardCaptureMinTrackDurationSec
    {
        get
        {
            int value;
            unsafe
            {
                value = CMetaWebExConfigNativeMethods.Method__get__SoundcardCaptureMinTrackDurationSec();
            }

            GC.KeepAlive(this);

            return value;
        }
    }

    public override int SoundcardCaptureAdvertisementMaxDuration
    {
        get
        {
            var value = ManagedConfig.MetaWebConfig.Instance.SoundcardCaptureAdvertisementMaxDuration;
            return value;
        }
    }

    public override int VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec
    {
        get
        {
            int value;
            unsafe
            {
                value = CMetaWebExConfigNativeMethods.Method__get__VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec();
            }

            GC.KeepAlive(this);

            return value;
        }
    }

    public override bool VideoHookingAdaptiveStreamingKeepFragments
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            bool value;
            unsafe
            {
                value = CMetaWebExConfigNativeMethods.Method__get__VideoHookingAdaptiveStreamingKeepFragments();
            }

            GC.KeepAlive(this);

            return value;
        }
    }

    public override bool VideoHookingAdaptiveStreamingBufferingEnabled
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            bool value;
            unsafe
            {
                value = CMetaWebExConfigNativeMethods.Method__get__VideoHookingAdaptiveStreamingBufferingEnabled();
            }

            GC.KeepAlive(this);

            return value;
        }
    }

    public override bool VideoHookingAutodetectFPS
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            bool value;
            unsafe
            {
                value = CMetaWebExConfigNativeMethods.Method__get__VideoHookingAutodetectFPS();
            }

            GC.KeepAlive(this);

            return value;
        }
    }

    public override bool RadioRipEnableApplicationFilter
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            bool value;
            unsafe
            {
                value = CMetaWebExConfigNativeMethods.Method__get__RadioRipEnableApplicationFilter();
            }

            GC.KeepAlive(this);

            return value;
        }
    }

    public override bool StreamRecorderHsdPlaybackMuted
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            bool value;
            unsafe
            {
                value = CMetaWebExConfigNativeMethods.Method__get__StreamRecorderHsdPlaybackMuted();
            }

            GC.KeepAlive(this);

            return value;
        }
    }

    public override bool IsConversionEnabled
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            // Reads the post-processing Convert setting each time.
            var value = ManagedConfig.PostProcessingConfig.Instance.Convert;
            return value;
        }
    }

    public override bool ActiveTagPollingBroken
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            // Returns the locally stored flag; no native or singleton source backs it.
            var value = _activeTagPollingBroken;
            return value;
        }
        [param: MarshalAs(UnmanagedType.I1)]
        set
        {
            // Notifies only on a real change. Setting true while the flag is false fires
            // OnConfigChanged("ActiveTagPollingBroken") once, and setting true again fires
            // nothing.
            if (_activeTagPollingBroken != value)
            {
                _activeTagPollingBroken = value;
                OnConfigChanged("ActiveTagPollingBroken");
            }
        }
    }

    public override uint AudioQualityBitsPerSample
    {
        get
        {
            // Fixed at 24 bits per sample; no config source is read.
            const uint value = 24;
            return value;
        }
    }

    public override bool TrimSilence
    {
        [return: MarshalAs(UnmanagedType.I1)]
        get
        {
            bool value;
            unsafe
            {
                // Read natively on every access, like the other native getters.
                value = CMetaWebExConfigNativeMethods.Method__get__TrimSilence();
            }

            GC.KeepAlive(this);

            return value;
        }
    }

    //
    // Methods
    //
    public void OnConfigChanged(string keyName)
    {
        // With no listener registered, the change is stored but not reported.
        if (_listener != null)
        {
            _listener.OnConfigChanged(keyName);
        }
    }
}
