// Stand-in for the host application's TormeraItems assembly: the state of a media item as the
// host's item list shows it (status text, tooltip, progress, processing state).

namespace TormeraItems
{
    //----------------------------------------------------------
    // ProcessingStateType
    //----------------------------------------------------------
    public enum ProcessingStateType
    {
        PSW_NONE,
        PS_CACHING,
        PS_CACHED
    }

    //----------------------------------------------------------
    // ManagedTormeraItemState
    //----------------------------------------------------------
    public class ManagedTormeraItemState
    {
        public ManagedTormeraItemState()
        {
            ProcessingStatus = "";
            StatusTooltip = "";
        }

        public string ProcessingStatus { get; set; }

        public string StatusTooltip { get; set; }

        public int Progress { get; set; }

        public ProcessingStateType ProcessingState { get; set; }

        public bool IsProcessing { get; set; }
    }
}
