using MetaWebEx;
using Xunit;

namespace CaptureCore.Tests
{
    public unsafe class CaptureControlTests
    {
        class COMediator : ICOMediatorManaged
        {
            public int Finalized;
            public override void FinalizeCO() { Finalized++; }
        }

        class EngineWithoutContinuousRecorder : MetaWebExEngine
        {
            public override IFeature StreamRecorderContinuousFeature { get { return null; } }
        }

        static byte* At(CCaptureCore* core, int offset) { return (byte*)core + offset; }

        static IMetaWebEx Engine(CCaptureCore* core) { return Module1.GetMetaWebEx((IMetaWebEx_Handle*)At(core, 12)); }

        static ATL.ac Text(string value)
        {
            ATL.ac text = default(ATL.ac);
            fixed (char* t = value) ATL.SetString(&text, t);
            return text;
        }

        [Fact]
        public void StoppingTheStartedVideoFeatureGivesBackItsMuteAndVolumeAndEndsTheSession()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            InternetVideoFeature video = (InternetVideoFeature)Engine(core).InternetVideoFeature;
            video.Start();
            *At(core, 310) = 1;
            *(int*)At(core, 312) = 20;
            COMediator mediator = new COMediator();
            Module1.CaptureCoreSetCOMediator(core, mediator);
            *At(core, 268) = 1;
            *(ATL.ac*)At(core, 420) = Text("session-7");
            *(short*)At(core, 424) = 0x0101;
            Module1.SetSiteHint((SiteHint_Handle*)At(core, 428), new SiteHint());
            Module1.CaptureCoreSetTvSessionTags(core, new ManagedInterfaces.TvSessionTags());
            UserDataEventsManaged events = Module1.GetUserDataEvents((UserDataEventsManaged_Handle*)At(core, 216));
            events.SetSessionInfo("session-7", true);

            Module1.CaptureCoreStopInternetFeature(core, true);
            Module1.CaptureCoreStopInternetFeature(core, true);

            Assert.True(!video.IsStarted() && video.IsMuted && video.VolumeLevel == 20);
            Assert.True(*At(core, 310) == 0 && *(int*)At(core, 312) == 50);
            Assert.True(mediator.Finalized == 1 && *At(core, 268) == 0);
            Assert.Equal("", new string(Module1.CStringGetString((ATL.ae*)At(core, 420))));
            Assert.Equal(0, *(short*)At(core, 424));
            Assert.True(Module1.GetSiteHint((SiteHint_Handle*)At(core, 428)) == null && Module1.GetTvSessionTags((TvSessionTags_Handle*)At(core, 540)) == null);
            TormeraComponents.UserDataEvents.Posted.Clear();
            events.PostRequest(new IUserDataEvents.EventRequest { Command = "x" });
            Assert.Empty(TormeraComponents.UserDataEvents.Posted[0].Parameters);
            TormeraComponents.UserDataEvents.Posted.Clear();
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void OnlyAStartedVideoFeatureGetsTheSavedMuteAndVolumeBack()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            InternetAudioFeature audio = (InternetAudioFeature)Engine(core).InternetAudioFeature;
            audio.Start();
            *At(core, 310) = 1;
            *(int*)At(core, 312) = 20;

            Module1.CaptureCoreStopInternetFeature(core, false);
            Module1.CaptureCoreStopInternetFeature(core, true);

            Assert.False(audio.IsStarted() || audio.IsMuted || Engine(core).InternetVideoFeature.IsMuted);
            Assert.Equal(new[] { 50, 50 }, new[] { audio.VolumeLevel, Engine(core).InternetVideoFeature.VolumeLevel });
            Assert.True(*At(core, 310) == 1 && *(int*)At(core, 312) == 20);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void EachControlReachesTheFeatureItNames()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            IMetaWebEx engine = Engine(core);

            Module1.CaptureCoreSetInternetFeatureMuted(core, true, true);
            Module1.CaptureCoreSetInternetFeatureVolume(core, false, 7);
            Module1.CaptureCoreCaptureSubtitles(core, true);

