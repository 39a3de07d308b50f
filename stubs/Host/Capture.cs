// Stand-in for the host application's Capture assembly: feature states, the recording speed the
// core wraps for the host, and the recommended-recording-speed detector types.

namespace Capture
{
    //----------------------------------------------------------
    // FeatureState
    //----------------------------------------------------------
    public enum FeatureState
    {
        Enabled,
        Disabled,
        Ignore,
        Ready
    }

    //----------------------------------------------------------
    // RecordingSpeed
    //----------------------------------------------------------
    // Overridden by RecordingSpeedManaged (src/capture/Code/suppl).
    public abstract class RecordingSpeed
    {
        public abstract string Id { get; }

        public abstract string Title { get; }

        public abstract uint Speed { get; }

        public abstract double AccurateSpeed { get; }

        public abstract bool IsDefault { get; }

        public abstract bool IsShowWarning { get; }
    }

    //----------------------------------------------------------
    // IRecommendedRecordingSpeedDetector
    //----------------------------------------------------------
    // Implemented by RecommendedRecordingSpeedDetectorManaged; the core calls no member through it.
    public interface IRecommendedRecordingSpeedDetector
    {
    }

    //----------------------------------------------------------
    // RecordingSpeedDetectorCreationParams
    //----------------------------------------------------------
    // Handed by the host to the core, which converts it for the engine; no member is read.
    public class RecordingSpeedDetectorCreationParams
    {
    }
}
