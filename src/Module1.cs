using ha = IMetaWebEx_Handle;
using he = CaptureCoreManaged_Handle;
using gv = CaptureCoreLicenseCheckerManaged_Handle;
using gw = UserDataEventsManaged_Handle;
using gj = PostProcessingDeviceManaged_Handle;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using ManagedInterfaces;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using MetaWebEx;
using Capture;


internal partial class Module1
{
    internal unsafe static void bey(CCaptureCore* p)
    {
        CCaptureCore* ptr = (CCaptureCore*)((sbyte*)p - 4);
        he* statePtr = (he*)((sbyte*)ptr + 400);
        
        if (blx(statePtr).featureStates != null)
        {
            blx(statePtr).featureStates.ScreenCaptureFeatureState = FeatureState.Ignore;
        }
    }
    
    internal unsafe static void bez(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool timeLimitReached)
    {
        CCaptureCore* ptr = (CCaptureCore*)((sbyte*)p - 4);
        he* statePtr = (he*)((sbyte*)ptr + 400);
        
        if (blx(statePtr).featureStates != null)
        {
            blx(statePtr).featureStates.ScreenCaptureFeatureState = FeatureState.Ready;
        }
        
        if (timeLimitReached)
        {
            bgg(ptr, EnumTormeraFeatures.RecordingDurationLimit);
        }
    }
    
