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
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memmove", SetLastError = true)]
    internal static extern unsafe void* memmove(void* destination, void* source, uint count);

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IAudioHook byb(ka* p)
    {
        return (MetaWebEx.IAudioHook) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ka* byc(ka* p, MetaWebEx.IAudioHook value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void byd(ka* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ka* bye(ka* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    internal static unsafe void byk(CHookEngineNative* p, MetaWebEx.IHookEngine hookEngine)
    {
        byq((kb*) ((byte*) p + 4), hookEngine);
        if (byp((kb*) ((byte*) p + 4)) == null)
            return;
        AudioHookNativeSetHook((CaptureCore.CAudioHookNative*) ((byte*) p + 8), byo((kb*) ((byte*) p + 4)).GetAudioHook());
        bzk((CVideoHookNative*) ((byte*) p + 24), byo((kb*) ((byte*) p + 4)).GetVideoHook());
        byy((CVideoFrameConverterNative*) ((byte*) p + 40), byo((kb*) ((byte*) p + 4)).GetVideoFrameConverter());
    }

    internal static unsafe IAudioHook* byl(CHookEngineNative* p)
    {
        return (IAudioHook*) ((byte*) p + 8);
    }

    internal static unsafe IVideoHook* bym(CHookEngineNative* p)
    {
        return (IVideoHook*) ((byte*) p + 24);
    }

    internal static unsafe IVideoFrameConverter* byn(CHookEngineNative* p)
    {
        return (IVideoFrameConverter*) ((byte*) p + 40);
    }

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IHookEngine byo(kb* p)
    {
        return (MetaWebEx.IHookEngine) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IHookEngine byp(kb* p)
    {
        return (MetaWebEx.IHookEngine) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe kb* byq(kb* p, MetaWebEx.IHookEngine value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void byr(kb* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe kb* bys(kb* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    internal static unsafe void byy(CVideoFrameConverterNative* p, MetaWebEx.IVideoFrameConverter videoFrameConverter)
    {
        bzb((kc*) ((byte*) p + 4), videoFrameConverter);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool byz(
        CVideoFrameConverterNative* p,
        byte* pData,
        uint dwSize,
        uint* dwOutSize,
        byte* pSrcData,
        VideoFrameDesc* srcDesc)
    {
        MetaWebEx.VideoFrameDesc managedStruct = NativToMw_ManagedVideoFrameDescFromNative(srcDesc);
        uint hr = 0;
        bool flag = bza((kc*) ((byte*) p + 4)).ConvertToRgb(new IntPtr((void*) pData), dwSize, ref hr, new IntPtr((void*) pSrcData), managedStruct);
        if (dwOutSize != null)
            *(int*) dwOutSize = (int) hr;
        return flag;
    }

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IVideoFrameConverter bza(kc* p)
    {
        return (MetaWebEx.IVideoFrameConverter) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe kc* bzb(kc* p, MetaWebEx.IVideoFrameConverter value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void bzc(kc* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe kc* bzd(kc* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    internal static unsafe void bze(VideoFrameDesc* p)
    {
        *(int*) p = 0;
        *(int*) ((byte*) p + 4) = 0;
        *(int*) ((byte*) p + 8) = 0;
        *(int*) ((byte*) p + 12) = 0;
        *(int*) ((byte*) p + 16) = 0;
        *(int*) ((byte*) p + 20) = 0;
        *(int*) ((byte*) p + 24) = 0;
    }

    internal static unsafe void bzk(CVideoHookNative* p, MetaWebEx.IVideoHook videoHook)
    {
        cap((kf*) ((byte*) p + 4), videoHook);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bzm(CVideoHookNative* p)
    {
        return cao((kf*) ((byte*) p + 4)).Eject();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bzn(CVideoHookNative* p)
    {
        return cao((kf*) ((byte*) p + 4)).IsInjected();
    }

    internal static unsafe void bzo(CVideoHookNative* p, IVideoHookCallback* pCallback)
    {
        VideoHookCallbackManaged vcbm = new VideoHookCallbackManaged(pCallback);
        bzy(p, vcbm);
        cao((kf*) ((byte*) p + 4)).AddCallback((MetaWebEx.IVideoHookCallback) vcbm);
    }

    internal static unsafe void bzp(CVideoHookNative* p, IVideoHookCallback* pCallback)
    {
        VideoHookCallbackManaged callback = bzz(p, pCallback);
        if (callback == null)
            return;
        cao((kf*) ((byte*) p + 4)).RemoveCallback((MetaWebEx.IVideoHookCallback) callback);
    }

    internal static unsafe void bzq(CVideoHookNative* p, IVideoHookDataCallback* pDataCallback)
    {
        VideoHookDataCallbackManaged callback = new VideoHookDataCallbackManaged(pDataCallback);
        cab(p, callback);
        cao((kf*) ((byte*) p + 4)).AddDataCallback((MetaWebEx.IVideoHookDataCallback) callback);
    }

    internal static unsafe void bzr(CVideoHookNative* p, IVideoHookDataCallback* pDataCallback)
    {
        VideoHookDataCallbackManaged callback = cac(p, pDataCallback);
        if (callback == null)
            return;
        cao((kf*) ((byte*) p + 4)).RemoveDataCallback((MetaWebEx.IVideoHookDataCallback) callback);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bzs(CVideoHookNative* p, uint id, double frameRate)
    {
        return cao((kf*) ((byte*) p + 4)).PrepareStream((int) id, frameRate);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bzt(CVideoHookNative* p, uint id)
    {
        return cao((kf*) ((byte*) p + 4)).UnprepareStream((int) id);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bzu(CVideoHookNative* p, uint id)
    {
        return cao((kf*) ((byte*) p + 4)).StartStream((int) id);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bzv(CVideoHookNative* p, uint id)
    {
        return cao((kf*) ((byte*) p + 4)).StopStream((int) id);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bzw(CVideoHookNative* p, uint id, VideoHookStreamDesc* videoDesc)
    {
        MetaWebEx.VideoHookStreamDesc vsd = new MetaWebEx.VideoHookStreamDesc();
        bool streamDesc = cao((kf*) ((byte*) p + 4)).GetStreamDesc((int) id, ref vsd);
        MwToNativ_NativeVideoInfoFromMw(vsd, videoDesc);
        return streamDesc;
    }

    internal static unsafe double bzx(CVideoHookNative* p)
    {
        return cao((kf*) ((byte*) p + 4)).GetDetectedMovieFramerate();
    }

    internal static unsafe void bzy(CVideoHookNative* p, VideoHookCallbackManaged callback)
    {
        Monitor.Enter((object) cak((ke*) ((byte*) p + 8)));
        caj((ke*) ((byte*) p + 8)).Add(callback);
        Monitor.Exit((object) cak((ke*) ((byte*) p + 8)));
    }

    internal static unsafe VideoHookCallbackManaged bzz(CVideoHookNative* p, IVideoHookCallback* pCallback)
    {
        Monitor.Enter((object) cak((ke*) ((byte*) p + 8)));
        VideoHookCallbackManaged hookCallbackManaged = caa(p, pCallback);
        if (hookCallbackManaged != null)
            caj((ke*) ((byte*) p + 8)).Remove(hookCallbackManaged);
        Monitor.Exit((object) cak((ke*) ((byte*) p + 8)));
        return hookCallbackManaged;
    }

    internal static unsafe VideoHookCallbackManaged caa(CVideoHookNative* p, IVideoHookCallback* pCallback)
    {
        VideoHookCallbackManaged foundCallback = null;
        List<VideoHookCallbackManaged> innerList = null;
        Monitor.Enter((object) cak((ke*) ((byte*) p + 8)));
        innerList = cak((ke*) ((byte*) p + 8));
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
        Monitor.Exit((object) cak((ke*) ((byte*) p + 8)));
        return foundCallback;
    }

    internal static unsafe void cab(CVideoHookNative* p, VideoHookDataCallbackManaged dataCallback)
    {
        Monitor.Enter((object) caf((kd*) ((byte*) p + 12)));
        cae((kd*) ((byte*) p + 12)).Add(dataCallback);
        Monitor.Exit((object) caf((kd*) ((byte*) p + 12)));
    }

    internal static unsafe VideoHookDataCallbackManaged cac(CVideoHookNative* p, IVideoHookDataCallback* pDataCallback)
    {
        Monitor.Enter((object) caf((kd*) ((byte*) p + 12)));
        VideoHookDataCallbackManaged callback = cad(p, pDataCallback);
        if (callback != null)
            cae((kd*) ((byte*) p + 12)).Remove(callback);
        Monitor.Exit((object) caf((kd*) ((byte*) p + 12)));
        return callback;
    }

    internal static unsafe VideoHookDataCallbackManaged cad(CVideoHookNative* p, IVideoHookDataCallback* pDataCallback)
    {
        VideoHookDataCallbackManaged foundCallback = null;
        List<VideoHookDataCallbackManaged> innerList = null;
        Monitor.Enter((object) caf((kd*) ((byte*) p + 12)));
        innerList = caf((kd*) ((byte*) p + 12));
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
        Monitor.Exit((object) caf((kd*) ((byte*) p + 12)));
        return foundCallback;
    }

    [SecuritySafeCritical]
    internal static unsafe List<VideoHookDataCallbackManaged> cae(kd* p)
    {
        return (List<VideoHookDataCallbackManaged>) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecuritySafeCritical]
    internal static unsafe List<VideoHookDataCallbackManaged> caf(kd* p)
    {
        return (List<VideoHookDataCallbackManaged>) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe kd* cag(kd* p, List<VideoHookDataCallbackManaged> value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void cah(kd* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe kd* cai(kd* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    [SecuritySafeCritical]
    internal static unsafe List<VideoHookCallbackManaged> caj(ke* p)
    {
        return (List<VideoHookCallbackManaged>) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecuritySafeCritical]
    internal static unsafe List<VideoHookCallbackManaged> cak(ke* p)
    {
        return (List<VideoHookCallbackManaged>) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ke* cal(ke* p, List<VideoHookCallbackManaged> value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void cam(ke* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ke* can(ke* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IVideoHook cao(kf* p)
    {
        return (MetaWebEx.IVideoHook) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe kf* cap(kf* p, MetaWebEx.IVideoHook value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void caq(kf* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe kf* car(kf* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    internal static unsafe void cax(CHookingVideoRecorderListenerNative* p, uint id)
    {
        cbd((kg*) ((byte*) p + 4)).OnVideoRecordingStarted((int) id);
    }

    internal static unsafe void caz(CHookingVideoRecorderListenerNative* p, uint id, int recordedDuration)
    {
        cbd((kg*) ((byte*) p + 4)).OnVideoRecordingProgress((int) id, (long) recordedDuration);
    }

    internal static unsafe void cba(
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
        cbd((kg*) ((byte*) p + 4)).OnVideoRecordingThumbnailProperties((int) id, thumbnailProperties);
    }

    internal static unsafe void cbb(
        CHookingVideoRecorderListenerNative* p,
        uint id,
        byte* pBuffer,
        uint bufferSize)
    {
        MetaWebEx.Thumbnail thumbnail = new MetaWebEx.Thumbnail();
        thumbnail.BufferPtr = new IntPtr((void*) pBuffer);
        thumbnail.BufferSize = bufferSize;
        cbd((kg*) ((byte*) p + 4)).OnVideoRecordingThumbnail((int) id, thumbnail);
    }

    internal static unsafe void cbc(
        CHookingVideoRecorderListenerNative* p,
        uint streamId,
        CVideoCaptureStatus* videoCaptureStatus)
    {
        cbd((kg*) ((byte*) p + 4)).OnVideoRecordingCaptureStatus((int) streamId, Video_Capture_Status_From_Native_VideoCaptureStatus(videoCaptureStatus));
    }

    [SecuritySafeCritical]
    internal static unsafe MetaWebEx.IHookingVideoRecorderListener cbd(kg* p)
    {
        return (MetaWebEx.IHookingVideoRecorderListener) ((GCHandle) new IntPtr((int) *(uint*) p)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe kg* cbe(kg* p, MetaWebEx.IHookingVideoRecorderListener value)
    {
        GCHandle handle = (GCHandle) new IntPtr((int) *(uint*) p);
        handle.Target = (object) value;
        return p;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void cbf(kg* p)
    {
        ((GCHandle) new IntPtr((int) *(uint*) p)).Free();
        *(int*) p = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe kg* cbg(kg* p)
    {
        IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
        *(int*) p = intPtr.ToInt32();
        return p;
    }

    internal static unsafe double cbm(CLastNSecAverageCapturedFrameRateCalculator* p)
    {
        return *(double*) ((byte*) p + 32);
    }

    internal static unsafe std._Container_proxy* cbt(std.ip* _this, uint _Count)
    {
        if (_Count > 536870911U)
            aza();
        uint byteCount = _Count * 8U;
        return (std._Container_proxy*) (byteCount >= 4096U ? azb(byteCount) : (byteCount != 0U ? @new(byteCount) : null));
    }

    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample* cbv(
        std.im* _this,
        uint _Count)
    {
        if (_Count > 134217727U)
            aza();
        uint byteCount = _Count * 32U;
        return (CLastNSecAverageCapturedFrameRateCalculator.Sample*) (byteCount >= 4096U ? azb(byteCount) : (byteCount != 0U ? @new(byteCount) : null));
    }

    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** cbx(
        std.io* _this,
        uint _Count)
    {
        if (_Count > 1073741823U)
            aza();
        uint byteCount = _Count * 4U;
        return (CLastNSecAverageCapturedFrameRateCalculator.Sample**) (byteCount >= 4096U ? azb(byteCount) : (byteCount != 0U ? @new(byteCount) : null));
    }

    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** cby(
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _First,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Last,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Dest)
    {
        return cca(_First, _Last, _Dest);
    }

    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** cbz(
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _UFirst,
        uint _Count)
    {
        return ccb(_UFirst, (CLastNSecAverageCapturedFrameRateCalculator.Sample**) ((byte*) _UFirst + (int) (_Count * 4U)));
    }

    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** cca(
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _First,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Last,
        CLastNSecAverageCapturedFrameRateCalculator.Sample** _Dest)
    {
        return ccc(_First, _Last, _Dest);
    }

    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** ccc(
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

    internal static unsafe long ccj(CLooseSimpleDownloadProgress* p)
    {
        return *(long*) ((byte*) p + 16);
    }

    internal static unsafe void ccp(CNetSnifferUrlIgnoreList* p, MetaWebEx.IUrlIgnoreList urlIgnoreList)
    {
        ccw((kq*) ((byte*) p + 4), urlIgnoreList);
    }

    internal static unsafe void ccq(CNetSnifferUrlIgnoreList* p, char* url)
    {
        if (ccv((kq*) ((byte*) p + 4)) == null)
            return;
        ccu((kq*) ((byte*) p + 4)).AddUrl(new string(url));
    }

    internal static unsafe void ccr(CNetSnifferUrlIgnoreList* p, char* url)
    {
        if (ccv((kq*) ((byte*) p + 4)) == null)
            return;
        ccu((kq*) ((byte*) p + 4)).RemoveUrl(new string(url));
    }

    internal static unsafe void ccs(
        CNetSnifferUrlIgnoreList* p,
        char* szHost,
        [MarshalAs(UnmanagedType.U1)] bool isIgnoreSubhosts)
    {
        if (ccv((kq*) ((byte*) p + 4)) == null)
            return;
        ccu((kq*) ((byte*) p + 4)).AddHost(new string(szHost), isIgnoreSubhosts);
    }

    internal static unsafe void cct(CNetSnifferUrlIgnoreList* p, char* szHost)
    {
        if (ccv((kq*) ((byte*) p + 4)) == null)
            return;
        ccu((kq*) ((byte*) p + 4)).RemoveHost(new string(szHost));
    }
}
