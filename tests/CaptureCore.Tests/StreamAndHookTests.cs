using System;
using Xunit;
using static Module1;
using eStates = IPostProcessingQueue.CJob.eStates;

namespace CaptureCore.Tests
{
    public unsafe class StreamAndHookTests
    {
        // a native stream notifier whose +44 holder is the capture core's CaptureCoreManaged
        static CCaptureCoreStreamNotifier* NewNotifier(CCaptureCore* core)
        {
            var notifier = (CCaptureCoreStreamNotifier*)@new(48);
            AllocCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)notifier + 44), Managed(core));
            return notifier;
        }

        static void FreeNotifier(CCaptureCoreStreamNotifier* notifier)
        {
            IdList_Clear((CIdList*)notifier);
            FreeCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)notifier + 44));
            free(notifier);
        }

        static CaptureCoreManaged Managed(CCaptureCore* core)
        {
            return GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)core + 400));
        }

        static MetaWebEx.HookEngine EngineHooks(CCaptureCore* core)
        {
            return (MetaWebEx.HookEngine)GetMetaWebEx((IMetaWebEx_Handle*)((byte*)core + 12)).InternetVideoFeature.GetHookEngine();
        }

        static CAudioHookNative* AudioHook(CCaptureCore* core)
        {
            return (CAudioHookNative*)HookEngineNativeGetAudioHook((CHookEngineNative*)CaptureCoreGetHookEngine(core));
        }

        [Fact]
        public void StreamNoticeReachesTheItemOnlyWhileTheNotifierKnowsTheStream()
        {
            CCaptureCore* core = CreateCaptureCore();
            var item = new CaptureCoreTormeraItem();
            item.coreItem.MetaWebId = 7;
            CaptureCoreOnNewItem(core, item);
            CCaptureCoreStreamNotifier* notifier = NewNotifier(core);

            StreamNotifierNotifyStreamStarted(notifier, 7);
            Assert.Null(Managed(core).GetStreamState(7));
            StreamNotifierNotifyStreamCreated(notifier, 7);
            StreamNotifierNotifyStreamStarted(notifier, 7);
            StreamNotifierOnStreamVideoWindowAttached(notifier, 7, (IntPtr)0x1234);
            Assert.Equal(StreamState.Started, Managed(core).GetStreamState(7));
            Assert.Equal(eStates.eStream, item.GetDownloadingStatus());
            Assert.Equal(0x1234, (int)item.VideoWindowHandle);

            StreamNotifierOnStreamRemoved(notifier, 7);
            StreamNotifierNotifyStreamStopped(notifier, 7, true);
            Assert.Null(Managed(core).GetStreamState(7));
            Assert.Equal(eStates.eStream, item.GetDownloadingStatus());

            FreeNotifier(notifier);
            DestroyCaptureCore(core);
        }

        [Fact]
        public void NotifierKeepsEveryStreamItCreatedAndForgetsOnlyTheRemovedOne()
        {
            CCaptureCore* core = CreateCaptureCore();
            CCaptureCoreStreamNotifier* notifier = NewNotifier(core);
            for (int id = 10; id < 30; id++)
            {
                StreamNotifierNotifyStreamCreated(notifier, id);
            }
            StreamNotifierOnStreamRemoved(notifier, 12);
            StreamNotifierOnStreamRemoved(notifier, 99);
            foreach (int id in new[] { 10, 12, 29, 99 })
            {
                StreamNotifierNotifyStreamFinished(notifier, id);
            }

            Assert.Equal(StreamState.Finished, Managed(core).GetStreamState(10));
            Assert.Equal(StreamState.Finished, Managed(core).GetStreamState(29));
            Assert.Null(Managed(core).GetStreamState(12));
            Assert.Null(Managed(core).GetStreamState(99));

            FreeNotifier(notifier);
            DestroyCaptureCore(core);
        }

        [Fact]
        public void StreamingProcessIsKnownFromItsCreationToItsDestruction()
        {
            CCaptureCore* core = CreateCaptureCore();
            var info = new MetaWebEx.IMetaWebExListener.StreamingProcessInfo { ProcessId = 42, ExeFileName = "player.exe", SiteHintSourceKey = "site" };

            CaptureCoreOnStreamingProcessCreated(core, info);
            StreamingProcessInfo known = Managed(core).GetStreamingProcess(42);
            Assert.Equal("player.exe", known.ExeFileName);
            Assert.Equal("site", known.SiteHintSourceKey);
            CaptureCoreOnStreamingProcessDestroyed(core, info);
            Assert.Null(Managed(core).GetStreamingProcess(42));

            DestroyCaptureCore(core);
        }

        [Fact]
        public void AudioStreamDescriptorComesBackWithItsWaveFormatAndName()
        {
            CCaptureCore* core = CreateCaptureCore();
            var format = new MetaWebEx.WaveFormatEx { FormatTag = 1, Channels = 2, SamplesPerSec = 44100, AvgBytesPerSec = 176400, BlockAlign = 4, BitsPerSample = 16 };
            ((MetaWebEx.AudioHook)EngineHooks(core).GetAudioHook()).SetStreamDesc(3, new MetaWebEx.AudioHookStreamDesc { Format = format, Name = "Speakers" });
            var desc = (AudioHookStreamDesc*)@new(24);

            Assert.True(AudioHookNativeGetStreamDesc(AudioHook(core), 3, desc));
            var wave = (tWAVEFORMATEX*)desc;
            Assert.Equal(new object[] { (ushort)1, (ushort)2, 44100u, 176400u, (ushort)4, (ushort)16 },
                new object[] { wave->FormatTag, wave->Channels, wave->SamplesPerSec, wave->AvgBytesPerSec, wave->BlockAlign, wave->BitsPerSample });
            Assert.Equal("Speakers", new string(CStringGetString((ATL.ae*)((byte*)desc + 20))));

            DestroyAudioHookStreamDesc(desc);
            free(desc);
            DestroyCaptureCore(core);
        }

        [Fact]
        public void UnknownAudioStreamLeavesAnEmptyDescriptorOverTheOldOne()
        {
            CCaptureCore* core = CreateCaptureCore();
            ((MetaWebEx.AudioHook)EngineHooks(core).GetAudioHook()).SetStreamDesc(3, new MetaWebEx.AudioHookStreamDesc { Format = new MetaWebEx.WaveFormatEx { Channels = 2 }, Name = "Speakers" });
            var desc = (AudioHookStreamDesc*)@new(24);
            AudioHookNativeGetStreamDesc(AudioHook(core), 3, desc);

            Assert.False(AudioHookNativeGetStreamDesc(AudioHook(core), 4, desc));
            Assert.Equal(0, ((tWAVEFORMATEX*)desc)->Channels);
            Assert.Equal(0, *(int*)((byte*)desc + 20));

            DestroyAudioHookStreamDesc(desc);
            free(desc);
            DestroyCaptureCore(core);
        }

        [Fact]
        public void CallbackAddedThroughTheNativeHookIsRemovedByItsNativePointer()
        {
            CCaptureCore* core = CreateCaptureCore();
            var audioHook = (MetaWebEx.AudioHook)EngineHooks(core).GetAudioHook();
            var videoHook = (MetaWebEx.VideoHook)EngineHooks(core).GetVideoHook();
            var video = (CVideoHookNative*)HookEngineNativeGetVideoHook((CHookEngineNative*)CaptureCoreGetHookEngine(core));
            CAudioHookNative* audio = AudioHook(core);
            byte* first = (byte*)@new(4), second = (byte*)@new(4), unknown = (byte*)@new(4);

            AudioHookNativeAddCallback(audio, (IAudioHookCallback*)first);
            AudioHookNativeAddCallback(audio, (IAudioHookCallback*)second);
            AudioHookNativeAddDataCallback(audio, (IAudioHookDataCallback*)first);
            VideoHookNativeAddCallback(video, (IVideoHookCallback*)first);
            VideoHookNativeAddDataCallback(video, (IVideoHookDataCallback*)first);
            AudioHookNativeRemoveCallback(audio, (IAudioHookCallback*)first);
            AudioHookNativeRemoveDataCallback(audio, (IAudioHookDataCallback*)first);
            VideoHookNativeRemoveCallback(video, (IVideoHookCallback*)first);
            VideoHookNativeRemoveDataCallback(video, (IVideoHookDataCallback*)first);

            Assert.Equal((IntPtr)second, (IntPtr)((AudioHookCallbackManaged)Assert.Single(audioHook.Callbacks)).GetNative());
            Assert.Empty(audioHook.DataCallbacks);
            Assert.Empty(videoHook.Callbacks);
            Assert.Empty(videoHook.DataCallbacks);

            AudioHookNativeRemoveCallback(audio, (IAudioHookCallback*)unknown);
            Assert.Single(audioHook.Callbacks);

            DestroyCaptureCore(core);
            free(first);
            free(second);
            free(unknown);
        }

        [Fact]
        public void HookEngineBridgeWithNoHookEngineHoldsNoHooks()
        {
            var engine = (CHookEngineNative*)@new(48);
            ConstructHookEngine(engine);

            HookEngineNativeSetHookEngine(engine, null);
            Assert.Null(GetHookEngine((IHookEngine_Handle*)((byte*)engine + 4)));
            Assert.Null(GetAudioHook((IAudioHook_Handle*)((byte*)engine + 12)));
            Assert.Null(GetVideoHook((IVideoHook_Handle*)((byte*)engine + 28)));
            Assert.Null(GetVideoFrameConverter((IVideoFrameConverter_Handle*)((byte*)engine + 44)));

            DestroyHookEngine(engine);
            free(engine);
        }

        [Fact]
        public void RecorderListenerHandsWhatItHearsWithTheVSyncStatusToTheEngine()
        {
            var native = (CHookingVideoRecorderListenerNative*)@new(8);
            var listener = new MetaWebEx.HookingVideoRecorderListener();
            SetHookingVideoRecorderListener(AllocHookingVideoRecorderListener((IHookingVideoRecorderListener_Handle*)((byte*)native + 4)), listener);
            var status = (byte*)@new(248);
            *(double*)status = 1500.0;
            *(int*)(status + 16) = 45;
            *(status + 160) = 1;
            *(int*)(status + 160 + 16) = 44;
            var pixels = (byte*)@new(4);
            pixels[3] = 9;

            HookingVideoRecorderListenerOnRecordingStarted(native, 5);
            HookingVideoRecorderListenerOnRecordingProgress(native, 5, 12);
            HookingVideoRecorderListenerOnThumbnailProperties(native, 5, 0, 1, 1, 32, true);
            HookingVideoRecorderListenerOnThumbnail(native, 5, pixels, 4);
            HookingVideoRecorderListenerOnCaptureStatus(native, 5, (CVideoCaptureStatus*)status);

            Assert.Contains(5, listener.StartedIds);
            Assert.Equal(12, listener.RecordedDurationsById[5]);
            Assert.True(listener.ThumbnailPropertiesById[5].IsUpsideDown);
            Assert.Equal(new byte[] { 0, 0, 0, 9 }, listener.ThumbnailsById[5]);
            MetaWebEx.VideoCaptureStatus captured = listener.CaptureStatusesById[5];
            Assert.Equal(1500.0, captured.TimeStampMSec);
            Assert.Equal(45, captured.CapturedVideoFrames_byCapturer);
            Assert.Equal(44u, captured.VSyncStatus.Audio.FrameNumber);
            Assert.Null(captured.VSyncStatus.Video);

            FreeHookingVideoRecorderListener((IHookingVideoRecorderListener_Handle*)((byte*)native + 4));
            free(native);
            free(status);
            free(pixels);
        }
    }
}