    internal unsafe static IAudioCore bff(CCaptureCore* p)
    {
        IAudioCore audioCore;
        MetaWebExInterfaceLoader metaWebExInterfaceLoader = null;
        audioCore = null;
        
        metaWebExInterfaceLoader = new MetaWebExInterfaceLoader();
        audioCore = metaWebExInterfaceLoader.LoadInterface<IAudioCore>();
        return audioCore;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bfl(CCaptureCore* p)
    {
        bool flag = true;
        int num;
        bool flag2;
        bool flag3 = false;
        flag2 = false;
        
        if (bfr(p, false))
        {
            he* statePtr = (he*)((sbyte*)p + 400);
            flag3 = blx(statePtr).HasActiveRecording(false);
        }
        
        if (bfr(p, true))
        {
            he* statePtr = (he*)((sbyte*)p + 400);
            flag2 = blx(statePtr).HasActiveRecording(true);
        }
        
        if (flag3 != flag && flag2 != flag)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        
        return num != 0;
    }
    
    internal unsafe static void bfn(CCaptureCore* p)
    {
    }
    
    internal unsafe static void bfo(CCaptureCore* p, ICOMediatorManaged mediator)
    {
        CCaptureCore* srcPtr = p;
        srcPtr = (CCaptureCore*)((sbyte*)srcPtr + 544);
        
        gc* value = bho((gc*)srcPtr, mediator);
    }
    
    internal unsafe static IDomainRecognizerNative* bfp(CCaptureCore* p)
    {
        CCaptureCore* srcPtr = p;
        srcPtr = (CCaptureCore*)((sbyte*)srcPtr + 532);
        
        IDomainRecognizerNative* pNative0 = (IDomainRecognizerNative*)(*(uint*)srcPtr);
        return pNative0;
    }
    
    internal unsafe static void bfq(CCaptureCore* p, CaptureCore.CaptureCoreTormeraItem item)
    {
        he* statePtr = (he*)((sbyte*)p + 400);
        blx(statePtr).OnNewItem(item);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bfr(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
    {
        bool flag;
        
        if (isVideo)
        {
            sbyte* ptr = (sbyte*)p;
            flag = (*(byte*)(ptr + 309) != 0);
        }
        else
        {
            sbyte* ptr = (sbyte*)p;
            flag = (*(byte*)(ptr + 308) != 0);
        }
        
        return flag;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bfr(CCaptureCore* p)
    {
        int num;

        if (bfr(p, false) || bfr(p, true))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        
        return num != 0;
    }
    
    internal unsafe static void bft(CCaptureCore* p, ATL.ac* artist, ATL.ac* album, int year, ATL.ac* genre, int trackNumber, [MarshalAs(UnmanagedType.U1)] bool autoIncrementTrackNumber)
    {
        SessionTags sessionTags = null;
        ha* recorderPtr = (ha*)((sbyte*)p + 12);
        
        if (blq(recorderPtr) != null)
        {
            sessionTags = new SessionTags();
            sessionTags.Artist = new string(cot((ATL.ae*)artist));
            sessionTags.Album = new string(cot((ATL.ae*)album));
            sessionTags.Year = year;
            sessionTags.Genre = new string(cot((ATL.ae*)genre));
            sessionTags.TrackNumber = trackNumber;
            sessionTags.AutoIncrementTrackNumber = autoIncrementTrackNumber;
            
            IStreamRecorderFeature streamRecorderFeature1 = (IStreamRecorderFeature)blp(recorderPtr).StreamRecorderWithTaggingFeature;
            streamRecorderFeature1.SetSessionTags(sessionTags);
        }
    }
    
    internal unsafe static void bfu(CCaptureCore* p, ManagedInterfaces.TvSessionTags tags)
    {
        gd* captureCoreManagedTagsPtr = (gd*)((sbyte*)p + 540);
        bht(captureCoreManagedTagsPtr, tags);
    }
    
    internal unsafe static void bfv(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        ha* recorderPtr = (ha*)((sbyte*)p + 12);

        if (blq(recorderPtr) != null)
        {
            IStreamRecorderFeature streamRecorderFeature1 = (IStreamRecorderFeature)blp(recorderPtr).StreamRecorderWithTaggingFeature;
            streamRecorderFeature1.SetSessionTagsActive(value);
        }
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bfw(CCaptureCore* p, EOperationResult downloadResult, CaptureCore.CaptureCoreTormeraItem item)
    {
        int num;
        
        if (downloadResult == EOperationResult.Success || (downloadResult == EOperationResult.Stopped && item.FinalizeIt))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        
        return num != 0;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bga(CCaptureCore* p, CaptureCore.CaptureCoreTormeraItem item)
    {
        int num;
        
        if (item.mweItem.Attribs.IsAutoRecordable)
        {
            num = 1;
        }
        else
        {
            byte b = (byte)(item.coreItem.IsVideo ? 1 : 0);
            CaptureCoreCategory category = item.Category;
            num = bgb(p, category, b != 0) ? 1 : 0;
        }
        
        return num != 0;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bgb(CCaptureCore* p, CaptureCoreCategory category, [MarshalAs(UnmanagedType.U1)] bool isVideo)
    {
        bool result;
        
        switch (category)
        {
            case CaptureCoreCategory.CaptureCoreCategoryInternetAudio:
                if (isVideo)
                {
                    result = ManagedConfig.MetaWebConfig.Instance.AutoRecordVideo;
                }
                else
                {
                    result = ManagedConfig.MetaWebConfig.Instance.AutoMediaMp3Links;
                }
                break;
                
            case CaptureCoreCategory.CaptureCoreCategorySoundcard:
                result = ManagedConfig.MetaWebConfig.Instance.AutoRecordSoundcardCapture;
                break;
                
            case CaptureCoreCategory.CaptureCoreCategoryInternetVideo:
                result = ManagedConfig.MetaWebConfig.Instance.AutoRecordVideo;
                break;
                
            case CaptureCoreCategory.CaptureCoreCategoryScreenCapture:
                result = ManagedConfig.MetaWebConfig.Instance.AutoRecordVideo;
                break;
                
            default:
                result = false;
                break;
        }
        
        return result;
    }
    
    internal unsafe static ICaptureCoreUDESignalManager* bge(CCaptureCore* p)
    {
        sbyte* ptr = (sbyte*)p;
        ICaptureCoreUDESignalManager* callbackPtr = (ICaptureCoreUDESignalManager*)(ptr + 552);
        return callbackPtr;
    }
    
    internal unsafe static void bgf(CCaptureCore* p, CaptureCore.CaptureCoreTormeraItem item)
    {
        CaptureCoreCategory num = item.Category;
        
        if (num == CaptureCoreCategory.CaptureCoreCategoryInternetAudio)
        {
            if (item.coreItem.IsVideo)
            {
                bgg(p, EnumTormeraFeatures.DownloadVideoWholeRecordedItem);
            }
            else
            {
                gv* metaWebExConfigPtr = (gv*)((sbyte*)p + 228);
                bkt(metaWebExConfigPtr).GetDownloadSizeLimit(true, true);
            }
        }
        else if (num == CaptureCoreCategory.CaptureCoreCategoryInternetVideo)
        {
            bgg(p, EnumTormeraFeatures.RecordingDurationLimit);
        }
        else if (num == CaptureCoreCategory.CaptureCoreCategoryScreenCapture)
        {
            bgg(p, EnumTormeraFeatures.BurningDurationLimit);
        }
    }
    
    internal unsafe static void bgg(CCaptureCore* p, EnumTormeraFeatures feature)
    {
        if (*(byte*)((sbyte*)p + 425) != 0)
        {
            return;
        }
        bool flag = false;
        
        Dialog_API.DialogAPI.Instance.ShowPreBuyDialog(Dialog_API.preBuyNowFeatures.RecordingDurationLimit, ref flag);
        if (flag)
        {
            Dialog_API.DialogAPI.Instance.CanShowBuyNowContext = false;
            Dialog_API.DialogAPI.Instance.featureUnavailable(feature);
            Dialog_API.DialogAPI.Instance.CanShowBuyNowContext = true;
        }
    }
    
    internal unsafe static void bgi(CCaptureCore* p, ATL.ac* siteHintSourceKey)
    {
        coo(siteHintSourceKey);
    }
    
    internal unsafe static MetaWebEx.IFeature bgj(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
    {
        MetaWebEx.IFeature feature0;
        
        ha* recorderPtr = (ha*)((sbyte*)p + 12);
        
        if (blq(recorderPtr) == null)
        {
            feature0 = null;
        }
        else if (isVideo)
        {
            feature0 = blp(recorderPtr).InternetVideoFeature;
        }
        else
        {
            feature0 = blp(recorderPtr).InternetAudioFeature;
        }
        
        return feature0;
    }
    
    internal unsafe static MetaWebEx.IFeature bgk(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isContinuous)
    {
        MetaWebEx.IFeature feature0;
        
        ha* recorderPtr = (ha*)((sbyte*)p + 12);
        
        if (blq(recorderPtr) == null)
        {
            feature0 = null;
        }
        else if (isContinuous)
        {
            feature0 = blp(recorderPtr).StreamRecorderContinuousFeature;
        }
        else
        {
            feature0 = blp(recorderPtr).StreamRecorderWithTaggingFeature;
        }
        
        return feature0;
    }
    
    internal unsafe static void bgm(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool bCapture)
    {
        ha* recorderPtr = (ha*)((sbyte*)p + 12);
        byte b;
        
        if (blp(recorderPtr).InternetVideoFeature != null)
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        
        if (b != 0)
        {
            byte b3;
            
            if (blp(recorderPtr).InternetVideoFeature.GetHookEngine() != null)
            {
                b3 = 1;
            }
            else
            {
                b3 = 0;
            }
            
            if (b3 != 0)
            {
                byte b5;
                
                if (blp(recorderPtr).InternetVideoFeature.GetHookEngine().GetVideoHook() != null)
                {
                    b5 = 1;
                }
                else
                {
                    b5 = 0;
                }
                
                if (b5 != 0)
                {
                    blp(recorderPtr).InternetVideoFeature.GetHookEngine().GetVideoHook().CaptureSubtitles(bCapture);
                }
            }
        }
    }
    
    internal unsafe static void bgn(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        ha* recorderPtr = (ha*)((sbyte*)p + 12);
        
        if (blq(recorderPtr) != null)
        {
            blp(recorderPtr).InternetVideoFeature.SetAdvancedSplitting(bEnable);
        }
    }
    
    internal unsafe static MetaWebEx.RecordingSpeed bgo(CCaptureCore* p)
    {
        MetaWebEx.RecordingSpeed recordingSpeed0;
        
        ha* recorderPtr = (ha*)((sbyte*)p + 12);
        
        if (blq(recorderPtr) == null)
        {
            recordingSpeed0 = null;
        }
        else
        {
            recordingSpeed0 = blp(recorderPtr).InternetVideoFeature.CurrentRecordingSpeed;
        }
        
        return recordingSpeed0;
    }
    
    internal unsafe static void bgp(CCaptureCore* p, MetaWebEx.RecordingSpeed value)
    {
        ha* recorderPtr = (ha*)((sbyte*)p + 12);
        
        if (blq(recorderPtr) != null)
        {
            blp(recorderPtr).InternetVideoFeature.CurrentRecordingSpeed = value;
        }
    }
    
    internal unsafe static MetaWebEx.SiteHintBrowser bgq(CCaptureCore* p, MetaWebEx.SiteHint siteHint, string mainProcessName)
    {
        MetaWebEx.SiteHintBrowser result = null;
        List<MetaWebEx.SiteHintBrowser>.Enumerator enumerator = siteHint.Browsers.GetEnumerator();
        
        while (enumerator.MoveNext())
        {
            result = enumerator.Current;
            string text = mainProcessName.ToLower();
            string text2 = result.Id.ToLower();
            
            if (text.Contains(text2))
            {
                MetaWebEx.SiteHintBrowser result2 = result;
                return result2;
            }
        }
        
        return null;
    }

    internal unsafe static void bgt(CCaptureCore* p)
    {
        crj((ATL.ae*)((sbyte*)p + 420));
        *(sbyte*)((sbyte*)p + 424) = 0;
        *(sbyte*)((sbyte*)p + 425) = 0;
        
        gw* uderaw2 = (gw*)((sbyte*)p + 216);
        CaptureCore.UserDataEventsManaged userDataEvents = bky(uderaw2);
        
        string message = new string(cot((ATL.ae*)((sbyte*)p + 420)));
        userDataEvents.SetSessionInfo(message, false);
        
        gf* siteHintPtr = (gf*)((sbyte*)p + 428);
        bid(siteHintPtr, null);
        
        gd* captureCoreManagedTagsPtr = (gd*)((sbyte*)p + 540);
        bht(captureCoreManagedTagsPtr, null);
    }
    
    internal unsafe static void bgz(CCaptureCore* p, CaptureCore.ICaptureCoreItem captureCoreItem, MetaWebEx.AudioLinkParams audioLinkParams, MetaWebEx.VideoLinkParams videoLinkParams)
    {
        DownloadingItemInfo downloadingItemInfo = null;
        downloadingItemInfo = new DownloadingItemInfo(string.Empty);
        
        if (captureCoreItem != null)
        {
            downloadingItemInfo.ToBeSkipped = captureCoreItem.ToBeSkipped;
        }
        
        if (audioLinkParams != null)
        {
            audioLinkParams.TormeraItemInfoKey = downloadingItemInfo.TormeraItemInfoKey;
            downloadingItemInfo.DownloadUrl = audioLinkParams.Url;
            downloadingItemInfo.SourceKey = audioLinkParams.SourceKey;
            downloadingItemInfo.PluginName = audioLinkParams.PluginName;
            downloadingItemInfo.IsVideo = false;
            downloadingItemInfo.ClipUID = audioLinkParams.TormeraClipUID;
        }
        
        if (videoLinkParams != null)
        {
            videoLinkParams.TormeraItemInfoKey = downloadingItemInfo.TormeraItemInfoKey;
        }
        
        gb* resolverPtr = (gb*)((sbyte*)p + 548);
        DownloadingItemsInfoResolver downloadingItemsInfoResolver = bhi(resolverPtr);
        downloadingItemsInfoResolver.SaveDownloadingItemInfo(downloadingItemInfo);
    }
    
    internal unsafe static void bha(CCaptureCore* p, CaptureCore.ICaptureCoreItem captureCoreItem)
    {
        gb* resolverPtr = (gb*)((sbyte*)p + 548);
        DownloadingItemsInfoResolver downloadingItemsInfoResolver = bhi(resolverPtr);
        downloadingItemsInfoResolver.RestoreDownloadingItemInfo(captureCoreItem);
    }
    
    internal unsafe static void bhd(std.fu* p)
    {
        bmg(p);
    }
    
    internal unsafe static void bhe(std.fv* p)
    {
        int moduleHandle = *(int*)((sbyte*)p + 4);
        if (moduleHandle != 0)
        {
            bni(moduleHandle);
        }
    }
    
    internal unsafe static void bhf(std.fr* p)
    {
        bmj(p);
    }
    
    internal unsafe static void bhg(std.fy* p)
    {
        bmn(p);
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bhh(ga* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [SecuritySafeCritical]
    internal unsafe static DownloadingItemsInfoResolver bhi(gb* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        DownloadingItemsInfoResolver result = (DownloadingItemsInfoResolver)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gb* bhj(gb* p, DownloadingItemsInfoResolver t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        gb* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bhk(gb* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static gb* bhl(gb* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static ICOMediatorManaged bhm(gc* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ICOMediatorManaged result = (ICOMediatorManaged)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static ICOMediatorManaged bhn(gc* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ICOMediatorManaged result = (ICOMediatorManaged)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gc* bho(gc* p, ICOMediatorManaged t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        gc* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bhp(gc* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static gc* bhq(gc* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static ManagedInterfaces.TvSessionTags bhr(gd* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ManagedInterfaces.TvSessionTags result = (ManagedInterfaces.TvSessionTags)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static ManagedInterfaces.TvSessionTags bhs(gd* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ManagedInterfaces.TvSessionTags result = (ManagedInterfaces.TvSessionTags)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gd* bht(gd* p, ManagedInterfaces.TvSessionTags t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        gd* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bhu(gd* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static gd* bhv(gd* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static CaptureCore.FingerprintServiceManaged bhw(ge* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        CaptureCore.FingerprintServiceManaged result = (CaptureCore.FingerprintServiceManaged)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static CaptureCore.FingerprintServiceManaged bhx(ge* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        CaptureCore.FingerprintServiceManaged result = (CaptureCore.FingerprintServiceManaged)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ge* bhy(ge* p, CaptureCore.FingerprintServiceManaged t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        ge* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bhz(ge* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ge* bia(ge* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static MetaWebEx.SiteHint bib(gf* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        MetaWebEx.SiteHint result = (MetaWebEx.SiteHint)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static MetaWebEx.SiteHint bic(gf* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        MetaWebEx.SiteHint result = (MetaWebEx.SiteHint)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gf* bid(gf* p, MetaWebEx.SiteHint t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        gf* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bie(gf* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static gf* bif(gf* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static MetaWebExConfigManaged big(gg* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        MetaWebExConfigManaged result = (MetaWebExConfigManaged)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static MetaWebExConfigManaged bih(gg* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        MetaWebExConfigManaged result = (MetaWebExConfigManaged)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gg* bii(gg* p, MetaWebExConfigManaged t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        gg* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bij(gg* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static gg* bik(gg* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static CaptureCore.AdaptiveStreamingJoinerManaged bil(gh* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        CaptureCore.AdaptiveStreamingJoinerManaged result = (CaptureCore.AdaptiveStreamingJoinerManaged)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static CaptureCore.AdaptiveStreamingJoinerManaged bim(gh* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        CaptureCore.AdaptiveStreamingJoinerManaged result = (CaptureCore.AdaptiveStreamingJoinerManaged)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gh* bin(gh* p, CaptureCore.AdaptiveStreamingJoinerManaged t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        gh* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bio(gh* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static gh* bip(gh* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static ManagedInterfaces.IFeaturesValidator biq(gi* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ManagedInterfaces.IFeaturesValidator result = (ManagedInterfaces.IFeaturesValidator)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gi* bir(gi* p, ManagedInterfaces.IFeaturesValidator t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        gi* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void bis(gi* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static gi* bit(gi* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static PostProcessing.IPostProcessing biu(gj* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        PostProcessing.IPostProcessing result = (PostProcessing.IPostProcessing)gCHandle.Target;
        return result;
    }
}
