namespace PAT
{
    partial class FrmKatalogBazy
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKatalogBazy));
            this.FlatPanel1 = new System.Windows.Forms.Panel();
            this.labCompanyDatabase = new System.Windows.Forms.Label();
            this.ButtonOpenDemo = new mRibbon.RibbonButton();
            this.ButtonNewAuto = new mRibbon.RibbonButton();
            this.ButtonClose = new mRibbon.RibbonButton();
            this.ribbonLine2 = new mRibbon.RibbonLine();
            this.ribbonLine1 = new mRibbon.RibbonLine();
            this.ButtonNewManual = new mRibbon.RibbonButton();
            this.ButtonOpen = new mRibbon.RibbonButton();
            this.linkDbPath = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.FlatPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // FlatPanel1
            // 
            this.FlatPanel1.Controls.Add(this.labCompanyDatabase);
            this.FlatPanel1.Controls.Add(this.ButtonOpenDemo);
            this.FlatPanel1.Controls.Add(this.ButtonNewAuto);
            this.FlatPanel1.Controls.Add(this.ButtonClose);
            this.FlatPanel1.Controls.Add(this.ribbonLine2);
            this.FlatPanel1.Controls.Add(this.ribbonLine1);
            this.FlatPanel1.Controls.Add(this.ButtonNewManual);
            this.FlatPanel1.Controls.Add(this.ButtonOpen);
            this.FlatPanel1.Controls.Add(this.linkDbPath);
            this.FlatPanel1.Controls.Add(this.pictureBox1);
            this.FlatPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlatPanel1.Location = new System.Drawing.Point(0, 0);
            this.FlatPanel1.Name = "FlatPanel1";
            this.FlatPanel1.Size = new System.Drawing.Size(585, 353);
            this.FlatPanel1.TabIndex = 0;
            // 
            // labCompanyDatabase
            // 
            this.labCompanyDatabase.AutoSize = true;
            this.labCompanyDatabase.Location = new System.Drawing.Point(133, 9);
            this.labCompanyDatabase.Name = "labCompanyDatabase";
            this.labCompanyDatabase.Size = new System.Drawing.Size(111, 13);
            this.labCompanyDatabase.TabIndex = 5;
            this.labCompanyDatabase.Text = "labCompanyDatabase";
            // 
            // ButtonOpenDemo
            // 
            this.ButtonOpenDemo.Image = ((System.Drawing.Image)(resources.GetObject("ButtonOpenDemo.Image")));
            this.ButtonOpenDemo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonOpenDemo.IsFlat = false;
            this.ButtonOpenDemo.IsHover = false;
            this.ButtonOpenDemo.IsPressed = false;
            this.ButtonOpenDemo.Location = new System.Drawing.Point(358, 101);
            this.ButtonOpenDemo.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonOpenDemo.Name = "ButtonOpenDemo";
            this.ButtonOpenDemo.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonOpenDemo.Size = new System.Drawing.Size(214, 68);
            this.ButtonOpenDemo.TabIndex = 1;
            this.ButtonOpenDemo.Text = "ButtonOpenDemo";
            this.ButtonOpenDemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonOpenDemo.Click += new System.EventHandler(this.ButtonOpenDemo_Click);
            // 
            // ButtonNewAuto
            // 
            this.ButtonNewAuto.Image = ((System.Drawing.Image)(resources.GetObject("ButtonNewAuto.Image")));
            this.ButtonNewAuto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonNewAuto.IsFlat = false;
            this.ButtonNewAuto.IsHover = false;
            this.ButtonNewAuto.IsPressed = false;
            this.ButtonNewAuto.Location = new System.Drawing.Point(132, 101);
            this.ButtonNewAuto.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonNewAuto.Name = "ButtonNewAuto";
            this.ButtonNewAuto.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonNewAuto.Size = new System.Drawing.Size(201, 68);
            this.ButtonNewAuto.TabIndex = 0;
            this.ButtonNewAuto.Text = "ButtonNewAuto";
            this.ButtonNewAuto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonNewAuto.Click += new System.EventHandler(this.onButtonNewAuto_Click);
            // 
            // ButtonClose
            // 
            this.ButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("ButtonClose.Image")));
            this.ButtonClose.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ButtonClose.IsFlat = false;
            this.ButtonClose.IsHover = false;
            this.ButtonClose.IsPressed = false;
            this.ButtonClose.Location = new System.Drawing.Point(398, 286);
            this.ButtonClose.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonClose.Size = new System.Drawing.Size(181, 57);
            this.ButtonClose.TabIndex = 4;
            this.ButtonClose.Text = "ButtonClose";
            this.ButtonClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // ribbonLine2
            // 
            this.ribbonLine2.Location = new System.Drawing.Point(12, 264);
            this.ribbonLine2.Name = "ribbonLine2";
            this.ribbonLine2.Polozenie = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.ribbonLine2.Size = new System.Drawing.Size(567, 18);
            this.ribbonLine2.TabIndex = 3;
            this.ribbonLine2.Text = "ribbonLine2";
            // 
            // ribbonLine1
            // 
            this.ribbonLine1.BackColor = System.Drawing.Color.Transparent;
            this.ribbonLine1.Location = new System.Drawing.Point(12, 86);
            this.ribbonLine1.Name = "ribbonLine1";
            this.ribbonLine1.Polozenie = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.ribbonLine1.Size = new System.Drawing.Size(567, 11);
            this.ribbonLine1.TabIndex = 2;
            this.ribbonLine1.Text = "ribbonLine1";
            // 
            // ButtonNewManual
            // 
            this.ButtonNewManual.Image = ((System.Drawing.Image)(resources.GetObject("ButtonNewManual.Image")));
            this.ButtonNewManual.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonNewManual.IsFlat = false;
            this.ButtonNewManual.IsHover = false;
            this.ButtonNewManual.IsPressed = false;
            this.ButtonNewManual.Location = new System.Drawing.Point(130, 192);
            this.ButtonNewManual.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonNewManual.Name = "ButtonNewManual";
            this.ButtonNewManual.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonNewManual.Size = new System.Drawing.Size(203, 68);
            this.ButtonNewManual.TabIndex = 2;
            this.ButtonNewManual.Text = "ButtonNewManual";
            this.ButtonNewManual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonNewManual.Click += new System.EventHandler(this.ButtonNew_Click);
            // 
            // ButtonOpen
            // 
            this.ButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("ButtonOpen.Image")));
            this.ButtonOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonOpen.IsFlat = false;
            this.ButtonOpen.IsHover = false;
            this.ButtonOpen.IsPressed = false;
            this.ButtonOpen.Location = new System.Drawing.Point(358, 192);
            this.ButtonOpen.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonOpen.Name = "ButtonOpen";
            this.ButtonOpen.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonOpen.Size = new System.Drawing.Size(214, 68);
            this.ButtonOpen.TabIndex = 3;
            this.ButtonOpen.Text = "ButtonOpen";
            this.ButtonOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonOpen.Click += new System.EventHandler(this.ButtonOpen_Click);
            // 
            // linkDbPath
            // 
            this.linkDbPath.AutoSize = true;
            this.linkDbPath.Location = new System.Drawing.Point(136, 26);
            this.linkDbPath.Name = "linkDbPath";
            this.linkDbPath.Size = new System.Drawing.Size(59, 13);
            this.linkDbPath.TabIndex = 6;
            this.linkDbPath.TabStop = true;
            this.linkDbPath.Text = "linkDbPath";
            this.linkDbPath.Visible = false;
            this.linkDbPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDbPath_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(84, 76);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // FrmKatalogBazy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 353);
            this.ControlBox = false;
            this.Controls.Add(this.FlatPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmKatalogBazy";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmKatalogBazy";
            this.FlatPanel1.ResumeLayout(false);
            this.FlatPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel FlatPanel1;
        private mRibbon.RibbonLine ribbonLine1;
        private mRibbon.RibbonButton ButtonNewManual;
        private mRibbon.RibbonButton ButtonOpen;
        private mRibbon.RibbonButton ButtonClose;
        private mRibbon.RibbonLine ribbonLine2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label labCompanyDatabase;
        private mRibbon.RibbonButton ButtonNewAuto;
        private mRibbon.RibbonButton ButtonOpenDemo;
        private System.Windows.Forms.LinkLabel linkDbPath;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
