/*
 * Adds or edits one device record. InitializeComponent builds a four-column grid of label and
 * field pairs through AddField, and LoadLists then fills the combo boxes. Each department and norm
 * item has a matching entry in a parallel list holding its ID or short name. The edit constructor
 * reads the device from the database through LoadDeviceInfo, and a caller working from meter
 * results fills fields through the setters instead. The next test date is baseDate plus the cycle
 * in months, except while the loading flag is set. On OK the form joins the e-mail to the
 * supervisor's name, copies the fields into deviceInfo, and then edits or adds the device
 * depending on edycja.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PAT.Dane;

namespace PAT
{
    /// <summary>
    /// Formularz dodawania, edycji i klonowania narzędzia. Bez parametrów dodaje nowe narzędzie
    /// (LoadDeviceInfo wypełnia go kopią przy klonowaniu), z (true, ID) edytuje narzędzie z bazy.
    /// Klasa bazowa FormEditDevices.
    /// </summary>
    public class FrmDeviceInfo : Form
    {
        /// <summary>
        /// Holds components created with this container, such as ribbonPanel1; Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tablePanel;
        private mRibbon.RibbonPanel ribbonPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        protected mRibbon.RibbonButton GlassButtonOK;
        private mRibbon.RibbonButton GlassButtonCancel;
        protected ComboBox comboboxDepartment;
        private TextBox textBoxNazwa;
        private TextBox textBoxProducent;
        private TextBox textBoxTyp;
        private ComboBox comboBoxRodzaj;
        private TextBox textBoxRokProdukcji;
        protected TextBox textboxSN;
        protected TextBox textboxEvNo;
        private TextBox textBoxBarcode;
        private ComboBox comboboxNorma;
        protected ComboBox comboboxSafetyClass;
        protected ComboBox comboboxCycle;
        public DateTimePicker dateNextTestDate;
        private TextBox textBoxPradZnamionowy;
        private TextBox textBoxNapiecieZnamionowe;
        private TextBox textBoxMocZnamionowa;
        private TextBox textBoxCzesciOdizolowane;
        private TextBox textBoxNadzorujacy;
        private TextBox textBoxEmail;
        private TextBox textBoxUwagi;
        protected CheckBox chkBoxHideInList;

        /// <summary>
        /// Narzędzie wyświetlane w formularzu; przy edycji i klonowaniu zachowuje pola, których
        /// formularz nie pokazuje (ID, data wysłania maila).
        /// </summary>
        public DeviceInfo deviceInfo = new DeviceInfo();
        /// <summary>
        /// Set only by the edit constructor; it makes OK call EditDevice instead of AddDevice.
        /// </summary>
        private bool edycja;
        /// <summary>
        /// While true, changes to the cycle text do not recompute the next date. This keeps
        /// LoadLists' default cycle and a loaded device's cycle from overwriting the date.
        /// </summary>
        private bool loading;
        // Data, od której cykl liczy datę kolejnego badania (dziś albo data pomiaru z miernika).
        private DateTime baseDate = DateTime.Today;
        // Równoległe do pozycji list: ID wydziału i skrót normy.
        private List<string> departmentIDs = new List<string>();
        /// <summary>
        /// Item i of comboboxNorma has its short name at index i here, so the two lists must always
        /// be filled together.
        /// </summary>
        private List<string> normShortNames = new List<string>();

        /// <summary>
        /// Controls must exist before the language strings and styles are applied, and before
        /// LoadLists fills them.
        /// </summary>
        public FrmDeviceInfo()
        {
            InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, this.Name);
            ProgramVisualStyle.SetStyleWindows(this);
            // Also sets the next test date to today plus the default twelve-month cycle.
            LoadLists();
        }

        /// <summary>
        /// Edycja narzędzia o podanym ID.
        /// </summary>
        public FrmDeviceInfo(bool edit, string deviceId)
            : this()
        {
            // If the device is not found, the fields keep the defaults from LoadLists and
            // deviceInfo stays a fresh object.
            edycja = edit;
            DeviceInfo info;
            if (Program.CompanyDatabase.GetDeviceInfo(deviceId, out info))
                LoadDeviceInfo(info);
            // The picker starts disabled in InitializeComponent; editing lets the user set the
            // date directly.
            dateNextTestDate.Enabled = true;
        }

        #region Set from the meter results
        public string SetNewNumerSeryjny { set { textboxSN.Text = value; } }
        public string SetNewBarcode { set { textBoxBarcode.Text = value; } }
        public string SetNewNumerEwidencyjny { set { textboxEvNo.Text = value; } }
        /// <summary>
        /// Takes a norm short name; a name not in the list leaves the current selection unchanged.
        /// </summary>
        public string SetNewNorma { set { SelectNorm(value); } }
        public string SetNewName { set { textBoxNazwa.Text = value; } }
        public string SetNewProducent { set { textBoxProducent.Text = value; } }
        public string SetNewType { set { textBoxTyp.Text = value; } }
        /// <summary>
        /// Cykl w miesiącach; przelicza datę kolejnego badania.
        /// </summary>
        public string SetNewCycle { set { comboboxCycle.Text = value; } }

        /// <summary>
        /// Data pomiaru, od której liczona jest data kolejnego badania.
        /// </summary>
        public void SetNextDate(string date)
        {
            // On failure TryParse has already set baseDate to DateTime.MinValue, so it is reset to
            // today and the shown date is not recomputed. AddMonths clamps the day to the month's
            // length, so a 31st plus one month can land on the 30th or earlier.
            if (DateTime.TryParse(date, out baseDate))
                UpdateNextDate();
            else
                baseDate = DateTime.Today;
        }

        public void SetProtectionClass(object protectionClass)
        {
            // The safety class combo box accepts free text, so any value appears here as text even
            // if it is not one of the listed classes.
            comboboxSafetyClass.Text = protectionClass == null ? string.Empty : protectionClass.ToString();
        }
        #endregion

        public string NumerEwidencyjny { get { return textboxEvNo.Text; } }

        public string GetSN()
        {
            return textboxSN.Text;
        }

        /// <summary>
        /// Numer seryjny z miernika służy potem do odszukania narzędzia, więc nie wolno go zmieniać.
        /// </summary>
        public void LockSNTextBox()
        {
            // Only affects the user; code can still set the text.
            textboxSN.ReadOnly = true;
        }

        /// <summary>
        /// Wybiera wydział po nazwie. Pusta pozycja nie jest wydziałem, więc dla niej zwraca false.
        /// </summary>
        public bool SelectDepartment(string name)
        {
            // IndexOf gives -1 when the name is missing. Index 0 is the empty entry, and index 1
            // is the localized "no department" item, which can be chosen by that text.
            int index = comboboxDepartment.Items.IndexOf(name);
            if (index < 1)
                return false;
            comboboxDepartment.SelectedIndex = index;
            return true;
        }

        public void LoadDeviceInfo(DeviceInfo info)
        {
            loading = true;
            deviceInfo = info;
            // Index 0, matching an empty ID, and -1, an unknown ID, both keep the current
            // selection, which LoadLists set to "no department". The stored ID "-1" maps to index
            // 1.
            int department = departmentIDs.IndexOf(info.ID_Wydzialu);
            if (department > 0)
                comboboxDepartment.SelectedIndex = department;
            textBoxNazwa.Text = info.nazwa;
            textBoxProducent.Text = info.Producent;
            textBoxTyp.Text = info.Typ;
            comboBoxRodzaj.Text = info.Rodzaj;
            textBoxRokProdukcji.Text = info.RokProdukcji;
            textboxSN.Text = info.NumerSeryjny;
            textboxEvNo.Text = info.NumerEwidencyjny;
            textBoxBarcode.Text = info.BarCode;
            SelectNorm(info.Norma);
            comboboxSafetyClass.Text = info.ProtectionClass;
            comboboxCycle.Text = info.Cycle;
            DateTime next;
            // Setting Value below MinDate would throw, so such a date, or one that does not parse,
            // leaves the picker as it is.
            if (DateTime.TryParse(info.DataKolejnegoBadania, out next) && next >= dateNextTestDate.MinDate)
                dateNextTestDate.Value = next;
            textBoxPradZnamionowy.Text = info.PradZnamionowy;
            textBoxNapiecieZnamionowe.Text = info.NapiecieZnamionowe;
            textBoxMocZnamionowa.Text = info.MocZnamionowa;
            textBoxCzesciOdizolowane.Text = info.CzesciOdizolowane;
            // NAZ_Nadzorujacy holds the supervisor and his e-mail, as the Excel import writes them.
            textBoxNadzorujacy.Text = PAT.Mail.Mail.DeleteEmailFromString(info.Nadzorujacy).Trim();
            // The name box gets the stored text with the e-mail removed, and this box gets the
            // e-mail, so CopyMailAddr can rebuild the combined text on save.
            textBoxEmail.Text = PAT.Mail.Mail.ExtractMailAddress(info.Nadzorujacy);
            textBoxUwagi.Text = info.Uwagi;
            bool hidden;
            // An unparsable value leaves hidden false.
            bool.TryParse(info.DeviceIsHidden, out hidden);
            chkBoxHideInList.Checked = hidden;
            // The flag is cleared before InformationChanged so the OK button reflects the loaded
            // name and department.
            loading = false;
            InformationChanged();
        }

        /// <summary>
        /// Przepisuje pola formularza do info; ID i data wysłania maila zostają bez zmian.
        /// </summary>
        public void FillDeviceInfo(DeviceInfo info)
        {
            // Index 0 yields the empty ID, index 1 yields "-1", and no selection yields empty as
            // well.
            info.ID_Wydzialu = comboboxDepartment.SelectedIndex < 0 ? string.Empty : departmentIDs[comboboxDepartment.SelectedIndex];
            info.nazwa = textBoxNazwa.Text;
            info.Producent = textBoxProducent.Text;
            info.Typ = textBoxTyp.Text;
            info.Rodzaj = comboBoxRodzaj.Text;
            info.RokProdukcji = textBoxRokProdukcji.Text;
            info.NumerSeryjny = textboxSN.Text;
            info.NumerEwidencyjny = textboxEvNo.Text;
            info.BarCode = textBoxBarcode.Text;
            info.Norma = comboboxNorma.SelectedIndex < 0 ? string.Empty : normShortNames[comboboxNorma.SelectedIndex];
            info.ProtectionClass = comboboxSafetyClass.Text;
            info.Cycle = comboboxCycle.Text;
            // The date is written in the current culture's short format; LoadDeviceInfo reads it
            // back with DateTime.TryParse, which uses the same culture.
            info.DataKolejnegoBadania = dateNextTestDate.Value.ToShortDateString();
            info.PradZnamionowy = textBoxPradZnamionowy.Text;
            info.NapiecieZnamionowe = textBoxNapiecieZnamionowe.Text;
            info.MocZnamionowa = textBoxMocZnamionowa.Text;
            info.CzesciOdizolowane = textBoxCzesciOdizolowane.Text;
            // By this point the box holds the name followed by the e-mail, because
            // onButtonOK_Click runs CopyMailAddr first.
            info.Nadzorujacy = textBoxNadzorujacy.Text;
            info.Uwagi = textBoxUwagi.Text;
            info.DeviceIsHidden = chkBoxHideInList.Checked.ToString();
        }

        /// <summary>
        /// Dopisuje e-mail nadzorującego do jego nazwy: tak oba są zapisywane w NAZ_Nadzorujacy.
        /// </summary>
        protected void CopyMailAddr()
        {
            // Any e-mail already in the name is removed before the e-mail box is appended, so
            // pressing OK again after a failed save does not duplicate it. An empty e-mail leaves
            // just the name after the outer Trim.
            string name = PAT.Mail.Mail.DeleteEmailFromString(textBoxNadzorujacy.Text).Trim();
            textBoxNadzorujacy.Text = (name + " " + textBoxEmail.Text.Trim()).Trim();
        }

        private void LoadLists()
        {
            // Setting the cycle text to "12" below fires TextChanged; the flag stops that, and the
            // date is computed once at the end.
            loading = true;
            // The empty first entry means "no change" when several devices are edited; the next
            // one is "no department" (-1).
            comboboxDepartment.Items.Add(string.Empty);
            departmentIDs.Add(string.Empty);
            comboboxDepartment.Items.Add("( " + Program.Lang.ReadString("Other", "BezWydzialu", "!!!") + " )");
            departmentIDs.Add("-1");
            DataTable departments = Program.CompanyDatabase.GetDepartmentsTable("*", false, true);
            if (departments != null)
            {
                foreach (DataRow row in departments.Rows)
                {
                    comboboxDepartment.Items.Add(row["WYD_Nazwa"].ToString());
                    departmentIDs.Add(row["WYDk_1_ID"].ToString());
                }
            }
            // Starts on "no department", so OK becomes enabled as soon as a name is typed.
            comboboxDepartment.SelectedIndex = 1;

            // The first row of the norm table is empty; N00 is the column caption, not a norm.
            foreach (DataRow row in Program.BazaDane.TableNorms().Rows)
            {
                // The row is skipped in both lists at once, keeping them parallel.
                if (row["NOR_ShortName"].ToString() == "N00")
                    continue;
                comboboxNorma.Items.Add(row["NOR_Nazwa"].ToString());
                normShortNames.Add(row["NOR_ShortName"].ToString());
            }

            comboboxSafetyClass.Items.AddRange(Program.SafetyClasses);
            comboboxCycle.Items.AddRange(new object[] { "1", "3", "6", "12", "24", "36", "48", "60" });
            comboboxCycle.Text = "12";

            DataTable rodzaje = Program.BazaDane.GetRodzaj();
            if (rodzaje != null)
            {
                foreach (DataRow row in rodzaje.Rows)
                    comboBoxRodzaj.Items.Add(row["ROD_Nazwa"].ToString());
            }
            loading = false;
            // The date is recomputed only now, after loading is cleared: today plus 12 months.
            UpdateNextDate();
        }

        private void SelectNorm(string shortName)
        {
            // An unknown or null short name gives -1 and leaves the selection unchanged.
            int index = normShortNames.IndexOf(shortName);
            if (index >= 0)
                comboboxNorma.SelectedIndex = index;
        }

        private void UpdateNextDate()
        {
            int months;
            // Cycle text that is not a number, such as an empty box, leaves the date unchanged.
            if (int.TryParse(comboboxCycle.Text, out months))
                dateNextTestDate.Value = baseDate.AddMonths(months);
        }

        #region Event handlers
        /// <summary>
        /// The handlers are virtual, so a subclass can replace the rule checked on each change.
        /// </summary>
        protected virtual void onForm_Load(object sender, EventArgs e)
        {
            InformationChanged();
        }

        protected virtual void onTextBoxNazwa_TextChanged(object sender, EventArgs e)
        {
            InformationChanged();
        }

        protected virtual void onComboboxDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            InformationChanged();
        }

        protected virtual void onComboboxNorma_SelectedIndexChanged(object sender, EventArgs e)
        {
            InformationChanged();
        }

        /// <summary>
        /// Zapis wymaga nazwy i wyboru wydziału (także "bez wydziału").
        /// </summary>
        protected virtual void InformationChanged()
        {
            // SelectedIndex > 0 excludes the empty "no change" entry and the no-selection state.
            GlassButtonOK.Enabled = textBoxNazwa.Text.Trim().Length > 0 && comboboxDepartment.SelectedIndex > 0;
        }

        private void onComboboxCycle_TextChanged(object sender, EventArgs e)
        {
            if (!loading)
                UpdateNextDate();
        }

        /// <summary>
        /// Zapisuje narzędzie; przy błędzie zapisu formularz zostaje otwarty.
        /// </summary>
        protected virtual void onButtonOK_Click(object sender, EventArgs e)
        {
            CopyMailAddr();
            FillDeviceInfo(deviceInfo);
            // Both calls return whether the save succeeded. On failure DialogResult stays unset,
            // so the modal form remains open.
            bool saved = edycja ? Program.CompanyDatabase.EditDevice(deviceInfo) : Program.CompanyDatabase.AddDevice(deviceInfo);
            if (saved)
            {
                // A kind typed by hand joins the list of kinds.
                if (comboBoxRodzaj.Text.Trim().Length > 0 && comboBoxRodzaj.Items.IndexOf(comboBoxRodzaj.Text) < 0)
                    Program.BazaDane.AddRodzaj(comboBoxRodzaj.Text);
                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                DialogResult = DialogResult.OK;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows 0 to 9 are fixed at 28 pixels and row 10 takes the remaining height, where the
        /// multiline notes box spans three columns. The hide-in-list check box sits at column 0,
        /// row 9, spanning two columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tablePanel = new TableLayoutPanel();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.GlassButtonOK = new mRibbon.RibbonButton();
            this.GlassButtonCancel = new mRibbon.RibbonButton();
            this.comboboxDepartment = new ComboBox();
            this.textBoxNazwa = new TextBox();
            this.textBoxProducent = new TextBox();
            this.textBoxTyp = new TextBox();
            this.comboBoxRodzaj = new ComboBox();
            this.textBoxRokProdukcji = new TextBox();
            this.textboxSN = new TextBox();
            this.textboxEvNo = new TextBox();
            this.textBoxBarcode = new TextBox();
            this.comboboxNorma = new ComboBox();
            this.comboboxSafetyClass = new ComboBox();
            this.comboboxCycle = new ComboBox();
            this.dateNextTestDate = new DateTimePicker();
            this.textBoxPradZnamionowy = new TextBox();
            this.textBoxNapiecieZnamionowe = new TextBox();
            this.textBoxMocZnamionowa = new TextBox();
            this.textBoxCzesciOdizolowane = new TextBox();
            this.textBoxNadzorujacy = new TextBox();
            this.textBoxEmail = new TextBox();
            this.textBoxUwagi = new TextBox();
            this.chkBoxHideInList = new CheckBox();
            this.tablePanel.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablePanel: label and field pairs in two columns
            // 
            this.tablePanel.BackColor = Color.Transparent;
            this.tablePanel.ColumnCount = 4;
            this.tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tablePanel.RowCount = 11;
            for (int i = 0; i < 10; i++)
                this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tablePanel.Dock = DockStyle.Fill;
            this.tablePanel.Padding = new Padding(8);
            this.tablePanel.Size = new Size(720, 350);
            this.tablePanel.Name = "tablePanel";
            AddField("lWydzial", "Wydział", this.comboboxDepartment, "comboboxDepartment", 0, 0);
            AddField("lNazwa", "Nazwa", this.textBoxNazwa, "textBoxNazwa", 0, 1);
            AddField("lProducent", "Producent", this.textBoxProducent, "textBoxProducent", 0, 2);
            AddField("lTyp", "Typ", this.textBoxTyp, "textBoxTyp", 0, 3);
            AddField("lRodzaj", "Rodzaj", this.comboBoxRodzaj, "comboBoxRodzaj", 0, 4);
            AddField("lRokProdukcji", "Rok produkcji", this.textBoxRokProdukcji, "textBoxRokProdukcji", 0, 5);
            AddField("lNumerSeryjny", "Numer seryjny", this.textboxSN, "textboxSN", 0, 6);
            AddField("lNumerEwidencyjny", "Numer ewidencyjny", this.textboxEvNo, "textboxEvNo", 0, 7);
            AddField("labelBarcode", "Kod kreskowy", this.textBoxBarcode, "textBoxBarcode", 0, 8);
            AddField("lNorma", "Norma", this.comboboxNorma, "comboboxNorma", 2, 0);
            AddField("lKlasaBezpieczenstwa", "Klasa ochronności", this.comboboxSafetyClass, "comboboxSafetyClass", 2, 1);
            AddField("lCykl", "Cykl badań [mies.]", this.comboboxCycle, "comboboxCycle", 2, 2);
            AddField("lDataKolejnego", "Data kolejnego badania", this.dateNextTestDate, "dateNextTestDate", 2, 3);
            AddField("lPradZnamionowy", "Prąd znamionowy", this.textBoxPradZnamionowy, "textBoxPradZnamionowy", 2, 4);
            AddField("lNapiecieZnamionowe", "Napięcie znamionowe", this.textBoxNapiecieZnamionowe, "textBoxNapiecieZnamionowe", 2, 5);
            AddField("lMocZnamionowa", "Moc znamionowa", this.textBoxMocZnamionowa, "textBoxMocZnamionowa", 2, 6);
            AddField("lCzesciOdizolowane", "Części odizolowane", this.textBoxCzesciOdizolowane, "textBoxCzesciOdizolowane", 2, 7);
            AddField("lNadzorujacy", "Nadzorujący", this.textBoxNadzorujacy, "textBoxNadzorujacy", 2, 8);
            AddField("lEmail", "E-mail nadzorującego", this.textBoxEmail, "textBoxEmail", 2, 9);
            AddField("lUwagi", "Uwagi", this.textBoxUwagi, "textBoxUwagi", 0, 10);
            this.tablePanel.SetColumnSpan(this.textBoxUwagi, 3);
            this.textBoxUwagi.Multiline = true;
            this.textBoxUwagi.Dock = DockStyle.Fill;
            this.comboboxDepartment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboboxNorma.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dateNextTestDate.Format = DateTimePickerFormat.Short;
            // Follows the cycle unless the caller enables it (adding, editing).
            this.dateNextTestDate.Enabled = false;
            // 
            // chkBoxHideInList
            // 
            this.chkBoxHideInList.AutoSize = true;
            this.chkBoxHideInList.BackColor = Color.Transparent;
            this.chkBoxHideInList.Name = "chkBoxHideInList";
            this.chkBoxHideInList.Text = "Ukryj na liście";
            this.chkBoxHideInList.Anchor = AnchorStyles.Left;
            this.tablePanel.Controls.Add(this.chkBoxHideInList, 0, 9);
            this.tablePanel.SetColumnSpan(this.chkBoxHideInList, 2);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.flowLayoutPanel1);
            this.ribbonPanel1.Dock = DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new Size(720, 50);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.GlassButtonCancel);
            this.flowLayoutPanel1.Controls.Add(this.GlassButtonOK);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // GlassButtonCancel
            // 
            this.GlassButtonCancel.DialogResult = DialogResult.Cancel;
            this.GlassButtonCancel.IsFlat = true;
            this.GlassButtonCancel.Margin = new Padding(1);
            this.GlassButtonCancel.Name = "GlassButtonCancel";
            this.GlassButtonCancel.Size = new Size(85, 44);
            this.GlassButtonCancel.TabIndex = 1;
            this.GlassButtonCancel.Text = "Anuluj";
            // 
            // GlassButtonOK
            // 
            this.GlassButtonOK.IsFlat = true;
            this.GlassButtonOK.Margin = new Padding(1);
            this.GlassButtonOK.Name = "GlassButtonOK";
            this.GlassButtonOK.Size = new Size(85, 44);
            this.GlassButtonOK.TabIndex = 0;
            this.GlassButtonOK.Text = "OK";
            this.GlassButtonOK.Click += new EventHandler(this.onButtonOK_Click);
            // 
            // events
            // 
            this.textBoxNazwa.TextChanged += new EventHandler(this.onTextBoxNazwa_TextChanged);
            this.comboboxDepartment.SelectedIndexChanged += new EventHandler(this.onComboboxDepartment_SelectedIndexChanged);
            this.comboboxNorma.SelectedIndexChanged += new EventHandler(this.onComboboxNorma_SelectedIndexChanged);
            this.comboboxCycle.TextChanged += new EventHandler(this.onComboboxCycle_TextChanged);
            // 
            // FrmDeviceInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.GlassButtonCancel;
            this.ClientSize = new Size(720, 400);
            this.Controls.Add(this.tablePanel);
            this.Controls.Add(this.ribbonPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // FormEditDevices sets a smaller ClientSize after this; the minimum keeps every field visible.
            this.MinimumSize = this.Size;
            this.Name = "FrmDeviceInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Urządzenie";
            this.Load += new EventHandler(this.onForm_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.tablePanel.ResumeLayout(false);
            this.tablePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The label goes in the given column and the field in the next one, so columns 0 and 2
        /// hold labels and columns 1 and 3 hold fields.
        /// </summary>
        private void AddField(string labelName, string labelText, Control field, string fieldName, int column, int row)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            label.BackColor = Color.Transparent;
            label.Name = labelName;
            label.Text = labelText;
            // The field's name is set here and not by the caller; the language loader in the
            // constructor finds controls by their names.
            field.Name = fieldName;
            field.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tablePanel.Controls.Add(label, column, row);
            this.tablePanel.Controls.Add(field, column + 1, row);
        }
    }
}