            Assert.True(Module1.CaptureCoreIsInternetFeatureMuted(core, true) && !Module1.CaptureCoreIsInternetFeatureMuted(core, false));
            Assert.Equal(new[] { 7, 50 }, new[] { Module1.CaptureCoreGetInternetFeatureVolume(core, false), Module1.CaptureCoreGetInternetFeatureVolume(core, true) });
            Assert.True(((VideoHook)engine.InternetVideoFeature.GetHookEngine().GetVideoHook()).IsCapturingSubtitles);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void StreamRecorderMuteIsKeptByTheCoreAndReachesTheFeatureThatPlus221Selects()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            IMetaWebEx engine = Engine(core);

            Module1.CaptureCoreSetStreamRecorderMuted(core, true);
            Assert.True(Module1.CaptureCoreIsStreamRecorderMuted(core) && engine.StreamRecorderWithTaggingFeature.IsMuted && !engine.StreamRecorderContinuousFeature.IsMuted);
            *At(core, 221) = 1;
            Module1.CaptureCoreSetStreamRecorderVolume(core, 30);
            Assert.Equal(new[] { 30, 30, 50 }, new[] { Module1.CaptureCoreGetStreamRecorderVolume(core), engine.StreamRecorderContinuousFeature.VolumeLevel, engine.StreamRecorderWithTaggingFeature.VolumeLevel });
            Module1.SetMetaWebEx((IMetaWebEx_Handle*)At(core, 12), new EngineWithoutContinuousRecorder());
            Module1.CaptureCoreSetStreamRecorderMuted(core, false);
            Assert.False(Module1.CaptureCoreIsStreamRecorderMuted(core));

            Module1.SetStreamRecorderMuted(false);
            Module1.SetStreamRecorderVolume(50);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void StreamRecorderTagsAndRecordingStateAreThoseOfTheTaggingFeature()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            StreamRecorderFeature tagging = (StreamRecorderFeature)Engine(core).StreamRecorderWithTaggingFeature;
            ATL.ac artist = Text("Artist"), album = Text("Album"), genre = Text("");
            tagging.SetAvgVolumeLevel(5, 0.25);
            tagging.SetAvgVolumeLevel(6, 0.75);
            tagging.SetRecording(6, true);

            Module1.CaptureCoreSetSessionTags(core, &artist, &album, 1999, &genre, 3, true);
            Module1.CaptureCoreSetSessionTagsActive(core, true);

            SessionTags tags = tagging.SessionTags;
            Assert.Equal("Artist|Album|1999||3|True", string.Join("|", tags.Artist, tags.Album, tags.Year, tags.Genre, tags.TrackNumber, tags.AutoIncrementTrackNumber));
            Assert.True(tagging.AreSessionTagsActive);
            Assert.Equal(new[] { 0.5, 0.25 }, new[] { Module1.CaptureCoreGetStreamRecorderAvgVolumeLevel(core), Module1.CaptureCoreGetStreamRecorderAvgVolumeLevel(core, 5) });
            Assert.True(Module1.CaptureCoreIsStreamRecorderRecording(core) && Module1.CaptureCoreIsStreamRecorderRecording(core, 6) && !Module1.CaptureCoreIsStreamRecorderRecording(core, 5));
            Module1.CStringDestruct(&artist);
            Module1.CStringDestruct(&album);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void TheBrowserOfASiteHintIsFoundByProcessName()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            SiteHint hint = new SiteHint();
            hint.Browsers.Add(new SiteHintBrowser { Id = "Chrome" });
            hint.Browsers.Add(new SiteHintBrowser { Id = "FireFox" });
            Module1.CaptureCoreGetVideoSiteHints(core).Add(hint);

            SiteHint given = Module1.CaptureCoreGetSiteHints(core, true)[0];

            Assert.Equal("FireFox", Module1.CaptureCoreFindSiteHintBrowser(core, given, "C:\\Mozilla\\firefox.exe").Id);
            Assert.Null(Module1.CaptureCoreFindSiteHintBrowser(core, given, "opera.exe"));
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void TheDomainRecognizerWrapperAnswersFromTheEnginesTable()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            ((DomainRecognizer)Module1.CaptureCoreGetDomainRecognizer(core)).AddDomain("example.com", "example", true, false);
            DomainRecognizerNativeWrapper* wrapper = (DomainRecognizerNativeWrapper*)Module1.CaptureCoreGetDomainRecognizerNative(core);
            ATL.ac url = Text("https://video.example.com/a"), other = Text("https://example.org/a"), key = Text("example");

