using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace CaptureCore
{
    partial class CaptureCoreTormeraItem
    {
        //----------------------------------------------------------
        // SecondsBetweenRepeatedProgressReports: a report with no new percent still shows after this long
        //----------------------------------------------------------
        private static readonly TimeSpan SecondsBetweenRepeatedProgressReports = TimeSpan.FromSeconds(5);

        public CaptureCoreTormeraItem()
        {
            coreItem = new CaptureCoreItem();
        }

        //----------------------------------------------------------
        // SetDownloadingStatus: the highlights of advertisements follow the state
        //----------------------------------------------------------
        public void SetDownloadingStatus(IPostProcessingQueue.CJob.eStates state)
        {
            stateForPPQ = state;
            IsHighlightedSoundcardCaptureAdvertisement_Update();
            IsHighlightedVideoCaptureAdvertisement_Update();
        }

        //----------------------------------------------------------
        // OnProgressTimeReport: a recording reports its duration in seconds
        //----------------------------------------------------------
        public void OnProgressTimeReport(int elapsedSeconds)
        {
            coreItem.RecordedDuration = elapsedSeconds;
            coreItem.TotalCompleted = elapsedSeconds;

            if (!base.TormeraItem.IsProcessing)
            {
                base.TormeraItem.ProcessingStatus = TimeSpan.FromSeconds(elapsedSeconds).ToString();
                base.TormeraItem.StatusTooltip = base.TormeraItem.ProcessingStatus;
            }
        }

        //----------------------------------------------------------
        // ExportDownloadedFile: a finished download is exported once; it succeeds when its file is there
        //----------------------------------------------------------
        public bool ExportDownloadedFile()
        {
            if (alreadyTriedToExport)
                return false;

            alreadyTriedToExport = true;
            return !string.IsNullOrEmpty(originalFilePath) && File.Exists(originalFilePath);
        }

        //----------------------------------------------------------
        // DeleteFiles: the item's file, and its thumbnail file too when asked
        //----------------------------------------------------------
        private void DeleteFiles(bool includingThumbnail)
        {
            if (!string.IsNullOrEmpty(originalFilePath) && File.Exists(originalFilePath))
                File.Delete(originalFilePath);

            if (includingThumbnail && !string.IsNullOrEmpty(coreItem.PreviewThumbnailFilePath) && File.Exists(coreItem.PreviewThumbnailFilePath))
                File.Delete(coreItem.PreviewThumbnailFilePath);
        }

        //----------------------------------------------------------
        // SetThumbnailImpl: draws a raw frame into the live thumbnail (on the UI thread)
        //----------------------------------------------------------
        private void SetThumbnailImpl(byte[] rawImage, ThumbnailProperties thumbnailProperties, bool acceptBlackFrames)
        {
            if (!acceptBlackFrames && Module1.IsThumbnailDark(rawImage, thumbnailProperties))
                return;

            _thumbnailBitmap = GetThumbnailBitmap(_thumbnailBitmap, thumbnailProperties);

            int stride = thumbnailProperties.GetStride();
            byte[] pixels = rawImage;
            if (thumbnailProperties.isUpsideDown)
            {
                pixels = new byte[rawImage.Length];
                for (int row = 0; row < thumbnailProperties.height; row++)
                    Buffer.BlockCopy(rawImage, row * stride, pixels, (thumbnailProperties.height - 1 - row) * stride, stride);
            }

            _thumbnailBitmap.WritePixels(new Int32Rect(0, 0, thumbnailProperties.width, thumbnailProperties.height), pixels, stride, 0);
            coreItem.PreviewLiveThumbnail = _thumbnailBitmap;
        }

        //----------------------------------------------------------
        // ExtractThumbnailFromFile: loads the JPEG beside the item's file; tries again only when the recorded time
        // (retryOnNewTime) or the downloaded bytes (retryOnNewBytes) moved on since the last try
        //----------------------------------------------------------
        private bool ExtractThumbnailFromFile(bool retryOnNewTime, bool retryOnNewBytes)
        {
            bool timeMovedOn = retryOnNewTime && coreItem.RecordedDuration != lastRetryExtractThumbnailFromFile_Time;
            bool bytesMovedOn = retryOnNewBytes && (uint)coreItem.TotalCompleted != lastRetryExtractThumbnailFromFile_BytesDownloaded;
            if (!timeMovedOn && !bytesMovedOn)
                return false;

            lastRetryExtractThumbnailFromFile_Time = coreItem.RecordedDuration;
            lastRetryExtractThumbnailFromFile_BytesDownloaded = (uint)coreItem.TotalCompleted;

            if (string.IsNullOrEmpty(originalFilePath))
                return false;

            string thumbnailFilePath = Path.ChangeExtension(originalFilePath, ".jpg");
            if (!File.Exists(thumbnailFilePath))
                return false;

            LoadPreviewThumbnail(thumbnailFilePath);
            return null != coreItem.PreviewThumbnail;
        }
    }
}
