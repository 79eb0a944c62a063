/*
 * Dialog for choosing or typing a meter name from the "Meters" list kept by Program.Dictionaries.
 * The constructor loads and binds that list, and the OK handler stores the trimmed text in
 * SelectedMeter, adds it to the list and may drop one entry. It then closes with DialogResult.OK
 * so the caller can read SelectedMeter.
 */
namespace PAT.Forms
{
    using ComponentFactory.Krypton.Toolkit;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SelectMeter : KryptonForm
    {
        private IContainer components;
        private ClassSlowniki dictionaries;
        private string dictionaryName = "Meters";
        private KryptonPanel kryptonPanel1;
        private KryptonComboBox ComboBoxMeters;
        private KryptonButton ButtonOK;
        private KryptonLabel LabelText;
        private List<string> meters;
        public string SelectedMeter;

        public SelectMeter(string OwnerName)
        {
            this.InitializeComponent();
            this.dictionaries = Program.Dictionaries;
            this.LabelText.Text = Program.lang.ReadString(OwnerName, "NewMeterName", "NewMeterName!!!");
            this.meters = this.dictionaries.DajSlownik(this.dictionaryName);
            // The order is reversed before binding, so the combo box shows the entries
            // last-to-first.
            this.meters.Reverse();
            this.ComboBoxMeters.DataSource = this.meters;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            this.SelectedMeter = this.ComboBoxMeters.Text.Trim();
            // Blank or whitespace-only text is not stored, but the dialog still closes with OK and
            // an empty SelectedMeter.
            if (!string.IsNullOrEmpty(this.SelectedMeter))
            {
                this.dictionaries.DodajDoSlownika(this.dictionaryName, this.SelectedMeter);
            }

            // This checks the list loaded at construction: with 9 entries it removes meters[8],
            // the last one shown.
            if (this.meters.Count > 8)
            {
                this.dictionaries.UsunZeSlownika(this.dictionaryName, this.meters[this.meters.Count - 1].ToString());
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectMeter));
            this.kryptonPanel1 = new KryptonPanel();
            this.ButtonOK = new KryptonButton();
            this.ComboBoxMeters = new KryptonComboBox();
            this.LabelText = new KryptonLabel();
            ((ISupportInitialize)this.kryptonPanel1).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((ISupportInitialize)this.ComboBoxMeters).BeginInit();
            base.SuspendLayout();
            this.kryptonPanel1.Controls.Add(this.LabelText);
            this.kryptonPanel1.Controls.Add(this.ComboBoxMeters);
            this.kryptonPanel1.Controls.Add(this.ButtonOK);
            this.kryptonPanel1.Dock = DockStyle.Fill;
            this.kryptonPanel1.Location = new Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new Size(0x17e, 110);
            this.kryptonPanel1.TabIndex = 0;
            this.ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonOK.Location = new Point(0x12d, 0x3d);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new Size(0x45, 0x25);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Values.Text = "OK";
            this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
            this.ComboBoxMeters.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.ComboBoxMeters.DropDownWidth = 0x166;
            this.ComboBoxMeters.Location = new Point(12, 0x21);
            this.ComboBoxMeters.Name = "ComboBoxMeters";
            this.ComboBoxMeters.Size = new Size(0x166, 0x16);
            this.ComboBoxMeters.TabIndex = 1;
            this.LabelText.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.LabelText.AutoSize = false;
            this.LabelText.Location = new Point(13, 8);
            this.LabelText.Name = "LabelText";
            this.LabelText.Size = new Size(0x165, 0x19);
            this.LabelText.TabIndex = 2;
            this.LabelText.Values.Text = "LabelText";
            base.AcceptButton = this.ButtonOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x17e, 110);
            base.Controls.Add(this.kryptonPanel1);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "SelectMeter";
            base.StartPosition = FormStartPosition.CenterParent;
            base.TopMost = true;
            ((ISupportInitialize)this.kryptonPanel1).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.ComboBoxMeters).EndInit();
            base.ResumeLayout(false);
        }
    }
}
