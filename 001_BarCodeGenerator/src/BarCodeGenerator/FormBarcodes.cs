/*
 * Lays out barcode stickers as a MigraDoc document and shows it in a preview that can be paged,
 * zoomed and printed. The constructor and both spin-box handlers run the same sequence. First
 * setFirstStikerN computes how many sticker slots to skip. Then GenerateDoc builds a table four
 * stickers wide with enough rows and fills it through FillDataToTable. Finally GeneratePreview
 * hands the result to the preview control. Each code becomes a ZXing-drawn Code 128 image plus one
 * line of its text fields. The fields column, row, firstStikerN and StickersDoc carry state
 * between these calls, so firstStikerN must be set before GenerateDoc runs.
 */
using ComponentFactory.Krypton.Toolkit;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.IO;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using MigraDoc.Rendering.Forms;
using MigraDoc.Rendering.Printing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;

namespace BarCodeGenerator
{
    public partial class FormBarcodes : KryptonForm
    {
        /// <summary>
        /// Holds the list the caller passed in, not a copy; one sticker is laid out per entry, in
        /// list order.
        /// </summary>
        private List<ClassBarcode> codes = new List<ClassBarcode>();

        /// <summary>
        /// Kept for the form's lifetime, so each new print dialog opens with the printer and range
        /// chosen last time.
        /// </summary>
        private PrinterSettings printerSettings = new PrinterSettings();

        /// <summary>
        /// Zero-based count of sticker slots left blank before the first code; set by
        /// setFirstStikerN and read by CreateDocTemplate.
        /// </summary>
        private int firstStikerN;

        private bool CtrlIsPressed;

        /// <summary>
        /// The most recently built document, replaced on every regeneration and handed to the
        /// preview.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Document StickersDoc;

        
        // Width of the first Column
        const string ColWidth1 = "45mm";
        /// <summary>
        /// Five millimetres narrower than the 45 mm sticker column, so the image fits inside its
        /// cell.
        /// </summary>
        const string BarCodeWidth = "40mm";
        // Width of the second Column
        const string ColWidth2 = "2.5mm";
        // height of the Row
        const string RowHeight = "21mm";
        /// <summary>
        /// Barcode height used when a code has no text; 17 mm leaves 4 mm of the 21 mm row spare.
        /// </summary>
        const string BarCodeHeight = "17mm";

        /// <summary>
        /// Used when a text line follows the barcode, leaving 7 mm of the 21 mm row for that
        /// paragraph.
        /// </summary>
        const string ShortBarCodeHeightWithText = "14mm";

        // With of the image;
        const string imageWidth = "15mm";

        /// <summary>
        /// Twelve 21 mm rows take 252 mm between the 22 mm top and 21 mm bottom margins; the row
        /// spin box also stops at 12.
        /// </summary>
        const string PageLeftMargin = "13mm";
        const string PageBottomMargin = "21mm";
        const string PageTopMargin = "22mm";
        const string PageRightMargin = "10mm";

        const string StickerParagraphLeftBorder = "4mm";

        const bool showTableBorders = false;

        /// <summary>
        /// One-based sticker column (1–4) and row chosen in the spin boxes; both start at 1, so the
        /// first document skips no slots.
        /// </summary>
        private int column = 1, row = 1;

        public FormBarcodes(List<ClassBarcode> Codes, string Lang, Icon WindowIcon)
        {
            // Set before InitializeComponent so the resource manager loads the form's texts in the
            // requested language.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(Lang.ToLower());

            InitializeComponent();

            if (WindowIcon != null)
            {
                this.Icon = WindowIcon;
            }

            codes = Codes;

            this.setFirstStikerN(column, row);

            this.GenerateDoc(codes.Count, this.column, this.row);

            // Init preview:
            this.GeneratePreview();
        }//end<ctor>

        public void GeneratePreview()
        {
            // The preview takes the document itself: DDL text cannot carry the barcode images.
            documentPreview.Document = this.StickersDoc;
        }//end GeneratePreview

        public int setFirstStikerN(int Column, int Row)
        {
            // Example: row 2, column 3 gives (2 − 1) · 4 + 3 − 1 = 6, so six slots stay blank; the
            // value is both stored in the field and returned.
            return firstStikerN = (Row - 1) * 4 + Column - 1;
        }//end setFirstStikerN


        public void GenerateDoc(int rowsCount, int Column, int Row)
        {
            // Create the output document
            Table table;
            Document document;

            // The returned value is the table's row count, computed from firstStikerN and the
            // number of codes.
            rowsCount = CreateDocTemplate(rowsCount, out table, out document);

            AddStickersToDocTemplate(Column, Row, table, document);
        }//end GenerateDoc