            Assert.True(Module1.DomainRecognizerIsQueueRecordable(wrapper, &url) && !Module1.DomainRecognizerIsQueueRecordable(wrapper, &other));
            Assert.False(Module1.DomainRecognizerIsDirectDownloadSupported(wrapper, &key));
            Assert.True(Module1.DomainRecognizerDoesUrlMatchSourceKey(wrapper, &url, &key));
            Module1.CStringDestruct(&url);
            Module1.CStringDestruct(&other);
            Module1.CStringDestruct(&key);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void EngineServicesClearTheCacheAndCreateTheirObjects()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            MetaWebExEngine engine = (MetaWebExEngine)Engine(core);
            engine.Cache["k"] = 1;
            Capture.RecordingSpeedDetectorCreationParams creationParams = new Capture.RecordingSpeedDetectorCreationParams();

            Module1.CaptureCoreClearCache(core);
            RecommendedRecordingSpeedDetectorManaged detector = (RecommendedRecordingSpeedDetectorManaged)Module1.CaptureCoreCreateRecommendedRecordingSpeedDetector(core, creationParams);

            Assert.Empty(engine.Cache);
            Assert.NotNull(Module1.CaptureCoreLoadAudioCore(core));
            Assert.IsType<BrowsersUrlsMonitor>(Module1.CaptureCoreCreateBrowsersUrlsMonitor(core));
            Assert.IsType<OpenedSourcesMonitor>(Module1.CaptureCoreCreateOpenedSourcesMonitor(core));
            Assert.IsType<UrlListRecorder>(Module1.CaptureCoreCreateUrlListRecorder(core));
            Assert.IsType<DisplayResolutionManager>(Module1.CaptureCoreCreateDisplayResolutionManager(core));
            Assert.Same(creationParams, ((RecommendedSpeedDetector)detector.Detector).CreationParams);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void WithNoEngineEachAnswersItsDefault()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            Module1.SetMetaWebEx((IMetaWebEx_Handle*)At(core, 12), null);
            ATL.ac text = Text("x");

            Module1.CaptureCoreStopInternetFeature(core, true);
            Module1.CaptureCoreSetInternetFeatureMuted(core, true, true);
            Module1.CaptureCoreSetAdvancedSplitting(core, true);
            Module1.CaptureCoreSetSessionTags(core, &text, &text, 1, &text, 1, true);
            Module1.CaptureCoreSetSessionTagsActive(core, true);
            Module1.CaptureCoreSetStreamRecorderMuted(core, true);
            Module1.CaptureCoreSetStreamRecorderVolume(core, 1);
            Module1.CaptureCoreClearCache(core);

            Assert.False(Module1.CaptureCoreIsInternetFeatureMuted(core, true) || Module1.CaptureCoreIsStreamRecorderMuted(core) || Module1.CaptureCoreIsStreamRecorderRecording(core) || Module1.CaptureCoreIsStreamRecorderRecording(core, 1));
            Assert.False(Module1.CaptureCoreIsStreamRecorderHooking(core) || Module1.CaptureCoreIsStreamRecorderHighSpeedHooking(core) || Module1.CaptureCoreIsStreamRecorderOptimizedForAudiobooks(core) || Module1.CaptureCoreIsStreamRecorderStudioQuality(core));
            Assert.Equal(new[] { 50, 50 }, new[] { Module1.CaptureCoreGetInternetFeatureVolume(core, true), Module1.CaptureCoreGetStreamRecorderVolume(core) });
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { Module1.CaptureCoreGetStreamRecorderAvgVolumeLevel(core), Module1.CaptureCoreGetStreamRecorderAvgVolumeLevel(core, 1) });
            Assert.True(Module1.CaptureCoreGetInternetVideoRecordingSpeed(core) == null && Module1.CaptureCoreGetStreamRecorderRecordingSpeed(core) == null && Module1.CaptureCoreGetWebLinks(core) == null && Module1.CaptureCoreGetKnownBrowserNames(core) == null && Module1.CaptureCoreGetDomainRecognizer(core) == null);
            Assert.True(Module1.CaptureCoreGetSiteHints(core, true) == null && Module1.CaptureCoreGetAudioSiteHints(core) == null && Module1.CaptureCoreGetVideoSiteHints(core) == null && Module1.CaptureCoreGetCustomRecordingModesSiteHints(core) == null);
            Module1.CStringDestruct(&text);
            Module1.DestroyCaptureCore(core);
        }
    }
}
