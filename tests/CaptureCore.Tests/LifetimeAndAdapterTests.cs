using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CrtImplementationDetails;
using Xunit;

namespace CaptureCore.Tests
{
    public unsafe class LifetimeAndAdapterTests
    {
        [Fact]
        public void PlaybackDevicesKeepTheTormeraManagerAndTheEnginesAudioCore()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            IAudioCore audioCore = Module1.CaptureCoreLoadAudioCore(core);
            Assert.IsType<AudioCore>(audioCore);
            var manager = (ITormeraManager*)Module1.@new(4);
            var reseter = (IHsdDefaultPlaybackDeviceReseter*)Module1.@new(4);
            var device = (CTormeraSystemDefaultPlaybackDevice*)Module1.@new(16);
            var enabler = (CTormeraSystemPlaybackDeviceEnabler*)Module1.@new(8);
            var resolver = (CPlaybackDeviceResolver*)Module1.@new(4);

            Module1.ConstructTormeraSystemDefaultPlaybackDevice(device, manager, audioCore);
            Module1.ConstructTormeraSystemPlaybackDeviceEnabler(enabler, audioCore);
            Assert.True(Module1.ConstructPlaybackDeviceResolver(resolver, reseter) == resolver);

            Assert.Equal((int)manager, *(int*)((byte*)device + 8));
            Assert.Same(audioCore, Module1.GetAudioCore((IAudioCore_Handle*)((byte*)device + 12)));
            Assert.Same(audioCore, Module1.GetAudioCoreObject((IAudioCore_Handle*)((byte*)enabler + 4)));
            Assert.Equal((int)reseter, *(int*)resolver);

            Module1.FreeAudioCore((IAudioCore_Handle*)((byte*)device + 12));
            Module1.FreeAudioCore((IAudioCore_Handle*)((byte*)enabler + 4));
            foreach (void* p in new void*[] { manager, reseter, device, enabler, resolver }) Module1.free(p);
            Module1.DestroyCaptureCore(core);
        }

        public class UnloadRecorder : MarshalByRefObject
        {
            public string Ran = "";
            public void Record(string name) { Ran += name; }
        }

        static void AddTwoHandlersInThisDomain()
        {
            var recorder = (UnloadRecorder)AppDomain.CurrentDomain.GetData("recorder");
            ModuleUninitializer._ModuleUninitializer.AddHandler((source, arguments) => recorder.Record("first "));
            ModuleUninitializer._ModuleUninitializer.AddHandler((source, arguments) => recorder.Record("second "));
        }

        [Fact]
        public void UninitializerHandlersRunOnceInReverseOrderWhenTheirDomainUnloads()
        {
            var recorder = new UnloadRecorder();
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            AppDomain domain = AppDomain.CreateDomain("uninitializer", null, setup);
            domain.SetData("recorder", recorder);
            domain.DoCallBack(AddTwoHandlersInThisDomain);
            Assert.Equal("", recorder.Ran);

            AppDomain.Unload(domain);
            Assert.Equal("second first ", recorder.Ran);
        }

        [Fact]
        public void HandlerExceptionFormatsPrimaryAndNestedParts()
        {
            var primary = new InvalidOperationException("primary failure");
            var nested = new ArgumentException("nested failure");
            string text = new ModuleLoadExceptionHandlerException("module failed", primary, nested).ToString();

            Assert.StartsWith("\n" + typeof(ModuleLoadExceptionHandlerException) + ": module failed\n", text);
            Assert.Contains("--- Start of primary exception ---\n" + primary + "\n--- End of primary exception ---", text);
            Assert.Contains("--- Start of nested exception ---\n" + nested + "\n--- End of nested exception ---", text);
            Assert.Contains("primary exception ---\n\n--- End", new ModuleLoadExceptionHandlerException("m", null, null).ToString());
        }

        [Fact]
        public void ModuleLoadExceptionsSurviveSerialization()
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            var inner = new InvalidOperationException("primary failure");
            formatter.Serialize(stream, new ModuleLoadException(ModuleLoadException.Nested, inner));
            formatter.Serialize(stream, new ModuleLoadExceptionHandlerException("module failed", inner, new ArgumentException("nested failure")));
            stream.Position = 0;

            var loadException = (ModuleLoadException)formatter.Deserialize(stream);
            var handlerException = (ModuleLoadExceptionHandlerException)formatter.Deserialize(stream);
            Assert.Equal(ModuleLoadException.Nested, loadException.Message);
            Assert.Equal("primary failure", loadException.InnerException.Message);
            Assert.Equal("nested failure", handlerException.NestedException.Message);
            Assert.Contains("--- Start of nested exception ---\nSystem.ArgumentException: nested failure", handlerException.ToString());
        }

        class Canceller : IOperationCanceller
        {
            public bool Cancel;
            public bool ShouldCancel() { return Cancel; }
        }

        [Fact]
        public void OperationCancellerFollowsItsCanceller()
        {
            var canceller = new Canceller();
            var operationCanceller = new OperationCanceller(canceller);
            Assert.False(operationCanceller.ShouldCancel());
            canceller.Cancel = true;
            Assert.True(operationCanceller.ShouldCancel());
        }

        class SourcesListener : IOpenedSourcesMonitorListenerCS
        {
            public List<string> Received;
            public void OnStateChanged(List<string> sourceKeys) { Received = sourceKeys; }
        }

        [Fact]
        public void AdaptersWithoutCancellerOrListenerDoNothing()
        {
            Assert.False(new OperationCanceller(null).ShouldCancel());
            new OpenedSourcesMonitorListenerManaged(null).OnStateChanged(new List<string> { "key" });

            var listener = new SourcesListener();
            var keys = new List<string> { "site:a", "site:b" };
            new OpenedSourcesMonitorListenerManaged(listener).OnStateChanged(keys);
            Assert.Same(keys, listener.Received);
        }

        [Fact]
        public void WrappersGiveBackTheirNativePointerUntilDisposed()
        {
            void* n = (void*)0x1000;
            var audio = new AudioHookCallbackManaged((IAudioHookCallback*)n);
            var audioData = new AudioHookDataCallbackManaged((IAudioHookDataCallback*)n);
            var video = new VideoHookCallbackManaged((IVideoHookCallback*)n);
            var videoData = new VideoHookDataCallbackManaged((IVideoHookDataCallback*)n);
            var equalizer = new Band10EQStereoInt16Managed((IBand10EQStereoInt16*)n);
            Assert.True(audio.GetNative() == n && audioData.GetNative() == n && video.GetNative() == n
                && videoData.GetNative() == n && equalizer.GetNative() == n);

            foreach (IDisposable wrapper in new IDisposable[] { audio, audioData, video, videoData, equalizer }) wrapper.Dispose();
            Assert.True(audio.GetNative() == null && audioData.GetNative() == null && video.GetNative() == null
                && videoData.GetNative() == null && equalizer.GetNative() == null);

            MetaWebEx.IEncodingBackend backend = new EncodingBackendManaged();
            Assert.True(backend.VideoResizerFactory is VideoResizerFactoryManaged && backend.MediaJoinerFactory is MediaJoinerFactoryManaged
                && backend.AudioVideoMultiplexerFactory is AudioVideoMultiplexerFactoryManaged);
        }
    }
}