        /// <summary>
        /// Adding 0.4 before rounding makes the division round up. The quotient's fraction can only
        /// be 0, .25, .5 or .75, giving .4, .65, .9 or 1.15, so none lands on a midpoint. Example:
        /// with no skipped slots, 5 codes give 1.25 + 0.4 = 1.65, which rounds to 2 rows, and 4
        /// codes give 1.4, which rounds to 1. With no codes and no skipped slots the table gets no
        /// rows.
        /// </summary>
        private int CreateDocTemplate(int rowsCount, out Table table, out Document document)
        {
            // Create the output document
            document = new Document();
            // Predefine some commonly used styles
            Style style = document.Styles["Normal"];
            style.Font.Name = "Arial";
            style.Font.Size = Unit.Parse("7");
            // Each page has 4 columns and (firstStikerN+codes count)/4 rows.

            // addit 0.4 is to add round to high integer
            // So we know how many rows we need
            rowsCount = (int)Math.Round(((firstStikerN + rowsCount) / 4.0) + 0.4);


            // Create the invoice Section.
            Section invoicesSection = document.AddSection();
            SetPageMargins(invoicesSection);

            // Create the table
            table = invoicesSection.AddTable();
            CreateTable(rowsCount, table);

            // Done

            return rowsCount;

        }//end CreateDocTemplate

        private void SetPageMargins(Section section)
        {
            section.PageSetup.LeftMargin = Unit.Parse(PageLeftMargin);
            section.PageSetup.BottomMargin = Unit.Parse(PageBottomMargin);
            section.PageSetup.TopMargin = Unit.Parse(PageTopMargin);
            section.PageSetup.RightMargin = Unit.Parse(PageRightMargin);
        }//end SetPageMargins
        

        private void CreateTable(int rowsCount, Table table)
        {
            // Builds eight table columns: the sticker columns sit at zero-based indexes 0, 2, 4
            // and 6, each followed by a 2.5 mm gap.
            for (int i = 0; i < 4; i++)
            {
                table.AddColumn(Unit.Parse(ColWidth1));
                // Separator Column
                table.AddColumn(Unit.Parse(ColWidth2));
            }//end for i

            for (int i = 0; i < rowsCount; i++)
            {
                Row row = table.AddRow();
                row.Height = Unit.Parse(RowHeight);
            }//end for i
        }//end CreateTable

                
        private void AddStickersToDocTemplate(int Column, int Row, Table table, Document document)
        {
            // Fill the data from codes
            FillDataToTable(table, Column, Row);
            // Stored only after filling, so GeneratePreview receives the completed document.
            StickersDoc = document;
        }//end AddStickersToDocTemplate

        private void FillDataToTable(Table table, int Column, int Row)
        {
            
            // Maps the sticker column 1–4 to the one-based table column 1, 3, 5 or 7, skipping the
            // separator columns.
            if (Column > 1) Column = 2 * (Column - 1) + 1; // 2 column - 1st code, 3 column - 2nd code 

            // Fill data.
            for (int i = 0; i < codes.Count; i++)
            {
                // bar-code
                
                MigraDocCore.DocumentObjectModel.Shapes.Image barcode = table.Rows[Row - 1][Column - 1].AddImage(null);
                barcode.Width = Unit.Parse(BarCodeWidth);
                // Reads each text field's Length, so the fields must not be null; the constructors
                // start them as empty strings.
                if (codes[i].SN.Length > 0 || codes[i].Name.Length > 0 || codes[i].TestResult.Length > 0 || codes[i].LastMeasurementDate.Length > 0)
                {
                    barcode.Height = Unit.Parse(ShortBarCodeHeightWithText);
                }
                else
                {
                    barcode.Height = Unit.Parse(BarCodeHeight);
                }
                // MigraDocCore draws no barcode shapes: the Code 128, with its digits under the
                // bars, is drawn by ZXing as an image of the barcode's size.
                barcode.Source = Code128Image(codes[i].Code, barcode.Width, barcode.Height);

                // S/N, measure date
                // para in the table:
                Paragraph para = table.Rows[Row - 1][Column - 1].AddParagraph();


                // Non-empty fields are joined in the order name, serial number, date, test result.
                string delimiter = "; ";
                StringBuilder dataSB = new StringBuilder();
                if (codes[i].Name.Length > 0)
                {
                    dataSB.Append(codes[i].Name);
                    dataSB.Append(delimiter);
                }
                if (codes[i].SN.Length > 0)
                {
                    dataSB.Append(codes[i].SN);
                    dataSB.Append(delimiter);
                }
                if (codes[i].LastMeasurementDate.Length > 0)
                {
                    dataSB.Append(codes[i].LastMeasurementDate);
                    dataSB.Append(delimiter);
                }
                if (codes[i].TestResult.Length > 0)
                {
                    dataSB.Append(codes[i].TestResult);
                }
                // Drops the trailing delimiter left when the test result is empty. Example: name
                // "A" and serial "7" alone build "A; 7; ", which prints as "A; 7". With all fields
                // empty the paragraph is empty.
                if (dataSB.ToString().EndsWith(delimiter))
                {
                    dataSB.Remove(dataSB.Length - delimiter.Length, delimiter.Length);
                }
                para.AddText(dataSB.ToString());

                // Steps two table columns to the next sticker; after column 7 the value reaches 9,
                // so it wraps to column 1 of the next row. Because the row count covers
                // firstStikerN plus every code, the last code still falls inside the table.
                Column = Column + 2;
                if (Column % 9 == 0)
                {
                    Column = 1;
                    Row++;
                }
            }
        }//end FillDataToTable

