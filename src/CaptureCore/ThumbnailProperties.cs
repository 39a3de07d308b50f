using System.Windows.Media;

namespace CaptureCore
{
    /// <summary>
    /// ThumbnailProperties: the format of the raw frames that a video item's live thumbnail is drawn from
    /// </summary>
    public class ThumbnailProperties
    {
        const uint BI_RGB = 0;
        const int StrideAlignment = 4;

        public uint fourCC;
        public int width;
        public int height;
        public int bitsPerPixel;
        public bool isUpsideDown;

        public ThumbnailProperties(uint fourCC, int width, int height, int bitsPerPixel, bool isUpsideDown)
        {
            this.fourCC = fourCC;
            this.width = width;
            this.height = height;
            this.bitsPerPixel = bitsPerPixel;
            this.isUpsideDown = isUpsideDown;
        }

        //----------------------------------------------------------
        // CanBeDisplayed: uncompressed RGB of 24 or 32 bits with a size
        //----------------------------------------------------------
        public bool CanBeDisplayed()
        {
            return fourCC == BI_RGB && width > 0 && height > 0 && (bitsPerPixel == 24 || bitsPerPixel == 32);
        }

        //----------------------------------------------------------
        // GetStride: the bytes of one row, aligned to 4 bytes
        //----------------------------------------------------------
        public int GetStride()
        {
            int stride = width * (bitsPerPixel / 8);
            return (stride + (StrideAlignment - 1)) & ~(StrideAlignment - 1);
        }

        //----------------------------------------------------------
        // GetSize: the bytes of one frame
        //----------------------------------------------------------
        public int GetSize()
        {
            return GetStride() * height;
        }

        //----------------------------------------------------------
        // GetPixelFormat
        //----------------------------------------------------------
        public PixelFormat GetPixelFormat()
        {
            return bitsPerPixel == 24 ? PixelFormats.Bgr24 : PixelFormats.Bgr32;
        }
    }
}
