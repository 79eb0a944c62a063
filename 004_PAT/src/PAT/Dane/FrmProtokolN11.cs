using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PAT.Dane
{
    /// <summary>
    /// Protokół dla instalacji rozdzielczych wyposażonych w wyłączniki instalacyjne nie zawierających odbiorników
    /// </summary>
    partial class FrmProtokolN11 : FrmProtokol
    {
        #region Formularz

        internal FrmProtokolN11(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            //Wczytaj tekst w danym języku
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, "Raporty");
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, "FrmProtocol");

            //Przezwij element
            POM_TF_TFUP.Text = Program.Lang.ReadString("N00", "POM_TF_TFUP", "!!!"); //normalny tekst
            // Only the exact string "True" (bool.ToString()) selects the normal wording; any other
            // stored value, including an empty or missing one, selects the negated wording.
            if (GetValue("POM_TF_TUZWP") == true.ToString())
                POM_TF_TUZWP.Text = Program.Lang.ReadString("N00", "POM_TF_TUZWP", "!!!"); //normalny tekst
            else
                POM_TF_TUZWP.Text = Program.Lang.ReadString("N00", "POM_TF_TUZWP_NEG", "!!!"); //zaprzeczenie

            ReadSubTextFields();

            //Wyciągnij tytuł z ustawień programu - każdy wydruk może mieć swój tytuł
            string tytul = Program.Settings.ReadString("Raporty", dane.GetFieldValue("POM_Norma"), Program.Lang.ReadString("Raporty", "N1default", "!!!"));
            // When no title is configured for this standard, the N1default text is used.
            ShowMeasurementInformation(tytul, infoUrzadzenia);
            // Keeps the window 100 px shorter than the primary screen's working area.
            Height = Screen.PrimaryScreen.WorkingArea.Height - 100;

            PrzezwijElementy();

            // Click handlers are attached only above Preview, so in preview mode the result icons
            // cannot be toggled.
            if (editMode > EditMode.Preview)
                AddChildEvents();
        }

        /// <summary>
        /// przezwij elementy określone rodzajem formularza
        /// </summary>
        protected void PrzezwijElementy()
        {
            //Oświetlenie awaryjne, bezpieczeństwa, szpitalne, budowlane
            POM_WO_OIEUBZ.Text = Program.Lang.ReadString("N00", "POM_WO_OIEUBZ_1", "!!!");
            POM_WO_SIBZ.Text = Program.Lang.ReadString("N00", "POM_WO_SIBZ_1", "!!!");
            POM_WO_SZBZ.Text = Program.Lang.ReadString("N00", "POM_WO_SZBZ_1", "!!!");
            POM_WO_SPWOGBZ.Text = Program.Lang.ReadString("N00", "POM_WO_SPWOGBZ_1", "!!!");

            // Controls.Find searches nested containers; the guard leaves the text untouched when
            // this layout has no such control.
            if (Controls.Find("POM_MW_EGA", true).Length > 0)
                Controls.Find("POM_MW_EGA", true)[0].Text = Program.Lang.ReadString("N00", "POM_MW_EGA_11", "!!!");
        }
        #endregion

        #region ShowMeasurementInformation()
        /// <summary>
        /// Function shows all measurements made for selected device
        /// </summary>
        protected override int ShowMeasurementInformation(string tytul, DeviceInfo infoUrzadzenia)
        {
            //Dodaj do listy dodatkowych pól nie-edytowalnych
            hiddenFields.Add("POM_TF_TFUP");            //Tekst
            hiddenFields.Add("POM_TF_TUZWP");           //Tekst
            hiddenFields.Add("POM_UWAGI");              //Uwagi
            hiddenFields.Add("POM_DataPomiaru2");       //Pomiary wykonał
            hiddenFields.Add("POM_CzasPomiaru2");       //Pomiary wykonał
            resultIcons.Add(POM_TF_TFUP_Checked);       //Wynik ogólny wynika też z tego testu

            //wywołaj metodę przodka
            base.ShowMeasurementInformation(tytul, infoUrzadzenia);

            //Tabelka z wynikami
            int top = CreateMeasurementsTable("N11");
            // Each section is stacked under the one above it, starting from the bottom of the
            // measurement table. The -1 offsets overlap adjacent FixedSingle borders so they draw
            // as one line; changing a panel's height moves everything below it.
            panel18.Top = top - 1;                                  //Pozycja Y dla Warunki pracy
            panel10a.Top = panel18.Top + panel18.Height - 1;        //Najpierw najwyższy element dopasuj (stopki)
            panel11a.Top = panel10a.Top + panel10a.Height - 1;      //Pozycja Y dla UWAGI
            Data.Top = panel11a.Top + panel11a.Height + 1;          //Pozycja Y dla DATA

            //Dopasuj wysokość całego okna
            gradientPanelProtocolBlank.Height = Data.Top + Data.Height + 30 + 100;

            // Uaktualnij checkboxy dla panelu 2 itd.
            UpdateChildCheckboxes();
            // Always returns 0.
            return 0;
        }

        #endregion

        #region UpdateChildCheckboxes()
        /// <summary>
        /// Odczytaj z bazy dany wynik i przypisz do kontrolki
        /// </summary>
        protected override void UpdateChildCheckboxes()
        {
            GetResultIcon(ref POM_TF_TFUP_Checked, GetValue("POM_TF_TFUP"));
            GetResultIcon(ref POM_TF_TUZWP_Checked, GetValue("POM_TF_TUZWP"));
            //Przezwij elementy jeżeli wyświetlenie negatywne
            if (GetValue("POM_TF_TUZWP") == true.ToString())
                POM_TF_TUZWP.Text = Program.Lang.ReadString("N00", "POM_TF_TUZWP", "!!!"); //normalny tekst
            else
                POM_TF_TUZWP.Text = Program.Lang.ReadString("N00", "POM_TF_TUZWP_NEG", "!!!");
        }

        #endregion

        #region AddChildEvents()
        /// <summary>
        /// Dodaj zdarzenia dla narysowanych checboksów
        /// </summary>
        protected override void AddChildEvents()
        {
            POM_TF_TFUP_Checked.Click += new EventHandler(onIconTrueFalse_Click);
            POM_TF_TUZWP_Checked.Click += new EventHandler(onIconTrueFalse_Click);
        }

        #endregion

        /// <summary>
        /// TextBox.Modified is set only by user edits, so remarks are written back only when the
        /// user actually changed them.
        /// </summary>
        private void ribbonButtonOK_Click(object sender, EventArgs e)
        {
            //jedli zmieniono notatki to tylko uaktualnij zmiany
            if (this.textBoxUwagi.Modified == true)
                UpdateRemarks();
        }
    }
}
