// Stand-in for the host application's ManagedInterfaces assembly: the feature enum and the
// feature validator (licence check) that the host hands to the capture core, the video capture
// status classes the core fills for the host, and the interfaces the core implements for it.
// The feature validator answers as for an UNPAID copy; only a test's explicit call changes that.

using System.Collections.Generic;

namespace ManagedInterfaces
{
    //----------------------------------------------------------
    // EnumTormeraFeatures
    //----------------------------------------------------------
    public enum EnumTormeraFeatures
    {
        STREAM_RECORDING,
        VIDEOHOOKING_RECORDTIME,
        VIDEOHOOKING_RECORDTIME_WINDOW,
        LIMITATIONS_MAX_RECORDSIZE,
        FINGERPRINT_SERVICE,
        FINGERPRINTING_CDDATABASE,
        FINGERPRINTING_CDDATABASE_SUBMIT,
        RecordingDurationLimit,
        DownloadVideoWholeRecordedItem,
        BurningDurationLimit
    }

    //----------------------------------------------------------
    // IFeaturesValidator
    //----------------------------------------------------------
    // The callers (CaptureCoreLicenseChecker) pass the flag as follows:
    // isFeatureAllowed gets "show the buy-now dialog" (IsStreamRecordingAllowed(bAllowBuyNowDialog)),
    // the two limit getters get "silent", i.e. "do not show it" (they pass showBuyNowDialog == false).
    // A limit of -1 means "no limit".
    public interface IFeaturesValidator
    {
        long getFeatureSizeLimit(EnumTormeraFeatures feature, bool silent);

        int getFeatureTimeLimit(EnumTormeraFeatures feature, bool silent);

        bool isFeatureAllowed(EnumTormeraFeatures feature, bool showBuyNowDialog);

        bool isFeatureLimited(EnumTormeraFeatures feature);
    }

    //----------------------------------------------------------
    // FeaturesValidator
    //----------------------------------------------------------
    // The host's validator as for an unpaid copy: no feature is allowed, every feature is limited,
    // and the limits below are in force. It shows no dialog itself. It records every feature it
    // was asked about. Only SetAllowed / SetLimited / SetTimeLimit / SetSizeLimit change an answer.
    public class FeaturesValidator : IFeaturesValidator
    {
        private readonly object _lock = new object();
        private readonly Dictionary<EnumTormeraFeatures, bool> _allowed = new Dictionary<EnumTormeraFeatures, bool>();
        private readonly Dictionary<EnumTormeraFeatures, bool> _limited = new Dictionary<EnumTormeraFeatures, bool>();
        private readonly Dictionary<EnumTormeraFeatures, int> _timeLimitsSec = new Dictionary<EnumTormeraFeatures, int>();
        private readonly Dictionary<EnumTormeraFeatures, long> _sizeLimitsMiB = new Dictionary<EnumTormeraFeatures, long>();
        private readonly List<EnumTormeraFeatures> _askedFeatures = new List<EnumTormeraFeatures>();

        public FeaturesValidator()
        {
            // Limits of an unpaid copy: 300 s of video hooking, 50 MiB per recorded video.
            _timeLimitsSec[EnumTormeraFeatures.VIDEOHOOKING_RECORDTIME] = 300;
            _sizeLimitsMiB[EnumTormeraFeatures.LIMITATIONS_MAX_RECORDSIZE] = 50;
        }

        // The features asked about, in the order of the calls (a copy).
        public List<EnumTormeraFeatures> AskedFeatures
        {
            get
            {
                lock (_lock)
                {
                    return new List<EnumTormeraFeatures>(_askedFeatures);
                }
            }
        }

        public long getFeatureSizeLimit(EnumTormeraFeatures feature, bool silent)
        {
            lock (_lock)
            {
                _askedFeatures.Add(feature);
                long limitMiB;
                return _sizeLimitsMiB.TryGetValue(feature, out limitMiB) ? limitMiB : -1;
            }
        }

        public int getFeatureTimeLimit(EnumTormeraFeatures feature, bool silent)
        {
            lock (_lock)
            {
                _askedFeatures.Add(feature);
                int limitSec;
                return _timeLimitsSec.TryGetValue(feature, out limitSec) ? limitSec : -1;
            }
        }

