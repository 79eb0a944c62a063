namespace PAT
{
    partial class FrmFirma
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private mRibbon.RibbonPanel ribbonPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private mRibbon.RibbonButton GlassButtonOK;
        private mRibbon.RibbonButton GlassButtonCancel;
        private mRibbon.RibbonPanel ribbonPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowPanelMenu1;
        private mRibbon.RibbonButton GlassButtonDodaj;
        private mRibbon.RibbonButton GlassButtonEdytuj;
        private mRibbon.RibbonButton GlassButtonUsun;
        private System.Windows.Forms.Panel SearchPanel;
        private System.Windows.Forms.PictureBox SearchButton;
        private System.Windows.Forms.TextBox searchTextBox;
        public System.Windows.Forms.DataGridView GlassDataGridViewFirmy;

        /// <summary>
        /// Wyczyść wszystkich używane zasoby
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PAT.FrmFirma));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ribbonPanel2 = new mRibbon.RibbonPanel(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.GlassButtonOK = new mRibbon.RibbonButton();
            this.GlassButtonCancel = new mRibbon.RibbonButton();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.flowPanelMenu1 = new System.Windows.Forms.FlowLayoutPanel();
            this.GlassButtonDodaj = new mRibbon.RibbonButton();
            this.GlassButtonEdytuj = new mRibbon.RibbonButton();
            this.GlassButtonUsun = new mRibbon.RibbonButton();
            this.SearchPanel = new System.Windows.Forms.Panel();
            this.SearchButton = new System.Windows.Forms.PictureBox();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.GlassDataGridViewFirmy = new System.Windows.Forms.DataGridView();
            this.ribbonPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.flowPanelMenu1.SuspendLayout();
            this.SearchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlassDataGridViewFirmy)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.Controls.Add(this.flowLayoutPanel1);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel2.Flat = false;
            this.ribbonPanel2.FlatBorder = false;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 376);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Size = new System.Drawing.Size(594, 72);
            this.ribbonPanel2.TabIndex = 27;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.GlassButtonOK);
            this.flowLayoutPanel1.Controls.Add(this.GlassButtonCancel);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(594, 72);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // GlassButtonOK
            // 
            this.GlassButtonOK.Enabled = false;
            this.GlassButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonOK.Image")));
            this.GlassButtonOK.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonOK.IsFlat = true;
            this.GlassButtonOK.IsHover = false;
            this.GlassButtonOK.IsPressed = false;
            this.GlassButtonOK.Location = new System.Drawing.Point(507, 1);
            this.GlassButtonOK.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonOK.Name = "GlassButtonOK";
            this.GlassButtonOK.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonOK.Size = new System.Drawing.Size(86, 71);
            this.GlassButtonOK.TabIndex = 1;
            this.GlassButtonOK.Text = "GlassButtonOK";
            this.GlassButtonOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonOK.Click += new System.EventHandler(this.GlassButtonOK_Click);
            // 
            // GlassButtonCancel
            // 
            this.GlassButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonCancel.Image")));
            this.GlassButtonCancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonCancel.IsFlat = true;
            this.GlassButtonCancel.IsHover = false;
            this.GlassButtonCancel.IsPressed = false;
            this.GlassButtonCancel.Location = new System.Drawing.Point(419, 1);
            this.GlassButtonCancel.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonCancel.Name = "GlassButtonCancel";
            this.GlassButtonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonCancel.Size = new System.Drawing.Size(86, 71);
            this.GlassButtonCancel.TabIndex = 0;
            this.GlassButtonCancel.Text = "GlassButtonCancel";
            this.GlassButtonCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonCancel.Click += new System.EventHandler(this.GlassButtonCancel_Click);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.flowPanelMenu1);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(594, 85);
            this.ribbonPanel1.TabIndex = 26;
            // 
            // flowPanelMenu1
            // 
            this.flowPanelMenu1.BackColor = System.Drawing.Color.Transparent;
            this.flowPanelMenu1.Controls.Add(this.GlassButtonDodaj);
            this.flowPanelMenu1.Controls.Add(this.GlassButtonEdytuj);
            this.flowPanelMenu1.Controls.Add(this.GlassButtonUsun);
            this.flowPanelMenu1.Controls.Add(this.SearchPanel);
            this.flowPanelMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanelMenu1.Location = new System.Drawing.Point(0, 0);
            this.flowPanelMenu1.Name = "flowPanelMenu1";
            this.flowPanelMenu1.Size = new System.Drawing.Size(594, 85);
            this.flowPanelMenu1.TabIndex = 0;
            // 
            // GlassButtonDodaj
            // 
            this.GlassButtonDodaj.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonDodaj.Image")));
            this.GlassButtonDodaj.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonDodaj.IsFlat = true;
            this.GlassButtonDodaj.IsHover = false;
            this.GlassButtonDodaj.IsPressed = false;
            this.GlassButtonDodaj.Location = new System.Drawing.Point(1, 1);
            this.GlassButtonDodaj.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonDodaj.Name = "GlassButtonDodaj";
            this.GlassButtonDodaj.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonDodaj.Size = new System.Drawing.Size(76, 80);
            this.GlassButtonDodaj.TabIndex = 2;
            this.GlassButtonDodaj.Text = "GlassButtonDodaj";
            this.GlassButtonDodaj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonDodaj.Click += new System.EventHandler(this.DodajFirme_Click);
            // 
            // GlassButtonEdytuj
            // 
            this.GlassButtonEdytuj.Enabled = false;
            this.GlassButtonEdytuj.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonEdytuj.Image")));
            this.GlassButtonEdytuj.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonEdytuj.IsFlat = true;
            this.GlassButtonEdytuj.IsHover = false;
            this.GlassButtonEdytuj.IsPressed = false;
            this.GlassButtonEdytuj.Location = new System.Drawing.Point(79, 1);
            this.GlassButtonEdytuj.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonEdytuj.Name = "GlassButtonEdytuj";
            this.GlassButtonEdytuj.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonEdytuj.Size = new System.Drawing.Size(76, 80);
            this.GlassButtonEdytuj.TabIndex = 3;
            this.GlassButtonEdytuj.Text = "GlassButtonEdytuj";
            this.GlassButtonEdytuj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonEdytuj.Click += new System.EventHandler(this.EdytujFirme_Click);
            // 
            // GlassButtonUsun
            // 
            this.GlassButtonUsun.Enabled = false;
            this.GlassButtonUsun.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonUsun.Image")));
            this.GlassButtonUsun.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonUsun.IsFlat = true;
            this.GlassButtonUsun.IsHover = false;
            this.GlassButtonUsun.IsPressed = false;
            this.GlassButtonUsun.Location = new System.Drawing.Point(157, 1);
            this.GlassButtonUsun.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonUsun.Name = "GlassButtonUsun";
            this.GlassButtonUsun.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonUsun.Size = new System.Drawing.Size(76, 80);
            this.GlassButtonUsun.TabIndex = 4;
            this.GlassButtonUsun.Text = "GlassButtonUsun";
            this.GlassButtonUsun.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonUsun.Click += new System.EventHandler(this.UsunFirme_Click);
            // 
            // SearchPanel
            // 
            this.SearchPanel.Controls.Add(this.SearchButton);
            this.SearchPanel.Controls.Add(this.searchTextBox);
            this.SearchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SearchPanel.Location = new System.Drawing.Point(237, 3);
            this.SearchPanel.Name = "SearchPanel";
            this.SearchPanel.Size = new System.Drawing.Size(354, 76);
            this.SearchPanel.TabIndex = 5;
            // 
            // SearchButton
            // 
            this.SearchButton.Image = ((System.Drawing.Image)(resources.GetObject("SearchButton.Image")));
            this.SearchButton.Location = new System.Drawing.Point(330, 55);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(21, 21);
            this.SearchButton.TabIndex = 3;
            this.SearchButton.TabStop = false;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(3, 56);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(320, 20);
            this.searchTextBox.TabIndex = 0;
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
            // 
            // GlassDataGridViewFirmy
            // 
            this.GlassDataGridViewFirmy.AllowUserToAddRows = false;
            this.GlassDataGridViewFirmy.AllowUserToDeleteRows = false;
            this.GlassDataGridViewFirmy.AllowUserToOrderColumns = true;
            this.GlassDataGridViewFirmy.AllowUserToResizeRows = false;
            this.GlassDataGridViewFirmy.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.GlassDataGridViewFirmy.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.GlassDataGridViewFirmy.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GlassDataGridViewFirmy.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GlassDataGridViewFirmy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GlassDataGridViewFirmy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GlassDataGridViewFirmy.EnableHeadersVisualStyles = false;
            this.GlassDataGridViewFirmy.Location = new System.Drawing.Point(0, 85);
            this.GlassDataGridViewFirmy.Margin = new System.Windows.Forms.Padding(10);
            this.GlassDataGridViewFirmy.Name = "GlassDataGridViewFirmy";
            this.GlassDataGridViewFirmy.ReadOnly = true;
            this.GlassDataGridViewFirmy.RowHeadersVisible = false;
            this.GlassDataGridViewFirmy.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GlassDataGridViewFirmy.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.GlassDataGridViewFirmy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GlassDataGridViewFirmy.Size = new System.Drawing.Size(594, 291);
            this.GlassDataGridViewFirmy.TabIndex = 25;
            this.GlassDataGridViewFirmy.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GlassDataGridViewFirmy_MouseDoubleClick);
            this.GlassDataGridViewFirmy.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.GlassDataGridViewWydzial_CellPainting);
            this.GlassDataGridViewFirmy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GlassDataGridViewFirmy_KeyUp);
            this.GlassDataGridViewFirmy.SelectionChanged += new System.EventHandler(this.GlassDataGridViewFirmy_SelectionChanged);
            // 
            // FrmFirma
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 448);
            this.ControlBox = false;
            this.Controls.Add(this.GlassDataGridViewFirmy);
            this.Controls.Add(this.ribbonPanel2);
            this.Controls.Add(this.ribbonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 600);
            this.MinimumSize = new System.Drawing.Size(600, 450);
            this.Name = "FrmFirma";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmFirma";
            this.TopMost = true;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmFirma_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFirma_KeyDown);
            this.ribbonPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.flowPanelMenu1.ResumeLayout(false);
            this.SearchPanel.ResumeLayout(false);
            this.SearchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlassDataGridViewFirmy)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
