// Stand-in for the maker's recording engine plug-in MetaWebEx.dll: the recording features of the engine
// (internet audio, internet video, stream recorder continuous / with tagging). Each keeps plain state:
// started or stopped, mute, volume, speed, session tags and the flags the capture core sets; the stream
// recorder keeps which processes record and their average volume, as a caller puts them in.

using System.Collections.Generic;
using System.Linq;

namespace MetaWebEx
{
    #region Feature interfaces
    //----------------------------------------------------------
    // IFeature
    //----------------------------------------------------------
    public abstract class IFeature
    {
        public abstract bool IsMuted { get; set; }
        public abstract int VolumeLevel { get; set; }

        public abstract bool IsStarted();

        public abstract void Stop();
    }

    //----------------------------------------------------------
    // IInternetVideoFeature
    //----------------------------------------------------------
    public abstract class IInternetVideoFeature : IFeature
    {
        public abstract RecordingSpeed CurrentRecordingSpeed { get; set; }

        public abstract void SetAdvancedSplitting(bool enable);

        public abstract IHookEngine GetHookEngine();
    }

    //----------------------------------------------------------
    // IStreamRecorderFeature
    //----------------------------------------------------------
    public abstract class IStreamRecorderFeature : IFeature
    {
        public abstract RecordingSpeed CurrentRecordingSpeed { get; set; }
        public abstract bool IsHighSpeedHooking { get; set; }
        public abstract bool IsOptimizedForAudiobooks { get; set; }
        public abstract bool IsStudioQualityRecording { get; set; }
        public abstract bool IsHooking { get; }

        public abstract void SetSessionTags(SessionTags sessionTags);

        public abstract void SetSessionTagsActive(bool active);

        public abstract double GetAvgVolumeLevel();

        public abstract double GetAvgVolumeLevel(int processId);

        public abstract bool IsRecording();

        public abstract bool IsRecording(int processId);
    }
    #endregion

    #region InternetAudioFeature
    //----------------------------------------------------------
    // InternetAudioFeature
    //----------------------------------------------------------
    public class InternetAudioFeature : IFeature
    {
        private bool _isStarted;

        // 50 is the level the capture core itself treats as the default.
        public override int VolumeLevel { get; set; } = 50;
        public override bool IsMuted { get; set; }

        public void Start()
        {
            _isStarted = true;
        }

        public override void Stop()
        {
            _isStarted = false;
        }

        public override bool IsStarted()
        {
            return _isStarted;
        }
    }
    #endregion

    #region InternetVideoFeature
    //----------------------------------------------------------
    // InternetVideoFeature
    //----------------------------------------------------------
    public class InternetVideoFeature : IInternetVideoFeature
    {
        private readonly IHookEngine _hookEngine;
        private bool _isStarted;

        public InternetVideoFeature(IHookEngine hookEngine)
        {
            _hookEngine = hookEngine;
        }

        public override int VolumeLevel { get; set; } = 50;
        public override bool IsMuted { get; set; }
        public override RecordingSpeed CurrentRecordingSpeed { get; set; }

        public bool IsAdvancedSplitting { get; private set; }

        public void Start()
        {
            _isStarted = true;
        }

        public override void Stop()
        {
            _isStarted = false;
        }

        public override bool IsStarted()
        {
            return _isStarted;
        }

        public override void SetAdvancedSplitting(bool enable)
        {
            IsAdvancedSplitting = enable;
        }

        public override IHookEngine GetHookEngine()
        {
            return _hookEngine;
        }
    }
    #endregion

    #region StreamRecorderFeature
    //----------------------------------------------------------
    // StreamRecorderFeature
    //----------------------------------------------------------
    public class StreamRecorderFeature : IStreamRecorderFeature
    {
        private readonly HashSet<int> _recordingProcessIds = new HashSet<int>();
        private readonly Dictionary<int, double> _avgVolumeLevels = new Dictionary<int, double>();
        private bool _isStarted;
        private bool _isHooking;

        public override int VolumeLevel { get; set; } = 50;
        public override bool IsMuted { get; set; }
        public override RecordingSpeed CurrentRecordingSpeed { get; set; }
        public override bool IsHighSpeedHooking { get; set; }
        public override bool IsOptimizedForAudiobooks { get; set; }
        public override bool IsStudioQualityRecording { get; set; }

        public override bool IsHooking
        {
            get { return _isHooking; }
        }

        public SessionTags SessionTags { get; private set; }
        public bool AreSessionTagsActive { get; private set; }

        public void Start()
        {
            _isStarted = true;
        }

        public override void Stop()
        {
            _isStarted = false;
            _recordingProcessIds.Clear();
        }

        public override bool IsStarted()
        {
            return _isStarted;
        }

        public void SetHooking(bool isHooking)
        {
            _isHooking = isHooking;
        }

        public override void SetSessionTags(SessionTags sessionTags)
        {
            SessionTags = sessionTags;
        }

        public override void SetSessionTagsActive(bool active)
        {
            AreSessionTagsActive = active;
        }

        public void SetAvgVolumeLevel(int processId, double level)
        {
            _avgVolumeLevels[processId] = level;
        }

        public override double GetAvgVolumeLevel()
        {
            return _avgVolumeLevels.Count == 0 ? 0.0 : _avgVolumeLevels.Values.Average();
        }

        public override double GetAvgVolumeLevel(int processId)
        {
            double level;
            return _avgVolumeLevels.TryGetValue(processId, out level) ? level : 0.0;
        }

        public void SetRecording(int processId, bool isRecording)
        {
            if (isRecording)
            {
                _recordingProcessIds.Add(processId);
            }
            else
            {
                _recordingProcessIds.Remove(processId);
            }
        }

        public override bool IsRecording()
        {
            return _recordingProcessIds.Count != 0;
        }

        public override bool IsRecording(int processId)
        {
            return _recordingProcessIds.Contains(processId);
        }
    }
    #endregion
}
