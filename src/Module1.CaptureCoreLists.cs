using System.Runtime.InteropServices;

partial class Module1
{
    // CIdList: count at +0, capacity at +4, the ids at +8
    internal static unsafe void IdList_Add(CaptureCore.CIdList* list, uint id)
    {
        int count = *(int*)(list);
        int capacity = *(int*)((nint)list+4);
        if (count==capacity) {
            int newCapacity = capacity==0 ? 8 : capacity*2;
            uint* newIds = (uint*)(@new((uint)(newCapacity*4)));
            uint* ids = (uint*)(*(int*)((nint)list+8));
            for (int index = 0; index<count; index++) {
                newIds[index] = ids[index];
            }
            free(ids);
            *(int*)((nint)list+8) = (int)(newIds);
            *(int*)((nint)list+4) = newCapacity;
        }
        ((uint*)(*(int*)((nint)list+8)))[count] = id;
        *(int*)(list) = count+1;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IdList_Contains(CaptureCore.CIdList* list, uint id)
    {
        int count = *(int*)(list);
        uint* ids = (uint*)(*(int*)((nint)list+8));
        for (int index = 0; index<count; index++) {
            if (ids[index]==id) {
                return true;
            }
        }
        return false;
    }
    internal static unsafe void IdList_Remove(CaptureCore.CIdList* list, uint id)
    {
        int count = *(int*)(list);
        uint* ids = (uint*)(*(int*)((nint)list+8));
        for (int index = 0; index<count; index++) {
            if (ids[index]==id) {
                ids[index] = ids[count-1];
                *(int*)(list) = count-1;
                return;
            }
        }
    }
    internal static unsafe void IdList_Clear(CaptureCore.CIdList* list)
    {
        free(*(int*)((nint)list+8));
        *(int*)(list) = 0;
        *(int*)((nint)list+4) = 0;
        *(int*)((nint)list+8) = 0;
    }
    // CHWndList: the capture core's windows, kept as a CIdList of their handles
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HWndListContains(CHWndList* list, HWND__* hwnd)
    {
        return IdList_Contains((CaptureCore.CIdList*)list, (uint)(hwnd));
    }
    // the stream recorder's mute and volume, kept in the capture core's statics
    static bool s_streamRecorderMuted;
    static int s_streamRecorderVolume = 50;
    internal static int GetStreamRecorderVolume()
    {
        return s_streamRecorderVolume;
    }
    internal static void SetStreamRecorderVolume(int volume)
    {
        s_streamRecorderVolume = volume;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStreamRecorderMuted()
    {
        return s_streamRecorderMuted;
    }
    internal static void SetStreamRecorderMuted([MarshalAs(UnmanagedType.U1)] bool muted)
    {
        s_streamRecorderMuted = muted;
    }
    // the engine's audio stream descriptor into the native one: its wave format, and its name into the CString at +20
    internal static unsafe void AudioHookStreamDescToNative(MetaWebEx.AudioHookStreamDesc desc, CaptureCore.AudioHookStreamDesc* audioDesc)
    {
        WaveFormatExToNative(desc.Format, (tWAVEFORMATEX*)(audioDesc));
        fixed (char* name = desc.Name) {
            ATL.SetString((ATL.ac*)((nint)audioDesc+20), name);
        }
    }
    // the post-processing job's params (+12): bit 0 the job has video, bit 1 the job converts
    const int JobParamHasVideo = 1;
    const int JobParamIsConverted = 2;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PPQJobIsConverted(CCaptureCorePPQJob* p)
    {
        return (*(int*)((nint)p+12)&JobParamIsConverted)!=0;
    }
    // whether a job is deleted on success: the rule of PPQJobDeletesJobOnSuccess,
    // on a job made of these params and this item
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DeletesJobOnSuccess(int jobParam, CaptureCore.CaptureCoreTormeraItem item)
    {
        CCaptureCorePPQJob* job = (CCaptureCorePPQJob*)(@new(20));
        *(int*)((nint)job+12) = jobParam;
        SetCaptureCoreItem(AllocCaptureCoreItem((GcRootCaptureCoreItem*)((nint)job+16)), item);
        bool result = PPQJobDeletesJobOnSuccess(job, (jobParam&JobParamHasVideo)!=0);
        FreeCaptureCoreItem((GcRootCaptureCoreItem*)((nint)job+16));
        delete(job, 20);
        return result;
    }
    // a job may run when its item is not to be skipped and has finished recording or downloading
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckJobCondition(int jobParam, CaptureCore.CaptureCoreTormeraItem item)
    {
        if (item.coreItem.ToBeSkipped) {
            return false;
        }
        IPostProcessingQueue.CJob.eStates state = item.GetDownloadingStatus();
        return state==IPostProcessingQueue.CJob.eStates.eStreamDownloaded||state==IPostProcessingQueue.CJob.eStates.eFinished;
    }
}
