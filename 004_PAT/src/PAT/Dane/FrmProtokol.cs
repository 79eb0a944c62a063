/*
 * Builds a test-protocol form in code: header rows, visual-inspection rows, a measurements table
 * generated from the norm's field list, then next-inspection, remarks and date panels and a
 * legend. A derived constructor calls ShowProtocol, which runs ShowMeasurementInformation
 * (virtual; it fills the fixed panels and records the fields shown there in hiddenFields) before
 * CreateMeasurementsTable, which skips those fields and returns its bottom edge so the lower
 * panels stack beneath it. Icon clicks and measurement edits go straight into the DataStorage and
 * recompute the overall result. Text boxes are copied back only by AcceptChanges, which the OK
 * button runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PAT.Dane
{
    /// <summary>
    /// Formularz protokołu badania: nagłówek urządzenia, oględziny, tabela pomiarów z pól normy,
    /// następna kontrola, uwagi i data. Wartości czyta z DataStorage i zapisuje do niego
    /// (AcceptChanges), zapis do bazy robi wywołujący.
    /// </summary>
    abstract class FrmProtokol : Form
    {
        protected DataStorage dane;
        protected EditMode editMode;
        /// <summary>
        /// Ordered field names; one table row is created for each qualifying name, in this order.
        /// </summary>
        protected List<string> fields;
        /// <summary>Pola pokazane poza tabelą pomiarów (albo wcale).</summary>
        protected List<string> hiddenFields = new List<string>();
        /// <summary>Edytowalne pola tekstowe: nazwa pola → kontrolka.</summary>
        private Dictionary<string, TextBox> editors = new Dictionary<string, TextBox>();
        /// <summary>Ikony wyników (oględziny, testy, pomiary), z których wynika wynik ogólny POM_TF_TUZWP.</summary>
        protected List<Label> resultIcons = new List<Label>();
        /// <summary>Ikona wiersza POM_TF_TUZWP tabeli pomiarów, gdy norma go pokazuje.</summary>
        private Label overallIcon;

        private System.ComponentModel.IContainer components = null;
        protected mRibbon.RibbonPanel ribbonPanel1;
        protected mRibbon.RibbonGroup ribbonGroup1;
        protected mRibbon.RibbonButton ribbonButtonOK;
        protected Panel gradientPanelProtocolBlankContainer, gradientPanelProtocolBlank;
        protected Panel panel1, panel2, panel3, panel4, panel5, panel6, panel7, panel8m, panel9a, panel10a, panel11a, Data;
        protected Label labelTitle, labNOInspect, labNOTokInspect, labOKinspect, labLegend, labLegendItem0, labLegendItem1, labLegendItem2;
        protected Label POM_WO_SZBZ, POM_WO_OIEUBZ, POM_WO_SIBZ, POM_WO_SPWOGBZ, POM_WO_IKOWPOT, POM_WO_INNE;
        protected TextBox textBoxUwagi;

        /// <summary>
        /// Only creates the fixed controls. Content comes later, from ShowProtocol called by the
        /// derived form.
        /// </summary>
        internal FrmProtokol(ref DataStorage dane, EditMode editMode, List<string> fields)
        {
            this.dane = dane;
            this.editMode = editMode;
            this.fields = fields;
            InitializeComponent();
        }

        /// <summary>
        /// Builds the fixed layout. The seven header panels sit 24 px apart but are 25 px high, so
        /// neighbouring borders overlap into one line. The visual rows in panel8m are 20 px apart.
        /// The tops of panel9a, panel10a, panel11a and Data are only starting values, because
        /// ShowProtocol moves them. Captions read from Program.Lang here use the language loaded at
        /// construction.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ribbonPanel1 = new mRibbon.RibbonPanel(components);
            ribbonGroup1 = new mRibbon.RibbonGroup();
            ribbonButtonOK = new mRibbon.RibbonButton();
            ribbonButtonOK.Name = "ribbonButtonOK";
            ribbonButtonOK.Text = "OK";
            ribbonButtonOK.Dock = DockStyle.Fill;
            ribbonButtonOK.Click += new EventHandler(onRibbonButtonOK_Click);
            ribbonGroup1.Name = "ribbonGroup1";
            ribbonGroup1.Dock = DockStyle.Left;
            ribbonGroup1.Width = 90;
            ribbonGroup1.Controls.Add(ribbonButtonOK);
            ribbonPanel1.Name = "ribbonPanel1";
            ribbonPanel1.Dock = DockStyle.Top;
            ribbonPanel1.Height = 111;
            ribbonPanel1.Controls.Add(ribbonGroup1);

            gradientPanelProtocolBlankContainer = new Panel();
            gradientPanelProtocolBlankContainer.Name = "gradientPanelProtocolBlankContainer";
            gradientPanelProtocolBlankContainer.Dock = DockStyle.Fill;
            gradientPanelProtocolBlankContainer.AutoScroll = true;
            gradientPanelProtocolBlank = new Panel();
            gradientPanelProtocolBlank.Name = "gradientPanelProtocolBlank";
            gradientPanelProtocolBlank.BackColor = Color.White;
            gradientPanelProtocolBlank.Location = new Point(17, 0);
            gradientPanelProtocolBlank.Size = new Size(790, 1000);
            gradientPanelProtocolBlankContainer.Controls.Add(gradientPanelProtocolBlank);

            labelTitle = AddCaption(gradientPanelProtocolBlank, 35, 10, 715, "", true);
            labelTitle.Name = "labelTitle";
            labelTitle.Height = 28;
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            labelTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            Panel[] naglowek = new Panel[7];
            for (int i = 0; i < 7; i++)
                naglowek[i] = AddPanel("panel" + (i + 1), 39 + i * 24, 25);
            panel1 = naglowek[0]; panel2 = naglowek[1]; panel3 = naglowek[2]; panel4 = naglowek[3];
            panel5 = naglowek[4]; panel6 = naglowek[5]; panel7 = naglowek[6];

            panel8m = AddPanel("panel8m", 215, 146);
            AddCaption(panel8m, 3, 3, 700, Program.Lang.ReadString("Raporty", "WynikiOgledzin", "WynikiOgledzin"), true);
            POM_WO_SZBZ = AddIconRow(panel8m, 22, "POM_WO_SZBZ");
            POM_WO_OIEUBZ = AddIconRow(panel8m, 42, "POM_WO_OIEUBZ");
            POM_WO_SIBZ = AddIconRow(panel8m, 62, "POM_WO_SIBZ");
            POM_WO_SPWOGBZ = AddIconRow(panel8m, 82, "POM_WO_SPWOGBZ");
            POM_WO_IKOWPOT = AddIconRow(panel8m, 102, "POM_WO_IKOWPOT");
            POM_WO_INNE = AddIconRow(panel8m, 122, "POM_WO_INNE");

            panel9a = AddPanel("panel9a", 366, 24);
            AddCaption(panel9a, 3, 4, 410, Program.Lang.ReadString("Raporty", "Pomiary", "Pomiary"), true);
            AddCaption(panel9a, 420, 4, 100, Program.Lang.ReadString("Raporty", "WynikPomiaru", "WynikPomiaru"), true);
            AddCaption(panel9a, 530, 4, 100, Program.Lang.ReadString("Raporty", "Limit", "Limit"), true);
            AddCaption(panel9a, 640, 4, 70, Program.Lang.ReadString("Raporty", "OK", "OK"), true);

            panel10a = AddPanel("panel10a", 400, 25);
            panel11a = AddPanel("panel11a", 424, 60);
            AddCaption(panel11a, 3, 4, 140, Program.Lang.ReadString("N00", "POM_UWAGI", "POM_UWAGI"), true);
            textBoxUwagi = new TextBox();
            textBoxUwagi.Name = "textBoxUwagi";
            textBoxUwagi.Multiline = true;
            textBoxUwagi.MaxLength = 254;
            textBoxUwagi.Location = new Point(150, 3);
            textBoxUwagi.Size = new Size(560, 52);
            panel11a.Controls.Add(textBoxUwagi);
            Data = AddPanel("Data", 486, 50);
            Data.LocationChanged += new EventHandler(onData_LocationChanged);

            labLegend = AddCaption(gradientPanelProtocolBlank, 32, 546, 200, "Legenda:", true);
            labLegend.Name = "labLegend";
            labOKinspect = AddIcon(gradientPanelProtocolBlank, 31, 569, "labOKinspect");
            labOKinspect.Text = "+";
            labOKinspect.ForeColor = Color.Green;
            labNOTokInspect = AddIcon(gradientPanelProtocolBlank, 31, 587, "labNOTokInspect");
            labNOTokInspect.Text = "-";
            labNOTokInspect.ForeColor = Color.Red;
            labNOInspect = AddIcon(gradientPanelProtocolBlank, 31, 604, "labNOInspect");
            labNOInspect.Text = "X";
            labNOInspect.ForeColor = Color.Gray;
            labLegendItem0 = AddCaption(gradientPanelProtocolBlank, 59, 570, 400, "", false);
            labLegendItem0.Name = "labLegendItem0";
            labLegendItem1 = AddCaption(gradientPanelProtocolBlank, 59, 588, 400, "", false);
            labLegendItem1.Name = "labLegendItem1";
            labLegendItem2 = AddCaption(gradientPanelProtocolBlank, 59, 605, 400, "", false);
            labLegendItem2.Name = "labLegendItem2";

            Controls.Add(gradientPanelProtocolBlankContainer);
            Controls.Add(ribbonPanel1);
            ClientSize = new Size(841, 1012);
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmProtokol";
            Text = "FrmProtokol";
        }

        /// <summary>
        /// components holds the ribbon parts given it; the dynamically added controls are disposed
        /// with the form's own control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Pomocnicze kontrolki

        /// <summary>
        /// Every section panel shares x = 35 and width 715 on the white page, so only top and
        /// height vary.
        /// </summary>
        private Panel AddPanel(string name, int top, int height)
        {
            Panel panel = new Panel();
            panel.Name = name;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Location = new Point(35, top);
            panel.Size = new Size(715, height);
            gradientPanelProtocolBlank.Controls.Add(panel);
            return panel;
        }

        /// <summary>
        /// The height is fixed at 16 and AutoEllipsis cuts long texts with an ellipsis. Every
        /// caption gets the same name, so lookups by name must use names set afterwards.
        /// </summary>
        protected Label AddCaption(Control parent, int x, int y, int width, string text, bool bold)
        {
            Label label = new Label();
            label.Name = "labOpis";
            label.AutoEllipsis = true;
            label.Location = new Point(x, y);
            label.Size = new Size(width, 16);
            label.Text = text;
            if (bold)
                label.Font = new Font(Font, FontStyle.Bold);
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>Ikona wyniku: "+" pozytywny, "-" negatywny, "X" nie badano.</summary>
        protected Label AddIcon(Control parent, int x, int y, string name)
        {
            // Starts as "-", like a negative result, until GetResultIcon sets it. A null name
            // becomes "labOcena".
            Label icon = new Label();
            icon.Name = name ?? "labOcena";
            icon.AutoSize = true;
            icon.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            icon.Location = new Point(x, y);
            icon.Text = "-";
            parent.Controls.Add(icon);
            return icon;
        }

        /// <summary>Wiersz oględzin: ikona "pole_Checked" i opis o nazwie pola.</summary>
        private Label AddIconRow(Control parent, int y, string field)
        {
            // The icon joins resultIcons at construction. The caption takes the field's name so
            // ShowMeasurementInformation can find the icon as name + "_Checked".
            resultIcons.Add(AddIcon(parent, 6, y - 2, field + "_Checked"));
            Label caption = AddCaption(parent, 40, y, 660, field, false);
            caption.Name = field;
            return caption;
        }

        /// <summary>Pole tekstowe z wartością z DataStorage (albo podaną); edytowalne trafia do AcceptChanges.</summary>
        protected TextBox AddFieldBox(Control parent, int x, int y, int width, string field, bool editable, string text)
        {
            // Initial text comes from the argument first, then the stored value, then "". A second
            // editable box for the same field replaces the first in editors.
            TextBox box = new TextBox();
            box.Name = "textBox" + field;
            box.Location = new Point(x, y);
            box.Width = width;
            box.MaxLength = 254;
            box.Text = text ?? GetValue(field) ?? "";
            box.ReadOnly = !editable;
            parent.Controls.Add(box);
            if (editable)
                editors[field] = box;
            return box;
        }

        /// <summary>Wiersz nagłówka: dwie pary opis/wartość; wartość null zostawia miejsce na pole tekstowe.</summary>
        private void AddHeaderRow(Panel panel, string key1, string value1, string key2, string value2)
        {
            // Labels sit at x = 3 and 360 and values at 155 and 512. A null value leaves that slot
            // free for a box added at the same x.
            AddCaption(panel, 3, 4, 150, Program.Lang.ReadString("Raporty", key1, key1), true);
            if (value1 != null)
                AddCaption(panel, 155, 4, 200, value1, false);
            AddCaption(panel, 360, 4, 150, Program.Lang.ReadString("Raporty", key2, key2), true);
            if (value2 != null)
                AddCaption(panel, 512, 4, 198, value2, false);
        }

        #endregion

        /// <summary>
        /// Wspólny przebieg dla protokołów bez własnego układu: teksty, tytuł, nagłówek, tabela
        /// pól normy i sekcje pod nią.
        /// </summary>
        protected void ShowProtocol(string norma, DeviceInfo infoUrzadzenia)
        {
            // Runs before any dynamic row exists, so it only reaches controls made in
            // InitializeComponent.
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, "Raporty");
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, "FrmProtocol");
            ReadSubTextFields();

            // The title comes from Settings under the stored norm. If that is missing, the Lang
            // text "<norm>default" is used, and "!!!" when both are missing.
            string tytul = Program.Settings.ReadString("Raporty", GetValue("POM_Norma"), Program.Lang.ReadString("Raporty", norma + "default", "!!!"));
            Text = tytul;
            ShowMeasurementInformation(tytul, infoUrzadzenia);

            // The stacking order matters. With a table bottom of 500, panel10a goes to 505,
            // panel11a to 529 (overlapping by 1), Data to 590, and the page height becomes 770.
            int top = CreateMeasurementsTable(norma);
            panel10a.Top = top + 5;
            panel11a.Top = panel10a.Top + panel10a.Height - 1;
            // Moving Data fires LocationChanged, which places the legend below it.
            Data.Top = panel11a.Top + panel11a.Height + 1;
            gradientPanelProtocolBlank.Height = Data.Top + Data.Height + 30 + 100;
            // Derived forms set their own icons now that layout is done; click events are added
            // only when editing.
            UpdateChildCheckboxes();
            Height = Screen.PrimaryScreen.WorkingArea.Height - 100;

            if (editMode > EditMode.Preview)
                AddChildEvents();
        }

        /// <summary>
        /// Wypełnia nagłówek, oględziny, następną kontrolę i datę. Pola pokazane tutaj trafiają do
        /// hiddenFields, aby tabela pomiarów ich nie powtarzała.
        /// </summary>
        protected virtual int ShowMeasurementInformation(string tytul, DeviceInfo infoUrzadzenia)
        {
            // Relies on the enum order: OnlyAdditionalInfo and FullEdit count as editing.
            bool edycja = editMode > EditMode.Preview;
            string norma = GetValue("POM_Norma");
            labelTitle.Text = tytul;
            // These fields are either shown in the fixed panels or meant never to appear. Listing
            // them keeps them out of the measurements table.
            hiddenFields.AddRange(new string[] { "POM_Norma", "POM_NR_BADANIA", "POM_MIERNIK", "POM_POMIAROWIEC", "POM_DataPomiaru2",
                "POM_CzasPomiaru2", "POM_DataKolejnegoBadania", "POM_UWAGI", "POM_OrderNo", "POM_Purpose", "POM_AdresKlienta",
                "POM_WO_SZBZ", "POM_WO_OIEUBZ", "POM_WO_SIBZ", "POM_WO_SPWOGBZ", "POM_WO_IKOWPOT", "POM_WO_INNE" });

            AddHeaderRow(panel1, "Urzadzenie", infoUrzadzenia.nazwa, "Producent", infoUrzadzenia.Producent);
            AddHeaderRow(panel2, "Typ", infoUrzadzenia.Typ, "KlasaBezpieczenstwa", infoUrzadzenia.ProtectionClass);
            AddHeaderRow(panel3, "NrSeryjny", infoUrzadzenia.NumerSeryjny, "NrEwidencyjny", infoUrzadzenia.NumerEwidencyjny);
            AddHeaderRow(panel4, "KontrolaWG", Program.Lang.ReadString("N00", norma, norma), "Wydzial", Program.CompanyDatabase.GetDepartmentName(infoUrzadzenia.ID_Wydzialu));
            AddHeaderRow(panel5, "Nadzorujacy", infoUrzadzenia.Nadzorujacy, "Nr", GetValue("POM_NR_BADANIA"));
            // Null values leave room for the order-number and purpose boxes added next.
            AddHeaderRow(panel6, "NumerZlecenia", null, "PurposeOfTesting", null);
            AddFieldBox(panel6, 155, 1, 200, "POM_OrderNo", edycja, null);
            AddFieldBox(panel6, 512, 1, 198, "POM_Purpose", edycja, null);
            AddCaption(panel7, 3, 4, 150, Program.Lang.ReadString("Raporty", "UzywanyPrzyrzadPomiarow", "UzywanyPrzyrzadPomiarow"), true);
            AddFieldBox(panel7, 155, 1, 555, "POM_MIERNIK", edycja, null);

            // Opisy oględzin jak w raporcie: N5 bez przyrostka, N6 i N12 "_6", pozostałe "_1".
            string sufix = norma == "N5" ? "" : (norma == "N6" || norma == "N12") ? "_6" : "_1";
            foreach (Label opis in new Label[] { POM_WO_SZBZ, POM_WO_OIEUBZ, POM_WO_SIBZ, POM_WO_SPWOGBZ, POM_WO_IKOWPOT, POM_WO_INNE })
            {
                // The last two rows never take the norm suffix. When the Lang key is missing, the
                // caption falls back to the field name.
                bool zSufiksem = opis != POM_WO_IKOWPOT && opis != POM_WO_INNE;
                opis.Text = Program.Lang.ReadString("N00", opis.Name + (zSufiksem ? sufix : ""), opis.Name);
                // Finds the icon made by AddIconRow through its name.
                Label icon = (Label)panel8m.Controls[opis.Name + "_Checked"];
                GetResultIcon(ref icon, GetValue(opis.Name));
                if (edycja)
                    icon.Click += new EventHandler(onIconTrueFalse_Click);
            }

            // Następna kontrola: z badania, a przy edycji bez niej data badania plus cykl urządzenia.
            string dataPomiaru = GetValue("POM_DataPomiaru2");
            // Only a full edit fills a missing test date, with today.
            if (editMode == EditMode.FullEdit && String.IsNullOrEmpty(dataPomiaru))
                dataPomiaru = DateTime.Today.ToString("yyyy-MM-dd");
            string nastepna = GetValue("POM_DataKolejnegoBadania");
            // In any edit mode, a missing next date is the test date plus the device cycle in
            // months. An unparsable test date counts as today, and an unparsable cycle leaves 0,
            // giving the test date itself. AddMonths clamps to month end, so the 31st plus one
            // month lands on the last day of a shorter month.
            if (edycja && String.IsNullOrEmpty(nastepna))
            {
                DateTime data;
                int cykl;
                if (!DateTime.TryParse(frmBadania.ChangeDataTimeFormatToLocal(dataPomiaru), out data))
                    data = DateTime.Today;
                int.TryParse(infoUrzadzenia.Cycle, out cykl);
                nastepna = data.AddMonths(cykl).ToString("yyyy-MM-dd");
            }
            AddHeaderRow(panel10a, "Cykl", infoUrzadzenia.Cycle + " " + Program.Lang.ReadString("Raporty", "WMiesiacach", "WMiesiacach"), "NastepnaKontrola", null);
            // A computed date differs from the empty stored value, so AcceptChanges writes it on
            // OK.
            AddFieldBox(panel10a, 512, 1, 198, "POM_DataKolejnegoBadania", edycja, nastepna);

            textBoxUwagi.ReadOnly = !edycja;

            AddCaption(Data, 3, 4, 150, Program.Lang.ReadString("Raporty", "Data", "Data"), true);
            // The date and time can be edited only in a full edit, where empty values default to
            // today and the current time.
            AddFieldBox(Data, 155, 1, 100, "POM_DataPomiaru2", editMode == EditMode.FullEdit, dataPomiaru);
            string czas = GetValue("POM_CzasPomiaru2");
            if (editMode == EditMode.FullEdit && String.IsNullOrEmpty(czas))
                czas = DateTime.Now.ToString("HH:mm:ss");
            AddFieldBox(Data, 260, 1, 95, "POM_CzasPomiaru2", editMode == EditMode.FullEdit, czas);
            AddCaption(Data, 3, 28, 150, Program.Lang.ReadString("Raporty", "Sprawdzajacy", "Sprawdzajacy"), true);
            string pomiarowiec = GetValue("POM_POMIAROWIEC");
            // An empty checker name defaults to the logged-in user while editing.
            if (edycja && String.IsNullOrEmpty(pomiarowiec))
                pomiarowiec = Program.AdminAccoount.LoggedUser;
            AddFieldBox(Data, 155, 25, 555, "POM_POMIAROWIEC", edycja, pomiarowiec);

            labLegendItem0.Text = Program.Lang.ReadString("N00", "labLegendItem0", "labLegendItem0");
            labLegendItem1.Text = Program.Lang.ReadString("N00", "labLegendItem1", "labLegendItem1");
            labLegendItem2.Text = Program.Lang.ReadString("N00", "labLegendItem2", "labLegendItem2");
            // ShowProtocol ignores this return value.
            return 0;
        }

        /// <summary>
        /// Tabela pól normy pod oględzinami, wiersz na pole: pomiar (wynik, limit, ocena),
        /// pole prawda/fałsz (ikona) albo tekst. Zwraca dolną krawędź tabeli.
        /// </summary>
        protected int CreateMeasurementsTable(string norm)
        {
            // Placed 5 px below panel8m, so a derived form that resizes panel8m first moves the
            // whole table.
            panel9a.Top = panel8m.Top + panel8m.Height + 5;
            // Rows are 24 high but 23 apart, so their borders overlap by one pixel like the
            // header.
            int top = panel9a.Top + panel9a.Height - 1;
            foreach (string field in fields)
            {
                // Limit fields (POM_GW_) only appear as the limit column of their measurement.
                // Adding each field to hiddenFields means a repeated name yields one row.
                if (!field.StartsWith("POM_") || field.StartsWith("POM_GW_") || hiddenFields.Contains(field))
                    continue;
                hiddenFields.Add(field);
                Panel row = new Panel();
                row.Name = "panel" + field;
                row.BorderStyle = BorderStyle.FixedSingle;
                row.Location = new Point(panel9a.Left, top);
                row.Size = new Size(panel9a.Width, 24);
                AddCaption(row, 3, 4, 410, FieldCaption(norm, field), true);
                // True/false rows are chosen by prefix, or by ColumnsSetup marking the field's
                // link attribute as "truefalse".
                if (field.StartsWith("POM_WO_") || field.StartsWith("POM_TF_") || Program.ColumnsSetup.ReadStringExactValue(norm, field, "link", "") == "truefalse")
                {
                    Label icon = AddIcon(row, 650, 2, field + "_Checked");
                    GetResultIcon(ref icon, GetValue(field));
                    if (editMode > EditMode.Preview)
                        icon.Click += new EventHandler(onIconTrueFalse_Click);
                    // The overall field's icon is kept outside resultIcons so it is not counted in
                    // its own calculation.
                    if (field == "POM_TF_TUZWP")
                        overallIcon = icon;
                    else
                        resultIcons.Add(icon);
                }
                else if (field.StartsWith("POM_MW_"))
                {
                    // The limit name swaps _MW_ for _GW_, so POM_MW_RISO gives POM_GW_RISO.
                    // POM_MW_PSPG is the exception and uses POM_GW_UBEZ.
                    string gw = field == "POM_MW_PSPG" ? "POM_GW_UBEZ" : field.Replace("_MW_", "_GW_");
                    TextBox value = AddFieldBox(row, 420, 1, 100, field, editMode == EditMode.FullEdit, null);
                    // Without a listed or stored limit field there is no limit box, and the result
                    // is checked with a null limit.
                    TextBox limit = (fields.Contains(gw) || dane.DoesFieldExist(gw)) ? AddFieldBox(row, 530, 1, 100, gw, editMode == EditMode.FullEdit, null) : null;
                    Label icon = AddIcon(row, 650, 2, null);
                    resultIcons.Add(icon);
                    EventHandler ocena = delegate(object sender, EventArgs e)
                    {
                        // Wartość albo limit wpisane do połowy ("<", sama jednostka) nie mają oceny.
                        string wynik;
                        try
                        {
                            wynik = Measurements.CheckResult(value.Text, limit == null ? null : limit.Text);
                        }
                        catch (IndexOutOfRangeException)
                        {
                            wynik = "";
                        }
                        GetResultIcon(ref icon, wynik);
                        // The first call passes a null sender, so building the table does not
                        // rewrite POM_TF_TUZWP.
                        if (sender != null)
                            UpdateOverallResult();
                    };
                    ocena(null, null);
                    value.TextChanged += ocena;
                    if (limit != null)
                        limit.TextChanged += ocena;
                }
                else
                    AddFieldBox(row, 420, 1, 290, field, editMode > EditMode.Preview, null);
                gradientPanelProtocolBlank.Controls.Add(row);
                top += 23;
            }
            // The extra pixel brings the value up to the true bottom of the last row.
            return top + 1;
        }

        private string FieldCaption(string norm, string field)
        {
            string key = field;
            // N15 uses its own caption key for POM_MW_RISO. N14 uses "<field>N14" only when that
            // text exists, and the field name is the final fallback.
            if (norm == "N15" && field == "POM_MW_RISO")
                key = field + "_N15";
            else if (norm == "N14" && Program.Lang.ReadString("N00", field + "N14", "") != "")
                key = field + "N14";
            return Program.Lang.ReadString("N00", key, field);
        }

        /// <summary>Odczyt pola badania; null gdy go nie ma.</summary>
        protected string GetValue(string field)
        {
            return dane.GetFieldValue(field);
        }

        /// <summary>"True" → ikona pozytywna, "False" → negatywna, reszta → nie badano (jak w raportach).</summary>
        protected void GetResultIcon(ref Label label, string value)
        {
            bool wynik;
            // bool.TryParse ignores case and rejects null, so null, "" or any other text shows the
            // not-tested icon.
            Label wzor = !bool.TryParse(value, out wynik) ? labNOInspect : wynik ? labOKinspect : labNOTokInspect;
            label.Text = wzor.Text;
            label.ForeColor = wzor.ForeColor;
        }

        /// <summary>Kliknięcie ikony "pole_Checked": True → False → brak → True.</summary>
        protected void onIconTrueFalse_Click(object sender, EventArgs e)
        {
            Label icon = (Label)sender;
            // Strips the suffix, so "POM_WO_INNE_Checked" gives "POM_WO_INNE".
            string field = icon.Name.Substring(0, icon.Name.Length - "_Checked".Length);
            bool wynik;
            // The stored value cycles: unparsable becomes "True", True becomes "False", and False
            // becomes "".
            string value = !bool.TryParse(GetValue(field), out wynik) ? true.ToString() : wynik ? false.ToString() : "";
            dane.AddOrEditField(field, value);
            GetResultIcon(ref icon, value);
            UpdateOverallResult();
        }

        /// <summary>
        /// Po zmianie wyniku: w badaniu wpisanym ręcznie wynik ogólny POM_TF_TUZWP wynika z wyników
        /// formularza (negatywny, gdy choć jeden jest negatywny, pozytywny, gdy podane są pozytywne),
        /// potem ikony formularza pochodnego.
        /// </summary>
        protected void UpdateOverallResult()
        {
            // Only a full edit recalculates the overall result. Other modes keep the stored value.
            if (editMode == EditMode.FullEdit)
            {
                string wynik = "";
                // Not-tested icons are skipped, and once "False" is set it stays. For +, X, -, +
                // the result goes "True" then "False" and stays there. With every icon X, it
                // remains "".
                foreach (Label icon in resultIcons)
                    if (icon.Text != labNOInspect.Text && wynik != false.ToString())
                        wynik = (icon.Text == labOKinspect.Text).ToString();
                // Stored even when empty, which clears an earlier overall result.
                dane.AddOrEditField("POM_TF_TUZWP", wynik);
                if (overallIcon != null)
                    GetResultIcon(ref overallIcon, wynik);
            }
            UpdateChildCheckboxes();
        }

        /// <summary>Ikony dodane przez formularz pochodny.</summary>
        protected virtual void UpdateChildCheckboxes()
        {
        }

        /// <summary>Zdarzenia ikon dodanych przez formularz pochodny.</summary>
        protected virtual void AddChildEvents()
        {
        }

        protected void ReadSubTextFields()
        {
            // A missing remark shows as empty text. Setting Text in code leaves Modified false,
            // which AcceptChanges relies on.
            textBoxUwagi.Text = GetValue("POM_UWAGI") ?? "";
        }

        protected void UpdateRemarks()
        {
            dane.AddOrEditField("POM_UWAGI", textBoxUwagi.Text);
        }

        /// <summary>Przepisuje zmienione wartości pól edytowalnych do DataStorage.</summary>
        public void AcceptChanges()
        {
            foreach (KeyValuePair<string, TextBox> pole in editors)
            {
                // A missing stored value compares as "", so an untouched empty box writes nothing.
                if (pole.Value.Text != (GetValue(pole.Key) ?? ""))
                    dane.AddOrEditField(pole.Key, pole.Value.Text);
            }
            // Modified becomes true only after the user edits the remarks box.
            if (textBoxUwagi.Modified)
                UpdateRemarks();
        }

        private void onRibbonButtonOK_Click(object sender, EventArgs e)
        {
            // Values are copied first, so the caller reads updated data once the modal form closes
            // with OK.
            AcceptChanges();
            DialogResult = DialogResult.OK;
        }

        /// <summary>Legenda zawsze pod panelem daty.</summary>
        private void onData_LocationChanged(object sender, EventArgs e)
        {
            // With Data at 590 and height 50, the caption goes to 650 and the three legend rows to
            // 673, 691 and 708.
            int top = Data.Top + Data.Height + 10;
            labLegend.Top = top;
            labOKinspect.Top = labLegendItem0.Top = top + 23;
            labNOTokInspect.Top = labLegendItem1.Top = top + 41;
            labNOInspect.Top = labLegendItem2.Top = top + 58;
        }
    }
}
