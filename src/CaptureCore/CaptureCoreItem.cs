using System;
using TormeraItems;

namespace CaptureCore
{
    public interface ICaptureCoreItem
    {
        bool IsVideo { get; }
        bool ToBeSkipped { get; set; }
        string TormeraItemInfoKey { get; }
        string VideoFrameSize { get; set; }
    }

    public enum TagsSource
    {
        Stream,
        Separate
    }

    public interface ICaptureCoreItemTags
    {
        string Artist { get; set; }
        string Title { get; set; }
        string Album { get; set; }
        int TrackNumber { get; set; }
        string Genre { get; set; }
        int Year { get; set; }
    }

    public class CaptureCoreItemTags : ICaptureCoreItemTags
    {
        public string Artist { get; set; }
        public string Title { get; set; }
        public string Album { get; set; }
        public int TrackNumber { get; set; }
        public string Genre { get; set; }
        public int Year { get; set; }
    }

    public class StreamingProcessInfo
    {
        public int ProcessId;
        public string ExeFileName;
        public string SiteHintSourceKey;
    }
}

/// <summary>
/// CaptureCoreItem: what the capture core knows of one item it records or downloads
/// </summary>
public class CaptureCoreItem : CaptureCore.ICaptureCoreItem
{
    //==========================================================
    // Public properties
    //==========================================================
    #region Public properties
    public int MetaWebId { get; set; }
    public bool IsVideo { get; set; }
    public bool IsRadioRipVideo { get; set; }
    public bool IsAudiobook { get; set; }
    public bool IsStreamRecordingContinuous { get; set; }
    public CaptureCore.TagsSource TagsSource { get; set; }
    public bool ToBeSkipped { get; set; }
    public bool UrlNeedsResolving { get; set; }
    public string DownloadUrl { get; set; }
    public string TormeraItemInfoKey { get; set; }
    public long DownloadTotalSize { get; set; }
    public long TotalCompleted { get; set; }
    public long RecordedDuration { get; set; }
    public string VideoFrameSize { get; set; }
    public bool HasUserDescription { get; set; }
    public bool IsEditMode { get; set; }

    public bool IsWebCaptured { get; set; }
    public bool IsSoundcardCaptured { get; set; }
    public bool IsScreenCaptured { get; set; }
    public bool IsVideoHookingCaptured { get; set; }

    public bool IsHighlightedSoundcardCaptureAdvertisement { get; set; }
    public bool IsHighlightedVideoCaptureAdvertisement { get; set; }

    public object PreviewThumbnail { get; set; }
    public object PreviewLiveThumbnail { get; set; }
    public string PreviewThumbnailFilePath { get; set; }
    #endregion

    //==========================================================
    // Public methods
    //==========================================================
    #region Public methods
    //----------------------------------------------------------
    // Reset: forgets what a recording or a download made of it
    //----------------------------------------------------------
    public void Reset()
    {
        TotalCompleted = 0;
        RecordedDuration = 0;
        PreviewLiveThumbnail = null;
    }
    #endregion
}

/// <summary>
/// CaptureCoreTormeraItemBase: an item of the capture core as the host's item list shows it
/// </summary>
public abstract class CaptureCoreTormeraItemBase : IDisposable
{
    public ManagedTormeraItemState TormeraItem = new ManagedTormeraItemState();

    public abstract CaptureCore.ICaptureCoreItem CoreItem { get; }

    protected virtual void Dispose(bool disposing)
    {
    }

    public virtual void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
