using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using MetaWebEx;
using Xunit;

namespace CaptureCore.Tests
{
    public unsafe class DownloadTests : IDisposable
    {
        // the host's listener of a download: what it heard, in order
        class Listener : IDownloaderListener
        {
            public readonly List<string> Heard = new List<string>();
            public readonly List<ResolvingResult> Resolved = new List<ResolvingResult>();
            public readonly ManualResetEvent Finished = new ManualResetEvent(false);
            public OperationResult Result;
            public Action OnProgress = delegate { };
            void Hear(string what) { lock (Heard) Heard.Add(what); }
            public void OnDownloadStarted(int itemId) { Hear("started " + itemId); }
            public void OnDownloadUrlResolved(int itemId, ResolvingResult result, bool failed) { Hear("resolved " + itemId); lock (Heard) Resolved.Add(result); }
            public void OnDownloadProgress(int itemId, long bytes) { Hear("progress " + bytes); OnProgress(); }
            public void OnDownloadFinished(int itemId, DownloadFinishedParams param) { Result = param.Result; Hear("finished " + itemId); Finished.Set(); }
            public void OnDownloadFinished(int itemId, string mimeContentSubtype, OperationResult result) { }
        }

        class JoinerListener : IMediaJoinerListener
        {
            public readonly List<string> Heard = new List<string>();
            public override void OnVideoJoinerStarted(int totalSeconds) { Heard.Add("started " + totalSeconds); }
            public override void OnVideoJoinerProgress(int seconds) { Heard.Add("progress " + seconds); }
            public override void OnVideoJoinerEnded(bool isSucceeded, bool wasCanceled) { Heard.Add("ended " + isSucceeded + " " + wasCanceled); }
        }

        readonly string dir = Path.Combine(Path.GetTempPath(), "DownloadTests." + Guid.NewGuid().ToString("N"));
        readonly DownloaderManaged downloader = new DownloaderManaged(null);
        readonly Listener listener = new Listener();

        public DownloadTests()
        {
            Directory.CreateDirectory(dir);
            downloader.SetListener(listener);
        }

        public void Dispose()
        {
            downloader.Dispose();
            Directory.Delete(dir, true);
        }

        string PathOf(string name) { return Path.Combine(dir, name); }
        string UrlOf(string name) { return new Uri(PathOf(name)).AbsoluteUri; }
        string[] FilesLeft() { return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray(); }

        static string Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, "-v error " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        // the engine's part: a download of the URL through a native downloader listener, made as DownloaderManaged makes its own
        void DownloadPlain(int itemId, string url)
        {
            CDownloaderNative* native = (CDownloaderNative*)Module1.@new(8);
            Module1.AllocDownloaderListener((IDownloaderListener_Handle*)((byte*)native + 4));
            CDownloaderNativeMethods.Method_SetListener(native, listener);
            Assert.True(Module1.SCDownloaderStartDownload(null, (uint)itemId, url, PathOf("copy"), native));
            Assert.True(listener.Finished.WaitOne(10000));
            Module1.FreeDownloaderListener((IDownloaderListener_Handle*)((byte*)native + 4));
            Module1.free(native);
        }

        // the engine's part: an audio and a video format of one item, muxed into out.mp4
        void DownloadAlternative(int itemId, params AlternativeQualityFormat[] formats)
        {
            if (!File.Exists(PathOf("a.m4a"))) MakeStreams();
            IDownloader.StartParams startParams = new IDownloader.StartParams { FilePath = PathOf("out.mp4") };
            startParams.AlternativeQualityFormatList.AddRange(formats);
            Assert.True(Alternative.Start(itemId, startParams));
        }

