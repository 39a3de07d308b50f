using System;
using System.IO;
using System.Reflection;
using ManagedConfig;
using Xunit;
using static Module1;
using C = CaptureCoreCategory;
using S = IPostProcessingQueue.CJob.eStates;

namespace CaptureCore.Tests;

public unsafe class CaptureItemTests
{
    static CaptureCoreTormeraItem Item(C category, bool isVideo = false, int id = 1)
    {
        var item = new CaptureCoreTormeraItem();
        item.coreItem.MetaWebId = id;
        item.coreItem.IsVideo = isVideo;
        item.Category = category;
        return item;
    }
    static MetaWebEx.MetaWebExEngine Engine(CCaptureCore* core) => (MetaWebEx.MetaWebExEngine)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)core + 12));
    static CCaptureCorePPQJob* Job(int jobParams, CaptureCoreTormeraItem item)
    {
        var job = (CCaptureCorePPQJob*)@new(20);
        *(int*)((byte*)job + 12) = jobParams;
        SetCaptureCoreItem(AllocCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)job + 16)), item);
        return job;
    }
    static void Free(CCaptureCorePPQJob* job)
    {
        FreeCaptureCoreItem((GcRootCaptureCoreItem*)((byte*)job + 16));
        delete(job, 20);
    }
    static bool Deletes(int jobParams, CaptureCoreTormeraItem item)
    {
        CCaptureCorePPQJob* job = Job(jobParams, item);
        bool deletes = PPQJobDeletesJobOnSuccess(job);
        Free(job);
        return deletes;
    }

    [Fact]
    public void SizeReportsRaisePercentAndStatusOnlyOnProgressOrAfterTheInterval()
    {
        CCaptureCore* core = CreateCaptureCore();
        var item = Item(C.None, id: 7);
        item.coreItem.DownloadTotalSize = 10 << 20;
        CaptureCoreOnNewItem(core, item);
        var state = GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)core + 400)).GetItem(7).TormeraItem;
        Assert.True(item.OnProgressSizeReport(5 << 20));
        Assert.Equal((50, "5.00 MB", "5.00 MB"), (state.Progress, state.ProcessingStatus, state.StatusTooltip));
        Assert.False(item.OnProgressSizeReport((5 << 20) + (50 << 10)));
        Assert.Equal("5.00 MB", state.ProcessingStatus);
        typeof(CaptureCoreTormeraItem).GetField("lastUpdateTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(item, DateTime.Now.AddMinutes(-1));
        Assert.True(item.OnProgressSizeReport((5 << 20) + (50 << 10)));
        Assert.Equal((50, "5.05 MB"), (state.Progress, state.ProcessingStatus));
        DestroyCaptureCore(core);
    }

    [Fact]
    public void BdbRestartsAStoppedDownloadAndExportsAFinishedOneOnce()
    {
        CCaptureCore* core = CreateCaptureCore();
        var engine = Engine(core);
        engine.AddItem(3);
        var item = Item(C.Download, id: 3);
        CaptureCoreOnNewItem(core, item);
        item.SetDownloadingStatus(S.eStopped);
        Assert.True(CaptureCoreStartItem(core, item));
        Assert.Equal(S.eWaiting, item.GetDownloadingStatus());
        Assert.Contains(3, engine.StartedItemIds);
        item.originalFilePath = Path.GetTempFileName();
        item.SetDownloadingStatus(S.eFinished);
        Assert.True(CaptureCoreStartItem(core, item));
        Assert.False(CaptureCoreStartItem(core, item));
        File.Delete(item.originalFilePath);
        DestroyCaptureCore(core);
    }

    [Fact]
    public void BdbStartsKnownRecordingsResetsFailedOnesAndLeavesOtherStates()
    {
        CCaptureCore* core = CreateCaptureCore();
        Engine(core).AddItem(3);
        var item = Item(C.Download, id: 3);
        item.SetDownloadingStatus(S.eStream);
        Assert.False(CaptureCoreStartItem(core, item));
        Assert.True(CaptureCoreStartItem(core, Item(C.Recording, id: 3)));
        Assert.False(CaptureCoreStartItem(core, Item(C.Recording, id: 4)));
        var failed = Item(C.Failed, id: 3);
        failed.coreItem.TotalCompleted = 9;
        Assert.True(CaptureCoreStartItem(core, failed));
        Assert.Equal(0, failed.coreItem.TotalCompleted);
        DestroyCaptureCore(core);
    }

    [Fact]
    public void APostProcessingJobOfAContinuousStreamIsKept()
    {
        var item = Item(C.Stream);
        item.coreItem.IsStreamRecordingContinuous = true;
        Assert.False(Deletes(0, item));
        item.coreItem.IsStreamRecordingContinuous = false;
        Assert.True(Deletes(0, item));
    }

    [Fact]
    public void CategorySetsItsOneCaptureFlagAndRecordingsAreNonPersistent()
    {
        foreach (C c in new[] { C.None, C.Soundcard, C.ScreenCapture, C.VideoHooking, C.Download })
        {
            var item = Item(c);
            var i = item.coreItem;
            Assert.Equal((c == C.None, c == C.Soundcard, c == C.ScreenCapture, c == C.VideoHooking), (i.IsWebCaptured, i.IsSoundcardCaptured, i.IsScreenCaptured, i.IsVideoHookingCaptured));
            Assert.Equal(i.IsSoundcardCaptured || i.IsScreenCaptured || i.IsVideoHookingCaptured, item.IsNonPersistent());
        }
        var radioRip = Item(C.None, true);
        radioRip.coreItem.IsRadioRipVideo = true;
        Assert.True(radioRip.IsNonPersistent());
    }

    [Fact]
    public void ShortItemsAreAdvertisementsAndHighlightedOnceRecordedWhenConfigured()
    {
        var config = MetaWebConfig.Instance;
        var sound = Item(C.Soundcard);
        sound.coreItem.RecordedDuration = 59;
        var video = Item(C.None, true);
        video.mweItem = new MetaWebEx.Item();
        video.FileDuration = 60;
        Assert.False(video.IsSoundcardCaptureAdvertisement() || Item(C.VideoHooking, true).IsVideoCaptureAdvertisement());
        sound.SetDownloadingStatus(S.eStreamDownloaded);
        Assert.False(sound.coreItem.IsHighlightedSoundcardCaptureAdvertisement);
        config.AvoidAutoRecordSoundcardCaptureAdvertisements = config.AvoidAutoRecordVideoCaptureAdvertisements = true;
        sound.SetDownloadingStatus(S.eStreamDownloaded);
        video.SetDownloadingStatus(S.eStreamDownloaded);
        Assert.True(sound.coreItem.IsHighlightedSoundcardCaptureAdvertisement && video.coreItem.IsHighlightedVideoCaptureAdvertisement);
        video.SetDownloadingStatus(S.eStream);
        sound.coreItem.RecordedDuration = 60;
        sound.SetDownloadingStatus(S.eStreamDownloaded);
        Assert.False(sound.coreItem.IsHighlightedSoundcardCaptureAdvertisement || video.coreItem.IsHighlightedVideoCaptureAdvertisement);
        config.AvoidAutoRecordSoundcardCaptureAdvertisements = config.AvoidAutoRecordVideoCaptureAdvertisements = false;
    }

    [Fact]
    public void VideoFrameSizeIsKeptWhenASideIsZero()
    {
        var item = Item(C.VideoHooking, true);
        item.SetVideoFrameSize(640, 360);
        item.SetVideoFrameSize(0, 480);
        Assert.Equal("640x360", item.coreItem.VideoFrameSize);
    }

    [Fact]
    public void TimeReportsReachKnownItemsAndDescriptionsAreSetUnlessEditedOrPresent()
    {
        CCaptureCore* core = CreateCaptureCore();
        var item = Item(C.Soundcard, id: 5);
        var i = item.coreItem;
        CaptureCoreOnNewDetectedItem(core, item);
        CaptureCoreOnProgressTimeReport(core, 5, 65);
        CaptureCoreOnProgressTimeReport(core, 6, 1);
        Assert.Equal((65L, "00:01:05"), (i.RecordedDuration, item.TormeraItem.ProcessingStatus));
        Assert.True(CaptureCoreCanSetItemDescription(core, 5) && CaptureCoreCanSetItemDescription(core, 6));
        item.setToEditMode(true);
        Assert.False(CaptureCoreCanSetItemDescription(core, 5));
        item.setToEditMode(false);
        i.HasUserDescription = true;
        Assert.False(CaptureCoreCanSetItemDescription(core, 5));
        DestroyCaptureCore(core);
    }

    [Fact]
    public void ActiveRecordingIsAStreamingItemOfAnEnabledKind()
    {
        CCaptureCore* core = CreateCaptureCore();
        var item = Item(C.Soundcard);
        CaptureCoreOnNewItem(core, item);
        item.SetDownloadingStatus(S.eStream);
        Assert.True(CaptureCoreHasActiveRecording(core));
        *((byte*)core + 308) = 0;
        Assert.False(CaptureCoreHasActiveRecording(core));
        *((byte*)core + 308) = 1;
        item.SetDownloadingStatus(S.eStreamDownloaded);
        Assert.False(CaptureCoreHasActiveRecording(core));
        DestroyCaptureCore(core);
    }

    [Fact]
    public void AutoRecordFollowsTheItemsAttributesOrTheConfigOfItsCategory()
    {
        MetaWebConfig.Instance.AutoRecordVideo = true;
        Assert.Equal(new[] { true, false, false, true, true, false },
            new[] { CaptureCoreIsAutoRecordEnabled(null, C.CaptureCoreCategoryInternetAudio, true), CaptureCoreIsAutoRecordEnabled(null, C.CaptureCoreCategoryInternetAudio, false),
                    CaptureCoreIsAutoRecordEnabled(null, C.CaptureCoreCategorySoundcard, false), CaptureCoreIsAutoRecordEnabled(null, C.CaptureCoreCategoryInternetVideo, true),
                    CaptureCoreIsAutoRecordEnabled(null, C.CaptureCoreCategoryScreenCapture, true), CaptureCoreIsAutoRecordEnabled(null, C.Download, true) });
        MetaWebConfig.Instance.AutoRecordVideo = false;
        var item = Item(C.Soundcard);
        item.mweItem = new MetaWebEx.Item();
        Assert.False(CaptureCoreShouldAutoRecordItem(null, item));
        item.mweItem.Attribs.IsAutoRecordable = true;
        Assert.True(CaptureCoreShouldAutoRecordItem(null, item));
    }

    [Fact]
    public void ADownloadSucceedsOrIsStoppedToBeFinalized()
    {
        var item = Item(C.None);
        Assert.True(CaptureCoreShouldFinalizeDownload(null, EOperationResult.Success, item));
        Assert.False(CaptureCoreShouldFinalizeDownload(null, EOperationResult.Stopped, item));
        item.FinalizeIt = true;
        Assert.True(CaptureCoreShouldFinalizeDownload(null, EOperationResult.Stopped, item));
    }

    [Fact]
    public void AnAudioItemWhoseUrlNeedsResolvingAndHasNoAlternativesIsResolved()
    {
        var item = Item(C.None);
        var mweItem = new MetaWebEx.Item { UrlNeedsResolving = true };
        Assert.True(CaptureCoreDoesAudioItemNeedUrlResolving(null, mweItem, item) && item.coreItem.UrlNeedsResolving);
        mweItem.AlternativeQualityFormatList.Add(new MetaWebEx.AlternativeQualityFormat());
        Assert.False(CaptureCoreDoesAudioItemNeedUrlResolving(null, mweItem, item));
        Assert.False(CaptureCoreDoesAudioItemNeedUrlResolving(null, new MetaWebEx.Item { UrlNeedsResolving = true, IsVideo = true }, item));
    }

    [Fact]
    public void DownloadingItemInfoSavedForAVideoLinkIsRestoredIntoTheItemThatCarriesItsKey()
    {
        CCaptureCore* core = CreateCaptureCore();
        var skipped = Item(C.None, true).coreItem;
        skipped.ToBeSkipped = true;
        var video = new MetaWebEx.VideoLinkParams();
        CaptureCoreSaveDownloadingItemInfo(core, skipped, null, video);
        Assert.False(string.IsNullOrEmpty(video.TormeraItemInfoKey));
        var same = new CaptureCoreItem { IsVideo = true, TormeraItemInfoKey = video.TormeraItemInfoKey };
        var unknown = new CaptureCoreItem { IsVideo = true, TormeraItemInfoKey = "unknown" };
        var keyless = new CaptureCoreItem { IsVideo = true };
        CaptureCoreRestoreDownloadingItemInfo(core, same);
        CaptureCoreRestoreDownloadingItemInfo(core, unknown);
        CaptureCoreRestoreDownloadingItemInfo(core, keyless);
        Assert.True(same.ToBeSkipped && !unknown.ToBeSkipped && !keyless.ToBeSkipped);
        DestroyCaptureCore(core);
    }

    [Fact]
    public void DisposeDeletesOnlyTheFilesOfNonPersistentItems()
    {
        var recording = Item(C.ScreenCapture);
        var download = Item(C.None);
        recording.originalFilePath = Path.GetTempFileName();
        download.originalFilePath = Path.GetTempFileName();
        recording.Dispose();
        download.Dispose();
        Assert.False(File.Exists(recording.originalFilePath));
        Assert.True(File.Exists(download.originalFilePath));
        File.Delete(download.originalFilePath);
    }

    [Fact]
    public void JobsAreDeletedOnSuccessByTheirItemsCategory()
    {
        // job params: bit 0 the job has video, bit 1 it converted
        var video = Item(C.Video, true);
        Assert.Equal((true, false, false), (Deletes(2, video), Deletes(3, video), Deletes(0, video)));
        video.coreItem.IsAudiobook = true;
        Assert.False(Deletes(2, video) || Deletes(2, Item(C.Audio)) || Deletes(2, Item(C.Unknown)));
        var stream = Item(C.Stream);
        CCaptureCorePPQJob* job = Job(0, stream);
        stream.coreItem.TagsSource = TagsSource.Separate;
        Assert.True(PPQJobDeletesStreamJobOnSuccess(job, false));
        stream.coreItem.TagsSource = TagsSource.Stream;
        Assert.False(PPQJobDeletesStreamJobOnSuccess(job, false));
        Free(job);
    }

    [Fact]
    public void AJobRunsOnceItsItemFinishedAndIsNotSkipped()
    {
        var item = Item(C.Stream);
        CCaptureCorePPQJob* job = Job(0, item);
        Assert.False(PPQJobCheckJobCondition(job));
        item.SetDownloadingStatus(S.eStreamDownloaded);
        Assert.Equal(S.eStreamDownloaded, PPQJobGetDownloadingStatus(job));
        Assert.True(PPQJobCheckJobCondition(job));
        item.coreItem.ToBeSkipped = true;
        Assert.False(PPQJobCheckJobCondition(job));
        Free(job);
    }
}
