using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using he = CaptureCoreManaged_Handle;

partial class Module1
{
    const uint CaptureCoreSize = 584;

    // The capture core's start: allocates it as the C++ `new` would, constructs each member, and loads the engine.
    internal static unsafe CCaptureCore* CreateCaptureCore()
    {
        CCaptureCore* p = (CCaptureCore*)(@new(CaptureCoreSize));
        MetaWebEx.IMetaWebEx engine = new MetaWebExInterfaceLoader().LoadInterface<MetaWebEx.IMetaWebEx>();
        blr(blt((IMetaWebEx_Handle*)((nint)p+12)), engine);
        bla(blc((UserDataEventsManaged_Handle*)((nint)p+216)), new CaptureCore.UserDataEventsManaged());
        bkv(bkx((CaptureCoreLicenseCheckerManaged_Handle*)((nint)p+228)), new CaptureCoreLicenseChecker());
        *(byte*)((nint)p+308) = 1;
        *(byte*)((nint)p+309) = 1;
        *(int*)((nint)p+312) = 50;
        AllocCaptureCoreManaged((he*)((nint)p+400), new CaptureCore.CaptureCoreManaged());
        biy((PostProcessingDeviceManaged_Handle*)((nint)p+404));
        bit((gi*)((nint)p+408));
        bin(bip((gh*)((nint)p+412)), new CaptureCore.AdaptiveStreamingJoinerManaged());
        bii(bik((gg*)((nint)p+416)), new MetaWebExConfigManaged((RSConfig*)((nint)p+560)));
        bif((gf*)((nint)p+428));
        AllocUrlIgnoreList((kq*)((nint)p+436));
        ConstructHookEngine((CHookEngineNative*)((nint)p+440));
        DomainRecognizerNativeWrapper* wrapper = (DomainRecognizerNativeWrapper*)(@new(8));
        AllocDomainRecognizer((ga*)((nint)wrapper+4));
        *(int*)((nint)p+532) = (int)(wrapper);
        bhy(bia((ge*)((nint)p+536)), new CaptureCore.FingerprintServiceManaged());
        bhv((gd*)((nint)p+540));
        bhq((gc*)((nint)p+544));
        bhj(bhl((gb*)((nint)p+548)), new DownloadingItemsInfoResolver());
        if (engine!=null) {
            ccp((CNetSnifferUrlIgnoreList*)((nint)p+432), engine.UrlIgnoreList);
            byk((CHookEngineNative*)((nint)p+440), engine.InternetVideoFeature.GetHookEngine());
            SetDomainRecognizer((ga*)((nint)wrapper+4), engine.DomainRecognizer);
        }
        return p;
    }
    // The capture core's destructor: frees every holder, the objects it owns, and its memory.
    internal static unsafe void DestroyCaptureCore(CCaptureCore* p)
    {
        bls((IMetaWebEx_Handle*)((nint)p+12));
        blb((UserDataEventsManaged_Handle*)((nint)p+216));
        bkw((CaptureCoreLicenseCheckerManaged_Handle*)((nint)p+228));
        coo((ATL.ac*)((nint)p+420));
        blz((he*)((nint)p+400));
        bix((PostProcessingDeviceManaged_Handle*)((nint)p+404));
        bis((gi*)((nint)p+408));
        bio((gh*)((nint)p+412));
        bij((gg*)((nint)p+416));
        bie((gf*)((nint)p+428));
        FreeUrlIgnoreList((kq*)((nint)p+436));
        DestroyHookEngine((CHookEngineNative*)((nint)p+440));
        DomainRecognizerNativeWrapper* wrapper = (DomainRecognizerNativeWrapper*)(*(int*)((nint)p+532));
        bhh((ga*)((nint)wrapper+4));
        delete(wrapper, 8);
        bhz((ge*)((nint)p+536));
        bhu((gd*)((nint)p+540));
        bhp((gc*)((nint)p+544));
        bhk((gb*)((nint)p+548));
        IdList_Clear((CaptureCore.CIdList*)((nint)p+488));
        delete(p, CaptureCoreSize);
    }
    // CHookEngineNative: its hook engine at +4, the audio hook at +8 (hook, callbacks, data callbacks),
    // the video hook at +24 (hook, callbacks, data callbacks), the frame converter at +40
    internal static unsafe void ConstructHookEngine(CHookEngineNative* engine)
    {
        bys((kb*)((nint)engine+4));
        bye((ka*)((nint)engine+12));
        SetCallbackList(AllocCallbackList((jz*)((nint)engine+16)), new List<CaptureCore.AudioHookCallbackManaged>());
        SetDataCallbackList(AllocDataCallbackList((jy*)((nint)engine+20)), new List<CaptureCore.AudioHookDataCallbackManaged>());
        car((kf*)((nint)engine+28));
        cal(can((ke*)((nint)engine+32)), new List<VideoHookCallbackManaged>());
        cag(cai((kd*)((nint)engine+36)), new List<VideoHookDataCallbackManaged>());
        bzd((kc*)((nint)engine+44));
    }
    internal static unsafe void DestroyHookEngine(CHookEngineNative* engine)
    {
        byr((kb*)((nint)engine+4));
        byd((ka*)((nint)engine+12));
        FreeCallbackList((jz*)((nint)engine+16));
        FreeDataCallbackList((jy*)((nint)engine+20));
        caq((kf*)((nint)engine+28));
        cam((ke*)((nint)engine+32));
        cah((kd*)((nint)engine+36));
        bzc((kc*)((nint)engine+44));
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe he* AllocCaptureCoreManaged(he* holder, CaptureCore.CaptureCoreManaged captureCoreManaged)
    {
        System.IntPtr pointer = (System.IntPtr)GCHandle.Alloc(captureCoreManaged);
        *(int*)(holder) = (int)(pointer);
        return holder;
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe ga* AllocDomainRecognizer(ga* holder)
    {
        System.IntPtr pointer = (System.IntPtr)GCHandle.Alloc(null);
        *(int*)(holder) = (int)(pointer);
        return holder;
    }
    [SecurityCriticalAttribute]
    internal static unsafe ga* SetDomainRecognizer(ga* holder, MetaWebEx.IDomainRecognizer recognizer)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        handle.Target = recognizer;
        return holder;
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe MetaWebEx.IUrlIgnoreList ccu(kq* holder)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        return (MetaWebEx.IUrlIgnoreList)(handle.Target);
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe MetaWebEx.IUrlIgnoreList ccv(kq* holder)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        return (MetaWebEx.IUrlIgnoreList)(handle.Target);
    }
    [SecurityCriticalAttribute]
    internal static unsafe kq* ccw(kq* holder, MetaWebEx.IUrlIgnoreList urlIgnoreList)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        handle.Target = urlIgnoreList;
        return holder;
    }
    [SecuritySafeCriticalAttribute]
    internal static unsafe kq* AllocUrlIgnoreList(kq* holder)
    {
        System.IntPtr pointer = (System.IntPtr)GCHandle.Alloc(null);
        *(int*)(holder) = (int)(pointer);
        return holder;
    }
    [SecurityCriticalAttribute]
    internal static unsafe void FreeUrlIgnoreList(kq* holder)
    {
        GCHandle handle = (GCHandle)(new System.IntPtr(*(int*)(holder)));
        handle.Free();
        *(int*)(holder) = (int)(0);
    }
}