        AlternativeQualityDownloader Alternative
        {
            get { return (AlternativeQualityDownloader)typeof(DownloaderManaged).GetField("_alternativeQualityDownloader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(downloader); }
        }

        void MakeStreams()
        {
            Run("ffmpeg", "-f lavfi -i sine=d=1 \"" + PathOf("a.m4a") + "\"");
            Run("ffmpeg", "-f lavfi -i testsrc=d=1:s=64x48 -c:v mpeg4 \"" + PathOf("v.mp4") + "\"");
        }

        AlternativeQualityFormat Format(AlternativeQualityFormat.FormatType type, string name)
        {
            return new AlternativeQualityFormat { Type = type, Url = UrlOf(name) };
        }

        [Fact]
        public void DownloadOfALocalFileReportsStartedResolvedFromItsJsonProgressAndFinished()
        {
            byte[] bytes = Enumerable.Range(0, 150000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(PathOf("clip"), bytes);
            File.WriteAllText(PathOf("clip.json"), "{\"width\": 640, \"height\": 360, \"ext\": \"mp4\"}");

            DownloadPlain(5, UrlOf("clip"));

            Assert.Equal(new[] { "started 5", "resolved 5" }, listener.Heard.Take(2));
            Assert.Equal("progress 150000", listener.Heard[listener.Heard.Count - 2]);
            Assert.Equal("finished 5", listener.Heard.Last());
            Assert.Equal(OperationResult.SUCCEEDED, listener.Result);
            ResolvingResult resolved = listener.Resolved.Single();
            Assert.Equal(UrlOf("clip"), resolved.ResolvedUrl);
            Assert.Equal(new object[] { 640, 360, "mp4" }, new object[] { resolved.VideoWidth, resolved.VideoHeight, resolved.FileExt });
            Assert.Equal(bytes, File.ReadAllBytes(PathOf("copy")));
        }

        [Fact]
        public void EmptyJsonLeavesTheSizeUnknownAndTheDownloadersExtension()
        {
            File.WriteAllBytes(PathOf("clip.webm"), new byte[100]);

            DownloadPlain(6, UrlOf("clip.webm"));

            ResolvingResult resolved = listener.Resolved.Single();
            Assert.Equal(new object[] { 0, 0, "webm" }, new object[] { resolved.VideoWidth, resolved.VideoHeight, resolved.FileExt });
        }

        [Fact]
        public void AlternativeQualityDownloadMuxesItsAudioAndVideoIntoOneFileAndResolvesOnce()
        {
            DownloadAlternative(7, Format(AlternativeQualityFormat.FormatType.Audio, "a.m4a"), Format(AlternativeQualityFormat.FormatType.Video, "v.mp4"));

            Assert.True(listener.Finished.WaitOne(20000));
            Assert.Equal(OperationResult.SUCCEEDED, listener.Result);
            Assert.Equal("started 7", listener.Heard.First());
            Assert.Equal("finished 7", listener.Heard.Last());
            Assert.Single(listener.Resolved);
            Assert.Contains(listener.Heard, heard => heard.StartsWith("progress "));
            Assert.Equal(new[] { "a.m4a", "out.mp4", "v.mp4" }, FilesLeft());
            string streams = Run("ffprobe", "-show_entries stream=codec_type -of csv=p=0 \"" + PathOf("out.mp4") + "\"");
            Assert.Equal(new[] { "audio", "video" }, streams.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(s => s));
        }

        [Fact]
        public void AlternativeQualityDownloadWithAFormatMissingDownloadsNothingAndFails()
        {
            DownloadAlternative(8, Format(AlternativeQualityFormat.FormatType.Audio, "a.m4a"));

            Assert.True(listener.Finished.WaitOne(10000));
            Assert.Equal(OperationResult.FAILED, listener.Result);
            Assert.Equal(new[] { "started 8", "finished 8" }, listener.Heard);
            Assert.Equal(new[] { "a.m4a", "v.mp4" }, FilesLeft());
        }

        [Fact]
        public void AlternativeQualityDownloadFailsWhenOneOfItsDownloadsFails()
        {
            DownloadAlternative(9, Format(AlternativeQualityFormat.FormatType.Audio, "missing.m4a"), Format(AlternativeQualityFormat.FormatType.Video, "v.mp4"));

            Assert.True(listener.Finished.WaitOne(10000));
            Assert.Equal(OperationResult.FAILED, listener.Result);
            Assert.Equal(new[] { "a.m4a", "v.mp4" }, FilesLeft());
        }

        [Fact]
        public void AlternativeQualityDownloadStoppedBeforeTheEndFailsAndLeavesNoFile()
        {
            listener.OnProgress = () => Alternative.Stop(10);
            DownloadAlternative(10, Format(AlternativeQualityFormat.FormatType.Audio, "a.m4a"), Format(AlternativeQualityFormat.FormatType.Video, "v.mp4"));

            Assert.True(listener.Finished.WaitOne(10000));
            Assert.Equal(OperationResult.FAILED, listener.Result);
            Assert.Equal(new[] { "a.m4a", "v.mp4" }, FilesLeft());
        }

        [Fact]
        public void AlternativeQualityDownloadStoppedRightAfterItsStartFailsAndLeavesNoFile()
        {
            // the stop may come before the download's thread has begun or after: tried on several downloads
            for (int itemId = 11; itemId < 19; itemId++)
            {
                listener.Finished.Reset();
                DownloadAlternative(itemId, Format(AlternativeQualityFormat.FormatType.Audio, "a.m4a"), Format(AlternativeQualityFormat.FormatType.Video, "v.mp4"));
                Alternative.Stop(itemId);

                Assert.True(listener.Finished.WaitOne(10000));
                Assert.Equal(OperationResult.FAILED, listener.Result);
                Assert.Equal(new[] { "a.m4a", "v.mp4" }, FilesLeft());
            }
        }

        [Fact]
        public void JoinersEndedReachesItsListener()
        {
            JoinerListener joinerListener = new JoinerListener();
            CMediaJoinerListenerNative* native = (CMediaJoinerListenerNative*)Module1.@new(8);
            Module1.SetMediaJoinerListener(Module1.AllocMediaJoinerListener((IMediaJoinerListener_Handle*)((byte*)native + 4)), joinerListener);

            Module1.MediaJoinerListenerOnStarted(native, 3);
            Module1.MediaJoinerListenerOnProgress(native, 1);
            Module1.MediaJoinerListenerOnEnded(native, true, false);

            Assert.Equal(new[] { "started 3", "progress 1", "ended True False" }, joinerListener.Heard);
            Module1.FreeMediaJoinerListener((IMediaJoinerListener_Handle*)((byte*)native + 4));
            Module1.free(native);
        }
    }
}
