namespace PAT.Dane
{
    partial class frmBadania
    {
        /// <summary>
        /// Variable nessesary for the designer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean all used resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should get cleared</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Wygenerowany przez projektanta kod
        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBadania));
            this.dgv = new System.Windows.Forms.DataGridView();
            this.contextMenuPrintStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1DrukujPojedyncze = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1DrukujHistorie = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1DrukujShortHistorie = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1Close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ribbonControl1 = new mRibbon.RibbonControl();
            this.tabListaBadan = new mRibbon.RibbonTab();
            this.ribbonGroupHistory = new mRibbon.RibbonGroup();
            this.ButtonShowHistory = new mRibbon.RibbonButton();
            this.ribbonGroupPrinting = new mRibbon.RibbonGroup();
            this.ButtonStikckers = new mRibbon.RibbonButton();
            this.ButtonDrukujShortHistorie = new mRibbon.RibbonButton();
            this.ButtonDrukujHistorie = new mRibbon.RibbonButton();
            this.ButtonDrukujPojedyncze = new mRibbon.RibbonButton();
            this.ribbonGroupMeasurements = new mRibbon.RibbonGroup();
            this.ButtonAddManuallyPomiar = new mRibbon.RibbonButton();
            this.ButtonDelete = new mRibbon.RibbonButton();
            this.ButtonShowBadanie = new mRibbon.RibbonButton();
            this.ButtonAddPomiar = new mRibbon.RibbonButton();
            this.tabNormy = new mRibbon.RibbonTab();
            this.ribbonGroup5 = new mRibbon.RibbonGroup();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.ribbonGroupShowNorm = new mRibbon.RibbonGroup();
            this.ribbonGalleryNorm = new mRibbon.RibbonGallery();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.contextMenuPrintStrip.SuspendLayout();
            this.ribbonControl1.SuspendLayout();
            this.tabListaBadan.SuspendLayout();
            this.ribbonGroupHistory.SuspendLayout();
            this.ribbonGroupPrinting.SuspendLayout();
            this.ribbonGroupMeasurements.SuspendLayout();
            this.tabNormy.SuspendLayout();
            this.ribbonGroup5.SuspendLayout();
            this.ribbonGroupShowNorm.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ContextMenuStrip = this.contextMenuPrintStrip;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.Location = new System.Drawing.Point(0, 138);
            this.dgv.Margin = new System.Windows.Forms.Padding(10);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "GlassDataGridViewBadania";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgv.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(1062, 453);
            this.dgv.TabIndex = 36;
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.onDgv_CellDoubleClick);
            this.dgv.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.onDgv_CellPainting);
            this.dgv.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.onDgv_CellToolTipTextNeeded);
            this.dgv.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.onDgv_DataError);
            this.dgv.SelectionChanged += new System.EventHandler(this.onDgvBadania_SelectionChanged);
            this.dgv.Resize += new System.EventHandler(this.onDgv_Resize);
            this.dgv.Scroll += new System.Windows.Forms.ScrollEventHandler(this.onDgv_Scroll);
            // 
            // contextMenuPrintStrip
            // 
            this.contextMenuPrintStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.contextMenuPrintStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenuPrintStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip1DrukujPojedyncze,
            this.toolStrip1DrukujHistorie,
            this.toolStrip1DrukujShortHistorie,
            this.toolStripSeparator1,
            this.toolStrip1Close});
            this.contextMenuPrintStrip.Name = "RMBContextMenu";
            this.contextMenuPrintStrip.Size = new System.Drawing.Size(241, 162);
            this.contextMenuPrintStrip.Text = "Edit";
            // 
            // toolStrip1DrukujPojedyncze
            // 
            this.toolStrip1DrukujPojedyncze.Enabled = false;
            this.toolStrip1DrukujPojedyncze.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip1DrukujPojedyncze.Image")));
            this.toolStrip1DrukujPojedyncze.Name = "toolStrip1DrukujPojedyncze";
            this.toolStrip1DrukujPojedyncze.Size = new System.Drawing.Size(240, 38);
            this.toolStrip1DrukujPojedyncze.Text = "toolStrip1DrukujPojedyncze";
            this.toolStrip1DrukujPojedyncze.Click += new System.EventHandler(this.onButtonPrintSingleMeasurement_Click);
            // 
            // toolStrip1DrukujHistorie
            // 
            this.toolStrip1DrukujHistorie.Enabled = false;
            this.toolStrip1DrukujHistorie.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip1DrukujHistorie.Image")));
            this.toolStrip1DrukujHistorie.Name = "toolStrip1DrukujHistorie";
            this.toolStrip1DrukujHistorie.Size = new System.Drawing.Size(240, 38);
            this.toolStrip1DrukujHistorie.Text = "toolStrip1DrukujHistorie";
            this.toolStrip1DrukujHistorie.Click += new System.EventHandler(this.onButtonPrintHistory_Click);
            // 
            // toolStrip1DrukujShortHistorie
            // 
            this.toolStrip1DrukujShortHistorie.Enabled = false;
            this.toolStrip1DrukujShortHistorie.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip1DrukujShortHistorie.Image")));
            this.toolStrip1DrukujShortHistorie.Name = "toolStrip1DrukujShortHistorie";
            this.toolStrip1DrukujShortHistorie.Size = new System.Drawing.Size(240, 38);
            this.toolStrip1DrukujShortHistorie.Text = "toolStrip1DrukujShortHistorie";
            this.toolStrip1DrukujShortHistorie.Click += new System.EventHandler(this.onButtonPrintShortHistory_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(237, 6);
            // 
            // toolStrip1Close
            // 
            this.toolStrip1Close.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip1Close.Image")));
            this.toolStrip1Close.Name = "toolStrip1Close";
            this.toolStrip1Close.Size = new System.Drawing.Size(240, 38);
            this.toolStrip1Close.Text = "toolStrip1Close";
            this.toolStrip1Close.Click += new System.EventHandler(this.onToolStrip1Close_Click);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Controls.Add(this.tabListaBadan);
            this.ribbonControl1.Controls.Add(this.tabNormy);
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.FirstTabImage = null;
            this.ribbonControl1.HotTrack = true;
            this.ribbonControl1.IsZwiniete = false;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.SelectedIndex = 0;
            this.ribbonControl1.ShowToolTips = true;
            this.ribbonControl1.Size = new System.Drawing.Size(1062, 138);
            this.ribbonControl1.TabIndex = 0;
            // 
            // tabListaBadan
            // 
            this.tabListaBadan.Controls.Add(this.ribbonGroupHistory);
            this.tabListaBadan.Controls.Add(this.ribbonGroupPrinting);
            this.tabListaBadan.Controls.Add(this.ribbonGroupMeasurements);
            this.tabListaBadan.Location = new System.Drawing.Point(4, 25);
            this.tabListaBadan.Name = "tabListaBadan";
            this.tabListaBadan.Padding = new System.Windows.Forms.Padding(3);
            this.tabListaBadan.Size = new System.Drawing.Size(1054, 109);
            this.tabListaBadan.TabIndex = 1;
            this.tabListaBadan.Text = "Menu";
            this.tabListaBadan.UseVisualStyleBackColor = true;
            // 
            // ribbonGroupHistory
            // 
            this.ribbonGroupHistory.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroupHistory.Controls.Add(this.ButtonShowHistory);
            this.ribbonGroupHistory.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonGroupHistory.Location = new System.Drawing.Point(774, 3);
            this.ribbonGroupHistory.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroupHistory.Name = "ribbonGroupHistory";
            this.ribbonGroupHistory.Size = new System.Drawing.Size(104, 103);
            this.ribbonGroupHistory.TabIndex = 3;
            this.ribbonGroupHistory.TabStop = false;
            this.ribbonGroupHistory.Text = "GroupHistory";
            // 
            // ButtonShowHistory
            // 
            this.ButtonShowHistory.Image = ((System.Drawing.Image)(resources.GetObject("ButtonShowHistory.Image")));
            this.ButtonShowHistory.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonShowHistory.IsFlat = true;
            this.ButtonShowHistory.IsHover = false;
            this.ButtonShowHistory.IsPressed = false;
            this.ButtonShowHistory.Location = new System.Drawing.Point(4, 3);
            this.ButtonShowHistory.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonShowHistory.Name = "ButtonShowHistory";
            this.ButtonShowHistory.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonShowHistory.Size = new System.Drawing.Size(95, 80);
            this.ButtonShowHistory.TabIndex = 1;
            this.ButtonShowHistory.Text = "ButtonShowHistory";
            this.ButtonShowHistory.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonShowHistory.Click += new System.EventHandler(this.onButtonShowHistory_Click);
            // 
            // ribbonGroupPrinting
            // 
            this.ribbonGroupPrinting.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroupPrinting.Controls.Add(this.ButtonStikckers);
            this.ribbonGroupPrinting.Controls.Add(this.ButtonDrukujShortHistorie);
            this.ribbonGroupPrinting.Controls.Add(this.ButtonDrukujHistorie);
            this.ribbonGroupPrinting.Controls.Add(this.ButtonDrukujPojedyncze);
            this.ribbonGroupPrinting.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonGroupPrinting.Location = new System.Drawing.Point(376, 3);
            this.ribbonGroupPrinting.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroupPrinting.Name = "ribbonGroupPrinting";
            this.ribbonGroupPrinting.Size = new System.Drawing.Size(398, 103);
            this.ribbonGroupPrinting.TabIndex = 2;
            this.ribbonGroupPrinting.TabStop = false;
            this.ribbonGroupPrinting.Text = "GroupPrinting";
            // 
            // ButtonStikckers
            // 
            this.ButtonStikckers.Image = ((System.Drawing.Image)(resources.GetObject("ButtonStikckers.Image")));
            this.ButtonStikckers.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonStikckers.IsFlat = true;
            this.ButtonStikckers.IsHover = false;
            this.ButtonStikckers.IsPressed = false;
            this.ButtonStikckers.Location = new System.Drawing.Point(302, 4);
            this.ButtonStikckers.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonStikckers.Name = "ButtonStikckers";
            this.ButtonStikckers.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonStikckers.Size = new System.Drawing.Size(90, 80);
            this.ButtonStikckers.TabIndex = 4;
            this.ButtonStikckers.Text = "ButtonStikckers";
            this.ButtonStikckers.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonStikckers.Click += new System.EventHandler(this.onButtonStickers_Click);
            // 
            // ButtonDrukujShortHistorie
            // 
            this.ButtonDrukujShortHistorie.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDrukujShortHistorie.Image")));
            this.ButtonDrukujShortHistorie.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonDrukujShortHistorie.IsFlat = true;
            this.ButtonDrukujShortHistorie.IsHover = false;
            this.ButtonDrukujShortHistorie.IsPressed = false;
            this.ButtonDrukujShortHistorie.Location = new System.Drawing.Point(205, 2);
            this.ButtonDrukujShortHistorie.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonDrukujShortHistorie.Name = "ButtonDrukujShortHistorie";
            this.ButtonDrukujShortHistorie.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonDrukujShortHistorie.Size = new System.Drawing.Size(95, 80);
            this.ButtonDrukujShortHistorie.TabIndex = 3;
            this.ButtonDrukujShortHistorie.Text = "ButtonDrukujShortHistorie";
            this.ButtonDrukujShortHistorie.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonDrukujShortHistorie.Click += new System.EventHandler(this.onButtonPrintShortHistory_Click);
            // 
            // ButtonDrukujHistorie
            // 
            this.ButtonDrukujHistorie.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDrukujHistorie.Image")));
            this.ButtonDrukujHistorie.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonDrukujHistorie.IsFlat = true;
            this.ButtonDrukujHistorie.IsHover = false;
            this.ButtonDrukujHistorie.IsPressed = false;
            this.ButtonDrukujHistorie.Location = new System.Drawing.Point(108, 2);
            this.ButtonDrukujHistorie.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonDrukujHistorie.Name = "ButtonDrukujHistorie";
            this.ButtonDrukujHistorie.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonDrukujHistorie.Size = new System.Drawing.Size(95, 80);
            this.ButtonDrukujHistorie.TabIndex = 2;
            this.ButtonDrukujHistorie.Text = "ButtonDrukujHistorie";
            this.ButtonDrukujHistorie.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonDrukujHistorie.Click += new System.EventHandler(this.onButtonPrintHistory_Click);
            // 
            // ButtonDrukujPojedyncze
            // 
            this.ButtonDrukujPojedyncze.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDrukujPojedyncze.Image")));
            this.ButtonDrukujPojedyncze.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonDrukujPojedyncze.IsFlat = true;
            this.ButtonDrukujPojedyncze.IsHover = false;
            this.ButtonDrukujPojedyncze.IsPressed = false;
            this.ButtonDrukujPojedyncze.Location = new System.Drawing.Point(8, 3);
            this.ButtonDrukujPojedyncze.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonDrukujPojedyncze.Name = "ButtonDrukujPojedyncze";
            this.ButtonDrukujPojedyncze.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonDrukujPojedyncze.Size = new System.Drawing.Size(95, 80);
            this.ButtonDrukujPojedyncze.TabIndex = 1;
            this.ButtonDrukujPojedyncze.Text = "ButtonDrukujPojedyncze";
            this.ButtonDrukujPojedyncze.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonDrukujPojedyncze.Click += new System.EventHandler(this.onButtonPrintSingleMeasurement_Click);
            // 
            // ribbonGroupMeasurements
            // 
            this.ribbonGroupMeasurements.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroupMeasurements.Controls.Add(this.ButtonAddManuallyPomiar);
            this.ribbonGroupMeasurements.Controls.Add(this.ButtonDelete);
            this.ribbonGroupMeasurements.Controls.Add(this.ButtonShowBadanie);
            this.ribbonGroupMeasurements.Controls.Add(this.ButtonAddPomiar);
            this.ribbonGroupMeasurements.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonGroupMeasurements.Location = new System.Drawing.Point(3, 3);
            this.ribbonGroupMeasurements.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroupMeasurements.Name = "ribbonGroupMeasurements";
            this.ribbonGroupMeasurements.Size = new System.Drawing.Size(373, 103);
            this.ribbonGroupMeasurements.TabIndex = 0;
            this.ribbonGroupMeasurements.TabStop = false;
            this.ribbonGroupMeasurements.Text = "GroupMeasurements";
            // 
            // ButtonAddManuallyPomiar
            // 
            this.ButtonAddManuallyPomiar.Image = ((System.Drawing.Image)(resources.GetObject("ButtonAddManuallyPomiar.Image")));
            this.ButtonAddManuallyPomiar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonAddManuallyPomiar.IsFlat = true;
            this.ButtonAddManuallyPomiar.IsHover = false;
            this.ButtonAddManuallyPomiar.IsPressed = false;
            this.ButtonAddManuallyPomiar.Location = new System.Drawing.Point(94, 3);
            this.ButtonAddManuallyPomiar.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonAddManuallyPomiar.Name = "ButtonAddManuallyPomiar";
            this.ButtonAddManuallyPomiar.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonAddManuallyPomiar.Size = new System.Drawing.Size(90, 80);
            this.ButtonAddManuallyPomiar.TabIndex = 7;
            this.ButtonAddManuallyPomiar.Text = "ButtonAddManuallyPomiar";
            this.ButtonAddManuallyPomiar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonAddManuallyPomiar.Click += new System.EventHandler(this.onButtonAddManuallyMeasurement_Click);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDelete.Image")));
            this.ButtonDelete.IsFlat = true;
            this.ButtonDelete.IsHover = false;
            this.ButtonDelete.IsPressed = false;
            this.ButtonDelete.Location = new System.Drawing.Point(278, 3);
            this.ButtonDelete.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonDelete.Size = new System.Drawing.Size(90, 80);
            this.ButtonDelete.TabIndex = 4;
            this.ButtonDelete.Text = "ButtonDelete";
            this.ButtonDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonDelete.Click += new System.EventHandler(this.onButtonDelete_Click);
            // 
            // ButtonShowBadanie
            // 
            this.ButtonShowBadanie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonShowBadanie.Image = ((System.Drawing.Image)(resources.GetObject("ButtonShowBadanie.Image")));
            this.ButtonShowBadanie.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonShowBadanie.IsFlat = true;
            this.ButtonShowBadanie.IsHover = false;
            this.ButtonShowBadanie.IsPressed = false;
            this.ButtonShowBadanie.Location = new System.Drawing.Point(186, 3);
            this.ButtonShowBadanie.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonShowBadanie.Name = "ButtonShowBadanie";
            this.ButtonShowBadanie.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonShowBadanie.Size = new System.Drawing.Size(90, 80);
            this.ButtonShowBadanie.TabIndex = 3;
            this.ButtonShowBadanie.Text = "ButtonShowBadanie";
            this.ButtonShowBadanie.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonShowBadanie.Click += new System.EventHandler(this.onButtonShowBadanie_Click);
            // 
            // ButtonAddPomiar
            // 
            this.ButtonAddPomiar.Image = ((System.Drawing.Image)(resources.GetObject("ButtonAddPomiar.Image")));
            this.ButtonAddPomiar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonAddPomiar.IsFlat = true;
            this.ButtonAddPomiar.IsHover = false;
            this.ButtonAddPomiar.IsPressed = false;
            this.ButtonAddPomiar.Location = new System.Drawing.Point(2, 3);
            this.ButtonAddPomiar.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonAddPomiar.Name = "ButtonAddPomiar";
            this.ButtonAddPomiar.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonAddPomiar.Size = new System.Drawing.Size(90, 80);
            this.ButtonAddPomiar.TabIndex = 2;
            this.ButtonAddPomiar.Text = "ButtonAddPomiar";
            this.ButtonAddPomiar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonAddPomiar.Click += new System.EventHandler(this.onButtonAddMeasurement_Click);
            // 
            // tabNormy
            // 
            this.tabNormy.BackColor = System.Drawing.Color.Transparent;
            this.tabNormy.Controls.Add(this.ribbonGroup5);
            this.tabNormy.Controls.Add(this.ribbonGroupShowNorm);
            this.tabNormy.Location = new System.Drawing.Point(4, 25);
            this.tabNormy.Name = "tabNormy";
            this.tabNormy.Size = new System.Drawing.Size(1054, 109);
            this.tabNormy.TabIndex = 2;
            this.tabNormy.Text = "tabPage5";
            this.tabNormy.UseVisualStyleBackColor = true;
            // 
            // ribbonGroup5
            // 
            this.ribbonGroup5.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroup5.Controls.Add(this.listBox1);
            this.ribbonGroup5.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonGroup5.Location = new System.Drawing.Point(452, 0);
            this.ribbonGroup5.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroup5.Name = "ribbonGroup5";
            this.ribbonGroup5.Size = new System.Drawing.Size(297, 109);
            this.ribbonGroup5.TabIndex = 4;
            this.ribbonGroup5.TabStop = false;
            this.ribbonGroup5.Text = "ribbonGroup2";
            // 
            // listBox1
            // 
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listBox1.IntegralHeight = false;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new System.Drawing.Point(4, 3);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBox1.Size = new System.Drawing.Size(287, 86);
            this.listBox1.TabIndex = 1;
            // 
            // ribbonGroupShowNorm
            // 
            this.ribbonGroupShowNorm.Controls.Add(this.ribbonGalleryNorm);
            this.ribbonGroupShowNorm.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonGroupShowNorm.Location = new System.Drawing.Point(0, 0);
            this.ribbonGroupShowNorm.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroupShowNorm.Name = "ribbonGroupShowNorm";
            this.ribbonGroupShowNorm.Size = new System.Drawing.Size(452, 109);
            this.ribbonGroupShowNorm.TabIndex = 0;
            this.ribbonGroupShowNorm.TabStop = false;
            this.ribbonGroupShowNorm.Text = "ribbonGroup2";
            // 
            // ribbonGalleryNorm
            // 
            this.ribbonGalleryNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonGalleryNorm.AutoScroll = true;
            this.ribbonGalleryNorm.Location = new System.Drawing.Point(4, 3);
            this.ribbonGalleryNorm.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGalleryNorm.Name = "ribbonGalleryNorm";
            this.ribbonGalleryNorm.Padding = new System.Windows.Forms.Padding(1);
            this.ribbonGalleryNorm.Size = new System.Drawing.Size(443, 86);
            this.ribbonGalleryNorm.TabIndex = 0;
            this.ribbonGalleryNorm.Scroll += new System.Windows.Forms.ScrollEventHandler(this.onGalleryNorm_Scroll);
            // 
            // frmBadania
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1062, 591);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmBadania";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmBadania";
            this.Load += new System.EventHandler(this.frmBadania_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.contextMenuPrintStrip.ResumeLayout(false);
            this.ribbonControl1.ResumeLayout(false);
            this.tabListaBadan.ResumeLayout(false);
            this.ribbonGroupHistory.ResumeLayout(false);
            this.ribbonGroupPrinting.ResumeLayout(false);
            this.ribbonGroupMeasurements.ResumeLayout(false);
            this.tabNormy.ResumeLayout(false);
            this.ribbonGroup5.ResumeLayout(false);
            this.ribbonGroupShowNorm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private mRibbon.RibbonControl ribbonControl1;
        private mRibbon.RibbonTab tabListaBadan;
        private mRibbon.RibbonGroup ribbonGroupMeasurements;
        private mRibbon.RibbonTab tabNormy;
        private mRibbon.RibbonGroup ribbonGroupShowNorm;
        public System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.ToolTip toolTip1;
        private mRibbon.RibbonButton ButtonAddPomiar;
        private mRibbon.RibbonButton ButtonShowBadanie;
        private mRibbon.RibbonGallery ribbonGalleryNorm;
        private mRibbon.RibbonGroup ribbonGroup5;
        private System.Windows.Forms.ListBox listBox1;
        private mRibbon.RibbonGroup ribbonGroupHistory;
        private System.Windows.Forms.ContextMenuStrip contextMenuPrintStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStrip1DrukujPojedyncze;
        private System.Windows.Forms.ToolStripMenuItem toolStrip1DrukujHistorie;
        private System.Windows.Forms.ToolStripMenuItem toolStrip1DrukujShortHistorie;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStrip1Close;
        private mRibbon.RibbonButton ButtonDelete;
        private mRibbon.RibbonGroup ribbonGroupPrinting;
        private mRibbon.RibbonButton ButtonStikckers;
        private mRibbon.RibbonButton ButtonDrukujShortHistorie;
        private mRibbon.RibbonButton ButtonDrukujHistorie;
        private mRibbon.RibbonButton ButtonDrukujPojedyncze;
        private mRibbon.RibbonButton ButtonAddManuallyPomiar;
        private mRibbon.RibbonButton ButtonShowHistory;
        
    }
}
