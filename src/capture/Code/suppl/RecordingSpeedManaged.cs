/*
 * Exposes a MetaWebEx.RecordingSpeed as a Capture.RecordingSpeed by passing each property straight
 * through to the wrapped object. Nothing is cached, so every read reflects the wrapped object's
 * current value.
 */
using System.Runtime.ExceptionServices;

using MetaWebEx;
using MetaTubeEx;
using Capture;

class RecordingSpeedManaged : Capture.RecordingSpeed
{
    //----------------------------------------------------------
    // RecordingSpeedManaged
    //----------------------------------------------------------
    public RecordingSpeedManaged(MetaWebEx.RecordingSpeed recordingSpeed) 
    {
        // Not checked for null; every getter reads through this field and would throw
        // NullReferenceException if it were null.
        m_recordingSpeed = recordingSpeed;
    }

    //----------------------------------------------------------
    // Id
    //----------------------------------------------------------
    public override string Id
    {
        get
        {
            // Read on each access rather than copied at construction.
            string id = m_recordingSpeed.Id;
            return id;
        }
    }

    //----------------------------------------------------------
    // Title
    //----------------------------------------------------------
    public override string Title
    {
        get
        {
            string title = m_recordingSpeed.Title;
            return title;
        }
    }

    //----------------------------------------------------------
    // Speed
    //----------------------------------------------------------
    public override uint Speed
    {
        get
        {
            // The whole-number speed as the source reports it; AccurateSpeed below is passed
            // through separately as a double, and neither is derived from the other here.
            uint speed = m_recordingSpeed.Speed;
            return speed;
        }
    }

    //----------------------------------------------------------
    // AccurateSpeed
    //----------------------------------------------------------
    public override double AccurateSpeed
    {
        get
        {
            double accurateSpeed = m_recordingSpeed.AccurateSpeed;
            return accurateSpeed;
        }
    }

    //----------------------------------------------------------
    // IsDefault
    //----------------------------------------------------------
    public override bool IsDefault
    {
        get
        {
            // Passed through unchanged, like every other property of this class.
            bool isDefault = m_recordingSpeed.IsDefault;
            return isDefault;
        }
    }

    //----------------------------------------------------------
    // IsShowWarning
    //----------------------------------------------------------
    public override bool IsShowWarning
    {
        get
        {
            bool isShowWarning = m_recordingSpeed.IsShowWarning;
            return isShowWarning;
        }
    }

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private MetaWebEx.RecordingSpeed m_recordingSpeed;
    #endregion
};
