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
        Module1.bbf(core, new ManagedInterfaces.FeaturesValidator(), null, null);

        CaptureCoreLicenseChecker licenceChecker = Module1.bkt((CaptureCoreLicenseCheckerManaged_Handle*)((byte*)core + 228));
        ManagedInterfaces.EnumTormeraFeatures limitedFeature;
        int timeLimit = licenceChecker.GetVideoHookingTimeLimit(&limitedFeature, false);
        Console.WriteLine("licence: video hooking limited to {0} s by {1}; video downloads to {2} bytes", timeLimit, limitedFeature, licenceChecker.GetDownloadSizeLimit(true, false));

        // the engine offers two video items; the capture core takes them in as detected items
        MetaWebExEngine engine = (MetaWebExEngine)Module1.blp((IMetaWebEx_Handle*)((byte*)core + 12));
        CaptureCoreTormeraItem[] items = new CaptureCoreTormeraItem[2];
        for (int index = 0; index < items.Length; index++)
        {
            engine.AddItem(index + 1);
            items[index] = new CaptureCoreTormeraItem();
            items[index].coreItem.MetaWebId = index + 1;
            items[index].coreItem.IsVideo = true;
            items[index].Category = CaptureCoreCategory.Recording;
            Module1.bed(core, items[index]);
        }

        // the user records the first one: the engine starts it, its video feature records, and its stream starts
        Console.WriteLine("item 1 started: {0}", Module1.bdb(core, items[0]));
        ((InternetVideoFeature)engine.InternetVideoFeature).Start();
        CCaptureCoreStreamNotifier* notifier = (CCaptureCoreStreamNotifier*)Module1.@new(48);
        Module1.AllocCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)notifier + 44), Module1.blx((CaptureCoreManaged_Handle*)((byte*)core + 400)));
        Module1.CCaptureCoreStreamNotifier_NotifyStreamCreated_0x1022(notifier, 1);
        Module1.CCaptureCoreStreamNotifier_NotifyStreamStarted_0x1022(notifier, 1);
        Console.WriteLine("item 1: {0}, item 2: {1}; a video recording is active: {2}", items[0].GetDownloadingStatus(), items[1].GetDownloadingStatus(), Module1.bfl(core));

        // muted and turned down, then stopped: the video feature gets back the capture core's saved mute and volume
        Module1.bbo(core, true, true);
        Module1.bbq(core, true, 20);
        Console.WriteLine("video feature muted: {0}, volume {1}", Module1.bbp(core, true), Module1.bbr(core, true));
        Module1.bbn(core, true);
        Module1.CCaptureCoreStreamNotifier_NotifyStreamStopped_0x1022(notifier, 1, false);
        Console.WriteLine("stopped: feature started {0}, muted {1}, volume {2}; item 1: {3}; a video recording is active: {4}",
            engine.InternetVideoFeature.IsStarted(), Module1.bbp(core, true), Module1.bbr(core, true), items[0].GetDownloadingStatus(), Module1.bfl(core));

        Module1.blz((CaptureCoreManaged_Handle*)((byte*)notifier + 44));
        Module1.IdList_Clear((CIdList*)notifier);
        Module1.delete(notifier, 48);
        Module1.DestroyCaptureCore(core);
    }
}
