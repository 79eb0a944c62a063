/*
 * Shows a maximized preview window for a list of labels and prints them on request. The
 * constructor sets the UI culture, picks a generator by label type and sets the starting zoom.
 * ShowPreview then asks the generator for a document, binds it to the preview control and shows
 * the window modally, or disposes the window when no document comes back. The print button sends
 * the same document to the printer, which raises the page events again.
 */
using ComponentFactory.Krypton.Toolkit;
using LabelPrinter.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace LabelPrinter
{
	public class LabelsPreviewWindow : KryptonForm
	{
		internal System.Drawing.Printing.PrintDocument document;

		private IList<ILabel> labels;

		private ILabelsGenerator labelsGenerator;

		private IContainer components = null;

		private KryptonPanel kryptonPanel1;

		private KryptonPanel kryptonPanel2;

		private PrintPreviewControl PreviewControl;

		private KryptonButton ButtonPrint;

		private KryptonButton ButtonPrintSetup;

		private KryptonTrackBar TrackBarZoom;

		private TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// Starts as the designer's empty document and is replaced by the generator's result in
		/// ShowPreview.
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDocument;

		public LabelsPreviewWindow(LabelType LabelType, IList<ILabel> Labels, string Lang)
		{
			this.InitializeComponent();
			// CultureInfo.GetCultureInfo receives the lowercased name and throws on a name it does
			// not know.
			Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(Lang.ToLower());
			this.labels = Labels;
			LabelType labelType = LabelType;
			// Only Pat and Barcode assign a generator, and ShowPreview calls it without a check.
			// Creating the barcode generator may already open the printer selection dialog.
			if (labelType.Equals(LabelType.Pat))
			{
				this.labelsGenerator = new PatLabelsGenerator();
			}
			else if (labelType.Equals(LabelType.Barcode))
			{
				this.labelsGenerator = new BarcodeLabelGenerator();
			}
			// The zoom is half the bar value: the default of 6 gives 3.0, and the range 1 to 11
			// gives 0.5 to 5.5.
			this.PreviewControl.Zoom = ((double)this.TrackBarZoom.Value / 2);
		}

		public System.Windows.Forms.DialogResult ShowPreview(System.Windows.Forms.IWin32Window parent)
		{
			this.printDocument = this.labelsGenerator.GenerateDocument(this.labels);
			if (this.printDocument != null)
			{
				this.GenerateDocumentPreview(this.printDocument);
				base.ShowDialog(parent);
			}
			else
			{
				base.Dispose();
				base.Close();
			}
			// Returns No on both paths, whatever the dialog closed with.
			return System.Windows.Forms.DialogResult.No;
		}

		private void GenerateDocumentPreview(System.Drawing.Printing.PrintDocument printDocument)
		{
			this.PreviewControl.Document = printDocument;
			// One row per label, so each one-label page sits on its own row.
			this.PreviewControl.Rows = this.labels.Count;
			this.Text = printDocument.PrinterSettings.PrinterName;
		}

		private void TrackBarZoom_ValueChanged(object sender, EventArgs e)
		{
			this.PreviewControl.Zoom = (double)this.TrackBarZoom.Value / 2;
		}

		private void ButtonPrint_Click(object sender, EventArgs e)
		{
			// Printing raises the page events again, now with PrintToPrinter, so the generator
			// switches to its printer layout. Mono's preview leaves its preview controller on the
			// document, so the printer's controller is set back first.
			this.PreviewControl.Document.PrintController = new StandardPrintController();
			this.PreviewControl.Document.Print();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A toolbar row on top holds the print button, a hidden and disabled setup button, and
		/// then the zoom bar; the preview control fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LabelsPreviewWindow));
			this.kryptonPanel1 = new KryptonPanel();
			this.PreviewControl = new PrintPreviewControl();
			this.kryptonPanel2 = new KryptonPanel();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.TrackBarZoom = new KryptonTrackBar();
			this.ButtonPrint = new KryptonButton();
			this.ButtonPrintSetup = new KryptonButton();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			((ISupportInitialize)this.kryptonPanel1).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			((ISupportInitialize)this.kryptonPanel2).BeginInit();
			this.kryptonPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.kryptonPanel1.Controls.Add(this.PreviewControl);
			this.kryptonPanel1.Controls.Add(this.kryptonPanel2);
			this.kryptonPanel1.Dock = DockStyle.Fill;
			this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new System.Drawing.Size(564, 617);
			this.kryptonPanel1.TabIndex = 0;
			this.PreviewControl.Dock = DockStyle.Fill;
			this.PreviewControl.Location = new System.Drawing.Point(0, 52);
			this.PreviewControl.Name = "PreviewControl";
			this.PreviewControl.Size = new System.Drawing.Size(564, 565);
			this.PreviewControl.TabIndex = 2;
			this.PreviewControl.UseAntiAlias = true;
			this.kryptonPanel2.Controls.Add(this.tableLayoutPanel1);
			this.kryptonPanel2.Dock = DockStyle.Top;
			this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel2.Name = "kryptonPanel2";
			this.kryptonPanel2.Size = new System.Drawing.Size(564, 52);
			this.kryptonPanel2.TabIndex = 0;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 60f));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 60f));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 60f));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 60f));
			this.tableLayoutPanel1.Controls.Add(this.TrackBarZoom, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.ButtonPrint, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.ButtonPrintSetup, 1, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(564, 52);
			this.tableLayoutPanel1.TabIndex = 5;
			this.TrackBarZoom.Anchor = AnchorStyles.None;
			this.TrackBarZoom.DrawBackground = true;
			this.TrackBarZoom.Location = new System.Drawing.Point(175, 12);
			this.TrackBarZoom.Maximum = 11;
			this.TrackBarZoom.Minimum = 1;
			this.TrackBarZoom.Name = "TrackBarZoom";
			this.TrackBarZoom.Size = new System.Drawing.Size(213, 27);
			this.TrackBarZoom.TabIndex = 4;
			this.TrackBarZoom.Value = 6;
			this.TrackBarZoom.ValueChanged += new EventHandler(this.TrackBarZoom_ValueChanged);
			this.ButtonPrint.Location = new System.Drawing.Point(3, 3);
			this.ButtonPrint.Name = "ButtonPrint";
			this.ButtonPrint.Size = new System.Drawing.Size(52, 46);
			this.ButtonPrint.TabIndex = 0;
			this.ButtonPrint.Values.Image = (System.Drawing.Image)resources.GetObject("ButtonPrint.Values.Image");
			this.ButtonPrint.Values.Text = "";
			this.ButtonPrint.Click += new EventHandler(this.ButtonPrint_Click);
			this.ButtonPrintSetup.Enabled = false;
			this.ButtonPrintSetup.Location = new System.Drawing.Point(63, 3);
			this.ButtonPrintSetup.Name = "ButtonPrintSetup";
			this.ButtonPrintSetup.Size = new System.Drawing.Size(52, 46);
			this.ButtonPrintSetup.TabIndex = 1;
			this.ButtonPrintSetup.Values.Text = "Setup";
			this.ButtonPrintSetup.Visible = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(564, 617);
			base.Controls.Add(this.kryptonPanel1);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "LabelsPreviewWindow";
			base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((ISupportInitialize)this.kryptonPanel1).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			((ISupportInitialize)this.kryptonPanel2).EndInit();
			this.kryptonPanel2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
