using Xunit;

namespace CaptureCore.Tests
{
    public unsafe class StartTests
    {
        [Fact]
        public void StartedCaptureCoreReachesTheEngineLoadedFromItsPlugIn()
        {
            CCaptureCore* core = Module1.CreateCaptureCore();
            MetaWebEx.IMetaWebEx engine = Module1.blp((IMetaWebEx_Handle*)((byte*)core + 12));
            Assert.IsType<MetaWebEx.MetaWebExEngine>(engine);
            Assert.Same(engine.SiteMetadata.WebLinks, Module1.bbs(core));
            Module1.DestroyCaptureCore(core);
        }
    }
}
