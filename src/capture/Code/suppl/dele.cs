/*
 * Declares three delegate types: one that sets a thumbnail, one for an item limit, one that
 * removes a download after a delay.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using MetaWebEx;
using MetaTubeEx;

namespace CaptureCore
{
    /// <summary>
    /// I1 marshals the bool as a single byte.
    /// </summary>
    internal delegate void SetThumbnailDelegate(Byte[] rawImage, ThumbnailProperties thumbnailProperties, [MarshalAs(UnmanagedType.I1)] bool acceptBlackFrames);
}

/// OnItemLimitReachedDelegate
internal delegate void OnItemLimitReachedDelegate(CaptureCore.CaptureCoreTormeraItem item);

/// RemoveDownloadDelegate
internal delegate void RemoveDownloadDelegate(int itemId, uint delayMs);
