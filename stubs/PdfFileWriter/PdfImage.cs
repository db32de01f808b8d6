// Stand-in for the PdfFileWriter library's PdfImage and PdfImageControl (PdfFileWriter is not served
// by NuGet): only the members PrnEan calls. The JPEG goes into the PDF through PDFsharp's XImage.
using System.Drawing;
using PdfSharp.Drawing;

namespace PdfFileWriter
{
    /// <summary>Kept as given; PDFsharp embeds a JPEG as it is.</summary>
    public class PdfImageControl
    {
        public double Resolution { get; set; }
        public int ImageQuality { get; set; }
    }

    public class PdfImage
    {
        internal readonly XImage Image;

        public PdfImage(PdfDocument Document, string ImageFileName, PdfImageControl ImageControl)
        {
            Image = XImage.FromFile(ImageFileName);
        }

        public int WidthPix { get { return Image.PixelWidth; } }

        public int HeightPix { get { return Image.PixelHeight; } }

        /// <summary>
        /// The largest rectangle of the image's aspect ratio inside a Width by Height box whose
        /// bottom-left corner is (0, 0), placed in the box as Alignment says.
        /// </summary>
        public PdfRectangle ImageSizePosition(double Width, double Height, ContentAlignment Alignment)
        {
            double Scale = System.Math.Min(Width / WidthPix, Height / HeightPix);
            double ImgWidth = WidthPix * Scale;
            double ImgHeight = HeightPix * Scale;
            int a = (int)Alignment;   // 1,2,4 top; 16,32,64 middle; 256,512,1024 bottom
            double Left = (a & 0x111) != 0 ? 0 : (a & 0x222) != 0 ? (Width - ImgWidth) / 2 : Width - ImgWidth;
            double Bottom = a >= 256 ? 0 : a >= 16 ? (Height - ImgHeight) / 2 : Height - ImgHeight;
            return new PdfRectangle(Left, Bottom, Left + ImgWidth, Bottom + ImgHeight);
        }
    }
}
