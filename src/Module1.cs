/*
 * Connects a native capture object, reached only through a raw pointer and fixed byte offsets, to
 * managed services. Most CaptureCore methods take that pointer, read a flag byte or a 32-bit
 * GCHandle slot at a set offset, and call into the managed object the handle holds. The session,
 * licensing and auto-record methods read configuration singletons and item attributes, and send
 * limit events to the buy-now dialog; CaptureCoreResetSession clears the byte that suppresses that
 * dialog. The Alloc/Set/Get/Free helpers at the end manage the handle slots. Alloc must run first
 * and stores a handle whose target is null; Set replaces the target in place, Get casts it back,
 * and Free releases the handle and zeroes the slot, after which Get or Set on that slot throws.
 */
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
    /// <summary>
    /// Marks the screen-capture feature as Ignore in the managed state. If featureStates is null,
    /// the call does nothing.
    /// </summary>
    internal unsafe static void CaptureCoreOnScreenCaptureIgnored(CCaptureCore* p)
    {
        // Unlike most methods here, this one receives a pointer 4 bytes past the object start, so
        // it steps back first. For example, a p of 0x1004 gives 0x1000, and the state handle is
        // then read at 0x1000 + 400 = 0x1190. The other methods apply +400 to p unadjusted.
        CCaptureCore* ptr = (CCaptureCore*)((sbyte*)p - 4);
        CaptureCoreManaged_Handle* statePtr = (CaptureCoreManaged_Handle*)((sbyte*)ptr + 400);
        
        // featureStates is fetched once for the null test and again for the assignment, with a
        // separate GetCaptureCoreManaged call each time.
        if (GetCaptureCoreManaged(statePtr).featureStates != null)
        {
            GetCaptureCoreManaged(statePtr).featureStates.ScreenCaptureFeatureState = FeatureState.Ignore;
        }
    }
    
    /// <summary>
    /// Takes the same 4-byte-adjusted pointer as CaptureCoreOnScreenCaptureIgnored and sets the
    /// screen-capture state to Ready. When the time limit was hit, it also runs the buy-now path.
    /// </summary>
    internal unsafe static void CaptureCoreOnScreenCaptureReady(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool timeLimitReached)
    {
        CCaptureCore* ptr = (CCaptureCore*)((sbyte*)p - 4);
        CaptureCoreManaged_Handle* statePtr = (CaptureCoreManaged_Handle*)((sbyte*)ptr + 400);
        
        if (GetCaptureCoreManaged(statePtr).featureStates != null)
        {
            GetCaptureCoreManaged(statePtr).featureStates.ScreenCaptureFeatureState = FeatureState.Ready;
        }
        
        // The adjusted ptr is passed on, not p, because CaptureCoreShowBuyNowDialog reads its
        // suppression byte relative to the object start.
        if (timeLimitReached)
        {
            CaptureCoreShowBuyNowDialog(ptr, EnumTormeraFeatures.RecordingDurationLimit);
        }
    }
    
    /// <summary>
    /// Builds a new MetaWebExInterfaceLoader on every call and returns whatever the loader gives
    /// for IAudioCore. The native pointer is not used.
    /// </summary>
    internal unsafe static IAudioCore CaptureCoreLoadAudioCore(CCaptureCore* p)
    {
        IAudioCore audioCore;
        MetaWebExInterfaceLoader metaWebExInterfaceLoader = null;
        audioCore = null;
        
        metaWebExInterfaceLoader = new MetaWebExInterfaceLoader();
        audioCore = metaWebExInterfaceLoader.LoadInterface<IAudioCore>();
        return audioCore;
    }
    
    /// <summary>
    /// Returns true when the audio feature, the video feature or both report an active recording. A
    /// feature that is disabled is never queried and counts as false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CaptureCoreHasActiveRecording(CCaptureCore* p)
    {
        bool flag = true;
        int num;
        bool flag2;
        bool flag3 = false;
        flag2 = false;
        
        // Example: audio enabled and recording, video disabled. flag3 becomes true, flag2 stays
        // false, num is 1, and the result is true.
        if (CaptureCoreIsFeatureEnabled(p, false))
        {
            CaptureCoreManaged_Handle* statePtr = (CaptureCoreManaged_Handle*)((sbyte*)p + 400);
            flag3 = GetCaptureCoreManaged(statePtr).HasActiveRecording(false);
        }
        
        if (CaptureCoreIsFeatureEnabled(p, true))
        {
            CaptureCoreManaged_Handle* statePtr = (CaptureCoreManaged_Handle*)((sbyte*)p + 400);
            flag2 = GetCaptureCoreManaged(statePtr).HasActiveRecording(true);
        }
        
        // flag is always true, so this test means "neither flag3 nor flag2 is set". Only that case
        // returns false.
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
    
    internal unsafe static void CaptureCoreNoOp(CCaptureCore* p)
    {
    }
    
    /// <summary>
    /// Puts mediator into the existing GCHandle slot at offset 544. The slot must already be
    /// allocated by AllocCOMediator, and the returned slot pointer is not used.
    /// </summary>
    internal unsafe static void CaptureCoreSetCOMediator(CCaptureCore* p, ICOMediatorManaged mediator)
    {
        CCaptureCore* srcPtr = p;
        srcPtr = (CCaptureCore*)((sbyte*)srcPtr + 544);
        
        ICOMediatorManaged_Handle* value = SetCOMediator((ICOMediatorManaged_Handle*)srcPtr, mediator);
    }
    
    /// <summary>
    /// Reads the 32-bit value stored at offset 532 and reinterprets it as a native pointer. It does
    /// no null check, so if zero is stored the result is null.
    /// </summary>
    internal unsafe static IDomainRecognizerNative* CaptureCoreGetDomainRecognizerNative(CCaptureCore* p)
    {
        CCaptureCore* srcPtr = p;
        srcPtr = (CCaptureCore*)((sbyte*)srcPtr + 532);
        
        IDomainRecognizerNative* pNative0 = (IDomainRecognizerNative*)(*(uint*)srcPtr);
        return pNative0;
    }
    
    /// <summary>
    /// Passes the item straight to the managed state object held in the handle at offset 400.
    /// </summary>
    internal unsafe static void CaptureCoreOnNewItem(CCaptureCore* p, CaptureCore.CaptureCoreTormeraItem item)
    {
        CaptureCoreManaged_Handle* statePtr = (CaptureCoreManaged_Handle*)((sbyte*)p + 400);
        GetCaptureCoreManaged(statePtr).OnNewItem(item);
    }
    
    /// <summary>
    /// Audio and video each have one enable byte, 308 for audio and 309 for video. Any nonzero byte
    /// counts as enabled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CaptureCoreIsFeatureEnabled(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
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
    
    /// <summary>
    /// True when at least one of the two enable bytes is set; the audio byte is checked first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CaptureCoreIsFeatureEnabled(CCaptureCore* p)
    {
        int num;

        if (CaptureCoreIsFeatureEnabled(p, false) || CaptureCoreIsFeatureEnabled(p, true))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        
        return num != 0;
    }
    
    /// <summary>
    /// Copies the three native strings into managed strings and sends them, with year, track number
    /// and the auto-increment flag, to the tagging stream recorder. It does nothing when the handle
    /// at offset 12 holds no object.
    /// </summary>
    internal unsafe static void CaptureCoreSetSessionTags(CCaptureCore* p, ATL.ac* artist, ATL.ac* album, int year, ATL.ac* genre, int trackNumber, [MarshalAs(UnmanagedType.U1)] bool autoIncrementTrackNumber)
    {
        SessionTags sessionTags = null;
        IMetaWebEx_Handle* recorderPtr = (IMetaWebEx_Handle*)((sbyte*)p + 12);
        
        if (GetMetaWebExObject(recorderPtr) != null)
        {
            sessionTags = new SessionTags();
            sessionTags.Artist = new string(CStringGetString((ATL.ae*)artist));
            sessionTags.Album = new string(CStringGetString((ATL.ae*)album));
            sessionTags.Year = year;
            sessionTags.Genre = new string(CStringGetString((ATL.ae*)genre));
            sessionTags.TrackNumber = trackNumber;
            sessionTags.AutoIncrementTrackNumber = autoIncrementTrackNumber;
            
            // The feature is cast to IStreamRecorderFeature, which throws InvalidCastException if
            // the object does not implement it.
            IStreamRecorderFeature streamRecorderFeature1 = (IStreamRecorderFeature)GetMetaWebEx(recorderPtr).StreamRecorderWithTaggingFeature;
            streamRecorderFeature1.SetSessionTags(sessionTags);
        }
    }
    
    /// <summary>
    /// Replaces the target of the TV tags handle at offset 540. Passing null clears it, which is
    /// what CaptureCoreResetSession does.
    /// </summary>
    internal unsafe static void CaptureCoreSetTvSessionTags(CCaptureCore* p, ManagedInterfaces.TvSessionTags tags)
    {
        TvSessionTags_Handle* captureCoreManagedTagsPtr = (TvSessionTags_Handle*)((sbyte*)p + 540);
        SetTvSessionTags(captureCoreManagedTagsPtr, tags);
    }
    
    /// <summary>
    /// Turns session tagging on or off on the tagging stream recorder, only when the handle at
    /// offset 12 holds an object.
    /// </summary>
    internal unsafe static void CaptureCoreSetSessionTagsActive(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        IMetaWebEx_Handle* recorderPtr = (IMetaWebEx_Handle*)((sbyte*)p + 12);

        if (GetMetaWebExObject(recorderPtr) != null)
        {
            IStreamRecorderFeature streamRecorderFeature1 = (IStreamRecorderFeature)GetMetaWebEx(recorderPtr).StreamRecorderWithTaggingFeature;
            streamRecorderFeature1.SetSessionTagsActive(value);
        }
    }
    
    /// <summary>
    /// Finalizes on Success, or on Stopped when the item asks for it. For example, Stopped with
    /// FinalizeIt false returns false, and any other result always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CaptureCoreShouldFinalizeDownload(CCaptureCore* p, EOperationResult downloadResult, CaptureCore.CaptureCoreTormeraItem item)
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
    
    /// <summary>
    /// An item whose attributes mark it auto-recordable is recorded regardless of configuration.
    /// Otherwise the item's category and video flag decide, through CaptureCoreIsAutoRecordEnabled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CaptureCoreShouldAutoRecordItem(CCaptureCore* p, CaptureCore.CaptureCoreTormeraItem item)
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
            num = CaptureCoreIsAutoRecordEnabled(p, category, b != 0) ? 1 : 0;
        }
        
        return num != 0;
    }
    
    /// <summary>
    /// Maps category and media kind to one configuration switch. Categories not listed always
    /// return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CaptureCoreIsAutoRecordEnabled(CCaptureCore* p, CaptureCoreCategory category, [MarshalAs(UnmanagedType.U1)] bool isVideo)
    {
        bool result;
        
        switch (category)
        {
            // The internet-audio category can still carry video items. Those follow the video
            // switch, and pure audio follows AutoMediaMp3Links.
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
                
            // Internet video and screen capture share the AutoRecordVideo switch with video items
            // in the audio category.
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
    
    /// <summary>
    /// Returns the address of offset 552 inside the object itself, not a pointer read from that
    /// slot. This differs from CaptureCoreGetDomainRecognizerNative.
    /// </summary>
    internal unsafe static ICaptureCoreUDESignalManager* CaptureCoreGetUdeSignalManager(CCaptureCore* p)
    {
        sbyte* ptr = (sbyte*)p;
        ICaptureCoreUDESignalManager* callbackPtr = (ICaptureCoreUDESignalManager*)(ptr + 552);
        return callbackPtr;
    }
    
    /// <summary>
    /// Chooses the buy-now feature by category. Video in the audio category maps to
    /// DownloadVideoWholeRecordedItem, internet video to RecordingDurationLimit, and screen capture
    /// to BurningDurationLimit. Other categories do nothing.
    /// </summary>
    internal unsafe static void CaptureCoreOnItemLimitReached(CCaptureCore* p, CaptureCore.CaptureCoreTormeraItem item)
    {
        CaptureCoreCategory num = item.Category;
        
        if (num == CaptureCoreCategory.CaptureCoreCategoryInternetAudio)
        {
            if (item.coreItem.IsVideo)
            {
                CaptureCoreShowBuyNowDialog(p, EnumTormeraFeatures.DownloadVideoWholeRecordedItem);
            }
            else
            {
                // Pure audio items show no dialog; the license checker held at offset 228 is
                // called with GetDownloadSizeLimit(true, true) instead.
                CaptureCoreLicenseCheckerManaged_Handle* metaWebExConfigPtr = (CaptureCoreLicenseCheckerManaged_Handle*)((sbyte*)p + 228);
                GetCaptureCoreLicenseChecker(metaWebExConfigPtr).GetDownloadSizeLimit(true, true);
            }
        }
        else if (num == CaptureCoreCategory.CaptureCoreCategoryInternetVideo)
        {
            CaptureCoreShowBuyNowDialog(p, EnumTormeraFeatures.RecordingDurationLimit);
        }
        else if (num == CaptureCoreCategory.CaptureCoreCategoryScreenCapture)
        {
            CaptureCoreShowBuyNowDialog(p, EnumTormeraFeatures.BurningDurationLimit);
        }
    }
    
    /// <summary>
    /// Shows the pre-buy prompt and, if the user accepts, reports the feature as unavailable.
    /// </summary>
    internal unsafe static void CaptureCoreShowBuyNowDialog(CCaptureCore* p, EnumTormeraFeatures feature)
    {
        // A nonzero byte at offset 425 suppresses the dialog for the whole session.
        // CaptureCoreResetSession clears it.
        if (*(byte*)((sbyte*)p + 425) != 0)
        {
            return;
        }
        bool flag = false;
        
        // The prompt always uses RecordingDurationLimit. The feature argument is used only in the
        // featureUnavailable call below.
        Dialog_API.DialogAPI.Instance.ShowPreBuyDialog(Dialog_API.preBuyNowFeatures.RecordingDurationLimit, ref flag);
        if (flag)
        {
            // CanShowBuyNowContext is false only during featureUnavailable. Afterwards it is set
            // to true, not to whatever value it had before.
            Dialog_API.DialogAPI.Instance.CanShowBuyNowContext = false;
            Dialog_API.DialogAPI.Instance.featureUnavailable(feature);
            Dialog_API.DialogAPI.Instance.CanShowBuyNowContext = true;
        }
    }
    
    /// <summary>
    /// Releases the native string passed in; p is not used.
    /// </summary>
    internal unsafe static void CaptureCoreDiscardSiteHintSourceKey(CCaptureCore* p, ATL.ac* siteHintSourceKey)
    {
        CStringDestruct(siteHintSourceKey);
    }
    
    /// <summary>
    /// Returns the internet video or audio feature, or null when the handle at offset 12 holds no
    /// object.
    /// </summary>
    internal unsafe static MetaWebEx.IFeature CaptureCoreGetInternetFeature(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
    {
        MetaWebEx.IFeature feature0;
        
        IMetaWebEx_Handle* recorderPtr = (IMetaWebEx_Handle*)((sbyte*)p + 12);
        
        if (GetMetaWebExObject(recorderPtr) == null)
        {
            feature0 = null;
        }
        else if (isVideo)
        {
            feature0 = GetMetaWebEx(recorderPtr).InternetVideoFeature;
        }
        else
        {
            feature0 = GetMetaWebEx(recorderPtr).InternetAudioFeature;
        }
        
        return feature0;
    }
    
    /// <summary>
    /// Returns the continuous or the tagging stream recorder, or null when the handle at offset 12
    /// holds no object.
    /// </summary>
    internal unsafe static MetaWebEx.IFeature CaptureCoreGetStreamRecorderFeature(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isContinuous)
    {
        MetaWebEx.IFeature feature0;
        
        IMetaWebEx_Handle* recorderPtr = (IMetaWebEx_Handle*)((sbyte*)p + 12);
        
        if (GetMetaWebExObject(recorderPtr) == null)
        {
            feature0 = null;
        }
        else if (isContinuous)
        {
            feature0 = GetMetaWebEx(recorderPtr).StreamRecorderContinuousFeature;
        }
        else
        {
            feature0 = GetMetaWebEx(recorderPtr).StreamRecorderWithTaggingFeature;
        }
        
        return feature0;
    }
    
    /// <summary>
    /// Forwards bCapture to the video hook only when the video feature, its hook engine and its
    /// video hook are all non-null. If any one is missing, nothing happens. Each check walks the
    /// chain again from GetMetaWebEx.
    /// </summary>
    internal unsafe static void CaptureCoreCaptureSubtitles(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool bCapture)
    {
        IMetaWebEx_Handle* recorderPtr = (IMetaWebEx_Handle*)((sbyte*)p + 12);
        byte b;
        
        if (GetMetaWebEx(recorderPtr).InternetVideoFeature != null)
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
            
            if (GetMetaWebEx(recorderPtr).InternetVideoFeature.GetHookEngine() != null)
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
                
                if (GetMetaWebEx(recorderPtr).InternetVideoFeature.GetHookEngine().GetVideoHook() != null)
                {
                    b5 = 1;
                }
                else
                {
                    b5 = 0;
                }
                
                if (b5 != 0)
                {
                    GetMetaWebEx(recorderPtr).InternetVideoFeature.GetHookEngine().GetVideoHook().CaptureSubtitles(bCapture);
                }
            }
        }
    }
    
    /// <summary>
    /// Turns advanced splitting on the internet video feature on or off, only when the handle at
    /// offset 12 holds an object.
    /// </summary>
    internal unsafe static void CaptureCoreSetAdvancedSplitting(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        IMetaWebEx_Handle* recorderPtr = (IMetaWebEx_Handle*)((sbyte*)p + 12);
        
        if (GetMetaWebExObject(recorderPtr) != null)
        {
            GetMetaWebEx(recorderPtr).InternetVideoFeature.SetAdvancedSplitting(bEnable);
        }
    }
    
    /// <summary>
    /// Returns the current internet video recording speed, or null when there is no object behind
    /// the handle at offset 12.
    /// </summary>
    internal unsafe static MetaWebEx.RecordingSpeed CaptureCoreGetInternetVideoRecordingSpeed(CCaptureCore* p)
    {
        MetaWebEx.RecordingSpeed recordingSpeed0;
        
        IMetaWebEx_Handle* recorderPtr = (IMetaWebEx_Handle*)((sbyte*)p + 12);
        
        if (GetMetaWebExObject(recorderPtr) == null)
        {
            recordingSpeed0 = null;
        }
        else
        {
            recordingSpeed0 = GetMetaWebEx(recorderPtr).InternetVideoFeature.CurrentRecordingSpeed;
        }
        
        return recordingSpeed0;
    }
    
    /// <summary>
    /// Sets the internet video recording speed. When there is no object behind the handle, the
    /// value is ignored.
    /// </summary>
    internal unsafe static void CaptureCoreSetInternetVideoRecordingSpeed(CCaptureCore* p, MetaWebEx.RecordingSpeed value)
    {
        IMetaWebEx_Handle* recorderPtr = (IMetaWebEx_Handle*)((sbyte*)p + 12);
        
        if (GetMetaWebExObject(recorderPtr) != null)
        {
            GetMetaWebEx(recorderPtr).InternetVideoFeature.CurrentRecordingSpeed = value;
        }
    }
    
    /// <summary>
    /// Returns the first browser whose Id occurs anywhere inside the process name, ignoring case.
    /// For example, "Browser.exe" lowercases to "browser.exe", which contains the Id "browser", so
    /// that entry matches. An empty Id matches any name.
    /// </summary>
    internal unsafe static MetaWebEx.SiteHintBrowser CaptureCoreFindSiteHintBrowser(CCaptureCore* p, MetaWebEx.SiteHint siteHint, string mainProcessName)
    {
        MetaWebEx.SiteHintBrowser result = null;
        List<MetaWebEx.SiteHintBrowser>.Enumerator enumerator = siteHint.Browsers.GetEnumerator();
        
        while (enumerator.MoveNext())
        {
            result = enumerator.Current;
            // ToLower uses the current culture and is recomputed on every pass of the loop.
            string text = mainProcessName.ToLower();
            string text2 = result.Id.ToLower();
            
            if (text.Contains(text2))
            {
                MetaWebEx.SiteHintBrowser result2 = result;
                return result2;
            }
        }
        
        // Reached when no Id matched, including when Browsers is empty.
        return null;
    }

    /// <summary>
    /// Clears the per-session state: the session text at offset 420, the bytes at 424 and 425 (425
    /// is the buy-now suppression flag), the site hint and the TV tags. The GCHandles themselves
    /// stay allocated; only their targets are set to null.
    /// </summary>
    internal unsafe static void CaptureCoreResetSession(CCaptureCore* p)
    {
        CStringEmpty((ATL.ae*)((sbyte*)p + 420));
        *(sbyte*)((sbyte*)p + 424) = 0;
        *(sbyte*)((sbyte*)p + 425) = 0;
        
        UserDataEventsManaged_Handle* uderaw2 = (UserDataEventsManaged_Handle*)((sbyte*)p + 216);
        CaptureCore.UserDataEventsManaged userDataEvents = GetUserDataEvents(uderaw2);
        
        // The text is read after it has been emptied, so SetSessionInfo receives the cleared
        // session text.
        string message = new string(CStringGetString((ATL.ae*)((sbyte*)p + 420)));
        userDataEvents.SetSessionInfo(message, false);
        
        SiteHint_Handle* siteHintPtr = (SiteHint_Handle*)((sbyte*)p + 428);
        SetSiteHint(siteHintPtr, null);
        
        TvSessionTags_Handle* captureCoreManagedTagsPtr = (TvSessionTags_Handle*)((sbyte*)p + 540);
        SetTvSessionTags(captureCoreManagedTagsPtr, null);
    }
    
    /// <summary>
    /// Records what is known about an item before download, so that
    /// CaptureCoreRestoreDownloadingItemInfo can restore it later through the same resolver.
    /// </summary>
    internal unsafe static void CaptureCoreSaveDownloadingItemInfo(CCaptureCore* p, CaptureCore.ICaptureCoreItem captureCoreItem, MetaWebEx.AudioLinkParams audioLinkParams, MetaWebEx.VideoLinkParams videoLinkParams)
    {
        DownloadingItemInfo downloadingItemInfo = null;
        downloadingItemInfo = new DownloadingItemInfo(string.Empty);
        
        if (captureCoreItem != null)
        {
            downloadingItemInfo.ToBeSkipped = captureCoreItem.ToBeSkipped;
        }
        
        if (audioLinkParams != null)
        {
            // The key of the new info object is copied into the link parameters so the saved
            // record can be matched to this download later.
            audioLinkParams.TormeraItemInfoKey = downloadingItemInfo.TormeraItemInfoKey;
            downloadingItemInfo.DownloadUrl = audioLinkParams.Url;
            downloadingItemInfo.SourceKey = audioLinkParams.SourceKey;
            downloadingItemInfo.PluginName = audioLinkParams.PluginName;
            downloadingItemInfo.IsVideo = false;
            downloadingItemInfo.ClipUID = audioLinkParams.TormeraClipUID;
        }
        
        // Video links receive only the key. URL, source, plugin and clip fields come from audio
        // parameters, and IsVideo is set only on the audio path.
        if (videoLinkParams != null)
        {
            videoLinkParams.TormeraItemInfoKey = downloadingItemInfo.TormeraItemInfoKey;
        }
        
        // The resolver handle at offset 548 must already hold a resolver, or the Save call fails.
        DownloadingItemsInfoResolver_Handle* resolverPtr = (DownloadingItemsInfoResolver_Handle*)((sbyte*)p + 548);
        DownloadingItemsInfoResolver downloadingItemsInfoResolver = GetDownloadingItemsInfoResolver(resolverPtr);
        downloadingItemsInfoResolver.SaveDownloadingItemInfo(downloadingItemInfo);
    }
    
    /// <summary>
    /// Hands the item to the resolver at offset 548, which fills it from the record saved by
    /// CaptureCoreSaveDownloadingItemInfo.
    /// </summary>
    internal unsafe static void CaptureCoreRestoreDownloadingItemInfo(CCaptureCore* p, CaptureCore.ICaptureCoreItem captureCoreItem)
    {
        DownloadingItemsInfoResolver_Handle* resolverPtr = (DownloadingItemsInfoResolver_Handle*)((sbyte*)p + 548);
        DownloadingItemsInfoResolver downloadingItemsInfoResolver = GetDownloadingItemsInfoResolver(resolverPtr);
        downloadingItemsInfoResolver.RestoreDownloadingItemInfo(captureCoreItem);
    }
    
    /// <summary>
    /// Forwards to UniquePtrDestruct.
    /// </summary>
    internal unsafe static void DestroyUniquePointer(std.fu* p)
    {
        UniquePtrDestruct(p);
    }
    
    /// <summary>
    /// Reads a 32-bit module handle at offset 4 and passes it to FreeLibrary only when it is
    /// nonzero, so an empty slot is skipped.
    /// </summary>
    internal unsafe static void DestroyModuleHandle(std.fv* p)
    {
        int moduleHandle = *(int*)((sbyte*)p + 4);
        if (moduleHandle != 0)
        {
            FreeLibrary(moduleHandle);
        }
    }
    
    internal unsafe static void DestroyUniquePointer(std.fr* p)
    {
        UniquePtrDestruct(p);
    }
    
    internal unsafe static void DestroyUniquePointer(std.fy* p)
    {
        UniquePtrDestruct(p);
    }
    
    /// <summary>
    /// Frees the handle and zeroes the slot, as the other Free helpers do. A later Get or Set on
    /// this slot throws, because GCHandle cannot be built from a zero pointer.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeDomainRecognizer(IDomainRecognizer_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    /// <summary>
    /// Returns the handle's target cast to the resolver type. The result is null if no target was
    /// ever set, and the cast throws if the target has another type.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static DownloadingItemsInfoResolver GetDownloadingItemsInfoResolver(DownloadingItemsInfoResolver_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        DownloadingItemsInfoResolver result = (DownloadingItemsInfoResolver)gCHandle.Target;
        return result;
    }
    
    /// <summary>
    /// Replaces the target of the existing handle without allocating a new one, and returns the
    /// same slot pointer.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static DownloadingItemsInfoResolver_Handle* SetDownloadingItemsInfoResolver(DownloadingItemsInfoResolver_Handle* p, DownloadingItemsInfoResolver t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        DownloadingItemsInfoResolver_Handle* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeDownloadingItemsInfoResolver(DownloadingItemsInfoResolver_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    /// <summary>
    /// Stores a new strong GCHandle with a null target as a 32-bit value, which every other helper
    /// reads back with *(int*)p. It must run before Set or Get, and the handle keeps its target
    /// alive until Free.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static DownloadingItemsInfoResolver_Handle* AllocDownloadingItemsInfoResolver(DownloadingItemsInfoResolver_Handle* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    /// <summary>
    /// Get and GetObject below are the same operation, as they are for TV tags, fingerprint
    /// service, site hint, config and joiner.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ICOMediatorManaged GetCOMediator(ICOMediatorManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ICOMediatorManaged result = (ICOMediatorManaged)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static ICOMediatorManaged GetCOMediatorObject(ICOMediatorManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ICOMediatorManaged result = (ICOMediatorManaged)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ICOMediatorManaged_Handle* SetCOMediator(ICOMediatorManaged_Handle* p, ICOMediatorManaged t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        ICOMediatorManaged_Handle* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeCOMediator(ICOMediatorManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ICOMediatorManaged_Handle* AllocCOMediator(ICOMediatorManaged_Handle* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    /// <summary>
    /// Returns the TV tags currently held in the slot, or null after CaptureCoreResetSession has
    /// cleared it.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ManagedInterfaces.TvSessionTags GetTvSessionTags(TvSessionTags_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ManagedInterfaces.TvSessionTags result = (ManagedInterfaces.TvSessionTags)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static ManagedInterfaces.TvSessionTags GetTvSessionTagsObject(TvSessionTags_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ManagedInterfaces.TvSessionTags result = (ManagedInterfaces.TvSessionTags)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static TvSessionTags_Handle* SetTvSessionTags(TvSessionTags_Handle* p, ManagedInterfaces.TvSessionTags t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        TvSessionTags_Handle* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeTvSessionTags(TvSessionTags_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static TvSessionTags_Handle* AllocTvSessionTags(TvSessionTags_Handle* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static CaptureCore.FingerprintServiceManaged GetFingerprintService(FingerprintServiceManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        CaptureCore.FingerprintServiceManaged result = (CaptureCore.FingerprintServiceManaged)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static CaptureCore.FingerprintServiceManaged GetFingerprintServiceObject(FingerprintServiceManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        CaptureCore.FingerprintServiceManaged result = (CaptureCore.FingerprintServiceManaged)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static FingerprintServiceManaged_Handle* SetFingerprintService(FingerprintServiceManaged_Handle* p, CaptureCore.FingerprintServiceManaged t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        FingerprintServiceManaged_Handle* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeFingerprintService(FingerprintServiceManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static FingerprintServiceManaged_Handle* AllocFingerprintService(FingerprintServiceManaged_Handle* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    /// <summary>
    /// Returns the site hint held in the slot, or null once CaptureCoreResetSession has cleared it.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static MetaWebEx.SiteHint GetSiteHint(SiteHint_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        MetaWebEx.SiteHint result = (MetaWebEx.SiteHint)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static MetaWebEx.SiteHint GetSiteHintObject(SiteHint_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        MetaWebEx.SiteHint result = (MetaWebEx.SiteHint)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static SiteHint_Handle* SetSiteHint(SiteHint_Handle* p, MetaWebEx.SiteHint t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        SiteHint_Handle* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeSiteHint(SiteHint_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static SiteHint_Handle* AllocSiteHint(SiteHint_Handle* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static MetaWebExConfigManaged GetMetaWebExConfig(MetaWebExConfigManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        MetaWebExConfigManaged result = (MetaWebExConfigManaged)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static MetaWebExConfigManaged GetMetaWebExConfigObject(MetaWebExConfigManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        MetaWebExConfigManaged result = (MetaWebExConfigManaged)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static MetaWebExConfigManaged_Handle* SetMetaWebExConfig(MetaWebExConfigManaged_Handle* p, MetaWebExConfigManaged t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        MetaWebExConfigManaged_Handle* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeMetaWebExConfig(MetaWebExConfigManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static MetaWebExConfigManaged_Handle* AllocMetaWebExConfig(MetaWebExConfigManaged_Handle* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    [SecuritySafeCritical]
    internal unsafe static CaptureCore.AdaptiveStreamingJoinerManaged GetAdaptiveStreamingJoiner(AdaptiveStreamingJoinerManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        CaptureCore.AdaptiveStreamingJoinerManaged result = (CaptureCore.AdaptiveStreamingJoinerManaged)gCHandle.Target;
        return result;
    }
    
    [SecuritySafeCritical]
    internal unsafe static CaptureCore.AdaptiveStreamingJoinerManaged GetAdaptiveStreamingJoinerObject(AdaptiveStreamingJoinerManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        CaptureCore.AdaptiveStreamingJoinerManaged result = (CaptureCore.AdaptiveStreamingJoinerManaged)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static AdaptiveStreamingJoinerManaged_Handle* SetAdaptiveStreamingJoiner(AdaptiveStreamingJoinerManaged_Handle* p, CaptureCore.AdaptiveStreamingJoinerManaged t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        AdaptiveStreamingJoinerManaged_Handle* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeAdaptiveStreamingJoiner(AdaptiveStreamingJoinerManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static AdaptiveStreamingJoinerManaged_Handle* AllocAdaptiveStreamingJoiner(AdaptiveStreamingJoinerManaged_Handle* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    /// <summary>
    /// Unlike the other handle types, the features validator has no GetObject variant; only Get,
    /// Set, Free and Alloc exist.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ManagedInterfaces.IFeaturesValidator GetFeaturesValidator(IFeaturesValidator_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        ManagedInterfaces.IFeaturesValidator result = (ManagedInterfaces.IFeaturesValidator)gCHandle.Target;
        return result;
    }
    
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static IFeaturesValidator_Handle* SetFeaturesValidator(IFeaturesValidator_Handle* p, ManagedInterfaces.IFeaturesValidator t)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        IFeaturesValidator_Handle* result = p;
        return result;
    }
    
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeFeaturesValidator(IFeaturesValidator_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(int*)p = 0;
    }
    
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static IFeaturesValidator_Handle* AllocFeaturesValidator(IFeaturesValidator_Handle* p)
    {
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)p = (int)(void*)value;
        
        return p;
    }
    
    /// <summary>
    /// Reads the post-processing slot the same way as the other getters and casts the target to
    /// IPostProcessing.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static PostProcessing.IPostProcessing GetPostProcessing(PostProcessingDeviceManaged_Handle* p)
    {
        IntPtr value = new IntPtr(*(int*)p);
        GCHandle gCHandle = (GCHandle)value;
        PostProcessing.IPostProcessing result = (PostProcessing.IPostProcessing)gCHandle.Target;
        return result;
    }
}
