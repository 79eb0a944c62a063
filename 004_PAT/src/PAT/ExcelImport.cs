/*
 * Lets the user map the columns of a spreadsheet's first worksheet onto department and device
 * fields, then imports each data row into the company database. The workbook constructor reads the
 * header row into a list of column names, builds a grid of label and combo-box pairs, one pair per
 * target field, and keeps the sheet in _sheet for the click handler. OnImportButtonClick turns the
 * combo selections into field-to-column dictionaries and adds or edits departments first. It then
 * reloads the department name-to-ID map so that departments created moments earlier have real IDs,
 * and adds or edits devices matched by serial number. The device-ID connection opened at the start
 * of the import is closed on both the success path and the error path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using PAT.Dane;
using ExcelLibrary.SpreadSheet;

namespace PAT
{
    /// <summary>
    /// Form whose combo boxes carry the target field key in Tag, with a "WYD" prefix for department
    /// fields and "NAZ" for device fields; the import handler reads only those prefixes back.
    /// </summary>
    public class ExcelImport : Form
    {
        /// <summary>
        /// Designer container; Dispose releases it when it was created.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Grid of captions and mapping combo boxes, rebuilt by the workbook constructor into four
        /// equal columns: department pairs on the left, device pairs on the right.
        /// </summary>
        private TableLayoutPanel mainLayoutPanel;
        private Button importButtonClick;
        /// <summary>
        /// First worksheet of the workbook passed to the constructor; row 0 holds headers and every
        /// later row is treated as one record.
        /// </summary>
        private Worksheet _sheet;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form must still run on every path to free its window handle.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.importButtonClick = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.AutoSize = true;
            this.mainLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainLayoutPanel.ColumnCount = 1;
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.07808F));
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.92192F));
            this.mainLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.RowCount = 1;
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.mainLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.mainLayoutPanel.TabIndex = 2;
            // 
            // importButtonClick
            // 
            this.importButtonClick.AllowDrop = true;
            this.importButtonClick.Location = new System.Drawing.Point(33, 320);
            this.importButtonClick.Name = "importButtonClick";
            this.importButtonClick.Size = new System.Drawing.Size(177, 48);
            this.importButtonClick.TabIndex = 3;
            this.importButtonClick.Text = "Import";
            this.importButtonClick.UseVisualStyleBackColor = true;
            this.importButtonClick.Click += new System.EventHandler(this.OnImportButtonClick);
            // 
            // ExcelImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(658, 397);
            this.Controls.Add(this.importButtonClick);
            this.Controls.Add(this.mainLayoutPanel);
            this.Name = "ExcelImport";
            this.Text = "ExcelImport";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// Shows only the designer layout; _sheet stays null, so it cannot feed an import.
        /// </summary>
        public ExcelImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the mapping grid from the header row of the workbook's first worksheet.
        /// </summary>
        public ExcelImport(Workbook workbook)
        {
            InitializeComponent();
            Logger.LogInfo("Xls import started: ");
            // The import works on the first worksheet only; any other sheets are ignored.
            _sheet = workbook.Worksheets[0];

            //lodowanie kolumn
            List<string> headers = new List<string>();
            // Entry 0 means "not mapped", which shifts every header one place: combo index n
            // stands for sheet column n-1. The click handler undoes this shift.
            headers.Add("---");
            Row firstRow = _sheet.Cells.GetRow(0);
            // LastColIndex is inclusive, hence the + 1; with headers in columns 0 to 4 this adds
            // five names, giving six entries with the placeholder.
            for (int i = 0; i < firstRow.LastColIndex + 1; i++)
            {
                headers.Add(firstRow.GetCell(i).StringValue);
            }

            // Keys are the field tags later matched in the import handler, and values are the
            // localized captions shown to the user; the insertion order also decides the default
            // column guess for each field.
            Dictionary<string, string> wydzialUIStaticNames = new Dictionary<string, string>();
            Dictionary<string, string> narzedziaUIStaticNames = new Dictionary<string, string>();

            wydzialUIStaticNames.Add("WYD_Nazwa", Program.Lang.ReadString("FrmDeviceInfo", "lWydzial", "Lang_NazwaWydzialu"));
            wydzialUIStaticNames.Add("WYD_Miasto", Program.Lang.ReadString("FrmDodajWydzial", "lMiasto", "Lang_Miasto"));
            wydzialUIStaticNames.Add("WYD_Ulica", Program.Lang.ReadString("FrmDodajWydzial", "lUlica", "Lang_Ulica"));
            wydzialUIStaticNames.Add("WYD_Kod", Program.Lang.ReadString("FrmDodajWydzial", "lKodPocztowy", "Lang_Kod"));
            wydzialUIStaticNames.Add("WYD_Telefon", Program.Lang.ReadString("FrmDodajWydzial", "lTelefon", "Lang_Telefon"));
            wydzialUIStaticNames.Add("WYD_Email", Program.Lang.ReadString("FrmExcelImport", "emailClient", "Lang_Email"));

            // Eighteen device fields are listed here after six department fields, so the default
            // mapping expects sheet columns in that same order.
            narzedziaUIStaticNames.Add("NAZ_Nazwa", Program.Lang.ReadString("FrmMain", "lNazwa", "Lang_NazwaNarzędzia"));
            narzedziaUIStaticNames.Add("NAZ_NumerSeryjny", Program.Lang.ReadString("FrmDeviceInfo", "lNumerSeryjny", "Lang_NumerSeryjny"));
            narzedziaUIStaticNames.Add("NAZ_NumerEwidencyjny", Program.Lang.ReadString("FrmDeviceInfo", "lNumerEwidencyjny", "Lang_NumerEwidencyjny"));
            narzedziaUIStaticNames.Add("NAZ_BarCode", Program.Lang.ReadString("FrmDeviceInfo", "labelBarcode", "Lang_BarCode"));
            narzedziaUIStaticNames.Add("NAZ_Producent", Program.Lang.ReadString("FrmDeviceInfo", "lProducent", "Lang_Producent"));
            narzedziaUIStaticNames.Add("NAZ_Typ", Program.Lang.ReadString("FrmDeviceInfo", "lTyp", "Lang_Typ"));
            narzedziaUIStaticNames.Add("NAZ_Rodzaj", Program.Lang.ReadString("FrmDeviceInfo", "lRodzaj", "Lang_Rodzaj"));
            narzedziaUIStaticNames.Add("NAZ_RokProdukcji", Program.Lang.ReadString("FrmDeviceInfo", "lRokProdukcji", "Lang_RokProdukcji"));
            narzedziaUIStaticNames.Add("NAZ_DataKolejnegoBadania", Program.Lang.ReadString("FrmDeviceInfo", "lDataKolejnego", "Lang_DataKolejnegoBadania"));
            narzedziaUIStaticNames.Add("NAZ_KtoraNorma", Program.Lang.ReadString("FrmDeviceInfo", "lNorma", "Lang_KtoraNorma"));
            narzedziaUIStaticNames.Add("NAZ_Nadzorujacy", Program.Lang.ReadString("FrmDeviceInfo", "lNadzorujacy", "Lang_Nadzorujacy"));
            narzedziaUIStaticNames.Add("NAZ_NadzorujacyEmail", Program.Lang.ReadString("FrmExcelImport", "emailSupervisor", "Lang_Nadzorujacy"));
            narzedziaUIStaticNames.Add("NAZ_KlasaBezpieczenstwa", Program.Lang.ReadString("FrmDeviceInfo", "lKlasaBezpieczenstwa", "Lang_KlasaBezpieczenstwa"));
            narzedziaUIStaticNames.Add("NAZ_Cykl", Program.Lang.ReadString("FrmDeviceInfo", "lCykl", "Lang_Cykl"));
            narzedziaUIStaticNames.Add("NAZ_PradZnam", Program.Lang.ReadString("FrmDeviceInfo", "lPradZnamionowy", "Lang_PradZnam"));
            narzedziaUIStaticNames.Add("NAZ_NapZnam", Program.Lang.ReadString("FrmDeviceInfo", "lNapiecieZnamionowe", "Lang_NapZnam"));
            narzedziaUIStaticNames.Add("NAZ_MocZnam", Program.Lang.ReadString("FrmDeviceInfo", "lMocZnamionowa", "Lang_MocZnam"));
            narzedziaUIStaticNames.Add("NAZ_DeviceIsHidden", Program.Lang.ReadString("FrmExcelImport", "hiddenField", "Lang_Hidden"));

            // The designer layout is replaced: four 25% columns, starting with just the header
            // row, and more rows are added as field pairs are placed.
            mainLayoutPanel.ColumnCount = 4;
            mainLayoutPanel.RowCount = 1;
            mainLayoutPanel.AutoSize = true;
            mainLayoutPanel.ColumnStyles.Clear();
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            mainLayoutPanel.RowStyles.Clear();
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            Label lbl = new Label();
            lbl.Text = Program.Lang.ReadString("FrmExcelImport", "databaseField", "Lang_HeaderFields");
            // Header row: the captions repeat for the department pair in columns 0 and 1 and the
            // device pair in columns 2 and 3.
            mainLayoutPanel.Controls.Add(lbl, 0, 0);
            lbl = new Label();
            lbl.Text = Program.Lang.ReadString("FrmExcelImport", "excelColumn", "Lang_HeaderValues");
            mainLayoutPanel.Controls.Add(lbl, 1, 0);
            lbl = new Label();
            lbl.Text = Program.Lang.ReadString("FrmExcelImport", "databaseField", "Lang_HeaderFields");
            mainLayoutPanel.Controls.Add(lbl, 2, 0);
            lbl = new Label();
            lbl.Text = Program.Lang.ReadString("FrmExcelImport", "excelColumn", "Lang_HeaderValues");
            mainLayoutPanel.Controls.Add(lbl, 3, 0);

            foreach (var item in wydzialUIStaticNames)
            {
                // Each department field gets a new row, so after the loop RowCount is 7: the
                // header row plus six fields.
                mainLayoutPanel.RowCount++;
                mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                lbl = new Label();
                lbl.Text = item.Value;
                ComboBox box = new ComboBox();
                box.Items.AddRange(headers.ToArray());
                box.Tag = item.Key;
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                // The default selection equals the row number, so row 1 picks header entry 1,
                // which is sheet column 0. A row whose number has no matching header falls back to
                // 0, the placeholder.
                box.SelectedIndex = mainLayoutPanel.RowCount - 1 >= headers.Count ? 0 : mainLayoutPanel.RowCount - 1;

                mainLayoutPanel.Controls.Add(lbl, 0, mainLayoutPanel.RowCount - 1);
                lbl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
                mainLayoutPanel.Controls.Add(box, 1, mainLayoutPanel.RowCount - 1);
                box.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            }

            // Device defaults continue after the department columns: with startingRowCount 7, the
            // k-th device field defaults to entry 6 + k, so the first one points at sheet column
            // 6.
            int startingRowCount = mainLayoutPanel.RowCount;
            // Counter for the device fields and also their row number in the right-hand column
            // pair.
            int nadwyzka = 0;
            foreach (var item in narzedziaUIStaticNames)
            {
                nadwyzka++;
                // A row is added once the counter passes the current row count, letting the
                // right-hand list run longer than the left-hand one: rows 1 to 6 are shared and
                // later device fields get their own rows.
                if (mainLayoutPanel.RowCount < nadwyzka)
                {
                    mainLayoutPanel.RowCount++;
                    mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }

                lbl = new Label();
                lbl.Text = item.Value;
                ComboBox box = new ComboBox();
                box.Items.AddRange(headers.ToArray());
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.Tag = item.Key;
                // Same fallback as for departments: when the sheet has fewer columns than the
                // guessed position, the combo starts on the placeholder.
                box.SelectedIndex = startingRowCount + nadwyzka - 1 >= headers.Count ? 0 : startingRowCount + nadwyzka - 1;

                mainLayoutPanel.Controls.Add(lbl, 2, nadwyzka);
                lbl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
                mainLayoutPanel.Controls.Add(box, 3, nadwyzka);
                box.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            }
        }


        /// <summary>
        /// Runs the whole import synchronously on the UI thread; the wait cursor and suspended
        /// layout cover the time it takes.
        /// </summary>
        private void OnImportButtonClick(object sender, EventArgs e)
        {
            try
            {
                SuspendLayout();
                Cursor = Cursors.WaitCursor;
                //pobranie danych z mainLayoutPanel
                Dictionary<string, int> wydzialDict = new Dictionary<string, int>();
                Dictionary<string, int> narzedziaDict = new Dictionary<string, int>();
                // Labels are skipped; only combo boxes carry a field tag and a chosen column.
                foreach (Control control in mainLayoutPanel.Controls)
                {
                    if (control is ComboBox)
                    {
                        string tag = (string)control.Tag;
                        int index = ((ComboBox)control).SelectedIndex;
                        // Placeholder selections are left out, so a missing key later means "leave
                        // this field at its default".
                        if (index != 0)
                        {
                            // Undoes the placeholder shift: combo index 3 becomes sheet column 2.
                            index--;
                            if (tag.StartsWith("WYD"))
                            {
                                wydzialDict.Add(tag, index);
                            }
                            else if (tag.StartsWith("NAZ"))
                            {
                                narzedziaDict.Add(tag, index);
                            }
                        }
                    }
                }

                // Opened before any lookup by serial number and closed again in both the success
                // and the catch path.
                Program.CompanyDatabase.InitDeviceIDConnection();

                //lodowanie tablicy z wydziałami 
                DataTable wydzialeTable = Program.CompanyDatabase.GetDepartmentsTable("*", false);
                //slownik NAZWA - ID
                Dictionary<string, int> nazwy = new Dictionary<string, int>();
                // Name-to-ID map of existing departments; for a repeated name only the first row's
                // ID is kept, and empty names are ignored.
                foreach (DataRow wydzialRow in wydzialeTable.Rows)
                {
                    string nazwa = wydzialRow["WYD_Nazwa"].ToString();
                    int ID = int.Parse(wydzialRow["WYDk_1_ID"].ToString());

                    if (!string.IsNullOrEmpty(nazwa) && !nazwy.ContainsKey(nazwa))
                    {
                        nazwy.Add(nazwa, ID);
                    }
                }

                //dodawanie wydzialów z importu Xls (pomijamy te które już istnieją)
                for (int i = _sheet.Cells.FirstRowIndex + 1; i <= _sheet.Cells.LastRowIndex; i++)
                {
                    Row currentRow = _sheet.Cells.GetRow(i);
                    // When the name column is not mapped, the name stays a single space rather
                    // than empty, so the row is not skipped and is looked up under that name.
                    string wyd_nazwa = " ", wyd_miasto = string.Empty, wyd_ulica = string.Empty, wyd_kod = string.Empty, wyd_telefon = string.Empty;
                    string wyd_email = string.Empty;
                    int index = -1;

                    if (wydzialDict.TryGetValue("WYD_Nazwa", out index))
                    {
                        wyd_nazwa = currentRow.GetCell(index).StringValue;
                    }

                    // Rows with a blank department name create or edit no department.
                    if (string.IsNullOrEmpty(wyd_nazwa))
                    {
                        continue;    //ignore empty  
                    }

                    if (wydzialDict.TryGetValue("WYD_Miasto", out index))
                    {
                        wyd_miasto = currentRow.GetCell(index).StringValue;
                    }
                    if (wydzialDict.TryGetValue("WYD_Ulica", out index))
                    {
                        wyd_ulica = currentRow.GetCell(index).StringValue;
                    }
                    if (wydzialDict.TryGetValue("WYD_Kod", out index))
                    {
                        wyd_kod = currentRow.GetCell(index).StringValue;
                    }
                    if (wydzialDict.TryGetValue("WYD_Telefon", out index))
                    {
                        wyd_telefon = currentRow.GetCell(index).StringValue;
                    }
                    if (wydzialDict.TryGetValue("WYD_Email", out index))
                    {
                        wyd_email = currentRow.GetCell(index).StringValue;
                    }

                    // A known name edits the existing department with the row's values; this also
                    // handles a name repeated within the sheet.
                    if (nazwy.ContainsKey(wyd_nazwa))
                    {
                        int ID = nazwy[wyd_nazwa];

                        // A value of -1 marks a department created earlier in this same import.
                        // Later rows with that name neither edit it nor add it a second time, so
                        // the first such row wins.
                        if (ID != -1) //skip departments added during this import
                        {
                            Program.CompanyDatabase.EditDepartment(ID.ToString(), wyd_nazwa, string.Empty, wyd_miasto,
                                    wyd_ulica, wyd_kod, wyd_telefon, wyd_email);
                        }
                    }
                    else
                    {
                        Program.CompanyDatabase.AddDepartment(wyd_nazwa, string.Empty, wyd_miasto, wyd_kod, wyd_ulica, wyd_telefon, wyd_email, true);
                        // The -1 marker stands until the map is rebuilt below, which supplies the
                        // real database ID.
                        nazwy.Add(wyd_nazwa, -1);
                    }
                }

                //aktualizacja slownika wydziałów

                //lodowanie tablicy z wydziałami 
                wydzialeTable = Program.CompanyDatabase.GetDepartmentsTable("*", false);
                nazwy.Clear();
                foreach (DataRow wydzialRow in wydzialeTable.Rows)
                {
                    string nazwa = wydzialRow["WYD_Nazwa"].ToString();
                    int ID = int.Parse(wydzialRow["WYDk_1_ID"].ToString());

                    if (!string.IsNullOrEmpty(nazwa) && !nazwy.ContainsKey(nazwa))
                    {
                        nazwy.Add(nazwa, ID);
                    }
                }

                //create norm dict
                Dictionary<string, string> norms = new Dictionary<string, string>();
                // Maps column 2 of the norms table to column 1; Add throws on a repeated column-2
                // value, which sends the whole import to the catch block.
                DataTable norm = Program.BazaDane.TableNorms();
                foreach (DataRow row in norm.Rows)
                {
                    norms.Add(row[2].ToString(), row[1].ToString());
                }

                //dodawanie narzędzi z importu Xls (znajdujemy po nr fabrycznym)
                string nr_seryjny = string.Empty;
                // Second pass over the same rows, this time for devices; department rows were
                // already handled, so every department named here should now be in nazwy.
                for (int i = _sheet.Cells.FirstRowIndex + 1; i <= _sheet.Cells.LastRowIndex; i++)
                {
                    Row currentRow = _sheet.Cells.GetRow(i);
                    nr_seryjny = string.Empty;
                    int index = -1;

                    // The serial number is the match key; when its column is not mapped it stays
                    // empty and is looked up that way.
                    if (narzedziaDict.TryGetValue("NAZ_NumerSeryjny", out index))
                    {
                        nr_seryjny = currentRow.GetCell(index).StringValue;
                    }

                    DeviceInfo deviceInfo = new DeviceInfo();
                    int deviceID = Program.CompanyDatabase.GetDeviceID(nr_seryjny);

                    // A result other than -1 means a device with this serial number exists and its
                    // record is loaded for updating.
                    if (deviceID != -1) //edytujemy urządzenie
                    {
                        if (Program.CompanyDatabase.GetDeviceInfo(deviceID.ToString(), out deviceInfo))
                        {
                            Program.CompanyDatabase.EditDevice(deviceInfo);
                        }
                    }
                    else
                    {
                        // Only new devices take the sheet's serial number; existing ones keep the
                        // value already loaded.
                        deviceInfo.NumerSeryjny = nr_seryjny; //ustawiamy nr fabryczny tylko dla nowych urzadzen
                    }

                    //departament
                    string wyd_nazwa = " ";
                    if (wydzialDict.TryGetValue("WYD_Nazwa", out index))
                    {
                        wyd_nazwa = currentRow.GetCell(index).StringValue;
                    }
                    // A device is imported only when its department name is in the reloaded map;
                    // otherwise the row is logged and skipped.
                    if (!nazwy.ContainsKey(wyd_nazwa))
                    {
                        Logger.LogInfo("Excel Import: - device skipped, department name: " + wyd_nazwa + " not found.");
                        continue;
                    }
                    else
                    {
                        // Converted to text because DeviceInfo stores the department ID as a
                        // string.
                        deviceInfo.ID_Wydzialu = nazwy[wyd_nazwa].ToString();
                    }

                    //lodowanie danych przedmiotu
                    if (narzedziaDict.TryGetValue("NAZ_Nazwa", out index))
                    {
                        deviceInfo.nazwa = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_NumerEwidencyjny", out index))
                    {
                        deviceInfo.NumerEwidencyjny = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_BarCode", out index))
                    {
                        deviceInfo.BarCode = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_Producent", out index))
                    {
                        deviceInfo.Producent = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_Typ", out index))
                    {
                        deviceInfo.Typ = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_Rodzaj", out index))
                    {
                        deviceInfo.Rodzaj = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_RokProdukcji", out index))
                    {
                        deviceInfo.RokProdukcji = currentRow.GetCell(index).StringValue;
                    }
                    // The next test date is written only for new devices, so re-importing an
                    // existing device leaves its schedule unchanged.
                    if (narzedziaDict.TryGetValue("NAZ_DataKolejnegoBadania", out index) && deviceID == -1)
                    {
                        try
                        {
                            // A blank cell gives today's date; a cell that cannot be read as a
                            // date throws, and the catch also gives today's date.
                            if (!string.IsNullOrEmpty(currentRow.GetCell(index).StringValue))
                            {
                                deviceInfo.DataKolejnegoBadania = currentRow.GetCell(index).DateTimeValue.ToShortDateString();
                            }
                            else
                            {
                                deviceInfo.DataKolejnegoBadania = DateTime.Now.ToShortDateString();
                            }
                        }
                        catch (Exception)
                        {
                            deviceInfo.DataKolejnegoBadania = DateTime.Now.ToShortDateString();
                        }
                    }

                    if (narzedziaDict.TryGetValue("NAZ_KtoraNorma", out index))
                    {
                        string norma = currentRow.GetCell(index).StringValue;
                       
                        // "N13" is kept when no key in the norms table matches the cell.
                        deviceInfo.Norma = "N13";
                        
                        // The first key, in dictionary order, that contains the cell text wins.
                        // Example: the cell "60335 1" is not inside "PN-EN 60335-1", but with
                        // hyphens turned into spaces "PN EN 60335 1" does contain it, so that
                        // key's value is used.
                        foreach (string item in norms.Keys)
                        {
                            if (item.Contains(norma))
                            {
                                deviceInfo.Norma = norms[item];
                                break;
                            }
                            else
                            {
                                if (item.Replace('-',' ').Contains(norma.Replace('-', ' ')))
                                {
                                    deviceInfo.Norma = norms[item];
                                    break;
                                }
                            }
                        }
                    }

                    if (narzedziaDict.TryGetValue("NAZ_Nadzorujacy", out index))
                    {
                        deviceInfo.Nadzorujacy = currentRow.GetCell(index).StringValue;
                    }
                    // When a name is already present, the email is appended after a space, so both
                    // end up in the single Nadzorujacy field.
                    if (narzedziaDict.TryGetValue("NAZ_NadzorujacyEmail", out index))
                    {
                        if (string.IsNullOrEmpty(deviceInfo.Nadzorujacy))
                        {
                            deviceInfo.Nadzorujacy = currentRow.GetCell(index).StringValue;
                        }
                        else
                        {
                            deviceInfo.Nadzorujacy += " " + currentRow.GetCell(index).StringValue;
                        }  
                    }
                    if (narzedziaDict.TryGetValue("NAZ_KlasaBezpieczenstwa", out index))
                    {
                        deviceInfo.ProtectionClass = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_Cykl", out index))
                    {
                        deviceInfo.Cycle = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_PradZnam", out index))
                    {
                        deviceInfo.PradZnamionowy = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_NapZnam", out index))
                    {
                        deviceInfo.NapiecieZnamionowe = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_MocZnam", out index))
                    {
                        deviceInfo.MocZnamionowa = currentRow.GetCell(index).StringValue;
                    }
                    if (narzedziaDict.TryGetValue("NAZ_DeviceIsHidden", out index))
                    {
                        // Any non-blank cell marks the device hidden; only an empty cell gives
                        // "False". When the column is not mapped, the field keeps its loaded or
                        // default value.
                        if (!string.IsNullOrEmpty(currentRow.GetCell(index).StringValue))
                        {
                            deviceInfo.DeviceIsHidden = "True";
                        }
                        else
                        {
                            deviceInfo.DeviceIsHidden = "False";
                        }
                    }

                    // Existing devices are updated in place and new ones are inserted, using the
                    // same DeviceInfo filled above.
                    if (deviceID != -1)
                    {
                        Program.CompanyDatabase.EditDevice(deviceInfo);
                    }
                    else
                    {
                        Program.CompanyDatabase.AddDevice(deviceInfo);
                    }
                }
                // Reached only after every row has been processed; the form closes before the
                // connection is released.
                Cursor = Cursors.Default;
                ResumeLayout();
                Close();
                Program.CompanyDatabase.CloseDeviceIdConnection();
            }
            catch (Exception ex)
            {
                // Any failure, from a bad cell to a database error, ends the import at that row.
                // Rows already written stay written; the error is logged and a localized
                // invalid-file message is shown.
                Program.CompanyDatabase.CloseDeviceIdConnection();
                Cursor = Cursors.Default;
                Logger.LogError(ex);
                string komunikat = Program.Lang.ReadString("FrmSetup", "XlsFileIsInvalid", "XlsFileIsInvalid");
                KryptonMessageBox.Show(komunikat);
            }
        }
    }
}
