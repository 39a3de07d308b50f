// Stand-in for the host application's types in the global namespace: the COM mediator that the
// host hands to the capture core, and the listener for opened-sources changes.

using System.Collections.Generic;

//----------------------------------------------------------
// ICOMediatorManaged
//----------------------------------------------------------
// The core calls FinalizeCO() when it shuts down (CaptureCoreFinalizeCO); the host derives from this.
public abstract class ICOMediatorManaged
{
    public abstract void FinalizeCO();
}

//----------------------------------------------------------
// IOpenedSourcesMonitorListenerCS
//----------------------------------------------------------
// The host's listener, called by OpenedSourcesMonitorListenerManaged with the source keys.
public interface IOpenedSourcesMonitorListenerCS
{
    void OnStateChanged(List<string> sourceKeys);
}