        public bool isFeatureAllowed(EnumTormeraFeatures feature, bool showBuyNowDialog)
        {
            lock (_lock)
            {
                _askedFeatures.Add(feature);
                bool allowed;
                return _allowed.TryGetValue(feature, out allowed) && allowed;
            }
        }

        public bool isFeatureLimited(EnumTormeraFeatures feature)
        {
            lock (_lock)
            {
                _askedFeatures.Add(feature);
                bool limited;
                return !_limited.TryGetValue(feature, out limited) || limited;
            }
        }

        public void SetAllowed(EnumTormeraFeatures feature, bool allowed)
        {
            lock (_lock)
            {
                _allowed[feature] = allowed;
            }
        }

        public void SetLimited(EnumTormeraFeatures feature, bool limited)
        {
            lock (_lock)
            {
                _limited[feature] = limited;
            }
        }

        // seconds; -1 removes the limit
        public void SetTimeLimit(EnumTormeraFeatures feature, int seconds)
        {
            lock (_lock)
            {
                _timeLimitsSec[feature] = seconds;
            }
        }

        // MiB; -1 removes the limit
        public void SetSizeLimit(EnumTormeraFeatures feature, long mebiBytes)
        {
            lock (_lock)
            {
                _sizeLimitsMiB[feature] = mebiBytes;
            }
        }
    }

    //----------------------------------------------------------
    // TvSessionTags
    //----------------------------------------------------------
    // The core only keeps the host's object (CCaptureCore +540); it reads no member of it.
    public class TvSessionTags
    {
    }

    //----------------------------------------------------------
    // IAdaptiveStreamingJoiner
    //----------------------------------------------------------
    // Implemented by CaptureCore.AdaptiveStreamingJoinerManaged; the core calls no member through it.
    public interface IAdaptiveStreamingJoiner
    {
    }

    //----------------------------------------------------------
    // VideoCaptureStatus
    //----------------------------------------------------------
    // Filled by the core from MetaWebEx.VideoCaptureStatus for the host.
    public class VideoCaptureStatus
    {
        public double timeStampMSec;
        public double videoFrameDurationSec;
        public long capturedVideoFrames_byCapturer;
        public long missedVideoFrames_byCapturer;
        public long insertedVideoFrames_byCapturer;
        public long droppedVideoFrames_byCapturer;
        public long reconstructedVideoFrames_byCapturer;
        public double reconstructedVideoFrameDurationMSec;
        public double overallCapturedVideoFrameRate_byCapturer;
        public double currentCapturedVideoFrameRate_byCapturer;
        public double lastCapturedVideoFrameTimeStampMSec_byCapturer;
        public int allVideoBuffers;
        public int freeVideoBuffers;
        public int videoBufferOverflowCount;
        public long droppedVideoFrames_byVideoBufferOverflow;
        public double droppedAudioDurationSec_byVideoBufferOverflow;
        public int allAudioBuffers;
        public int freeAudioBuffers;
        public int audioBufferOverflowCount;
        public double droppedAudioDurationSec_byAudioBufferOverflow;
        public double currentQuality;
        public double totalQuality;
        public long droppedVideoFrames_byEncoder;
        public long insertedVideoFrames_byEncoder;
        public double overallDroppedAndInsertedVideoFrameSec_byEncoder;
        public double currentDroppedAndInsertedVideoFrameRate_byEncoder;
        public VSyncStatus vsyncStatus;
    }

    //----------------------------------------------------------
    // VSyncStatus
    //----------------------------------------------------------
    public class VSyncStatus
    {
        public AudioStatus audio;
        public VideoStatus video;

        public class AudioStatus
        {
            public double movieTime;
            public uint frameNumber;
            public uint originalFrameNumber;
            public double audioDelay;
            public double audioVideoSyncOffset;
            public double originalMovieTime;
        }

        public class VideoStatus
        {
            public double movieTime;
            public uint frameNumber;
            public uint originalFrameNumber;
            public int videoDelay;
            public uint currentFramesLost;
            public uint totalFramesLost;
        }
    }
}
