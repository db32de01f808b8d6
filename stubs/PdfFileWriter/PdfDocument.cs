// Stand-in for the PdfFileWriter library's PdfDocument, PdfPage and the small types PrnEan names
// (PdfFileWriter is not served by NuGet). Only the members PrnEan calls; the PDF itself is written
// by PDFsharp (NuGet PDFsharp 6.2.4). Coordinates are PdfFileWriter's: user units (inches) from the
// bottom-left corner of the page.
using System.Collections.Generic;
using PS = PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace PdfFileWriter
{
    public enum PaperType { Letter }

    public enum UnitOfMeasure { Inch }

    public class PdfDocument
    {
        internal readonly PS.PdfDocument Pdf = new PS.PdfDocument();
        internal readonly List<PdfContents> ContentsList = new List<PdfContents>();
        internal readonly double ScaleFactor = 72.0;   // points per inch
        internal readonly double PageWidth = 8.5;       // Letter, inches
        internal readonly double PageHeight = 11.0;
        readonly string FileName;

        /// <summary>Uncompressed content streams when true.</summary>
        public bool Debug { get; set; }

        public PdfDocument(PaperType Paper, bool Landscape, UnitOfMeasure Unit, string FileName)
        {
            if (Landscape)
            {
                PageWidth = 11.0;
                PageHeight = 8.5;
            }
            this.FileName = FileName;
        }

        public void CreateFile()
        {
            foreach (PdfContents Contents in ContentsList)
            {
                Contents.Gfx.Dispose();
            }
            Pdf.Options.CompressContentStreams = !Debug;
            Pdf.Save(FileName);
        }
    }

    public class PdfPage
    {
        internal readonly PdfDocument Document;
        internal readonly PS.PdfPage Page;

        public PdfPage(PdfDocument Document)
        {
            this.Document = Document;
            Page = Document.Pdf.AddPage();
            Page.Width = XUnit.FromPoint(Document.PageWidth * Document.ScaleFactor);
            Page.Height = XUnit.FromPoint(Document.PageHeight * Document.ScaleFactor);
        }

        /// <summary>A link to Url over the area given by its corners, in user units.</summary>
        public void AddWebLink(double LeftPos, double BottomPos, double RightPos, double TopPos, string Url)
        {
            double s = Document.ScaleFactor;
            Page.AddWebLink(new PS.PdfRectangle(new XPoint(LeftPos * s, BottomPos * s), new XPoint(RightPos * s, TopPos * s)), Url);
        }
    }

    public class PdfRectangle
    {
        public double Left, Bottom, Right, Top;

        public PdfRectangle(double Left, double Bottom, double Right, double Top)
        {
            this.Left = Left;
            this.Bottom = Bottom;
            this.Right = Right;
            this.Top = Top;
        }

        public double Width { get { return Right - Left; } }

        public double Height { get { return Top - Bottom; } }
    }

    /// <summary>Only the type and the Contents PrnEan's table call-backs name.</summary>
    public class PdfTable
    {
        public PdfContents Contents { get; private set; }
    }

    public class PdfTableCell
    {
    }
}
