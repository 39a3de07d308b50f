using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using CaptureCore;
using MetaWebEx;

internal partial class Module1
{
	internal unsafe static CPlaybackDeviceResolver* ConstructPlaybackDeviceResolver(CPlaybackDeviceResolver* p, IHsdDefaultPlaybackDeviceReseter* pHsdReseter)
	{
		*(int*)p = (int)pHsdReseter;
		return p;
	}

	internal unsafe static void DestroyPlaybackDeviceResolver(CPlaybackDeviceResolver* p)
	{
	}

	internal unsafe static void DestroyBhStringBuffer(std.bh._Bxty* p)
	{
	}

	internal unsafe static void DestroyBj(std.bj* p)
	{
	}

	internal unsafe static void AdjustAlignedBlockToStart(void** _Ptr, uint* _Bytes)
	{
		*(int*)_Bytes += 35;
		int* ptr = *(int**)_Ptr;
		uint original = (uint)ptr[-1];
		uint distance = (uint)(*(int*)_Ptr) - original;
		if (distance < 4u || distance > 35u)
		{
			_invalid_parameter_noinfo_noreturn();
		}
		*(int*)_Ptr = (int)original;
	}

	internal unsafe static void delete(void* A_0, void* A_1, g.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* AllocateAlignedBlock(uint _Bytes)
	{
		uint num = _Bytes + 35u;
		if (num <= _Bytes)
		{
			ThrowBadArrayNewLength();
		}
		uint num2 = (uint)@new(num);
		if (num2 == 0)
		{
			_invalid_parameter_noinfo_noreturn();
		}
		uint num3 = num2 + 35u & 0xFFFFFFE0u;
		*(int*)(num3 - 4) = (int)num2;
		void* num4 = (void*)num3;
		return num4;
	}

	internal unsafe static void DestroyBzStringBuffer(std.bz._Bxty* p)
	{
	}

	internal unsafe static void DestroyDa(std.da* p)
	{
	}

	internal unsafe static void DestroySharedCount(boost.detail.shared_count* p)
	{
		if (*(int*)p != 0)
		{
			SpCountedBaseRelease(*(int*)p);
		}
	}

	internal unsafe static void ConstructTormeraSystemDefaultPlaybackDevice(CTormeraSystemDefaultPlaybackDevice* p, ITormeraManager* pTormeraManager, IAudioCore audioCore)
	{
		*(int*)((byte*)p + 8) = (int)pTormeraManager;
		AllocAudioCore((IAudioCore_Handle*)((byte*)p + 12));
		SetAudioCore((IAudioCore_Handle*)((byte*)p + 12), audioCore);
	}

	internal unsafe static void DestroyFormatString(CFormatString* p)
	{
		CStringDestruct((ATL.ac*)p);
	}

	[SecuritySafeCritical]
	internal unsafe static IAudioCore GetAudioCore(IAudioCore_Handle* p)
	{
		return (IAudioCore)((GCHandle)((IntPtr)(*(int*)p))).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static IAudioCore GetAudioCoreObject(IAudioCore_Handle* p)
	{
		return (IAudioCore)((GCHandle)((IntPtr)(*(int*)p))).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static IAudioCore_Handle* SetAudioCore(IAudioCore_Handle* p, IAudioCore t)
	{
		GCHandle handle = (GCHandle)((IntPtr)(*(int*)p));
		handle.Target = (object)t;
		return p;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAudioCore(IAudioCore_Handle* p)
	{
		((GCHandle)((IntPtr)(*(int*)p))).Free();
		*(int*)p = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static IAudioCore_Handle* AllocAudioCore(IAudioCore_Handle* p)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)p = (int)value;
		return p;
	}

	internal unsafe static char* AllocateWideChars(std.bi* p, uint _Count)
	{
		if (_Count > 2147483647u)
		{
			ThrowBadArrayNewLength();
		}
		uint num = _Count * 2;
		char* result;
		if (num >= 4096)
		{
			result = (char*)AllocateAlignedBlock(num);
		}
		else
		{
			result = ((num != 0) ? ((char*)@new(num)) : null);
		}
		return result;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal unsafe static void ConstructTormeraSystemPlaybackDeviceEnabler(CTormeraSystemPlaybackDeviceEnabler* p, IAudioCore audioCore)
	{
		AllocAudioCore((IAudioCore_Handle*)((byte*)p + 4));
		SetAudioCore((IAudioCore_Handle*)((byte*)p + 4), audioCore);
	}

	internal unsafe static void DestroyUdeSignalManager(ICaptureCoreUDESignalManager* p)
	{
	}

	internal unsafe static void CaptureCoreInitialize(CCaptureCore* p, ManagedInterfaces.IFeaturesValidator featuresValidator, PostProcessing.IPostProcessing postProcessingQueue, ITormeraManager* pTormeraManager)
	{
		SetFeaturesValidator((IFeaturesValidator_Handle*)((byte*)p + 408), featuresValidator);
		SetPostProcessing((PostProcessingDeviceManaged_Handle*)((byte*)p + 404), postProcessingQueue);
		*(int*)((byte*)p + 24) = (int)pTormeraManager;
		CaptureCoreLicenseChecker captureCoreLicenseChecker = GetCaptureCoreLicenseChecker((CaptureCoreLicenseCheckerManaged_Handle*)((byte*)p + 228));
		ManagedInterfaces.IFeaturesValidator featuresValidator2 = GetFeaturesValidator((IFeaturesValidator_Handle*)((byte*)p + 408));
		captureCoreLicenseChecker.Init(featuresValidator2);
	}

	internal unsafe static void DestroyDpSharedPtr(boost.dp* p)
	{
		boost.detail.shared_count* ptr = (boost.detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			SpCountedBaseRelease(*(int*)ptr);
		}
	}

	internal unsafe static void DestroyFlSharedPtr(boost.fl* p)
	{
		boost.detail.shared_count* ptr = (boost.detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			SpCountedBaseRelease(*(int*)ptr);
		}
	}

	internal unsafe static void CaptureCoreSetListener(CCaptureCore* p, ICaptureCoreListener* pListener)
	{
		*(int*)((byte*)p + 224) = (int)pListener;
	}

	internal unsafe static void CaptureCoreStopInternetFeature(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
	{
		IFeature iFeature = null;
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return;
		}
		iFeature = CaptureCoreGetInternetFeature(p, isVideo);
		if ((object)iFeature != null && iFeature.IsStarted())
		{
			iFeature.Stop();
			if (isVideo)
			{
				iFeature.IsMuted = 0 != *(byte*)((byte*)p + 310);
				*(sbyte*)((byte*)p + 310) = 0;
				iFeature.VolumeLevel = *(int*)((byte*)p + 312);
				*(int*)((byte*)p + 312) = 50;
			}
		}
		CaptureCoreFinalizeCO(p);
		CaptureCoreResetSession(p);
	}

	internal unsafe static void CaptureCoreSetInternetFeatureMuted(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		IFeature iFeature = null;
		iFeature = CaptureCoreGetInternetFeature(p, isVideo);
		if (null != (object)iFeature)
		{
			iFeature.IsMuted = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsInternetFeatureMuted(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
	{
		IFeature iFeature = null;
		iFeature = CaptureCoreGetInternetFeature(p, isVideo);
		return iFeature?.IsMuted ?? false;
	}

	internal unsafe static void CaptureCoreSetInternetFeatureVolume(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo, int value)
	{
		IFeature iFeature = null;
		iFeature = CaptureCoreGetInternetFeature(p, isVideo);
		if (null != (object)iFeature)
		{
			iFeature.VolumeLevel = value;
		}
	}

	internal unsafe static int CaptureCoreGetInternetFeatureVolume(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
	{
		IFeature iFeature = null;
		iFeature = CaptureCoreGetInternetFeature(p, isVideo);
		return iFeature?.VolumeLevel ?? 50;
	}

	internal unsafe static SourcesByCategory CaptureCoreGetWebLinks(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return null;
		}
		return GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).SiteMetadata.WebLinks;
	}

	internal unsafe static SiteHints CaptureCoreGetSiteHints(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return null;
		}
		if (isVideo)
		{
			return GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).SiteMetadata.VideoSiteHints;
		}
		return GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).SiteMetadata.AudioSiteHints;
	}

	internal unsafe static SiteHints CaptureCoreGetAudioSiteHints(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return null;
		}
		return GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).SiteMetadata.AudioSiteHints;
	}

	internal unsafe static SiteHints CaptureCoreGetVideoSiteHints(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return null;
		}
		return GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).SiteMetadata.VideoSiteHints;
	}

	internal unsafe static SiteHints CaptureCoreGetCustomRecordingModesSiteHints(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return null;
		}
		return GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).SiteMetadata.CustomRecordingModesSiteHints;
	}

	internal unsafe static IList<string> CaptureCoreGetKnownBrowserNames(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return null;
		}
		SiteMetadata siteMetadata = GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).SiteMetadata;
		return SiteMetadata.KnownBrowserNames;
	}

	internal unsafe static IDomainRecognizer CaptureCoreGetDomainRecognizer(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return null;
		}
		return GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).DomainRecognizer;
	}

	internal unsafe static IBrowsersUrlsMonitor CaptureCoreCreateBrowsersUrlsMonitor(CCaptureCore* p)
	{
		IBrowsersUrlsMonitorFactory iBrowsersUrlsMonitorFactory = null;
		IBrowsersUrlsMonitor iBrowsersUrlsMonitor = null;
		MetaWebExInterfaceLoader metaWebExInterfaceLoader = null;
		metaWebExInterfaceLoader = new MetaWebExInterfaceLoader();
		iBrowsersUrlsMonitorFactory = metaWebExInterfaceLoader.LoadInterface<IBrowsersUrlsMonitorFactory>();
		if (null != (object)iBrowsersUrlsMonitorFactory)
		{
			iBrowsersUrlsMonitor = iBrowsersUrlsMonitorFactory.CreateBrowsersUrlsMonitor();
		}
		return iBrowsersUrlsMonitor;
	}

	internal unsafe static IOpenedSourcesMonitor CaptureCoreCreateOpenedSourcesMonitor(CCaptureCore* p)
	{
		IOpenedSourcesMonitorFactory iOpenedSourcesMonitorFactory = null;
		IOpenedSourcesMonitor openedSourcesMonitor = null;
		MetaWebExInterfaceLoader metaWebExInterfaceLoader = null;
		metaWebExInterfaceLoader = new MetaWebExInterfaceLoader();
		iOpenedSourcesMonitorFactory = metaWebExInterfaceLoader.LoadInterface<IOpenedSourcesMonitorFactory>();
		if (null != (object)iOpenedSourcesMonitorFactory)
		{
			openedSourcesMonitor = iOpenedSourcesMonitorFactory.CreateOpenedSourcesMonitor();
		}
		return openedSourcesMonitor;
	}

	internal unsafe static Capture.IRecommendedRecordingSpeedDetector CaptureCoreCreateRecommendedRecordingSpeedDetector(CCaptureCore* p, Capture.RecordingSpeedDetectorCreationParams @params)
	{
		IRecommendedRecordingSpeedFactory iRecommendedRecordingSpeedFactory = null;
		RecommendedRecordingSpeedDetectorManaged recommendedRecordingSpeedDetectorManaged = null;
		MetaWebExInterfaceLoader metaWebExInterfaceLoader = null;
		metaWebExInterfaceLoader = new MetaWebExInterfaceLoader();
		iRecommendedRecordingSpeedFactory = metaWebExInterfaceLoader.LoadInterface<IRecommendedRecordingSpeedFactory>();
		if (null == (object)iRecommendedRecordingSpeedFactory)
		{
			return null;
		}
		recommendedRecordingSpeedDetectorManaged = new RecommendedRecordingSpeedDetectorManaged(iRecommendedRecordingSpeedFactory.CreateRecommendedSpeedDetector(RecommendedRecordingSpeedDetectorManaged.CreationParamsConverter(@params)));
		return recommendedRecordingSpeedDetectorManaged;
	}

	internal unsafe static IUrlListRecorder CaptureCoreCreateUrlListRecorder(CCaptureCore* p)
	{
		IUrlListRecorderFactory iUrlListRecorderFactory = null;
		IUrlListRecorder urlListRecorder = null;
		MetaWebExInterfaceLoader metaWebExInterfaceLoader = null;
		metaWebExInterfaceLoader = new MetaWebExInterfaceLoader();
		iUrlListRecorderFactory = metaWebExInterfaceLoader.LoadInterface<IUrlListRecorderFactory>();
		if (null != (object)iUrlListRecorderFactory)
		{
			urlListRecorder = iUrlListRecorderFactory.CreateUrlListRecorder();
		}
		return urlListRecorder;
	}

	internal unsafe static IDisplayResolutionManager CaptureCoreCreateDisplayResolutionManager(CCaptureCore* p)
	{
		IDisplayResolutionManagerFactory iDisplayResolutionManagerFactory = null;
		IDisplayResolutionManager displayResolutionManager = null;
		MetaWebExInterfaceLoader metaWebExInterfaceLoader = null;
		metaWebExInterfaceLoader = new MetaWebExInterfaceLoader();
		iDisplayResolutionManagerFactory = metaWebExInterfaceLoader.LoadInterface<IDisplayResolutionManagerFactory>();
		if (null != (object)iDisplayResolutionManagerFactory)
		{
			displayResolutionManager = iDisplayResolutionManagerFactory.CreateDisplayResolutionManager();
		}
		return displayResolutionManager;
	}

	internal unsafe static INetSnifferUrlIgnoreList* CaptureCoreGetUrlIgnoreList(CCaptureCore* p)
	{
		return (INetSnifferUrlIgnoreList*)((byte*)p + 432);
	}

	internal unsafe static void CaptureCoreFinalizeCO(CCaptureCore* p)
	{
		if (*(byte*)((byte*)p + 268) != 0)
		{
			if (null != (object)GetCOMediatorObject((ICOMediatorManaged_Handle*)((byte*)p + 544)))
			{
				GetCOMediator((ICOMediatorManaged_Handle*)((byte*)p + 544)).FinalizeCO();
			}
			*(sbyte*)((byte*)p + 268) = 0;
		}
	}

	internal unsafe static double CaptureCoreGetStreamRecorderAvgVolumeLevel(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return 0.0;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).GetAvgVolumeLevel();
	}

	internal unsafe static double CaptureCoreGetStreamRecorderAvgVolumeLevel(CCaptureCore* p, int streamingProcessId)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return 0.0;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).GetAvgVolumeLevel(streamingProcessId);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsStreamRecorderRecording(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsRecording();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsStreamRecorderRecording(CCaptureCore* p, int streamingProcessId)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsRecording(streamingProcessId);
	}

	internal unsafe static void CaptureCoreSetStreamRecorderMuted(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		IFeature iFeature = null;
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return;
		}
		SetStreamRecorderMuted(value);
		iFeature = CaptureCoreGetStreamRecorderFeature(p, 0 != *(byte*)((byte*)p + 221));
		if (null != (object)iFeature)
		{
			iFeature.IsMuted = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsStreamRecorderMuted(CCaptureCore* p)
	{
		return IsStreamRecorderMuted();
	}

	internal unsafe static void CaptureCoreSetStreamRecorderVolume(CCaptureCore* p, int value)
	{
		IFeature iFeature = null;
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return;
		}
		SetStreamRecorderVolume(value);
		iFeature = CaptureCoreGetStreamRecorderFeature(p, 0 != *(byte*)((byte*)p + 221));
		if (null != (object)iFeature)
		{
			iFeature.VolumeLevel = value;
		}
	}

	internal unsafe static int CaptureCoreGetStreamRecorderVolume(CCaptureCore* p)
	{
		return GetStreamRecorderVolume();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsStreamRecorderHooking(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsHooking;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsStreamRecorderHighSpeedHooking(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsHighSpeedHooking;
	}

	internal unsafe static void CaptureCoreSetStreamRecorderHighSpeedHooking(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		if (null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsHighSpeedHooking = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsStreamRecorderOptimizedForAudiobooks(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsOptimizedForAudiobooks;
	}

	internal unsafe static void CaptureCoreSetStreamRecorderOptimizedForAudiobooks(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		if (null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsOptimizedForAudiobooks = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsStreamRecorderStudioQuality(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsStudioQualityRecording;
	}

	internal unsafe static void CaptureCoreSetStreamRecorderStudioQuality(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		if (null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsStudioQualityRecording = value;
		}
	}

	internal unsafe static RecordingSpeed CaptureCoreGetStreamRecorderRecordingSpeed(CCaptureCore* p)
	{
		if (null == (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			return null;
		}
		return ((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).CurrentRecordingSpeed;
	}

	internal unsafe static void CaptureCoreSetStreamRecorderRecordingSpeed(CCaptureCore* p, RecordingSpeed value)
	{
		if (null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			((IStreamRecorderFeature)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).CurrentRecordingSpeed = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreStartItem(CCaptureCore* p, CaptureCoreTormeraItem item)
	{
		CaptureCoreCategory category = item.Category;
		switch (category)
		{
		case CaptureCoreCategory.Download:
		{
			IPostProcessingQueue.CJob.eStates downloadingStatus = item.GetDownloadingStatus();
			switch (downloadingStatus)
			{
			case IPostProcessingQueue.CJob.eStates.eNone:
			case IPostProcessingQueue.CJob.eStates.eStopped:
			case IPostProcessingQueue.CJob.eStates.eError:
				item.SetDownloadingStatus(IPostProcessingQueue.CJob.eStates.eWaiting);
				return null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)) && GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StartItem(item.coreItem.MetaWebId);
			case IPostProcessingQueue.CJob.eStates.eWaiting:
				return null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)) && GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StartItem(item.coreItem.MetaWebId);
			case IPostProcessingQueue.CJob.eStates.eFinished:
				return item.ExportDownloadedFile();
			default:
				return false;
			}
		}
		case CaptureCoreCategory.Recording:
			return null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)) && GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StartItem(item.coreItem.MetaWebId);
		case CaptureCoreCategory.Failed:
			item.coreItem.Reset();
			return null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)) && GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).StartItem(item.coreItem.MetaWebId);
		default:
			return false;
		}
	}

	internal unsafe static ManagedInterfaces.IAdaptiveStreamingJoiner CaptureCoreGetAdaptiveStreamingJoiner(CCaptureCore* p)
	{
		return GetAdaptiveStreamingJoinerObject((AdaptiveStreamingJoinerManaged_Handle*)((byte*)p + 412));
	}

	internal unsafe static IHookEngine* CaptureCoreGetHookEngine(CCaptureCore* p)
	{
		return (IHookEngine*)((byte*)p + 440);
	}

	internal unsafe static IFingerprintService CaptureCoreGetFingerprintService(CCaptureCore* p)
	{
		return GetFingerprintServiceObject((FingerprintServiceManaged_Handle*)((byte*)p + 536));
	}

	internal unsafe static void DestroyFnSharedPtr(boost.fn* p)
	{
		boost.detail.shared_count* ptr = (boost.detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			SpCountedBaseRelease(*(int*)ptr);
		}
	}

	internal unsafe static void DestroyFoSharedPtr(boost.fo* p)
	{
		boost.detail.shared_count* ptr = (boost.detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			SpCountedBaseRelease(*(int*)ptr);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreHasWindow(CCaptureCore* p, HWND__* hwnd)
	{
		return HWndListContains((CHWndList*)((byte*)p + 488), hwnd);
	}

	internal unsafe static void CaptureCoreClearCache(CCaptureCore* p)
	{
		if (null != (object)GetMetaWebExObject((IMetaWebEx_Handle*)((byte*)p + 12)))
		{
			GetMetaWebEx((IMetaWebEx_Handle*)((byte*)p + 12)).ClearCache();
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreIsActiveTagPollingBroken(CCaptureCore* p)
	{
		if (null != (object)GetMetaWebExConfigObject((MetaWebExConfigManaged_Handle*)((byte*)p + 416)))
		{
			return GetMetaWebExConfig((MetaWebExConfigManaged_Handle*)((byte*)p + 416)).ActiveTagPollingBroken;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreDoesAudioItemNeedUrlResolving(CCaptureCore* p, MetaWebEx.Item mweItem, CaptureCoreTormeraItem item)
	{
		bool flag = true;
		PropertyInfo propertyInfo = null;
		Type type = null;
		try
		{
			type = ((object)mweItem).GetType();
			propertyInfo = type.GetProperty("UrlNeedsResolving");
			CaptureCoreItem coreItem = item.coreItem;
			coreItem.UrlNeedsResolving = (bool)propertyInfo.GetValue(mweItem);
			if (!mweItem.IsVideo && flag == item.coreItem.UrlNeedsResolving && mweItem.AlternativeQualityFormatList.Count == 0)
			{
				return true;
			}
		}
		catch (Exception)
		{
		}
		return false;
	}

	internal unsafe static void CaptureCoreOnNewDetectedItem(CCaptureCore* p, CaptureCoreTormeraItem item)
	{
		GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 400)).OnNewDetectedItem(item);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreHasAudioDownloadUrl(CCaptureCore* p, CaptureCoreTormeraItem item)
	{
		return !string.IsNullOrEmpty(item.coreItem.DownloadUrl) && !item.CoreItem.IsVideo;
	}

	internal unsafe static void CaptureCoreOnProgressTimeReport(CCaptureCore* p, int id, int elapsedSeconds)
	{
		CaptureCoreTormeraItem captureCoreTormeraItem = null;
		captureCoreTormeraItem = GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 400)).GetItem(id);
		if (null != (object)captureCoreTormeraItem)
		{
			captureCoreTormeraItem.OnProgressTimeReport(elapsedSeconds);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CaptureCoreCanSetItemDescription(CCaptureCore* p, int id)
	{
		CaptureCoreTormeraItem captureCoreTormeraItem = null;
		captureCoreTormeraItem = GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 400)).GetItem(id);
		if (null == (object)captureCoreTormeraItem)
		{
			return true;
		}
		if (captureCoreTormeraItem.coreItem.IsEditMode)
		{
			return false;
		}
		return !captureCoreTormeraItem.coreItem.HasUserDescription;
	}

	internal unsafe static void CaptureCoreOnStreamingProcessCreated(CCaptureCore* p, IMetaWebExListener.StreamingProcessInfo processInfo)
	{
		CaptureCore.StreamingProcessInfo captureCoreStreamingProcessInfo = null;
		captureCoreStreamingProcessInfo = StreamingProcessInfoFromEngine(processInfo);
		GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 400)).OnStreamingProcessCreated(captureCoreStreamingProcessInfo);
	}

	internal unsafe static void CaptureCoreOnStreamingProcessDestroyed(CCaptureCore* p, IMetaWebExListener.StreamingProcessInfo processInfo)
	{
		CaptureCore.StreamingProcessInfo captureCoreStreamingProcessInfo = null;
		captureCoreStreamingProcessInfo = StreamingProcessInfoFromEngine(processInfo);
		GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 400)).OnStreamingProcessDestroyed(captureCoreStreamingProcessInfo);
	}

	internal unsafe static void CaptureCoreSetRecordSoundcardFeatureState(CCaptureCore* p, Capture.FeatureState state)
	{
		if (null != (object)GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 400)).featureStates)
		{
			GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 400)).featureStates.RecordSoundcardFeatureState = state;
		}
		if (state == Capture.FeatureState.Disabled && *(int*)((byte*)p + 24) != 0)
		{
			EndCapturedSession((CCapturedTormeraSession*)((byte*)p + 292));
		}
	}

	internal unsafe static void CaptureCoreOnScreenCaptureEnabled(CCaptureCore* p)
	{
		if (null != (object)GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 396)).featureStates)
		{
			GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)p + 396)).featureStates.ScreenCaptureFeatureState = Capture.FeatureState.Enabled;
		}
	}
}
