/*
 * Adds a new company record or edits an existing one through Program.CompaniesDatabase. The
 * two-argument constructor sets edit mode and the record ID, and Load uses that ID to fill the
 * text boxes. OK, or Enter while OK is enabled, saves the entered values and sets DialogResult to
 * OK on success or Cancel on failure. Escape and Cancel set Cancel.
 */
using System;
using System.Windows.Forms;

namespace PAT
{
    public partial class FrmDodajFirma : Form
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so Load skips the lookup.
        /// </summary>
        private string ID_Firmy;         public FrmDodajFirma()
        {
            InitializeComponent();
            this.Icon                   = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, "FrmDodajFirma");
            ProgramVisualStyle.SetStyleWindows(this);
        }

        /// <summary>
        /// Chaining to this() builds the controls first; Load runs later, when ID_Firmy is already
        /// set.
        /// </summary>
        public FrmDodajFirma(bool _edycja, string _ID_Firmy)
            : this()
        {
            edycja          = _edycja;
            ID_Firmy        = _ID_Firmy;
        }

        private bool edycja;

        private void GlassButtonOK_Click(object sender, EventArgs e)
        {
            OK_ButtonPress();
        }

        private void OK_ButtonPress()
        {
            try
            {
                // ModifyCompany reports success as a bool, while AddNewCompany returns a string
                // where any non-empty value counts as success.
                if (edycja == true)
                {
                    if (Program.CompaniesDatabase.ModifyCompany(ID_Firmy, GlassTextBoxNazwa.Text, GlassTextBoxMiasto.Text, GlassTextBoxUlica.Text, GlassTextBoxKodPocztowy.Text, GlassTextBoxTelefon.Text, GlassTextBoxEmail.Text, tBoxCompanyCode.Text) == true)
                       this.DialogResult = DialogResult.OK;
                    else
                        this.DialogResult = DialogResult.Cancel;
                }
                else
                    if (Program.CompaniesDatabase.AddNewCompany(GlassTextBoxNazwa.Text, GlassTextBoxMiasto.Text, GlassTextBoxKodPocztowy.Text, GlassTextBoxUlica.Text, GlassTextBoxTelefon.Text, GlassTextBoxEmail.Text, tBoxCompanyCode.Text) != "")
                        this.DialogResult = DialogResult.OK;
                    else
                        this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                // After an exception DialogResult is left unset, so the dialog does not close.
                Logger.LogError(ex);
            }
        }

        private void GlassButtonCancel_Click(object sender, EventArgs e)
        {
            Cancel_ButtonPress();
        }

        private void Cancel_ButtonPress()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void FrmDodajFirma_Load(object sender, EventArgs e)
        {
            string firm_nazwa, firm_miasto, firm_ulica, firm_kod_poczt, firm_telefon, firm_email, firma_kod;
            // If the ID is null or GetFirma returns false, the boxes keep their empty designer
            // text.
            if ((ID_Firmy != null) && (Program.CompaniesDatabase.GetFirma(ID_Firmy, out firm_nazwa, out firm_miasto, out firm_ulica, out firm_kod_poczt, out firm_telefon, out firm_email, out firma_kod) == true))
            {
                GlassTextBoxNazwa.Text      = firm_nazwa;
                GlassTextBoxMiasto.Text     = firm_miasto;
                GlassTextBoxUlica.Text      = firm_ulica;
                GlassTextBoxKodPocztowy.Text = firm_kod_poczt;
                GlassTextBoxTelefon.Text    = firm_telefon;
                GlassTextBoxEmail.Text      = firm_email;
                tBoxCompanyCode.Text        = firma_kod;
            }
        }

        private void GlassTextBoxNazwa_TextChanged(object sender, EventArgs e)
        {
            // Only spaces are removed before the length check. "  " gives 0 and disables OK, while
            // "A B" gives 2.
            GlassButtonOK.Enabled = GlassTextBoxNazwa.Text.Replace(" ", "").Length > 0;
        }

        private void FrmDodajFirma_KeyDown(object sender, KeyEventArgs e)
        {
            // The form receives these keys before the focused control because KeyPreview is true.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Matches the button's enabled state, so Enter cannot save a blank name.
                    if (GlassButtonOK.Enabled) OK_ButtonPress();
                    break;
                case Keys.Escape:
                    Cancel_ButtonPress();
                    break;
            }
        }
    }
}
