using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

partial class Module1
{
    const uint CaptureCoreSize = 584;

    // The capture core's start: allocates it as the C++ `new` would, constructs each member, and loads the engine.
    internal static unsafe CCaptureCore* CreateCaptureCore()
    {
        CCaptureCore* p = (CCaptureCore*)(@new(CaptureCoreSize));
        MetaWebEx.IMetaWebEx engine = new MetaWebExInterfaceLoader().LoadInterface<MetaWebEx.IMetaWebEx>();
        SetMetaWebEx(AllocMetaWebEx((IMetaWebEx_Handle*)((nint)p+12)), engine);
        SetUserDataEvents(AllocUserDataEvents((UserDataEventsManaged_Handle*)((nint)p+216)), new CaptureCore.UserDataEventsManaged());
        SetCaptureCoreLicenseChecker(AllocCaptureCoreLicenseChecker((CaptureCoreLicenseCheckerManaged_Handle*)((nint)p+228)), new CaptureCoreLicenseChecker());
        *(byte*)((nint)p+308) = 1;
        *(byte*)((nint)p+309) = 1;
        *(int*)((nint)p+312) = 50;
        AllocCaptureCoreManaged((CaptureCoreManaged_Handle*)((nint)p+400), new CaptureCore.CaptureCoreManaged());
        AllocPostProcessing((PostProcessingDeviceManaged_Handle*)((nint)p+404));
        AllocFeaturesValidator((IFeaturesValidator_Handle*)((nint)p+408));
        SetAdaptiveStreamingJoiner(AllocAdaptiveStreamingJoiner((AdaptiveStreamingJoinerManaged_Handle*)((nint)p+412)), new CaptureCore.AdaptiveStreamingJoinerManaged());
        SetMetaWebExConfig(AllocMetaWebExConfig((MetaWebExConfigManaged_Handle*)((nint)p+416)), new MetaWebExConfigManaged((RSConfig*)((nint)p+560)));
        AllocSiteHint((SiteHint_Handle*)((nint)p+428));
        AllocUrlIgnoreList((IUrlIgnoreList_Handle*)((nint)p+436));
        ConstructHookEngine((CHookEngineNative*)((nint)p+440));
        DomainRecognizerNativeWrapper* wrapper = (DomainRecognizerNativeWrapper*)(@new(8));
        AllocDomainRecognizer((IDomainRecognizer_Handle*)((nint)wrapper+4));
        *(int*)((nint)p+532) = (int)(wrapper);
        SetFingerprintService(AllocFingerprintService((FingerprintServiceManaged_Handle*)((nint)p+536)), new CaptureCore.FingerprintServiceManaged());
        AllocTvSessionTags((TvSessionTags_Handle*)((nint)p+540));
        AllocCOMediator((ICOMediatorManaged_Handle*)((nint)p+544));
        SetDownloadingItemsInfoResolver(AllocDownloadingItemsInfoResolver((DownloadingItemsInfoResolver_Handle*)((nint)p+548)), new DownloadingItemsInfoResolver());
        if (engine!=null) {
            NetSnifferUrlIgnoreListSetIgnoreList((CNetSnifferUrlIgnoreList*)((nint)p+432), engine.UrlIgnoreList);
            HookEngineNativeSetHookEngine((CHookEngineNative*)((nint)p+440), engine.InternetVideoFeature.GetHookEngine());
            SetDomainRecognizer((IDomainRecognizer_Handle*)((nint)wrapper+4), engine.DomainRecognizer);
        }
        return p;
    }
    // The capture core's destructor: frees every holder, the objects it owns, and its memory.
    internal static unsafe void DestroyCaptureCore(CCaptureCore* p)
    {
        FreeMetaWebEx((IMetaWebEx_Handle*)((nint)p+12));
        FreeUserDataEvents((UserDataEventsManaged_Handle*)((nint)p+216));
        FreeCaptureCoreLicenseChecker((CaptureCoreLicenseCheckerManaged_Handle*)((nint)p+228));
        CStringDestruct((ATL.ac*)((nint)p+420));
        FreeCaptureCoreManaged((CaptureCoreManaged_Handle*)((nint)p+400));
        FreePostProcessing((PostProcessingDeviceManaged_Handle*)((nint)p+404));
        FreeFeaturesValidator((IFeaturesValidator_Handle*)((nint)p+408));
        FreeAdaptiveStreamingJoiner((AdaptiveStreamingJoinerManaged_Handle*)((nint)p+412));
        FreeMetaWebExConfig((MetaWebExConfigManaged_Handle*)((nint)p+416));
        FreeSiteHint((SiteHint_Handle*)((nint)p+428));
        FreeUrlIgnoreList((IUrlIgnoreList_Handle*)((nint)p+436));
        DestroyHookEngine((CHookEngineNative*)((nint)p+440));
        DomainRecognizerNativeWrapper* wrapper = (DomainRecognizerNativeWrapper*)(*(int*)((nint)p+532));
        FreeDomainRecognizer((IDomainRecognizer_Handle*)((nint)wrapper+4));
        delete(wrapper, 8);
        FreeFingerprintService((FingerprintServiceManaged_Handle*)((nint)p+536));
        FreeTvSessionTags((TvSessionTags_Handle*)((nint)p+540));
        FreeCOMediator((ICOMediatorManaged_Handle*)((nint)p+544));
        FreeDownloadingItemsInfoResolver((DownloadingItemsInfoResolver_Handle*)((nint)p+548));
        IdList_Clear((CaptureCore.CIdList*)((nint)p+488));
        delete(p, CaptureCoreSize);
    }
    // CHookEngineNative: its hook engine at +4, the audio hook at +8 (hook, callbacks, data callbacks),
    // the video hook at +24 (hook, callbacks, data callbacks), the frame converter at +40
    internal static unsafe void ConstructHookEngine(CHookEngineNative* engine)
    {
        AllocHookEngine((IHookEngine_Handle*)((nint)engine+4));
        AllocAudioHook((IAudioHook_Handle*)((nint)engine+12));
        SetCallbackList(AllocCallbackList((AudioHookCallbackList_Handle*)((nint)engine+16)), new List<CaptureCore.AudioHookCallbackManaged>());
        SetDataCallbackList(AllocDataCallbackList((AudioHookDataCallbackList_Handle*)((nint)engine+20)), new List<CaptureCore.AudioHookDataCallbackManaged>());
        AllocVideoHook((IVideoHook_Handle*)((nint)engine+28));
        SetVideoCallbackList(AllocVideoCallbackList((VideoHookCallbackList_Handle*)((nint)engine+32)), new List<VideoHookCallbackManaged>());
        SetVideoDataCallbackList(AllocVideoDataCallbackList((VideoHookDataCallbackList_Handle*)((nint)engine+36)), new List<VideoHookDataCallbackManaged>());
        AllocVideoFrameConverter((IVideoFrameConverter_Handle*)((nint)engine+44));
    }
    internal static unsafe void DestroyHookEngine(CHookEngineNative* engine)
    {
        FreeHookEngine((IHookEngine_Handle*)((nint)engine+4));
        FreeAudioHook((IAudioHook_Handle*)((nint)engine+12));
        FreeCallbackList((AudioHookCallbackList_Handle*)((nint)engine+16));
        FreeDataCallbackList((AudioHookDataCallbackList_Handle*)((nint)engine+20));
        FreeVideoHook((IVideoHook_Handle*)((nint)engine+28));
        FreeVideoCallbackList((VideoHookCallbackList_Handle*)((nint)engine+32));
        FreeVideoDataCallbackList((VideoHookDataCallbackList_Handle*)((nint)engine+36));
        FreeVideoFrameConverter((IVideoFrameConverter_Handle*)((nint)engine+44));
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe CaptureCoreManaged_Handle* AllocCaptureCoreManaged(CaptureCoreManaged_Handle* holder, CaptureCore.CaptureCoreManaged captureCoreManaged)
    {
        System.IntPtr pointer = (System.IntPtr)GCHandle.Alloc(captureCoreManaged);
        *(int*)(holder) = (int)(pointer);
        return holder;
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe IDomainRecognizer_Handle* AllocDomainRecognizer(IDomainRecognizer_Handle* holder)
    {
        System.IntPtr pointer = (System.IntPtr)GCHandle.Alloc(null);
        *(int*)(holder) = (int)(pointer);
        return holder;
    }
    [SecurityCriticalAttribute]
    internal static unsafe IDomainRecognizer_Handle* SetDomainRecognizer(IDomainRecognizer_Handle* holder, MetaWebEx.IDomainRecognizer recognizer)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        handle.Target = recognizer;
        return holder;
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe MetaWebEx.IUrlIgnoreList GetUrlIgnoreList(IUrlIgnoreList_Handle* holder)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        return (MetaWebEx.IUrlIgnoreList)(handle.Target);
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe MetaWebEx.IUrlIgnoreList GetUrlIgnoreListObject(IUrlIgnoreList_Handle* holder)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        return (MetaWebEx.IUrlIgnoreList)(handle.Target);
    }
    [SecurityCriticalAttribute]
    internal static unsafe IUrlIgnoreList_Handle* SetUrlIgnoreList(IUrlIgnoreList_Handle* holder, MetaWebEx.IUrlIgnoreList urlIgnoreList)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        handle.Target = urlIgnoreList;
        return holder;
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe IUrlIgnoreList_Handle* AllocUrlIgnoreList(IUrlIgnoreList_Handle* holder)
    {
        System.IntPtr pointer = (System.IntPtr)GCHandle.Alloc(null);
        *(int*)(holder) = (int)(pointer);
        return holder;
    }
    [SecurityCriticalAttribute]
    internal static unsafe void FreeUrlIgnoreList(IUrlIgnoreList_Handle* holder)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        handle.Free();
        *(int*)(holder) = (int)(0);
    }
}
