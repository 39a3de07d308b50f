using System;
using System.Collections.Generic;

namespace CaptureCore
{
    /// <summary>
    /// FeatureStates: the states of the capture features that the host shows
    /// </summary>
    public class FeatureStates
    {
        public Capture.FeatureState ScreenCaptureFeatureState = Capture.FeatureState.Disabled;
        public Capture.FeatureState RecordSoundcardFeatureState = Capture.FeatureState.Disabled;
    }

    /// <summary>
    /// StreamState: what the capture core knows of one stream of the stream notifier
    /// </summary>
    public enum StreamState
    {
        Created,
        Started,
        Finished,
        Stopped,
        Failed,
        Destroyed
    }

    /// <summary>
    /// CaptureCoreManaged: the items the capture core records or downloads, their streams and the streaming processes
    /// </summary>
    internal class CaptureCoreManaged
    {
        //==========================================================
        // Public variables
        //==========================================================
        #region Public variables
        public FeatureStates featureStates = new FeatureStates();
        #endregion

        //==========================================================
        // Items
        //==========================================================
        #region Items
        //----------------------------------------------------------
        // OnNewItem
        //----------------------------------------------------------
        public void OnNewItem(CaptureCoreTormeraItem item)
        {
            lock (_items)
            {
                _items[item.coreItem.MetaWebId] = item;
            }
        }

        //----------------------------------------------------------
        // OnNewDetectedItem
        //----------------------------------------------------------
        public void OnNewDetectedItem(CaptureCoreTormeraItem item)
        {
            OnNewItem(item);
        }

        //----------------------------------------------------------
        // GetItem
        //----------------------------------------------------------
        public CaptureCoreTormeraItem GetItem(int id)
        {
            CaptureCoreTormeraItem item = null;
            lock (_items)
            {
                _items.TryGetValue(id, out item);
            }
            return item;
        }

        //----------------------------------------------------------
        // RemoveItem
        //----------------------------------------------------------
        public void RemoveItem(int id)
        {
            lock (_items)
            {
                _items.Remove(id);
            }
        }

        //----------------------------------------------------------
        // HasActiveRecording: an item of that kind is streaming
        //----------------------------------------------------------
        public bool HasActiveRecording(bool isVideo)
        {
            lock (_items)
            {
                foreach (CaptureCoreTormeraItem item in _items.Values)
                {
                    if (item.coreItem.IsVideo == isVideo && item.GetDownloadingStatus() == IPostProcessingQueue.CJob.eStates.eStream)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        //==========================================================
        // Streams: a stream's id is the id of its item
        //==========================================================
        #region Streams
        public void OnStreamCreated(int id)
        {
            SetStreamState(id, StreamState.Created, IPostProcessingQueue.CJob.eStates.eStreamPrepare);
        }

        public void OnStreamStarted(int id)
        {
            SetStreamState(id, StreamState.Started, IPostProcessingQueue.CJob.eStates.eStream);
        }

        public void OnStreamFinished(int id)
        {
            SetStreamState(id, StreamState.Finished, IPostProcessingQueue.CJob.eStates.eStreamDownloaded);
            CaptureCoreTormeraItem item = GetItem(id);
            if (item != null)
            {
                item.VideoHookingStreamRecorded = true;
            }
        }

        public void OnStreamStopped(int id, bool failed)
        {
            if (failed)
            {
                SetStreamState(id, StreamState.Failed, IPostProcessingQueue.CJob.eStates.eError);
            }
            else
            {
                SetStreamState(id, StreamState.Stopped, IPostProcessingQueue.CJob.eStates.eStopped);
            }
        }

        public void OnStreamDestroyed(int id)
        {
            lock (_streams)
            {
                _streams[id] = StreamState.Destroyed;
            }
        }

        public void OnStreamRemoved(int id)
        {
            lock (_streams)
            {
                _streams.Remove(id);
            }
        }

        public unsafe void OnStreamVideoWindowAttached(int id, IntPtr videoHWnd)
        {
            CaptureCoreTormeraItem item = GetItem(id);
            if (item != null)
            {
                item.VideoWindowHandle = (HWND__*)videoHWnd;
            }
        }

        public void OnStreamVisibilityChanged(int id)
        {
            // the items keep nothing of their video window's visibility
        }

        //----------------------------------------------------------
        // GetStreamState: null for a stream it does not know
        //----------------------------------------------------------
        public StreamState? GetStreamState(int id)
        {
            lock (_streams)
            {
                StreamState state;
                return _streams.TryGetValue(id, out state) ? state : (StreamState?)null;
            }
        }
        #endregion

        //==========================================================
        // Streaming processes
        //==========================================================
        #region Streaming processes
        public void OnStreamingProcessCreated(StreamingProcessInfo processInfo)
        {
            lock (_streamingProcesses)
            {
                _streamingProcesses[processInfo.ProcessId] = processInfo;
            }
        }

        public void OnStreamingProcessDestroyed(StreamingProcessInfo processInfo)
        {
            lock (_streamingProcesses)
            {
                _streamingProcesses.Remove(processInfo.ProcessId);
            }
        }

        //----------------------------------------------------------
        // GetStreamingProcess: null for a process that is not streaming
        //----------------------------------------------------------
        public StreamingProcessInfo GetStreamingProcess(int processId)
        {
            lock (_streamingProcesses)
            {
                StreamingProcessInfo processInfo = null;
                _streamingProcesses.TryGetValue(processId, out processInfo);
                return processInfo;
            }
        }
        #endregion

        //==========================================================
        // Private methods
        //==========================================================
        #region Private methods
        private void SetStreamState(int id, StreamState state, IPostProcessingQueue.CJob.eStates itemState)
        {
            lock (_streams)
            {
                _streams[id] = state;
            }
            CaptureCoreTormeraItem item = GetItem(id);
            if (item != null)
            {
                item.SetDownloadingStatus(itemState);
            }
        }
        #endregion

        //==========================================================
        // Private variables
        //==========================================================
        #region Private variables
        private readonly Dictionary<int, CaptureCoreTormeraItem> _items = new Dictionary<int, CaptureCoreTormeraItem>();
        private readonly Dictionary<int, StreamState> _streams = new Dictionary<int, StreamState>();
        private readonly Dictionary<int, StreamingProcessInfo> _streamingProcesses = new Dictionary<int, StreamingProcessInfo>();
        #endregion
    }

    /// <summary>
    /// IOperationCanceller: the capture core's side of a long operation that may be cancelled
    /// </summary>
    public interface IOperationCanceller
    {
        bool ShouldCancel();
    }

    /// <summary>
    /// AdaptiveStreamingJoinerManaged: the capture core's joiner of adaptive-streaming fragments, handed to the host
    /// </summary>
    internal class AdaptiveStreamingJoinerManaged : ManagedInterfaces.IAdaptiveStreamingJoiner
    {
    }
}
