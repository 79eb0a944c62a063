namespace PAT
{
    partial class FrmDataGridViewConfig
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDataGridViewConfig));
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.ribbonButtonDefault = new mRibbon.RibbonButton();
            this.ribbonButtonCancel = new mRibbon.RibbonButton();
            this.ribbonButtonOk = new mRibbon.RibbonButton();
            this.ribbonButtonDown = new mRibbon.RibbonButton();
            this.ribbonButtonUp = new mRibbon.RibbonButton();
            this.FlatPanel1 = new System.Windows.Forms.Panel();
            this.ribbonPanel1.SuspendLayout();
            this.FlatPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.IntegralHeight = false;
            this.checkedListBox1.Location = new System.Drawing.Point(5, 5);
            this.checkedListBox1.Margin = new System.Windows.Forms.Padding(5);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(232, 260);
            this.checkedListBox1.TabIndex = 0;
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            this.checkedListBox1.SelectedValueChanged += new System.EventHandler(this.checkedListBox1_SelectedValueChanged);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.ribbonButtonDefault);
            this.ribbonPanel1.Controls.Add(this.ribbonButtonCancel);
            this.ribbonPanel1.Controls.Add(this.ribbonButtonOk);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 270);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(292, 65);
            this.ribbonPanel1.TabIndex = 3;
            // 
            // ribbonButtonDefault
            // 
            this.ribbonButtonDefault.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonDefault.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonButtonDefault.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonDefault.Image")));
            this.ribbonButtonDefault.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ribbonButtonDefault.IsFlat = true;
            this.ribbonButtonDefault.IsHover = false;
            this.ribbonButtonDefault.IsPressed = false;
            this.ribbonButtonDefault.Location = new System.Drawing.Point(0, 0);
            this.ribbonButtonDefault.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonDefault.Name = "ribbonButtonDefault";
            this.ribbonButtonDefault.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonDefault.Size = new System.Drawing.Size(77, 65);
            this.ribbonButtonDefault.TabIndex = 2;
            this.ribbonButtonDefault.Text = "ribbonButtonDefault";
            this.ribbonButtonDefault.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonDefault.Click += new System.EventHandler(this.ribbonButtonDefault_Click);
            // 
            // ribbonButtonCancel
            // 
            this.ribbonButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ribbonButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonCancel.Image")));
            this.ribbonButtonCancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ribbonButtonCancel.IsFlat = true;
            this.ribbonButtonCancel.IsHover = false;
            this.ribbonButtonCancel.IsPressed = false;
            this.ribbonButtonCancel.Location = new System.Drawing.Point(138, 0);
            this.ribbonButtonCancel.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonCancel.Name = "ribbonButtonCancel";
            this.ribbonButtonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonCancel.Size = new System.Drawing.Size(77, 65);
            this.ribbonButtonCancel.TabIndex = 0;
            this.ribbonButtonCancel.Text = "ribbonButtonCancel";
            this.ribbonButtonCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonCancel.Click += new System.EventHandler(this.ribbonButton1_Click);
            // 
            // ribbonButtonOk
            // 
            this.ribbonButtonOk.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.ribbonButtonOk.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonOk.Image")));
            this.ribbonButtonOk.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ribbonButtonOk.IsFlat = true;
            this.ribbonButtonOk.IsHover = false;
            this.ribbonButtonOk.IsPressed = false;
            this.ribbonButtonOk.Location = new System.Drawing.Point(215, 0);
            this.ribbonButtonOk.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonOk.Name = "ribbonButtonOk";
            this.ribbonButtonOk.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonOk.Size = new System.Drawing.Size(77, 65);
            this.ribbonButtonOk.TabIndex = 1;
            this.ribbonButtonOk.Text = "ribbonButtonOk";
            this.ribbonButtonOk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonOk.Click += new System.EventHandler(this.ribbonButtonOk_Click);
            // 
            // ribbonButtonDown
            // 
            this.ribbonButtonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonButtonDown.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonDown.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonDown.Image")));
            this.ribbonButtonDown.IsFlat = false;
            this.ribbonButtonDown.IsHover = false;
            this.ribbonButtonDown.IsPressed = false;
            this.ribbonButtonDown.Location = new System.Drawing.Point(243, 131);
            this.ribbonButtonDown.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonDown.Name = "ribbonButtonDown";
            this.ribbonButtonDown.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonDown.Size = new System.Drawing.Size(42, 54);
            this.ribbonButtonDown.TabIndex = 2;
            this.ribbonButtonDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonDown.Click += new System.EventHandler(this.ribbonButton3_Click);
            // 
            // ribbonButtonUp
            // 
            this.ribbonButtonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonButtonUp.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonUp.Image")));
            this.ribbonButtonUp.IsFlat = false;
            this.ribbonButtonUp.IsHover = false;
            this.ribbonButtonUp.IsPressed = false;
            this.ribbonButtonUp.Location = new System.Drawing.Point(243, 75);
            this.ribbonButtonUp.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonUp.Name = "ribbonButtonUp";
            this.ribbonButtonUp.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonUp.Size = new System.Drawing.Size(42, 54);
            this.ribbonButtonUp.TabIndex = 1;
            this.ribbonButtonUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonUp.Click += new System.EventHandler(this.ribbonButton2_Click);
            // 
            // FlatPanel1
            // 
            this.FlatPanel1.Controls.Add(this.checkedListBox1);
            this.FlatPanel1.Controls.Add(this.ribbonButtonDown);
            this.FlatPanel1.Controls.Add(this.ribbonButtonUp);
            this.FlatPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlatPanel1.Location = new System.Drawing.Point(0, 0);
            this.FlatPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.FlatPanel1.Name = "FlatPanel1";
            this.FlatPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.FlatPanel1.Size = new System.Drawing.Size(292, 270);
            this.FlatPanel1.TabIndex = 4;
            // 
            // FrmDataGridViewConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 335);
            this.ControlBox = false;
            this.Controls.Add(this.FlatPanel1);
            this.Controls.Add(this.ribbonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDataGridViewConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustaw Tabele";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmDataGridViewConfig_KeyUp);
            this.ribbonPanel1.ResumeLayout(false);
            this.FlatPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private mRibbon.RibbonPanel ribbonPanel1;
        private mRibbon.RibbonButton ribbonButtonDown;
        private mRibbon.RibbonButton ribbonButtonUp;
        private mRibbon.RibbonButton ribbonButtonCancel;
        private mRibbon.RibbonButton ribbonButtonOk;
        private System.Windows.Forms.Panel FlatPanel1;
        private mRibbon.RibbonButton ribbonButtonDefault;
    }
}