        /// <summary>
        /// Renders the code as a PNG sized to the requested box; for example, 40 mm by 14 mm
        /// becomes 400 by 140 pixels, with no quiet-zone margin.
        /// </summary>
        private static ImageSource.IImageSource Code128Image(string code, Unit width, Unit height)
        {
            // 10 pixels a millimetre; the digits 2.5 mm high.
            BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = new EncodingOptions { Width = (int)(width.Millimeter * 10), Height = (int)(height.Millimeter * 10), Margin = 0 } };
            writer.Renderer = new ZXing.Rendering.BitmapRenderer { TextFont = new System.Drawing.Font("Arial", 25, GraphicsUnit.Pixel) };
            using (Bitmap bitmap = writer.Write(code))
            using (MemoryStream png = new MemoryStream())
            {
                bitmap.Save(png, ImageFormat.Png);
                // The bytes are copied out before the stream is disposed, so the delegate passed
                // to FromBinary keeps an array rather than the closed stream.
                byte[] bytes = png.ToArray();
                return ImageSource.FromBinary(code, () => bytes, 100);
            }
        }//end Code128Image

        private void ButtonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates a fresh dialog on each click but binds it to the shared settings object,
                // which the dialog updates with the user's choices.
                printDialog = new PrintDialog();
                printDialog.PrinterSettings = this.printerSettings;
                DialogResult result = printDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Printing uses the preview's renderer; if it is null, nothing is printed and
                    // no message is shown.
                    DocumentRenderer renderer = (DocumentRenderer)documentPreview.Renderer;
                    if (renderer != null)
                    {
                        MigraDocPrintDocument document = new MigraDocPrintDocument(renderer);
                        document.PrinterSettings = this.printerSettings;

                        // When the user picks Selection, only the page currently shown in the
                        // preview is printed.
                        if (printerSettings.PrintRange == PrintRange.Selection)
                        {
                            document.SelectedPage = documentPreview.Page;
                        }

                        document.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the dialog or from printing are passed to Logger.LogError and
                // are not shown to the user.
                Logger.LogError(ex);
            }

        }//end ButtonPrint_Click


        private void NumericUpDownRow_ValueChanged(object sender, EventArgs e)
        {
            // Rebuilds the whole document and preview from scratch for the new start row; the spin
            // box allows 1 to 12.
            row = (int)NumericUpDownRow.Value;
            this.Cursor = Cursors.WaitCursor;
            this.setFirstStikerN(column, row);
            this.GenerateDoc(codes.Count, column, row);
            this.GeneratePreview();
            this.Cursor = Cursors.Default;
        }//end NumericUpDownRow_ValueChanged

        private void NumericUpDownColumn_ValueChanged(object sender, EventArgs e)
        {
            // Runs the same rebuild as for the row; the column spin box allows 1 to 4, matching
            // the four sticker columns.
            column = (int)NumericUpDownColumn.Value;
            this.Cursor = Cursors.WaitCursor;          
            this.setFirstStikerN(column, row);
            this.GenerateDoc(codes.Count, column, row);
            this.GeneratePreview();
            this.Cursor = Cursors.Default;
        }//end NumericUpDownColumn_ValueChanged

        private void onTrackBarZoom_ValueChanged(object sender, EventArgs e)
        {
            // Track bar positions 1–5 map to 25 %, 50 %, full page, 150 % and 200 %. Position 3,
            // the designer's start value, matches the preview's initial FullPage zoom.
            switch (TrackBarZoom.Value)
            {
                case 1:
                    {
                        this.documentPreview.Zoom = Zoom.Percent25;
                    }
                    break;
                case 2:
                    {
                        this.documentPreview.Zoom = Zoom.Percent50;
                    }
                    break;
                case 3:
                    {
                        this.documentPreview.Zoom = Zoom.FullPage;
                    }
                    break;
                case 4:
                    {
                        this.documentPreview.Zoom = Zoom.Percent150;
                    }
                    break;
                case 5:
                    {
                        this.documentPreview.Zoom = Zoom.Percent200;
                    }
                    break;
                default:
                    {
                        this.documentPreview.Zoom = Zoom.FullPage;
                    }
                    break;
            }
        }//end onTrackBarZoom_ValueChanged

        private void OnKryptonButtonPreviousPageClick(object sender, EventArgs e)
        {
            this.documentPreview.PrevPage();
        }//OnKryptonButtonPreviousPageClick

        private void OnKryptonButtonNextPage(object sender, EventArgs e)
        {
            this.documentPreview.NextPage();
        }//OnKryptonButtonNextPage
       
    }//end class FormBarcodes
    
    

}
