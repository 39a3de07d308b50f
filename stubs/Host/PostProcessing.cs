// Stand-in for the host application's PostProcessing assembly: the post-processing queue
// interface that the host hands to the capture core (kept at CCaptureCore +404).

namespace PostProcessing
{
    //----------------------------------------------------------
    // IPostProcessing
    //----------------------------------------------------------
    // The core only keeps the host's object; it calls no member through it.
    public interface IPostProcessing
    {
    }
}
