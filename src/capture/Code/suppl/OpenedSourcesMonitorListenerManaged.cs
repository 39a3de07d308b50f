/*
 * Forwards state-change notifications from IOpenedSourcesMonitorListener to an
 * IOpenedSourcesMonitorListenerCS given at construction, passing the list of source keys through.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

using MetaWebEx;
using MetaTubeEx;
using ManagedInterfaces;

class OpenedSourcesMonitorListenerManaged : IOpenedSourcesMonitorListener
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // OpenedSourcesMonitorListenerManaged 
    //----------------------------------------------------------
    public OpenedSourcesMonitorListenerManaged(IOpenedSourcesMonitorListenerCS listener)
    {
        // Null is accepted and makes every notification a no-op.
        _listener = listener;
    }
    #endregion

    //==========================================================
    // Inherited methods
    //==========================================================
    #region IOpenedSourcesMonitorListener Members
    //----------------------------------------------------------
    // OnStateChanged
    //----------------------------------------------------------
    public override void OnStateChanged(List<string> SourceKeys)
    {
        // The key list is handed on as the same object; with no inner listener the notification is
        // dropped.
        if (_listener != null) _listener.OnStateChanged(SourceKeys);
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private IOpenedSourcesMonitorListenerCS _listener;
    #endregion
};
