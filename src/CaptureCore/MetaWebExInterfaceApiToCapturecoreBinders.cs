/*
 * Adapters that implement MetaWebEx interfaces for the capture core. One wraps a native equalizer
 * pointer, and a license checker answers feature and limit queries through an IFeaturesValidator
 * given by Init. A text provider serves localized strings looked up by numeric id from an embedded
 * resource. The playback device, driver checker and proxy adapters hold little or no behaviour.
 * The disposable adapters share one pattern: Dispose() calls Dispose(true) and then suppresses
 * finalization.
 */
using TormeraComponents;
using CaptureCore;
using ManagedConfig;
using MediaManager;
using MetaWebEx;
using System;
using System.Windows;
using System.Windows.Controls;

#region IBand10EQStereoInt16Managed
class Band10EQStereoInt16Managed : MetaWebEx.IBand10EQStereoInt16
{
    /// <summary>
    /// The pointer is not owned: Dispose only clears it and never frees the native object.
    /// </summary>
    unsafe IBand10EQStereoInt16* m_pBand10EQStereoInt16 = null;

    unsafe public Band10EQStereoInt16Managed(IBand10EQStereoInt16* pBand10EQStereoInt16)
    {
        m_pBand10EQStereoInt16 = pBand10EQStereoInt16;
    }

    unsafe public IBand10EQStereoInt16* GetNative()
    {
        return m_pBand10EQStereoInt16;
    }

    #region IDisposable
    /// <summary>
    /// After disposal GetNative returns null.
    /// </summary>
    unsafe protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            m_pBand10EQStereoInt16 = null;
        }
        else
        {
        }
    }

    public sealed override void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    #endregion IDisposable

}
#endregion IBand10EQStereoInt16Managed

#region ILicenseChecker
class CaptureCoreLicenseChecker : MetaWebEx.ILicenseChecker
{
    /// <summary>
    /// Stored by SetListener, and notified by OnLicenseChanged only when it is not null.
    /// </summary>
    MetaWebEx.ILicenseCheckerListener _listener = null;

    /// <summary>
    /// Null until Init runs. Every license query dereferences it, so Init must come first.
    /// </summary>
    ManagedInterfaces.IFeaturesValidator featuresValidator = null;

    #region ILicenseChecker
    public CaptureCoreLicenseChecker()
    {
    }

    public void Init (ManagedInterfaces.IFeaturesValidator featuresValidator)
    {
        this.featuresValidator = featuresValidator;
    }

    public override void SetListener(MetaWebEx.ILicenseCheckerListener listener)
    {
        _listener = listener;
    }

    public override bool IsFingerprintServiceAllowed()
    {
        bool allowed = featuresValidator.isFeatureAllowed(ManagedInterfaces.EnumTormeraFeatures.FINGERPRINT_SERVICE, false);
        return allowed;
    }

    /// <summary>
    /// Queries VIDEOHOOKING_RECORDTIME first and falls back to VIDEOHOOKING_RECORDTIME_WINDOW, with
    /// -1 meaning no limit. The feature is written to *limitedFeature only when a limit is found.
    /// Example: a first result of -1 and a second of 300 writes the window feature and returns 300.
    /// If both results are -1, *limitedFeature is left unchanged.
    /// </summary>
    unsafe public int GetVideoHookingTimeLimit(ManagedInterfaces.EnumTormeraFeatures* limitedFeature, bool showBuyNowDialog)
    {
        int timeLimitInSeconds;
        ManagedInterfaces.EnumTormeraFeatures feature;

        ManagedInterfaces.EnumTormeraFeatures feature_VIDEOHOOKING_RECORDTIME = ManagedInterfaces.EnumTormeraFeatures.VIDEOHOOKING_RECORDTIME;
        // The flag passed to the validator is the inverse of showBuyNowDialog.
        bool showBuyNowDialogLocal = (showBuyNowDialog == false);
        timeLimitInSeconds = featuresValidator.getFeatureTimeLimit(feature_VIDEOHOOKING_RECORDTIME, showBuyNowDialogLocal);
        if (timeLimitInSeconds != -1)
        {
            *limitedFeature = feature_VIDEOHOOKING_RECORDTIME;
        }
        else
        {
            feature = ManagedInterfaces.EnumTormeraFeatures.VIDEOHOOKING_RECORDTIME_WINDOW;
            timeLimitInSeconds = featuresValidator.getFeatureTimeLimit(feature, showBuyNowDialogLocal);
            if (timeLimitInSeconds != -1)
            {
                *limitedFeature = feature;
            }
        }
        return timeLimitInSeconds;
    }

