/*
 * Bridges native C++ objects to managed MetaWebEx objects. Each native struct keeps 32-bit
 * GCHandle values at fixed byte offsets, and the Alloc/Set/Get/Free helper families manage those
 * slots. The forwarding methods read a slot, take its Target, and pass the call on with arguments
 * converted between native and managed forms. A slot must be filled by its Alloc helper before its
 * Set or Get helper is used, and its Free helper zeroes it afterwards. Video callbacks are also
 * kept in managed lists, guarded by Monitor, so that a native callback pointer can later be
 * matched to the wrapper registered with the hook.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using MetaWebEx;

internal partial class Module1
{
    /// <summary>
    /// Raw CRT memmove, imported with cdecl, which copies count bytes and handles overlapping
    /// ranges; MemmoveFrameRateSamplePointers relies on it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memmove", SetLastError = true)]
    internal static extern unsafe void* memmove(void* destination, void* source, uint count);

    /// <summary>
    /// Reads the 32-bit handle value stored at p, rebuilds the GCHandle from it and returns its
    /// Target cast to IAudioHook. The slot is null until SetAudioHook assigns a target.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IAudioHook GetAudioHook(IAudioHook_Handle* p)
    {
        return (MetaWebEx.IAudioHook) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    /// <summary>
    /// GCHandle is a struct, but setting Target on this rebuilt copy changes the shared handle
    /// entry, so later GetAudioHook calls on the same slot see the new value. The slot must already
    /// hold a handle from AllocAudioHook.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe IAudioHook_Handle* SetAudioHook(IAudioHook_Handle* p, MetaWebEx.IAudioHook value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    /// <summary>
    /// Frees the handle, then zeroes the slot so that it no longer holds the freed handle value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeAudioHook(IAudioHook_Handle* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target and stores its value as a 32-bit int in the slot. A
    /// target is attached later through SetAudioHook.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe IAudioHook_Handle* AllocAudioHook(IAudioHook_Handle* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    /// <summary>
    /// CHookEngineNative keeps the engine handle at +4 and embeds native audio hook (+8), video
    /// hook (+24) and frame converter (+40) objects. After the engine is stored, its sub-objects
    /// are pushed into those embedded objects. With a null engine the method returns early, and the
    /// embedded objects keep whatever they held before.
    /// </summary>
    internal static unsafe void HookEngineNativeSetHookEngine(CHookEngineNative* p, MetaWebEx.IHookEngine hookEngine)
    {
        SetHookEngine((IHookEngine_Handle*) ((byte*) p + 4), hookEngine);
        if (GetHookEngineObject((IHookEngine_Handle*) ((byte*) p + 4)) == null)
            return;
        AudioHookNativeSetHook((CaptureCore.CAudioHookNative*) ((byte*) p + 8), GetHookEngine((IHookEngine_Handle*) ((byte*) p + 4)).GetAudioHook());
        VideoHookNativeSetHook((CVideoHookNative*) ((byte*) p + 24), GetHookEngine((IHookEngine_Handle*) ((byte*) p + 4)).GetVideoHook());
        VideoFrameConverterNativeSetConverter((CVideoFrameConverterNative*) ((byte*) p + 40), GetHookEngine((IHookEngine_Handle*) ((byte*) p + 4)).GetVideoFrameConverter());
    }

    /// <summary>
    /// Returns the address of the embedded native audio hook at +8, the same object that
    /// HookEngineNativeSetHookEngine fills.
    /// </summary>
    internal static unsafe IAudioHook* HookEngineNativeGetAudioHook(CHookEngineNative* p)
    {
        return (IAudioHook*) ((byte*) p + 8);
    }

    /// <summary>
    /// Address of the embedded native video hook at +24.
    /// </summary>
    internal static unsafe IVideoHook* HookEngineNativeGetVideoHook(CHookEngineNative* p)
    {
        return (IVideoHook*) ((byte*) p + 24);
    }

    /// <summary>
    /// Address of the embedded native frame converter at +40.
    /// </summary>
    internal static unsafe IVideoFrameConverter* HookEngineNativeGetVideoFrameConverter(CHookEngineNative* p)
    {
        return (IVideoFrameConverter*) ((byte*) p + 40);
    }

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IHookEngine GetHookEngine(IHookEngine_Handle* p)
    {
        return (MetaWebEx.IHookEngine) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    /// <summary>
    /// Same read as GetHookEngine. It is used where only a null test on the stored engine is
    /// needed.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IHookEngine GetHookEngineObject(IHookEngine_Handle* p)
    {
        return (MetaWebEx.IHookEngine) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe IHookEngine_Handle* SetHookEngine(IHookEngine_Handle* p, MetaWebEx.IHookEngine value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHookEngine(IHookEngine_Handle* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe IHookEngine_Handle* AllocHookEngine(IHookEngine_Handle* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    /// <summary>
    /// The converter handle sits at +4 inside CVideoFrameConverterNative.
    /// </summary>
    internal static unsafe void VideoFrameConverterNativeSetConverter(CVideoFrameConverterNative* p, MetaWebEx.IVideoFrameConverter videoFrameConverter)
    {
        SetVideoFrameConverter((IVideoFrameConverter_Handle*) ((byte*) p + 4), videoFrameConverter);
    }

    /// <summary>
    /// Converts the native source description to a managed one, then asks the managed converter to
    /// write RGB into pData, which holds at most dwSize bytes. The converter reports the produced
    /// size through hr, and that value is copied to dwOutSize only when the caller passed a
    /// non-null pointer. The bool result comes straight from the converter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoFrameConverterNativeConvertToRgb(
        CVideoFrameConverterNative* p,
        byte* pData,
        uint dwSize,
        uint* dwOutSize,
        byte* pSrcData,
        VideoFrameDesc* srcDesc)
    {
        MetaWebEx.VideoFrameDesc managedStruct = VideoFrameDescFromNative(srcDesc);
        uint hr = 0;
        bool flag = GetVideoFrameConverter((IVideoFrameConverter_Handle*) ((byte*) p + 4)).ConvertToRgb(new IntPtr((void*) pData), dwSize, ref hr, new IntPtr((void*) pSrcData), managedStruct);
        if (dwOutSize != null)
            *(int*) dwOutSize = (int) hr;
        return flag;
    }

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IVideoFrameConverter GetVideoFrameConverter(IVideoFrameConverter_Handle* p)
    {
        return (MetaWebEx.IVideoFrameConverter) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe IVideoFrameConverter_Handle* SetVideoFrameConverter(IVideoFrameConverter_Handle* p, MetaWebEx.IVideoFrameConverter value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeVideoFrameConverter(IVideoFrameConverter_Handle* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe IVideoFrameConverter_Handle* AllocVideoFrameConverter(IVideoFrameConverter_Handle* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    /// <summary>
    /// Zeroes seven 4-byte fields at offsets 0 to 24, which clears 28 bytes of the descriptor.
    /// </summary>
    internal static unsafe void ConstructVideoFrameDesc(VideoFrameDesc* p)
    {
        *(int*) p = 0;
        *(int*) ((byte*) p + 4) = 0;
        *(int*) ((byte*) p + 8) = 0;
        *(int*) ((byte*) p + 12) = 0;
        *(int*) ((byte*) p + 16) = 0;
        *(int*) ((byte*) p + 20) = 0;
        *(int*) ((byte*) p + 24) = 0;
    }

    /// <summary>
    /// CVideoHookNative layout: video hook handle at +4, callback list handle at +8, data callback
    /// list handle at +12.
    /// </summary>
    internal static unsafe void VideoHookNativeSetHook(CVideoHookNative* p, MetaWebEx.IVideoHook videoHook)
    {
        SetVideoHook((IVideoHook_Handle*) ((byte*) p + 4), videoHook);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoHookNativeEject(CVideoHookNative* p)
    {
        return GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).Eject();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoHookNativeIsInjected(CVideoHookNative* p)
    {
        return GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).IsInjected();
    }

    /// <summary>
    /// Wraps the native callback in a managed object and records it in the list before registering
    /// it with the hook. The list is what lets RemoveCallback find this same wrapper from the
    /// native pointer. Adding the same pointer twice creates two wrappers, and each removal takes
    /// out only the first match.
    /// </summary>
    internal static unsafe void VideoHookNativeAddCallback(CVideoHookNative* p, IVideoHookCallback* pCallback)
    {
        VideoHookCallbackManaged vcbm = new VideoHookCallbackManaged(pCallback);
        VideoHookNativeAddCallbackToList(p, vcbm);
        GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).AddCallback((MetaWebEx.IVideoHookCallback) vcbm);
    }

    /// <summary>
    /// Removal goes by native pointer. If no wrapper is found, the hook is left untouched.
    /// </summary>
    internal static unsafe void VideoHookNativeRemoveCallback(CVideoHookNative* p, IVideoHookCallback* pCallback)
    {
        VideoHookCallbackManaged callback = VideoHookNativeRemoveCallbackFromList(p, pCallback);
        if (callback == null)
            return;
        GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).RemoveCallback((MetaWebEx.IVideoHookCallback) callback);
    }

    internal static unsafe void VideoHookNativeAddDataCallback(CVideoHookNative* p, IVideoHookDataCallback* pDataCallback)
    {
        VideoHookDataCallbackManaged callback = new VideoHookDataCallbackManaged(pDataCallback);
        VideoHookNativeAddDataCallbackToList(p, callback);
        GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).AddDataCallback((MetaWebEx.IVideoHookDataCallback) callback);
    }

    internal static unsafe void VideoHookNativeRemoveDataCallback(CVideoHookNative* p, IVideoHookDataCallback* pDataCallback)
    {
        VideoHookDataCallbackManaged callback = VideoHookNativeRemoveDataCallbackFromList(p, pDataCallback);
        if (callback == null)
            return;
        GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).RemoveDataCallback((MetaWebEx.IVideoHookDataCallback) callback);
    }

    /// <summary>
    /// The uint id is cast to int. In an unchecked context, ids above int.MaxValue become negative;
    /// for example, 0x80000000 becomes int.MinValue.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoHookNativePrepareStream(CVideoHookNative* p, uint id, double frameRate)
    {
        return GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).PrepareStream((int) id, frameRate);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoHookNativeUnprepareStream(CVideoHookNative* p, uint id)
    {
        return GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).UnprepareStream((int) id);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoHookNativeStartStream(CVideoHookNative* p, uint id)
    {
        return GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).StartStream((int) id);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoHookNativeStopStream(CVideoHookNative* p, uint id)
    {
        return GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).StopStream((int) id);
    }

    /// <summary>
    /// Starts from a default managed descriptor and copies it back to videoDesc whatever
    /// GetStreamDesc returns. On failure the caller therefore receives whatever the managed call
    /// left in vsd.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoHookNativeGetStreamDesc(CVideoHookNative* p, uint id, VideoHookStreamDesc* videoDesc)
    {
        MetaWebEx.VideoHookStreamDesc vsd = new MetaWebEx.VideoHookStreamDesc();
        bool streamDesc = GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).GetStreamDesc((int) id, ref vsd);
        VideoHookStreamDescToNative(vsd, videoDesc);
        return streamDesc;
    }

    internal static unsafe double VideoHookNativeGetDetectedMovieFramerate(CVideoHookNative* p)
    {
        return GetVideoHook((IVideoHook_Handle*) ((byte*) p + 4)).GetDetectedMovieFramerate();
    }

    /// <summary>
    /// The lock object is the list itself: GetVideoCallbackListObject and GetVideoCallbackList read
    /// the same slot.
    /// </summary>
    internal static unsafe void VideoHookNativeAddCallbackToList(CVideoHookNative* p, VideoHookCallbackManaged callback)
    {
        Monitor.Enter((object) GetVideoCallbackListObject((VideoHookCallbackList_Handle*) ((byte*) p + 8)));
        GetVideoCallbackList((VideoHookCallbackList_Handle*) ((byte*) p + 8)).Add(callback);
        Monitor.Exit((object) GetVideoCallbackListObject((VideoHookCallbackList_Handle*) ((byte*) p + 8)));
    }

    /// <summary>
    /// Holds the list lock across both lookup and removal, so no other thread can change the list
    /// between them. The nested lock taken inside VideoHookNativeGetCallbackByPointer is allowed
    /// because Monitor is reentrant on the same thread.
    /// </summary>
    internal static unsafe VideoHookCallbackManaged VideoHookNativeRemoveCallbackFromList(CVideoHookNative* p, IVideoHookCallback* pCallback)
    {
        Monitor.Enter((object) GetVideoCallbackListObject((VideoHookCallbackList_Handle*) ((byte*) p + 8)));
        VideoHookCallbackManaged hookCallbackManaged = VideoHookNativeGetCallbackByPointer(p, pCallback);
        if (hookCallbackManaged != null)
            GetVideoCallbackList((VideoHookCallbackList_Handle*) ((byte*) p + 8)).Remove(hookCallbackManaged);
        Monitor.Exit((object) GetVideoCallbackListObject((VideoHookCallbackList_Handle*) ((byte*) p + 8)));
        return hookCallbackManaged;
    }

    /// <summary>
    /// Linear scan comparing each wrapper's native pointer with pCallback. It stops at the first
    /// match and returns null when nothing matches or the list is empty.
    /// </summary>
    internal static unsafe VideoHookCallbackManaged VideoHookNativeGetCallbackByPointer(CVideoHookNative* p, IVideoHookCallback* pCallback)
    {
        VideoHookCallbackManaged foundCallback = null;
        List<VideoHookCallbackManaged> innerList = null;
        Monitor.Enter((object) GetVideoCallbackListObject((VideoHookCallbackList_Handle*) ((byte*) p + 8)));
        innerList = GetVideoCallbackListObject((VideoHookCallbackList_Handle*) ((byte*) p + 8));
        List<VideoHookCallbackManaged>.Enumerator enumerator = innerList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            VideoHookCallbackManaged currentCallback = enumerator.Current;
            if (currentCallback.GetNative() == pCallback)
            {
                foundCallback = currentCallback;
                break;
            }
        }
        Monitor.Exit((object) GetVideoCallbackListObject((VideoHookCallbackList_Handle*) ((byte*) p + 8)));
        return foundCallback;
    }

    /// <summary>
    /// Data callbacks use a separate list at +12 with its own lock, independent of the plain
    /// callback list at +8.
    /// </summary>
    internal static unsafe void VideoHookNativeAddDataCallbackToList(CVideoHookNative* p, VideoHookDataCallbackManaged dataCallback)
    {
        Monitor.Enter((object) GetVideoDataCallbackListObject((VideoHookDataCallbackList_Handle*) ((byte*) p + 12)));
        GetVideoDataCallbackList((VideoHookDataCallbackList_Handle*) ((byte*) p + 12)).Add(dataCallback);
        Monitor.Exit((object) GetVideoDataCallbackListObject((VideoHookDataCallbackList_Handle*) ((byte*) p + 12)));
    }

    /// <summary>
    /// Same lock-lookup-remove pattern as VideoHookNativeRemoveCallbackFromList, applied to the
    /// data callback list.
    /// </summary>
    internal static unsafe VideoHookDataCallbackManaged VideoHookNativeRemoveDataCallbackFromList(CVideoHookNative* p, IVideoHookDataCallback* pDataCallback)
    {
        Monitor.Enter((object) GetVideoDataCallbackListObject((VideoHookDataCallbackList_Handle*) ((byte*) p + 12)));
        VideoHookDataCallbackManaged callback = VideoHookNativeGetDataCallbackByPointer(p, pDataCallback);
        if (callback != null)
            GetVideoDataCallbackList((VideoHookDataCallbackList_Handle*) ((byte*) p + 12)).Remove(callback);
        Monitor.Exit((object) GetVideoDataCallbackListObject((VideoHookDataCallbackList_Handle*) ((byte*) p + 12)));
        return callback;
    }

    /// <summary>
    /// First-match linear search by native pointer under the data-list lock; returns null if
    /// nothing matches.
    /// </summary>
    internal static unsafe VideoHookDataCallbackManaged VideoHookNativeGetDataCallbackByPointer(CVideoHookNative* p, IVideoHookDataCallback* pDataCallback)
    {
        VideoHookDataCallbackManaged foundCallback = null;
        List<VideoHookDataCallbackManaged> innerList = null;
        Monitor.Enter((object) GetVideoDataCallbackListObject((VideoHookDataCallbackList_Handle*) ((byte*) p + 12)));
        innerList = GetVideoDataCallbackListObject((VideoHookDataCallbackList_Handle*) ((byte*) p + 12));
        List<VideoHookDataCallbackManaged>.Enumerator enumerator = innerList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            VideoHookDataCallbackManaged currentCallback = enumerator.Current;
            if (currentCallback.GetNative() == pDataCallback)
            {
                foundCallback = currentCallback;
                break;
            }
        }
        Monitor.Exit((object) GetVideoDataCallbackListObject((VideoHookDataCallbackList_Handle*) ((byte*) p + 12)));
        return foundCallback;
    }

    /// <summary>
    /// Returns the data callback list stored in the slot. The list must have been attached with
    /// SetVideoDataCallbackList before the add, remove and lookup methods run.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<VideoHookDataCallbackManaged> GetVideoDataCallbackList(VideoHookDataCallbackList_Handle* p)
    {
        return (List<VideoHookDataCallbackManaged>) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    /// <summary>
    /// Same read as GetVideoDataCallbackList. The result serves as the Monitor lock object.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<VideoHookDataCallbackManaged> GetVideoDataCallbackListObject(VideoHookDataCallbackList_Handle* p)
    {
        return (List<VideoHookDataCallbackManaged>) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe VideoHookDataCallbackList_Handle* SetVideoDataCallbackList(VideoHookDataCallbackList_Handle* p, List<VideoHookDataCallbackManaged> value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeVideoDataCallbackList(VideoHookDataCallbackList_Handle* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe VideoHookDataCallbackList_Handle* AllocVideoDataCallbackList(VideoHookDataCallbackList_Handle* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    /// <summary>
    /// Returns the callback list stored in the slot at +8 of CVideoHookNative.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<VideoHookCallbackManaged> GetVideoCallbackList(VideoHookCallbackList_Handle* p)
    {
        return (List<VideoHookCallbackManaged>) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    /// <summary>
    /// Same read as GetVideoCallbackList, used as the lock object.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<VideoHookCallbackManaged> GetVideoCallbackListObject(VideoHookCallbackList_Handle* p)
    {
        return (List<VideoHookCallbackManaged>) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe VideoHookCallbackList_Handle* SetVideoCallbackList(VideoHookCallbackList_Handle* p, List<VideoHookCallbackManaged> value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeVideoCallbackList(VideoHookCallbackList_Handle* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe VideoHookCallbackList_Handle* AllocVideoCallbackList(VideoHookCallbackList_Handle* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    /// <summary>
    /// Returns the managed video hook to which every VideoHookNative* method forwards.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IVideoHook GetVideoHook(IVideoHook_Handle* p)
    {
        return (MetaWebEx.IVideoHook) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe IVideoHook_Handle* SetVideoHook(IVideoHook_Handle* p, MetaWebEx.IVideoHook value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeVideoHook(IVideoHook_Handle* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe IVideoHook_Handle* AllocVideoHook(IVideoHook_Handle* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    /// <summary>
    /// The listener handle sits at +4 inside CHookingVideoRecorderListenerNative; each OnXxx method
    /// forwards to the managed listener.
    /// </summary>
    internal static unsafe void HookingVideoRecorderListenerOnRecordingStarted(CHookingVideoRecorderListenerNative* p, uint id)
    {
        GetHookingVideoRecorderListener((IHookingVideoRecorderListener_Handle*) ((byte*) p + 4)).OnVideoRecordingStarted((int) id);
    }

    /// <summary>
    /// The native int duration is widened to long for the managed listener, with no change in
    /// value.
    /// </summary>
    internal static unsafe void HookingVideoRecorderListenerOnRecordingProgress(CHookingVideoRecorderListenerNative* p, uint id, int recordedDuration)
    {
        GetHookingVideoRecorderListener((IHookingVideoRecorderListener_Handle*) ((byte*) p + 4)).OnVideoRecordingProgress((int) id, (long) recordedDuration);
    }

    /// <summary>
    /// Copies the native scalar arguments into a managed ThumbnailProperties before notifying the
    /// listener.
    /// </summary>
    internal static unsafe void HookingVideoRecorderListenerOnThumbnailProperties(
        CHookingVideoRecorderListenerNative* p,
        uint id,
        uint fourCC,
        int width,
        int height,
        int bitsPerPixel,
        [MarshalAs(UnmanagedType.U1)] bool isUpsideDown)
    {
        MetaWebEx.ThumbnailProperties thumbnailProperties = new MetaWebEx.ThumbnailProperties();
        thumbnailProperties.FourCC = fourCC;
        thumbnailProperties.Width = width;
        thumbnailProperties.Height = height;
        thumbnailProperties.BitsPerPixel = bitsPerPixel;
        thumbnailProperties.IsUpsideDown = isUpsideDown;
        GetHookingVideoRecorderListener((IHookingVideoRecorderListener_Handle*) ((byte*) p + 4)).OnVideoRecordingThumbnailProperties((int) id, thumbnailProperties);
    }

    /// <summary>
    /// The Thumbnail carries the native address and size rather than a managed array. The listener
    /// therefore reads memory owned by the native caller.
    /// </summary>
    internal static unsafe void HookingVideoRecorderListenerOnThumbnail(
        CHookingVideoRecorderListenerNative* p,
        uint id,
        byte* pBuffer,
        uint bufferSize)
    {
        MetaWebEx.Thumbnail thumbnail = new MetaWebEx.Thumbnail();
        thumbnail.BufferPtr = new IntPtr((void*) pBuffer);
        thumbnail.BufferSize = bufferSize;
        GetHookingVideoRecorderListener((IHookingVideoRecorderListener_Handle*) ((byte*) p + 4)).OnVideoRecordingThumbnail((int) id, thumbnail);
    }

    /// <summary>
    /// The native status is converted to its managed form before being passed on.
    /// </summary>
    internal static unsafe void HookingVideoRecorderListenerOnCaptureStatus(
        CHookingVideoRecorderListenerNative* p,
        uint streamId,
        CVideoCaptureStatus* videoCaptureStatus)
    {
        GetHookingVideoRecorderListener((IHookingVideoRecorderListener_Handle*) ((byte*) p + 4)).OnVideoRecordingCaptureStatus((int) streamId, VideoCaptureStatusFromNative(videoCaptureStatus));
    }

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IHookingVideoRecorderListener GetHookingVideoRecorderListener(IHookingVideoRecorderListener_Handle* p)
    {
        return (MetaWebEx.IHookingVideoRecorderListener) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe IHookingVideoRecorderListener_Handle* SetHookingVideoRecorderListener(IHookingVideoRecorderListener_Handle* p, MetaWebEx.IHookingVideoRecorderListener value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHookingVideoRecorderListener(IHookingVideoRecorderListener_Handle* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe IHookingVideoRecorderListener_Handle* AllocHookingVideoRecorderListener(IHookingVideoRecorderListener_Handle* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    /// <summary>
    /// The average frame rate is read directly as a double stored at byte offset 32 of the
    /// calculator.
    /// </summary>
    internal static unsafe double FrameRateCalculatorGetAverageFrameRate(CLastNSecAverageCapturedFrameRateCalculator* p)
    {
        return *(double*) ((byte*) p + 32);
    }

    internal static unsafe std._Container_proxy* AllocateContainerProxies(std.ip* _this, uint _Count)
    {
        if (_Count > 536870911U)
            ThrowBadArrayNewLength();
        uint byteCount = _Count * 8U;
        return (std._Container_proxy*) (byteCount >= 4096U ? AllocateAlignedBlock(byteCount) : (byteCount != 0U ? @new(byteCount) : null));
    }

    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample* AllocateFrameRateSamples(
        std.im* _this,
        uint _Count)
    {
        if (_Count > 134217727U)
            ThrowBadArrayNewLength();
        uint byteCount = _Count * 32U;
        return (CLastNSecAverageCapturedFrameRateCalculator.Sample*) (byteCount >= 4096U ? AllocateAlignedBlock(byteCount) : (byteCount != 0U ? @new(byteCount) : null));
    }

    /// <summary>
    /// Elements are 4-byte pointers, and the limit 1073741823 keeps _Count * 4 within uint. For
    /// example, _Count 1024 gives 4096 bytes and takes the aligned path.
    /// </summary>
    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** AllocateFrameRateSamplePointers(
        std.io* _this,
        uint _Count)
    {
        if (_Count > 1073741823U)
            ThrowBadArrayNewLength();
        uint byteCount = _Count * 4U;
        return (CLastNSecAverageCapturedFrameRateCalculator.Sample**) (byteCount >= 4096U ? AllocateAlignedBlock(byteCount) : (byteCount != 0U ? @new(byteCount) : null));
    }

    /// <summary>
    /// Forwards through CopyFrameRateSamplePointersByMemmove to a single memmove of the whole
    /// range.
    /// </summary>
    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** CopyFrameRateSamplePointers(
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _First,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Last,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Dest)
    {
        return CopyFrameRateSamplePointersByMemmove(_First, _Last, _Dest);
    }

    /// <summary>
    /// Computes the end as _UFirst plus _Count * 4 bytes and passes the range to ZeroRange. For
    /// example, _Count 3 gives an end 12 bytes past _UFirst.
    /// </summary>
    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** ZeroFrameRateSamplePointers(
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _UFirst,
        uint _Count)
    {
        return ZeroRange(_UFirst, (CLastNSecAverageCapturedFrameRateCalculator.Sample**) ((byte*) _UFirst + (int) (_Count * 4U)));
    }

    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** CopyFrameRateSamplePointersByMemmove(
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _First,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Last,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Dest)
    {
        return MemmoveFrameRateSamplePointers(_First, _Last, _Dest);
    }

    /// <summary>
    /// Copies the byte length of the range [_First, _Last) with memmove, so overlapping source and
    /// destination are handled. It returns the address just past the last element written; for
    /// example, 5 pointers copy 20 bytes and the result is dest + 20.
    /// </summary>
    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** MemmoveFrameRateSamplePointers(
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _First,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Last,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Dest)
    {
        sbyte* first = (sbyte*) _First;
        sbyte* last = (sbyte*) _Last;
        sbyte* dest = (sbyte*) _Dest;
        uint byteCount = (uint) (last - first);
        memmove((void*) dest, (void*) first, byteCount);
        return (CLastNSecAverageCapturedFrameRateCalculator.Sample**) (dest + (int) byteCount);
    }

    /// <summary>
    /// Reads the progress value as a 64-bit integer at byte offset 16.
    /// </summary>
    internal static unsafe long LooseSimpleDownloadProgressGetProgress(CLooseSimpleDownloadProgress* p)
    {
        return *(long*) ((byte*) p + 16);
    }

    /// <summary>
    /// Stores the ignore list without a null check. The Add and Remove methods below check for a
    /// null target themselves.
    /// </summary>
    internal static unsafe void NetSnifferUrlIgnoreListSetIgnoreList(CNetSnifferUrlIgnoreList* p, MetaWebEx.IUrlIgnoreList urlIgnoreList)
    {
        SetUrlIgnoreList((IUrlIgnoreList_Handle*) ((byte*) p + 4), urlIgnoreList);
    }

    /// <summary>
    /// With no list attached the call is silently ignored. Otherwise the null-terminated UTF-16
    /// string is copied into a managed string before it is forwarded.
    /// </summary>
    internal static unsafe void NetSnifferUrlIgnoreListAddUrl(CNetSnifferUrlIgnoreList* p, char* url)
    {
        if (GetUrlIgnoreListObject((IUrlIgnoreList_Handle*) ((byte*) p + 4)) == null)
            return;
        GetUrlIgnoreList((IUrlIgnoreList_Handle*) ((byte*) p + 4)).AddUrl(new string(url));
    }

    internal static unsafe void NetSnifferUrlIgnoreListRemoveUrl(CNetSnifferUrlIgnoreList* p, char* url)
    {
        if (GetUrlIgnoreListObject((IUrlIgnoreList_Handle*) ((byte*) p + 4)) == null)
            return;
        GetUrlIgnoreList((IUrlIgnoreList_Handle*) ((byte*) p + 4)).RemoveUrl(new string(url));
    }

    /// <summary>
    /// Same null-target guard. The isIgnoreSubhosts flag is passed through unchanged.
    /// </summary>
    internal static unsafe void NetSnifferUrlIgnoreListAddHost(
        CNetSnifferUrlIgnoreList* p,
        char* szHost,
        [MarshalAs(UnmanagedType.U1)] bool isIgnoreSubhosts)
    {
        if (GetUrlIgnoreListObject((IUrlIgnoreList_Handle*) ((byte*) p + 4)) == null)
            return;
        GetUrlIgnoreList((IUrlIgnoreList_Handle*) ((byte*) p + 4)).AddHost(new string(szHost), isIgnoreSubhosts);
    }

    /// <summary>
    /// Same guard as the other ignore-list methods. Removal is handed to the managed list by host
    /// string.
    /// </summary>
    internal static unsafe void NetSnifferUrlIgnoreListRemoveHost(CNetSnifferUrlIgnoreList* p, char* szHost)
    {
        if (GetUrlIgnoreListObject((IUrlIgnoreList_Handle*) ((byte*) p + 4)) == null)
            return;
        GetUrlIgnoreList((IUrlIgnoreList_Handle*) ((byte*) p + 4)).RemoveHost(new string(szHost));
    }
}
