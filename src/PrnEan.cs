/*
 * Writes a one-page PDF ticket with PdfFileWriter, and can open it in a viewer once written.
 * PrintEanInPdf makes sure the output folder exists, that the logo file is there and that nothing
 * would be overwritten without bOverWrite. It then creates the Document, defines the fonts and
 * calls PrnEanCode before writing the file. PrnEanCode draws into the shared Document, Page and
 * Contents fields with the fonts, so the fonts must be defined first. Inside a 2.9 by 4.2 inch
 * frame it draws, from the top down, a Code 128 barcode of the given code, the current date and
 * time, a QR code with a web link, the logo and two warning lines. Coordinates are in inches, and
 * y decreases down the page.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using PdfFileWriter;
using System.Drawing;
using System.IO;

namespace Wellebex
{
    class PrnEan
    {
        #region Global variables

        PdfDocument Document;
        PdfPage Page;
        PdfContents Contents;
        //
        PdfFont ArialNormal;
        PdfFont ArialBold;
        PdfFont ArialItalic;
        PdfFont ArialBoldItalic;
        PdfFont TimesNormal;
        PdfFont Comic;
        //
        int PageNo = 0;
        bool Debug;
        double EndTablePos;
        /// <summary>
        /// These start from bpar's PDF margins when the object is created, but PrnEanCode
        /// overwrites Left and Right with the ticket frame edges.
        /// </summary>
        double Left = bpar.dPdfLeft;
        double Right = bpar.dPdfRight;
        double Top = 10.65;
        double Bottom = 0.25;
        /// <summary>
        /// The running vertical position; each drawing step subtracts from it to move down the
        /// page.
        /// </summary>
        double dHy = 10.65;
        string sLogoFile = string.Empty;
        string sFullEan8 = string.Empty;

        #endregion Global variables

        #region Izrada Pdf ulaznice

        /// <summary>
        /// Returns early, leaving sRet holding the error text and writing no file, when the output
        /// folder cannot be created, the logo file is missing or the file exists and bOverWrite is
        /// false.
        /// </summary>
        public void PrintEanInPdf(string FileName, string sEan8, bool bOverWrite, bool bFileOnly, out string sRet)
        {
            //---
            sRet = string.Empty;
            // Kept in a field because PrnEanCode takes no parameters and reads the code from here.
            sFullEan8 = sEan8;
            //---
            string sFakturirajPdfFolder = @"C:\1XSERVIS\FAKTURIRANJE";
            //
            if (!utt.CreateFolder(sFakturirajPdfFolder, out sRet))
            {
                // A new TopMost form is used as the owner so the message appears above other
                // windows.
                System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true, TopLevel = true }, sRet);
                return;
            }
            else
            {
                // CreateFolder may have filled sRet even on success, so it is cleared to make an
                // empty sRet mean success.
                sRet = string.Empty;
            }
            //
            sLogoFile = string.Format(@"{0}\logo\{1}", sFakturirajPdfFolder, "logo_net.jpg");
            //
            if (!System.IO.File.Exists(sLogoFile))
            {
                sRet = "Error ne postoji logo file: " + sLogoFile;
                System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true, TopLevel = true }, sRet);
                return;
            }

            // Without bOverWrite, an existing file is left alone and only sRet reports it, with no
            // message box, unlike the two checks above.
            if (!bOverWrite && System.IO.File.Exists(FileName))
            {
                sRet = "Error pdf file već postoji: " + FileName;
                return;
            }

            // UnitOfMeasure.Inch makes every coordinate below an inch value on the Letter page.
            Document = new PdfDocument(PaperType.Letter, false, UnitOfMeasure.Inch, FileName);
            //
            PageNo = 0;
            // Must run before PrnEanCode, which draws with these fonts.
            DefineFontResources();
            Document.Debug = Debug;
            //
            PrnEanCode();
            //
            Document.CreateFile();
            //
            if (!bFileOnly)
            {
                // Starts a process on the file path so the finished PDF opens. Disposing P right
                // away releases only the Process object, not the viewer it started.
                System.Diagnostics.ProcessStartInfo Info = new System.Diagnostics.ProcessStartInfo(FileName);
                System.Diagnostics.Process P = new Process();
                P.StartInfo = Info;
                P.Start();
                P.Dispose();
            }
        }

        private void DefineFontResources()
        {
            string ArialName = "Arial";
            string TimesName = "Times New Roman";
            //
            ArialBold = PdfFont.CreatePdfFont(Document, ArialName, FontStyle.Bold, true);
            ArialBoldItalic = PdfFont.CreatePdfFont(Document, ArialName, FontStyle.Bold | FontStyle.Italic, true);
            ArialNormal = PdfFont.CreatePdfFont(Document, ArialName, FontStyle.Regular, true);
            ArialItalic = PdfFont.CreatePdfFont(Document, ArialName, FontStyle.Italic, true);
            TimesNormal = PdfFont.CreatePdfFont(Document, TimesName, FontStyle.Regular, true);
            //
            Comic = PdfFont.CreatePdfFont(Document, "Comic Sans MS", FontStyle.Bold, true);
        }

        public void PrnEanCode()
        {
            //---
            Page = new PdfPage(Document);
            Contents = new PdfContents(Page);
            //--- podešavanje
            Left = 0.1;
            // The frame runs from x 0.1 to 3.0 and y 6.75 to 10.95, a 2.9 by 4.2 inch box in the
            // upper left of the page.
            Right = 3.0;
            Top = 10.95;
            Bottom = 6.75;
            //---
            Contents.DrawRectangle(Left, Bottom, (Right - Left), (Top - Bottom), PaintOp.CloseStroke);
            dHy = 10.40;
            //
            Barcode128 Barcode = new Barcode128(sFullEan8);
            // The barcode is placed at x 0.92 with bars 0.014 inch wide and 0.55 inch tall, and
            // its text is set in 8-point Arial.
            Contents.DrawBarcode(0.92, dHy, 0.014, 0.55, Barcode, ArialNormal, 8);
            //
            dHy -= 0.40;
            Contents.DrawText(ArialNormal, 12, 0.40, dHy, "^ ^");
            Contents.DrawText(ArialNormal, 12, 2.50, dHy, "^ ^");
            //
            dHy -= ArialNormal.LineSpacing(8.0);
            Contents.DrawText(ArialBold, 12, 0.39, dHy, "UP");
            Contents.DrawText(ArialBold, 12, 2.485, dHy, "UP");
            //
            dHy -= 0.50;
            // Date and time come from the moment the PDF is generated, not from any argument.
            Contents.DrawText(ArialBold, 14, 1.00, dHy, DateTime.Now.ToString("dd.MM.yyyy"));
            dHy -= ArialNormal.LineSpacing(12);
            Contents.DrawText(ArialBold, 12, 1.18, dHy, DateTime.Now.ToString("HH.mm.ss"));
            //
            dHy -= 0.90;
            //
            Contents.SaveGraphicsState();
            // The QR payload is a fixed prefix joined to the ticket code with a semicolon, and it
            // uses error correction level M.
            PdfQRCode QrCode = new PdfQRCode(Document, "http://www.pos-vendor.example;" + sFullEan8, ErrorCorrection.M, 4);
            Contents.DrawQRCode(QrCode, 1.10, dHy, 0.8d);
            // The clickable area spans from the QR code's left edge to the frame's right edge, 0.8
            // inch tall, matching the QR code's height.
            Page.AddWebLink(1.10, dHy, Right, (dHy + 0.8d), "https://www.waterpark.example");
            //
            Contents.RestoreGraphicsState();

            //
            dHy -= 0.25;
            //
            if (System.IO.File.Exists(sLogoFile))
            {
                // Dividing pixel counts by this resolution gives inches, so a logo 600 pixels wide
                // is drawn 2 inches wide.
                double dDpi = 300;
                PdfImageControl imageControl = new PdfImageControl();
                imageControl.Resolution = dDpi;
                imageControl.ImageQuality = 50;
                PdfImage image = new PdfImage(Document, sLogoFile, imageControl);
                //
                double dSir = ((image.WidthPix / dDpi) + 0);
                double dVis = ((image.HeightPix / dDpi) + 0);
                //
                Contents.SaveGraphicsState();
                // Centers the logo across 3.2 inches and hangs it below dHy. For a 2-inch-wide
                // logo, x = (3.2 - 2) / 2 = 0.6.
                Contents.Translate((3.2d - dSir) / 2d, dHy - dVis);
                // The box has the image's own proportions, so the TopRight alignment fills it
                // exactly.
                PdfRectangle ImageRect = image.ImageSizePosition(dSir, dVis, ContentAlignment.TopRight);
                Contents.DrawImage(image, ImageRect.Left, ImageRect.Bottom, ImageRect.Width, ImageRect.Height);
                Contents.RestoreGraphicsState();
            }
            //
            Contents.SaveGraphicsState();
            //
            dHy -= 0.9;
            // These lines sit 0.9 inch below the point where the logo's top edge was placed,
            // whatever the logo's height.
            Contents.DrawText(ArialBoldItalic, 12, 0.65, dHy, "Čuvati kartu do izlaza!");
            dHy -= ArialBoldItalic.LineSpacing(12);
            Contents.DrawText(ArialBoldItalic, 12, 0.75, dHy, "Ne oštećujte kartu!");
            //
            Contents.RestoreGraphicsState();
        }

        void FaktNewPageFooter()
        {
        }

        void FaktNewPageEnd()
        {
        }

        double ShortTableHead(double dHeadY)
        {
            // Gives the y just below a heading line: the cap height of 10-point Arial plus a 0.05
            // inch gap under dHeadY.
            return dHeadY - ArialNormal.CapHeight(10) - 0.05;
        }

        void PrintPageNo()
        {
            // Numbers pages in the order this is called, starting at 1 after PageNo is reset in
            // PrintEanInPdf.
            PageNo++;
            // Right-aligned at the current Right value and 0.15 inch above the bottom of the page.
            Contents.DrawText(ArialNormal, 7, Right, 0.15, TextJustify.Right, DrawStyle.Normal, Color.Black, "Stranica: " + PageNo.ToString());
        }

        private bool TableFakDrawCellEvent(PdfTable Table, PdfTableCell Cell)
        {
            return false;
        }

        private void TableFakTableStart(PdfTable TableFak, double TableStartPos)
        {
        }

        private void TableFakTableEnd(PdfTable TableFak, double TableEndPos)
        {
            // Records where the table ended so drawing can continue below it, then numbers the
            // page on the table's own contents.
            EndTablePos = TableEndPos;
            PageNo++;
            TableFak.Contents.DrawText(ArialNormal, 7, Right, 0.15, TextJustify.Right, DrawStyle.Normal, Color.Black, "Stranica: " + PageNo.ToString());
        }

        private bool TablePorDrawCellEvent(PdfTable Table, PdfTableCell Cell)
        {
            return false;
        }

        private void TablePorTableStart(PdfTable TableFak, double TableStartPos)
        {
        }

        private void TablePorTableEnd(PdfTable TableFak, double TableEndPos)
        {
            EndTablePos = TableEndPos;
        }

        #endregion Izrada Pdf ulaznice
    }
}
