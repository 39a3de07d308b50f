/// <summary>
/// RecommendedRecordingSpeedDetectorManaged: the host's side of the engine's recommended recording speed detector
/// </summary>
internal class RecommendedRecordingSpeedDetectorManaged : Capture.IRecommendedRecordingSpeedDetector
{
    //----------------------------------------------------------
    // RecommendedRecordingSpeedDetectorManaged
    //----------------------------------------------------------
    public RecommendedRecordingSpeedDetectorManaged(object detector)
    {
        _detector = detector;
    }

    //----------------------------------------------------------
    // CreationParamsConverter: the engine takes the host's creation params as they are
    //----------------------------------------------------------
    public static object CreationParamsConverter(Capture.RecordingSpeedDetectorCreationParams creationParams)
    {
        return creationParams;
    }

    //----------------------------------------------------------
    // Detector: the engine's detector
    //----------------------------------------------------------
    public object Detector
    {
        get { return _detector; }
    }

    private readonly object _detector;
}
