/*
 * Moves calls onto the UI thread. Each public method wraps its target in a delegate and queues it
 * with BeginInvoke at Normal priority, then returns before the target runs. OnItemLimitReachedImpl
 * later forwards the item to the native capture core that was stored at construction.
 */
using System;

internal partial class CaptureCoreAsyncer
{
    private unsafe CCaptureCore* m_pCaptureCore;

    //
    // Constructor and destructor
    //
    public unsafe CaptureCoreAsyncer(CCaptureCore* pCaptureCore)
    {
        m_pCaptureCore = pCaptureCore;
    }

    public void RemoveDownload(int itemId, uint delayMs)
    {
        RemoveDownloadDelegate dlg = null;
        dlg = RemoveDownloadImpl;
        BelsaTra.Utils.UIDispatcher.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, dlg, itemId, delayMs);
    }

    public void OnItemLimitReached(CaptureCore.CaptureCoreTormeraItem item)
    {
        OnItemLimitReachedDelegate dlg = null;
        dlg = OnItemLimitReachedImpl;
        BelsaTra.Utils.UIDispatcher.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, dlg, item);
    }

    protected unsafe void OnItemLimitReachedImpl(CaptureCore.CaptureCoreTormeraItem item)
    {
        // The pointer is tested when the queued call finally runs, not when it was queued; if it
        // is null by then, the item is dropped.
        if (m_pCaptureCore != null)
        {
            CCaptureCoreNativeMethods.Method_OnItemLimitReached(m_pCaptureCore, item);
        }
        
        // Ensure that this object life spans the call done
        GC.KeepAlive(this);
    }
}
