/*
 * Wraps a capture item held in coreItem with the per-item state used by the post-processing queue
 * and the UI: category, progress percent, duration, thumbnails, edit mode and one native
 * frame-rate calculator. Setting Category sets the capture-type flags on coreItem.
 * OnProgressSizeReport stores byte counts on coreItem and pushes status text, tooltip and progress
 * to the shared TormeraItem state when the percent grows or a time interval has passed. Thumbnail
 * frames are copied out of native buffers and handed to the UI dispatcher, while preview
 * thumbnails are decoded from JPEG files. Disposal frees the native calculator and deletes files
 * for non-persistent categories.
 */
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using TormeraComponents;
using TormeraItems;
using CaptureCore;
using ManagedConfig;
using MetaWebEx;
using BelsaTra.Utils;

namespace CaptureCore
{
    partial class CaptureCoreTormeraItem : CaptureCoreTormeraItemBase, IDisposable
    {
        /// <summary>
        /// Most members dereference this without a null check, so it must be assigned before Reset,
        /// the Category setter, progress reports or any thumbnail call.
        /// </summary>
        public CaptureCoreItem coreItem = null;
        /// <summary>
        /// Left null, this makes IsVideoCaptureAdvertisement return false.
        /// </summary>
        public MetaWebEx.Item mweItem = null;
        public string originalFilePath = "";
        public bool bSharedItemReleased = false;
        public bool isMp3Link = false;
        public bool isVideoLink = false;

        #region stateForPPQ / Category / isProtectedFile / pluginName / fileDuration / videoWindowHandle / videoHookingStreamRecorded / _thumbnailBitmap / _thumbnailProperties / lastRetryExtractThumbnailFromFile_Time / lastRetryExtractThumbnailFromFile_BytesDownloaded / isProtected / totalCompletedPercent / lastUpdateTime / alreadyTriedToExport / finalizeIt / isEditMode

        /// <summary>
        /// Puts the item back to streaming. It clears the export flag and duration, resets
        /// coreItem, sets the queue state to eStream and sets the processing state to PSW_NONE.
        /// </summary>
        public void Reset()
        {
            alreadyTriedToExport = false;
            this.FileDuration = 0;
            this.coreItem.Reset();
            SetDownloadingStatus(IPostProcessingQueue.CJob.eStates.eStream);
            base.TormeraItem.ProcessingState = TormeraItems.ProcessingStateType.PSW_NONE;
        }

        /// <summary>
        /// Starts at eStreamPrepare. GetDownloadingStatus returns it, and both advertisement
        /// highlight updates require it to be eStreamDownloaded.
        /// </summary>
        private IPostProcessingQueue.CJob.eStates stateForPPQ = IPostProcessingQueue.CJob.eStates.eStreamPrepare;
        private CaptureCoreCategory category = CaptureCoreCategory.Undetermined;
        private string pluginName = "";
        private long fileDuration = 0;
        /// <summary>
        /// Holds the highest percent seen so far, because OnProgressSizeReport only ever raises it.
        /// </summary>
        private int totalCompletedPercent = 0;	// percentage of the last update
        /// <summary>
        /// Throttles repeated reports when the percent does not grow. It is advanced only in that
        /// time-based branch, not when the percent rises.
        /// </summary>
        private DateTime lastUpdateTime = System.DateTime.Now;

        private bool isProtectedFile = false;
        private bool finalizeIt = false;

        //variables for video hooking
        unsafe private HWND__* videoWindowHandle = null;
        private bool videoHookingStreamRecorded = false;

        private bool alreadyTriedToExport = false;
        private bool isEditMode = false;

        private WriteableBitmap _thumbnailBitmap = null;

        ThumbnailProperties _thumbnailProperties = null;

        private double lastRetryExtractThumbnailFromFile_Time = 0.0;
        private uint lastRetryExtractThumbnailFromFile_BytesDownloaded = 0;

        public override ICaptureCoreItem CoreItem
        {
            get { return coreItem; }
        }

        public bool IsProcessingState_Cached()
        {
            return (ProcessingStateType.PS_CACHED == base.TormeraItem.ProcessingState);
        }

        public bool IsProcessingState_Caching()
        {
            return (ProcessingStateType.PS_CACHING == base.TormeraItem.ProcessingState);
        }

