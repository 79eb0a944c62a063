namespace PAT.Wydruk
{
    partial class frmStikerNumber
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStikerNumber));
            this.RowCounter = new System.Windows.Forms.NumericUpDown();
            this.ColumnCounter = new System.Windows.Forms.NumericUpDown();
            this.ColumnLabel = new System.Windows.Forms.Label();
            this.RowLabel = new System.Windows.Forms.Label();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.rBOK = new mRibbon.RibbonButton();
            this.rBCancel = new mRibbon.RibbonButton();
            this.ribbonPanel2 = new mRibbon.RibbonPanel(this.components);
            this.checkBoxColor = new System.Windows.Forms.CheckBox();
            this.panelColor = new System.Windows.Forms.Panel();
            this.textBoxCompanyName = new System.Windows.Forms.TextBox();
            this.PrintCompanyName = new System.Windows.Forms.CheckBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.RowCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnCounter)).BeginInit();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // RowCounter
            // 
            this.RowCounter.Location = new System.Drawing.Point(168, 12);
            this.RowCounter.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.RowCounter.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.RowCounter.Name = "RowCounter";
            this.RowCounter.Size = new System.Drawing.Size(38, 20);
            this.RowCounter.TabIndex = 0;
            this.RowCounter.TabStop = false;
            this.RowCounter.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ColumnCounter
            // 
            this.ColumnCounter.Location = new System.Drawing.Point(68, 12);
            this.ColumnCounter.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.ColumnCounter.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ColumnCounter.Name = "ColumnCounter";
            this.ColumnCounter.Size = new System.Drawing.Size(38, 20);
            this.ColumnCounter.TabIndex = 1;
            this.ColumnCounter.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ColumnLabel
            // 
            this.ColumnLabel.AutoSize = true;
            this.ColumnLabel.BackColor = System.Drawing.Color.Transparent;
            this.ColumnLabel.Location = new System.Drawing.Point(10, 15);
            this.ColumnLabel.Name = "ColumnLabel";
            this.ColumnLabel.Size = new System.Drawing.Size(35, 13);
            this.ColumnLabel.TabIndex = 2;
            this.ColumnLabel.Text = "label1";
            // 
            // RowLabel
            // 
            this.RowLabel.AutoSize = true;
            this.RowLabel.BackColor = System.Drawing.Color.Transparent;
            this.RowLabel.Location = new System.Drawing.Point(116, 15);
            this.RowLabel.Name = "RowLabel";
            this.RowLabel.Size = new System.Drawing.Size(35, 13);
            this.RowLabel.TabIndex = 3;
            this.RowLabel.Text = "label2";
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.rBOK);
            this.ribbonPanel1.Controls.Add(this.rBCancel);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 63);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(330, 53);
            this.ribbonPanel1.TabIndex = 5;
            // 
            // rBOK
            // 
            this.rBOK.BackColor = System.Drawing.Color.Transparent;
            this.rBOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.rBOK.IsFlat = true;
            this.rBOK.IsHover = false;
            this.rBOK.IsPressed = false;
            this.rBOK.Location = new System.Drawing.Point(148, 0);
            this.rBOK.Margin = new System.Windows.Forms.Padding(1);
            this.rBOK.Name = "rBOK";
            this.rBOK.Padding = new System.Windows.Forms.Padding(2);
            this.rBOK.Size = new System.Drawing.Size(91, 53);
            this.rBOK.TabIndex = 1;
            this.rBOK.Text = "rBOK";
            this.rBOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rBOK.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // rBCancel
            // 
            this.rBCancel.BackColor = System.Drawing.Color.Transparent;
            this.rBCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rBCancel.IsFlat = true;
            this.rBCancel.IsHover = false;
            this.rBCancel.IsPressed = false;
            this.rBCancel.Location = new System.Drawing.Point(239, 0);
            this.rBCancel.Margin = new System.Windows.Forms.Padding(1);
            this.rBCancel.Name = "rBCancel";
            this.rBCancel.Padding = new System.Windows.Forms.Padding(2);
            this.rBCancel.Size = new System.Drawing.Size(91, 53);
            this.rBCancel.TabIndex = 0;
            this.rBCancel.Text = "rBCancel";
            this.rBCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rBCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.ribbonPanel2.Controls.Add(this.checkBoxColor);
            this.ribbonPanel2.Controls.Add(this.panelColor);
            this.ribbonPanel2.Controls.Add(this.textBoxCompanyName);
            this.ribbonPanel2.Controls.Add(this.RowCounter);
            this.ribbonPanel2.Controls.Add(this.ColumnCounter);
            this.ribbonPanel2.Controls.Add(this.PrintCompanyName);
            this.ribbonPanel2.Controls.Add(this.ColumnLabel);
            this.ribbonPanel2.Controls.Add(this.RowLabel);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Flat = false;
            this.ribbonPanel2.FlatBorder = false;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Size = new System.Drawing.Size(330, 116);
            this.ribbonPanel2.TabIndex = 6;
            // 
            // checkBoxColor
            // 
            this.checkBoxColor.AutoSize = true;
            this.checkBoxColor.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxColor.Location = new System.Drawing.Point(222, 14);
            this.checkBoxColor.Name = "checkBoxColor";
            this.checkBoxColor.Size = new System.Drawing.Size(50, 17);
            this.checkBoxColor.TabIndex = 8;
            this.checkBoxColor.Text = "Color";
            this.checkBoxColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxColor.UseVisualStyleBackColor = false;
            this.checkBoxColor.CheckedChanged += new System.EventHandler(this.checkBoxColor_CheckedChanged);
            // 
            // panelColor
            // 
            this.panelColor.BackColor = System.Drawing.Color.Transparent;
            this.panelColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelColor.Location = new System.Drawing.Point(294, 11);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(33, 20);
            this.panelColor.TabIndex = 7;
            // 
            // textBoxCompanyName
            // 
            this.textBoxCompanyName.Location = new System.Drawing.Point(122, 38);
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            this.textBoxCompanyName.Size = new System.Drawing.Size(205, 20);
            this.textBoxCompanyName.TabIndex = 5;
            // 
            // PrintCompanyName
            // 
            this.PrintCompanyName.AutoSize = true;
            this.PrintCompanyName.BackColor = System.Drawing.Color.Transparent;
            this.PrintCompanyName.Location = new System.Drawing.Point(12, 40);
            this.PrintCompanyName.Name = "PrintCompanyName";
            this.PrintCompanyName.Size = new System.Drawing.Size(98, 17);
            this.PrintCompanyName.TabIndex = 4;
            this.PrintCompanyName.Text = "CompanyName";
            this.PrintCompanyName.UseVisualStyleBackColor = false;
            // 
            // frmStikerNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 116);
            this.Controls.Add(this.ribbonPanel1);
            this.Controls.Add(this.ribbonPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStikerNumber";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmStikerNumber_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.RowCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnCounter)).EndInit();
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            this.ribbonPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown RowCounter;
        private System.Windows.Forms.NumericUpDown ColumnCounter;
        private System.Windows.Forms.Label ColumnLabel;
        private System.Windows.Forms.Label RowLabel;
        private mRibbon.RibbonPanel ribbonPanel1;
        private mRibbon.RibbonButton rBOK;
        private mRibbon.RibbonButton rBCancel;
        private mRibbon.RibbonPanel ribbonPanel2;
        private System.Windows.Forms.CheckBox PrintCompanyName;
        private System.Windows.Forms.TextBox textBoxCompanyName;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.CheckBox checkBoxColor;
    }
}
