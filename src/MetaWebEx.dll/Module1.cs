using ha = IMetaWebEx_Handle;
using he = CaptureCoreManaged_Handle;
using gv = CaptureCoreLicenseCheckerManaged_Handle;
using gj = PostProcessingDeviceManaged_Handle;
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
	internal unsafe static CPlaybackDeviceResolver* axy(CPlaybackDeviceResolver* p, IHsdDefaultPlaybackDeviceReseter* pHsdReseter)
	{
		*(int*)p = (int)pHsdReseter;
		return p;
	}

	internal unsafe static void axz(CPlaybackDeviceResolver* p)
	{
	}

	internal unsafe static void ayf(std.bh._Bxty* p)
	{
	}

	internal unsafe static void ayg(std.bj* p)
	{
	}

	internal unsafe static void ayh(void** _Ptr, uint* _Bytes)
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

	internal unsafe static void* azb(uint _Bytes)
	{
		uint num = _Bytes + 35u;
		if (num <= _Bytes)
		{
			aza();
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

	internal unsafe static void aze(std.bz._Bxty* p)
	{
	}

	internal unsafe static void azf(std.da* p)
	{
	}

	internal unsafe static void azm(boost.detail.shared_count* p)
	{
		if (*(int*)p != 0)
		{
			azl(*(int*)p);
		}
	}

	internal unsafe static void azq(CTormeraSystemDefaultPlaybackDevice* p, ITormeraManager* pTormeraManager, IAudioCore audioCore)
	{
		*(int*)((byte*)p + 8) = (int)pTormeraManager;
		baa((dd*)((byte*)p + 12));
		azy((dd*)((byte*)p + 12), audioCore);
	}

	internal unsafe static void azv(CFormatString* p)
	{
		coo((ATL.ac*)p);
	}

	[SecuritySafeCritical]
	internal unsafe static IAudioCore azw(dd* p)
	{
		return (IAudioCore)((GCHandle)((IntPtr)(*(int*)p))).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static IAudioCore azx(dd* p)
	{
		return (IAudioCore)((GCHandle)((IntPtr)(*(int*)p))).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static dd* azy(dd* p, IAudioCore t)
	{
		GCHandle handle = (GCHandle)((IntPtr)(*(int*)p));
		handle.Target = (object)t;
		return p;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void azz(dd* p)
	{
		((GCHandle)((IntPtr)(*(int*)p))).Free();
		*(int*)p = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static dd* baa(dd* p)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)p = (int)value;
		return p;
	}

	internal unsafe static char* bad(std.bi* p, uint _Count)
	{
		if (_Count > 2147483647u)
		{
			aza();
		}
		uint num = _Count * 2;
		char* result;
		if (num >= 4096)
		{
			result = (char*)azb(num);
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

	internal unsafe static void baj(CTormeraSystemPlaybackDeviceEnabler* p, IAudioCore audioCore)
	{
		baa((dd*)((byte*)p + 4));
		azy((dd*)((byte*)p + 4), audioCore);
	}

	internal unsafe static void bbd(ICaptureCoreUDESignalManager* p)
	{
	}

	internal unsafe static void bbf(CCaptureCore* p, ManagedInterfaces.IFeaturesValidator featuresValidator, PostProcessing.IPostProcessing postProcessingQueue, ITormeraManager* pTormeraManager)
	{
		bir((gi*)((byte*)p + 408), featuresValidator);
		biw((gj*)((byte*)p + 404), postProcessingQueue);
		*(int*)((byte*)p + 24) = (int)pTormeraManager;
		CaptureCoreLicenseChecker captureCoreLicenseChecker = bkt((gv*)((byte*)p + 228));
		ManagedInterfaces.IFeaturesValidator featuresValidator2 = biq((gi*)((byte*)p + 408));
		captureCoreLicenseChecker.Init(featuresValidator2);
	}

	internal unsafe static void bbh(boost.dp* p)
	{
		boost.detail.shared_count* ptr = (boost.detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			azl(*(int*)ptr);
		}
	}

	internal unsafe static void bbi(boost.fl* p)
	{
		boost.detail.shared_count* ptr = (boost.detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			azl(*(int*)ptr);
		}
	}

	internal unsafe static void bbl(CCaptureCore* p, ICaptureCoreListener* pListener)
	{
		*(int*)((byte*)p + 224) = (int)pListener;
	}

	internal unsafe static void bbn(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
	{
		IFeature iFeature = null;
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return;
		}
		iFeature = bgj(p, isVideo);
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
		bci(p);
		bgt(p);
	}

	internal unsafe static void bbo(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		IFeature iFeature = null;
		iFeature = bgj(p, isVideo);
		if (null != (object)iFeature)
		{
			iFeature.IsMuted = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bbp(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
	{
		IFeature iFeature = null;
		iFeature = bgj(p, isVideo);
		return iFeature?.IsMuted ?? false;
	}

	internal unsafe static void bbq(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo, int value)
	{
		IFeature iFeature = null;
		iFeature = bgj(p, isVideo);
		if (null != (object)iFeature)
		{
			iFeature.VolumeLevel = value;
		}
	}

	internal unsafe static int bbr(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
	{
		IFeature iFeature = null;
		iFeature = bgj(p, isVideo);
		return iFeature?.VolumeLevel ?? 50;
	}

	internal unsafe static SourcesByCategory bbs(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return null;
		}
		return blp((ha*)((byte*)p + 12)).SiteMetadata.WebLinks;
	}

	internal unsafe static SiteHints bbt(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool isVideo)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return null;
		}
		if (isVideo)
		{
			return blp((ha*)((byte*)p + 12)).SiteMetadata.VideoSiteHints;
		}
		return blp((ha*)((byte*)p + 12)).SiteMetadata.AudioSiteHints;
	}

	internal unsafe static SiteHints bbu(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return null;
		}
		return blp((ha*)((byte*)p + 12)).SiteMetadata.AudioSiteHints;
	}

	internal unsafe static SiteHints bbv(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return null;
		}
		return blp((ha*)((byte*)p + 12)).SiteMetadata.VideoSiteHints;
	}

	internal unsafe static SiteHints bbw(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return null;
		}
		return blp((ha*)((byte*)p + 12)).SiteMetadata.CustomRecordingModesSiteHints;
	}

	internal unsafe static IList<string> bbx(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return null;
		}
		SiteMetadata siteMetadata = blp((ha*)((byte*)p + 12)).SiteMetadata;
		return SiteMetadata.KnownBrowserNames;
	}

	internal unsafe static IDomainRecognizer bby(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return null;
		}
		return blp((ha*)((byte*)p + 12)).DomainRecognizer;
	}

	internal unsafe static IBrowsersUrlsMonitor bbz(CCaptureCore* p)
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

	internal unsafe static IOpenedSourcesMonitor bca(CCaptureCore* p)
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

	internal unsafe static Capture.IRecommendedRecordingSpeedDetector bcc(CCaptureCore* p, Capture.RecordingSpeedDetectorCreationParams @params)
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

	internal unsafe static IUrlListRecorder bcd(CCaptureCore* p)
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

	internal unsafe static IDisplayResolutionManager bce(CCaptureCore* p)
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

	internal unsafe static INetSnifferUrlIgnoreList* bcf(CCaptureCore* p)
	{
		return (INetSnifferUrlIgnoreList*)((byte*)p + 432);
	}

	internal unsafe static void bci(CCaptureCore* p)
	{
		if (*(byte*)((byte*)p + 268) != 0)
		{
			if (null != (object)bhn((gc*)((byte*)p + 544)))
			{
				bhm((gc*)((byte*)p + 544)).FinalizeCO();
			}
			*(sbyte*)((byte*)p + 268) = 0;
		}
	}

	internal unsafe static double bcj(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return 0.0;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).GetAvgVolumeLevel();
	}

	internal unsafe static double bcj(CCaptureCore* p, int streamingProcessId)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return 0.0;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).GetAvgVolumeLevel(streamingProcessId);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcl(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsRecording();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcl(CCaptureCore* p, int streamingProcessId)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsRecording(streamingProcessId);
	}

	internal unsafe static void bcm(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		IFeature iFeature = null;
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return;
		}
		cqn(value);
		iFeature = bgk(p, 0 != *(byte*)((byte*)p + 221));
		if (null != (object)iFeature)
		{
			iFeature.IsMuted = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcn(CCaptureCore* p)
	{
		return cqm();
	}

	internal unsafe static void bco(CCaptureCore* p, int value)
	{
		IFeature iFeature = null;
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return;
		}
		cql(value);
		iFeature = bgk(p, 0 != *(byte*)((byte*)p + 221));
		if (null != (object)iFeature)
		{
			iFeature.VolumeLevel = value;
		}
	}

	internal unsafe static int bck(CCaptureCore* p)
	{
		return cqk();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcp(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsHooking;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcq(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsHighSpeedHooking;
	}

	internal unsafe static void bcr(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		if (null != (object)blq((ha*)((byte*)p + 12)))
		{
			((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsHighSpeedHooking = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcs(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsOptimizedForAudiobooks;
	}

	internal unsafe static void bct(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		if (null != (object)blq((ha*)((byte*)p + 12)))
		{
			((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsOptimizedForAudiobooks = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcu(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return false;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsStudioQualityRecording;
	}

	internal unsafe static void bcv(CCaptureCore* p, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		if (null != (object)blq((ha*)((byte*)p + 12)))
		{
			((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).IsStudioQualityRecording = value;
		}
	}

	internal unsafe static RecordingSpeed bcw(CCaptureCore* p)
	{
		if (null == (object)blq((ha*)((byte*)p + 12)))
		{
			return null;
		}
		return ((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).CurrentRecordingSpeed;
	}

	internal unsafe static void bcx(CCaptureCore* p, RecordingSpeed value)
	{
		if (null != (object)blq((ha*)((byte*)p + 12)))
		{
			((IStreamRecorderFeature)blp((ha*)((byte*)p + 12)).StreamRecorderWithTaggingFeature).CurrentRecordingSpeed = value;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bdb(CCaptureCore* p, CaptureCoreTormeraItem item)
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
				return null != (object)blq((ha*)((byte*)p + 12)) && blp((ha*)((byte*)p + 12)).StartItem(item.coreItem.MetaWebId);
			case IPostProcessingQueue.CJob.eStates.eWaiting:
				return null != (object)blq((ha*)((byte*)p + 12)) && blp((ha*)((byte*)p + 12)).StartItem(item.coreItem.MetaWebId);
			case IPostProcessingQueue.CJob.eStates.eFinished:
				return item.ExportDownloadedFile();
			default:
				return false;
			}
		}
		case CaptureCoreCategory.Recording:
			return null != (object)blq((ha*)((byte*)p + 12)) && blp((ha*)((byte*)p + 12)).StartItem(item.coreItem.MetaWebId);
		case CaptureCoreCategory.Failed:
			item.coreItem.Reset();
			return null != (object)blq((ha*)((byte*)p + 12)) && blp((ha*)((byte*)p + 12)).StartItem(item.coreItem.MetaWebId);
		default:
			return false;
		}
	}

	internal unsafe static ManagedInterfaces.IAdaptiveStreamingJoiner bdd(CCaptureCore* p)
	{
		return bim((gh*)((byte*)p + 412));
	}

	internal unsafe static IHookEngine* bde(CCaptureCore* p)
	{
		return (IHookEngine*)((byte*)p + 440);
	}

	internal unsafe static IFingerprintService bdf(CCaptureCore* p)
	{
		return bhx((ge*)((byte*)p + 536));
	}

	internal unsafe static void bdi(boost.fn* p)
	{
		boost.detail.shared_count* ptr = (boost.detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			azl(*(int*)ptr);
		}
	}

	internal unsafe static void bdj(boost.fo* p)
	{
		boost.detail.shared_count* ptr = (boost.detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			azl(*(int*)ptr);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bdo(CCaptureCore* p, HWND__* hwnd)
	{
		return cqb((CHWndList*)((byte*)p + 488), hwnd);
	}

	internal unsafe static void bdp(CCaptureCore* p)
	{
		if (null != (object)blq((ha*)((byte*)p + 12)))
		{
			blp((ha*)((byte*)p + 12)).ClearCache();
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bds(CCaptureCore* p)
	{
		if (null != (object)bih((gg*)((byte*)p + 416)))
		{
			return big((gg*)((byte*)p + 416)).ActiveTagPollingBroken;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bec(CCaptureCore* p, MetaWebEx.Item mweItem, CaptureCoreTormeraItem item)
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

	internal unsafe static void bed(CCaptureCore* p, CaptureCoreTormeraItem item)
	{
		blx((he*)((byte*)p + 400)).OnNewDetectedItem(item);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bee(CCaptureCore* p, CaptureCoreTormeraItem item)
	{
		return !string.IsNullOrEmpty(item.coreItem.DownloadUrl) && !item.CoreItem.IsVideo;
	}

	internal unsafe static void bek(CCaptureCore* p, int id, int elapsedSeconds)
	{
		CaptureCoreTormeraItem captureCoreTormeraItem = null;
		captureCoreTormeraItem = blx((he*)((byte*)p + 400)).GetItem(id);
		if (null != (object)captureCoreTormeraItem)
		{
			captureCoreTormeraItem.OnProgressTimeReport(elapsedSeconds);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bet(CCaptureCore* p, int id)
	{
		CaptureCoreTormeraItem captureCoreTormeraItem = null;
		captureCoreTormeraItem = blx((he*)((byte*)p + 400)).GetItem(id);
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

	internal unsafe static void beu(CCaptureCore* p, IMetaWebExListener.StreamingProcessInfo processInfo)
	{
		CaptureCore.StreamingProcessInfo captureCoreStreamingProcessInfo = null;
		captureCoreStreamingProcessInfo = allocate_StreamingProcessInfoFromMetaWebExInterface_IMetaWebExListener_StreamingProcessInfo(processInfo);
		blx((he*)((byte*)p + 400)).OnStreamingProcessCreated(captureCoreStreamingProcessInfo);
	}

	internal unsafe static void bev(CCaptureCore* p, IMetaWebExListener.StreamingProcessInfo processInfo)
	{
		CaptureCore.StreamingProcessInfo captureCoreStreamingProcessInfo = null;
		captureCoreStreamingProcessInfo = allocate_StreamingProcessInfoFromMetaWebExInterface_IMetaWebExListener_StreamingProcessInfo(processInfo);
		blx((he*)((byte*)p + 400)).OnStreamingProcessDestroyed(captureCoreStreamingProcessInfo);
	}

	internal unsafe static void bew(CCaptureCore* p, Capture.FeatureState state)
	{
		if (null != (object)blx((he*)((byte*)p + 400)).featureStates)
		{
			blx((he*)((byte*)p + 400)).featureStates.RecordSoundcardFeatureState = state;
		}
		if (state == Capture.FeatureState.Disabled && *(int*)((byte*)p + 24) != 0)
		{
			EndCapturedSession((CCapturedTormeraSession*)((byte*)p + 292));
		}
	}

	internal unsafe static void bex(CCaptureCore* p)
	{
		if (null != (object)blx((he*)((byte*)p + 396)).featureStates)
		{
			blx((he*)((byte*)p + 396)).featureStates.ScreenCaptureFeatureState = Capture.FeatureState.Enabled;
		}
	}
}
