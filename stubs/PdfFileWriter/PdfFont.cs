// Stand-in for the PdfFileWriter library's PdfFont (PdfFileWriter is not served by NuGet): only the
// members PrnEan calls. Fonts are embedded TrueType through PDFsharp; the Windows families PrnEan
// asks for are taken from Debian's DejaVu fonts (fonts-dejavu-core), so Croatian letters print.
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace PdfFileWriter
{
    public class PdfFont
    {
        static readonly DejaVuResolver Resolver = new DejaVuResolver();

        readonly PdfDocument Document;
        readonly string FontFamilyName;
        readonly XFontStyleEx Style;

        PdfFont(PdfDocument Document, string FontFamilyName, FontStyle FontStyle)
        {
            this.Document = Document;
            this.FontFamilyName = FontFamilyName;
            Style = (XFontStyleEx)(int)FontStyle;   // Bold 1, Italic 2, same values
        }

        public static PdfFont CreatePdfFont(PdfDocument Document, string FontFamilyName, FontStyle FontStyle, bool EmbeddedFont)
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = Resolver;
            }
            return new PdfFont(Document, FontFamilyName, FontStyle);
        }

        internal XFont XFont(double FontSize)
        {
            return new XFont(FontFamilyName, FontSize, Style, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
        }

        /// <summary>Distance between two base lines, in user units.</summary>
        public double LineSpacing(double FontSize)
        {
            return XFont(FontSize).GetHeight() / Document.ScaleFactor;
        }

        public double CapHeight(double FontSize)
        {
            XFont Font = XFont(FontSize);
            return Font.Metrics.CapHeight * FontSize / Font.Metrics.UnitsPerEm / Document.ScaleFactor;
        }

        class DejaVuResolver : IFontResolver
        {
            const string FontFolder = "/usr/share/fonts/truetype/dejavu/";

            public FontResolverInfo ResolveTypeface(string FamilyName, bool Bold, bool Italic)
            {
                bool Serif = FamilyName.StartsWith("Times");
                string Face = (Serif ? "DejaVuSerif" : "DejaVuSans") + (Bold ? "-Bold" : "");
                // the slanted faces come with fonts-dejavu-extra; without them the slant is simulated
                string Slanted = Serif ? (Bold ? "DejaVuSerif-BoldItalic" : "DejaVuSerif-Italic") : Face + (Bold ? "Oblique" : "-Oblique");
                if (Italic && File.Exists(FontFolder + Slanted + ".ttf"))
                {
                    return new FontResolverInfo(Slanted);
                }
                return new FontResolverInfo(Face, false, Italic);
            }

            public byte[] GetFont(string FaceName)
            {
                return File.ReadAllBytes(FontFolder + FaceName + ".ttf");
            }
        }
    }
}