        public virtual long TotalCompleted
        {
            get { return coreItem.TotalCompleted; }
        }

        public long FileDuration
        {
            get { return fileDuration; }
            set { this.fileDuration = value; }
        }

        /// <summary>
        /// True for Soundcard, ScreenCapture and VideoHooking. IsNonPersistent checks the same
        /// three categories.
        /// </summary>
        public bool IsTotalCompletedInSeconds
        {
            get
            {
                return
                    (Category == CaptureCoreCategory.Soundcard) ||
                    (Category == CaptureCoreCategory.ScreenCapture) ||
                    (Category == CaptureCoreCategory.VideoHooking);
            }
        }

        /// <summary>
        /// A zero DownloadTotalSize counts as an unknown size, and OnProgressSizeReport then leaves
        /// Progress untouched.
        /// </summary>
        public bool HasTotalCompletedPercent()
        {
            return coreItem.DownloadTotalSize != 0;
        }

        public int TotalCompletedPercent
        {
            get { return totalCompletedPercent; }
            set { this.totalCompletedPercent = value; }
        }

        public string PluginName
        {
            get { return pluginName; }
            set { pluginName = value; }
        }

        public CaptureCoreCategory Category
        {
            get { return category; }
            // The four flags are set so that at most one is true. For example, Soundcard sets only
            // IsSoundcardCaptured, None sets only IsWebCaptured, and Undetermined clears all four.
            set
            {
                category = value;

                coreItem.IsSoundcardCaptured = (value == CaptureCoreCategory.Soundcard);
                coreItem.IsScreenCaptured = (value == CaptureCoreCategory.ScreenCapture);
                coreItem.IsVideoHookingCaptured = (value == CaptureCoreCategory.VideoHooking);
                coreItem.IsWebCaptured = (value == CaptureCoreCategory.None);
            }
        }

        public bool IsProtectedFile
        {
            get { return isProtectedFile; }
            set { isProtectedFile = value; }
        }

        public bool FinalizeIt
        {
            get { return finalizeIt; }
            set { finalizeIt = value; }
        }

        unsafe public HWND__* VideoWindowHandle
        {
            get { return videoWindowHandle; }
            set { videoWindowHandle = value; }
        }

        public bool VideoHookingStreamRecorded
        {
            get { return videoHookingStreamRecorded; }
            set { videoHookingStreamRecorded = value; }
        }

        /// <summary>
        /// Returns whether the report counts as a change. A change happens when the percent from
        /// Module1.CalculatePercent exceeds the stored one, or when the same or lower percent
        /// arrives after SecondsBetweenRepeatedProgressReports has elapsed. Example: with a stored
        /// value of 40, a report giving 41 updates the percent. A later report that again gives 41
        /// counts only once the interval since lastUpdateTime has passed.
        /// </summary>
        public bool OnProgressSizeReport(long downloadedBytes)
        {
            bool bWriteException_StatusChanged = false;

            coreItem.TotalCompleted = downloadedBytes;

            int percentCompleted = Module1.CalculatePercent(downloadedBytes, coreItem.DownloadTotalSize);
            // Equal or lower percents fall through to the time check. TimeSpan.Compare returning
            // -1 means the elapsed time is longer than the interval.
            if (percentCompleted > TotalCompletedPercent)
            {
                TotalCompletedPercent = percentCompleted;
                bWriteException_StatusChanged = true;
            }
            else 
                if (TimeSpan.Compare(SecondsBetweenRepeatedProgressReports, DateTime.Now - lastUpdateTime) == -1)
                {
                    lastUpdateTime = DateTime.Now;
                    bWriteException_StatusChanged = true;
                }

            // While the item is processing, the status, tooltip and progress are left alone, but
            // the return value still reports the change.
            if (bWriteException_StatusChanged && !base.TormeraItem.IsProcessing)
            {
                TormeraItems.ManagedTormeraItemState tormeraItem = base.TormeraItem;

                {
                    string stringToSet = TormeraComponents.TranslatableStrings.Instance.formatDownloadSizeMax3Digit(downloadedBytes);
                    tormeraItem.ProcessingStatus = stringToSet;
                }

                {
                    // The tooltip repeats the status text that was just formatted.
                    string stringToSet = tormeraItem.ProcessingStatus;
                    tormeraItem.StatusTooltip = stringToSet;
                }

                if (HasTotalCompletedPercent())
                {
                    int progressToSet = TotalCompletedPercent;
                    tormeraItem.Progress = progressToSet;
                }
            }

            // Keeps this instance reachable until the method ends, so it cannot be finalized
            // during the call.
            GC.KeepAlive(this);
            return bWriteException_StatusChanged;
        }