    public bool IsStreamRecordingAllowed(bool bAllowBuyNowDialog)
    {
        ManagedInterfaces.EnumTormeraFeatures feature_STREAM_RECORDING = ManagedInterfaces.EnumTormeraFeatures.STREAM_RECORDING;
        bool allowed = featuresValidator.isFeatureAllowed(feature_STREAM_RECORDING, bAllowBuyNowDialog);
        return allowed;
    }


    /// <summary>
    /// Items without video always get -1. For video, a limit in MiB is converted to bytes, so 50
    /// becomes 52,428,800, and -1 passes through unchanged.
    /// </summary>
    public virtual long GetDownloadSizeLimit(bool hasVideo, bool showBuyNowDialog)
    {
        long sizeLimitInMebiBytes = -1;
        if (hasVideo)
        {
            ManagedInterfaces.IFeaturesValidator featuresValidatorLocal = featuresValidator;
            ManagedInterfaces.EnumTormeraFeatures feature = ManagedInterfaces.EnumTormeraFeatures.LIMITATIONS_MAX_RECORDSIZE;
            // As in GetVideoHookingTimeLimit, the validator receives the inverse of
            // showBuyNowDialog.
            bool bAllowBuyNowDialogLocal = (showBuyNowDialog == false);
            sizeLimitInMebiBytes = featuresValidatorLocal.getFeatureSizeLimit(feature, bAllowBuyNowDialogLocal);
            if (sizeLimitInMebiBytes != -1)
                sizeLimitInMebiBytes = sizeLimitInMebiBytes * 0x100000L;
        }
        
        return sizeLimitInMebiBytes;
    }

    public void OnLicenseChanged()
    {
        if (_listener != null)
            _listener.OnLicenseChanged();
    }
    #endregion ILicenseChecker

    #region adaptFeature() - helper method

    protected bool ActivateStreamRecorderFingerprintService_MusicIp()
    {
        return true;
    }

    /// <summary>
    /// Queries FINGERPRINTING_CDDATABASE when stream recording is limited and
    /// FINGERPRINTING_CDDATABASE_SUBMIT otherwise. The query result is discarded and the method
    /// always returns true.
    /// </summary>
    protected bool ActivateStreamRecorderFingerprintService_Lasso()
    {
        if (featuresValidator.isFeatureLimited(ManagedInterfaces.EnumTormeraFeatures.STREAM_RECORDING))
        {
            featuresValidator.isFeatureAllowed(ManagedInterfaces.EnumTormeraFeatures.FINGERPRINTING_CDDATABASE, false);
        }
        else
        {
            featuresValidator.isFeatureAllowed(ManagedInterfaces.EnumTormeraFeatures.FINGERPRINTING_CDDATABASE_SUBMIT, false);
        }

        return true;
    }
    #endregion adaptFeature(() - helper method)

    #region IDisposable

    private void ReleaseResources()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (false != disposing)
        {
            ReleaseResources();
        }
        else
        {
        }
    }

    public sealed override void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    #endregion
}
#endregion ILicenseChecker

#region ITextProvider
class CaptureCoreTextProvider : MetaWebEx.ITextProvider
{
    #region strings

    /// <summary>
    /// Each string property looks up its id through GetText on every access, and an id missing from
    /// the table yields an empty string.
    /// </summary>
    public override string BusyStoppingOperation { get { return GetText(4041u); } }

    //partial recordings
    public override string Part { get { return GetText(4025u); } }
    public override string Movie { get { return GetText(4027u); } }  
    public override string MoviePart { get { return GetText(4026u); } } 

    public override string Recording { get { return GetText(4015u); } } 
    public override string RecordingOf { get { return GetText(4013u); } } 
    public override string RecordedAt { get { return GetText(4017u); } } 
    public override string DownloadedAt { get { return GetText(4016u); } } 

