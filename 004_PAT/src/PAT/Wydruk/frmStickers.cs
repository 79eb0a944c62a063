/*
 * Builds a sheet of test stickers as a MigraDoc document and shows it in a preview window with
 * paging, zoom, a status bar and printing. Each constructor runs the same order: it sets menu
 * texts, turns the chosen start position into a slot index, builds the Sticker list, lays out a
 * table sized from that index and the list, then hands the document to the preview. Stickers come
 * either from one measurement row plus its device, or from the grid's selected rows, each resolved
 * to the last row of its loaded measurements. The slot index and the list must both exist before
 * the document is built, since the row count and the fill loop read them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.Rendering.Forms;
using MigraDoc.Rendering.Printing;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.IO;
using PAT.Dane;

namespace PAT.Wydruk
{
   public partial class frmStickers : System.Windows.Forms.Form
    {
	
#region Dokument values
        /// <summary>
        /// One sticker spans three table columns (text, image, spacer), so it is 29.7 + 16 + 2.5 =
        /// 48.2mm wide and four per row take 192.8mm.
        /// </summary>
        private const string ColWidth1 = "29.7mm";
        private const string ColWidth2 = "16mm";
        private const string ColWidth3 = "2.5mm";
        /// <summary>
        /// Fixed height of every table row, so each row of stickers is 21mm tall.
        /// </summary>
        private const string RowHeight = "21mm";
        private const string imageWidth = "15mm";
        /// <summary>
        /// Page margins applied by SetPageMargins; they bound where the sticker table sits on the
        /// page.
        /// </summary>
        private const string PageLeftMargin = "11mm";
        private const string PageBottomMargin = "21mm";
        private const string PageTopMargin = "21mm";
        private const string PageRightMargin = "10mm";
        private const string StickerParagraphLeftBorder = "4mm";

        private const bool showTableBorders = false;
#endregion

        /// <summary>
        /// Zero-based slot of the first sticker, counted left to right, four per row; set by
        /// setFirstStikerN and read when sizing the table.
        /// </summary>
        int firstStikerN;
        /// <summary>
        /// True while Ctrl is held; the mouse-wheel handler zooms only when it is set.
        /// </summary>
        private bool CtrlIsPressed = false;

        /// <summary>
        /// The finished document, set by AddStickersToDocTemplate and shown by GeneratePreview.
        /// </summary>
        MigraDocCore.DocumentObjectModel.Document StickersDoc;
        List<Sticker> stickers = new List<Sticker>();
        /// <summary>
        /// One settings object shared by both print dialogs and the print job, so printer choices
        /// persist while the form is open.
        /// </summary>
        System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();


        /// <summary>
        /// Ró¿ne kolejki generacji etykiet
        /// </summary>

        public frmStickers(int Column, int Row, DataRow deviceRow, DeviceInfo device, bool NextDateIsInRowCollection)
        {
            InitializeComponent();
            // Uses the icon associated with the running executable instead of the designer's one.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            LoadLocalisedStrings();

            setFirstStikerN( Column, Row);

            // The list has to be filled first: GenerateDoc takes its count and FillDataToTable
            // walks it.
            CreateListOfStickers(deviceRow, device, NextDateIsInRowCollection);

            GenerateDoc(stickers.Count, Column, Row);

            GeneratePreview();
            UpdateStatusBar();
        }
        
        /// <summary>
        /// Grid variant: one sticker for each selected row whose measurements give a result; rows
        /// with none are skipped.
        /// </summary>
        public frmStickers(int Column, int Row, DataGridViewSelectedRowCollection dataGridViewSelectedRowCollection, bool NextDateIsInRowCollection)
        {
            InitializeComponent();

            LoadLocalisedStrings();

            setFirstStikerN(Column, Row);

            CreateListOfStickers(dataGridViewSelectedRowCollection, NextDateIsInRowCollection);

            GenerateDoc(stickers.Count, Column, Row);

            GeneratePreview();
            UpdateStatusBar();
        }

        public int setFirstStikerN(int Column, int Row)
        {
            // Example: Column 3, Row 2 gives (2 - 1) * 4 + 3 - 1 = 6, the seventh slot.
            return this.firstStikerN = (Row - 1) * 4 + Column - 1;
        }
        public void GenerateDoc(int rowsCount, int Column, int Row)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table;
            MigraDocCore.DocumentObjectModel.Document document;

            
            // Turns the sticker count into a table row count; the table must exist before stickers
            // are placed in its cells.
            rowsCount = CreateDocTemplate(rowsCount, out table, out document);

            AddStickersToDocTemplate(Column, Row, table, document);
        }





#region Document

        /// <summary>
        /// Tworzy szablon dokumentu
        /// </summary>     
        private int CreateDocTemplate(int rowsCount, out MigraDocCore.DocumentObjectModel.Tables.Table table, out MigraDocCore.DocumentObjectModel.Document document)
        {
            // Create a new MigraDoc document - szblon
            document = new MigraDocCore.DocumentObjectModel.Document();
            // Every paragraph without its own style uses the Normal style, so all sticker text is
            // Arial 7.
            MigraDocCore.DocumentObjectModel.Style style = document.Styles["Normal"];
            style.Font.Name = "Arial";
            style.Font.Size = "7";

            // Rounds the occupied slot count divided by four up to whole rows; the cast avoids
            // integer division. Example: firstStikerN 6 and 3 stickers give 9 / 4 + 0.4 = 2.65,
            // rounded to 3 rows; 8 slots give 2.4, rounded to 2.
            rowsCount = (int)Math.Round((double)(firstStikerN + rowsCount) / 4 + 0.4);

            MigraDocCore.DocumentObjectModel.Section section = document.AddSection();

            SetPageMargins(section);

            table = section.AddTable();
            // The table is built with all its rows before any cell is filled, so FillDataToTable
            // can index rows directly.
            CreateTable(rowsCount, table);

            return rowsCount;
        } 
        
        /// <summary>
        /// Dodaje naklejki do szablonu dokumentu
        /// </summary>      
        private void AddStickersToDocTemplate(int Column, int Row, MigraDocCore.DocumentObjectModel.Tables.Table table, MigraDocCore.DocumentObjectModel.Document document)
        {

            FillDataToTable(table, Column, Row);

            this.StickersDoc = document;
        }

        /// <summary>
        /// Wype³nia tabelê danymi
        /// </summary>     
        private void FillDataToTable(MigraDocCore.DocumentObjectModel.Tables.Table table, int Column, int Row)
        {

            if (Column > 1)
            {
                // Maps sticker column 1..4 to the 1-based text column 1, 4, 7 or 10; column 1
                // already maps to itself.
                Column = 3 * (Column - 1) + 1;
             }

            // Each sticker takes two cells in the current row: text in the first, image and result
            // in the next, then the spacer column is skipped.
            for (int i = 0; i < stickers.Count; i++)
            {           
                // Row and Column are 1-based here, hence the -1 on both indexes.
                MigraDocCore.DocumentObjectModel.Paragraph par = table.Rows[Row - 1][Column - 1].AddParagraph(GetStickerText(i));
                par.Format.Borders.DistanceFromLeft = StickerParagraphLeftBorder;
                // Only when the company name is printed, which also makes GetCompanyName add a
                // line to the text, does the paragraph get a negative top distance.
                if (Program.Settings.StickersPrintCompanyName == true)
                    par.Format.Borders.DistanceFromTop = (-5);

                table.Rows[Row-1][Column-1].Shading.Color = Program.Settings.StickersColor;

                Column++;
                
                // The image cell is the one right after the text cell.
                MigraDocCore.DocumentObjectModel.Shapes.Image image = table.Rows[Row - 1][Column - 1].AddImage(ImageSource.FromFile(GetStickerImage(i), 100));
                image.Width = imageWidth;
                image.RelativeVertical = RelativeVertical.Line;

                //Result text
                par = table.Rows[Row - 1][Column - 1].AddParagraph(GetStickerResultText(i));
                par.Format.Alignment = ParagraphAlignment.Center;

                //Kolor na wdruk koñcówek
                table.Rows[Row - 1][Column - 1].Shading.Color = Program.Settings.StickersColor;

                // Skips the spacer column to reach the next sticker's text cell.
                Column += 2;

                // After the fourth sticker, Column goes 10 -> 11 -> 13, the only value that
                // reaches 13, so the loop wraps to column 1 of the next row; 1, 4 and 7 only
                // advance to 4, 7 and 10.
                if (Column % 13 == 0)
                {
                    Column = 1;
                    Row++;
                }
            }            
        }

        private string GetStickerResultText(int i)
        {
            // Result is compared as text with bool.ToString, so only "True" or "False" match
            // exactly; any other value, such as "true", gives UNKNOWN.
            if (stickers[i].Result == true.ToString())
            {
                return Program.Lang.ReadString("Stickers", "ResultOK", "!!!");
            }
            else if (stickers[i].Result == false.ToString())
            {
                return Program.Lang.ReadString("Stickers", "ResultFail", "!!!");
            }
            else
            {
                return "UNKNOWN";
            }
        }

        private string GetStickerImage(int i)
        {
            // Defaults to the UNKNOWN image and swaps in OK or FAIL using the same matching as
            // GetStickerResultText.
            string stickerImagePath = Program.WorkingDirectory + "\\" + @"Data\images\UNKNOWN.png";
            if (stickers[i].Result == true.ToString())
            {
                stickerImagePath = Program.WorkingDirectory + "\\" + @"Data\images\OK.png";
            }
            else if (stickers[i].Result == false.ToString())
            {
                stickerImagePath = Program.WorkingDirectory + "\\" + @"Data\images\FAIL.png";
            }
            return stickerImagePath;
        }

        private string GetCompanyName()
        {
            string companyName = string.Empty;
            // The leading line break makes the company name its own line at the end of the sticker
            // text.
            if (Program.Settings.StickersPrintCompanyName == true) companyName = companyName + "\r\n" + Program.Settings.StickersCompanyName;
            return companyName;

            
        }
        private string GetStickerText(int i)
        {
            // Two empty lines first, then four "label:value" lines; Trim is called on each value,
            // so none may be null here.
            string stickerText = "\r\n" +
                "\r\n" + Program.Lang.ReadString("Stickers", "EvidenceNumber", "!!!") + ":" + stickers[i].EvidenceN.Trim() +
                "\r\n" + Program.Lang.ReadString("Stickers", "SerialNumber", "!!!") + ":" + stickers[i].SN.Trim() +
                "\r\n" + Program.Lang.ReadString("Stickers", "DateOfTesting", "!!!") + ":" + stickers[i].TestDate.Trim() +
                "\r\n" + Program.Lang.ReadString("Stickers", "DateOfNextTesting", "!!!") + ":" + stickers[i].NextTestDate.Trim() +
                GetCompanyName();
            return stickerText;



        }

        //wymiary
        private void SetPageMargins(MigraDocCore.DocumentObjectModel.Section section)
        {
            section.PageSetup.LeftMargin = PageLeftMargin;
            section.PageSetup.BottomMargin = PageBottomMargin;
            section.PageSetup.TopMargin = PageTopMargin;
            section.PageSetup.RightMargin = PageRightMargin;
        }

        private void CreateTable(int rowsCount, MigraDocCore.DocumentObjectModel.Tables.Table table)
        {

            // Twelve columns in all: text, image and spacer widths repeated for four stickers.
            for (int i = 0; i < 4; i++)
            {
                table.AddColumn(ColWidth1);
                table.AddColumn(ColWidth2);
                table.AddColumn(ColWidth3);
            }

            for (int i = 0; i < rowsCount; i++)
            {

                Row rowX = table.AddRow();
                rowX.Height = RowHeight;

            }

        }
#endregion

        #region GUI support
        /// <summary>
        /// Funkcje od interfejsu GUI
        /// </summary>
        public void GeneratePreview()
        {
            // The preview renders the document itself (a DDL copy would lose the images), so later
            // changes to StickersDoc appear only after this runs again.
            documentPreview1.Document = StickersDoc;
        }


        #endregion

        public Sticker CreateSingleSticker(DataRow deviceRow, DeviceInfo device)
        {

            // Dates and result are read as strings from the row, while the numbers come from the
            // device; the slot index is passed as the sticker number.
            return new Sticker(device.NumerEwidencyjny, device.NumerSeryjny, deviceRow.Field<string>("POM_DataPomiaru2"), deviceRow.Field<string>("POM_DataKolejnegoBadania"), deviceRow.Field<string>("POM_TF_TUZWP"), firstStikerN);

        }
        
        private void CreateListOfStickers(DataGridViewSelectedRowCollection dataGridViewSelectedRowCollection, bool NextDateIsInRowCollection)
        {
            List<string> listNAZk_ID = new List<string>();
            // IDs come out in the same order as the selected rows, so index i below refers to the
            // same row in both collections.
            GetSelectedIDList(dataGridViewSelectedRowCollection, out listNAZk_ID);

            for (int i = 0; i < listNAZk_ID.Count; ++i)
            {
                // Grid stickers are all given number 0.
                Sticker sticker = createStickerFromID(listNAZk_ID[i].ToString(), 0);
                if (sticker != null)
                {
                    if (NextDateIsInRowCollection == true)
                    {
                        try
                        {
                            // Takes the next test date from the grid; if reading the NAZ column
                            // throws, for example when the column is missing or its value is null,
                            // the POM column is read instead.
                            sticker.NextTestDate = dataGridViewSelectedRowCollection[i].Cells["NAZ_DataKolejnegoBadania"].Value.ToString();
                        }
                        catch
                        {
                            sticker.NextTestDate = dataGridViewSelectedRowCollection[i].Cells["POM_DataKolejnegoBadania"].Value.ToString();
                        }
                    }
                    this.stickers.Add(sticker);
                }
            }
            
        }

        private void CreateListOfStickers(DataRow deviceRow, DeviceInfo device, bool NextDateIsInRowCollection)
        {
            
            Sticker sticker = CreateSingleSticker(deviceRow, device);
            if (sticker != null)
            {
                this.stickers.Add(sticker);
            }

        }

        private Sticker createStickerFromID(string ID, int Number)
        {



            // Null or empty IDs yield no sticker.
            if (ID != null && ID != "")
            {

                string EvidenceN;
                string SN;
                string testDate;
                string nextTestDate;
                string result;
                Measurements measurements = new Measurements(ID);
                // The last row of the loaded measurements supplies the dates and result; with no
                // rows there is no sticker.
                int lastMeasurementIndex = measurements.Table.Rows.Count - 1;
                if (lastMeasurementIndex < 0)
                {
                    return null;
                }
                EvidenceN = measurements.Device.NumerEwidencyjny;
                SN = measurements.Device.NumerSeryjny;
                testDate = measurements.Table.Rows[lastMeasurementIndex]["POM_DataPomiaru2"].ToString();
                nextTestDate = measurements.Table.Rows[lastMeasurementIndex]["POM_DataKolejnegoBadania"].ToString();
                result = measurements.Table.Rows[lastMeasurementIndex]["POM_TF_TUZWP"].ToString();

                // An empty result, which is also what a database null gives through ToString,
                // yields no sticker.
                if (result != "")
                {
                    return new Sticker( EvidenceN, SN, testDate, nextTestDate, result, Number);                    
                }
                else
                {
                    return null;
                }

            }
            else
            {
                return null;
            }

        }

        private void GetSelectedIDList(DataGridViewSelectedRowCollection dataGridViewSelectedRowCollection, out List<string> listNAZk_ID)
        {
            listNAZk_ID = new List<string>();
            foreach (DataGridViewRow row in dataGridViewSelectedRowCollection)
            {
                // ToString is called on the cell value, so every selected row needs a non-null
                // NAZk_1_ID.
                listNAZk_ID.Add(row.Cells["NAZk_1_ID"].Value.ToString());
            }

        }
        private void prevPageMenu_Click(object sender, EventArgs e)
        {
            // Every paging and zoom handler refreshes the status bar afterwards so it shows the
            // current page and zoom.
            documentPreview1.PrevPage();
            UpdateStatusBar();
        }

        private void nextPageMenu_Click(object sender, EventArgs e)
        {
            documentPreview1.NextPage();
            UpdateStatusBar();
        }



        private void ZoomMenu_Click(object sender, EventArgs e)
        {
            string s = ((ToolStripMenuItem)sender).Text;
            // Drops the trailing percent sign shared by all seven percent items, e.g. "150%" ->
            // "150" -> 150.
            s = s.Substring(0, s.Length - 1);
            documentPreview1.ZoomPercent = Int32.Parse(s);
            UpdateStatusBar();
        }

        private void bestFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentPreview1.Zoom = MigraDoc.Rendering.Forms.Zoom.BestFit;
            UpdateStatusBar();
        }

        private void fullPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentPreview1.Zoom = MigraDoc.Rendering.Forms.Zoom.FullPage;
            UpdateStatusBar();
        }

        private void originalSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentPreview1.Zoom = MigraDoc.Rendering.Forms.Zoom.OriginalSize;
            UpdateStatusBar();
        }


        private void printerSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog())
            {
                // The dialog edits the shared settings object, so choices made here carry over to
                // the next print.
                dialog.PrinterSettings = this.printerSettings;
                dialog.AllowSelection = true;
                dialog.AllowSomePages = true;

                dialog.ShowDialog();
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new System.Windows.Forms.PrintDialog())
            {
                dialog.PrinterSettings = this.printerSettings;
                dialog.AllowSelection = true;
                dialog.AllowSomePages = true;

                // Nothing is printed unless the dialog returns OK and the preview already has a
                // renderer.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DocumentRenderer renderer = documentPreview1.Renderer;

                    if (renderer != null)
                    {
                        int pageCount = renderer.FormattedDocument.PageCount;

                        MigraDocPrintDocument printDoc = new MigraDocPrintDocument();
                        printDoc.PrinterSettings = this.printerSettings;

                        // With Selection chosen, only the page currently shown in the preview is
                        // printed.
                        if (this.printerSettings.PrintRange == PrintRange.Selection)
                        {
                            printDoc.SelectedPage = documentPreview1.Page;
                        }
                        // Reusing the preview's renderer prints the same formatted pages that are
                        // on screen.
                        printDoc.Renderer = renderer;
                        printDoc.Print();

                    }
                }
            }
        }



        private void UpdateStatusBar()
        {
            // The localized pattern receives page ({0}), page count ({1}) and zoom percent ({2}).
            string status = String.Format(Program.Lang.ReadString("Stickers", "StatusBar", "!!!"), documentPreview1.Page, documentPreview1.PageCount, documentPreview1.ZoomPercent);
            this.statusBar.Text = status;
        }

        private void LoadLocalisedStrings()
        {
            // Replaces the designer's placeholder texts; the percent items keep their designer
            // text because ZoomMenu_Click parses it.
            this.PrintMenu.Text = Program.Lang.ReadString("Stickers", "PrintMenuText", "!!!");
            this.ZoomMenu.Text = Program.Lang.ReadString("Stickers", "ZoomMenu", "!!!");
            this.bestFitToolStripMenuItem.Text = Program.Lang.ReadString("Stickers", "bestFitToolStripMenuItem", "!!!");
            this.fullPageToolStripMenuItem.Text = Program.Lang.ReadString("Stickers", "fullPageToolStripMenuItem", "!!!");
            this.originalSizeToolStripMenuItem.Text = Program.Lang.ReadString("Stickers", "originalSizeToolStripMenuItem", "!!!");
            this.Text = Program.Lang.ReadString("Stickers", "frmStickersText", "!!!");
            
        }

        private void frmStickers_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.CtrlIsPressed == true) ZoomReport(e);
        }

        private void ZoomReport(MouseEventArgs e)
        {
            // Wheel delta is divided by 20, so a delta of 120 changes zoom by 6; the step is
            // applied only if the result lies between 11 and 400, otherwise ignored.
            if (documentPreview1.ZoomPercent + e.Delta / 20 > 10 && documentPreview1.ZoomPercent + e.Delta / 20 < 401)
            {
                documentPreview1.ZoomPercent = documentPreview1.ZoomPercent + e.Delta / 20;
                documentPreview1.Refresh();
              }
        }

        private void frmStickers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true)
            {
                // KeyPreview is on for the form, so this runs even when a child control has focus.
                this.CtrlIsPressed = true;
            }
        }

        private void frmStickers_KeyUp(object sender, KeyEventArgs e)
        {
            // Clears the flag once Ctrl is no longer among the held modifiers.
            this.CtrlIsPressed = e.Control;
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form and then disposes it.
                this.Close();
                this.Dispose();
            }
        }
    }

   
  }
