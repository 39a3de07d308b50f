using System;
using System.Runtime.CompilerServices;
using Xunit;

namespace CaptureCore.Tests
{
    public unsafe class StartTests
    {
        [Fact]
        public void StartedCaptureCoreReachesTheEngineLoadedFromItsPlugIn()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            MetaWebEx.IMetaWebEx engine = Module1.GetMetaWebEx((IMetaWebEx_Handle*)((byte*)core + 12));
            Assert.IsType<MetaWebEx.MetaWebExEngine>(engine);
            Assert.Same(engine.SiteMetadata.WebLinks, Module1.CaptureCoreGetWebLinks(core));
            Module1.DestroyCaptureCore(core);
        }

        [Fact]
        public void DestroyedCaptureCoreLetsGoOfWhatItsHoldersHeld()
        {
            WeakReference[] held = StartAndDestroy();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            Assert.All(held, reference => Assert.False(reference.IsAlive));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static WeakReference[] StartAndDestroy()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            WeakReference[] held =
            {
                new WeakReference(Module1.GetMetaWebEx((IMetaWebEx_Handle*)((byte*)core + 12))),
                new WeakReference(Module1.GetCaptureCoreManaged((CaptureCoreManaged_Handle*)((byte*)core + 400))),
                new WeakReference(Module1.GetCaptureCoreLicenseChecker((CaptureCoreLicenseCheckerManaged_Handle*)((byte*)core + 228))),
                new WeakReference(Module1.GetMetaWebExConfig((MetaWebExConfigManaged_Handle*)((byte*)core + 416))),
                new WeakReference(Module1.GetDownloadingItemsInfoResolver((DownloadingItemsInfoResolver_Handle*)((byte*)core + 548))),
            };
            Module1.DestroyCaptureCore(core);
            return held;
        }

        [Fact]
        public void LoaderAnswersNullWhereThePlugInHasNoImplementingClass()
        {
            Assert.Null(new MetaWebExInterfaceLoader().LoadInterface<ICOMediatorManaged>());
            Assert.NotNull(new MetaWebExInterfaceLoader().LoadInterface<IAudioCore>());
        }
    }
}
