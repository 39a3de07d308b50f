using System.Collections.Generic;
using TormeraComponents;
using Xunit;
using EventRequest = MetaWebEx.IUserDataEvents.EventRequest;

namespace CaptureCore.Tests
{
    public unsafe class ConfigTextsEventsTests
    {
        // the engine's side of the configuration: keeps the keys it was told of
        class ConfigKeys : MetaWebEx.IConfigListener
        {
            public readonly List<string> Keys = new List<string>();

            public override void OnConfigChanged(string keyName)
            {
                Keys.Add(keyName);
            }
        }

        static MetaWebExConfigManaged Config(CCaptureCore* core)
        {
            return Module1.GetMetaWebExConfig((MetaWebExConfigManaged_Handle*)((byte*)core + 416));
        }

        static UserDataEvents.PostedRequest Post(CCaptureCore* core, string command)
        {
            var request = new EventRequest { Command = command };
            Module1.GetUserDataEvents((UserDataEventsManaged_Handle*)((byte*)core + 216)).PostRequest(request);
            lock (UserDataEvents.Posted)
            {
                return UserDataEvents.Posted[UserDataEvents.Posted.Count - 1];
            }
        }

        [Fact]
        public void ChangedActiveTagPollingBrokenReachesTheListenerOnceAndBdsReadsIt()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            var listener = new ConfigKeys();
            Config(core).SetListener(listener);

            Config(core).ActiveTagPollingBroken = true;
            Config(core).ActiveTagPollingBroken = true;

            Assert.Equal(new[] { "ActiveTagPollingBroken" }, listener.Keys);
            Assert.True(Module1.CaptureCoreIsActiveTagPollingBroken(core));
            Config(core).ActiveTagPollingBroken = false;
            Assert.Equal(2, listener.Keys.Count);
            Assert.False(Module1.CaptureCoreIsActiveTagPollingBroken(core));
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void ActiveTagPollingBrokenChangesWithoutAListener()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            Config(core).ActiveTagPollingBroken = true;
            Assert.True(Module1.CaptureCoreIsActiveTagPollingBroken(core));
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void ConfigAnswersTheRecorderSettingsOfItsCoreAfterAnotherCoreIsDestroyed()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            Module1.DestroyCaptureCore(Module1.CreateCaptureCore());
            RSConfig* settings = (RSConfig*)((byte*)core + 560);
            MetaWebExConfigManaged config = Config(core);

            Assert.Equal(settings->TrimSilence, config.TrimSilence);
            Assert.Equal(settings->MapVideoHookingAndRadioRipItems, config.MapVideoHookingAndRadioRipItems);
            Assert.Equal(settings->VideoHookingAutodetectFPS, config.VideoHookingAutodetectFPS);
            Assert.Equal(settings->SoundcardCaptureMinTrackDurationSec, config.SoundcardCaptureMinTrackDurationSec);
            Assert.Equal(settings->VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec,
                config.VideoHookingAdaptiveStreamingMaxIntervalBetweenFragmentsSec);
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void TextPropertiesAnswerTheirTextById()
        {
            var texts = new CaptureCoreTextProvider();
            Assert.Equal("Recording of", texts.RecordingOf);
            Assert.Equal(texts.GetText(4013u), texts.RecordingOf);
            Assert.Equal("Soundcard recording (into tracks)", texts.SoundcardRecordingIntoTracks);
            Assert.Equal("Busy stopping the operation", texts.BusyStoppingOperation);
            Assert.Equal("", texts.AdvertisementArtist);
            Assert.Equal("", texts.GetText(4018u));
        }

        [Fact]
        public void VideoFragmentIsPostedWithSessionAndVideoProfileAndAnErrorReportAsBufferable()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            ManagedConfig.EncodingProfilesConfig.Instance.VideoProfile = "MP4 720p";
            try
            {
                Module1.GetUserDataEvents((UserDataEventsManaged_Handle*)((byte*)core + 216)).SetSessionInfo("session-7", true);

                UserDataEvents.PostedRequest fragment = Post(core, "savevideo/fragment");
                Assert.Equal("session-7", fragment.Parameters["videoSessionId"]);
                Assert.Equal("MP4 720p", fragment.Parameters["videoProfileName"]);
                Assert.False(fragment.Bufferable);

                UserDataEvents.PostedRequest error = Post(core, "ude_recording_errors");
                Assert.True(error.Bufferable);
                Assert.Equal("session-7", error.Parameters["videoSessionId"]);
            }
            finally
            {
                ManagedConfig.EncodingProfilesConfig.Instance.VideoProfile = "";
                lock (UserDataEvents.Posted) UserDataEvents.Posted.Clear();
                Module1.DestroyCaptureCore(core);
            }
        }

        [Fact]
        public void SessionIdGoesUnderTheSessionKindAndNoneAfterBgtEndsTheSession()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            try
            {
                Assert.False(Post(core, "search").Parameters.ContainsKey("audioSessionId"));
                Module1.GetUserDataEvents((UserDataEventsManaged_Handle*)((byte*)core + 216)).SetSessionInfo("session-8", false);
                Dictionary<string, object> audio = Post(core, "search").Parameters;
                Assert.Equal("session-8", audio["audioSessionId"]);
                Assert.False(audio.ContainsKey("videoSessionId"));

                Module1.CaptureCoreResetSession(core);

                Dictionary<string, object> ended = Post(core, "search").Parameters;
                Assert.False(ended.ContainsKey("audioSessionId") || ended.ContainsKey("videoSessionId"));
            }
            finally
            {
                lock (UserDataEvents.Posted) UserDataEvents.Posted.Clear();
                Module1.DestroyCaptureCore(core);
            }
        }

        [Fact]
        public void OnlySaveVideoFragmentAndJoinCommandsCarryTheVideoProfile()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            ManagedConfig.EncodingProfilesConfig.Instance.VideoProfile = "MP4 720p";
            try
            {
                Assert.Equal("MP4 720p", Post(core, "savevideo/join").Parameters["videoProfileName"]);
                Assert.False(Post(core, "savevideo/download").Parameters.ContainsKey("videoProfileName"));
                Assert.False(Post(core, "ude_recording_errors").Parameters.ContainsKey("videoProfileName"));
                Assert.False(Post(core, null).Parameters.ContainsKey("videoProfileName"));
            }
            finally
            {
                ManagedConfig.EncodingProfilesConfig.Instance.VideoProfile = "";
                lock (UserDataEvents.Posted) UserDataEvents.Posted.Clear();
                Module1.DestroyCaptureCore(core);
            }
        }
    }
}
