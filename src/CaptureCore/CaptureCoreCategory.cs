// The category of a capture item. The native half named it from three sets of code that never share a switch:
// - CaptureCoreTormeraItem: Undetermined, None (captured from the web), Soundcard, ScreenCapture, VideoHooking;
// - CaptureCoreIsAutoRecordEnabled/CaptureCoreOnItemLimitReached (src/Module1.cs): CaptureCoreCategoryInternetAudio, CaptureCoreCategorySoundcard,
//   CaptureCoreCategoryInternetVideo, CaptureCoreCategoryScreenCapture;
// - the post-processing decisions (src/Module1.Marshalling.cs): Audio, Video, Stream, Unknown; and CaptureCoreStartItem: Download, Recording, Failed.
// Names that mean the same thing have the same value:
//   Unknown = Undetermined; CaptureCoreCategoryInternetAudio = None (a web item: audio, or a video link);
//   CaptureCoreCategorySoundcard = Soundcard; CaptureCoreCategoryScreenCapture = ScreenCapture;
//   CaptureCoreCategoryInternetVideo = VideoHooking (internet video recorded by hooking the player).
// Every other name has a value of its own, so the values stay distinct inside each switch.
public enum CaptureCoreCategory
{
    Undetermined = 0,
    Unknown = Undetermined,
    None = 1,
    CaptureCoreCategoryInternetAudio = None,
    Soundcard = 2,
    CaptureCoreCategorySoundcard = Soundcard,
    ScreenCapture = 3,
    CaptureCoreCategoryScreenCapture = ScreenCapture,
    VideoHooking = 4,
    CaptureCoreCategoryInternetVideo = VideoHooking,
    Audio = 5,
    Video = 6,
    Stream = 7,
    Download = 8,
    Recording = 9,
    Failed = 10
}

public enum EOperationResult
{
    Success,
    Stopped
}
