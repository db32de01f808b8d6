/*
 * Shows a DataTable in a grid and prints it through a preview dialog. The caller sets the public
 * fields before the form loads, because Load reads them to bind the table, rename headings and
 * then format columns by their new headings. Print applies orientation and margins and opens the
 * preview. BeginPrint resets iRow, and PrintPage draws rows from iRow onward with DrawRow, one
 * page at a time.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Wellebex
{
    public partial class PrintGView : Form
    {
        #region VARIABLE

        /// <summary>
        /// Read when the form loads or prints, so they must be set before Show.
        /// </summary>
        public bool bLandScape = false;
        public string sRenameColumn = "";
        public string sSetDecimal = "";
        public string sNaslov = "";
        public int iMarginsLeft = 0;
        public int iMarginsRight = 0;
        public DataTable dtp = null;

        // The next grid row to print; PrintPage continues from it on the next page.
        private int iRow = 0;
        #endregion VARIABLE

        #region INIT COMPONENT
        public PrintGView()
        {
            InitializeComponent();
        }
        #endregion INIT COMPONENT

        #region LOAD

        private void PrintGView_Load(object sender, EventArgs e)
        {
            LB_NASLOV.Text = sNaslov;
            DG_VIEW.DataSource = dtp;
            // "column=Heading,..." renames the grid headings.
            foreach (string sPar in sRenameColumn.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] sDio = sPar.Split('=');
                // Columns are found by their column name, here the DataTable column name, e.g.
                // "iznos=Iznos".
                DG_VIEW.Columns[sDio[0]].HeaderText = sDio[1];
            }
            // "Heading=format,..." formats the column with that (renamed) heading.
            foreach (string sPar in sSetDecimal.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] sDio = sPar.Split('=');
                foreach (DataGridViewColumn dgCol in DG_VIEW.Columns)
                {
                    // Matching is by HeaderText, so after a rename the new heading is used, e.g.
                    // "Iznos=N2".
                    if (dgCol.HeaderText == sDio[0])
                    {
                        dgCol.DefaultCellStyle.Format = sDio[1];
                        // Right alignment also makes DrawRow print these columns right-aligned.
                        dgCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
            }
        }
        #endregion LOAD

        #region BUTTONS

        private void BTN_PRINT_Click(object sender, EventArgs e)
        {
            printDocument1.DefaultPageSettings.Landscape = bLandScape;
            // Top and bottom margins are fixed at 40 hundredths of an inch.
            printDocument1.DefaultPageSettings.Margins = new Margins(iMarginsLeft, iMarginsRight, 40, 40);
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.ShowDialog();
        }

        private void BTN_IZLAZ_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion BUTTONS

        #region PRINT

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // The preview and a print from the preview each run the document from the start, so
            // both begin at row 0.
            iRow = 0;
        }

        /// <summary>
        /// Draws the title (first page only), the headings and as many rows as fit; the column
        /// widths are the grid's, scaled to the page width.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Drawing in points scaled by 0.72 keeps the page's 1/100 inch units; Mono places text
            // on the printer's page (not in the preview) correctly only in points.
            if (!printDocument1.PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            Rectangle rcPage = e.MarginBounds;
            float fY = rcPage.Top;
            if (iRow == 0)
            {
                e.Graphics.DrawString(sNaslov, LB_NASLOV.Font, Brushes.Black, rcPage.Left, fY);
                // Space of twice the title's height at 100 dpi, which matches the page's
                // hundredths of an inch.
                fY += LB_NASLOV.Font.GetHeight(100) * 2;
            }
            // One line of the grid font plus 4 units of padding.
            float fH = DG_VIEW.Font.GetHeight(100) + 4;
            int iWidth = 0;
            foreach (DataGridViewColumn dgCol in DG_VIEW.Columns)
                iWidth += dgCol.Width;
            // Grid widths are stretched to the margin width, e.g. columns of 100, 250 and 150 on a
            // 1000-wide area give a scale of 2.
            float fScale = (float)rcPage.Width / iWidth;

            // Headings are repeated at the top of every page.
            DrawRow(e.Graphics, -1, rcPage.Left, fY, fH, fScale);
            fY += fH;
            // A row is drawn only if it fits wholly above the bottom margin; the rest go to the
            // next page.
            while (iRow < DG_VIEW.Rows.Count && fY + fH <= rcPage.Bottom)
            {
                DrawRow(e.Graphics, iRow, rcPage.Left, fY, fH, fScale);
                fY += fH;
                iRow++;
            }
            e.HasMorePages = iRow < DG_VIEW.Rows.Count;
        }

        /// <summary>Draws row iRowInd's cells as the grid shows them, or the headings for -1.</summary>
        private void DrawRow(Graphics g, int iRowInd, float fX, float fY, float fH, float fScale)
        {
            Font fnt = iRowInd < 0 ? new Font(DG_VIEW.Font, FontStyle.Bold) : DG_VIEW.Font;
            foreach (DataGridViewColumn dgCol in DG_VIEW.Columns)
            {
                RectangleF rc = new RectangleF(fX, fY, dgCol.Width * fScale, fH);
                // The text box is narrowed by 2 units on each side so the text does not touch the
                // cell border.
                RectangleF rcTxt = RectangleF.Inflate(rc, -2, 0);
                StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.LineAlignment = StringAlignment.Center;
                if (dgCol.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                    sf.Alignment = StringAlignment.Far;
                // FormattedValue is used so the formats set in Load also appear on paper.
                string sTxt = iRowInd < 0 ? dgCol.HeaderText : Convert.ToString(DG_VIEW.Rows[iRowInd].Cells[dgCol.Index].FormattedValue);
                g.DrawString(sTxt, fnt, Brushes.Black, rcTxt, sf);
                g.DrawRectangle(Pens.Gray, rc.X, rc.Y, rc.Width, rc.Height);
                fX += rc.Width;
            }
        }
        #endregion PRINT
    }
}
