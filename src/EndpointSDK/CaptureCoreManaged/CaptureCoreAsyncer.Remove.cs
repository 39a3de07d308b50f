using System;
using System.Threading;

internal partial class CaptureCoreAsyncer
{
    //----------------------------------------------------------
    // RemoveDownloadImpl: after delayMs the download item with that id leaves the capture core's items
    //----------------------------------------------------------
    protected unsafe void RemoveDownloadImpl(int itemId, uint delayMs)
    {
        if (m_pCaptureCore != null)
        {
            Thread.Sleep((int)delayMs);
            Module1.GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)m_pCaptureCore + 400)).RemoveItem(itemId);
        }

        GC.KeepAlive(this);
    }
}
