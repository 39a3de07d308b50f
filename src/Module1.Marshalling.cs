/*
 * Bridges native capture-engine structures and managed objects in a 32-bit layout, where every
 * pointer and handle is read or written as a 4-byte int at a fixed word offset. Status, sync and
 * resolving records flow from native memory into MetaWebEx objects and then into ManagedInterfaces
 * copies. Frame, wave-format and hook descriptors flow the other way into native structs.
 * Narrow-string conversion uses a pointer word followed by an inline 128-byte buffer, moves to the
 * heap only for longer results, and throws converted Win32 errors on failure. Managed capture
 * items, tag collections and strings are reached through GCHandle values kept in one int slot,
 * which must be allocated before it is set or read and freed last.
 */
using IntPtr = nint;
using CIdList = CaptureCore.CIdList;
using ISCDownloaderCallback = CaptureCore.ISCDownloaderCallback;
using CCaptureCoreStreamNotifier = CaptureCore.CCaptureCoreStreamNotifier;
using StreamCallbackPtr = CaptureCoreManaged_Handle;
using System;
using System.Runtime.InteropServices;
using TormeraComponents;

internal partial class Module1
{
    /// <summary>
    /// Treats the record as two 4-byte words and passes the second word to ReleaseOwnedPointer only
    /// when it is nonzero, so deleting a record that MoveAssign has emptied does nothing.
    /// </summary>
    internal unsafe static void DeleteOwnedUnknown(tagBSTR* p)
    {
        if (*(int*)((byte*)p + (IntPtr)1 * 4) != 0)
        {
            ReleaseOwnedPointer(*(int*)((byte*)p + (IntPtr)1 * 4));
        }
    }

