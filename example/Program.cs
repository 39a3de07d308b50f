// The host's part, and no more: starts the capture core, hands it the host's feature validator, and runs one short
// capture scenario through the capture core's own functions, printing what comes back.
using System;
using CaptureCore;
using MetaWebEx;

unsafe class Program
{
    static void Main()
    {
        CCaptureCore* core = Module1.CreateCaptureCore();
        Module1.CaptureCoreInitialize(core, new ManagedInterfaces.FeaturesValidator(), null, null);

        CaptureCoreLicenseChecker licenceChecker = Module1.GetCaptureCoreLicenseChecker((CaptureCoreLicenseCheckerManaged_Handle*)((byte*)core + 228));
        ManagedInterfaces.EnumTormeraFeatures limitedFeature;
        int timeLimit = licenceChecker.GetVideoHookingTimeLimit(&limitedFeature, false);
        Console.WriteLine("licence: video hooking limited to {0} s by {1}; video downloads to {2} bytes", timeLimit, limitedFeature, licenceChecker.GetDownloadSizeLimit(true, false));

        // the engine offers two video items; the capture core takes them in as detected items
        MetaWebExEngine engine = (MetaWebExEngine)Module1.GetMetaWebEx((IMetaWebEx_Handle*)((byte*)core + 12));
        CaptureCoreTormeraItem[] items = new CaptureCoreTormeraItem[2];
        for (int index = 0; index < items.Length; index++)
        {
            engine.AddItem(index + 1);
            items[index] = new CaptureCoreTormeraItem();
            items[index].coreItem.MetaWebId = index + 1;
            items[index].coreItem.IsVideo = true;
            items[index].Category = CaptureCoreCategory.Recording;
            Module1.CaptureCoreOnNewDetectedItem(core, items[index]);
        }

        // the user records the first one: the engine starts it, its video feature records, and its stream starts
        Console.WriteLine("item 1 started: {0}", Module1.CaptureCoreStartItem(core, items[0]));
        ((InternetVideoFeature)engine.InternetVideoFeature).Start();
        CCaptureCoreStreamNotifier* notifier = (CCaptureCoreStreamNotifier*)Module1.@new(48);
        Module1.AllocCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)notifier + 44), Module1.GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)core + 400)));
        Module1.StreamNotifierNotifyStreamCreated(notifier, 1);
        Module1.StreamNotifierNotifyStreamStarted(notifier, 1);
        Console.WriteLine("item 1: {0}, item 2: {1}; a video recording is active: {2}", items[0].GetDownloadingStatus(), items[1].GetDownloadingStatus(), Module1.CaptureCoreHasActiveRecording(core));

        // muted and turned down, then stopped: the video feature gets back the capture core's saved mute and volume
        Module1.CaptureCoreSetInternetFeatureMuted(core, true, true);
        Module1.CaptureCoreSetInternetFeatureVolume(core, true, 20);
        Console.WriteLine("video feature muted: {0}, volume {1}", Module1.CaptureCoreIsInternetFeatureMuted(core, true), Module1.CaptureCoreGetInternetFeatureVolume(core, true));
        Module1.CaptureCoreStopInternetFeature(core, true);
        Module1.StreamNotifierNotifyStreamStopped(notifier, 1, false);
        Console.WriteLine("stopped: feature started {0}, muted {1}, volume {2}; item 1: {3}; a video recording is active: {4}",
            engine.InternetVideoFeature.IsStarted(), Module1.CaptureCoreIsInternetFeatureMuted(core, true), Module1.CaptureCoreGetInternetFeatureVolume(core, true), items[0].GetDownloadingStatus(), Module1.CaptureCoreHasActiveRecording(core));

        Module1.FreeCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)notifier + 44));
        Module1.IdList_Clear((CIdList*)notifier);
        Module1.delete(notifier, 48);
        Module1.DestroyCaptureCore(core);
    }
}
