using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using Dialog_API;
using ManagedInterfaces;
using Xunit;

namespace CaptureCore.Tests
{
    public unsafe class LicenceTests : System.IDisposable
    {
        // The capture core as the host starts it: the host's (unpaid) feature validator handed in through CaptureCoreInitialize.
        static CCaptureCore* StartCore(FeaturesValidator validator, ITormeraManager* tormeraManager)
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            Module1.CaptureCoreInitialize(core, validator, null, tormeraManager);
            return core;
        }

        static CaptureCoreLicenseChecker Checker(CCaptureCore* core)
        {
            return Module1.GetCaptureCoreLicenseChecker((CaptureCoreLicenseCheckerManaged_Handle*)((byte*)core + 228));
        }

        static CaptureCoreManaged Managed(CCaptureCore* core)
        {
            return Module1.GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)core + 400));
        }

        readonly TormeraComponents.MM.MusicOrganizerT organizer = TormeraComponents.MM.MMHolder.MusicOrganizer;

        // xunit disposes the test class after each test: the host's statics go back as they were
        public void Dispose()
        {
            TormeraComponents.MM.MMHolder.MusicOrganizer = organizer;
            DialogAPI.Instance.PreBuyDialogsShown.Clear();
            DialogAPI.Instance.FeatureUnavailableNotices.Clear();
            DialogAPI.Instance.CanShowBuyNowContext = true;
            BelsaTra.Utils.UIDispatcher.Dispatcher = null;
        }

        [Fact]
        public void UnpaidCopyGetsTheRecordTimeLimitAndAVideoDownloadSizeLimitInBytes()
        {
            var validator = new FeaturesValidator();
            CCaptureCore* core = StartCore(validator, null);
            CaptureCoreLicenseChecker checker = Checker(core);
            EnumTormeraFeatures limited = EnumTormeraFeatures.STREAM_RECORDING;

            Assert.Equal(300, checker.GetVideoHookingTimeLimit(&limited, false));
            Assert.Equal(EnumTormeraFeatures.VIDEOHOOKING_RECORDTIME, limited);
            Assert.Equal(50L * 0x100000, checker.GetDownloadSizeLimit(true, false));
            Assert.False(checker.IsStreamRecordingAllowed(true));
            Assert.False(checker.IsFingerprintServiceAllowed());
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void NoRecordTimeLimitFallsToTheWindowFeatureAndThenToNone()
        {
            var validator = new FeaturesValidator();
            validator.SetTimeLimit(EnumTormeraFeatures.VIDEOHOOKING_RECORDTIME, -1);
            validator.SetTimeLimit(EnumTormeraFeatures.VIDEOHOOKING_RECORDTIME_WINDOW, 120);
            CCaptureCore* core = StartCore(validator, null);
            EnumTormeraFeatures limited = EnumTormeraFeatures.STREAM_RECORDING;

            Assert.Equal(120, Checker(core).GetVideoHookingTimeLimit(&limited, true));
            Assert.Equal(EnumTormeraFeatures.VIDEOHOOKING_RECORDTIME_WINDOW, limited);

            validator.SetTimeLimit(EnumTormeraFeatures.VIDEOHOOKING_RECORDTIME_WINDOW, -1);
            limited = EnumTormeraFeatures.STREAM_RECORDING;
            Assert.Equal(-1, Checker(core).GetVideoHookingTimeLimit(&limited, true));
            Assert.Equal(EnumTormeraFeatures.STREAM_RECORDING, limited);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void AudioHasNoSizeLimitAndVideoWithoutALimitHasNone()
        {
            var validator = new FeaturesValidator();
            CCaptureCore* core = StartCore(validator, null);

            Assert.Equal(-1L, Checker(core).GetDownloadSizeLimit(false, false));
            Assert.DoesNotContain(EnumTormeraFeatures.LIMITATIONS_MAX_RECORDSIZE, validator.AskedFeatures);
            validator.SetSizeLimit(EnumTormeraFeatures.LIMITATIONS_MAX_RECORDSIZE, -1);
            Assert.Equal(-1L, Checker(core).GetDownloadSizeLimit(true, false));
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void ScreenCaptureLimitPostedThroughTheAsyncerShowsBuyNowThenFeatureUnavailable()
        {
            CCaptureCore* core = StartCore(new FeaturesValidator(), null);
            var dispatcherReady = new ManualResetEvent(false);
            Dispatcher dispatcher = null;
            var uiThread = new Thread(() =>
            {
                dispatcher = Dispatcher.CurrentDispatcher;
                dispatcherReady.Set();
                Dispatcher.Run();
            }) { IsBackground = true };
            uiThread.Start();
            Assert.True(dispatcherReady.WaitOne(5000));
            BelsaTra.Utils.UIDispatcher.Dispatcher = dispatcher;

            var item = new CaptureCoreTormeraItem();
            item.Category = CaptureCoreCategory.ScreenCapture;
            item.coreItem.MetaWebId = 42;
            Managed(core).OnNewItem(item);
            var asyncer = new CaptureCoreAsyncer(core);
            asyncer.OnItemLimitReached(item);
            asyncer.RemoveDownload(42, 10);
            // Mono's dispatcher stops after the operation that shuts it down: the thread ends once all posted ran
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Action(dispatcher.InvokeShutdown));
            Assert.True(uiThread.Join(5000));

            Assert.Equal(preBuyNowFeatures.RecordingDurationLimit, Assert.Single(DialogAPI.Instance.PreBuyDialogsShown));
            DialogAPI.FeatureUnavailableNotice notice = Assert.Single(DialogAPI.Instance.FeatureUnavailableNotices);
            Assert.Equal(EnumTormeraFeatures.BurningDurationLimit, notice.Feature);
            Assert.False(notice.CanShowBuyNowContext);
            Assert.True(DialogAPI.Instance.CanShowBuyNowContext);
            Assert.Null(Managed(core).GetItem(42));

            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void LimitsPickTheFeatureByCategoryAndTheFlagAt425SuppressesTheDialog()
        {
            var validator = new FeaturesValidator();
            CCaptureCore* core = StartCore(validator, null);
            var item = new CaptureCoreTormeraItem();
            item.Category = CaptureCoreCategory.VideoHooking;
            Module1.CaptureCoreOnItemLimitReached(core, item);
            item.Category = CaptureCoreCategory.None;
            item.coreItem.IsVideo = true;
            Module1.CaptureCoreOnItemLimitReached(core, item);
            item.coreItem.IsVideo = false;
            Module1.CaptureCoreOnItemLimitReached(core, item);
            Assert.Equal(new List<EnumTormeraFeatures> { EnumTormeraFeatures.RecordingDurationLimit, EnumTormeraFeatures.DownloadVideoWholeRecordedItem },
                DialogAPI.Instance.FeatureUnavailableNotices.ConvertAll(n => n.Feature));
            Assert.Equal(EnumTormeraFeatures.LIMITATIONS_MAX_RECORDSIZE, Assert.Single(validator.AskedFeatures));

            *((byte*)core + 425) = 1;
            item.Category = CaptureCoreCategory.ScreenCapture;
            Module1.CaptureCoreOnItemLimitReached(core, item);
            Assert.Equal(2, DialogAPI.Instance.PreBuyDialogsShown.Count);
            Assert.Equal(2, DialogAPI.Instance.FeatureUnavailableNotices.Count);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void ScreenCaptureFeatureStatesFollowTheEngineAndAReachedTimeLimitShowsTheDialog()
        {
            CCaptureCore* core = StartCore(new FeaturesValidator(), null);
            CCaptureCore* sub = (CCaptureCore*)((byte*)core + 4);
            FeatureStates states = Managed(core).featureStates;

            Module1.CaptureCoreOnScreenCaptureEnabled(sub);
            Assert.Equal(Capture.FeatureState.Enabled, states.ScreenCaptureFeatureState);
            Module1.CaptureCoreOnScreenCaptureIgnored(sub);
            Assert.Equal(Capture.FeatureState.Ignore, states.ScreenCaptureFeatureState);
            Module1.CaptureCoreOnScreenCaptureReady(sub, false);
            Assert.Equal(Capture.FeatureState.Ready, states.ScreenCaptureFeatureState);
            Assert.Empty(DialogAPI.Instance.PreBuyDialogsShown);
            Module1.CaptureCoreOnScreenCaptureReady(sub, true);
            Assert.Equal(EnumTormeraFeatures.RecordingDurationLimit, Assert.Single(DialogAPI.Instance.FeatureUnavailableNotices).Feature);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void DisabledSoundcardEndsTheCapturedSessionOnlyWithATormeraManager()
        {
            TormeraComponents.MM.MMHolder.MusicOrganizer = new TormeraComponents.MM.MusicOrganizerT();
            ITormeraManager* manager = (ITormeraManager*)Module1.@new(4);
            CCaptureCore* withoutManager = StartCore(new FeaturesValidator(), null);
            CCaptureCore* core = StartCore(new FeaturesValidator(), manager);
            *(int*)((byte*)withoutManager + 296) = 7;
            *(int*)((byte*)core + 296) = 9;

            Module1.CaptureCoreSetRecordSoundcardFeatureState(withoutManager, Capture.FeatureState.Disabled);
            Module1.CaptureCoreSetRecordSoundcardFeatureState(core, Capture.FeatureState.Enabled);
            Assert.Equal(Capture.FeatureState.Enabled, Managed(core).featureStates.RecordSoundcardFeatureState);
            Assert.Empty(TormeraComponents.MM.MMHolder.MusicOrganizer.EndedSessionIds);
            Module1.CaptureCoreSetRecordSoundcardFeatureState(core, Capture.FeatureState.Disabled);
            Assert.Equal(Capture.FeatureState.Disabled, Managed(core).featureStates.RecordSoundcardFeatureState);
            Assert.Equal(9, Assert.Single(TormeraComponents.MM.MMHolder.MusicOrganizer.EndedSessionIds));
            Assert.Equal(0, Module1.GetCapturedSessionId((CaptureCore.CCapturedTormeraSession*)((byte*)core + 292)));

            Module1.DestroyCaptureCore(withoutManager);
            Module1.DestroyCaptureCore(core);
            Module1.free(manager);
        }
    }
}
