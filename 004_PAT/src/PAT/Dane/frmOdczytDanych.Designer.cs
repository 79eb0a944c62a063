namespace PAT.Dane
{
    partial class frmOdczytDanych
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOdczytDanych));
            this.gradientPanel1 = new System.Windows.Forms.Panel();
            this.pictureBoxGossen = new System.Windows.Forms.PictureBox();
            this.pictureBoxMetrel = new System.Windows.Forms.PictureBox();
            this.labelMeter = new System.Windows.Forms.Label();
            this.comboboxMeters = new System.Windows.Forms.ComboBox();
            this.labelCOM = new System.Windows.Forms.Label();
            this.labelCounterData = new System.Windows.Forms.Label();
            this.comboBoxCOM = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new VistaStyleProgressBar.ProgressBar();
            this.labelStan = new System.Windows.Forms.Label();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.ButtonStart = new mRibbon.RibbonButton();
            this.ButtonClose = new mRibbon.RibbonButton();
            this.labelMeterInfo = new System.Windows.Forms.Label();
            this.labelMeterInfoText = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGossen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMetrel)).BeginInit();
            this.ribbonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.labelMeterInfoText);
            this.gradientPanel1.Controls.Add(this.labelMeterInfo);
            this.gradientPanel1.Controls.Add(this.pictureBoxGossen);
            this.gradientPanel1.Controls.Add(this.pictureBoxMetrel);
            this.gradientPanel1.Controls.Add(this.labelMeter);
            this.gradientPanel1.Controls.Add(this.comboboxMeters);
            this.gradientPanel1.Controls.Add(this.labelCOM);
            this.gradientPanel1.Controls.Add(this.labelCounterData);
            this.gradientPanel1.Controls.Add(this.comboBoxCOM);
            this.gradientPanel1.Controls.Add(this.progressBar1);
            this.gradientPanel1.Controls.Add(this.labelStan);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(492, 132);
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.gradientPanel1_Paint);
            // 
            // pictureBoxGossen
            // 
            this.pictureBoxGossen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxGossen.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGossen.Image")));
            this.pictureBoxGossen.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxGossen.InitialImage")));
            this.pictureBoxGossen.Location = new System.Drawing.Point(3, 7);
            this.pictureBoxGossen.Name = "pictureBoxGossen";
            this.pictureBoxGossen.Size = new System.Drawing.Size(105, 80);
            this.pictureBoxGossen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxGossen.TabIndex = 9;
            this.pictureBoxGossen.TabStop = false;
            // 
            // pictureBoxMetrel
            // 
            this.pictureBoxMetrel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxMetrel.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMetrel.Image")));
            this.pictureBoxMetrel.InitialImage = null;
            this.pictureBoxMetrel.Location = new System.Drawing.Point(3, 7);
            this.pictureBoxMetrel.Name = "pictureBoxMetrel";
            this.pictureBoxMetrel.Size = new System.Drawing.Size(105, 80);
            this.pictureBoxMetrel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMetrel.TabIndex = 8;
            this.pictureBoxMetrel.TabStop = false;
            this.pictureBoxMetrel.Visible = false;
            // 
            // labelMeter
            // 
            this.labelMeter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMeter.Enabled = false;
            this.labelMeter.Location = new System.Drawing.Point(114, 9);
            this.labelMeter.Name = "labelMeter";
            this.labelMeter.Size = new System.Drawing.Size(146, 23);
            this.labelMeter.TabIndex = 6;
            this.labelMeter.Text = "labelMeter";
            this.labelMeter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboboxMeters
            // 
            this.comboboxMeters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboboxMeters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboboxMeters.FormattingEnabled = true;
            this.comboboxMeters.Location = new System.Drawing.Point(266, 9);
            this.comboboxMeters.Name = "comboboxMeters";
            this.comboboxMeters.Size = new System.Drawing.Size(174, 21);
            this.comboboxMeters.TabIndex = 5;
            this.comboboxMeters.SelectedValueChanged += new System.EventHandler(this.comboboxMeters_SelectedValueChanged);
            // 
            // labelCOM
            // 
            this.labelCOM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCOM.Enabled = false;
            this.labelCOM.Location = new System.Drawing.Point(114, 36);
            this.labelCOM.Name = "labelCOM";
            this.labelCOM.Size = new System.Drawing.Size(146, 23);
            this.labelCOM.TabIndex = 4;
            this.labelCOM.Text = "labelCOM";
            this.labelCOM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCounterData
            // 
            this.labelCounterData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCounterData.AutoSize = true;
            this.labelCounterData.Location = new System.Drawing.Point(177, 89);
            this.labelCounterData.Name = "labelCounterData";
            this.labelCounterData.Size = new System.Drawing.Size(40, 13);
            this.labelCounterData.TabIndex = 3;
            this.labelCounterData.Text = "           ";
            // 
            // comboBoxCOM
            // 
            this.comboBoxCOM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCOM.FormattingEnabled = true;
            this.comboBoxCOM.Location = new System.Drawing.Point(266, 36);
            this.comboBoxCOM.Name = "comboBoxCOM";
            this.comboBoxCOM.Size = new System.Drawing.Size(105, 21);
            this.comboBoxCOM.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.BackColor = System.Drawing.Color.Transparent;
            this.progressBar1.GlowWidth = 100;
            this.progressBar1.Location = new System.Drawing.Point(3, 105);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.PauseInterval = 1000;
            this.progressBar1.Size = new System.Drawing.Size(486, 19);
            this.progressBar1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Value = 100;
            this.progressBar1.Visible = false;
            // 
            // labelStan
            // 
            this.labelStan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStan.AutoSize = true;
            this.labelStan.Location = new System.Drawing.Point(12, 89);
            this.labelStan.Name = "labelStan";
            this.labelStan.Size = new System.Drawing.Size(19, 13);
            this.labelStan.TabIndex = 0;
            this.labelStan.Text = "    ";
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.ButtonStart);
            this.ribbonPanel1.Controls.Add(this.ButtonClose);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 132);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(492, 63);
            this.ribbonPanel1.TabIndex = 1;
            // 
            // ButtonStart
            // 
            this.ButtonStart.BackColor = System.Drawing.Color.Transparent;
            this.ButtonStart.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonStart.IsFlat = true;
            this.ButtonStart.IsHover = false;
            this.ButtonStart.IsPressed = false;
            this.ButtonStart.Location = new System.Drawing.Point(338, 0);
            this.ButtonStart.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonStart.Name = "ButtonStart";
            this.ButtonStart.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonStart.Size = new System.Drawing.Size(77, 63);
            this.ButtonStart.TabIndex = 1;
            this.ButtonStart.Text = "ribbonButtonStart";
            this.ButtonStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonStart.Click += new System.EventHandler(this.ButtonStart_Click);
            // 
            // ButtonClose
            // 
            this.ButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.ButtonClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonClose.IsFlat = true;
            this.ButtonClose.IsHover = false;
            this.ButtonClose.IsPressed = false;
            this.ButtonClose.Location = new System.Drawing.Point(415, 0);
            this.ButtonClose.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonClose.Size = new System.Drawing.Size(77, 63);
            this.ButtonClose.TabIndex = 0;
            this.ButtonClose.Text = "ButtonClose";
            this.ButtonClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // labelMeterInfo
            // 
            this.labelMeterInfo.AutoSize = true;
            this.labelMeterInfo.Location = new System.Drawing.Point(266, 65);
            this.labelMeterInfo.Name = "labelMeterInfo";
            this.labelMeterInfo.Size = new System.Drawing.Size(74, 13);
            this.labelMeterInfo.TabIndex = 10;
            this.labelMeterInfo.Text = "labelMeterInfo";
            // 
            // labelMeterInfoText
            // 
            this.labelMeterInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMeterInfoText.Enabled = false;
            this.labelMeterInfoText.Location = new System.Drawing.Point(114, 60);
            this.labelMeterInfoText.Name = "labelMeterInfoText";
            this.labelMeterInfoText.Size = new System.Drawing.Size(146, 23);
            this.labelMeterInfoText.TabIndex = 11;
            this.labelMeterInfoText.Text = "MeterInfo";
            this.labelMeterInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelMeterInfoText.Visible = false;
            // 
            // frmOdczytDanych
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 195);
            this.ControlBox = false;
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.ribbonPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOdczytDanych";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmOdczytDanych";
            this.Shown += new System.EventHandler(this.frmOdczytDanych_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOdczytDanych_FormClosed);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGossen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMetrel)).EndInit();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel gradientPanel1;
        private mRibbon.RibbonPanel ribbonPanel1;
        private System.Windows.Forms.Label labelStan;
        private mRibbon.RibbonButton ButtonClose;
        private VistaStyleProgressBar.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelCounterData;
        private System.Windows.Forms.ComboBox comboBoxCOM;
        private System.Windows.Forms.Label labelCOM;
        private System.Windows.Forms.Label labelMeter;
        private System.Windows.Forms.ComboBox comboboxMeters;
        private mRibbon.RibbonButton ButtonStart;
        private System.Windows.Forms.PictureBox pictureBoxGossen;
        private System.Windows.Forms.PictureBox pictureBoxMetrel;
        private System.Windows.Forms.Label labelMeterInfo;
        private System.Windows.Forms.Label labelMeterInfoText;
    }
}
