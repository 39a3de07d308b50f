// Stand-in for the host application's ManagedConfig assembly: the host's settings singletons
// (MetaWebConfig, PostProcessingConfig, EncodingProfilesConfig, CommonConfig). Each keeps plain
// settable values with plain defaults; the host or a test sets them.

namespace ManagedConfig
{
    //----------------------------------------------------------
    // MetaWebConfig
    //----------------------------------------------------------
    public class MetaWebConfig
    {
        private static readonly MetaWebConfig _instance = new MetaWebConfig();

        public static MetaWebConfig Instance
        {
            get { return _instance; }
        }

        public MetaWebConfig()
        {
            SoundcardCaptureAdvertisementMaxDuration = 60;
            VideoCaptureAdvertisementMaxDuration = 60;
        }

        public bool AutoRecordVideo { get; set; }

        public bool AutoRecordSoundcardCapture { get; set; }

        public bool AutoMediaMp3Links { get; set; }

        public bool CaptureTab_VideoAsAudio { get; set; }

        public bool AvoidAutoRecordSoundcardCaptureAdvertisements { get; set; }

        public bool AvoidAutoRecordVideoCaptureAdvertisements { get; set; }

        // Compared with the item's recorded duration (default 60).
        public int SoundcardCaptureAdvertisementMaxDuration { get; set; }

        // Compared with the item's file duration (default 60).
        public int VideoCaptureAdvertisementMaxDuration { get; set; }
    }

    //----------------------------------------------------------
    // PostProcessingConfig
    //----------------------------------------------------------
    public class PostProcessingConfig
    {
        private static readonly PostProcessingConfig _instance = new PostProcessingConfig();

        public static PostProcessingConfig Instance
        {
            get { return _instance; }
        }

        public bool Convert { get; set; }
    }

    //----------------------------------------------------------
    // EncodingProfilesConfig
    //----------------------------------------------------------
    public class EncodingProfilesConfig
    {
        private static readonly EncodingProfilesConfig _instance = new EncodingProfilesConfig();

        public static EncodingProfilesConfig Instance
        {
            get { return _instance; }
        }

        public EncodingProfilesConfig()
        {
            VideoProfile = "";
            AudioProfile = "";
        }

        public string VideoProfile { get; set; }

        public string AudioProfile { get; set; }
    }

    //----------------------------------------------------------
    // CommonConfig
    //----------------------------------------------------------
    public class CommonConfig
    {
        private static readonly CommonConfig _instance = new CommonConfig();

        public static CommonConfig Instance
        {
            get { return _instance; }
        }

        public CommonConfig()
        {
            CountryCodeFromServer = "";
        }

        public string CountryCodeFromServer { get; set; }
    }
}
