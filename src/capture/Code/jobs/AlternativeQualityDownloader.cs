/*
 * Keeps one AlternativeQualityDownload per item id and routes start, stop, abort and lookup calls
 * to it. Every map access locks the dictionary itself, so calls from several threads see a
 * consistent map. Start always builds a new download with the current listener and the shared
 * native downloader pointer, then starts it; the other calls act only if an entry exists. Dispose
 * drops the map, after which any call that locks it throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;

using MetaWebEx;
using MetaTubeEx;
using System.Runtime.ExceptionServices;

public class AlternativeQualityDownloader : IDisposable
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // AlternativeQualityDownloader
    //----------------------------------------------------------
    public unsafe AlternativeQualityDownloader(ISCDownloader* pScDownloader)
    {
        // Stored as given and handed to every download built later; this class never frees it.
        m_pScDownloader = pScDownloader;
        // The map must exist before any Start, since AddDownload locks on it.
        _downloadMap = new Dictionary<int, AlternativeQualityDownload>();
    }

    ~AlternativeQualityDownloader()
    {
        Dispose(false);
    }
    #endregion

    //==========================================================
    // Public methods
    //==========================================================
    #region Public methods
    //----------------------------------------------------------
    // SetListener
    //----------------------------------------------------------
    public void SetListener(IDownloaderListener listener)
    {
        // Read only when a download is built, so a new listener affects later Starts, not
        // downloads already running.
        _listener = listener;
    }

    //----------------------------------------------------------
    // Start
    //----------------------------------------------------------
    public bool Start(int itemId, IDownloader.StartParams param)
    {
        AlternativeQualityDownload downloader = null;

        downloader = AddDownload(itemId, param);
        // Passes on whatever the new download's Start returns.
        bool option = downloader.Start();

        return option;
    }

    //----------------------------------------------------------
    // Stop
    //----------------------------------------------------------
    public void Stop(int itemId)
    {
        AlternativeQualityDownload downloader = null;

        downloader = GetDownload(itemId);
        // An unknown item id is ignored without error; Abort behaves the same way.
        if (downloader != null) downloader.Stop();
    }

    //----------------------------------------------------------
    // Abort
    //----------------------------------------------------------
    public void Abort(int itemId)
    {
        AlternativeQualityDownload downloader = null;

        downloader = GetDownload(itemId);
        if (downloader != null) downloader.Abort();
    }

    //----------------------------------------------------------
    // Has
    //----------------------------------------------------------
    public bool Has(int itemId)
    {
        AlternativeQualityDownload downloader = null;

        downloader = GetDownload(itemId);
        // True whenever the map holds an entry for the id; this class never removes entries, so
        // finished downloads still count.
        bool option = (downloader != null) ? true : false;

        return option;
    }
    #endregion

    //==========================================================
    // Protected methods
    //==========================================================
    #region Protected methods
    //----------------------------------------------------------
    // AddDownload
    //----------------------------------------------------------
    protected unsafe AlternativeQualityDownload AddDownload(int itemId, IDownloader.StartParams param)
    {
        AlternativeQualityDownload downloader = null;

        downloader = null;

        // The dictionary doubles as the lock object, so locking fails once SafeDispose has set it
        // to null.
        lock (_downloadMap)
        {
            // a start again gets a download of its own, with the parameters it is given
            downloader = new AlternativeQualityDownload(m_pScDownloader, itemId, param, _listener);
            // The indexer overwrites any earlier entry for the id, so the map keeps only the
            // latest download for an item.
            _downloadMap[itemId] = downloader;
        }

        return downloader;
    }

    //----------------------------------------------------------
    // GetDownload
    //----------------------------------------------------------
    protected AlternativeQualityDownload GetDownload(int itemId)
    {
        AlternativeQualityDownload downloader = null;

        downloader = null;

        lock (_downloadMap)
        {
            // TryGetValue leaves downloader null when the id is absent, which callers read as not
            // found.
            _downloadMap.TryGetValue(itemId, out downloader);
        }

        return downloader;
    }
    #endregion

    //==========================================================
    // Inherited methods
    //==========================================================
    #region IDisposable Members
    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
        // The disposing flag is not used, so finalizer and Dispose do the same work.
        SafeDispose();
    }

    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    //==========================================================
    // Private methods
    //==========================================================
    #region Private methods
    //----------------------------------------------------------
    // SafeDispose
    //----------------------------------------------------------
    private void SafeDispose()
    {
        // Only the map reference is dropped; this method neither stops nor disposes the downloads
        // it held.
        _downloadMap = null;
    }
    #endregion

    //==========================================================
    // Private fields
    //==========================================================
    #region Private variables
    private unsafe ISCDownloader* m_pScDownloader;
    private IDownloaderListener _listener;
    /// <summary>
    /// Keyed by the item id passed to Start, one download per id.
    /// </summary>
    private Dictionary<int/*itemId*/, AlternativeQualityDownload/*downloader*/> _downloadMap;
    #endregion
};
