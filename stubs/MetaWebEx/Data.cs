// Stand-in for the maker's recording engine plug-in MetaWebEx.dll: the plain data classes the engine
// and the capture core hand to each other (items, tags, link parameters, stream and frame descriptors,
// capture status, thumbnails, recording speeds, download results). Written from the library's callers.

using System;
using System.Collections.Generic;

namespace MetaWebEx
{
    //----------------------------------------------------------
    // Feature
    //----------------------------------------------------------
    public enum Feature
    {
    }

    //----------------------------------------------------------
    // OperationResult
    //----------------------------------------------------------
    public enum OperationResult
    {
        FAILED,
        SUCCEEDED,
    }

    //----------------------------------------------------------
    // Item
    //----------------------------------------------------------
    public class Item
    {
        public bool IsVideo { get; set; }
        public bool UrlNeedsResolving { get; set; }
        public ItemAttribs Attribs { get; set; } = new ItemAttribs();
        public List<AlternativeQualityFormat> AlternativeQualityFormatList { get; set; } = new List<AlternativeQualityFormat>();
    }

    //----------------------------------------------------------
    // ItemAttribs
    //----------------------------------------------------------
    public class ItemAttribs
    {
        public bool IsVideoLink { get; set; }
        public bool IsAutoRecordable { get; set; }
    }

    //----------------------------------------------------------
    // AlternativeQualityFormat
    //----------------------------------------------------------
    public class AlternativeQualityFormat
    {
        public enum FormatType
        {
            Audio,
            Video,
        }

        public FormatType Type { get; set; }
        public string Url { get; set; }
    }

    //----------------------------------------------------------
    // DownloadFinishedParams
    //----------------------------------------------------------
    public class DownloadFinishedParams
    {
        public OperationResult Result { get; set; }
    }

    //----------------------------------------------------------
    // ResolvingResult
    //----------------------------------------------------------
    public class ResolvingResult
    {
        public string ResolvedUrl { get; set; }
        public string FullTitle { get; set; }
        public string PluginName { get; set; }
        public string FileExt { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string Desctiption { get; set; }
        public string ThumbnailUrl { get; set; }
        public int VideoWidth { get; set; }
        public int VideoHeight { get; set; }
    }

    //----------------------------------------------------------
    // Tags
    //----------------------------------------------------------
    public class Tags
    {
        public string Artist { get; set; }
        public string Title { get; set; }
        public string Album { get; set; }
        public uint TrackNumber { get; set; }
        public string Genre { get; set; }
        public uint Year { get; set; }
    }

    //----------------------------------------------------------
    // SessionTags
    //----------------------------------------------------------
    public class SessionTags
    {
        public string Artist { get; set; }
        public string Album { get; set; }
        public int Year { get; set; }
        public string Genre { get; set; }
        public int TrackNumber { get; set; }
        public bool AutoIncrementTrackNumber { get; set; }
    }

    //----------------------------------------------------------
    // AudioLinkParams
    //----------------------------------------------------------
    public class AudioLinkParams
    {
        public string Url { get; set; }
        public string SourceKey { get; set; }
        public string PluginName { get; set; }
        public string TormeraClipUID { get; set; }
        public string TormeraItemInfoKey { get; set; }
    }

    //----------------------------------------------------------
    // VideoLinkParams
    //----------------------------------------------------------
    public class VideoLinkParams
    {
        public string TormeraItemInfoKey { get; set; }
    }

    //----------------------------------------------------------
    // SiteHint
    //----------------------------------------------------------
    public class SiteHint
    {
        public List<SiteHintBrowser> Browsers { get; set; } = new List<SiteHintBrowser>();
    }

    //----------------------------------------------------------
    // SiteHintBrowser
    //----------------------------------------------------------
    public class SiteHintBrowser
    {
        public string Id { get; set; }
    }

    //----------------------------------------------------------
    // RecordingSpeed
    //----------------------------------------------------------
    public class RecordingSpeed
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public uint Speed { get; set; }
        public double AccurateSpeed { get; set; }
        public bool IsDefault { get; set; }
        public bool IsShowWarning { get; set; }
    }

    //----------------------------------------------------------
    // WaveFormatEx
    //----------------------------------------------------------
    public class WaveFormatEx
    {
        public ushort FormatTag { get; set; }
        public ushort Channels { get; set; }
        public uint SamplesPerSec { get; set; }
        public uint AvgBytesPerSec { get; set; }
        public ushort BlockAlign { get; set; }
        public ushort BitsPerSample { get; set; }
        public ushort Size { get; set; }
    }

