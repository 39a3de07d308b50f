// Stand-in for the host application's MediaManager assembly (namespace MediaManager and
// MediaManager.Tagging): the tags collection the core holds through a GCHandle.

namespace MediaManager.Tagging
{
    //----------------------------------------------------------
    // TagsCollection
    //----------------------------------------------------------
    // The core only reads the object back from its handle; it uses no member of it.
    public class TagsCollection
    {
    }
}
