using Xunit;

namespace CaptureCore.Tests
{
    public class ThumbnailTests
    {
        [Fact]
        public void OnlyUncompressedRgbFramesOf24Or32BitsWithASizeCanBeDisplayed()
        {
            Assert.True(new ThumbnailProperties(0, 4, 2, 24, false).CanBeDisplayed());
            Assert.True(new ThumbnailProperties(0, 4, 2, 32, true).CanBeDisplayed());
            Assert.False(new ThumbnailProperties(0x32595559, 4, 2, 32, false).CanBeDisplayed());
            Assert.False(new ThumbnailProperties(0, 4, 2, 16, false).CanBeDisplayed());
            Assert.False(new ThumbnailProperties(0, 0, 2, 24, false).CanBeDisplayed());
            Assert.False(new ThumbnailProperties(0, 4, 0, 24, false).CanBeDisplayed());
        }

        [Fact]
        public void FrameSizeCountsRowsAlignedToFourBytes()
        {
            Assert.Equal(12 * 2, new ThumbnailProperties(0, 3, 2, 24, false).GetSize());
            Assert.Equal(12 * 2, new ThumbnailProperties(0, 3, 2, 32, false).GetSize());
            Assert.Equal(12 * 5, new ThumbnailProperties(0, 4, 5, 24, false).GetSize());
        }
    }
}
