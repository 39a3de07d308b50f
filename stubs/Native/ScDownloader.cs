// Stand-in for the maker's native downloader (ISCDownloader): it really copies the bytes of a file:// or
// http://127.0.0.1 URL into a file, on a thread of its own, and reports to the CDownloaderNative it is given:
// started, URL resolved once the source is open (the URL itself, its extension, and as JSON the text of
// "<source>.json" beside a local source, if any), progress, finished. Stop ends a download, which then finishes
// as failed; a source that does not open finishes as failed without being resolved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    static readonly Dictionary<uint, ManualResetEvent> runningDownloads = new Dictionary<uint, ManualResetEvent>();

    // ISCDownloader::StartDownload
    internal static unsafe bool SCDownloaderStartDownload(ISCDownloader* downloader, uint downloadId, string url, string filePath, CaptureCore.CDownloaderNative* callback)
    {
        ManualResetEvent stopped = new ManualResetEvent(false);
        lock (runningDownloads)
        {
            if (runningDownloads.ContainsKey(downloadId))
            {
                return false;
            }
            runningDownloads[downloadId] = stopped;
        }
        IntPtr callbackPointer = (IntPtr)callback;
        new Thread(() => CopyDownload(downloadId, url, filePath, (CaptureCore.CDownloaderNative*)callbackPointer, stopped)) { IsBackground = true }.Start();
        return true;
    }

    // ISCDownloader::StopDownload
    internal static unsafe void SCDownloaderStopDownload(ISCDownloader* downloader, uint downloadId)
    {
        lock (runningDownloads)
        {
            ManualResetEvent stopped;
            if (runningDownloads.TryGetValue(downloadId, out stopped))
            {
                stopped.Set();
            }
        }
    }

    static unsafe void CopyDownload(uint downloadId, string url, string filePath, CaptureCore.CDownloaderNative* callback, ManualResetEvent stopped)
    {
        MetaWebEx.OperationResult result = MetaWebEx.OperationResult.FAILED;
        DownloaderNativeOnStarted(callback, downloadId);
        try
        {
            Uri uri = new Uri(url);
            if (!uri.IsFile && !(uri.Scheme == "http" && uri.Host == "127.0.0.1"))
            {
                throw new NotSupportedException("the downloader copies file:// and http://127.0.0.1 URLs only: " + url);
            }
            Stream source = uri.IsFile ? File.OpenRead(uri.LocalPath) : WebRequest.Create(uri).GetResponse().GetResponseStream();
            string json = uri.IsFile && File.Exists(uri.LocalPath + ".json") ? File.ReadAllText(uri.LocalPath + ".json") : "";
            ReportUrlResolved(callback, downloadId, url, Path.GetExtension(uri.AbsolutePath).TrimStart('.'), json, false);

            using (source)
            using (Stream target = File.Create(filePath))
            {
                byte[] buffer = new byte[65536];
                long total = 0;
                int read;
                while (!stopped.WaitOne(0) && (read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    target.Write(buffer, 0, read);
                    total += read;
                    DownloaderNativeOnProgress(callback, downloadId, total);
                }
                if (!stopped.WaitOne(0))
                {
                    result = MetaWebEx.OperationResult.SUCCEEDED;
                }
            }
        }
        catch (Exception)
        {
        }
        lock (runningDownloads)
        {
            runningDownloads.Remove(downloadId);
        }
        DownloaderNativeOnFinished(callback, downloadId, result);
    }

    static unsafe void ReportUrlResolved(CaptureCore.CDownloaderNative* callback, uint downloadId, string url, string fileExt, string json, bool failed)
    {
        CaptureCore.ISCDownloaderCallback.ResolvedResult resolved = new CaptureCore.ISCDownloaderCallback.ResolvedResult();
        fixed (char* urlText = url, fileExtText = fileExt, jsonText = json)
        {
            ATL.SetString(&resolved.ResolvedUrl, urlText);
            ATL.SetString(&resolved.FileExt, fileExtText);
            ATL.SetString(&resolved.Json, jsonText);
        }
        DownloaderNativeOnUrlResolved(callback, downloadId, &resolved, failed);
        CStringDestruct(&resolved.ResolvedUrl);
        CStringDestruct(&resolved.FileExt);
        CStringDestruct(&resolved.Json);
    }
}
