using System;
using System.Collections.Generic;

/// <summary>
/// DownloadingItemInfo: what the capture core keeps of a download that the engine starts, under its own key
/// </summary>
public class DownloadingItemInfo
{
    //----------------------------------------------------------
    // DownloadingItemInfo: an empty key makes a new one
    //----------------------------------------------------------
    public DownloadingItemInfo(string tormeraItemInfoKey)
    {
        TormeraItemInfoKey = string.IsNullOrEmpty(tormeraItemInfoKey) ? Guid.NewGuid().ToString("N") : tormeraItemInfoKey;
    }

    public string TormeraItemInfoKey { get; private set; }
    public string DownloadUrl { get; set; }
    public string SourceKey { get; set; }
    public string PluginName { get; set; }
    public string ClipUID { get; set; }
    public bool IsVideo { get; set; }
    public bool ToBeSkipped { get; set; }
}

/// <summary>
/// DownloadingItemsInfoResolver: keeps the downloading items' info and gives it back to the items made of them
/// </summary>
public class DownloadingItemsInfoResolver
{
    //----------------------------------------------------------
    // SaveDownloadingItemInfo
    //----------------------------------------------------------
    public void SaveDownloadingItemInfo(DownloadingItemInfo info)
    {
        lock (_infos)
        {
            _infos[info.TormeraItemInfoKey] = info;
        }
    }

    //----------------------------------------------------------
    // RestoreDownloadingItemInfo: the info saved under the key of the item's link params goes back into the item
    //----------------------------------------------------------
    public void RestoreDownloadingItemInfo(CaptureCore.ICaptureCoreItem item)
    {
        DownloadingItemInfo info;
        lock (_infos)
        {
            if (!string.IsNullOrEmpty(item.TormeraItemInfoKey) && _infos.TryGetValue(item.TormeraItemInfoKey, out info))
            {
                item.ToBeSkipped = info.ToBeSkipped;
            }
        }
    }

    private readonly Dictionary<string, DownloadingItemInfo> _infos = new Dictionary<string, DownloadingItemInfo>();
}