    public override string Unknown { get { return GetText(4014u); } } 
    public override string Soundcard { get { return GetText(4020u); } } 
    public override string SoundcardRecording { get { return GetText(4011u); } } 

    public override string AdvertisementTitle { get { return GetText(4012u); } } 
    public override string AdvertisementArtist { get { return ""; } } // Do not localize.

    
    public override string EncryptedMediaFile { get { return GetText(4024u); } } 

    public override string VideoLink { get { return GetText(4031u); } } 

    
    public override string InternetAudioRecording { get { return GetText(4023u);} } 



    public override string InternetVideoRecording { get { return GetText(4023u); } } 



    
    public override string SoundcardRecordingIntoTracks { get { return GetText(4022u); } } 
    public override string SoundcardRecordingContinuously { get { return GetText(4021u); } } 

    #endregion strings

    public CaptureCoreTextProvider()
    {
    }

    #region GetText
    /// <summary>
    /// Static cache filled on the first GetText call and shared by all instances.
    /// </summary>
    private static System.Collections.Generic.Dictionary<uint, string> s_texts;

    //----------------------------------------------------------
    // GetText: the text of an id from the string table CaptureCoreTexts.txt that ships in the library
    //----------------------------------------------------------
    public string GetText(uint id)
    {
        // Each line has the form id=text. Lines without '=' or starting with '=' are skipped, only
        // the first '=' splits, so "7=a=b" maps 7 to "a=b", and a later duplicate id overwrites an
        // earlier one. A non-numeric id makes uint.Parse throw.
        if (s_texts == null)
        {
            var texts = new System.Collections.Generic.Dictionary<uint, string>();
            using (var stream = typeof(CaptureCoreTextProvider).Assembly.GetManifestResourceStream("CaptureCoreTexts.txt"))
            using (var reader = new System.IO.StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                        texts[uint.Parse(line.Substring(0, separator))] = line.Substring(separator + 1);
                }
            }
            // The cache is assigned only after the whole file is read, so a failed read leaves it
            // null and the next call tries again.
            s_texts = texts;
        }
        string text;
        return s_texts.TryGetValue(id, out text) ? text : "";
    }
    #endregion GetText

    #region IDisposable
    private void ReleaseResources()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseResources();
        }
        else
        {
        }
    }

    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable
}
#endregion ITextProvider

#region PlaybackDeviceProvider
class PlaybackDeviceProvider : MetaWebEx.IPlaybackDeviceProvider
{
    public PlaybackDeviceProvider()
    {
    }

    #region IDisposable
    private void ReleaseResources()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseResources();
        }
        else
        {
        }
    }

    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable
}
#endregion PlaybackDeviceProvider

#region DriverChecker - groups tormera driver on demand checking

class DriverChecker : MetaWebEx.IDriverChecker
{
    /// <summary>
    /// Set by Init and never freed by Dispose.
    /// </summary>
    unsafe IDriverOnDemandManager* m_pDriverOnDemandManager;
    #region methods
    unsafe public DriverChecker()
    {
        m_pDriverOnDemandManager = null;
    }

    #region Init

    unsafe public void Init (IDriverOnDemandManager* pDriverOnDemandManager)
    {
        m_pDriverOnDemandManager = pDriverOnDemandManager;
    }
    #endregion Init
    #region helper
    /// <summary>
    /// Always returns _unknown, whatever feature is passed in.
    /// </summary>
    protected IDriverOnDemandManager.TORMERA_FEATURE MetaWebExFeature2DoDFeature(MetaWebEx.Feature feature)
    {
        return IDriverOnDemandManager.TORMERA_FEATURE._unknown;
    }
    #endregion helper
    #endregion methods

    #region IDisposable
    private void ReleaseResources()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseResources();
        }
        else
        {
        }
    }

    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable
}
#endregion DriverChecker

#region ProxyRetriever

class ProxyRetrieverManaged : MetaWebEx.IProxyRetriever
{
    #region methods
    public ProxyRetrieverManaged()
    {
    }
    #endregion methods
}
#endregion ProxyRetriever
