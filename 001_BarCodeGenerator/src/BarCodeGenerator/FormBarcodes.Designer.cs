namespace BarCodeGenerator
{
    partial class FormBarcodes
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBarcodes));
            this.documentPreview = new MigraDoc.Rendering.Forms.DocumentPreview();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonButtonNextPage = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonButtonPreviousPage = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.TrackBarZoom = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.labelRow = new System.Windows.Forms.Label();
            this.labelColumn = new System.Windows.Forms.Label();
            this.NumericUpDownRow = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.NumericUpDownColumn = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.ButtonPrint = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // documentPreview
            // 
            this.documentPreview.AccessibleDescription = null;
            this.documentPreview.AccessibleName = null;
            resources.ApplyResources(this.documentPreview, "documentPreview");
            this.documentPreview.BackColor = System.Drawing.Color.Transparent;
            this.documentPreview.BackgroundImage = null;
            this.documentPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.documentPreview.Ddl = null;
            this.documentPreview.DesktopColor = System.Drawing.SystemColors.ControlDark;
            this.documentPreview.Document = null;
            this.documentPreview.Font = null;
            this.documentPreview.Name = "documentPreview";
            this.documentPreview.Page = 0;
            this.documentPreview.PageColor = System.Drawing.Color.GhostWhite;
            this.documentPreview.PageSize = new System.Drawing.Size(595, 842);
            this.documentPreview.PrivateFonts = null;
            this.documentPreview.Zoom = MigraDoc.Rendering.Forms.Zoom.FullPage;
            this.documentPreview.ZoomPercent = 46;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.AccessibleDescription = null;
            this.kryptonPanel1.AccessibleName = null;
            resources.ApplyResources(this.kryptonPanel1, "kryptonPanel1");
            this.kryptonPanel1.BackgroundImage = null;
            this.kryptonPanel1.Controls.Add(this.kryptonPanel2);
            this.kryptonPanel1.Font = null;
            this.kryptonPanel1.Name = "kryptonPanel1";
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.AccessibleDescription = null;
            this.kryptonPanel2.AccessibleName = null;
            resources.ApplyResources(this.kryptonPanel2, "kryptonPanel2");
            this.kryptonPanel2.BackgroundImage = null;
            this.kryptonPanel2.Controls.Add(this.kryptonButtonNextPage);
            this.kryptonPanel2.Controls.Add(this.kryptonButtonPreviousPage);
            this.kryptonPanel2.Controls.Add(this.TrackBarZoom);
            this.kryptonPanel2.Controls.Add(this.labelRow);
            this.kryptonPanel2.Controls.Add(this.labelColumn);
            this.kryptonPanel2.Controls.Add(this.NumericUpDownRow);
            this.kryptonPanel2.Controls.Add(this.NumericUpDownColumn);
            this.kryptonPanel2.Controls.Add(this.ButtonPrint);
            this.kryptonPanel2.Font = null;
            this.kryptonPanel2.Name = "kryptonPanel2";
            // 
            // kryptonButtonNextPage
            // 
            this.kryptonButtonNextPage.AccessibleDescription = null;
            this.kryptonButtonNextPage.AccessibleName = null;
            resources.ApplyResources(this.kryptonButtonNextPage, "kryptonButtonNextPage");
            this.kryptonButtonNextPage.BackgroundImage = null;
            this.kryptonButtonNextPage.Font = null;
            this.kryptonButtonNextPage.Name = "kryptonButtonNextPage";
            this.kryptonButtonNextPage.Values.ExtraText = resources.GetString("kryptonButtonNextPage.Values.ExtraText");
            this.kryptonButtonNextPage.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonButtonNextPage.Values.Image")));
            this.kryptonButtonNextPage.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kryptonButtonNextPage.Values.ImageTransparentColor")));
            this.kryptonButtonNextPage.Values.Text = resources.GetString("kryptonButtonNextPage.Values.Text");
            this.kryptonButtonNextPage.Click += new System.EventHandler(this.OnKryptonButtonNextPage);
            // 
            // kryptonButtonPreviousPage
            // 
            this.kryptonButtonPreviousPage.AccessibleDescription = null;
            this.kryptonButtonPreviousPage.AccessibleName = null;
            resources.ApplyResources(this.kryptonButtonPreviousPage, "kryptonButtonPreviousPage");
            this.kryptonButtonPreviousPage.BackgroundImage = null;
            this.kryptonButtonPreviousPage.Font = null;
            this.kryptonButtonPreviousPage.Name = "kryptonButtonPreviousPage";
            this.kryptonButtonPreviousPage.Values.ExtraText = resources.GetString("kryptonButtonPreviousPage.Values.ExtraText");
            this.kryptonButtonPreviousPage.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonButtonPreviousPage.Values.Image")));
            this.kryptonButtonPreviousPage.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("kryptonButtonPreviousPage.Values.ImageTransparentColor")));
            this.kryptonButtonPreviousPage.Values.Text = resources.GetString("kryptonButtonPreviousPage.Values.Text");
            this.kryptonButtonPreviousPage.Click += new System.EventHandler(this.OnKryptonButtonPreviousPageClick);
            // 
            // TrackBarZoom
            // 
            this.TrackBarZoom.AccessibleDescription = null;
            this.TrackBarZoom.AccessibleName = null;
            resources.ApplyResources(this.TrackBarZoom, "TrackBarZoom");
            this.TrackBarZoom.BackgroundImage = null;
            this.TrackBarZoom.BackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(57));
            this.TrackBarZoom.DrawBackground = true;
            this.TrackBarZoom.Font = null;
            this.TrackBarZoom.Maximum = 5;
            this.TrackBarZoom.Minimum = 1;
            this.TrackBarZoom.Name = "TrackBarZoom";
            this.TrackBarZoom.Value = 3;
            this.TrackBarZoom.ValueChanged += new System.EventHandler(this.onTrackBarZoom_ValueChanged);
            // 
            // labelRow
            // 
            this.labelRow.AccessibleDescription = null;
            this.labelRow.AccessibleName = null;
            resources.ApplyResources(this.labelRow, "labelRow");
            this.labelRow.BackColor = System.Drawing.Color.Transparent;
            this.labelRow.Font = null;
            this.labelRow.Name = "labelRow";
            // 
            // labelColumn
            // 
            this.labelColumn.AccessibleDescription = null;
            this.labelColumn.AccessibleName = null;
            resources.ApplyResources(this.labelColumn, "labelColumn");
            this.labelColumn.BackColor = System.Drawing.Color.Transparent;
            this.labelColumn.Font = null;
            this.labelColumn.Name = "labelColumn";
            // 
            // NumericUpDownRow
            // 
            this.NumericUpDownRow.AccessibleDescription = null;
            this.NumericUpDownRow.AccessibleName = null;
            resources.ApplyResources(this.NumericUpDownRow, "NumericUpDownRow");
            this.NumericUpDownRow.BackgroundImage = null;
            this.NumericUpDownRow.Font = null;
            this.NumericUpDownRow.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.NumericUpDownRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDownRow.Name = "NumericUpDownRow";
            this.NumericUpDownRow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDownRow.ValueChanged += new System.EventHandler(this.NumericUpDownRow_ValueChanged);
            // 
            // NumericUpDownColumn
            // 
            this.NumericUpDownColumn.AccessibleDescription = null;
            this.NumericUpDownColumn.AccessibleName = null;
            resources.ApplyResources(this.NumericUpDownColumn, "NumericUpDownColumn");
            this.NumericUpDownColumn.BackgroundImage = null;
            this.NumericUpDownColumn.Font = null;
            this.NumericUpDownColumn.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.NumericUpDownColumn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDownColumn.Name = "NumericUpDownColumn";
            this.NumericUpDownColumn.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDownColumn.ValueChanged += new System.EventHandler(this.NumericUpDownColumn_ValueChanged);
            // 
            // ButtonPrint
            // 
            this.ButtonPrint.AccessibleDescription = null;
            this.ButtonPrint.AccessibleName = null;
            resources.ApplyResources(this.ButtonPrint, "ButtonPrint");
            this.ButtonPrint.BackgroundImage = null;
            this.ButtonPrint.Font = null;
            this.ButtonPrint.Name = "ButtonPrint";
            this.ButtonPrint.StateCommon.Back.ImageAlign = ((ComponentFactory.Krypton.Toolkit.PaletteRectangleAlign)(2));
            this.ButtonPrint.StateCommon.Back.ImageStyle = ((ComponentFactory.Krypton.Toolkit.PaletteImageStyle)(5));
            this.ButtonPrint.Values.ExtraText = resources.GetString("ButtonPrint.Values.ExtraText");
            this.ButtonPrint.Values.Image = global::BarCodeGenerator.Properties.Resources.ButtonPrint_Values_Image;
            this.ButtonPrint.Values.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("ButtonPrint.Values.ImageTransparentColor")));
            this.ButtonPrint.Values.Text = resources.GetString("ButtonPrint.Values.Text");
            this.ButtonPrint.Click += new System.EventHandler(this.ButtonPrint_Click);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // FormBarcodes
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.documentPreview);
            this.Controls.Add(this.kryptonPanel1);
            this.Font = null;
            this.KeyPreview = true;
            this.Name = "FormBarcodes";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            this.kryptonPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MigraDoc.Rendering.Forms.DocumentPreview documentPreview;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton ButtonPrint;
        private System.Windows.Forms.PrintDialog printDialog;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown NumericUpDownRow;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown NumericUpDownColumn;
        private System.Windows.Forms.Label labelRow;
        private System.Windows.Forms.Label labelColumn;
        private ComponentFactory.Krypton.Toolkit.KryptonTrackBar TrackBarZoom;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonNextPage;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonPreviousPage;
    }
}
