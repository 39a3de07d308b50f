// Stand-in for the host application's BelsaTra.Utils assembly: the host's UI dispatcher holder
// and the application generation string.

using System.Windows.Threading;

namespace BelsaTra.Utils
{
    //----------------------------------------------------------
    // UIDispatcher
    //----------------------------------------------------------
    public static class UIDispatcher
    {
        // The dispatcher of the host's UI thread. Null until the host (or a test) sets it.
        public static Dispatcher Dispatcher { get; set; }
    }

    //----------------------------------------------------------
    // GenUtils
    //----------------------------------------------------------
    public static class GenUtils
    {
        // The generation of the host application, as it tells the recording engine. Empty until set.
        public static string TormeraAppGeneration { get; set; } = "";
    }
}
