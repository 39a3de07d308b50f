using System;
using System.Runtime.InteropServices;
using PostProcessing;

internal partial class Module1
{
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static IPostProcessing biv(PostProcessingDeviceManaged_Handle* p)
    {
        IPostProcessing q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((IPostProcessing)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static PostProcessingDeviceManaged_Handle* biw(PostProcessingDeviceManaged_Handle* p, IPostProcessing q)
    {
        PostProcessingDeviceManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((IPostProcessing)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bix(PostProcessingDeviceManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static PostProcessingDeviceManaged_Handle* biy(PostProcessingDeviceManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static PlaybackDeviceProvider biz(PlaybackDeviceProviderManaged_Handle* p)
    {
        PlaybackDeviceProvider q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((PlaybackDeviceProvider)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static PlaybackDeviceProviderManaged_Handle* bja(PlaybackDeviceProviderManaged_Handle* p, PlaybackDeviceProvider q)
    {
        PlaybackDeviceProviderManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((PlaybackDeviceProvider)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bjb(PlaybackDeviceProviderManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static PlaybackDeviceProviderManaged_Handle* bjc(PlaybackDeviceProviderManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DriverChecker bjd(DriverCheckerManaged_Handle* p)
    {
        DriverChecker q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((DriverChecker)(gch.Target));
        return q;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DriverChecker bje(DriverCheckerManaged_Handle* p)
    {
        DriverChecker q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((DriverChecker)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static DriverCheckerManaged_Handle* bjf(DriverCheckerManaged_Handle* p, DriverChecker q)
    {
        DriverCheckerManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((DriverChecker)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bjg(DriverCheckerManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DriverCheckerManaged_Handle* bjh(DriverCheckerManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreAsyncer bji(CaptureCoreAsyncerManaged_Handle* p)
    {
        CaptureCoreAsyncer q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCoreAsyncer)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static CaptureCoreAsyncerManaged_Handle* bjj(CaptureCoreAsyncerManaged_Handle* p, CaptureCoreAsyncer q)
    {
        CaptureCoreAsyncerManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((CaptureCoreAsyncer)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bjk(CaptureCoreAsyncerManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreAsyncerManaged_Handle* bjl(CaptureCoreAsyncerManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static SystemDefaultPlaybackDeviceResetterManaged bjm(SystemDefaultPlaybackDeviceResetterManaged_Handle* p)
    {
        SystemDefaultPlaybackDeviceResetterManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((SystemDefaultPlaybackDeviceResetterManaged)(gch.Target));
        return q;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static SystemDefaultPlaybackDeviceResetterManaged bjn(SystemDefaultPlaybackDeviceResetterManaged_Handle* p)
    {
        SystemDefaultPlaybackDeviceResetterManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((SystemDefaultPlaybackDeviceResetterManaged)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static SystemDefaultPlaybackDeviceResetterManaged_Handle* bjo(SystemDefaultPlaybackDeviceResetterManaged_Handle* p, SystemDefaultPlaybackDeviceResetterManaged q)
    {
        SystemDefaultPlaybackDeviceResetterManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((SystemDefaultPlaybackDeviceResetterManaged)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bjp(SystemDefaultPlaybackDeviceResetterManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static SystemDefaultPlaybackDeviceResetterManaged_Handle* bjq(SystemDefaultPlaybackDeviceResetterManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static HookingVideoRecorderManaged bjr(HookingVideoRecorderManager_Handle* p)
    {
        HookingVideoRecorderManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((HookingVideoRecorderManaged)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static HookingVideoRecorderManager_Handle* bjs(HookingVideoRecorderManager_Handle* p, HookingVideoRecorderManaged q)
    {
        HookingVideoRecorderManager_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((HookingVideoRecorderManaged)(q));
        r = p;
        return r;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void bjt(HookingVideoRecorderManager_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static HookingVideoRecorderManager_Handle* bju(HookingVideoRecorderManager_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static EqualizersManagerManaged bjv(EqualizersManagerManaged_Handle* p)
    {
        EqualizersManagerManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((EqualizersManagerManaged)(gch.Target));
        return q;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static EqualizersManagerManaged_Handle* bjw(EqualizersManagerManaged_Handle* p, EqualizersManagerManaged q)
    {
        EqualizersManagerManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((EqualizersManagerManaged)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bjx(EqualizersManagerManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static EqualizersManagerManaged_Handle* bjy(EqualizersManagerManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static EncodingBackendManaged bjz(EncodingBackendManaged_Handle* p)
    {
        EncodingBackendManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((EncodingBackendManaged)(gch.Target));
        return q;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static EncodingBackendManaged_Handle* bka(EncodingBackendManaged_Handle* p, EncodingBackendManaged q)
    {
        EncodingBackendManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((EncodingBackendManaged)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bkb(EncodingBackendManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static EncodingBackendManaged_Handle* bkc(EncodingBackendManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static MediaFileFactoryManaged bkd(MediaFileFactoryManaged_Handle* p)
    {
        MediaFileFactoryManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((MediaFileFactoryManaged)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static MediaFileFactoryManaged_Handle* bke(MediaFileFactoryManaged_Handle* p, MediaFileFactoryManaged q)
    {
        MediaFileFactoryManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((MediaFileFactoryManaged)(q));
        r = p;
        return r;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void bkf(MediaFileFactoryManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static MediaFileFactoryManaged_Handle* bkg(MediaFileFactoryManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static TagsReaderFactoryManaged bkh(TagsReaderFactoryManaged_Handle* p)
    {
        TagsReaderFactoryManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((TagsReaderFactoryManaged)(gch.Target));
        return q;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static TagsReaderFactoryManaged_Handle* bki(TagsReaderFactoryManaged_Handle* p, TagsReaderFactoryManaged q)
    {
        TagsReaderFactoryManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((TagsReaderFactoryManaged)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bkj(TagsReaderFactoryManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static TagsReaderFactoryManaged_Handle* bkk(TagsReaderFactoryManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreTextProvider bkl(CaptureCoreTextProviderManaged_Handle* p)
    {
        CaptureCoreTextProvider q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCoreTextProvider)(gch.Target));
        return q;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static CaptureCoreTextProviderManaged_Handle* bkm(CaptureCoreTextProviderManaged_Handle* p, CaptureCoreTextProvider q)
    {
        CaptureCoreTextProviderManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((CaptureCoreTextProvider)(q));
        r = p;
        return r;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void bkn(CaptureCoreTextProviderManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreTextProviderManaged_Handle* bko(CaptureCoreTextProviderManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static ProxyRetrieverManaged bkp(ProxyRetrieverManaged_Handle* p)
    {
        ProxyRetrieverManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((ProxyRetrieverManaged)(gch.Target));
        return q;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static ProxyRetrieverManaged_Handle* bkq(ProxyRetrieverManaged_Handle* p, ProxyRetrieverManaged q)
    {
        ProxyRetrieverManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((ProxyRetrieverManaged)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bkr(ProxyRetrieverManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static ProxyRetrieverManaged_Handle* bks(ProxyRetrieverManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreLicenseChecker bkt(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        CaptureCoreLicenseChecker q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCoreLicenseChecker)(gch.Target));
        return q;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreLicenseChecker bku(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        CaptureCoreLicenseChecker q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCoreLicenseChecker)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static CaptureCoreLicenseCheckerManaged_Handle* bkv(CaptureCoreLicenseCheckerManaged_Handle* p, CaptureCoreLicenseChecker q)
    {
        CaptureCoreLicenseCheckerManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((CaptureCoreLicenseChecker)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bkw(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreLicenseCheckerManaged_Handle* bkx(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCore.UserDataEventsManaged bky(UserDataEventsManaged_Handle* p)
    {
        CaptureCore.UserDataEventsManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCore.UserDataEventsManaged)(gch.Target));
        return q;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCore.UserDataEventsManaged bkz(UserDataEventsManaged_Handle* p)
    {
        CaptureCore.UserDataEventsManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCore.UserDataEventsManaged)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static UserDataEventsManaged_Handle* bla(UserDataEventsManaged_Handle* p, CaptureCore.UserDataEventsManaged q)
    {
        UserDataEventsManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((CaptureCore.UserDataEventsManaged)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void blb(UserDataEventsManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static UserDataEventsManaged_Handle* blc(UserDataEventsManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DownloaderManaged bld(DownloaderManaged_Handle* p)
    {
        DownloaderManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((DownloaderManaged)(gch.Target));
        return q;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static DownloaderManaged_Handle* ble(DownloaderManaged_Handle* p, DownloaderManaged q)
    {
        DownloaderManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((DownloaderManaged)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void blf(DownloaderManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DownloaderManaged_Handle* blg(DownloaderManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static UrlResolverManaged blh(UrlResolverManaged_Handle* p)
    {
        UrlResolverManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((UrlResolverManaged)(gch.Target));
        return q;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static UrlResolverManaged_Handle* bli(UrlResolverManaged_Handle* p, UrlResolverManaged q)
    {
        UrlResolverManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((UrlResolverManaged)(q));
        r = p;
        return r;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void blj(UrlResolverManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static UrlResolverManaged_Handle* blk(UrlResolverManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static IdGeneratorManaged bll(IdGeneratorManaged_Handle* p)
    {
        IdGeneratorManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((IdGeneratorManaged)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static IdGeneratorManaged_Handle* blm(IdGeneratorManaged_Handle* p, IdGeneratorManaged q)
    {
        IdGeneratorManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((IdGeneratorManaged)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bln(IdGeneratorManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static IdGeneratorManaged_Handle* blo(IdGeneratorManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static MetaWebEx.IMetaWebEx blp(IMetaWebEx_Handle* p)
    {
        MetaWebEx.IMetaWebEx q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((MetaWebEx.IMetaWebEx)(gch.Target));
        return q;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static MetaWebEx.IMetaWebEx blq(IMetaWebEx_Handle* p)
    {
        MetaWebEx.IMetaWebEx q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((MetaWebEx.IMetaWebEx)(gch.Target));
        return q;
    }

    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static IMetaWebEx_Handle* blr(IMetaWebEx_Handle* p, MetaWebEx.IMetaWebEx q)
    {
        IMetaWebEx_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((MetaWebEx.IMetaWebEx)(q));
        r = p;
        return r;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void bls(IMetaWebEx_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static IMetaWebEx_Handle* blt(IMetaWebEx_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    internal unsafe static void blu(IdGeneratorManaged_Handle* p)
    {
        bln(p);
    }

    internal unsafe static void blv(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        bkw(p);
    }

    internal unsafe static void blw(UserDataEventsManaged_Handle* p)
    {
        blb(p);
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCore.CaptureCoreManaged blx(CaptureCoreManaged_Handle* p)
    {
        CaptureCore.CaptureCoreManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCore.CaptureCoreManaged)(gch.Target));
        return q;
    }

    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCore.CaptureCoreManaged bly(CaptureCoreManaged_Handle* p)
    {
        CaptureCore.CaptureCoreManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCore.CaptureCoreManaged)(gch.Target));
        return q;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void blz(CaptureCoreManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }
}
