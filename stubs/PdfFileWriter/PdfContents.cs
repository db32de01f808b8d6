// Stand-in for the PdfFileWriter library's PdfContents (PdfFileWriter is not served by NuGet): only
// the drawing members PrnEan calls, drawn with PDFsharp's XGraphics. Positions and sizes are in
// user units (inches) from the page's bottom-left corner; PDFsharp's origin is the top-left.
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;

namespace PdfFileWriter
{
    public enum PaintOp { CloseStroke }

    public enum TextJustify { Right }

    public enum DrawStyle { Normal }

    public class PdfContents
    {
        internal readonly XGraphics Gfx;
        readonly PdfDocument Document;
        readonly Stack<XGraphicsState> States = new Stack<XGraphicsState>();

        public PdfContents(PdfPage Page)
        {
            Document = Page.Document;
            Gfx = XGraphics.FromPdfPage(Page.Page);
            Document.ContentsList.Add(this);
        }

        double X(double PosX)
        {
            return PosX * Document.ScaleFactor;
        }

        double Y(double PosY)
        {
            return (Document.PageHeight - PosY) * Document.ScaleFactor;
        }

        public void SaveGraphicsState()
        {
            States.Push(Gfx.Save());
        }

        public void RestoreGraphicsState()
        {
            Gfx.Restore(States.Pop());
        }

        /// <summary>Moves the origin by (OrigX, OrigY) user units.</summary>
        public void Translate(double OrigX, double OrigY)
        {
            Gfx.TranslateTransform(OrigX * Document.ScaleFactor, -OrigY * Document.ScaleFactor);
        }

        public void DrawRectangle(double OriginX, double OriginY, double Width, double Height, PaintOp PP)
        {
            Gfx.DrawRectangle(XPens.Black, X(OriginX), Y(OriginY + Height), Width * Document.ScaleFactor, Height * Document.ScaleFactor);
        }

        /// <summary>Text whose base line starts at (PosX, PosY).</summary>
        public void DrawText(PdfFont Font, double FontSize, double PosX, double PosY, string Text)
        {
            Gfx.DrawString(Text, Font.XFont(FontSize), XBrushes.Black, X(PosX), Y(PosY), XStringFormats.BaseLineLeft);
        }

        /// <summary>Text whose base line ends at (PosX, PosY) (TextJustify.Right).</summary>
        public void DrawText(PdfFont Font, double FontSize, double PosX, double PosY, TextJustify Justify, DrawStyle Style, Color TextColor, string Text)
        {
            Gfx.DrawString(Text, Font.XFont(FontSize), new XSolidBrush(XColor.FromArgb(TextColor.ToArgb())), X(PosX), Y(PosY), XStringFormats.BaseLineRight);
        }

        /// <summary>
        /// Bars of BarHeight standing on (PosX, PosY), each module NarrowBarWidth wide; the code's
        /// text centred under them.
        /// </summary>
        public void DrawBarcode(double PosX, double PosY, double NarrowBarWidth, double BarHeight, Barcode128 Barcode, PdfFont TextFont, double FontSize)
        {
            double PosBar = PosX;
            for (int i = 0; i < Barcode.BarArray.Length; i++)
            {
                double Width = Barcode.BarArray[i] * NarrowBarWidth;
                if ((i & 1) == 0)
                {
                    Gfx.DrawRectangle(XBrushes.Black, X(PosBar), Y(PosY + BarHeight), Width * Document.ScaleFactor, BarHeight * Document.ScaleFactor);
                }
                PosBar += Width;
            }
            Gfx.DrawString(Barcode.Text, TextFont.XFont(FontSize), XBrushes.Black, X((PosX + PosBar) / 2), Y(PosY) + 1, XStringFormats.TopCenter);
        }

        /// <summary>The QR code as a square of Size user units with its bottom-left corner at (PosX, PosY).</summary>
        public void DrawQRCode(PdfQRCode QRCode, double PosX, double PosY, double Size)
        {
            int Count = QRCode.Matrix.GetLength(0);
            double Module = Size / (Count + 2 * QRCode.QuietZone);
            double Left = PosX + QRCode.QuietZone * Module;
            double Top = PosY + Size - QRCode.QuietZone * Module;
            for (int Row = 0; Row < Count; Row++)
            {
                for (int Col = 0; Col < Count; Col++)
                {
                    if (QRCode.Matrix[Row, Col])
                    {
                        Gfx.DrawRectangle(XBrushes.Black, X(Left + Col * Module), Y(Top - Row * Module), Module * Document.ScaleFactor, Module * Document.ScaleFactor);
                    }
                }
            }
        }

        public void DrawImage(PdfImage Image, double OriginX, double OriginY, double Width, double Height)
        {
            Gfx.DrawImage(Image.Image, X(OriginX), Y(OriginY + Height), Width * Document.ScaleFactor, Height * Document.ScaleFactor);
        }
    }
}
