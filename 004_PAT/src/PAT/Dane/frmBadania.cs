/*
 * Shows and manages the measurements of one device: a read-only grid bound to a Measurements
 * table, a ribbon to add, view, delete and print them, a gallery of norm toggle buttons that
 * filter the rows, and a list of device details. The constructor builds the Measurements object
 * for the device ID, repairs its numbering if needed, builds the norm buttons, binds the grid and
 * creates its columns from the column setup. An import or manual entry passes through a protocol
 * form chosen by norm and is then stored through Measurements, after which the grid is rebound to
 * a fresh Measurements instance. Rows whose NAZ_ID is -1 to -4 are marker rows: they are painted
 * as full-width messages and disable the per-measurement buttons.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using mRibbon;

namespace PAT.Dane
{
    public partial class frmBadania : Form
    {
        /// <summary>
        /// Kept so the measurement set can be rebuilt from deviceInfo.ID after a new measurement is
        /// stored.
        /// </summary>
        private DeviceInfo deviceInfo;
        /// <summary>
        /// Replaced by a new instance after each import or manual add, so the Measurements property
        /// always returns the current instance.
        /// </summary>
        private Measurements measurements;
        
        /// <summary>
        /// Set to true after a measurement is added or deleted, and never reset within this class.
        /// </summary>
        public bool MeasurementsChanged;
        /// <summary>
        /// Holds the value from the write-only AddOnly property. This class only writes it.
        /// </summary>
        private bool _addOnly;

        
        public Measurements Measurements { get { return measurements; } }
        

        /// <summary>
        /// Asks the current measurement set whether the device already has a measurement with
        /// exactly these date and time strings.
        /// </summary>
        public bool MeasurementExists(string data, string czas)
        {
            return measurements.MeasurementExists(measurements.Device.ID, data, czas);
        }

        /// <summary>
        /// Write-only. Setting it to true disables the button that imports a measurement from the
        /// data preview.
        /// </summary>
        public bool AddOnly
        {
            set
            {
                _addOnly = value;
                ButtonAddPomiar.Enabled = !_addOnly;
            }
        }


        /// <summary>
        /// Each step here needs the one before it. Measurements must exist before the counter
        /// check, the norm buttons and the grid binding. AutoGenerateColumns is turned off before
        /// binding so that only the columns ConfigureColumns builds appear. Any exception is
        /// logged, and the form is then left in whatever state it had reached.
        /// </summary>
        public frmBadania(DeviceInfo DeviceInfo)
        {
            try
            {
                InitializeComponent();
                this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

                ProgramVisualStyle.SetStyleWindows(this);
                contextMenuPrintStrip.Renderer = new RibbonRenderer();

                // The language texts are applied to the context menu and to all child controls
                // before the data-driven parts are built.
                Program.Lang.WczytajAutoDlaMenuPodrecznego(contextMenuPrintStrip, this.Name);
                Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, this.Name, toolTip1);
                
                this.deviceInfo = DeviceInfo;
                measurements = new Measurements(deviceInfo.ID);
                
                CheckMeasurementsCounter();
                CreateNormButtons();

                // Turning off AutoGenerateColumns before setting DataSource stops the grid from
                // creating a column for every table column. ConfigureColumns then adds only the
                // configured ones.
                dgv.AutoGenerateColumns = false;
                dgv.DataSource = measurements.Table;
                ConfigureColumns(measurements.ColumnList);

                RefreshInfo();

                this.listBox1.BackColor = ProgramVisualStyle.KolorTlo1;
                VisualConfigurator.SetDefaultDataGridViewColors(dgv);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }//frmBadania

        /// <summary>
        /// Hides the ID column when it is the first grid column. CellPainting and SelectionChanged
        /// still read it by name.
        /// </summary>
        private void frmBadania_Load(object sender, EventArgs e)
        {
            if ((dgv != null) && (dgv.Columns.Count > 0) && (dgv.Columns[0].Name != null) && dgv.Columns[0].Name == "NAZ_ID")
            {
                dgv.Columns[0].Visible = false;
            }
        }


        /// <summary>
        /// Runs the numbering check with ShowHistory set to true, so it sees the historical rows as
        /// well. The data is loaded again afterwards, so any renumbering done by the repair is
        /// shown. The repair result is not checked, and the second refresh runs either way.
        /// </summary>
        private void CheckMeasurementsCounter()
        {
            measurements.ShowHistory = true;
            measurements.RefreshData();

            if (!CounterIsOK(measurements.Table))
            {
                FixMeasurementsCount(measurements.Table);
            }

            measurements.RefreshData();
        }//CheckMeasurementsCounter


        /// <summary>
        /// Rebuilds the norm gallery from scratch, with one button per norm present in the
        /// measurements. Each button is named by its norm key so that filteredNorms can find it
        /// with ContainsKey. All buttons start pressed, which selects every norm. The button for
        /// the device's own norm is drawn in bold.
        /// </summary>
        private void CreateNormButtons()
        {

            ribbonGalleryNorm.Controls.Clear();

            RibbonButton button;
            foreach (string s in measurements.MeasurementNorms)
            {
                button = new RibbonButton();
                button.Name = s;
                button.Click += new EventHandler(onNormButton_Click);
                button.Text = Program.Lang.ReadString("N00", s, "!!!");

                if (s == measurements.Device.Norma)//Wyroznienie normy narzedzia
                {
                    button.Font = new Font(button.Font.Name, button.Font.Size, FontStyle.Bold);
                }

                // The height is 4 pixels less than the gallery's client area. For example, with a
                // client height of 86 each button gets a height of 82.
                button.Height = ribbonGalleryNorm.ClientSize.Height - 4;
                button.IsPressed = true;
                ribbonGalleryNorm.Controls.Add(button);
            }//foreach
        }//CreateNormButtons


        /// <summary>
        /// Toggles the clicked norm, then refreshes the measurements with the norms that are still
        /// pressed. When none are pressed, the value passed is null.
        /// </summary>
        private void onNormButton_Click(object sender, EventArgs e)
        {
            ((RibbonButton)sender).IsPressed = !((RibbonButton)sender).IsPressed;
            measurements.Refresh(filteredNorms());
        }//onNormButton_Click


        /// <summary>
        /// Pobiera liste norm do pokazania. Jezeli zadna z norm nie zostaly wybrana zwraca null po to aby nie pobierac 
        /// </summary>
        private List<string> filteredNorms()
        {
            // Walks the norm list in the order given by Measurements, not in gallery order. A norm
            // with no matching button is skipped.
            List<string> filteredNorms = new List<string>();
            foreach (string s in measurements.MeasurementNorms)
            {
                if ((ribbonGalleryNorm.Controls.ContainsKey(s))&& ((RibbonButton)ribbonGalleryNorm.Controls[s]).IsPressed)
                {
                    filteredNorms.Add(s);
                }
            }
            if (filteredNorms.Count > 0)
            {
                return filteredNorms;
            }
            else
            {
                return null;
            }
        }//filteredNorms


        /// <summary>
        /// Appends six "label: value" lines about the device and never clears the list. A caller
        /// that refreshes must clear listBox1 first, as AddMeasurement does.
        /// </summary>
        private void RefreshInfo()
        {
            listBox1.Items.Add(
                Program.Lang.ReadString("NarzedziaFrmMain", "NAZ_Nazwa", "!!!") + ": " + measurements.Device.nazwa);
            listBox1.Items.Add(
                Program.Lang.ReadString("NarzedziaFrmMain", "NAZ_Rodzaj", "!!!") + ": " + measurements.Device.Rodzaj);
            listBox1.Items.Add(
                Program.Lang.ReadString("NarzedziaFrmMain", "NAZ_NumerEwidencyjny", "!!!") + ": " + measurements.Device.NumerEwidencyjny);
            listBox1.Items.Add(
                Program.Lang.ReadString("NarzedziaFrmMain", "NAZ_NumerSeryjny", "!!!") + ": " + measurements.Device.NumerSeryjny);
            listBox1.Items.Add(
                Program.Lang.ReadString("NarzedziaFrmMain", "NAZ_Typ", "!!!") + ": " + measurements.Device.Typ);
            listBox1.Items.Add(
                Program.Lang.ReadString("NarzedziaFrmMain", "WYD_Nazwa", "!!!") + ": " + Program.CompanyDatabase.GetDepartmentName(measurements.Device.ID_Wydzialu));
        }//RefreshInfo


        /// <summary>
        /// Builds one grid column per field, based on the field's "link" entry in the column setup.
        /// An empty entry gives a text column. "normy" gives a combo column that shows NOR_Nazwa
        /// from the main form's norm table and stores NOR_ShortName. "truefalse" gives a combo
        /// column over the true/false table. Any other value gives no column, and the field is
        /// skipped. The method only appends columns, so a rebuild needs dgv.Columns.Clear() first.
        /// </summary>
        private void ConfigureColumns(DataStorage dane)
        {
            int number;
            string tempString,pole;
            DataGridViewColumn dgvColumn;
            bool visible;

            DataGridViewTextBoxColumn txtColumn;
            DataGridViewComboBoxColumn comboColumnNormy;
            DataGridViewComboBoxColumn comboColumnTrueFalse;

            foreach (DataStorage.Field field in dane.GetFields)
            {
                dgvColumn = null;
                
                tempString = Program.ColumnsSetup.ReadStringExactValue(field.Value, field.Name, "link", "");
                
                //brak odnosnika
                if (tempString == "")
                {
                    txtColumn = new DataGridViewTextBoxColumn();
                    txtColumn.Name = field.Name;
                    txtColumn.DataPropertyName = field.Name;
                    txtColumn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    dgv.Columns.Add(txtColumn);
                    dgvColumn = txtColumn; 
                }
                //odnosnik do normy
                else if (tempString == "normy")
                {
                    comboColumnNormy = new DataGridViewComboBoxColumn();
                    comboColumnNormy.Name = field.Name;
                    comboColumnNormy.DataPropertyName = field.Name;
                    comboColumnNormy.DataSource = Program.MainForm.TableNorm;
                    comboColumnNormy.DisplayMember = "NOR_Nazwa";
                    comboColumnNormy.ValueMember = "NOR_ShortName";
                    // DisplayStyle Nothing draws the combo cell without a drop-down button, so in
                    // this read-only grid it looks like plain text. The text is the looked-up
                    // display value, not the stored key.
                    comboColumnNormy.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    comboColumnNormy.FlatStyle = FlatStyle.Flat;
                    comboColumnNormy.DataPropertyName = field.Name;
                    comboColumnNormy.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgv.Columns.Add(comboColumnNormy);
                    dgvColumn = comboColumnNormy;
                }
                //odnosnik do trueFalse
                else if (tempString == "truefalse")
                {
                    comboColumnTrueFalse = new DataGridViewComboBoxColumn();
                    comboColumnTrueFalse.Name = field.Name;
                    comboColumnTrueFalse.DataPropertyName = field.Name;
                    comboColumnTrueFalse.DataSource = FrmMain.TrueFalseTable;
                    comboColumnTrueFalse.DisplayMember = "OkNOk";
                    comboColumnTrueFalse.ValueMember = "TrueFalse";
                    comboColumnTrueFalse.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    comboColumnTrueFalse.FlatStyle = FlatStyle.Flat;
                    comboColumnTrueFalse.DefaultCellStyle.Font = new Font("Courier New", 12);
                    comboColumnTrueFalse.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv.Columns.Add(comboColumnTrueFalse);
                    dgvColumn = comboColumnTrueFalse;
                }
                
                //
                // Konfiguracja właściwości kolumny 
                //__________________________________________________________________________    

                if (dgvColumn != null)
                {
                    // Visibility defaults to "False". An unparsable value also leaves visible
                    // false, so a field is shown only when the setup says "true" in some casing
                    // that bool.TryParse accepts.
                    tempString = Program.ColumnsSetup.ReadStringExactValue(field.Value, field.Name, "visible", "False");
                    bool.TryParse(tempString, out visible);
                    dgvColumn.Visible = visible;

                    // Hidden columns keep their default header, tooltip and width. Only visible
                    // ones are looked up in the language and setup files.
                    if (visible)
                    {//Tylko kolumny widoczne
                        tempString = Program.Lang.ReadStringFromValue("N00", field.Name, "symbol", "");
                        dgvColumn.HeaderText = tempString;

                        //Dostosowanie nagłowka normy
                        if (field.Value == "N15")
                        {
                            //@$#dostosowany naglowek
                            tempString = Program.Lang.ReadStringFromValue("N00", field.Name + "N15", "symbol", "");
                            if (!String.IsNullOrEmpty(tempString))
                            {//jezeli jest skrocony naglowek
                                dgvColumn.HeaderText = tempString;
                            }
                        }
                        else if (field.Value == "N14")
                        {
                            //@$#dostosowany naglowek
                            tempString = Program.Lang.ReadStringFromValue("N00", field.Name + "N14", "symbol", "");
                            if (!String.IsNullOrEmpty(tempString))
                            {//Jezeli w pliku kofiguracyjnym jest dlugi opis to podmien naglowek krotki na dlugi
                                dgvColumn.HeaderText = tempString;
                            }
                        }
                        

                        //ToolTip
                        tempString = Program.Lang.ReadStringFromValue("N00", field.Name, "value", "");
                        dgvColumn.ToolTipText = tempString;
                        
                        //Preferowana szerokość
                        tempString = Program.ColumnsSetup.ReadStringExactValue(field.Value, field.Name, "width", "100");
                        Int32.TryParse(tempString, out number);
                        dgvColumn.Width = number;
                    }
                }
            }//foreach
        }//ConfigureColumns


        /// <summary>
        /// Header cells get the ribbon style. In a data row whose NAZ_ID is -1, -2, -3 or -4, every
        /// cell fills the whole row width and draws the same centered message in place of its own
        /// content. Because each cell paints the full band, the row reads as one message line.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void onDgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0) { ProgramVisualStyle.CellPaintingRibbon(sender, e); return; }


            if (dgv.Rows[e.RowIndex].Cells["NAZ_ID"].Value.ToString() == "-1" ||
                dgv.Rows[e.RowIndex].Cells["NAZ_ID"].Value.ToString() == "-2" ||
                dgv.Rows[e.RowIndex].Cells["NAZ_ID"].Value.ToString() == "-3" ||
                dgv.Rows[e.RowIndex].Cells["NAZ_ID"].Value.ToString() == "-4" 
                )
            {
                Rectangle r = e.CellBounds;
                r.Height -= 1;

                Brush sb;
                Brush fb;
                // The fill rectangle is widened to the grid's full client width instead of the
                // cell's own bounds. The height is reduced by 1 so the bottom border line stays
                // visible.
                r.X = dgv.ClientRectangle.X;
                r.Width = dgv.ClientRectangle.Width;
                
                string message = "";
                switch (dgv.Rows[e.RowIndex].Cells["NAZ_ID"].Value.ToString())
                {
                    case "-1": { message = Program.Lang.ReadString(this.Name, "BrakBadan", "!!!"); break; }
                    case "-2": { message = Program.Lang.ReadString(this.Name, "SzukajWHistori", "!!!"); break; }
                    case "-3": { message = Program.Lang.ReadString(this.Name, "AktualneBadania", "!!!"); break; }
                    case "-4": { message = Program.Lang.ReadString(this.Name, "HistoryczneBadania", "!!!"); break; }
                    default:
                        break;
                }
                // x is (client width - text width) / 2. For example, a 1000-pixel-wide grid and a
                // 200-pixel-wide message give x = 400. Every cell computes the same position, so
                // the text lines up across cells.
                PointF wsp = new PointF((dgv.ClientRectangle.Width - e.Graphics.MeasureString(message, dgv.DefaultCellStyle.Font).Width) / 2, e.CellBounds.Top);//dla wycentrowania

                // The border is painted before the fill. The fill uses the selection colors when
                // the row is selected, so a selected marker row still looks highlighted.
                e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
                if ((e.State & DataGridViewElementStates.Selected) > 0)
                {
                    sb = new SolidBrush(e.CellStyle.SelectionBackColor);
                    fb = new SolidBrush(e.CellStyle.SelectionForeColor);
                }
                else
                {
                    sb = new SolidBrush(e.CellStyle.BackColor);
                    fb = new SolidBrush(e.CellStyle.ForeColor);
                }

                e.Graphics.FillRectangle(sb, r);
                e.Graphics.DrawString(message,
                dgv.DefaultCellStyle.Font, fb,
                wsp);

                // Marking the event handled stops the grid from drawing the cell's own value over
                // the message.
                e.Handled = true;
            }
        }


        /// <summary>
        /// The marker row bands are laid out from the grid's client rectangle, so a size change
        /// repaints everything to recenter them.
        /// </summary>
        private void onDgv_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }

        
        private void onButtonAddMeasurement_Click(object sender, EventArgs e)
        {
            AddMeasurement();
        }//onButtonAddMeasurement_Click


        /// <summary>
        /// Lets the user pick one result row from the data preview form, creating that form on
        /// first use. Single selection is forced during the pick and multi-selection is restored
        /// afterwards. A null result means the user cancelled, and nothing changes. The row is then
        /// checked for the unknown norm N00, for a device number that differs from this device, and
        /// for a duplicate date and time. The user must confirm each mismatch. The data then goes
        /// through SaveChanges, and the form reloads its data.
        /// </summary>
        private void AddMeasurement()
        {
            try
            {
                if (Program.MainForm.DataPreviewForm == null)
                {
                    Program.MainForm.DataPreviewForm = new FrmPrzegladDanych();
                }

                DataStorage dane = new DataStorage();
                if (Program.MainForm.DataPreviewForm.dgv != null)
                {
                    Program.MainForm.DataPreviewForm.dgv.MultiSelect = false;
                }
                DataGridViewRow rowWithMeasurement = Program.MainForm.DataPreviewForm.ShowWyborWynikow(measurements.Device.nazwa);
                if (Program.MainForm.DataPreviewForm != null && Program.MainForm.DataPreviewForm.dgv != null)
                {
                    Program.MainForm.DataPreviewForm.dgv.MultiSelect = true;
                }

                if (rowWithMeasurement == null)
                {
                    return;
                }

                if (rowWithMeasurement != null)
                {
                    // Only the fields listed in the column setup section for the row's norm are
                    // copied into dane.
                    List<string> fieldsList = Program.ColumnsSetup.ReadeSection(rowWithMeasurement.Cells["POM_Norma"].Value.ToString());
                    dane.AddFieldsFromDataGridViewRow(rowWithMeasurement, fieldsList);

                    if (rowWithMeasurement.Cells["POM_Norma"].Value.ToString() == "N00")
                    {
                        MessageBox.Show(this, 
                            Program.Lang.ReadString("Other", "_NieznanaNorma", "!!!"),
                            Program.Lang.ReadString("Other", "_CaptionNieznanaNorma", "!!!"));
                        rowWithMeasurement.Dispose();
                        return;
                    }
                    //Sprawdzenie czy przeglad jest oznaczony tym samym nr eki co badany sprzet

                    if (dane.GetFieldValue("POM_NrIdentUrzadenia") != measurements.Device.NumerEwidencyjny)
                    {
                        DialogResult res = DialogKopiZapasowej.ShowDialogKopiZapasowej.ShowDailogKopiZapasowej(
                            Program.Lang.ReadString("Other", "_InnyNumerEwidencyjny", "!!!"),
                            Program.Lang.ReadString("Other", "_InnyNumerEwidencyjnyYES", "!!!"),
                            Program.Lang.ReadString("Other", "_InnyNumerEwidencyjnyNO", "!!!"),
                            Program.Lang.ReadString("Other", "_Cancel", "!!!"),
                            DialogKopiZapasowej.DialogKopiZapasowejImage.Info);

                        if (res == DialogResult.No ||
                            res == DialogResult.Cancel)
                        {
                            rowWithMeasurement.Dispose();
                            return;
                        }
                    }
                }

                //Sprawdzenie czy badanie bylo wczesniej dodawane
                if (measurements.MeasurementExists(measurements.Device.ID, dane.GetFieldValue("POM_DataPomiaru2"), dane.GetFieldValue("POM_CzasPomiaru2")))
                {
                    DialogResult res = DialogKopiZapasowej.ShowDialogKopiZapasowej.ShowDailogKopiZapasowej(
                        Program.Lang.ReadString("Other", "_BadanieJest", "!!!"),
                        Program.Lang.ReadString("Other", "_BadanieJestYES", "!!!"),
                        Program.Lang.ReadString("Other", "_BadanieJestNO", "!!!"),
                        Program.Lang.ReadString("Other", "_Cancel", "!!!"),
                        DialogKopiZapasowej.DialogKopiZapasowejImage.Info);

                    if (res == DialogResult.No ||
                        res == DialogResult.Cancel)
                    {
                        rowWithMeasurement.Dispose();
                        return;
                    }
                }

                // The reload below runs whatever SaveChanges returns, including when the protocol
                // dialog was closed without OK.
                SaveChanges(dane);
                MeasurementsChanged = true;
                measurements = new Measurements(deviceInfo.ID);
                
                CheckMeasurementsCounter();
                CreateNormButtons();

                // ConfigureColumns only appends columns, so the old ones are removed before the
                // grid is rebound to the new table.
                dgv.Columns.Clear();
                dgv.AutoGenerateColumns = false;
                dgv.DataSource = measurements.Table;
                ConfigureColumns(measurements.ColumnList);
                
                listBox1.Items.Clear();
                RefreshInfo();
                            
                rowWithMeasurement.Dispose();
                
                //Create buttons again, aby dodana norma nie odbiegala od innych
                CreateNormButtons();

                // Selects the POM_NR_BADANIA cell of the last row, where the newest measurement is
                // expected.
                if (dgv.Rows.Count > 0)
                {
                    VisualConfigurator.SelectCellInDataGridView(dgv, dgv.Rows.Count - 1, "POM_NR_BADANIA");
                }
                
            }
            catch (Exception error)
            {
                Logger.LogError(error);
            }
        }//AddMeasurement


        /// <summary>
        /// Tries four day-first patterns in this order: dd.MM.yy, dd/MM/yyyy, dd-MM-yy, dd/MM/yy.
        /// The first match is returned as yyyy-MM-dd. For example, "05.03.21" becomes "2021-03-05"
        /// and "05/03/2021" also becomes "2021-03-05". Input that matches no pattern, null
        /// included, is returned unchanged. Two-digit years follow the invariant culture's
        /// calendar.
        /// </summary>
        internal static string ChangeDataTimeFormatToLocal(string date)
        {
            DateTime newDateTime;
            CultureInfo provider = CultureInfo.InvariantCulture;
            Logger.LogInfo("ChangeDataTimeFormatToLocal :" + date);
            try
            {
                
                if (DateTime.TryParseExact(date, "dd.MM.yy", provider, DateTimeStyles.None, out newDateTime))
                {
                    return newDateTime.ToString("yyyy-MM-dd");
                }
                if (DateTime.TryParseExact(date, "dd/MM/yyyy", provider, DateTimeStyles.None, out newDateTime))
                {
                    return newDateTime.ToString("yyyy-MM-dd");
                }
                if (DateTime.TryParseExact(date, "dd-MM-yy", provider, DateTimeStyles.None, out newDateTime))
                {
                    return newDateTime.ToString("yyyy-MM-dd");
                }
                if (DateTime.TryParseExact(date, "dd/MM/yy", provider, DateTimeStyles.None, out newDateTime))
                {
                    return newDateTime.ToString("yyyy-MM-dd");
                }

                return date;
            }
            catch (Exception error)
            {
                Logger.LogError(error);
                return date;
            }
        }//ChangeDataTimeFormatToLocal

        /// <summary>
        /// Writes the value only when the grid has a column with that name, because the Cells
        /// indexer throws for an unknown column name.
        /// </summary>
        private void EditCellInRow(DataGridViewRow Row, string CellName, string NewCellValue)
        {
            if (Row.DataGridView.Columns.Contains(CellName))
            {
                Row.Cells[CellName].Value = NewCellValue;
            }
        }//EditCellInRow


        /// <summary>
        /// Opens the selected measurement in its norm's protocol form in read-only mode. The data
        /// is then refreshed, and the selection is put back at the same row index.
        /// </summary>
        private void onButtonShowBadanie_Click(object sender, EventArgs e)
        {
            int rowNr = DgvSelectedRowNo(dgv);
            if (rowNr >= 0)
            {
                DataStorage dane = new DataStorage();
                dane.AddFieldsFromDgv(dgv.Rows[rowNr]);

                FrmProtokol frmChild = OpenFormProtocol(ref dane, EditMode.ReadOnly);

                if (frmChild != null)
                {
                    frmChild.ShowDialog(this);
                    frmChild.Dispose();
                }

                this.Measurements.RefreshData();
                RestoreDGSelectedRowNo(dgv, rowNr);
            }
        }//onButtonShowBadanie_Click


        /// <summary>
        /// Selects a row by index after a refresh. Nothing happens for -1 (no selection) or for an
        /// index the shorter table no longer has.
        /// </summary>
        private void RestoreDGSelectedRowNo(DataGridView dataGridView, int rowNo)
        {
            if (rowNo != -1 && rowNo < dataGridView.Rows.Count)
            {
                dataGridView.ClearSelection();
                dataGridView.Rows[rowNo].Selected = true;
            }
        }//RestoreDGSelectedRowNo
        
        /// <summary>
        /// Returns the index of the first selected row, or -1 when nothing is selected. With
        /// MultiSelect off there is at most one.
        /// </summary>
        private int DgvSelectedRowNo(DataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                return dataGridView.SelectedRows[0].Index;
            }

            return -1;
        }


        /// <summary>
        /// Sets the button states in two passes. The history, short history and sticker buttons
        /// depend on the last row. The single-measurement buttons depend on the current row. The
        /// stickers button appears in both passes, so the current row's value is the one that
        /// holds.
        /// </summary>
        private void onDgvBadania_SelectionChanged(object sender, EventArgs e)
        {
            int res;

            if (dgv.Rows.Count > 0)
            {
                // Only the last row decides whether the history and sticker buttons are enabled. A
                // negative marker ID or a non-numeric ID (set to -100) disables them.
                // Mono raises this while the bound table is being cleared, when the old rows' values are null.
                if (!int.TryParse(Convert.ToString(dgv.Rows[dgv.Rows.Count - 1].Cells["NAZ_ID"].Value), out res))
                {
                    res = -100;
                }
                ButtonDrukujShortHistorie.Enabled = res >= 0;
                ButtonDrukujHistorie.Enabled = res >= 0;
                toolStrip1DrukujShortHistorie.Enabled = res >= 0;
                toolStrip1DrukujHistorie.Enabled = res >= 0;
                ButtonStikckers.Enabled = res >= 0;
            }

            // With no current row, every per-measurement action is disabled and the current-row
            // checks are skipped.
            if (dgv.CurrentRow == null )
            {
                ButtonShowBadanie.Enabled = false;
                ButtonDrukujPojedyncze.Enabled = false;
                ButtonDelete.Enabled = false;
                toolStrip1DrukujPojedyncze.Enabled = false;
                ButtonStikckers.Enabled = false;
                return;
            }

            
            
            if (!int.TryParse(Convert.ToString(dgv.CurrentRow.Cells["NAZ_ID"].Value), out res))
            {
                res = -100;
            }

            ButtonShowBadanie.Enabled = res >= 0;
            ButtonDrukujPojedyncze.Enabled = res >= 0;
            ButtonStikckers.Enabled = res >= 0;
            toolStrip1DrukujPojedyncze.Enabled = res >= 0;
            // Delete is enabled only for a real measurement in the last row. For example, with 5
            // rows and a non-negative ID, current index 4 enables it and index 3 does not.
            ButtonDelete.Enabled = 
                (res >= 0) && (dgv.CurrentRow.Index == dgv.Rows.Count - 1);
        }//onDgvBadania_SelectionChanged


        /// <summary>
        /// Prints the selected measurement by passing its bound DataRow and the device to the print
        /// form. The wait cursor stays on until that dialog closes.
        /// </summary>
        private void onButtonPrintSingleMeasurement_Click(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            if (dgv != null && dgv.SelectedRows.Count > 0)
            {
                // The cast relies on the grid being bound to a DataTable, whose rows are exposed
                // as DataRowView.
                DataRowView row = (DataRowView)dgv.SelectedRows[0].DataBoundItem;
                PAT.Raport.FrmPrint FrmPrint = new PAT.Raport.FrmPrint(row.Row, measurements.Device);
                FrmPrint.ShowDialog();
            }

            Cursor = System.Windows.Forms.Cursors.Default; 
        }//onButtonPrintSingleMeasurement_Click


        /// <summary>
        /// Prints the full history table from DaneDoDruku, named "Pomiary", through the report form
        /// with the short-history flag set to false.
        /// </summary>
        private void onButtonPrintHistory_Click(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            DataTable tabela = new DataTable();
            tabela = measurements.DaneDoDruku();
            tabela.TableName = "Pomiary";

            ShowPrintRaport(tabela);
            Cursor = System.Windows.Forms.Cursors.Default; 
        }


        /// <summary>
        /// Asks Repair to renumber the device's measurements by device ID. An exception is logged
        /// and reported as false.
        /// </summary>
        private bool FixMeasurementsCount(DataTable tabela)
        {
            Repair repair = new Repair();
            try
            {
                if (repair.FixBadanCounter(measurements.Device.ID))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception error)
            {
                Logger.LogError(error);
                Logger.LogError("\nMethod repair.FixBadanCounter failed. Error: " + error.Message);
                return false;
            }
        }//FixMeasurementsCount


        private void ShowPrintRaport(DataTable tabela)
        {
            PAT.Raport.FrmPrint frmPrint = new PAT.Raport.FrmPrint(tabela, measurements.Device, false);
            frmPrint.ShowDialog();
        }//ShowPrintRaport


        /// <summary>
        /// Checks that the non-empty POM_NR_BADANIA values strictly increase from row to row,
        /// starting from row 0. Empty values are skipped and do not replace the previous value. For
        /// example, 1, 2, "", 3 passes, while 1, 3, 2 fails at 2. A value that does not parse reads
        /// as 0 and fails the check.
        /// </summary>
        private bool CounterIsOK(DataTable tabela)
        {
            string licznik;
            string licznikPoprzedni = tabela.Rows[0]["POM_NR_BADANIA"].ToString();
            int a, b;

            for (int i = 1; i < tabela.Rows.Count; i++)
            {
                licznik = tabela.Rows[i]["POM_NR_BADANIA"].ToString();

                if (!String.IsNullOrEmpty(licznik))
                {
                    int.TryParse(licznik, out a);
                    int.TryParse(licznikPoprzedni, out b);

                    if (a <= b || a == 0)
                    {
                        return false;
                    }
                    licznikPoprzedni = licznik;
                }
            }

            return true;
        }//CounterIsOK


        /// <summary>
        /// Deletes the current row's measurement, identified by POMk_1_ID, but only when the
        /// confirmation returns Yes. The norm buttons are then rebuilt, since a norm may have lost
        /// its last measurement, and the last row is selected.
        /// </summary>
        private void onButtonDelete_Click(object sender, EventArgs e)
        {
            DialogResult res = DialogKopiZapasowej.ShowDialogKopiZapasowej.ShowDailogKopiZapasowej(
                Program.Lang.ReadString("Other", "_EnterDelete", "!!!"),
                Program.Lang.ReadString("Other", "_YesDelete", "!!!"),
                Program.Lang.ReadString("Other", "_NoDelete", "!!!"),
                Program.Lang.ReadString("Other", "_Cancel", "!!!"),
                DialogKopiZapasowej.DialogKopiZapasowejImage.Uwaga);

            if (res == DialogResult.Yes)
            {
                measurements.DeleteMeasurement(dgv.CurrentRow.Cells["POMk_1_ID"].Value.ToString());
                MeasurementsChanged = true;

                CreateNormButtons();
                if (dgv.Rows.Count > 0)
                {
                    VisualConfigurator.SelectCellInDataGridView(dgv, dgv.Rows.Count - 1, "POM_NR_BADANIA");
                }
            }
        }//onButtonDelete_Click


        /// <summary>
        /// Horizontal scrolling moves the cells under the fixed full-width marker bands, so the
        /// form is repainted to draw them again.
        /// </summary>
        private void onDgv_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                this.Refresh();
            }
        }
        
        /// <summary>
        /// Saves with the default mode OnlyAdditionalInfo. Norms with the Veldatec prefix switch
        /// this to FullEdit.
        /// </summary>
        internal bool SaveChanges(DataStorage dane)
        {
             bool result = SaveChanges(dane, EditMode.OnlyAdditionalInfo);
             return result;
        }//SaveChanges

        /// <summary>
        /// Nothing happens when dane has no fields. Otherwise the next measurement number is set
        /// before the protocol form opens, so the form shows it. The data is stored only when the
        /// form returns OK. The result is true only when the store succeeds.
        /// </summary>
        internal bool SaveChanges(DataStorage dane, EditMode editMode)
        {
            bool result = false;

            if (dane.GetFieldsCount > 0)
            {
                increaseMeasurementsCount(dane);
                
                if (dane.GetFieldValue("POM_Norma").ToString().StartsWith(Constants.VeldatecProtocolsPrerix))
                {
                    editMode = EditMode.FullEdit;
                }

                FrmProtokol frmChild = OpenFormProtocol(ref dane, editMode);
                if ((frmChild != null))
                {
                    frmChild.Focus();
                    if (frmChild.ShowDialog() == DialogResult.OK)
                    {
                        result = AddMeasurement(ref dane);
                    }
                    frmChild.Dispose();
                }
            }

            return result;
        }//SaveChanges



        /// <summary>
        /// The device's next-inspection date is updated from the measurement before the measurement
        /// itself is stored.
        /// </summary>
        private bool AddMeasurement(ref DataStorage dane)
        {
            //Ustawienie nowej daty kolejnego badania w bazie Database.Narzedzia.
            measurements.Device.DataKolejnegoBadania = dane.GetFieldValue("POM_DataKolejnegoBadania");
            return measurements.AddMeasurement(ref dane);
        }

        /// <summary>
        /// Adds a default Veldatec code for the measurement's norm, but only when the code passes
        /// the correctness check for that norm. Otherwise dane is left as it was.
        /// </summary>
        private void AddDefaultVeldatecCode(DataStorage dane)
        {
            string veldatecCode = String.Empty;
            string norm = dane.GetFieldValue("POM_Norma").ToString();
            if (!String.IsNullOrEmpty(norm))
            {
                VeldatecCode veldatecCodeObj = new VeldatecCode();
                veldatecCode = veldatecCodeObj.CreateDefaultVeldatecCode(norm);
                if (veldatecCodeObj.VeldatecCodeIsCorrect(veldatecCode, norm))
                {
                    dane.AddOrEditField("POM_VeldatecCode", veldatecCode);
                }
            }
        }

        /// <summary>
        /// Writes the device's current measurement count plus one as the measurement number. For
        /// example, a count of 7 gives "8". The device's count itself is not changed here.
        /// </summary>
        private void increaseMeasurementsCount(DataStorage dane)
        {
            dane.AddOrEditField("POM_NR_BADANIA", (measurements.Device.MeasurementsCount + 1).ToString());
        }//increaseMeasurementsCount


        /// <summary>
        /// Stores a measurement without showing the protocol dialog. The form is built, its changes
        /// are accepted, and then the number is set and the data stored. Unlike SaveChanges, the
        /// number is assigned after the form is built. Norms with the Veldatec prefix get FullEdit
        /// and a default code. It returns false when dane is empty or the norm has no form.
        /// </summary>
        internal bool AutoSaveChanges(DataStorage dane)
        {
            bool result = false;
            if (dane.GetFieldsCount > 0)
            {
                EditMode editMode = EditMode.OnlyAdditionalInfo;
                if (dane.GetFieldValue("POM_Norma").ToString().StartsWith(Constants.VeldatecProtocolsPrerix))
                {
                    editMode = EditMode.FullEdit;
                    AddDefaultVeldatecCode(dane);
                }
                FrmProtokol frmChild = OpenFormProtocol(ref dane, editMode);
                if (frmChild == null)
                {
                    return result;
                }
                frmChild.AcceptChanges();

                increaseMeasurementsCount(dane);
                result = AddMeasurement(ref dane);
                frmChild.Dispose();
            }

            return result;
        }//AutoSaveChanges

        /// <summary>
        /// Reads the field list for the measurement's norm from the column setup and adds
        /// POM_AdresKlienta to it, so the protocol form always includes the client address.
        /// </summary>
        internal FrmProtokol OpenFormProtocol(ref DataStorage dane, EditMode editMode)
        {
            List<string> lp = Program.ColumnsSetup.ReadeSection(dane.GetFieldValue("POM_Norma"));
            lp.Add("POM_AdresKlienta");
            return OpenFormProtocol(dane.GetFieldValue("POM_Norma"), ref dane, editMode, lp);
        }

        /// <summary>
        /// Uses a field list that the caller has already chosen, such as the one from the manual
        /// configuration window.
        /// </summary>
        private FrmProtokol OpenFormProtocol(ref DataStorage dane, EditMode editMode, List<string> fields)
        {
            return OpenFormProtocol(dane.GetFieldValue("POM_Norma"), ref dane, editMode, fields);
        }

        /// <summary>
        /// Several norms share one protocol form. N2 uses the N3 form. N1_Renlalor and N3_Renlalor
        /// use the N13 form, and N2_Renlalor uses the N15 form. NU50 to NU56 all use the NU form.
        /// Any other norm shows a message and returns null.
        /// </summary>
        private FrmProtokol OpenFormProtocol(string norm, ref DataStorage dane, EditMode editMode, List<string> fields)
        {
            switch (norm)
            {
                case "N1":
                    return new FrmProtokolN1(ref dane, Measurements.Device, editMode, fields);

                case "N2":
                    return new FrmProtokolN3(ref dane, Measurements.Device, editMode, fields);

                case "N3":
                    return new FrmProtokolN3(ref dane, Measurements.Device, editMode, fields);

                case "N4":
                    return new FrmProtokolN4(ref dane, Measurements.Device, editMode, fields);

                case "N5":
                    return new FrmProtokolN5(ref dane, Measurements.Device, editMode, fields);

                case "N6":
                    return new FrmProtokolN6(ref dane, Measurements.Device, editMode, fields);

                case "N7":
                    return new FrmProtokolN7(ref dane, Measurements.Device, editMode, fields);

                case "N9":
                    return new FrmProtokolN9(ref dane, Measurements.Device, editMode, fields);

                case "N10":
                    return new FrmProtokolN10(ref dane, Measurements.Device, editMode, fields);

                case "N11":
                    return new FrmProtokolN11(ref dane, Measurements.Device, editMode, fields);

                case "N12":
                    return new FrmProtokolN12(ref dane, Measurements.Device, editMode, fields);

                case "N1_Renlalor":
                case "N3_Renlalor":
                case "N13":
                    return new FrmProtokolN13(ref dane, Measurements.Device, editMode, fields);

                case "N14":
                    return new FrmProtokolN14(ref dane, Measurements.Device, editMode, fields);

                case "N2_Renlalor":
                case "N15":
                    return new FrmProtokolN15(ref dane, Measurements.Device, editMode, fields);

                // Dodane NU 09.01.2013  
                case "NU50":
                    return new FrmProtocolNU(ref dane, Measurements.Device, editMode, fields);

                case "NU51":
                    return new FrmProtocolNU(ref dane, Measurements.Device, editMode, fields);

                case "NU52":
                    return new FrmProtocolNU(ref dane, Measurements.Device, editMode, fields);

                case "NU53":
                    return new FrmProtocolNU(ref dane, Measurements.Device, editMode, fields);
                    
                case "NU54":
                    return new FrmProtocolNU(ref dane, Measurements.Device, editMode, fields);

                case "NU55":
                    return new FrmProtocolNU(ref dane, Measurements.Device, editMode, fields);

                case "NU56":
                    return new FrmProtocolNU(ref dane, Measurements.Device, editMode, fields);

                    
                // For an unrecognised norm, a message is shown and null is returned. Every caller
                // checks for null before showing the form.
                default:
                    MessageBox.Show(Program.Lang.ReadString("N00", "N00", "!!!"));
                    return null;
            }
        }


        /// <summary>
        /// Toggles the history button and copies its state into ShowHistory. Button states are then
        /// recalculated, because the last row may now be a marker or a real measurement.
        /// </summary>
        private void onButtonShowHistory_Click(object sender, EventArgs e)
        {
            ButtonShowHistory.IsPressed = !ButtonShowHistory.IsPressed;
            measurements.ShowHistory = ButtonShowHistory.IsPressed;
            onDgvBadania_SelectionChanged(dgv, new EventArgs());
        }


        /// <summary>
        /// Double-clicking the marker row with NAZ_ID -2 toggles history in the same way as the
        /// ribbon button.
        /// </summary>
        private void onDgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) { return; }

            if (dgv.Rows[e.RowIndex].Cells["NAZ_ID"].Value.ToString() == "-2")
            {
                onButtonShowHistory_Click(sender, new EventArgs());
            }
        }//onDgv_CellDoubleClick


        /// <summary>
        /// Prints the table the grid currently shows, with its norm and history filters, named
        /// "Pomiary" and with the short-history flag set to true.
        /// </summary>
        private void onButtonPrintShortHistory_Click(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            measurements.Table.TableName = "Pomiary";
            PAT.Raport.FrmPrint frmPrint = new PAT.Raport.FrmPrint(measurements.Table, measurements.Device, true);
            frmPrint.ShowDialog();

            Cursor = System.Windows.Forms.Cursors.Default;
        }//onButtonPrintShortHistory_Click


        /// <summary>
        /// Header rows are left alone. Cells in combo columns get a single NUL character as their
        /// tooltip text instead of the default.
        /// </summary>
        private void onDgv_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (dgv.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewComboBoxColumn))
            {
                e.ToolTipText = "\0";
            }
        }//onDgv_CellToolTipTextNeeded


        private void onGalleryNorm_Scroll(object sender, ScrollEventArgs e)
        {
            ribbonGalleryNorm.Refresh();
        }//onGalleryNorm_Scroll


        private void onToolStrip1Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// After the position dialog returns OK, the sticker form prints the row chosen in the
        /// dialog. The data row is found by matching Pomk_1_ID with the current grid row, and the
        /// last match wins. If nothing matches, the table's last row is used.
        /// </summary>
        private void onButtonStickers_Click(object sender, EventArgs e)
        {
            PAT.Wydruk.frmStikerNumber stiker = new PAT.Wydruk.frmStikerNumber();
            if (stiker.ShowDialog() == DialogResult.OK)
            {
                DataRow row = this.Measurements.Table.Rows[this.Measurements.Table.Rows.Count - 1];
                DataRowView row_ = (DataRowView)dgv.CurrentRow.DataBoundItem;
                for (int i = 0; i < this.Measurements.Table.Rows.Count; i++)
                {
                    if (this.Measurements.Table.Rows[i]["Pomk_1_ID"].ToString() == dgv.CurrentRow.Cells["Pomk_1_ID"].Value.ToString())
                    {
                        row = this.Measurements.Table.Rows[i];
                    }
                }

                PAT.Wydruk.frmStickers frmStickers = new PAT.Wydruk.frmStickers(stiker.Column, stiker.Row, row, this.Measurements.Device, false);
                frmStickers.ShowDialog();
            }
        }//onButtonStickers_Click


        /// <summary>
        /// Creates a measurement by hand for this device. The device is fetched again from the
        /// database for its norm, the next number is set, and the user picks the protocol fields.
        /// The protocol form then opens in FullEdit mode. If the field choice is cancelled, nothing
        /// happens. On OK the data is stored and the grid is rebound to a new Measurements
        /// instance, while its existing columns are kept.
        /// </summary>
        private void onButtonAddManuallyMeasurement_Click(object sender, EventArgs e)
        {
            string narzedzieID = deviceInfo.ID;

            if (!String.IsNullOrEmpty(narzedzieID))
            {
                DeviceInfo DevInfo = Program.CompanyDatabase.GetNarzedzie(narzedzieID);
                if (DevInfo != null)
                {
                    DataStorage dane = new DataStorage();
                    dane.AddOrEditField("POM_Norma", DevInfo.Norma);

                    increaseMeasurementsCount(dane);
                    List<string> listaPol = GetProtocolsFields(DevInfo.Norma, dane);

                    if (listaPol != null)
                    {
                        FrmProtokol frmChild = OpenFormProtocol(ref dane, EditMode.FullEdit, listaPol);

                        if ((frmChild != null))
                        {
                            frmChild.Focus();
                            if (frmChild.ShowDialog() == DialogResult.OK)
                            {
                                AddMeasurement(ref dane);
                                MeasurementsChanged = true;
                                measurements = new Measurements(deviceInfo.ID);
                                dgv.DataSource = measurements.Table;
                            }
                            frmChild.Dispose();
                        }
                    }
                }
            }
        }//onButtonAddManuallyMeasurement_Click

        /// <summary>
        /// Passes the field choice on to the manual configuration window.
        /// </summary>
        private List<string> GetProtocolsFields(string norma, DataStorage dane)
        {
            List<string> entries = new List<string>();

            //### Procedura pobierania listy pol protokolu
            entries = ManuallyChooseListaPol(norma, dane);

            return entries;
        }//GetProtocolsFields

        /// <summary>
        /// Returns the sorted field list from the configuration window. It falls back to the norm's
        /// full setup section when OK is given with no sorted list, and returns null when the
        /// window is closed without OK.
        /// </summary>
        private List<string> ManuallyChooseListaPol(string norma, DataStorage dane)
        {
            List<string> lp = Program.ColumnsSetup.ReadeSection(norma);
            FrmProtocolConfig frmPC = new FrmProtocolConfig(lp, norma);

            DialogResult res = frmPC.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                if (frmPC.sortedList != null)
                {
                    lp = LoadValuesFromConfigWindow(lp, frmPC, dane);
                }
            }
            else
            {
                lp = null;
            }

            return lp;
        }//ManuallyChooseListaPol

        /// <summary>
        /// Limits come as name/value pairs, for example ["A", "1", "B", "2"], which sets field A to
        /// "1" and field B to "2". With a null list or an odd count, no limits are applied and an
        /// error is logged, but the sorted field list is still returned.
        /// </summary>
        private List<string> LoadValuesFromConfigWindow(List<string> listaPol, FrmProtocolConfig configWindow, DataStorage dane)
        {
            listaPol = configWindow.sortedList;
            List<string> limits = configWindow.limits;
            
            if (limits != null && limits.Count % 2 == 0)
            {    
                for (int i = 0; i < limits.Count; i += 2)
                {
                    dane.AddOrEditField(limits[i].ToString(), limits[i + 1].ToString());
                }
            }
            else
            {
                Logger.LogError("Count of limits is not equeal to count of tests: limits.Count != listaPol.Count");
            }

            return listaPol;
        }//LoadValuesFromConfigWindow


        /// <summary>
        /// Escape (27) or Enter (13) closes and disposes the form. KeyPreview is on, so these keys
        /// reach the form even while the grid has focus.
        /// </summary>
        private void onForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27 || e.KeyChar == 13)
            {
                this.Close();
                this.Dispose();
            }
        }

        /// <summary>
        /// Grid data errors are logged with the event text, the cell position, the column name and
        /// the cell value.
        /// </summary>
        private void onDgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            StringBuilder str = new StringBuilder();
            str.AppendLine(e.ToString());
            str.AppendLine("e.ColumnIndex:" + e.ColumnIndex.ToString()+"; e.RowIndex:"+e.RowIndex.ToString());
            str.AppendLine("ColumnName: " + dgv.Columns[e.ColumnIndex].Name.ToString());
            str.AppendLine("Cell value:" + dgv[e.ColumnIndex, e.RowIndex].Value.ToString());
            Logger.LogError(str.ToString());
        }//onDgv_DataError
    }
}