    /// <summary>
    /// Copies both words of right into p and then zeroes right, so ownership of the second word
    /// moves to p and a later DeleteOwnedUnknown on right releases nothing. Returns p so calls can
    /// be chained.
    /// </summary>
    internal unsafe static tagBSTR* MoveAssign(tagBSTR* p, tagBSTR* right)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + (IntPtr)1 * 4) = 0;
        *(int*)p = *(int*)right;
        *(int*)((byte*)p + (IntPtr)1 * 4) = *(int*)((byte*)right + (IntPtr)1 * 4);
        *(int*)right = 0;
        *(int*)((byte*)right + (IntPtr)1 * 4) = 0;
        return (tagBSTR*)p;
    }

    /// <summary>
    /// Same two-word release rule as the tagBSTR overload: the second word goes to
    /// ReleaseOwnedPointer only if it is nonzero.
    /// </summary>
    internal unsafe static void DeleteOwnedUnknown(tag_wireBRECORD* p)
    {
        if (*(int*)((byte*)p + (IntPtr)1 * 4) != 0)
        {
            ReleaseOwnedPointer(*(int*)((byte*)p + (IntPtr)1 * 4));
        }
    }

    /// <summary>
    /// Same move as the tagBSTR overload: p takes right's two words, and right is left as two
    /// zeros.
    /// </summary>
    internal unsafe static tag_wireBRECORD* MoveAssign(tag_wireBRECORD* p, tag_wireBRECORD* right)
    {
        *(int*)p = 0;
        *(int*)((byte*)p + (IntPtr)1 * 4) = 0;
        *(int*)p = *(int*)right;
        *(int*)((byte*)p + (IntPtr)1 * 4) = *(int*)((byte*)right + (IntPtr)1 * 4);
        *(int*)right = 0;
        *(int*)((byte*)right + (IntPtr)1 * 4) = 0;
        return (tag_wireBRECORD*)p;
    }

    /// <summary>
    /// Exchanges only the first two 4-byte words of the two arrays; any later words of each stay
    /// where they are.
    /// </summary>
    internal unsafe static void SwapVariantArrays(CArray_tagVARIANT_0x01_8* p, CArray_tagVARIANT_0x01_8* r)
    {
        int first = *(int*)p;
        *(int*)p = *(int*)r;
        *(int*)r = first;
        // The second word is held as uint while the first uses int; both are plain 4-byte copies,
        // so the choice of sign does not change the bits moved.
        uint tmp = *(uint*)((byte*)p + (IntPtr)1 * 4);
        *(int*)((byte*)p + (IntPtr)1 * 4) = *(int*)((byte*)r + (IntPtr)1 * 4);
        *(uint*)((byte*)r + (IntPtr)1 * 4) = tmp;
    }

    internal unsafe static tagVARIANT* AllocateVariants(tagVARIANT* p, uint _Count)
    {
        // 268435455 is the largest count whose byte size still fits in 32 bits: 268435455 * 16 =
        // 4294967280, and one more element would wrap past 4294967295. Larger counts throw a
        // length error instead of allocating a wrapped size.
        if (_Count > 268435455U)
        {
            Algo.AfxThrowLengthError();
        };
        uint totalSize = _Count * 16U;
        // Sizes of 4096 bytes or more go to AtlCRTAllocW and smaller nonzero sizes to AtlCRTAlloc.
        // A zero count yields a null pointer and allocates nothing. For example, 300 variants is
        // 4800 bytes and takes the first branch; 10 variants is 160 bytes and takes the second.
        void* result2 = ((totalSize >= 4096U)? ATL.AtlCRTAllocW(totalSize) : ((totalSize != 0)? ATL.AtlCRTAlloc(totalSize) : ((void*)0)));
        tagVARIANT* result = (tagVARIANT*)result2;
        return result;
    }

    /// <summary>
    /// Same count limit and size-based allocation rule as AllocateVariants, reached through the
    /// array type instead of the element pointer.
    /// </summary>
    internal unsafe static tagVARIANT* VariantArrayAllocate(CArray_tagVARIANT_0x01_8* p, uint _Count)
    {
        if (_Count > 268435455U)
        {
            Algo.AfxThrowLengthError();
        };
        uint totalSize = _Count * 16U;
        void* result2 = ((totalSize >= 4096U)? ATL.AtlCRTAllocW(totalSize) : ((totalSize != 0)? ATL.AtlCRTAlloc(totalSize) : ((void*)0)));
        tagVARIANT* result = (tagVARIANT*)result2;
        return result;
    }

    /// <summary>
    /// Returns the address 4 bytes past the start of the list, the slot after its first word,
    /// without reading any memory.
    /// </summary>
    internal unsafe static void* ListDataPointer(CList_Ptr_BOOL_0x01_8* p)
    {
        void* result = (void*)((byte*)p + (IntPtr)1 * 4);
        return result;
    }

    /// <summary>
    /// Reports true for every argument, including null, because the tag is never dereferenced.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsForwardIterator(ForwardIteratorTag* _Arg)
    {
        bool result = true;
        return result;
    }

    /// <summary>
    /// Hands the lock object to Algo.PutOnFreeList; nothing is read or changed here first.
    /// </summary>
    internal unsafe static void PutCriticalSectionOnFreeList(CSingleLock* _Result)
    {
        Algo.PutOnFreeList(_Result);
    }

    /// <summary>
    /// Releases _Pointer through std.MemoryAlloc.DeleteN.
    /// </summary>
    internal unsafe static void DeallocateCriticalSection(void* _Pointer)
    {
        global::std.MemoryAlloc.DeleteN(_Pointer);
    }

    /// <summary>
    /// Initializes the critical section stored 8 bytes into the object with a spin count of 0.
    /// Reports the outcome as an int status instead of throwing: 0 on success, otherwise the
    /// converted last Win32 error.
    /// </summary>
    internal unsafe static int CriticalSectionInit(CCriticalSection* p)
    {
        int result;
        if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)((byte*)p + (IntPtr)2 * 4), 0U) == 0)
        {
            uint dwLastErr = GetLastError();
            // Codes that are zero or negative as int pass through unchanged. Positive codes keep
            // their low 16 bits and gain 0x70000 and the top bit. For example, 5 becomes
            // 0x80070005, which is -2147024891 as an int.
            uint arg2 = ((int)dwLastErr <= 0)? dwLastErr : ((dwLastErr & 0xFFFF) | 458752U | 2147483648U);
            result = (int)arg2;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Turns a failure code into an MFC exception. The code that AllocConversionBuffer passes when
    /// an allocation returns null raises a memory exception. Every other value, including 0, raises
    /// an OLE exception carrying hr.
    /// </summary>
    internal unsafe static void AtlThrow(int hr)
    {
        if (hr == -2147024882)
        {
            Algo.AfxThrowMemoryException();
        }
        else
        {
            Algo.AfxThrowOleException(hr);
        };
    }

    /// <summary>
    /// Forwards to DeleteFileW and returns its result unchanged, so on a zero result the caller
    /// reads GetLastError itself.
    /// </summary>
    internal unsafe static int DeleteFile(char* lpFileName)
    {
        int result = DeleteFileW(lpFileName);
        return result;
    }

    /// <summary>
    /// Allocates a fresh MetaWebEx status and fills it through the overload below, so both entry
    /// points share one field mapping.
    /// </summary>
    internal unsafe static MetaWebEx.VideoCaptureStatus VideoCaptureStatusFromNative(CVideoCaptureStatus* nativeStatus)
    {
        MetaWebEx.VideoCaptureStatus result = null;
        result = new MetaWebEx.VideoCaptureStatus();
        VideoCaptureStatusFromNative(nativeStatus, result);
        MetaWebEx.VideoCaptureStatus managStatus = result;
        return managStatus;
    }

    /// <summary>
    /// Reads the native status as 4-byte words. Doubles take two words each at even word offsets,
    /// frame counters are 32-bit ints widened to long, and the VSync block starts at word 40 (byte
    /// 160). Words 9 and 27 are not read. Any change to the native struct's layout must be mirrored
    /// in these offsets.
    /// </summary>
    internal unsafe static void VideoCaptureStatusFromNative(CVideoCaptureStatus* nativeStatus, MetaWebEx.VideoCaptureStatus managStatus)
    {
        managStatus.TimeStampMSec = *(double*)((byte*)nativeStatus + (IntPtr)0 * 4);
        managStatus.VideoFrameDurationSec = *(double*)((byte*)nativeStatus + (IntPtr)2 * 4);
        managStatus.CapturedVideoFrames_byCapturer = (long)(*(int*)((byte*)nativeStatus + (IntPtr)4 * 4));
        managStatus.MissedVideoFrames_byCapturer = (long)(*(int*)((byte*)nativeStatus + (IntPtr)5 * 4));
        managStatus.InsertedVideoFrames_byCapturer = (long)(*(int*)((byte*)nativeStatus + (IntPtr)6 * 4));
        managStatus.DroppedVideoFrames_byCapturer = (long)(*(int*)((byte*)nativeStatus + (IntPtr)7 * 4));
        managStatus.ReconstructedVideoFrames_byCapturer = (long)(*(int*)((byte*)nativeStatus + (IntPtr)8 * 4));
        managStatus.ReconstructedVideoFrameDurationMSec = *(double*)((byte*)nativeStatus + (IntPtr)10 * 4);
        managStatus.OverallCapturedVideoFrameRate_byCapturer = *(double*)((byte*)nativeStatus + (IntPtr)12 * 4);
        managStatus.CurrentCapturedVideoFrameRate_byCapturer = *(double*)((byte*)nativeStatus + (IntPtr)14 * 4);
        managStatus.LastCapturedVideoFrameTimeStampMSec_byCapturer = *(double*)((byte*)nativeStatus + (IntPtr)16 * 4);
        // Buffer counts and overflow counts stay int, unlike the frame counters above, which are
        // widened to long.
        managStatus.AllVideoBuffers = *(int*)((byte*)nativeStatus + (IntPtr)18 * 4);
        managStatus.FreeVideoBuffers = *(int*)((byte*)nativeStatus + (IntPtr)19 * 4);
        managStatus.VideoBufferOverflowCount = *(int*)((byte*)nativeStatus + (IntPtr)20 * 4);
        managStatus.DroppedVideoFrames_byVideoBufferOverflow = (long)(*(int*)((byte*)nativeStatus + (IntPtr)21 * 4));
        managStatus.DroppedAudioDurationSec_byVideoBufferOverflow = *(double*)((byte*)nativeStatus + (IntPtr)22 * 4);
        managStatus.AllAudioBuffers = *(int*)((byte*)nativeStatus + (IntPtr)24 * 4);
        managStatus.FreeAudioBuffers = *(int*)((byte*)nativeStatus + (IntPtr)25 * 4);
        managStatus.AudioBufferOverflowCount = *(int*)((byte*)nativeStatus + (IntPtr)26 * 4);
        managStatus.DroppedAudioDurationSec_byAudioBufferOverflow = *(double*)((byte*)nativeStatus + (IntPtr)28 * 4);
        managStatus.CurrentQuality = *(double*)((byte*)nativeStatus + (IntPtr)30 * 4);
        managStatus.TotalQuality = *(double*)((byte*)nativeStatus + (IntPtr)32 * 4);
        managStatus.DroppedVideoFrames_byEncoder = (long)(*(int*)((byte*)nativeStatus + (IntPtr)34 * 4));
        managStatus.InsertedVideoFrames_byEncoder = (long)(*(int*)((byte*)nativeStatus + (IntPtr)35 * 4));
        managStatus.OverallDroppedAndInsertedVideoFrameSec_byEncoder = *(double*)((byte*)nativeStatus + (IntPtr)36 * 4);
        managStatus.CurrentDroppedAndInsertedVideoFrameRate_byEncoder = *(double*)((byte*)nativeStatus + (IntPtr)38 * 4);
        // VSyncStatusFromNative returns null when neither audio nor video sync data is flagged, so
        // VSyncStatus can be null after this call.
        managStatus.VSyncStatus = VSyncStatusFromNative((CVSyncStatus*)((byte*)nativeStatus + (IntPtr)40 * 4));
    }

    /// <summary>
    /// Creates a ManagedInterfaces copy of an already converted status. A null status throws
    /// NullReferenceException on the first property read in the overload below.
    /// </summary>
    internal unsafe static ManagedInterfaces.VideoCaptureStatus VideoCaptureStatusToManagedInterfaces(MetaWebEx.VideoCaptureStatus status)
    {
        ManagedInterfaces.VideoCaptureStatus result = null;
        result = new ManagedInterfaces.VideoCaptureStatus();
        VideoCaptureStatusToManagedInterfaces(status, result);
        ManagedInterfaces.VideoCaptureStatus managStatus = result;
        return managStatus;
    }

    /// <summary>
    /// Copies field by field from the PascalCase properties to the camel-case members with no unit
    /// conversion. The nested sync status is then converted and stays null when the source's is
    /// null.
    /// </summary>
    internal unsafe static void VideoCaptureStatusToManagedInterfaces(MetaWebEx.VideoCaptureStatus status, ManagedInterfaces.VideoCaptureStatus managStatus)
    {
        managStatus.timeStampMSec = status.TimeStampMSec;
        managStatus.videoFrameDurationSec = status.VideoFrameDurationSec;
        managStatus.capturedVideoFrames_byCapturer = status.CapturedVideoFrames_byCapturer;
        managStatus.missedVideoFrames_byCapturer = status.MissedVideoFrames_byCapturer;
        managStatus.insertedVideoFrames_byCapturer = status.InsertedVideoFrames_byCapturer;
        managStatus.droppedVideoFrames_byCapturer = status.DroppedVideoFrames_byCapturer;
        managStatus.reconstructedVideoFrames_byCapturer = status.ReconstructedVideoFrames_byCapturer;
        managStatus.reconstructedVideoFrameDurationMSec = status.ReconstructedVideoFrameDurationMSec;
        managStatus.overallCapturedVideoFrameRate_byCapturer = status.OverallCapturedVideoFrameRate_byCapturer;
        managStatus.currentCapturedVideoFrameRate_byCapturer = status.CurrentCapturedVideoFrameRate_byCapturer;
        managStatus.lastCapturedVideoFrameTimeStampMSec_byCapturer = status.LastCapturedVideoFrameTimeStampMSec_byCapturer;
        managStatus.allVideoBuffers = status.AllVideoBuffers;
        managStatus.freeVideoBuffers = status.FreeVideoBuffers;
        managStatus.videoBufferOverflowCount = status.VideoBufferOverflowCount;
        managStatus.droppedVideoFrames_byVideoBufferOverflow = status.DroppedVideoFrames_byVideoBufferOverflow;
        managStatus.droppedAudioDurationSec_byVideoBufferOverflow = status.DroppedAudioDurationSec_byVideoBufferOverflow;
        managStatus.allAudioBuffers = status.AllAudioBuffers;
        managStatus.freeAudioBuffers = status.FreeAudioBuffers;
        managStatus.audioBufferOverflowCount = status.AudioBufferOverflowCount;
        managStatus.droppedAudioDurationSec_byAudioBufferOverflow = status.DroppedAudioDurationSec_byAudioBufferOverflow;
        managStatus.currentQuality = status.CurrentQuality;
        managStatus.totalQuality = status.TotalQuality;
        managStatus.droppedVideoFrames_byEncoder = status.DroppedVideoFrames_byEncoder;
        managStatus.insertedVideoFrames_byEncoder = status.InsertedVideoFrames_byEncoder;
        managStatus.overallDroppedAndInsertedVideoFrameSec_byEncoder = status.OverallDroppedAndInsertedVideoFrameSec_byEncoder;
        managStatus.currentDroppedAndInsertedVideoFrameRate_byEncoder = status.CurrentDroppedAndInsertedVideoFrameRate_byEncoder;
        managStatus.vsyncStatus = VSyncStatusToManagedInterfaces(status.VSyncStatus);
    }

    /// <summary>
    /// The first byte flags audio data, and the byte at word 12 (offset 48) flags video data; each
    /// section is read only when its flag is nonzero. Example: audio flag 1 and video flag 0 give a
    /// result with Audio filled and Video left null. Both flags 0 give null.
    /// </summary>
    internal unsafe static MetaWebEx.VSyncStatus VSyncStatusFromNative(CVSyncStatus* nativeStatus)
    {
        MetaWebEx.VSyncStatus result = null;
        result = null;
        MetaWebEx.VSyncStatus result2;
        if (*(byte*)nativeStatus != 0 || *(byte*)((byte*)nativeStatus + (IntPtr)12 * 4) != 0)
        {
            result = new MetaWebEx.VSyncStatus();
            if (*(byte*)nativeStatus != 0)
            {
                result.Audio = new MetaWebEx.VSyncStatus.AudioStatus();
                result.Audio.MovieTime = *(double*)((byte*)nativeStatus + (IntPtr)2 * 4);
                result.Audio.FrameNumber = (uint)(*(int*)((byte*)nativeStatus + (IntPtr)4 * 4));
                result.Audio.OriginalFrameNumber = (uint)(*(int*)((byte*)nativeStatus + (IntPtr)5 * 4));
                result.Audio.AudioDelay = *(double*)((byte*)nativeStatus + (IntPtr)6 * 4);
                result.Audio.AudioVideoSyncOffset = *(double*)((byte*)nativeStatus + (IntPtr)8 * 4);
                result.Audio.OriginalMovieTime = *(double*)((byte*)nativeStatus + (IntPtr)10 * 4);
            };
            if (*(byte*)((byte*)nativeStatus + (IntPtr)12 * 4) != 0)
            {
                result.Video = new MetaWebEx.VSyncStatus.VideoStatus();
                result.Video.MovieTime = *(double*)((byte*)nativeStatus + (IntPtr)14 * 4);
                result.Video.FrameNumber = (uint)(*(int*)((byte*)nativeStatus + (IntPtr)16 * 4));
                result.Video.OriginalFrameNumber = (uint)(*(int*)((byte*)nativeStatus + (IntPtr)17 * 4));
                // VideoDelay is kept as a signed int, while the frame numbers and loss counts are
                // reinterpreted as uint.
                result.Video.VideoDelay = *(int*)((byte*)nativeStatus + (IntPtr)18 * 4);
                result.Video.CurrentFramesLost = (uint)(*(int*)((byte*)nativeStatus + (IntPtr)19 * 4));
                result.Video.TotalFramesLost = (uint)(*(int*)((byte*)nativeStatus + (IntPtr)20 * 4));
            };
        };
        result2 = result;
        return result2;
    }

    /// <summary>
    /// Mirrors the null structure of the source: a null status gives null, and a missing Audio or
    /// Video section leaves the matching member unset.
    /// </summary>
    internal unsafe static ManagedInterfaces.VSyncStatus VSyncStatusToManagedInterfaces(MetaWebEx.VSyncStatus status)
    {
        ManagedInterfaces.VSyncStatus result = null;
        result = null;
        ManagedInterfaces.VSyncStatus result2;
        if (status != null)
        {
            result = new ManagedInterfaces.VSyncStatus();
            if (status.Audio != null)
            {
                result.audio = new ManagedInterfaces.VSyncStatus.AudioStatus();
                result.audio.movieTime = status.Audio.MovieTime;
                result.audio.frameNumber = status.Audio.FrameNumber;
                result.audio.originalFrameNumber = status.Audio.OriginalFrameNumber;
                result.audio.audioDelay = status.Audio.AudioDelay;
                result.audio.audioVideoSyncOffset = status.Audio.AudioVideoSyncOffset;
                result.audio.originalMovieTime = status.Audio.OriginalMovieTime;
            };
            if (status.Video != null)
            {
                result.video = new ManagedInterfaces.VSyncStatus.VideoStatus();
                result.video.movieTime = status.Video.MovieTime;
                result.video.frameNumber = status.Video.FrameNumber;
                result.video.originalFrameNumber = status.Video.OriginalFrameNumber;
                result.video.videoDelay = status.Video.VideoDelay;
                result.video.currentFramesLost = status.Video.CurrentFramesLost;
                result.video.totalFramesLost = status.Video.TotalFramesLost;
            };
        };
        result2 = result;
        return result2;
    }

    /// <summary>
    /// Builds a managed resolving result from the downloader's native strings, then refines width,
    /// height and extension from the optional JSON payload.
    /// </summary>
    internal unsafe static MetaWebEx.ResolvingResult ResolvingResultFromNative(ISCDownloaderCallback.ResolvedResult* result)
    {
        MetaWebEx.ResolvingResult metaweb_result = null;
        String resultJson = null;
        TormeraComponents.PrimaryAlternativeQualityFormat parsedInfo = null;
        metaweb_result = new MetaWebEx.ResolvingResult();
        metaweb_result.ResolvedUrl = new string((char*)ATL.GetString(result->ResolvedUrl));
        metaweb_result.FullTitle = new string((char*)ATL.GetString(result->FullTitle));
        metaweb_result.PluginName = new string((char*)ATL.GetString(result->PluginName));
        metaweb_result.FileExt = new string((char*)ATL.GetString(result->FileExt));
        // Width and height start at 0 and change only if the JSON is present and parses to a
        // non-null result.
        metaweb_result.VideoWidth = 0;
        metaweb_result.VideoHeight = 0;
        metaweb_result.Title = new string((char*)ATL.GetString(result->Title));
        metaweb_result.Artist = new string((char*)ATL.GetString(result->Artist));
        metaweb_result.Desctiption = new string((char*)ATL.GetString(result->Description));
        metaweb_result.ThumbnailUrl = new string((char*)ATL.GetString(result->ThumbnailUrl));
        // An empty Json skips parsing entirely, leaving width, height and FileExt as set above.
        if (!ATL.IsEmpty(result->Json))
        {
            resultJson = new string((char*)ATL.GetString(result->Json));
            // Audio track index 0 is always requested from the parser here.
            int nAudioTrackIndex = 0;
            parsedInfo = TormeraComponents.PrimaryAlternativeQualityFormat.ParseJson(resultJson, nAudioTrackIndex);
            // A null parse result leaves the defaults in place rather than throwing.
            if (parsedInfo != null)
            {
                metaweb_result.VideoWidth = parsedInfo.JsonObj.width;
                metaweb_result.VideoHeight = parsedInfo.JsonObj.height;
                // The JSON extension is only a fallback, so a nonempty FileExt from the native
                // result wins. For example, FileExt "mp4" stays even if the JSON gives another
                // extension, while an empty FileExt takes the JSON value.
                if (String.IsNullOrEmpty(metaweb_result.FileExt))
                {
                    metaweb_result.FileExt = parsedInfo.JsonObj.ext;
                };
            };
        };
        MetaWebEx.ResolvingResult result2 = metaweb_result;
        return result2;
    }

    /// <summary>
    /// Copies the managed wave format into the caller's native struct. The sample rate and average
    /// byte rate are cast to UInt32; the other fields are assigned as they are.
    /// </summary>
    internal unsafe static void WaveFormatExToNative(MetaWebEx.WaveFormatEx wfeManaged, tWAVEFORMATEX* format)
    {
        format->FormatTag = wfeManaged.FormatTag;
        format->Channels = wfeManaged.Channels;
        format->SamplesPerSec = (UInt32)wfeManaged.SamplesPerSec;
        format->AvgBytesPerSec = (UInt32)wfeManaged.AvgBytesPerSec;
        format->BlockAlign = wfeManaged.BlockAlign;
        format->BitsPerSample = wfeManaged.BitsPerSample;
        format->Size = wfeManaged.Size;
    }

    /// <summary>
    /// Fills the seven 4-byte fields of the native frame descriptor, each cast to UInt32.
    /// VideoFrameDescFromNative reads them back at byte offsets 0 to 24 in the same order.
    /// </summary>
    internal unsafe static void VideoFrameDescToNative(MetaWebEx.VideoFrameDesc frameManaged, VideoFrameDesc* frameNative)
    {
        frameNative->Width = (UInt32)frameManaged.Width;
        frameNative->Height = (UInt32)frameManaged.Height;
        frameNative->Pitch = (UInt32)frameManaged.Pitch;
        frameNative->Size = (UInt32)frameManaged.Size;
        frameNative->FourCc = (UInt32)frameManaged.FourCc;
        frameNative->FourCcEx = (UInt32)frameManaged.FourCcEx;
        frameNative->Bpp = (UInt32)frameManaged.Bpp;
    }

    /// <summary>
    /// Reads the seven consecutive 4-byte fields at byte offsets 0, 4, 8 and so on up to 24 into a
    /// new managed descriptor, reversing VideoFrameDescToNative.
    /// </summary>
    internal unsafe static MetaWebEx.VideoFrameDesc VideoFrameDescFromNative(VideoFrameDesc* frameNative)
    {
        MetaWebEx.VideoFrameDesc result = null;
        result = new MetaWebEx.VideoFrameDesc();

        result.Width = (uint)(*(int*)frameNative);
        result.Height = (uint)(*(int*)((byte*)frameNative + (IntPtr)4 * 1));
        result.Pitch = (uint)(*(int*)((byte*)frameNative + (IntPtr)8 * 1));
        result.Size = (uint)(*(int*)((byte*)frameNative + (IntPtr)12 * 1));
        result.FourCc = (uint)(*(int*)((byte*)frameNative + (IntPtr)16 * 1));
        result.FourCcEx = (uint)(*(int*)((byte*)frameNative + (IntPtr)20 * 1));
        result.Bpp = (uint)(*(int*)((byte*)frameNative + (IntPtr)24 * 1));
        MetaWebEx.VideoFrameDesc result2 = result;
        return result2;
    }

    /// <summary>
    /// The hook descriptor begins with a full frame descriptor, so its first 28 bytes are written
    /// by VideoFrameDescToNative. The remaining fields follow at bytes 28, 32, 36 and 40.
    /// </summary>
    internal unsafe static void VideoHookStreamDescToNative(MetaWebEx.VideoHookStreamDesc videoDescManaged, VideoHookStreamDesc* videoDesc)
    {
        VideoFrameDescToNative(videoDescManaged.Format, (VideoFrameDesc*)videoDesc);
        // The window handle is cast to a 4-byte int to fit the 32-bit layout.
        int arg2 = (int)videoDescManaged.HWnd;
        *(int*)((byte*)videoDesc + (IntPtr)7 * 4) = arg2;
        *(int*)((byte*)videoDesc + (IntPtr)8 * 4) = (int)videoDescManaged.OriginalWidth;
        *(int*)((byte*)videoDesc + (IntPtr)9 * 4) = (int)videoDescManaged.OriginalHeight;
        *(bool*)((byte*)videoDesc + (IntPtr)10 * 4) = videoDescManaged.OriginalWidthHeightCanBeExtractedFromWindow;
    }

    /// <summary>
    /// Returns null for null tags. Otherwise it creates a CaptureCoreItemTags with the strings
    /// assigned directly and TrackNumber and Year cast to int.
    /// </summary>
    internal unsafe static CaptureCore.ICaptureCoreItemTags CaptureCoreItemTagsFromTags(MetaWebEx.Tags mweTags)
    {
        CaptureCore.ICaptureCoreItemTags pTags = null;
        pTags = null;
        if (mweTags != null)
        {
            pTags = new CaptureCore.CaptureCoreItemTags();
            pTags.Artist = mweTags.Artist;
            pTags.Title = mweTags.Title;
            pTags.Album = mweTags.Album;
            pTags.TrackNumber = (int)mweTags.TrackNumber;
            pTags.Genre = mweTags.Genre;
            pTags.Year = (int)mweTags.Year;
        };
        CaptureCore.ICaptureCoreItemTags result = pTags;
        return result;
    }

    /// <summary>
    /// Always returns a new object: a null processInfo yields one with default fields rather than
    /// null.
    /// </summary>
    internal unsafe static CaptureCore.StreamingProcessInfo StreamingProcessInfoFromEngine(MetaWebEx.IMetaWebExListener.StreamingProcessInfo processInfo)
    {
        CaptureCore.StreamingProcessInfo result = null;
        result = new CaptureCore.StreamingProcessInfo();
        if (processInfo != null)
        {
            result.ProcessId = processInfo.ProcessId;
            result.ExeFileName = processInfo.ExeFileName;
            result.SiteHintSourceKey = processInfo.SiteHintSourceKey;
        };
        CaptureCore.StreamingProcessInfo result2 = result;
        return result2;
    }

    /// <summary>
    /// The first word points at the current narrow buffer, and an inline fixed buffer starts 4
    /// bytes in. A buffer is freed only when it is on the heap, that is, when its address differs
    /// from the inline one.
    /// </summary>
    internal unsafe static void DestroyNarrowString(CStringT_char_StrTraitMFCDLL_wchar_t_0x01* p)
    {
        sbyte* s = (sbyte*)*(int*)p;
        if (s != (sbyte*)((byte*)p + (IntPtr)1 * 4))
        {
            free(s);
        };
    }

    /// <summary>
    /// Converts a null-terminated UTF-16 string into the narrow string's buffer using the given
    /// code page. A null psz just zeroes the buffer pointer.
    /// </summary>
    internal unsafe static void AssignNarrowString(CStringT_char_StrTraitMFCDLL_wchar_t_0x01* p, char* psz, uint nConvertCodePage)
    {
        if (psz == null)
        {
            *(int*)p = 0;
        }
        else
        {
            char* pszTemp = psz;
            while (*(short*)pszTemp != 0)
            {
                pszTemp = (char*)((byte*)pszTemp + 2);
            };
            // The length counts UTF-16 units plus the terminator, so the terminator is converted
            // too. For "abc", pszTemp ends 6 bytes past psz; 6 >> 1 = 3, plus 1 gives 4.
            int nLength = (int)(((nint)pszTemp - (nint)psz >> 1) + 1);
            // The first attempt reserves 4 bytes per unit, 16 bytes for the example, which stays
            // within the 128-byte inline buffer.
            int nDestLength = nLength * 4;
            AllocConversionBuffer((sbyte**)p, nDestLength, (sbyte*)((byte*)p + (IntPtr)1 * 4), 128);
            int t1;
            // t1 becomes 1 when the conversion returns 0, which marks a failure.
            if (0 == WideCharToMultiByte(nConvertCodePage, 0U, psz, nLength, *(int*)p, nDestLength, 0, 0))
            {
                t1 = 1;
            }
            else
            {
                t1 = 0;
            };
            int t2 = t1;
            // Only error 122 leads to a retry: the required size is queried with a null output
            // buffer, the buffer is resized to that size, and the conversion runs again. Any other
            // error goes straight to the throw below.
            if (t2 != 0 && GetLastError() == 122U)
            {
                nDestLength = WideCharToMultiByte(nConvertCodePage, 0U, psz, nLength, 0, 0, 0, 0);
                AllocConversionBuffer((sbyte**)p, nDestLength, (sbyte*)((byte*)p + (IntPtr)1 * 4), 128);
                int t3;
                if (0 == WideCharToMultiByte(nConvertCodePage, 0U, psz, nLength, *(int*)p, nDestLength, 0, 0))
                {
                    t3 = 1;
                }
                else
                {
                    t3 = 0;
                };
                t2 = t3;
            };
            // On final failure a heap buffer is released before the last Win32 error is thrown as
            // an exception.
            if (t2 != 0)
            {
                FreeConversionBuffer((sbyte*)*(int*)p, (sbyte*)((byte*)p + (IntPtr)1 * 4), 128);
                AtlThrowLastWin32();
            };
        };
    }

    /// <summary>
    /// Frees pBuff unless it is the inline fixed buffer, which belongs to the enclosing object.
    /// </summary>
    internal unsafe static void FreeConversionBuffer(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
    {
        if (pBuff != pszFixedBuffer)
        {
            free(pBuff);
        };
    }

    /// <summary>
    /// Points *ppBuff at a buffer of at least nLength bytes, using the inline fixed buffer whenever
    /// nLength fits in it. A null ppBuff, a negative length or a null fixed buffer each throws
    /// through AtlThrow with the same argument-error code.
    /// </summary>
    internal unsafe static void AllocConversionBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength)
    {
        if (ppBuff == null)
        {
            AtlThrow(-2147024809);
        };
        if (nLength < 0)
        {
            AtlThrow(-2147024809);
        };
        if (pszFixedBuffer == null)
        {
            AtlThrow(-2147024809);
        };
        // The current buffer is on the heap. If the fixed buffer is too small it is resized with
        // _recalloc; otherwise it is freed and the fixed buffer is used again. With the 128-byte
        // fixed buffer, nLength 200 keeps a 200-byte heap block and nLength 64 returns to the
        // inline buffer.
        if (*(int*)ppBuff != (int)pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                sbyte* pOldData = (sbyte*)(*(int*)ppBuff);
                sbyte* pNewData = (sbyte*)_recalloc(pOldData, (uint)nLength, 1U);
                if (pNewData == null)
                {
                    // A failed _recalloc throws the memory code, which AtlThrow turns into a
                    // memory exception.
                    AtlThrow(-2147024882);
                };
                *(int*)ppBuff = (int)(nint)pNewData;
            }
            else
            {
                free(*(int*)ppBuff);
                *(int*)ppBuff = (int)pszFixedBuffer;
            };
        }
        else if (nLength > nFixedBufferLength)
        {
            *(int*)ppBuff = (int)calloc((uint)nLength, 1U);
        }
        else
        {
            *(int*)ppBuff = (int)pszFixedBuffer;
        };
        // Catches a failed calloc in the branch above and throws the same memory code.
        if (*(int*)ppBuff == 0)
        {
            AtlThrow(-2147024882);
        };
    }

    /// <summary>
    /// Throws the last Win32 error, converted by the same rule as CriticalSectionInit. A last error
    /// of 0 reaches AtlThrow as 0 and raises an OLE exception.
    /// </summary>
    internal unsafe static void AtlThrowLastWin32()
    {
        uint lastErr = GetLastError();
        uint arg8 = ((int)lastErr <= 0)? lastErr : ((lastErr & 0xFFFF) | 458752U | 2147483648U);
        AtlThrow((int)arg8);
    }

    /// <summary>
    /// Resets the cached job display state: both strings are set from null, and the progress
    /// becomes -1.
    /// </summary>
    internal unsafe static void JobInitializeCachedBaseInfo(IPostProcessingQueue.CJob* p, ATL.ac* statusText, ATL.ac* tooltipText, int* iProgressPercent)
    {
        ATL.SetString(statusText, null);
        ATL.SetString(tooltipText, null);
        *(int*)iProgressPercent = -1;
    }

    /// <summary>
    /// The job record keeps the GCHandle slot for its capture item at byte 16; the item itself
    /// computes the downloading status.
    /// </summary>
    internal unsafe static IPostProcessingQueue.CJob.eStates PPQJobGetDownloadingStatus(CCaptureCorePPQJob* p)
    {
        CaptureCore.CaptureCoreTormeraItem item = GetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4));
        IPostProcessingQueue.CJob.eStates result = item.GetDownloadingStatus();
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PPQJobDeletesJobOnSuccess(CCaptureCorePPQJob* p)
    {
        bool result;
        // The 4-byte job parameter at byte 12 and the item are passed together to
        // DeletesJobOnSuccess, which makes the decision.
        int jobParam = *(int*)((byte*)p + (IntPtr)3 * 4);
        CaptureCore.CaptureCoreTormeraItem item = JobBaseGetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4));
        result = DeletesJobOnSuccess(jobParam, item);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PPQJobCheckJobCondition(CCaptureCorePPQJob* p)
    {
        bool result;
        // Same inputs as PPQJobDeletesJobOnSuccess, handed to CheckJobCondition instead.
        int jobParam = *(int*)((byte*)p + (IntPtr)3 * 4);
        CaptureCore.CaptureCoreTormeraItem item = JobBaseGetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4));
        result = CheckJobCondition(jobParam, item);
        return result;
    }

    /// <summary>
    /// Decides deletion on success from the item's kind. Audiobooks are never deleted. Video items
    /// are deleted only when hasVideo is false and PPQJobIsConverted(p) returns true. Stream items
    /// are deleted unless recording is continuous. Unknown and Audio items are never deleted, and
    /// any other category value keeps the initial false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PPQJobDeletesJobOnSuccess(CCaptureCorePPQJob* p, [MarshalAs(UnmanagedType.U1)] bool hasVideo)
    {
        bool result = false;
        if (GetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4)).coreItem.IsAudiobook)
        {
            result = false;
        }
        else
        {
            switch (GetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4)).Category)
            {
                case CaptureCoreCategory.Video :
                    // The && short-circuits, so PPQJobIsConverted is not called when hasVideo is
                    // true.
                    result = !(hasVideo) && PPQJobIsConverted(p);
                    break;

                case CaptureCoreCategory.Stream :
                    result = !(GetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4)).coreItem.IsStreamRecordingContinuous);
                    break;

                case CaptureCoreCategory.Unknown :
                    result = false;
                    break;

                case CaptureCoreCategory.Audio :
                    result = false;
                    break;
            };
        };
        bool result2 = result;
        return result2;
    }

    /// <summary>
    /// Returns true only for a Stream item whose recording is not continuous and whose tags come
    /// from a separate source; every other category gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PPQJobDeletesStreamJobOnSuccess(CCaptureCorePPQJob* p, [MarshalAs(UnmanagedType.U1)] bool hasVideo)
    {
        bool result = false;
        if (GetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4)).Category == CaptureCoreCategory.Stream)
        {
            result = !(GetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4)).coreItem.IsStreamRecordingContinuous) && (GetCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)p + (IntPtr)4 * 4)).coreItem.TagsSource == CaptureCore.TagsSource.Separate);
        }
        else
        {
            result = false;
        };
        bool result2 = result;
        return result2;
    }

    /// <summary>
    /// Reads the handle value from the slot's first word, rebuilds the GCHandle and casts its
    /// target. A null target returns null, and a target of another type throws
    /// InvalidCastException.
    /// </summary>
    [global::System.Security.SecuritySafeCriticalAttribute]
    internal unsafe static CaptureCore.CaptureCoreTormeraItem GetCaptureCoreItem(GcRootCaptureCoreItem* p)
    {
        IntPtr nativeHandle = (IntPtr)(*(int*)p);
        GCHandle handle = (GCHandle)nativeHandle;
        CaptureCore.CaptureCoreTormeraItem result = (CaptureCore.CaptureCoreTormeraItem)handle.Target;
        return result;
    }

    /// <summary>
    /// Same handle lookup as GetCaptureCoreItem, used by the job-base helpers.
    /// </summary>
    [global::System.Security.SecuritySafeCriticalAttribute]
    internal unsafe static CaptureCore.CaptureCoreTormeraItem JobBaseGetCaptureCoreItem(GcRootCaptureCoreItem* p)
    {
        IntPtr nativeHandle = (IntPtr)(*(int*)p);
        GCHandle handle = (GCHandle)nativeHandle;
        CaptureCore.CaptureCoreTormeraItem result = (CaptureCore.CaptureCoreTormeraItem)handle.Target;
        return result;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place. The slot must already hold a handle
    /// from AllocCaptureCoreItem, because no handle is allocated here.
    /// </summary>
    [global::System.Security.SecurityCriticalAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal unsafe static GcRootCaptureCoreItem* SetCaptureCoreItem(GcRootCaptureCoreItem* p, CaptureCore.CaptureCoreTormeraItem value)
    {
        IntPtr nativeHandle = (IntPtr)(*(int*)p);
        GCHandle handle = (GCHandle)nativeHandle;
        handle.Target = value;
        return p;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. A later Get or Set on this slot would convert 0 to a
    /// GCHandle, which throws InvalidOperationException.
    /// </summary>
    [global::System.Security.SecurityCriticalAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal unsafe static void FreeCaptureCoreItem(GcRootCaptureCoreItem* p)
    {
        IntPtr nativeHandle = (IntPtr)(*(int*)p);
        GCHandle handle = (GCHandle)nativeHandle;
        handle.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Allocates a normal handle with a null target and stores it as a 4-byte int.
    /// SetCaptureCoreItem fills the target later, and FreeCaptureCoreItem releases the handle.
    /// </summary>
    [global::System.Security.SecuritySafeCriticalAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal unsafe static GcRootCaptureCoreItem* AllocCaptureCoreItem(GcRootCaptureCoreItem* p)
    {
        IntPtr nativeHandle = (IntPtr)GCHandle.Alloc(null);
        *(int*)p = (int)nativeHandle;
        return p;
    }

    /// <summary>
    /// Same slot-to-handle lookup as GetCaptureCoreItem, with the target cast to a tag collection.
    /// </summary>
    [global::System.Security.SecuritySafeCriticalAttribute]
    internal unsafe static MediaManager.Tagging.TagsCollection GetTagsCollection(GcRootTagsCollection* p)
    {
        IntPtr nativeHandle = (IntPtr)(*(int*)p);
        GCHandle handle = (GCHandle)nativeHandle;
        MediaManager.Tagging.TagsCollection result = (MediaManager.Tagging.TagsCollection)handle.Target;
        return result;
    }

    /// <summary>
    /// Sets the string target of an existing handle; the slot must already hold an allocated
    /// handle, as with SetCaptureCoreItem.
    /// </summary>
    [global::System.Security.SecurityCriticalAttribute]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    internal unsafe static GcRootString* SetGcRootString(GcRootString* p, string value)
    {
        IntPtr nativeHandle = (IntPtr)(*(int*)p);
        GCHandle handle = (GCHandle)nativeHandle;
        handle.Target = value;
        return p;
    }

    /// <summary>
    /// Records the id in the notifier's id list, which starts at the object's first byte, and then
    /// calls the managed callback whose handle slot is at byte 44. Only ids recorded here are
    /// forwarded by the other notifications.
    /// </summary>
    internal unsafe static void StreamNotifierNotifyStreamCreated(CCaptureCoreStreamNotifier* p, int id)
    {
        IdList_Add((CIdList*)p, (uint)id);
        GetCaptureCoreManaged((StreamCallbackPtr*)((byte*)p + (IntPtr)11 * 4)).OnStreamCreated(id);
    }

    internal unsafe static void StreamNotifierNotifyStreamDestroyed(CCaptureCoreStreamNotifier* p, int id)
    {
        // Unknown ids are dropped without a callback, so a destroy event for a stream never
        // created through this notifier is ignored. The id is not removed from the list here.
        if (!IdList_Contains((CIdList*)p, (uint)id))
        {
            return ;
        };
        GetCaptureCoreManaged((StreamCallbackPtr*)((byte*)p + (IntPtr)11 * 4)).OnStreamDestroyed(id);
    }

    internal unsafe static void StreamNotifierNotifyStreamStarted(CCaptureCoreStreamNotifier* p, int id)
    {
        // Started is forwarded only for ids already in the list.
        if (!IdList_Contains((CIdList*)p, (uint)id))
        {
            return ;
        };
        GetCaptureCoreManaged((StreamCallbackPtr*)((byte*)p + (IntPtr)11 * 4)).OnStreamStarted(id);
    }

    internal unsafe static void StreamNotifierNotifyStreamFinished(CCaptureCoreStreamNotifier* p, int id)
    {
        if (!IdList_Contains((CIdList*)p, (uint)id))
        {
            return ;
        };
        GetCaptureCoreManaged((StreamCallbackPtr*)((byte*)p + (IntPtr)11 * 4)).OnStreamFinished(id);
    }

    /// <summary>
    /// The failed flag is passed through unchanged with the id, after the same list check as the
    /// other notifications.
    /// </summary>
    internal unsafe static void StreamNotifierNotifyStreamStopped(CCaptureCoreStreamNotifier* p, int id, [MarshalAs(UnmanagedType.U1)] bool failed)
    {
        if (!IdList_Contains((CIdList*)p, (uint)id))
        {
            return ;
        };
        GetCaptureCoreManaged((StreamCallbackPtr*)((byte*)p + (IntPtr)11 * 4)).OnStreamStopped(id, failed);
    }
}
