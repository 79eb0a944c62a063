/*
 * Shows a dialog where the user picks a column value (1 to 4) and a row value (1 to 12), chooses
 * whether to print a company name, and can pick a sticker colour. Opening the dialog resets the
 * stored sticker colour to the default. The colour is written to Program.Settings as soon as it is
 * picked. The column, row and company-name settings are stored only when OK is clicked. Cancel and
 * Escape only set DialogResult to Cancel.
 */
using System;
using System.Windows.Forms;

namespace PAT.Wydruk
{
    public partial class frmStikerNumber : Form
    {
        /// <summary>
        /// Set only by ButtonOk_Click, so both stay 0 if the dialog is cancelled.
        /// </summary>
        public int Column, Row;

        #region frmStikerNumber

        public frmStikerNumber()
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            ProgramVisualStyle.SetStyleWindows(this);
            LoadLocalisedStrings();
            textBoxCompanyName.Text = GetCompanyName();
            // The colour checkbox starts unchecked, so the stored colour is reset to match it and
            // no colour carries over from an earlier session.
            Program.Settings.StickersColor = Settings.StickersDefaultColor;

            // Sets the starting enabled state; the handler below keeps the text box in step after
            // that.
            PrintCompanyName.Checked = textBoxCompanyName.Enabled = Program.Settings.StickersPrintCompanyName;
            PrintCompanyName.CheckedChanged += (d, e) =>
                {
                    textBoxCompanyName.Enabled = PrintCompanyName.Checked;
                };
        }

        private string GetCompanyName()
        {
            // A null or empty saved name falls back to Program.RegByName.
            if (string.IsNullOrEmpty(Program.Settings.StickersCompanyName))
            {
                return Program.RegByName;
            }
            else
            {
                return Program.Settings.StickersCompanyName;
            }
        }

        private void LoadLocalisedStrings()
        {
            // "!!!" is shown for any key that is missing from the language data.
            ColumnLabel.Text = Program.Lang.ReadString("Stickers", "frmStikerNumberColumnLabel", "!!!");
            RowLabel.Text = Program.Lang.ReadString("Stickers", "frmStikerNumberRowLabel", "!!!");
            rBOK.Text = Program.Lang.ReadString("Stickers", "frmStikerNumberOK", "!!!");
            rBCancel.Text = Program.Lang.ReadString("Stickers", "frmStikerNumberCancel", "!!!");
            this.Text = Program.Lang.ReadString("Stickers", "frmStikerNumberText", "!!!");
            PrintCompanyName.Text = Program.Lang.ReadString("Stickers", "PrintCompanyName", "!!!");
            checkBoxColor.Text = Program.Lang.ReadString("Stickers", "checkBoxColor", "!!!");

        }
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            Column = (int)ColumnCounter.Value;
            Row = (int)RowCounter.Value;
            // The name is saved even when PrintCompanyName is unchecked.
            Program.Settings.StickersCompanyName = textBoxCompanyName.Text;
            Program.Settings.StickersPrintCompanyName = PrintCompanyName.Checked;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion

        private void checkBoxColor_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxColor.Checked)
            {
                // If the colour dialog is cancelled, the box stays checked but the colour stays at
                // the default.
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    panelColor.BackColor = colorDialog1.Color;
                    // ToArgb returns a signed int, and the uint cast keeps the same bits for the
                    // MigraDoc colour.
                    Program.Settings.StickersColor = new MigraDocCore.DocumentObjectModel.Color((uint)colorDialog1.Color.ToArgb());
                }
            }
            else
            {
                // The preview is cleared and StickersColor goes back to the default.
                panelColor.BackColor = System.Drawing.Color.Transparent;
                Program.Settings.StickersColor = Settings.StickersDefaultColor;
            }
        }

        private void frmStikerNumber_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // KeyPreview is set in the designer, so Escape is caught here even when a child
                // control has focus.
                DialogResult = DialogResult.Cancel;
                Close();
                this.Dispose();
            }
        }
    }
}