    //----------------------------------------------------------
    // AudioHookStreamDesc
    //----------------------------------------------------------
    public class AudioHookStreamDesc
    {
        public WaveFormatEx Format { get; set; } = new WaveFormatEx();
        public string Name { get; set; } = string.Empty;
    }

    //----------------------------------------------------------
    // VideoFrameDesc
    //----------------------------------------------------------
    public class VideoFrameDesc
    {
        public uint Width { get; set; }
        public uint Height { get; set; }
        public uint Pitch { get; set; }
        public uint Size { get; set; }
        public uint FourCc { get; set; }
        public uint FourCcEx { get; set; }
        public uint Bpp { get; set; }
    }

    //----------------------------------------------------------
    // VideoHookStreamDesc
    //----------------------------------------------------------
    public class VideoHookStreamDesc
    {
        public VideoFrameDesc Format { get; set; } = new VideoFrameDesc();
        public IntPtr HWnd { get; set; }
        public uint OriginalWidth { get; set; }
        public uint OriginalHeight { get; set; }
        public bool OriginalWidthHeightCanBeExtractedFromWindow { get; set; }
    }

    //----------------------------------------------------------
    // ThumbnailProperties
    //----------------------------------------------------------
    public class ThumbnailProperties
    {
        public uint FourCC { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int BitsPerPixel { get; set; }
        public bool IsUpsideDown { get; set; }
    }

    //----------------------------------------------------------
    // Thumbnail
    //----------------------------------------------------------
    public class Thumbnail
    {
        public IntPtr BufferPtr { get; set; }
        public uint BufferSize { get; set; }
    }

    //----------------------------------------------------------
    // VideoCaptureStatus
    //----------------------------------------------------------
    public class VideoCaptureStatus
    {
        public double TimeStampMSec { get; set; }
        public double VideoFrameDurationSec { get; set; }
        public long CapturedVideoFrames_byCapturer { get; set; }
        public long MissedVideoFrames_byCapturer { get; set; }
        public long InsertedVideoFrames_byCapturer { get; set; }
        public long DroppedVideoFrames_byCapturer { get; set; }
        public long ReconstructedVideoFrames_byCapturer { get; set; }
        public double ReconstructedVideoFrameDurationMSec { get; set; }
        public double OverallCapturedVideoFrameRate_byCapturer { get; set; }
        public double CurrentCapturedVideoFrameRate_byCapturer { get; set; }
        public double LastCapturedVideoFrameTimeStampMSec_byCapturer { get; set; }
        public int AllVideoBuffers { get; set; }
        public int FreeVideoBuffers { get; set; }
        public int VideoBufferOverflowCount { get; set; }
        public long DroppedVideoFrames_byVideoBufferOverflow { get; set; }
        public double DroppedAudioDurationSec_byVideoBufferOverflow { get; set; }
        public int AllAudioBuffers { get; set; }
        public int FreeAudioBuffers { get; set; }
        public int AudioBufferOverflowCount { get; set; }
        public double DroppedAudioDurationSec_byAudioBufferOverflow { get; set; }
        public double CurrentQuality { get; set; }
        public double TotalQuality { get; set; }
        public long DroppedVideoFrames_byEncoder { get; set; }
        public long InsertedVideoFrames_byEncoder { get; set; }
        public double OverallDroppedAndInsertedVideoFrameSec_byEncoder { get; set; }
        public double CurrentDroppedAndInsertedVideoFrameRate_byEncoder { get; set; }
        public VSyncStatus VSyncStatus { get; set; }
    }

    //----------------------------------------------------------
    // VSyncStatus
    //----------------------------------------------------------
    public class VSyncStatus
    {
        public class AudioStatus
        {
            public double MovieTime { get; set; }
            public uint FrameNumber { get; set; }
            public uint OriginalFrameNumber { get; set; }
            public double AudioDelay { get; set; }
            public double AudioVideoSyncOffset { get; set; }
            public double OriginalMovieTime { get; set; }
        }

        public class VideoStatus
        {
            public double MovieTime { get; set; }
            public uint FrameNumber { get; set; }
            public uint OriginalFrameNumber { get; set; }
            public int VideoDelay { get; set; }
            public uint CurrentFramesLost { get; set; }
            public uint TotalFramesLost { get; set; }
        }

        public AudioStatus Audio { get; set; }
        public VideoStatus Video { get; set; }
    }
}