        public IPostProcessingQueue.CJob.eStates GetDownloadingStatus()
        {
            return stateForPPQ;
        }

        /// <summary>
        /// When this is true, ReleaseNativeResources deletes the item's files during disposal.
        /// </summary>
        public bool IsNonPersistent()
        {
            return (Category == CaptureCoreCategory.Soundcard
                || Category == CaptureCoreCategory.ScreenCapture
                || Category == CaptureCoreCategory.VideoHooking
                || this.coreItem.IsRadioRipVideo);
        }
        #endregion 

        #region Thumbnail Extraction / Thumbnail Handling
        /// <summary>
        /// The object is replaced rather than changed, so a thumbnail call already queued keeps the
        /// properties it captured.
        /// </summary>
        public void SetThumbnailProperties(UInt32 fourCC, int width, int height, int bitsPerPixel, bool isUpsideDown)
        {
            _thumbnailProperties = new ThumbnailProperties(fourCC, width, height, bitsPerPixel, isUpsideDown);
        }

        /// <summary>
        /// When synchronous is set, Dispatcher.Invoke blocks until SetThumbnailImpl has run on the
        /// UI thread. Otherwise BeginInvoke queues the call and returns at once.
        /// </summary>
        private void SetThumbnail(byte[] rawImage, ThumbnailProperties thumbnailProperties, bool synchronous, bool acceptBlackFrames)
        {
            SetThumbnailDelegate invokeDelegate = null;
            invokeDelegate = new SetThumbnailDelegate(SetThumbnailImpl);

            if (synchronous)
                BelsaTra.Utils.UIDispatcher.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, invokeDelegate, rawImage, thumbnailProperties, acceptBlackFrames);
            else
                BelsaTra.Utils.UIDispatcher.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, invokeDelegate, rawImage, thumbnailProperties, acceptBlackFrames);
        }

        /// <summary>
        /// Does nothing when no properties are set or they cannot be displayed. Otherwise it copies
        /// bufferSize bytes into an array of GetSize() bytes, so bufferSize must not exceed that
        /// size. A smaller buffer leaves the trailing bytes zero.
        /// </summary>
        unsafe public void SetThumbnail(byte* pBuffer, UInt32 bufferSize, bool synchronous, bool acceptBlackFrames)
        {
            ThumbnailProperties thumbnailProperties = null;
            byte[] rawImage = null;

            thumbnailProperties = this._thumbnailProperties; //this code is required because stream properties could already have changed when thumbnail data is processed on UI-main thread
            if (thumbnailProperties == null || !thumbnailProperties.CanBeDisplayed())
                return;

            rawImage = new byte[thumbnailProperties.GetSize()];
            IntPtr locked_ptr = new IntPtr(pBuffer);
            System.Runtime.InteropServices.Marshal.Copy(locked_ptr, rawImage, 0, (int)bufferSize);
            SetThumbnail(rawImage, thumbnailProperties, synchronous, acceptBlackFrames);
        }

        public bool HasThumbnail()
        {
            return (null != coreItem.PreviewThumbnail);
        }

        /// <summary>
        /// Returns true at once if a thumbnail is already loaded. Otherwise it returns the result
        /// of ExtractThumbnailFromFile(true, true).
        /// </summary>
        public bool ExtractThumbnailFromFileIfNotAlreadyLoaded()
        {
            if (null != coreItem.PreviewThumbnail)
                return true;

            return ExtractThumbnailFromFile(true, true);
        }

        /// <summary>
        /// Decodes the first JPEG frame and uses it for both the preview and the live preview, then
        /// records the path. Any exception is swallowed, so on failure the previous thumbnail and
        /// path stay in place.
        /// </summary>
        public void LoadPreviewThumbnail(string filePath)
        {
            JpegBitmapDecoder bitmapDecoder = null;
            FileStream stream = null;

            try
            {
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // OnLoad decodes the whole image now, so the frame stays usable after the finally
                // block closes the stream.
                bitmapDecoder = new JpegBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                coreItem.PreviewThumbnail = bitmapDecoder.Frames[0];
                coreItem.PreviewLiveThumbnail = coreItem.PreviewThumbnail;
                coreItem.PreviewThumbnailFilePath = filePath;
            }
            catch (InvalidOperationException ioe)
            {
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (stream != null) stream.Close();
            }
        }

        /// <summary>
        /// Same as the overload above, but it reads from the stored PreviewThumbnailFilePath and
        /// leaves that path unchanged.
        /// </summary>
        public void LoadPreviewThumbnail()
        {
            JpegBitmapDecoder bitmapDecoder = null;
            FileStream stream = null;

            try
            {
                stream = new FileStream(coreItem.PreviewThumbnailFilePath, FileMode.Open, FileAccess.Read);
                bitmapDecoder = new JpegBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                coreItem.PreviewThumbnail = bitmapDecoder.Frames[0];
                coreItem.PreviewLiveThumbnail = coreItem.PreviewThumbnail;
            }
            catch (InvalidOperationException ioe)
            {
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (stream != null) stream.Close();
            }
        }
        #endregion Thumbnail Extraction / Thumbnail Handling

        #region IsHighlightedSoundcardCaptureAdvertisement { get ; set; }
        /// <summary>
        /// The highlight is set only when the config option is on, the item has reached
        /// eStreamDownloaded and the recording qualifies as a soundcard advertisement.
        /// </summary>
        public void IsHighlightedSoundcardCaptureAdvertisement_Update()
        {
            coreItem.IsHighlightedSoundcardCaptureAdvertisement = ManagedConfig.MetaWebConfig.Instance.AvoidAutoRecordSoundcardCaptureAdvertisements
                && IPostProcessingQueue.CJob.eStates.eStreamDownloaded == stateForPPQ
                && IsSoundcardCaptureAdvertisement();
        }

        /// <summary>
        /// Soundcard captures and non-video web captures (category None) qualify when
        /// RecordedDuration is strictly below the configured maximum.
        /// </summary>
        public bool IsSoundcardCaptureAdvertisement()
        {
            return (Category == CaptureCoreCategory.Soundcard || (Category == CaptureCoreCategory.None && !coreItem.IsVideo)) && (coreItem.RecordedDuration < ManagedConfig.MetaWebConfig.Instance.SoundcardCaptureAdvertisementMaxDuration);
        }

        public void IsHighlightedVideoCaptureAdvertisement_Update()
        {
            coreItem.IsHighlightedVideoCaptureAdvertisement = ManagedConfig.MetaWebConfig.Instance.AvoidAutoRecordVideoCaptureAdvertisements
                && IPostProcessingQueue.CJob.eStates.eStreamDownloaded == stateForPPQ
                && IsVideoCaptureAdvertisement();
        }

        /// <summary>
        /// Video-hooking captures, video links, protected files and items without mweItem never
        /// qualify. Otherwise the bound is inclusive: with a maximum of 30, a FileDuration of 30
        /// still counts.
        /// </summary>
        public bool IsVideoCaptureAdvertisement()
        {
            if (!coreItem.IsVideo || coreItem.IsVideoHookingCaptured)
                return false;

            if ((null == mweItem) || mweItem.Attribs.IsVideoLink || this.IsProtectedFile)
                return false;

            return (this.FileDuration <= ManagedConfig.MetaWebConfig.Instance.VideoCaptureAdvertisementMaxDuration);
        }
        #endregion

        #region sourceName { get; set; }
	    public string SourceName
        {
            get { return sourceName; }
            set { sourceName = value; }
        }
	    #endregion

        #region SetVideoFrameSize()
        /// <summary>
        /// A zero width or height is ignored. For example, 640 by 360 gives "640x360".
        /// </summary>
        public void SetVideoFrameSize(int width, int height)
        {
            if (width == 0 || height == 0)
                return;

            CoreItem.VideoFrameSize = string.Format("{0}x{1}", width, height);
        }

        #endregion SetVideoFrameSize()

        #region ---Internal Stuff---

        /// <summary>
        /// Reuses the previous bitmap unless it is null or HasThumbnailBitmapProps reports a
        /// mismatch, and only then allocates a new one.
        /// </summary>
        private static WriteableBitmap GetThumbnailBitmap(WriteableBitmap lastThumbnailBitmap, ThumbnailProperties thumbnailProperties)
        {
            WriteableBitmap thumbnailBitmap = lastThumbnailBitmap;

            if (null == thumbnailBitmap || HasThumbnailBitmapProps(thumbnailBitmap, thumbnailProperties))
            {
                System.Windows.Media.PixelFormat pixelFormat = thumbnailProperties.GetPixelFormat();
                // The bitmap is created at 96 DPI with no palette, so its Width and Height in
                // device-independent units equal the pixel sizes compared below.
                thumbnailBitmap = new System.Windows.Media.Imaging.WriteableBitmap(thumbnailProperties.width, thumbnailProperties.height, 96, 96, pixelFormat, null);
            }

            return thumbnailBitmap;
        }

        /// <summary>
        /// Returns false only when width, height, pixel format and back-buffer stride all match the
        /// properties. Any difference returns true.
        /// </summary>
        private static bool HasThumbnailBitmapProps(WriteableBitmap lastThumbnailBitmap, ThumbnailProperties thumbnailProperties)
        {
            //check difference between lastThumbnailBitmap and thumbnailProperties
            if (lastThumbnailBitmap.Width == thumbnailProperties.width &&
                lastThumbnailBitmap.Height == thumbnailProperties.height)
            {
                if (lastThumbnailBitmap.Format == thumbnailProperties.GetPixelFormat())
                {
                    const int cbitmapStrideAlignment = 4;
                    int stride = thumbnailProperties.width * (thumbnailProperties.bitsPerPixel / 8);
                    // Rounds the stride up to a multiple of 4 bytes. Example: a width of 101 at 24
                    // bits per pixel gives 303, which rounds to 304.
                    stride = (stride + (cbitmapStrideAlignment - 1)) & ~(cbitmapStrideAlignment - 1);

                    if (lastThumbnailBitmap.BackBufferStride == stride)
                        return false;
                }
            }
            return true;
        }
        #endregion ---Internal Stuff---


        public bool alreadyTriedLiveExport()
        {
            return alreadyTriedToExport;
        }

        public bool IsEditMode()
        {
            return isEditMode;
        }

        /// <summary>
        /// Keeps the local flag and coreItem.IsEditMode the same.
        /// </summary>
        public void setToEditMode(bool editMode)
        {
            isEditMode = editMode;
            coreItem.IsEditMode = editMode;
        }


        #region ScreenCapture
        string sourceName = "";
        #endregion ScreenCapture

        #region LiveCut

        /// <summary>
        /// Native calculator owned by this item. ReleaseNativeResources destructs it, frees it and
        /// clears the pointer.
        /// </summary>
        unsafe CLastNSecAverageCapturedFrameRateCalculator* m_pAvgCapturedFrameRateCalculator = null;
        #endregion LiveCut

        private void OnDispose()
        {
            ReleaseNativeResources();
        }

        /// <summary>
        /// Deletes the files of non-persistent items, then releases the calculator. The pointer is
        /// nulled, so a repeated call skips the release.
        /// </summary>
        unsafe private void ReleaseNativeResources()
        {
            if (IsNonPersistent())
            {
                DeleteFiles(false);
            }
            if (m_pAvgCapturedFrameRateCalculator != null)
            {
                CLastNSecAverageCapturedFrameRateCalculator* calculator = m_pAvgCapturedFrameRateCalculator;
                // The deque destructor must run before the block is freed, because the object
                // cannot be destructed once its memory is gone.
                Module1.DequeDestruct((std.il*)calculator);
                Module1.delete((void*)calculator, 40u);
                m_pAvgCapturedFrameRateCalculator = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Both explicit disposal (through OnDispose) and the non-disposing path end in
        /// ReleaseNativeResources.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
                try
                {
                    ReleaseNativeResources();
                }
                finally
                {
                }
        }
 
        /// <summary>
        /// After releasing, finalization is suppressed, so the non-disposing path does not run
        /// again for this instance.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
