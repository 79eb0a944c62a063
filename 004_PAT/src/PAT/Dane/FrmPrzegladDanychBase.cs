/*
 * Windows Forms window that shows measurement results read from a meter in a grid, lets the user
 * correct them, and copies selected rows into the company database as devices and measurements.
 * The results live in a ResultsParser held in MeasuringDeviceResults: OpenResults or the parse
 * path create it and bind its Table to dgv, and ConfigureColumns builds the grid columns from the
 * DataPreviewFormColumns setup section. Most change paths then call LocalizeData, CheckNewDevices
 * and CheckNewMeasurements, which rewrite the date cells and refresh the two "not in database"
 * flags. Grid edits, context-menu actions and the delete button write back through
 * UpdateMeasurement or DeleteMeasurement and usually reread the store. The insert buttons walk the
 * selected rows in grid order, create missing devices and save measurements either with dialogs or
 * unattended, and ShowWyborWynikow reuses the window as a modal picker whose manualMode flag
 * changes what double-click, Enter and the insert buttons do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PAT.Raport;
using mRibbon;
using PAT.Forms;

namespace PAT.Dane
{
    /// <summary>
    /// Klasa bazowa dla FrmPrzegladDanych.cs - zawiera cały kod wykorzystywany przez FrmPrzegladDanych.cs - podział uzadniony jest chęcią oddzielenia formularza od logiki przetwarzania danych
    /// </summary>
    public class FrmPrzegladDanychBase : Form
    {
        private IContainer components;
        /// <summary>
        /// Public grid bound to MeasuringDeviceResults.Table; AutoGenerateColumns is turned off in
        /// the constructor, so its columns exist only after ConfigureColumns has run, and every
        /// lookup by column name below depends on that.
        /// </summary>
        public DataGridView dgv;

        private SaveFileDialog saveFileDialog1;

        private RibbonPanel ribbonPanel1;
        private RibbonGroup ribbonGroup1;
        private RibbonButton GlassButtonOtworz;
        private RibbonButton GlassButtonNowy;
        private RibbonGroup ribbonGroup2;
        private RibbonButton GlassButtonParse;
        private RibbonGroup ribbonGroup3;
        private RibbonButton ribbonButtonClose;
        private RibbonButton ribbonButtonHide;
        private OpenFileDialog openFileDialog1;
        private ImageList imageList1;
        private ToolTip toolTip1;
        private RibbonButton ButtonWstawAuto;
        private RibbonButton ButtonWstaw;
        private RibbonButton GlassButtonView;
        private RibbonLine ribbonLine1;
        private RibbonButton ribbonButtonUsun;
        private RibbonLine ribbonLine2;
        private RibbonButton ButtonDrukujPojedyncze;
        /// <summary>
        /// Purpose selector shown only for the program types checked in onForm_Load; its text is
        /// mirrored into Program.Settings.TestPurpose on selection change and on leave.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboBoxPurpose;
        /// <summary>
        /// Order number box that uses a language-file string as a placeholder:
        /// TextBoxOrderHasDefaultValue compares the text with that string, and only non-placeholder
        /// text is copied into Program.Settings.OrderNo.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxOrderNo;
        private ContextMenuStrip contextMenu;
        private RibbonGroup ribbonGroup4;
        private RibbonButton printResultsButton;
        private RibbonButton sendResultsButton;
        
        /// <summary>
        /// Path of the results file last created or opened through the file dialogs;
        /// OnSendResultsButton attaches this file to the outgoing mail.
        /// </summary>
        protected string Filename = string.Empty;
        
        /// <summary>
        /// Set to true only by ShowWyborWynikow; when true, double-click, Enter and the insert
        /// button end the modal dialog with OK instead of importing rows, and the automatic insert
        /// button stays disabled.
        /// </summary>
        private bool manualMode;
        /// <summary>
        /// Separate tooltip for the order number box, filled in onForm_Load with the same language
        /// string that serves as the placeholder.
        /// </summary>
        private ToolTip OrderToolTip = new ToolTip();

        /// <summary>
        /// Text of the current cell when editing starts, saved by onDgvCellBeginEdit;
        /// EditSelectedCell compares the new value with it to decide whether the slow refresh
        /// checks are needed.
        /// </summary>
        private string _cellValue;
        /// <summary>
        /// Norm short name the cell held before a POM_Norma edit, saved by dgv_CellBeginEdit and
        /// passed as the source norm to NormConverter when the edit ends.
        /// </summary>
        private string _oldNorm = string.Empty;

        /// <summary>
        /// Disposes the designer's component container, which owns the ribbon panel, image list,
        /// tooltip and context menu created with it, before letting Form release the rest.
        /// </summary>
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
        /// Designer layout: the grid fills the area below a 120-pixel ribbon, edits only on F2 and
        /// selects whole rows. Most data buttons start disabled until SetInterfaceButtonsState
        /// enables them, and the print/send group starts hidden until onForm_Load shows it.
        /// GlassButtonView starts pressed, so HideEmptyColumns is active from the first
        /// ConfigureColumns. KeyPreview lets onForm_KeyDown see Escape before the focused control
        /// does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrzegladDanychBase));
            this.dgv = new System.Windows.Forms.DataGridView();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.ribbonGroup4 = new mRibbon.RibbonGroup();
            this.printResultsButton = new mRibbon.RibbonButton();
            this.sendResultsButton = new mRibbon.RibbonButton();
            this.ribbonGroup2 = new mRibbon.RibbonGroup();
            this.textBoxOrderNo = new System.Windows.Forms.TextBox();
            this.ComboBoxPurpose = new System.Windows.Forms.ComboBox();
            this.ButtonDrukujPojedyncze = new mRibbon.RibbonButton();
            this.ribbonLine2 = new mRibbon.RibbonLine();
            this.ribbonButtonUsun = new mRibbon.RibbonButton();
            this.ribbonLine1 = new mRibbon.RibbonLine();
            this.GlassButtonView = new mRibbon.RibbonButton();
            this.ButtonWstaw = new mRibbon.RibbonButton();
            this.ButtonWstawAuto = new mRibbon.RibbonButton();
            this.ribbonGroup3 = new mRibbon.RibbonGroup();
            this.ribbonButtonClose = new mRibbon.RibbonButton();
            this.ribbonButtonHide = new mRibbon.RibbonButton();
            this.ribbonGroup1 = new mRibbon.RibbonGroup();
            this.GlassButtonOtworz = new mRibbon.RibbonButton();
            this.GlassButtonNowy = new mRibbon.RibbonButton();
            this.GlassButtonParse = new mRibbon.RibbonButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonGroup4.SuspendLayout();
            this.ribbonGroup2.SuspendLayout();
            this.ribbonGroup3.SuspendLayout();
            this.ribbonGroup1.SuspendLayout();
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
            this.dgv.ColumnHeadersHeight = 46;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgv.Location = new System.Drawing.Point(0, 120);
            this.dgv.Margin = new System.Windows.Forms.Padding(10);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(992, 440);
            this.dgv.TabIndex = 27;
            this.dgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgv.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onDataGridView_MouseClick);
            this.dgv.DoubleClick += new System.EventHandler(this.onDgv_DoubleClick);
            this.dgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.onDataGridView_CellEndEdit);
            this.dgv.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.onDgv_CellPainting);
            this.dgv.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.onDataGridView_DataError);
            this.dgv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onDgv_KeyDown);
            this.dgv.SelectionChanged += new System.EventHandler(this.onDgv_SelectionChanged);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.ribbonGroup4);
            this.ribbonPanel1.Controls.Add(this.ribbonGroup2);
            this.ribbonPanel1.Controls.Add(this.ribbonGroup3);
            this.ribbonPanel1.Controls.Add(this.ribbonGroup1);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(992, 120);
            this.ribbonPanel1.TabIndex = 28;
            // 
            // ribbonGroup4
            // 
            this.ribbonGroup4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ribbonGroup4.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroup4.Controls.Add(this.printResultsButton);
            this.ribbonGroup4.Controls.Add(this.sendResultsButton);
            this.ribbonGroup4.Location = new System.Drawing.Point(854, 6);
            this.ribbonGroup4.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroup4.Name = "ribbonGroup4";
            this.ribbonGroup4.Size = new System.Drawing.Size(138, 114);
            this.ribbonGroup4.TabIndex = 3;
            this.ribbonGroup4.TabStop = false;
            this.ribbonGroup4.Text = "ribbonGroup4";
            this.ribbonGroup4.Visible = false;
            // 
            // printResultsButton
            // 
            this.printResultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.printResultsButton.Enabled = false;
            this.printResultsButton.Image = ((System.Drawing.Image)(resources.GetObject("printResultsButton.Image")));
            this.printResultsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.printResultsButton.IsFlat = true;
            this.printResultsButton.IsHover = false;
            this.printResultsButton.IsPressed = false;
            this.printResultsButton.Location = new System.Drawing.Point(4, 11);
            this.printResultsButton.Margin = new System.Windows.Forms.Padding(1);
            this.printResultsButton.Name = "printResultsButton";
            this.printResultsButton.Padding = new System.Windows.Forms.Padding(2);
            this.printResultsButton.Size = new System.Drawing.Size(130, 32);
            this.printResultsButton.TabIndex = 40;
            this.printResultsButton.Text = "printResultsButton";
            this.printResultsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.printResultsButton.Click += new System.EventHandler(this.OnPrintResultsButton);
            // 
            // sendResultsButton
            // 
            this.sendResultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.sendResultsButton.Enabled = false;
            this.sendResultsButton.Image = ((System.Drawing.Image)(resources.GetObject("sendResultsButton.Image")));
            this.sendResultsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sendResultsButton.IsFlat = true;
            this.sendResultsButton.IsHover = false;
            this.sendResultsButton.IsPressed = false;
            this.sendResultsButton.Location = new System.Drawing.Point(4, 49);
            this.sendResultsButton.Margin = new System.Windows.Forms.Padding(1);
            this.sendResultsButton.Name = "sendResultsButton";
            this.sendResultsButton.Padding = new System.Windows.Forms.Padding(2);
            this.sendResultsButton.Size = new System.Drawing.Size(130, 32);
            this.sendResultsButton.TabIndex = 39;
            this.sendResultsButton.Text = "sendResultsButton";
            this.sendResultsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sendResultsButton.Click += new System.EventHandler(this.OnSendResultsButton);
            // 
            // ribbonGroup2
            // 
            this.ribbonGroup2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ribbonGroup2.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroup2.Controls.Add(this.textBoxOrderNo);
            this.ribbonGroup2.Controls.Add(this.ComboBoxPurpose);
            this.ribbonGroup2.Controls.Add(this.ButtonDrukujPojedyncze);
            this.ribbonGroup2.Controls.Add(this.ribbonLine2);
            this.ribbonGroup2.Controls.Add(this.ribbonButtonUsun);
            this.ribbonGroup2.Controls.Add(this.ribbonLine1);
            this.ribbonGroup2.Controls.Add(this.GlassButtonView);
            this.ribbonGroup2.Controls.Add(this.ButtonWstaw);
            this.ribbonGroup2.Controls.Add(this.ButtonWstawAuto);
            this.ribbonGroup2.Location = new System.Drawing.Point(217, 5);
            this.ribbonGroup2.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroup2.Name = "ribbonGroup2";
            this.ribbonGroup2.Size = new System.Drawing.Size(480, 114);
            this.ribbonGroup2.TabIndex = 1;
            this.ribbonGroup2.TabStop = false;
            this.ribbonGroup2.Text = "ribbonGroup2";
            // 
            // textBoxOrderNo
            // 
            this.textBoxOrderNo.Enabled = false;
            this.textBoxOrderNo.Location = new System.Drawing.Point(197, 74);
            this.textBoxOrderNo.Name = "textBoxOrderNo";
            this.textBoxOrderNo.Size = new System.Drawing.Size(156, 20);
            this.textBoxOrderNo.TabIndex = 38;
            this.textBoxOrderNo.Visible = false;
            this.textBoxOrderNo.TextChanged += new System.EventHandler(this.onTextBoxOrderNo_TextChanged);
            this.textBoxOrderNo.Leave += new System.EventHandler(this.onTextBoxOrderNo_Leave);
            this.textBoxOrderNo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onTextBoxOrderNo_MouseClick);
            // 
            // ComboBoxPurpose
            // 
            this.ComboBoxPurpose.Enabled = false;
            this.ComboBoxPurpose.FormattingEnabled = true;
            this.ComboBoxPurpose.Location = new System.Drawing.Point(367, 74);
            this.ComboBoxPurpose.Name = "ComboBoxPurpose";
            this.ComboBoxPurpose.Size = new System.Drawing.Size(107, 21);
            this.ComboBoxPurpose.TabIndex = 37;
            this.ComboBoxPurpose.Text = "ComboBoxPurpose";
            this.ComboBoxPurpose.Visible = false;
            this.ComboBoxPurpose.Leave += new System.EventHandler(this.onComboBoxPurpose_Leave);
            this.ComboBoxPurpose.SelectedValueChanged += new System.EventHandler(this.onComboBoxPurpose_SelectionChanged);
            // 
            // ButtonDrukujPojedyncze
            // 
            this.ButtonDrukujPojedyncze.Enabled = false;
            this.ButtonDrukujPojedyncze.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDrukujPojedyncze.Image")));
            this.ButtonDrukujPojedyncze.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonDrukujPojedyncze.IsFlat = true;
            this.ButtonDrukujPojedyncze.IsHover = false;
            this.ButtonDrukujPojedyncze.IsPressed = false;
            this.ButtonDrukujPojedyncze.Location = new System.Drawing.Point(367, 6);
            this.ButtonDrukujPojedyncze.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonDrukujPojedyncze.Name = "ButtonDrukujPojedyncze";
            this.ButtonDrukujPojedyncze.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonDrukujPojedyncze.Size = new System.Drawing.Size(107, 65);
            this.ButtonDrukujPojedyncze.TabIndex = 36;
            this.ButtonDrukujPojedyncze.Text = "ButtonDrukujPojedyncze";
            this.ButtonDrukujPojedyncze.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonDrukujPojedyncze.Visible = false;
            this.ButtonDrukujPojedyncze.Click += new System.EventHandler(this.onButtonDrukujPojedyncze_Click);
            // 
            // ribbonLine2
            // 
            this.ribbonLine2.Location = new System.Drawing.Point(354, 6);
            this.ribbonLine2.Name = "ribbonLine2";
            this.ribbonLine2.Polozenie = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.ribbonLine2.Size = new System.Drawing.Size(10, 77);
            this.ribbonLine2.TabIndex = 35;
            this.ribbonLine2.Text = "ribbonLine2";
            // 
            // ribbonButtonUsun
            // 
            this.ribbonButtonUsun.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ribbonButtonUsun.Enabled = false;
            this.ribbonButtonUsun.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonUsun.Image")));
            this.ribbonButtonUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ribbonButtonUsun.IsFlat = true;
            this.ribbonButtonUsun.IsHover = false;
            this.ribbonButtonUsun.IsPressed = false;
            this.ribbonButtonUsun.Location = new System.Drawing.Point(197, 40);
            this.ribbonButtonUsun.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonUsun.Name = "ribbonButtonUsun";
            this.ribbonButtonUsun.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonUsun.Size = new System.Drawing.Size(156, 32);
            this.ribbonButtonUsun.TabIndex = 33;
            this.ribbonButtonUsun.Text = "ribbonButtonUsun";
            this.ribbonButtonUsun.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ribbonButtonUsun.Click += new System.EventHandler(this.onButtonUsun_Click);
            // 
            // ribbonLine1
            // 
            this.ribbonLine1.Location = new System.Drawing.Point(184, 5);
            this.ribbonLine1.Name = "ribbonLine1";
            this.ribbonLine1.Polozenie = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.ribbonLine1.Size = new System.Drawing.Size(10, 77);
            this.ribbonLine1.TabIndex = 32;
            this.ribbonLine1.Text = "ribbonLine1";
            // 
            // GlassButtonView
            // 
            this.GlassButtonView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.GlassButtonView.Enabled = false;
            this.GlassButtonView.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonView.Image")));
            this.GlassButtonView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GlassButtonView.IsFlat = true;
            this.GlassButtonView.IsHover = false;
            this.GlassButtonView.IsPressed = true;
            this.GlassButtonView.Location = new System.Drawing.Point(197, 6);
            this.GlassButtonView.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonView.Name = "GlassButtonView";
            this.GlassButtonView.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonView.Size = new System.Drawing.Size(156, 32);
            this.GlassButtonView.TabIndex = 31;
            this.GlassButtonView.Text = "GlassButtonView";
            this.GlassButtonView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GlassButtonView.Click += new System.EventHandler(this.onButtonView_Click);
            // 
            // ButtonWstaw
            // 
            this.ButtonWstaw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonWstaw.Enabled = false;
            this.ButtonWstaw.Image = ((System.Drawing.Image)(resources.GetObject("ButtonWstaw.Image")));
            this.ButtonWstaw.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonWstaw.IsFlat = true;
            this.ButtonWstaw.IsHover = false;
            this.ButtonWstaw.IsPressed = false;
            this.ButtonWstaw.Location = new System.Drawing.Point(98, 6);
            this.ButtonWstaw.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonWstaw.Name = "ButtonWstaw";
            this.ButtonWstaw.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonWstaw.Size = new System.Drawing.Size(86, 82);
            this.ButtonWstaw.TabIndex = 30;
            this.ButtonWstaw.Text = "ButtonWstaw";
            this.ButtonWstaw.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonWstaw.Click += new System.EventHandler(this.onButtonWstaw_Click);
            // 
            // ButtonWstawAuto
            // 
            this.ButtonWstawAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonWstawAuto.Enabled = false;
            this.ButtonWstawAuto.Image = ((System.Drawing.Image)(resources.GetObject("ButtonWstawAuto.Image")));
            this.ButtonWstawAuto.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonWstawAuto.IsFlat = true;
            this.ButtonWstawAuto.IsHover = false;
            this.ButtonWstawAuto.IsPressed = false;
            this.ButtonWstawAuto.Location = new System.Drawing.Point(4, 6);
            this.ButtonWstawAuto.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonWstawAuto.Name = "ButtonWstawAuto";
            this.ButtonWstawAuto.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonWstawAuto.Size = new System.Drawing.Size(91, 82);
            this.ButtonWstawAuto.TabIndex = 1;
            this.ButtonWstawAuto.Text = "ButtonWstawAuto";
            this.ButtonWstawAuto.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonWstawAuto.Click += new System.EventHandler(this.onButtonWstawAuto_Click);
            // 
            // ribbonGroup3
            // 
            this.ribbonGroup3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ribbonGroup3.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroup3.Controls.Add(this.ribbonButtonClose);
            this.ribbonGroup3.Controls.Add(this.ribbonButtonHide);
            this.ribbonGroup3.Location = new System.Drawing.Point(699, 5);
            this.ribbonGroup3.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroup3.Name = "ribbonGroup3";
            this.ribbonGroup3.Size = new System.Drawing.Size(153, 114);
            this.ribbonGroup3.TabIndex = 2;
            this.ribbonGroup3.TabStop = false;
            this.ribbonGroup3.Text = "ribbonGroup3";
            // 
            // ribbonButtonClose
            // 
            this.ribbonButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ribbonButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonClose.Image")));
            this.ribbonButtonClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ribbonButtonClose.IsFlat = true;
            this.ribbonButtonClose.IsHover = false;
            this.ribbonButtonClose.IsPressed = false;
            this.ribbonButtonClose.Location = new System.Drawing.Point(78, 6);
            this.ribbonButtonClose.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonClose.Name = "ribbonButtonClose";
            this.ribbonButtonClose.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonClose.Size = new System.Drawing.Size(66, 83);
            this.ribbonButtonClose.TabIndex = 1;
            this.ribbonButtonClose.Text = "ribbonButton3";
            this.ribbonButtonClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonClose.Click += new System.EventHandler(this.onButtonClose_Click);
            // 
            // ribbonButtonHide
            // 
            this.ribbonButtonHide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ribbonButtonHide.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonHide.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonHide.Image")));
            this.ribbonButtonHide.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ribbonButtonHide.IsFlat = true;
            this.ribbonButtonHide.IsHover = false;
            this.ribbonButtonHide.IsPressed = false;
            this.ribbonButtonHide.Location = new System.Drawing.Point(10, 6);
            this.ribbonButtonHide.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonHide.Name = "ribbonButtonHide";
            this.ribbonButtonHide.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonHide.Size = new System.Drawing.Size(66, 83);
            this.ribbonButtonHide.TabIndex = 0;
            this.ribbonButtonHide.Text = "ribbonButton3";
            this.ribbonButtonHide.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonHide.Click += new System.EventHandler(this.onButtonHide_Click);
            // 
            // ribbonGroup1
            // 
            this.ribbonGroup1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ribbonGroup1.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroup1.Controls.Add(this.GlassButtonOtworz);
            this.ribbonGroup1.Controls.Add(this.GlassButtonNowy);
            this.ribbonGroup1.Controls.Add(this.GlassButtonParse);
            this.ribbonGroup1.Location = new System.Drawing.Point(3, 5);
            this.ribbonGroup1.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroup1.Name = "ribbonGroup1";
            this.ribbonGroup1.Size = new System.Drawing.Size(212, 114);
            this.ribbonGroup1.TabIndex = 0;
            this.ribbonGroup1.TabStop = false;
            this.ribbonGroup1.Text = "ribbonGroup1";
            // 
            // GlassButtonOtworz
            // 
            this.GlassButtonOtworz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.GlassButtonOtworz.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonOtworz.Image")));
            this.GlassButtonOtworz.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GlassButtonOtworz.IsFlat = true;
            this.GlassButtonOtworz.IsHover = false;
            this.GlassButtonOtworz.IsPressed = false;
            this.GlassButtonOtworz.Location = new System.Drawing.Point(7, 52);
            this.GlassButtonOtworz.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonOtworz.Name = "GlassButtonOtworz";
            this.GlassButtonOtworz.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonOtworz.Size = new System.Drawing.Size(122, 38);
            this.GlassButtonOtworz.TabIndex = 1;
            this.GlassButtonOtworz.Text = "GlassButtonOtworz";
            this.GlassButtonOtworz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GlassButtonOtworz.Click += new System.EventHandler(this.onButtonOtworz_Click);
            // 
            // GlassButtonNowy
            // 
            this.GlassButtonNowy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.GlassButtonNowy.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonNowy.Image")));
            this.GlassButtonNowy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GlassButtonNowy.IsFlat = true;
            this.GlassButtonNowy.IsHover = false;
            this.GlassButtonNowy.IsPressed = false;
            this.GlassButtonNowy.Location = new System.Drawing.Point(7, 6);
            this.GlassButtonNowy.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonNowy.Name = "GlassButtonNowy";
            this.GlassButtonNowy.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonNowy.Size = new System.Drawing.Size(122, 38);
            this.GlassButtonNowy.TabIndex = 0;
            this.GlassButtonNowy.Text = "GlassButtonNowy";
            this.GlassButtonNowy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GlassButtonNowy.Click += new System.EventHandler(this.onButtonNew_Click);
            // 
            // GlassButtonParse
            // 
            this.GlassButtonParse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.GlassButtonParse.Enabled = false;
            this.GlassButtonParse.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonParse.Image")));
            this.GlassButtonParse.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonParse.IsFlat = true;
            this.GlassButtonParse.IsHover = false;
            this.GlassButtonParse.IsPressed = false;
            this.GlassButtonParse.Location = new System.Drawing.Point(131, 6);
            this.GlassButtonParse.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonParse.Name = "GlassButtonParse";
            this.GlassButtonParse.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonParse.Size = new System.Drawing.Size(77, 82);
            this.GlassButtonParse.TabIndex = 0;
            this.GlassButtonParse.Text = "GlassButtonParse";
            this.GlassButtonParse.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonParse.Click += new System.EventHandler(this.onButtonParse_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "miernik");
            this.imageList1.Images.SetKeyName(1, "all");
            // 
            // toolTip1
            // 
            this.toolTip1.Active = false;
            this.toolTip1.IsBalloon = true;
            // 
            // contextMenu
            // 
            this.contextMenu.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // FrmPrzegladDanychBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 560);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.ribbonPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmPrzegladDanychBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = this.Name;
            this.Load += new System.EventHandler(this.onForm_Load);
            this.Activated += new System.EventHandler(this.onForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.onForm_Closed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonGroup4.ResumeLayout(false);
            this.ribbonGroup2.ResumeLayout(false);
            this.ribbonGroup2.PerformLayout();
            this.ribbonGroup3.ResumeLayout(false);
            this.ribbonGroup1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Konstruktor klasy - dziedziczy po Form
        /// </summary>
        public FrmPrzegladDanychBase()
        {
            // InitializeComponent must run first, because every following step touches controls it
            // creates (dgv, the language pass over this.Controls, the grid colour setup).
            InitializeComponent();

            // utwórz tablę True/False/NULL z odpowiednimi znakami
            trueFalseTable = new DataTable("TrueFalse");
            // TrueFalse holds the stored value and OkNOk the symbol shown; ConfigureColumns binds
            // "truefalseskip" columns to this table with ValueMember TrueFalse and DisplayMember
            // OkNOk.
            trueFalseTable.Columns.Add("TrueFalse");
            trueFalseTable.Columns.Add("OkNOk");
            
            // Dodaj puste linie
            for (int i = 0; i < 3; i++)
            {
                trueFalseTable.Rows.Add();
            }

            // The three rows map stored values to symbols: "" shows "(X)", "True" shows "(+)" and
            // "False" shows "(-)"; the functional test context menu uses the same three symbols
            // and maps them back to the same values.
            trueFalseTable.Rows[0][0] = "";
            trueFalseTable.Rows[0][1] = "(X)";

            trueFalseTable.Rows[1][0] = "True";
            trueFalseTable.Rows[1][1] = "(+)";

            trueFalseTable.Rows[2][0] = "False";
            trueFalseTable.Rows[2][1] = "(-)";

            // Replaces the icon loaded from resources in InitializeComponent with the icon
            // associated with the running executable.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // Without this the grid would create a column for every table field as soon as
            // DataSource is set; turning it off leaves ConfigureColumns as the only source of
            // columns, their order and their types.
            this.dgv.AutoGenerateColumns = false;
            this.dgv.MultiSelect = true;
            
            // Second CellBeginEdit subscription next to the designer's dgv_CellBeginEdit, so both
            // run at the start of every edit: this one saves the cell text, the other saves the
            // old norm.
            dgv.CellBeginEdit += onDgvCellBeginEdit;

            // Ustaw kolory formularza
            ProgramVisualStyle.SetStyleWindows(this);
            // Przetwórz obiekty wymagające tłumaczenia
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, this.Name);
            //Ustawienie kolorów do DataGridView
            VisualConfigurator.SetDefaultDataGridViewColors(dgv);
        }

        /// <summary>
        /// Captures the current cell's text at the start of an edit; it is read back in
        /// EditSelectedCell after the edit to detect a real change.
        /// </summary>
        protected void onDgvCellBeginEdit(object sender, EventArgs e)
        {
            this._cellValue = dgv.CurrentCell.Value.ToString();
        }

        /// <summary>
        /// Zdarzenie ładowania formy wywołuje event produktu ładującego kontrolki - tłumaczenia itd..
        /// </summary>
        protected void onForm_Load(object sender, EventArgs e)
        {
            // Stretches the window to the full width of the screen it is on and moves it to the
            // left edge, keeping its vertical position.
            this.Width = Screen.GetBounds(this).Width;
            this.Location = new Point(0, this.Location.Y);
            // Sprawdź, czy program jest Renlalor
            bool isRenlalorProgram = Program.ProgramType == About.About.Programs.Renlalor;
            
            // Sprawdź, czy program jest M-Tools
            bool isPribeNexProgram = Program.ProgramType == About.About.Programs.PribeNexNowy;

            // jeżeli to jest renlalor pokazujemy dodatkowo opcje drukowania wyników
            if (Program.IsRenlalorProgramInstance)
            {
                // The results print and send buttons are only reachable for the program instance
                // this flag selects; they are still enabled later only when a current row exists.
                this.ribbonGroup4.Visible = true;
            }

            // jeżeli to jest renlalor pokazujemy dodatkowo opcje pola drukowania wyników dla klienta
            if ((isRenlalorProgram) || (isPribeNexProgram))
            {
                // Chained assignment that makes the single-print button, the order number box and
                // the purpose selector visible together; SetInterfaceButtonsState later enables
                // them only if the print button is visible.
                this.ButtonDrukujPojedyncze.Visible = this.textBoxOrderNo.Visible = this.ComboBoxPurpose.Visible = true;
                // The purpose list is filled once per form instance, so reloading the form does
                // not add the language-file entries a second time.
                if (this.ComboBoxPurpose.Items.Count <= 0)
                {
                    PopulatePurposeList(ComboBoxPurpose);
                }

                // The saved order number replaces the text only while the box still shows the
                // placeholder, so text the user has typed is kept.
                if (this.TextBoxOrderHasDefaultValue() && Program.Settings.OrderNo != string.Empty)
                {
                    this.textBoxOrderNo.Text = Program.Settings.OrderNo;
                }
            }

            // The tooltip uses the same language key as the placeholder, so hovering shows the
            // hint even after the box holds a real number.
            this.OrderToolTip.SetToolTip(this.textBoxOrderNo, Program.Lang.ReadString(this.Name, "textBoxOrderNo", "!!!"));

            // Formatuj pola dat zgodnie z lokalem
            Program.MainForm.DataPreviewForm.LocalizeData();

            // These run against the form held in Program.MainForm.DataPreviewForm; with no rows in
            // the grid their loops do nothing and they return without changing anything.
            Program.MainForm.DataPreviewForm.CheckNewDevices();
            Program.MainForm.DataPreviewForm.CheckNewMeasurements();
        }

        /// <summary>
        /// On every activation the order number and purpose are reloaded from Program.Settings, so
        /// values changed elsewhere while the window was in the background appear here; an empty
        /// saved order number brings back the placeholder.
        /// </summary>
        protected void onForm_Activated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Program.Settings.OrderNo))
            {
                this.textBoxOrderNo.Text = Program.Settings.OrderNo;
            }
            else
            {
                this.SetDefaultTextBoxOrderNoValue();
            }

            this.ComboBoxPurpose.Text = Program.Settings.TestPurpose;
        }

        /// <summary>
        /// Opens the window as a modal picker titled with the given name. manualMode makes
        /// double-click, Enter and the insert button close it with OK, and the last entry of
        /// SelectedRows is returned; any other result returns null.
        /// </summary>
        public DataGridViewRow ShowWyborWynikow(string narzedzie)
        {
            this.manualMode = true;
            this.Text = narzedzie;

            // The grid is bound only when results are already loaded; otherwise the picker opens
            // on whatever the grid already shows.
            if (MeasuringDeviceResults != null)
            {
                this.dgv.DataSource = MeasuringDeviceResults.Table;
            }

            if (this.ShowDialog() == DialogResult.OK)
            {
                return this.dgv.SelectedRows[this.dgv.SelectedRows.Count - 1];
            }
            return null;

        }

        /// <summary>
        /// The loaded results store shared by nearly every method here; null means no file is open,
        /// and onForm_Closed uses that state to decide whether to dispose the form.
        /// </summary>
        internal ResultsParser MeasuringDeviceResults;

        /// <summary>
        /// Drops the results store and forces a garbage collection; the GC.Collect call is made
        /// only when there was a store to drop.
        /// </summary>
        public void CloseResults()
        {
            if (MeasuringDeviceResults != null)
            {
                MeasuringDeviceResults = null;
                System.GC.Collect();
            }
        }

        /// <summary>
        /// The grid and the parse button follow whether a results store is loaded, so neither stays
        /// enabled after a failed open.
        /// </summary>
        private void EnableFormConrols()
        {
            dgv.Enabled = (MeasuringDeviceResults != null);
            GlassButtonParse.Enabled = (MeasuringDeviceResults != null);
        }

        /// <summary>
        /// Finds which grid rows refer to devices already in the company device table and writes
        /// the result into POM_DevNotInDB, both in the results store and in the grid. Distinct
        /// non-empty serial numbers and barcodes are gathered first, turned into one parameterised
        /// OR query against Narzedzia, and the matching serial and barcode pairs drive two UPDATEs
        /// and two grid passes. Any failure is logged and leaves the flags as far as they were set.
        /// </summary>
        public void CheckIfDevicesExists()
        {
            string query = "SELECT DISTINCT NAZ_NumerSeryjny, NAZ_BarCode FROM Narzedzia WHERE ";
            List<string> serialNumbers = new List<string>();
            List<string> barcodes = new List<string>();
            List<string> queryParameters = new List<string>();

            string bc;
            string sn;
            // The barcode is read only if the grid has a POM_BarCode column and the cell is not
            // null, so the barcode list can stay empty; the serial cell is read without such
            // checks.
            foreach (DataGridViewRow row in this.dgv.Rows)
            {
                sn = row.Cells["POM_NrIdentUrzadenia"].Value.ToString();
                bc = string.Empty;
                if (this.dgv.Columns.Contains("POM_BarCode"))
                {
                    if(row.Cells["POM_BarCode"].Value != null)
                    {
                        bc = row.Cells["POM_BarCode"].Value.ToString();
                    }
                }

                // List.Contains keeps each value once, so ten rows for the same device add one
                // query condition, not ten.
                if (!string.IsNullOrEmpty(sn) && !serialNumbers.Contains(sn))
                {
                    serialNumbers.Add(sn);
                }

                if (!string.IsNullOrEmpty(bc) && !barcodes.Contains(bc))
                {
                    barcodes.Add(bc);
                }
            }

            // One "?" placeholder per value, with parameters added in the same order, because
            // OleDb binds parameters by position. After both loops the query ends in " OR ", and
            // removing the last three characters leaves just a trailing space. Two serials A and B
            // with no barcodes give "... WHERE NAZ_NumerSeryjny=? OR NAZ_NumerSeryjny=? " with
            // parameters A and B.
            foreach (string serialNumber in serialNumbers)
            {
                query += "NAZ_NumerSeryjny=? OR ";
                queryParameters.Add(serialNumber.Trim());
            }

            foreach (string barcode in barcodes)
            {
                query += "NAZ_BarCode=? OR ";
                queryParameters.Add(barcode.Trim());
            }

            // Usuń " OR "
            query = query.Remove(query.Length - 3);

            List<string> IDs = new List<string>();
            List<string> barcodesIDs = new List<string>();

            try
            {
                // The database work runs only when the grid has rows.
                if (this.dgv.Rows.Count > 0)
                {
                    using (var conn = new OleDbConnection(Program.CompanyDatabase.GetStrukturaConnectionString()))
                    {
                        conn.Open();
                        using (var cmd = new OleDbCommand(query, conn))
                        {
                            foreach (string parameter in queryParameters)
                            {
                                cmd.Parameters.AddWithValue("?", parameter);
                            }

                            using (var adapter = new OleDbDataAdapter(cmd))
                            {
                                var ds = new DataSet();
                                // Each result row yields a serial in column 0 and a barcode in
                                // column 1, so IDs and barcodesIDs always have the same length and
                                // their entries correspond by position.
                                adapter.Fill(ds, "SN");

                                foreach (DataRow dataRow in ds.Tables["SN"].Rows)
                                {
                                    IDs.Add(dataRow.ItemArray[0].ToString());
                                    barcodesIDs.Add(dataRow.ItemArray[1].ToString());
                                }
                            }
                        }

                        conn.Close();
                    }

                    // The flags are written to the results store through its own connection
                    // string, separate from the company database queried above.
                    using (var conn = new OleDbConnection(MeasuringDeviceResults.GetConnectionString()))
                    {
                        conn.Open();

                        // Every row is first marked as not in the database; the next UPDATE clears
                        // the flag for matches, so rows with no match keep 'true' without a
                        // separate query.
                        query = "UPDATE " + this.MeasuringDeviceResults.Table + " SET POM_DevNotInDB = 'true'";
                        using (var cmd = new OleDbCommand(query, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }

                        // When the lookup found nothing, the second UPDATE is skipped and every
                        // row stays marked 'true'.
                        if (IDs.Count > 0)
                        {
                            query = "UPDATE " + this.MeasuringDeviceResults.Table + " SET POM_DevNotInDB = 'false' WHERE POM_NrIdentUrzadenia IN(";
                            foreach (string ID in IDs)
                            {
                                query += "?,";
                            }

                            // Trims the trailing comma and closes the list; with IDs A and B and
                            // barcodes X and Y the finished statement reads "... WHERE
                            // POM_NrIdentUrzadenia IN(?,?) OR POM_BarCode IN(?,?);".
                            query = query.Remove(query.Length - 1) + ")";

                            query += " OR POM_BarCode IN(";
                            foreach (string BarcodeId in barcodesIDs)
                            {
                                query += "?,";
                            }

                            query = query.Remove(query.Length - 1) + ");";

                            using (var cmd = new OleDbCommand(query, conn))
                            {
                                // Serial parameters go first and barcode parameters second,
                                // matching the order of the two IN lists for positional binding.
                                foreach (string ID in IDs)
                                {
                                    cmd.Parameters.AddWithValue("?", ID);
                                }

                                foreach (string BarcodeId in barcodesIDs)
                                {
                                    cmd.Parameters.AddWithValue("?", BarcodeId);
                                }

                                cmd.ExecuteNonQuery();
                            }
                        }

                        try
                        {
                            // First grid pass: the flag follows only the serial match, so a row
                            // whose serial is not in IDs is marked true here.
                            foreach (DataGridViewRow row in this.dgv.Rows)
                            {
                                if (IDs.Contains(row.Cells["POM_NrIdentUrzadenia"].Value.ToString()))
                                {
                                    row.Cells["POM_DevNotInDB"].Value = false;
                                }
                                else
                                {
                                    row.Cells["POM_DevNotInDB"].Value = true;
                                }
                            }

                            // This pass assigns every row again, so the grid flag left at the end
                            // is cleared when either the serial or the barcode matches. If the grid has no POM_BarCode
                            // column this throws, and the inner catch keeps the flags set by the
                            // serial pass.
                            foreach (DataGridViewRow row in this.dgv.Rows)
                            {
                                if (IDs.Contains(row.Cells["POM_NrIdentUrzadenia"].Value.ToString()) || barcodesIDs.Contains(row.Cells["POM_BarCode"].Value.ToString()))
                                {
                                    row.Cells["POM_DevNotInDB"].Value = false;
                                }
                                else
                                {
                                    row.Cells["POM_DevNotInDB"].Value = true;
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in the lookup or in either UPDATE are logged and swallowed, so callers
                // such as OpenResults continue.
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Refreshes the device flags and, for the program instance this flag selects, copies the
        /// norm and protection class from each known device's card into the grid row. The copied
        /// values go into the grid cells only; UpdateMeasurement is not called here.
        /// </summary>
        public void CheckNewDevices()
        {
            try
            {
                this.CheckIfDevicesExists();

                if (Program.IsRenlalorProgramInstance)
                {
                    // The device-ID connection is opened once for the whole loop and closed after
                    // it, because GetDeviceID is called for every row.
                    Program.CompanyDatabase.InitDeviceIDConnection();
                    string sn;
                    int IDNarz;
                    DeviceInfo info;

                    foreach (DataGridViewRow row in this.dgv.Rows)
                    {
                        sn = row.Cells["POM_NrIdentUrzadenia"].Value.ToString();
                        IDNarz = Program.CompanyDatabase.GetDeviceID(sn);
                        // Rows whose serial is not in the database (ID -1) or whose card cannot be
                        // read are left as they are.
                        if (IDNarz != -1 && Program.CompanyDatabase.GetDeviceInfo(IDNarz.ToString(), out info))
                        {
                            row.Cells["POM_Norma"].Value = info.Norma;
                            row.Cells["POM_ProtectionClass"].Value = info.ProtectionClass;
                        }
                    }

                    Program.CompanyDatabase.CloseDeviceIdConnection();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Marks each grid row, and the matching record in the results store, with whether the
        /// company database already holds a measurement for that device at the same date and time.
        /// The Pomiary table is queried once per row over a connection kept open for the whole
        /// loop, and any failure is logged and swallowed.
        /// </summary>
        public void CheckNewMeasurements()
        {
            try
            {
                string ID;
                string strData;
                string strTime;
                string measuringDeviceResultsRow;

                using (var conn = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
                {
                    conn.Open();

                    if (this.MeasuringDeviceResults != null)
                    {
                        // The update connection is opened only when a store exists;
                        // UpdateMeasureCellValue below relies on it being open.
                        this.MeasuringDeviceResults.InitUpdateMeasureConnection();
                    }

                    // CheckNewMeasurementsVariables calls GetDeviceID for each row, so the
                    // device-ID connection must be open before the loop starts.
                    Program.CompanyDatabase.InitDeviceIDConnection();

                    foreach (DataGridViewRow row in this.dgv.Rows)
                    {
                        // Produces the device ID, the date and time texts, and the serial number
                        // that identifies the store row for UpdateMeasureCellValue.
                        CheckNewMeasurementsVariables(row, out ID, out strData, out strTime, out measuringDeviceResultsRow);

                        // The device ID is written into the SQL text, while date and time are
                        // bound positionally. A device that is not found produces NAZ_ID=-1 here,
                        // which counts zero measurements.
                        OleDbCommand cmd = new OleDbCommand("SELECT COUNT(`POMk_1_ID`) FROM `Pomiary` WHERE ((`NAZ_ID`=" + ID + ")AND(`POM_DataPomiaru2`=?)AND(`POM_CzasPomiaru2`=?))", conn);
                        cmd.Parameters.AddWithValue("?", strData);
                        cmd.Parameters.AddWithValue("?", strTime);
                        string strCount = cmd.ExecuteScalar().ToString();
                        int countMeasurements;
                        // A non-numeric count leaves countMeasurements at 0, which marks the
                        // measurement as missing; only a count of 1 or more clears the flag.
                        int.TryParse(strCount, out countMeasurements);
                        if (countMeasurements <= 0)
                        {
                            row.Cells["POM_MeasurementNotInDB"].Value = true;
                            MeasuringDeviceResults.UpdateMeasureCellValue(measuringDeviceResultsRow, "POM_MeasurementNotInDB", true.ToString());
                        }
                        else
                        {
                            row.Cells["POM_MeasurementNotInDB"].Value = false;
                            MeasuringDeviceResults.UpdateMeasureCellValue(measuringDeviceResultsRow, "POM_MeasurementNotInDB", false.ToString());
                        }
                    }

                    Program.CompanyDatabase.CloseDeviceIdConnection();

                    if (this.MeasuringDeviceResults != null)
                    {
                        this.MeasuringDeviceResults.CloseUpdateMeasureConnection();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Reads the serial, date and time cells of a row and resolves the device ID from the
        /// serial together with the barcode.
        /// </summary>
        private static void CheckNewMeasurementsVariables(DataGridViewRow row, out string ID, out string strData, out string strTime, out string strSerialNum)
        {
            strSerialNum = row.Cells["POM_NrIdentUrzadenia"].Value.ToString();
            strData = row.Cells["POM_DataPomiaru2"].Value.ToString();
            strTime = row.Cells["POM_CzasPomiaru2"].Value.ToString();
            // "-1" is used when the barcode cannot be read, either because the grid has no
            // POM_BarCode column or because the cell value is null and ToString throws; the
            // exception is ignored.
            var barcodeId = "-1";
            try
            {
                barcodeId = row.Cells["POM_BarCode"].Value.ToString();
            }
            catch (Exception)
            {
            }
            ID = Program.CompanyDatabase.GetDeviceID(strSerialNum, barcodeId).ToString();
        }

        /// <summary>
        /// Creates the results store for a file (new or existing) and prepares the grid around it.
        /// On failure the store is cleared and the controls are disabled. On success the table is
        /// bound, the columns are built or hidden, the context menu is built, and the refresh
        /// checks run in that order. The columns must exist first because those checks read cells
        /// by column name.
        /// </summary>
        protected void OpenResults(string fileName, bool createNew)
        {
            bool result;
            MeasuringDeviceResults = new ResultsParser(fileName, createNew, out result);

            // The parser reports success through its out flag instead of throwing, so the failure
            // has to be checked here.
            if (!result)
            {
                MeasuringDeviceResults = null;
                EnableFormConrols();
                return;
            }

            // Layout is suspended and the grid disabled while columns are rebuilt and all rows are
            // checked, then resumed at the end.
            this.SuspendLayout();
            dgv.SuspendLayout();
            dgv.Enabled = false;

            dgv.DataSource = MeasuringDeviceResults.Table;

            // Columns are configured only when the store has rows; an empty store hides every
            // column so the grid shows no headers.
            if (MeasuringDeviceResults.Count > 0)
            {
                ConfigureColumns();
            }
            else
            {
                // Ukryj wszystkie kolumny ponieważ nie mamy żadnych danych w bazie
                HideAllColumns();
            }

            // CreateContextMenu builds its items only on the first call, so opening another file
            // keeps the existing menu.
            CreateContextMenu();
            LocalizeData();
            CheckNewDevices();
            CheckNewMeasurements();
            EnableFormConrols();
            dgv.ResumeLayout();
            this.ResumeLayout();
            dgv.Enabled = true;
        }

        /// <summary>
        /// Hides every current grid column; OpenResults uses it for an empty results file.
        /// </summary>
        private void HideAllColumns()
        {
            if (dgv!=null)
            {
                foreach(DataGridViewColumn dgvCol in dgv.Columns)
                {
                    dgvCol.Visible = false;
                }                
            }
        }

        /// <summary>
        /// Builds the right-click menu once; the Items.Count check makes later calls return without
        /// adding anything. The norm submenu is added only when the instance flag is off. When it
        /// is on, the norm item is created but never added, so the tester item becomes item 0. The
        /// other items are always added: tester, protection class, name, barcode as serial, and the
        /// functional test result with its three symbols.
        /// </summary>
        private void CreateContextMenu()
        {
            if (contextMenu.Items.Count == 0)
            {
                ToolStripMenuItem parent = new ToolStripMenuItem(Program.lang.ReadString(this.Name, "ChangeNorms", "ChangeNorms!!!"));

                if (!Program.IsRenlalorProgramInstance)
                {
                    // jeżeli to nie Renlalor zmiana normy
                    parent.AutoSize = true;
                
                    this.contextMenu.Items.Add(parent);

                    foreach (DataRow dataRow in Program.MainForm.TableNorm.Rows)
                    {
                        // Only norms with a positive NORk_1_ID become menu entries, so entries
                        // with ID 0 or below are never offered.
                        if (int.Parse(dataRow["NORk_1_ID"].ToString()) > 0)
                        {
                            var child = new ToolStripMenuItem(dataRow["NOR_Nazwa"].ToString());
                            // Index 0 is the norm parent here because in this branch it was the
                            // first item added to an empty menu.
                            child.Click += onContextMenuItemProtocol_Click;
                            ((ToolStripMenuItem)(object)contextMenu.Items[0]).DropDownItems.Add(child);
                        }
                    }
                }

                // zmiana miernika
                parent = new ToolStripMenuItem(Program.lang.ReadString(this.Name, "ChangeTester", "ChangeTester!!!"));
                parent.AutoSize = true;
                parent.Click += onContextMenuChangeTester_Click;
                this.contextMenu.Items.Add(parent);

                // zmiana klasy ochronności
                parent = new ToolStripMenuItem(Program.lang.ReadString(this.Name, "ChangeClass", "ChangeClass!!!"));
                parent.AutoSize = true;
                // Items.Add returns the new item's index, which is kept so the children attach to
                // this parent and not to whatever sits at index 0.
                int parent2 = this.contextMenu.Items.Add(parent);

                foreach (string prClass in Program.SafetyClasses)
                {
                    var child = new ToolStripMenuItem(prClass);
                    child.Click += this.onContextMenuItemSafetyClass_Click;
                    ((ToolStripMenuItem)(object)this.contextMenu.Items[parent2]).DropDownItems.Add(child);
                }

                // zmiana nazwy
                parent = new ToolStripMenuItem(Program.lang.ReadString(this.Name, "ChangeName", "ChangeName!!!"));
                parent.AutoSize = true;
                parent.Click += onContextMenuChangeName_Click;
                this.contextMenu.Items.Add(parent);

                // zmiana numeru seryjnego
                parent = new ToolStripMenuItem(Program.lang.ReadString(this.Name, "SetBarcodeAsSerialNumber", "SetBarcodeAsSerialNumber!!!"));
                parent.AutoSize = true;
                parent.Click += onContextMenuBarcodeAsSerial_Click;
                this.contextMenu.Items.Add(parent);

                // zmiana wyniku koncowego badania
                parent = new ToolStripMenuItem(Program.lang.ReadString("N00", "POM_TF_TFUP", "POM_TF_TFUP!!!"));
                parent.AutoSize = true;
                // The same index variable is reused for the functional test parent, whose three
                // children below share one click handler.
                parent2 = this.contextMenu.Items.Add(parent);
                
                ToolStripMenuItem menuItem;
                // The display text is the only link between these items and the stored value;
                // OnContextMenuChangeFunctionalTestEvaluationClick switches on exactly these
                // strings.
                menuItem = new ToolStripMenuItem("(+)");
                menuItem.Click += OnContextMenuChangeFunctionalTestEvaluationClick;
                ((ToolStripMenuItem)(object)this.contextMenu.Items[parent2]).DropDownItems.Add(menuItem);

                menuItem = new ToolStripMenuItem("(-)");
                menuItem.Click += OnContextMenuChangeFunctionalTestEvaluationClick;
                ((ToolStripMenuItem)(object)this.contextMenu.Items[parent2]).DropDownItems.Add(menuItem);

                menuItem = new ToolStripMenuItem("(X)");
                menuItem.Click += OnContextMenuChangeFunctionalTestEvaluationClick;
                ((ToolStripMenuItem)(object)this.contextMenu.Items[parent2]).DropDownItems.Add(menuItem);
            }
        }

        /// <summary>
        /// Writes the functional test result to POM_TF_TFUP for every selected row, rereads the
        /// store and rebuilds the columns. Any exception logs, drops the store and closes the
        /// window.
        /// </summary>
        private void OnContextMenuChangeFunctionalTestEvaluationClick(object sender, EventArgs e)
        {
            try
            {
                if (dgv.SelectedRows.Count > 0)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    string newValue = string.Empty;
                    // A ToolStripMenuItem's ToString returns its text, so sender gives "(+)",
                    // "(-)" or "(X)". These map to "True", "False" and "" respectively, with
                    // anything else also giving "".
                    string buttonValue = sender.ToString();
                    if (buttonValue == "(+)")
                    {
                        newValue = "True";
                    }
                    else if (buttonValue == "(-)")
                    {
                        newValue = "False";
                    }
                    else
                    {
                        newValue = "";
                    }

                    // WYNk_1_ID identifies the stored measurement, so the update goes to the
                    // results store, not only to the grid cell.
                    foreach (DataGridViewRow row in dgv.SelectedRows)
                    {
                        MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_TF_TFUP", newValue);
                    }

                    // A failed reread is turned into an exception so the catch block below handles
                    // it in the same way as a failed update.
                    if (!MeasuringDeviceResults.Reread())
                    {
                        throw new Exception("Can not reread measurements after mass changing protocols");
                    }

                    // Columns are rebuilt after the reread, which brings back the configured
                    // visibility and the empty-column hiding before the refresh checks run.
                    ConfigureColumns();
                    LocalizeData();
                    CheckNewDevices();
                    CheckNewMeasurements();

                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Every failure ends the same way: cursor reset, log entry, the store dropped and
                // the window closed.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                Logger.LogError(ex);
                CloseResults();
                Close();
            }
        }

        /// <summary>
        /// Changes the norm of all selected rows to the norm whose name matches the clicked menu
        /// text, after a yes/no question that includes the number of selected rows.
        /// </summary>
        private void onContextMenuItemProtocol_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgv.SelectedRows.Count > 0)
                {
                    // The message is built from two language strings around the row count, so
                    // three selected rows give "<Zmien1>3<Zmien2>".
                    if (MessageBox.Show(Program.lang.ReadString(this.Name, "Zmien1", "Zmien1!!!") + dgv.SelectedRows.Count + Program.lang.ReadString(this.Name, "Zmien2", "Zmien2!!!"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                        string shortName = "";
                        string oldShortName = string.Empty;
                        // The clicked item's text is a norm name; the first TableNorm row with
                        // that NOR_Nazwa supplies the NOR_ShortName that gets stored.
                        string sFilter = "NOR_Nazwa = '" + sender.ToString() + "'";
                        DataRow[] retval = Program.MainForm.TableNorm.Select(sFilter);
                        DataRow dataRow = retval[0];
                        shortName = dataRow["NOR_ShortName"].ToString();

                        foreach (DataGridViewRow row in dgv.SelectedRows)
                        {
                            oldShortName = row.Cells["POM_Norma"].Value.ToString();

                            // NormConverter receives the row's current short name and the target
                            // one, and runs before the stored norm is changed.
                            NormConverter normConverter = new NormConverter(MeasuringDeviceResults);
                            normConverter.Convert(row, oldShortName, shortName);

                            MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_Norma", shortName);
                        }

                        if (!MeasuringDeviceResults.Reread())
                        {
                            throw new Exception("Can not reread measurements after mass changing protocols");
                        }

                        // Unlike the functional test handler, this path does not rebuild the
                        // columns after the reread.
                        LocalizeData();
                        CheckNewDevices();
                        CheckNewMeasurements();

                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                Logger.LogError(ex);
                CloseResults();
                Close();
            }
        }

        /// <summary>
        /// Writes the clicked protection class text to POM_ProtectionClass for every selected row,
        /// after a yes/no question that includes the row count.
        /// </summary>
        private void onContextMenuItemSafetyClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgv.SelectedRows.Count > 0)
                {
                    if (MessageBox.Show(Program.lang.ReadString(this.Name, "Zmien5", "Zmien5!!!") + dgv.SelectedRows.Count + Program.lang.ReadString(this.Name, "Zmien6", "Zmien6!!!"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                        // The menu text is stored as the class value; the entries come from
                        // Program.SafetyClasses in CreateContextMenu.
                        string newClass = sender.ToString();

                        foreach (DataGridViewRow row in dgv.SelectedRows)
                        {
                            MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_ProtectionClass", newClass);
                        }

                        if (!MeasuringDeviceResults.Reread())
                        {
                            throw new Exception("Can not reread measurements after mass changing protocols");
                        }

                        LocalizeData();
                        CheckNewDevices();
                        CheckNewMeasurements();

                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                Logger.LogError(ex);
                CloseResults();
                Close();
            }
        }

        /// <summary>
        /// Asks for a meter in SelectMeter and writes its name to POM_MIERNIK for all selected
        /// rows. This handler has no selection-count check and no confirmation question, and its
        /// loop does nothing when no row is selected.
        /// </summary>
        private void onContextMenuChangeTester_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                var meter = "";
                var form = new SelectMeter(this.Name);
                // Cancel skips both the update and the refresh checks; OK with an empty name skips
                // the update and the reread but still runs the refresh checks.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    meter = form.SelectedMeter;

                    // An empty selection leaves the data unchanged.
                    if (meter.Length > 0)
                    {
                        foreach (DataGridViewRow row in dgv.SelectedRows)
                        {
                            MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_MIERNIK", meter);
                        }

                        if (!MeasuringDeviceResults.Reread())
                        {
                            throw new Exception("Can not reread measurements after mass changing protocols");
                        }
                    }

                    LocalizeData();
                    CheckNewDevices();
                    CheckNewMeasurements();
                }

                // The dialog is disposed after either result; if an exception is thrown before
                // this point, the catch block closes the whole window instead.
                form.Dispose();

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                Logger.LogError(ex);
                CloseResults();
                Close();
            }
        }

        /// <summary>
        /// Uses the same SelectMeter dialog as the tester change, and writes its SelectedMeter text
        /// to POM_OpisUrzadenia for all selected rows.
        /// </summary>
        private void onContextMenuChangeName_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                var name = "";
                // SelectMeter is constructed with this form's Name, as in
                // onContextMenuChangeTester_Click.
                var form = new SelectMeter(this.Name);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    name = form.SelectedMeter;

                    if (name.Length > 0)
                    {
                        foreach (DataGridViewRow row in dgv.SelectedRows)
                        {
                            MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_OpisUrzadenia", name);
                        }

                        if (!MeasuringDeviceResults.Reread())
                        {
                            throw new Exception("Can not reread measurements after mass changing protocols");
                        }
                    }

                    LocalizeData();
                    CheckNewDevices();
                    CheckNewMeasurements();
                }

                form.Dispose();

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                Logger.LogError(ex);
                CloseResults();
                Close();
            }
        }

        /// <summary>
        /// Copies each selected row's trimmed barcode into POM_NrIdentUrzadenia, rereads the store
        /// and refreshes. Rows without a barcode column, with a null cell, or with an empty or
        /// blank barcode keep their serial number.
        /// </summary>
        private void onContextMenuBarcodeAsSerial_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                string barcode;
                foreach (DataGridViewRow row in this.dgv.SelectedRows)
                {
                    // The column check runs for each row, although its result is the same for the
                    // whole grid.
                    if (this.dgv.Columns.Contains("POM_BarCode"))
                    {
                        if(row.Cells["POM_BarCode"].Value != null)
                        {
                            barcode = row.Cells["POM_BarCode"].Value.ToString().Trim();

                            if (!string.IsNullOrEmpty(barcode))
                            {
                                MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_NrIdentUrzadenia", barcode);
                            }
                        }
                    }
                }

                // Unlike the other context-menu handlers, the Reread result is not checked here.
                MeasuringDeviceResults.Reread();

                LocalizeData();
                CheckNewDevices();
                CheckNewMeasurements();

                this.dgv.Update();

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                Logger.LogError(ex);
                CloseResults();
                Close();
            }
        }

        /// <summary>
        /// Rewrites every POM_DataPomiaru2 cell through frmBadania.ChangeDataTimeFormatToLocal;
        /// this runs after almost every change, so each call converts the value already shown in
        /// the cell.
        /// </summary>
        protected void LocalizeData()
        {
            if (this.dgv.Rows.Count > 0)
            {
                string strFormat;

                foreach (DataGridViewRow row in this.dgv.Rows)
                {
                    strFormat = frmBadania.ChangeDataTimeFormatToLocal(row.Cells["POM_DataPomiaru2"].Value.ToString());
                    row.Cells["POM_DataPomiaru2"].Value = strFormat;
                }
            }
        }

        /// <summary>
        /// Per-form True/False/empty lookup filled in the constructor and used as the data source
        /// of "truefalseskip" columns.
        /// </summary>
        private System.Data.DataTable trueFalseTable;        

        /// <summary>
        /// Rebuilds all grid columns from the DataPreviewFormColumns setup section in the order it
        /// lists them. The "link" setting chooses the column type, and the visible, width and
        /// readonly settings plus the language file set the rest. The instance-type check then
        /// applies its corrections, and HideEmptyColumns runs last. Clearing the columns drops any
        /// edit state, and the grid is disabled during the rebuild.
        /// </summary>
        private void ConfigureColumns()
        {
            string attribute;
            bool temp;
            int value;

            // The list order decides the column order; names missing from it never get a column,
            // and then every later Cells["name"] lookup for that name throws.
            List<string> columnsSequence = GetDgvColumnsList();

            // zablokuj aktualizację graficzną
            dgv.Enabled = false;
            
            // Usuń wszystkie istniejące kolumny
            this.dgv.Columns.Clear();

            // Stwórz listę kolumn z odpowiednimi parametrami
            foreach (string columnName in columnsSequence)
            {
                DataGridViewColumn newColumn = null;

                // czy kolumna powinna być tylko do odczytu?
                bool isReadOnly = SetColumnReadOnlyValue(columnName);

                // The link setting decides the cell type. Empty gives a text column; "normy",
                // "truefalse", "truefalseskip" and "checksymbol" give combo columns bound to
                // different lookup tables. Any other value adds no column at all.
                attribute = GetDgvColumnParameter(columnName, "link", string.Empty);
                switch (attribute)
                {
                    case "":
                        {
                            // Dodaj tektową kolumnę
                            DataGridViewTextBoxColumn myDataGridViewColumn = new DataGridViewTextBoxColumn();
                            myDataGridViewColumn.Name = columnName;
                            myDataGridViewColumn.DataPropertyName = columnName;
                            myDataGridViewColumn.ReadOnly = isReadOnly;

                            this.dgv.Columns.Add(myDataGridViewColumn);
                            newColumn = myDataGridViewColumn;
                            break;
                        }

                    // The stored value is the norm short name and the display is the full name, so
                    // the grid shows names while UpdateMeasurement and NormConverter work with
                    // short names.
                    case "normy":
                        {
                            // Dodaj kolumnę z listy Norm
                            DataGridViewComboBoxColumn list = new DataGridViewComboBoxColumn();
                            list.Name = columnName;
                            list.DataPropertyName = columnName;

                            list.DataSource = Program.MainForm.TableNorm;
                            list.DisplayMember = "NOR_Nazwa";
                            list.ValueMember = "NOR_ShortName";

                            list.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                            list.FlatStyle = FlatStyle.Flat;
                            list.DataPropertyName = columnName;
                            list.ReadOnly = isReadOnly;

                            this.dgv.Columns.Add(list);

                            newColumn = list;
                            break;
                        }

                    // Bound to FrmMain.TrueFalseTable, which is a different table from this form's
                    // trueFalseTable used for "truefalseskip".
                    case "truefalse":
                        {
                            // Dodaj kolumnę z list True/False/Etc.
                            DataGridViewComboBoxColumn list = new DataGridViewComboBoxColumn();
                            list.Name = columnName;
                            list.DataPropertyName = columnName;

                            list.DataSource = FrmMain.TrueFalseTable;
                            list.DisplayMember = "OkNOk";
                            list.ValueMember = "TrueFalse";

                            list.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                            list.FlatStyle = FlatStyle.Flat;
                            list.DefaultCellStyle.Font = new System.Drawing.Font("Courier New", 12, GraphicsUnit.Point);
                            list.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            list.ReadOnly = isReadOnly;

                            this.dgv.Columns.Add(list);

                            newColumn = list;
                            break;
                        }

                    // Uses the three-row table from the constructor, so an empty stored value
                    // shows as "(X)" instead of failing the combo lookup.
                    case "truefalseskip":
                        {
                            // Dodaj kolumnę z list True/False/Skip
                            DataGridViewComboBoxColumn list = new DataGridViewComboBoxColumn();
                            list.Name = columnName;
                            list.DataPropertyName = columnName;

                            list.DataSource = this.trueFalseTable;
                            list.DisplayMember = "OkNOk";
                            list.ValueMember = "TrueFalse";

                            list.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                            list.FlatStyle = FlatStyle.Flat;
                            list.DefaultCellStyle.Font = new System.Drawing.Font("Courier New", 12, GraphicsUnit.Point);
                            list.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            list.ReadOnly = isReadOnly;

                            this.dgv.Columns.Add(list);

                            newColumn = list;
                            break;
                        }

                    // Display and value come from the CheckSymbol table's "New" and "CheckSymbol"
                    // columns; the symbol font is set on the column style so the stored characters
                    // show as symbols.
                    case "checksymbol":
                        {
                            // Dodaj kolumnę z wyborem znaków jakości
                            DataGridViewComboBoxColumn list = new DataGridViewComboBoxColumn();
                            list.Name = columnName;
                            list.DataPropertyName = columnName;

                            list.DataSource = Program.MainForm.CheckSymbolTable;
                            list.DisplayMember = "New";
                            list.ValueMember = "CheckSymbol";

                            list.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                            list.FlatStyle = FlatStyle.Flat;
                            list.DefaultCellStyle.Font = new System.Drawing.Font("Wingdings 2", 12, GraphicsUnit.Point);
                            list.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            list.ReadOnly = isReadOnly;

                            this.dgv.Columns.Add(list);

                            newColumn = list;
                            break;
                        }
                }

                // Header, tooltip and width are set only for visible columns; a hidden column
                // keeps its defaults.
                if (newColumn != null)
                {
                    // Ustaw parametry kolumny
                    attribute = GetDgvColumnParameter(columnName, "visible", "False");
                    // The default is "False", and bool.TryParse leaves temp false for any value it
                    // cannot parse, so only an explicit "true" shows the column.
                    bool.TryParse(attribute, out temp);
                    newColumn.Visible = temp;
                    if (temp)
                    {
                        if (Program.ProgramType == About.About.Programs.Renlalor)
                        {
                            // For the instance type, these four IPE column names take their header
                            // symbol from a language key with a suffix appended to the column name
                            // instead of the plain key.
                            if (columnName == "POM_MW_IPESPAWARKI3" || columnName == "POM_GW_IPESPAWARKI3" || columnName == "POM_MW_IPE" || columnName == "POM_GW_IPE")
                            {
                                attribute = Program.Lang.ReadStringFromValue("N00", columnName + "_Sonel", "symbol", "");
                            }
                            else
                            {
                                attribute = Program.Lang.ReadStringFromValue("N00", columnName, "symbol", "");
                            }
                        }
                        else
                        {
                            attribute = Program.Lang.ReadStringFromValue("N00", columnName, "symbol", "");
                        }

                        // A non-empty value under the column name plus "N14" then overrides the
                        // header symbol chosen above; an empty value keeps that symbol.
                        if (Program.ProgramType == About.About.Programs.Renlalor)
                        {
                            // Add specialized codes
                            string renlalorATributeModifier = Program.Lang.ReadStringFromValue("N00", columnName + "N14", "symbol", "");
                            if (!string.IsNullOrEmpty(renlalorATributeModifier))
                            {
                                attribute = renlalorATributeModifier;
                            }
                        }

                        newColumn.HeaderText = attribute;
                        attribute = Program.Lang.ReadStringFromValue("N00", columnName, "value", "");
                        newColumn.ToolTipText = attribute;
                        // The width setting defaults to "100"; an unparsable value leaves value at
                        // 0.
                        attribute = GetDgvColumnParameter(columnName, "width", "100");
                        int.TryParse(attribute, out value);
                        newColumn.Width = value;
                    }
                }           
            }

            bool isRenlalorProgram = (Program.ProgramType.Equals(About.About.Programs.Renlalor));

            // Corrections that run only for the instance type, after all columns exist so cells
            // can be read and written by name.
            if (isRenlalorProgram)
            {
                // for Renlalor fix old values from old database to avoid any problems
                if (columnsSequence.Contains("POM_GW_IPE"))
                {
                    // Puts "<" in front of every non-empty POM_GW_IPE value that lacks it, so
                    // "0.5" becomes "<0.5" while "<0.5" stays unchanged.
                    foreach (DataGridViewRow row in this.dgv.Rows)
                    {
                        if (!string.IsNullOrEmpty(row.Cells["POM_GW_IPE"].Value.ToString()) && !(row.Cells["POM_GW_IPE"].Value as string).Contains("<"))
                        {
                            row.Cells["POM_GW_IPE"].Value = "<" + row.Cells["POM_GW_IPE"].Value;
                        }
                    }
                }

                // When the setup does not list POM_DataPomiaru, a hidden temporary column is bound
                // to that field so its combined value can be read from the grid rows.
                if (!columnsSequence.Contains("POM_DataPomiaru"))
                {
                    DataGridViewTextBoxColumn myDataGridViewColumn = new DataGridViewTextBoxColumn();
                    myDataGridViewColumn.Name = "POM_DataPomiaru";
                    myDataGridViewColumn.DataPropertyName = "POM_DataPomiaru";
                    myDataGridViewColumn.ReadOnly = true;
                    myDataGridViewColumn.Visible = false;
                    dgv.Columns.Add(myDataGridViewColumn);

                    foreach (DataGridViewRow row in this.dgv.Rows)
                    {
                        string cellValue = row.Cells["POM_DataPomiaru"].Value.ToString();
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            // Splits at the first space only, so "A B C" gives date "A" and time
                            // "B C"; a value without a space is left alone.
                            string[] dateTime = cellValue.Split(new char[] { ' ' }, 2);
                            if (dateTime.Length == 2)
                            {
                                row.Cells["POM_DataPomiaru2"].Value = dateTime[0];
                                row.Cells["POM_CzasPomiaru2"].Value = dateTime[1];
                                Logger.LogInfo("GeneratedDate :" + dateTime[0]);
                            }
                        }
                    }
                    // The temporary column is removed again once the date and time cells have been
                    // filled, so it never shows.
                    dgv.Columns.Remove(myDataGridViewColumn);
                }
            }

            // Hide empty columns
            HideEmptyColumns();

            // odblokuj aktualizację graficzną
            dgv.Enabled = true;
        }

        /// <summary>
        /// The default is "true", but bool.TryParse sets the result to false when the stored text
        /// cannot be parsed, which makes that column editable.
        /// </summary>
        private static bool SetColumnReadOnlyValue(string columnName)
        {
            bool isReadOnly = true;
            bool.TryParse(Program.ColumnsSetup.ReadStringExactValue("DataPreviewFormColumns", columnName, "readonly", "true"), out isReadOnly);
            return isReadOnly;
        }

        /// <summary>
        /// Returns the column names of the DataPreviewFormColumns setup section, which
        /// ConfigureColumns uses as the column order.
        /// </summary>
        private static List<string> GetDgvColumnsList()
        {
            List<string> columnsSequence = Program.ColumnsSetup.ReadeSection("DataPreviewFormColumns");
            return columnsSequence;
        }

        /// <summary>
        /// Reads one setting of a column from DataPreviewFormColumns, returning the given default
        /// when it is absent.
        /// </summary>
        private string GetDgvColumnParameter(string columnName, string paramName, string defaulValue)
        {

            string attribute = Program.ColumnsSetup.ReadStringExactValue("DataPreviewFormColumns", columnName, paramName, defaulValue);
            return attribute;
        }

        #region obsługa komponentów ------------------------------------------------------------------------

        /// <summary>
        /// Button wrapper: errors are logged and shown to the user, and the cursor is reset in the
        /// finally block whatever happens.
        /// </summary>
        protected void onButtonNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.onButtonNewClick();
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for a new results file with the extension and filter from the language file. On OK
        /// it drops the old store and creates the new one, and only then records Filename, so
        /// Filename changes even if creating the store failed. Cancel leaves the current store
        /// unchanged.
        /// </summary>
        private void onButtonNewClick()
        {
            saveFileDialog1.DefaultExt = Program.Lang.ReadString("Other", "_RozszerzeniePliku", "*.dpe");
            saveFileDialog1.Filter = Program.Lang.ReadString("Other", "_Filtr", "*|*.*");
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                CloseResults();
                OpenResults(saveFileDialog1.FileName, true);
                Filename = saveFileDialog1.FileName;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Virtual so a derived form can replace the parse action; errors are logged and shown, and
        /// the cursor is always reset.
        /// </summary>
        protected virtual void onButtonParse_Click(object sender, EventArgs e)
        {
            try
            {
                this.ParseClick();
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// helper method to keep the onButtonParse_Click body shorter
        /// </summary>
        private void ParseClick()
        {
            // The demo build refuses to parse more data once the grid already shows rows.
            if (Program.Demo && this.dgv != null && this.dgv.Rows.Count != 0)
            {
                ShowBox();
                return;
            }

            // Jeżeli nie istnieje plik z wynikami to utwórz
            if (MeasuringDeviceResults == null)
            {
                // Without an open store the user is first asked for a new file, so parsing always
                // writes into some results file.
                this.onButtonNewClick();
            }

            // Pobierz dane dopóki masz wyniki lub tytuły/parametry kolumn
            if (MeasuringDeviceResults == null)
            {
                // Cancelling that dialog, or failing to create the store, ends the parse here.
                return;
            }

            Cursor = Cursors.WaitCursor;            
            dgv.SuspendLayout();
            // The grid's layout is suspended here and resumed by OpenDataDownloadWindow, so the
            // two calls must stay paired.
            dgv.DataSource = MeasuringDeviceResults.Table;
            OpenDataDownloadWindow();
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// method added to avoid big old mess in the onButtonParse_Click method
        /// </summary>
        protected virtual void OpenDataDownloadWindow()
        {
            // Shows the meter reading dialog and passes its data to the parser overload that
            // matches the meter name prefix. Afterwards it rebuilds the columns if the store has
            // rows, resumes layout and runs the refresh checks. Any other meter name, or Cancel,
            // parses nothing but still runs the refresh checks.
            string dataFromMemory = null;
            string dataFromMemoryMOC = null;
            // eventualne czytanie danych z miernika
            var data = new frmOdczytDanych();
            if (data.ShowDialog() == DialogResult.OK)
            {
                // Prefix test on the lower-cased name, so differences in letter case in the meter
                // name do not matter.
                if (data.MeterName.ToLower().StartsWith("secutest"))
                {
                    dataFromMemory = data.MemoryData;
                    dataFromMemoryMOC = data.MemoryDataMOC;
                    //BECAUSE Metrel and secutest have different data structures we have to check what is parsed in each case (if we care of this data)
                    //BECAUSE user can open any xml in the parser we have to check just in case
                    if (dataFromMemory != null)
                    {
                        MeasuringDeviceResults.Parse(dataFromMemory, dataFromMemoryMOC);
                    }
                }
                else if (data.MeterName.ToLower().StartsWith("metrel")) //BECAUSE user can open any xml in the parser we have to check if the parsing  
                {
                    // The dictionary overload is called only when the dialog produced dictionary
                    // data.
                    if (data.dics != null)
                    {
                        MeasuringDeviceResults.Parse(data.dics);
                    }
                }
            }

            data.Dispose();

            // When the store is still empty the existing columns are left as they are.
            if (MeasuringDeviceResults.Count > 0)
            {
                ConfigureColumns();
            }

            // Treba przywrócić widok iż to modyfikujemy potrzebuje bindingsource
            dgv.ResumeLayout();
            LocalizeData();
            CheckNewDevices();
            CheckNewMeasurements();
            dgv.ResumeLayout();
            this.ResumeLayout();
            Cursor = Cursors.Default;
        }

        private void ShowBox()
        {
            MessageBox.Show(Program.lang.ReadString("Errors", "ErrorLimit", "Function unavailable.Please register program."));
        }

        /// <summary>
        /// A double-click ends the picker dialog with OK only in manualMode; in normal mode it does
        /// nothing.
        /// </summary>
        protected void onDgv_DoubleClick(object sender, EventArgs e)
        {
            if (this.manualMode)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        protected void onButtonHide_Click(object sender, EventArgs e)
        {
            this.HideWindow();
        }

        /// <summary>
        /// In manualMode with a loaded store, setting DialogResult ends the modal picker without
        /// returning a row; otherwise the window is closed. Both the hide button and Escape come
        /// here.
        /// </summary>
        private void HideWindow()
        {
            if (this.manualMode && MeasuringDeviceResults != null)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// The store is dropped before closing, which lets onForm_Closed release the form and clear
        /// the main form's reference.
        /// </summary>
        protected void onButtonClose_Click(object sender, EventArgs e)
        {
            CloseResults();
            
            Close();
        }

        /// <summary>
        /// Only a form without a loaded store clears Program.MainForm.DataPreviewForm and disposes
        /// itself.
        /// </summary>
        protected void onForm_Closed(object sender, FormClosedEventArgs e)
        {
            if (MeasuringDeviceResults == null)
            {
                Program.MainForm.DataPreviewForm = null;
                base.Dispose();
            }
        }

        /// <summary>
        /// Brings the main window to the front; this handler is not connected to any button in
        /// InitializeComponent.
        /// </summary>
        protected void onButtonMainForm_Click(object sender, EventArgs e)
        {
            Program.MainForm.Activate();
        }

        /// <summary>
        /// Opens an existing results file: the old store is dropped and the new one opened before
        /// Filename and the button states are updated. Errors are logged and shown, and the cursor
        /// is reset.
        /// </summary>
        protected void onButtonOtworz_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog1.DefaultExt = Program.Lang.ReadString("Other", "_RozszerzeniePliku", "*.dpe");
                openFileDialog1.Filter = Program.Lang.ReadString("Other", "_Filtr", "*|*.*");

                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    CloseResults();
                    OpenResults(openFileDialog1.FileName, false);
                    Filename = openFileDialog1.FileName;
                    // Needed because opening a file changes CurrentRow without the user touching
                    // the grid.
                    SetInterfaceButtonsState();
                    Cursor = Cursors.Default;

                }
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// If updating the button states throws, only the automatic insert button is disabled and
        /// the others keep their previous states.
        /// </summary>
        protected void onDgv_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetInterfaceButtonsState();
            }
            catch
            {
                ButtonWstawAuto.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the row actions only while the grid has a current row. Insert, print, send, view
        /// and delete follow CurrentRow directly; automatic insert also requires normal mode;
        /// single print also requires the button to be visible; and the purpose and order number
        /// inputs follow single print.
        /// </summary>
        private void SetInterfaceButtonsState()
        {
            ButtonWstaw.Enabled = printResultsButton.Enabled = sendResultsButton.Enabled = GlassButtonView.Enabled = ribbonButtonUsun.Enabled = !(this.dgv.CurrentRow == null);
            // In manualMode the automatic insert stays disabled even with a current row.
            ButtonWstawAuto.Enabled = !this.manualMode && this.dgv.CurrentRow != null;
            ribbonButtonUsun.Enabled = !(this.dgv.CurrentRow == null);
            // For program types where onForm_Load leaves these controls hidden, single print and
            // its two inputs stay disabled.
            ButtonDrukujPojedyncze.Enabled = this.dgv.CurrentRow != null && this.ButtonDrukujPojedyncze.Visible;
            ComboBoxPurpose.Enabled = this.ButtonDrukujPojedyncze.Enabled;
            textBoxOrderNo.Enabled = this.ButtonDrukujPojedyncze.Enabled;
        }

        /// <summary>
        /// Disables the whole window while rows are inserted so the user cannot start a second
        /// action.
        /// </summary>
        protected void onButtonWstaw_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            // Processes pending messages so the disabled state is painted before the long insert
            // begins.
            Application.DoEvents();
            this.AddMeasurementFromRow();
            this.Enabled = true;
        }

        /// <summary>
        /// In manualMode this ends the picker with OK; otherwise it imports the selected rows with
        /// dialogs (ProcessSelectedDeviceList(true)). The insert button and the Enter key both come
        /// here.
        /// </summary>
        private void AddMeasurementFromRow()
        {
            if (this.manualMode)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.ProcessSelectedDeviceList(true);
            }
        }

        /// <summary>
        /// Passes manualMode as the mode. In normal mode that is false, the unattended path, and in
        /// manualMode the button is disabled by SetInterfaceButtonsState.
        /// </summary>
        protected void onButtonWstawAuto_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.ProcessSelectedDeviceList(this.manualMode);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Logger.LogAndDisplayError(ex);
            }
        }
        /// <summary>
        /// this is returned from the NewMeasurement to keep track of the results, this is the easiest way to end this kind of scenario accroding to ms documentation
        /// </summary>
        protected struct ProcessResults
        {
            /// <summary>
            /// Counters accumulated over one import run and shown by ShowProcessedResults: rows
            /// considered, measurements added, and rows skipped as new devices, as existing
            /// measurements, or for an unknown protocol.
            /// </summary>
            public int Total;
            public int Added;
            public int SkippedNew;
            public int SkippedExisted;
            public int SkippedWithUnknownProtocol;
        }
        /// <summary>
        /// Dodaje pomiary z zaznaczonych wierszy
        /// </summary>
        /// <param name="ManualMode">tryb ręczny - z wyświetlaniem okien dialogowych</param>
        private void ProcessSelectedDeviceList(bool ManualMode)
        {
            // Imports the selected rows one by one. Each row's device is looked up by serial and
            // barcode, a missing device may be created, and the measurement is added through
            // manualProcessDevice (with dialogs) or autoProcessDevice (unattended). The counters
            // are shown at the end, the main form's search is rerun and the grid checks are
            // refreshed. With no rows selected, only the refresh checks run.
            if (this.dgv.SelectedRows.Count > 0)
            {
                ProcessResults Results = new ProcessResults();
                // Rows are collected in grid index order instead of the order of SelectedRows, so
                // measurements are added top to bottom whatever order the user selected them in.
                System.Collections.ArrayList selectedRows = this.ReorderSelectedRowsInDgv();

                Results.Total = selectedRows.Count;

                foreach (DataGridViewRow myRow in selectedRows)
                {
                    // Lets the window repaint between rows during long imports.
                    Application.DoEvents();

                    // Pobierz dane - na tym etapie musimy odnieść się do normy jako powtórzenia wybranego danychgrida
                    string deviceSerialNumber = myRow.Cells["POM_NrIdentUrzadenia"].Value.ToString();
                    string deviceBarcodeNumber = string.Empty;
                    if (this.dgv.Columns.Contains("POM_BarCode"))
                    {
                        if(myRow.Cells["POM_BarCode"].Value != null)
                        {
                            deviceBarcodeNumber = myRow.Cells["POM_BarCode"].Value.ToString();
                        }
                    }

                    
                    // The device-ID connection is opened and closed around each lookup, because
                    // later steps in the loop may add devices.
                    Program.CompanyDatabase.InitDeviceIDConnection();
                    string deviceId = Program.CompanyDatabase.GetDeviceID(deviceSerialNumber, deviceBarcodeNumber).ToString();
                    Program.CompanyDatabase.CloseDeviceIdConnection();

                    // parse id
                    int deviceID;
                    // deviceId always comes from an int, so the parse always succeeds; -1 means
                    // the device was not found.
                    if (int.TryParse(deviceId, out deviceID))
                    {
                        switch (ManualMode)
                        {
                            case true:
                                if (deviceID == -1)
                                {
                                    // Dialog path: the user may create the device; if they decline
                                    // or fail, deviceID stays -1 and the row is skipped without
                                    // increasing any counter.
                                    ProcessNewDevice(ref deviceID, deviceId, myRow, ref Results);
                                }

                                if (deviceID > -1)
                                {
                                    Results.Added += manualProcessDevice(ref deviceID, deviceId, myRow, ManualMode, ref Results);
                                }

                                break;
                            // Unattended path: an unknown device is created only if name,
                            // identification number and norm are all present, and each failure
                            // counts as SkippedNew.
                            case false:
                                if (deviceID == -1)
                                {
                                    // Rows missing a required field are skipped before any device
                                    // form is built.
                                    if (!DeviceHasAllObligatoryFields(myRow))
                                    {
                                        Results.SkippedNew++;
                                        continue;
                                    }
                                    // The false argument turns off every dialog in
                                    // ProcessNewDevice; it returns 0 when the department cannot be
                                    // selected, when saving fails, or when the new ID cannot be
                                    // resolved.
                                    if (ProcessNewDevice(ref deviceID, deviceId, myRow, ref Results, false) == 0)
                                    {
                                        Results.SkippedNew++;
                                        continue;
                                    }
                                }

                                if (deviceID > -1)
                                {
                                    Results.Added += autoProcessDevice(ref deviceID, deviceId, myRow, ManualMode, ref Results);
                                }
                                break;
                        }
                    }
                }

                // The main form's search is rerun after the import so it shows the devices and
                // measurements just added.
                ShowProcessedResults(Results);
                Program.MainForm.RunFindDevicesOrInspections();
            }

            // These run even when nothing was selected, so the "not in database" flags reflect the
            // rows just imported.
            LocalizeData();
            CheckNewDevices();
            CheckNewMeasurements();
        }

        /// <summary>
        /// True only when the device name, identification number and norm cells are all non-empty;
        /// these column names come from RequiredColumns.
        /// </summary>
        private bool DeviceHasAllObligatoryFields(DataGridViewRow selectedRow)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(selectedRow.Cells[RequiredColumns.DeviceName].Value.ToString()) &&
                !string.IsNullOrEmpty(selectedRow.Cells[RequiredColumns.DeviceIdentNumber].Value.ToString()) &&
                !string.IsNullOrEmpty(selectedRow.Cells[RequiredColumns.MeasurementNorm].Value.ToString()))
            {
                result = true;
            }

            return result;
        }

        private void ShowProcessedResults(ProcessResults results)
        {
            // Wyświetl jakie pozycje zostały wykorzystane a jakie nie
            string message = Program.Lang.ReadString("showProcessedResults", "Total", "!!!") + results.Total + Program.Lang.ReadString("showProcessedResults", "Added", "!!!") + results.Added + Program.Lang.ReadString("showProcessedResults", "SkippedNew", "!!!") +
                results.SkippedNew + Program.Lang.ReadString("showProcessedResults", "SkippedExisted", "!!!") + results.SkippedExisted + Program.Lang.ReadString("showProcessedResults", "SkippedUnProtok", "!!!") + results.SkippedWithUnknownProtocol + Program.Lang.ReadString("showProcessedResults", "Attention", "!!!");
            // The message alternates language-file captions with the counter values in a fixed
            // order: total, added, skipped new, skipped existing, skipped unknown protocol, then a
            // closing note.
            MessageBox.Show(message, Program.Lang.ReadString("showProcessedResults", "Caption", "!!!"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns the selected rows sorted by grid index by walking all rows and keeping those
        /// marked Selected.
        /// </summary>
        private System.Collections.ArrayList ReorderSelectedRowsInDgv()
        {
            System.Collections.ArrayList selectedRows = new System.Collections.ArrayList();
            for (int i = 0; i < this.dgv.Rows.Count; i++)
            {
                if (this.dgv.Rows[i].Selected)
                {
                    selectedRows.Add(this.dgv.Rows[i]);
                }
            }

            return selectedRows;
        }

        /// <summary>
        /// Overload that always shows the dialogs.
        /// </summary>
        private int ProcessNewDevice(ref int ID, string deviceId, DataGridViewRow selectedRow, ref ProcessResults results)
        {
            return this.ProcessNewDevice(ref ID, deviceId, selectedRow, ref results, true);
        }

        // nie mamy jeszcze narzędzia
        private int ProcessNewDevice(ref int ID, string deviceId, DataGridViewRow selectedRow, ref ProcessResults results, bool showDialogs)
        {
            // Creates a device for a grid row that is not in the database and puts its new ID into
            // ID. It returns 1 on success and 0 when the user declines, the form is cancelled,
            // saving fails, or the ID cannot be resolved. With showDialogs false the question is
            // treated as Yes and the device form is filled and saved without being shown.
            DialogResult result;
            if (showDialogs)
            {
                result = DialogKopiZapasowej.ShowDialogKopiZapasowej.ShowDailogKopiZapasowej(Program.Lang.ReadString("Other", "_NoFoundNArzedzie", "!!!")
                        + selectedRow.Cells["POM_NrIdentUrzadenia"].Value.ToString(), Program.Lang.ReadString("Other", "_NoFoundNArzedzieYES", "!!!"), Program.Lang.ReadString("Other", "_NoFoundNArzedzieNO", "!!!"), Program.Lang.ReadString("Other", "_Cancel", "!!!"),
                        DialogKopiZapasowej.DialogKopiZapasowejImage.Pytanie);
            }
            else
            {
                // Unattended mode answers Yes, so the device is always attempted.
                result = DialogResult.Yes;
            }

            if (result == DialogResult.Yes)
            {
                // The device form is prefilled from the row: serial, barcode when the column and
                // value exist, inventory number, norm, name, producer, type, measurement date and
                // protection class.
                FrmDeviceInfo deviceInfoForm = new FrmDeviceInfo();
                deviceInfoForm.SetNewNumerSeryjny = selectedRow.Cells["POM_NrIdentUrzadenia"].Value.ToString();
                
                deviceInfoForm.SetNewBarcode = string.Empty;
                if (this.dgv.Columns.Contains("POM_BarCode"))
                {
                    if(selectedRow.Cells["POM_BarCode"].Value != null)
                    {
                        deviceInfoForm.SetNewBarcode = selectedRow.Cells["POM_BarCode"].Value.ToString();
                    }
                }

                deviceInfoForm.SetNewNumerEwidencyjny = selectedRow.Cells["POM_NumerUrzadzenia"].Value.ToString();

                deviceInfoForm.SetNewNorma = selectedRow.Cells["POM_Norma"].Value.ToString();

                deviceInfoForm.SetNewName = selectedRow.Cells["POM_OpisUrzadenia"].Value.ToString();
                deviceInfoForm.SetNewProducent = selectedRow.Cells["POM_ProducentUrzadenia"].Value.ToString();
                deviceInfoForm.SetNewType = selectedRow.Cells["POM_TypUrzadenia"].Value.ToString();

                deviceInfoForm.SetNextDate(selectedRow.Cells["POM_DataPomiaru2"].Value.ToString());

                deviceInfoForm.SetProtectionClass(selectedRow.Cells["POM_ProtectionClass"].Value);

                // The retest date is read here but applied only after the department step, and
                // only when it is not blank.
                string retestDate = selectedRow.Cells["POM_RetestDate"].Value.ToString();
                if (Program.MainForm.SelectedDepartment() != null)
                {
                    // In unattended mode a department that cannot be selected stops the creation;
                    // with dialogs the user can still pick one in the form.
                    if (!deviceInfoForm.SelectDepartment(Program.MainForm.SelectedDepartment()))
                    {
                        if (!showDialogs)
                        {
                            return 0;
                        }
                    }                    
                }

                // Data przeglądu
                if (!string.IsNullOrEmpty(retestDate.Trim()))
                {
                    deviceInfoForm.SetNewCycle = retestDate;
                }

                // The serial number field is locked so the device is created under the serial from
                // the grid.
                deviceInfoForm.LockSNTextBox();
                // Show form
                if (showDialogs)
                {
                    result = deviceInfoForm.ShowDialog();
                }
                else
                {
                    // Unattended save: FillDeviceInfo fills deviceInfo from the form's fields, and
                    // AddDevice's boolean result stands in for the dialog result.
                    deviceInfoForm.FillDeviceInfo(deviceInfoForm.deviceInfo);

                    if (Program.CompanyDatabase.AddDevice(deviceInfoForm.deviceInfo))
                    {
                        result = DialogResult.OK;
                    }
                    else
                    {
                        result = DialogResult.Cancel;
                    }
                }

                // jeżeli dane zapisano wtedy wykonuj dalej
                if (result == DialogResult.OK)
                {
                    // The ID is looked up again after saving, because the form does not return it.
                    deviceId = AddDevice(deviceId, selectedRow, deviceInfoForm);

                    // parse id
                    if (!int.TryParse(deviceId, out ID))
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

            // Reached only when the device was saved and ID now holds a parsed value.
            return 1;
        }

        /// <summary>
        /// Refreshes the main form and returns the device ID for the row's serial as a string. When
        /// that serial is empty or unknown, it looks up the serial entered in the device form
        /// instead. The incoming odp value is overwritten in every case.
        /// </summary>
        protected static string AddDevice(string odp, DataGridViewRow selectedRow, FrmDeviceInfo frmdodnarz)
        {
            //Odśwież by mieć pewność, że pobieramy najświeższe dane
            Program.MainForm.RunFindDevicesOrInspections();

            // pobierz ID dla numeru seryjnego
            string deviceSerialNumber = selectedRow.Cells["POM_NrIdentUrzadenia"].Value.ToString();

            Program.CompanyDatabase.InitDeviceIDConnection();
            // GetDeviceID returns -1 for an unknown serial, which the check below tests for as the
            // string "-1".
            int id = Program.CompanyDatabase.GetDeviceID(deviceSerialNumber);
            odp = id.ToString();
            // Falls back to the serial from the device form, for rows whose grid serial is empty
            // or not found.
            if (odp == "-1" || string.IsNullOrEmpty(deviceSerialNumber))
            {
                odp = Program.CompanyDatabase.GetDeviceID(frmdodnarz.GetSN()).ToString();
            }

            Program.CompanyDatabase.CloseDeviceIdConnection();

            return odp;
        }

        /// <summary>
        /// Adds one row's measurement to an existing device with user interaction. The row's
        /// fields, selected by the column list of the row's norm, are saved through frmBadania,
        /// after a question if a measurement already exists at that date and time. On success a
        /// fresh frmBadania is shown in AddOnly mode and 1 is returned; any skip or failure returns
        /// 0 and may increase one counter.
        /// </summary>
        protected int manualProcessDevice(ref int id, string odp, DataGridViewRow selectedRow, bool showAllDialogs, ref ProcessResults results)
        {
            frmBadania oknoBadan;
            DataStorage dane;

            // pobierz instancję urządzenia na podstawie ID
            var deviceInfo = Program.CompanyDatabase.GetNarzedzie(id.ToString());
            
            if (deviceInfo != null)
            {
                oknoBadan = new frmBadania(deviceInfo);

                dane = new DataStorage();
                // The setup section named after the row's norm lists which row fields belong to
                // that protocol; the customer address is always added on top of that list.
                List<string> columnHeaders = Program.ColumnsSetup.ReadeSection(selectedRow.Cells["POM_Norma"].Value.ToString());
                columnHeaders.Add("POM_AdresKlienta");
                dane.AddFieldsFromDataGridViewRow(selectedRow, columnHeaders);
            }
            else
            {
                results.SkippedNew++;
                return 0;
            }

            // Fills the three threat fields before saving when the row did not provide them.
            this.AddDefaultZagrozenieParameters(dane);

            // Jeżeli nieznany protokół to pomiń - NULL i N00 są nieznane
            if (this.UnknownMesurementProtocol(selectedRow, oknoBadan, dane) == 1)
            {
                results.SkippedWithUnknownProtocol++;
                oknoBadan.Dispose();
                return 0;
            }

            // Sprawdź czy badanie o wybranej dacie istnieje
            if (oknoBadan.MeasurementExists(dane.GetFieldValue("POM_DataPomiaru2"), dane.GetFieldValue("POM_CzasPomiaru2")))
            {
                // Zapytaj co zrobić
                if (this.ProcessExistedMeasurementResult(oknoBadan, dane) == 0)
                {
                    results.SkippedExisted++;
                    oknoBadan.Dispose();
                    return 0;
                }
            }

            // A failed save returns 0 without increasing any counter.
            if (oknoBadan.SaveChanges(dane))
            {
                // A new window is opened in AddOnly mode after saving so the user can continue
                // working with the device's measurements.
                oknoBadan = new frmBadania(deviceInfo);
                oknoBadan.AddOnly = true;
                oknoBadan.ShowDialog();
                oknoBadan.Dispose();
                return 1;
            }

            oknoBadan.Dispose();
            return 0;
        }

        /// <summary>
        /// adding TF_ZP, TF_ZM, TF_ZPE fileds if not exist, to not show errors in ini file (when value is null, ini have issues with reading)
        /// </summary>
        /// <param name="dataStorage">data storage to update with new values</param>
        private void AddDefaultZagrozenieParameters(DataStorage dataStorage)
        {
            // Decides one default for POM_TF_ZP, POM_TF_ZM and POM_TF_ZPE and adds it only to
            // those missing from the storage. The default is "True" unless POM_WO_INNE or
            // POM_TF_TUZWP is "False". For example, POM_WO_INNE "True" and POM_TF_TUZWP "False"
            // give "False" for each missing field; existing values are never overwritten.
            string value;
            bool resultBool = true;
            value = resultBool.ToString();

            // Compares with bool.ToString text, so only the exact string "False" counts.
            if (dataStorage.GetFieldValue("POM_WO_INNE") == false.ToString() || dataStorage.GetFieldValue("POM_TF_TUZWP") == false.ToString())
            {
                value = false.ToString();
            }

            if (dataStorage.GetFieldValue("POM_TF_ZP") == null)
            {
                dataStorage.AddOrEditField("POM_TF_ZP", value);
            }

            if (dataStorage.GetFieldValue("POM_TF_ZM") == null)
            {
                dataStorage.AddOrEditField("POM_TF_ZM", value);
            }

            if (dataStorage.GetFieldValue("POM_TF_ZPE") == null)
            {
                dataStorage.AddOrEditField("POM_TF_ZPE", value);
            }
        }

        /// <summary>
        /// Unattended version of manualProcessDevice. It returns 0 and increases a counter when the
        /// device record is missing, the protocol is unknown, or a measurement already exists at
        /// that date and time. Otherwise it saves with AutoSaveChanges and returns 1.
        /// </summary>
        private int autoProcessDevice(ref int id, string odp, DataGridViewRow selectedRow, bool showAllDialogs, ref ProcessResults results)
        {
            frmBadania oknoBadan;
            DataStorage dane;

            // pobierz instancję urządzenia na podstawie ID
            var deviceInfo = Program.CompanyDatabase.GetNarzedzie(id.ToString());

            if (deviceInfo != null)
            {
                oknoBadan = new frmBadania(deviceInfo);

                dane = new DataStorage();
                List<string> columnHeaders = Program.ColumnsSetup.ReadeSection(selectedRow.Cells["POM_Norma"].Value.ToString());
                columnHeaders.Add("POM_AdresKlienta");
                dane.AddFieldsFromDataGridViewRow(selectedRow, columnHeaders);

                // The threat defaults are filled for the row's own norm; when the flag below is
                // set, the storage is replaced and those defaults are not added to the new one.
                this.AddDefaultZagrozenieParameters(dane);

                // XS_CALIBRATION - In case of Veldatec we need to override Norm set by XS with Device Card Norm 
                if (Program.ShowVeldatecProtocols)
                {
                    // When this flag is set, the fields are read again using the norm on the
                    // device card instead of the norm in the row, and POM_Norma is set to the
                    // card's norm; the change is written to the log.
                    dane = new DataStorage();
                    columnHeaders = Program.ColumnsSetup.ReadeSection(deviceInfo.Norma);
                    Logger.LogInfo("Program.IsVeldatec; autoProcessDevice: Measurement norm changed while adding. Device SN:" + deviceInfo.NumerSeryjny + ", Device EN: " + deviceInfo.NumerEwidencyjny + ". Norm changed from " + selectedRow.Cells["POM_Norma"].Value.ToString() + " to " + deviceInfo.Norma);
                    dane.AddFieldsFromDataGridViewRow(selectedRow, columnHeaders);
                    dane.UpdateField("POM_Norma", deviceInfo.Norma);
                }
            }
            else
            {
                results.SkippedNew++;
                return 0;
            }

            // Jeżeli nieznany protokół to pomiń - NULL i N00 są nieznane
            if (this.UnknownMesurementProtocol(selectedRow, oknoBadan, dane) == 1)
            {
                results.SkippedWithUnknownProtocol++;
                oknoBadan.Dispose();
                return 0;
            }

            // Sprawdź czy badanie o wybranej dacie istnieje
            if (oknoBadan.MeasurementExists(dane.GetFieldValue("POM_DataPomiaru2"), dane.GetFieldValue("POM_CzasPomiaru2")))
            {
                // No question is asked in unattended mode: an existing measurement is always
                // skipped.
                results.SkippedExisted++;
                oknoBadan.Dispose();
                return 0;
            }

            // Returns 1 after AutoSaveChanges; no result from that call is used.
            oknoBadan.AutoSaveChanges(dane);
            oknoBadan.Dispose();

            return 1;
        }

        /// <summary>
        /// Returns 1, shows a message and disposes the given window when the row's norm is "N00";
        /// every other norm returns 0.
        /// </summary>
        private int UnknownMesurementProtocol(DataGridViewRow selectedRow, frmBadania oknoBadan, DataStorage dane)
        {
            if (selectedRow.Cells["POM_Norma"].Value.ToString() == "N00")
            {
                MessageBox.Show(this, Program.Lang.ReadString("Other", "_NieznanaNorma", "!!!"),
                    Program.Lang.ReadString("Other", "_CaptionNieznanaNorma", "!!!"));

                oknoBadan.Dispose();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Asks what to do about a measurement that already exists; Yes returns 1 and the save goes
        /// ahead, while No or Cancel return 0.
        /// </summary>
        private int ProcessExistedMeasurementResult(frmBadania oknoBadan, DataStorage dane)
        {
            DialogResult result = DialogKopiZapasowej.ShowDialogKopiZapasowej.ShowDailogKopiZapasowej(Program.Lang.ReadString("Other", "_BadanieJest", "!!!")
                , Program.Lang.ReadString("Other", "_BadanieJestYES", "!!!"), Program.Lang.ReadString("Other", "_BadanieJestNO", "!!!"), Program.Lang.ReadString("Other", "_Cancel", "!!!")
                , DialogKopiZapasowej.DialogKopiZapasowejImage.Info);
            if (result == DialogResult.No || result == DialogResult.Cancel)
            {
                return 0;
            }

            return 1;
        }

        #endregion

        /// <summary>
        /// DebuggerStepThrough keeps the debugger from stepping into this handler, which runs for
        /// every painted cell.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        protected void onDgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            ProgramVisualStyle.CellPaintingRibbon(sender, e);
        }        

        /// <summary>
        /// While the view button is pressed, hides every column whose cells are all null or empty,
        /// except the required ones. Column 0 is skipped and keeps its visibility. When the button
        /// is not pressed, the configured visibility stays as it is.
        /// </summary>
        private void HideEmptyColumns()
        {
            if (this.GlassButtonView.IsPressed && this.dgv.DataSource != null)
            {
                bool dataInColumn;
                // Starts at index 1, so the first column is never hidden by this pass.
                for (int i = 1; i < this.dgv.Columns.Count; i++)
                {
                    dataInColumn = this.ColumnHasData(i) || this.RequiredColumn(this.dgv.Columns[i].Name);
                    this.dgv.Columns[i].Visible = (dataInColumn);
                }
            }
        }

        /// <summary>
        /// Columns that stay visible even when empty: the device identification number, name, norm,
        /// both "not in database" flags and the functional test result.
        /// </summary>
        private bool RequiredColumn(string columnName)
        {
            return
                columnName == RequiredColumns.DeviceIdentNumber ||
                columnName == RequiredColumns.DeviceName ||
                columnName == RequiredColumns.MeasurementNorm ||
                columnName == RequiredColumns.DeviceIsNotInDatabase ||
                columnName == RequiredColumns.MeasurementIsNotInDatabase ||
                columnName == "POM_TF_TFUP"
            ;
        }

        /// <summary>
        /// True when any row holds a non-null value whose text is not empty; the loop reads every
        /// row without stopping at the first match.
        /// </summary>
        private bool ColumnHasData(int columnNo)
        {
            bool dataInColumn = false;
            for (int j = 0; j < this.dgv.Rows.Count; j++)
            {
                if (this.dgv.Rows[j].Cells[columnNo].Value != null)
                {
                    if (this.dgv.Rows[j].Cells[columnNo].Value.ToString().Length > 0)
                    {
                        dataInColumn = true;
                    }
                }
            }

            return dataInColumn;
        }

        /// <summary>
        /// Toggles between hiding empty columns and the configured view. Pressed calls
        /// HideEmptyColumns. Released calls ConfigureColumns, which ends with HideEmptyColumns, but
        /// that does nothing while the button is released. An empty store leaves the button state
        /// unchanged.
        /// </summary>
        protected void onButtonView_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // With an empty store the toggle is ignored.
            if (this.MeasuringDeviceResults.Count > 0) // baza nie jest pusta
            {
                this.GlassButtonView.IsPressed = !this.GlassButtonView.IsPressed;
                if (this.GlassButtonView.IsPressed)
                {
                    this.HideEmptyColumns();
                }
                else
                {
                    this.ConfigureColumns();
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Deletes the selected measurements from the store after a question, then moves the
        /// current cell to the same row index or, if that index is gone, to the last row. The demo
        /// build refuses to delete.
        /// </summary>
        protected void onButtonUsun_Click(object sender, EventArgs e)
        {
            if (Program.Demo)
            {
                ShowBox();
                return;
            }

            if (dgv.CurrentRow != null)
            {
                if (DialogKopiZapasowej.ShowDialogKopiZapasowej.ShowDailogKopiZapasowej(Program.Lang.ReadString("Other", "_EnterDeletePomiarZMiernika", "!!!"),
                    Program.Lang.ReadString("Other", "_YesDeleteDaneZMiernika", "!!!"), Program.Lang.ReadString("Other", "_NoDelete", "!!!"), Program.Lang.ReadString("Other", "_Cancel", "!!!")
                    , DialogKopiZapasowej.DialogKopiZapasowejImage.Uwaga) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The index is saved before deletion so the cursor can be put back near the
                    // same place.
                    int currentRowIndex = dgv.CurrentRow.Index;


                    // Row IDs are copied first because deleting from the bound store changes the
                    // grid rows and SelectedRows while the loop would still be using them.
                    List<string> toDeleteList = new List<string>();
                    foreach (DataGridViewRow row in dgv.SelectedRows)
                    {
                        toDeleteList.Add(row.Cells["WYNk_1_ID"].Value.ToString());
                    }

                    // Layout and cursor are switched for each single delete, not once for the
                    // whole batch.
                    foreach (var id in toDeleteList)
                    {
                        this.SuspendLayout();
                        this.Cursor = Cursors.WaitCursor;
                        MeasuringDeviceResults.DeleteMeasurement(id);
                        this.ResumeLayout();
                        Cursor = Cursors.Default;
                    }

                    // Deleting three rows from the end of a six-row grid with current index 4
                    // leaves three rows, so 4 is out of range and the selection moves to index 2.
                    if (dgv.Rows.Count > 0)
                    {
                        if (currentRowIndex < dgv.Rows.Count)
                        {
                            VisualConfigurator.SelectCellInDataGridView(dgv, currentRowIndex, dgv.FirstDisplayedCell.ColumnIndex);
                        }
                        else
                        {
                            VisualConfigurator.SelectCellInDataGridView(dgv, dgv.Rows.Count - 1, dgv.FirstDisplayedCell.ColumnIndex);
                        }
                    }
                    else
                    {
                        ribbonButtonUsun.Enabled = false;
                    }
                }

                // These refresh checks also run when the user answers No to the delete question.
                LocalizeData();
                CheckNewDevices();
                CheckNewMeasurements();
            }
            else
            {
                this.ribbonButtonUsun.Enabled = false;
            }
        }

        /// <summary>
        /// Prints each selected row with FrmPrint, in grid order. Before each print, the chosen
        /// purpose and order number are written into the row and the settings, and they are put
        /// back right after FrmPrint is constructed and before it is shown. Closing a print window
        /// with Abort stops the remaining rows.
        /// </summary>
        protected void onButtonDrukujPojedyncze_Click(object sender, EventArgs e)
        {
            if (this.dgv.SelectedRows.Count > 0 && this.dgv.CurrentRow != null)
            {
                Cursor = Cursors.WaitCursor;

                // Sorted indices of the selected rows; the loop below walks the grid from the top
                // and prints the rows found in this list.
                List<int> selectedRows = GetSelectedRows(this.dgv.SelectedRows);
                DataRowView myData;

                // The current inputs are kept so the row and the settings can be returned to them
                // after each FrmPrint is built.
                string defaultValueComboBoxPurpose = ComboBoxPurpose.Text;
                string defaultValueTextBoxOrderNo = textBoxOrderNo.Text;


                for (int i = 0; i < this.dgv.Rows.Count; i++)
                {
                    if (this.dgv.Rows[i] != null && selectedRows.Contains(i))
                    {
                        myData = ((DataRowView)this.dgv.Rows[i].DataBoundItem);
                        if (myData != null)
                        {
                            DeviceInfo narz = new DeviceInfo(myData.Row);

                            // The row's purpose and order number and the saved purpose are updated
                            // before FrmPrint is constructed from the row.
                            SetRowPurposeValue(myData, ComboBoxPurpose.Text);
                            SetSettingPurpose(ComboBoxPurpose.Text);
                            SetOrderNo(myData, textBoxOrderNo.Text);

                            var result = new FrmPrint(myData.Row, narz);

                            // The values are restored before ShowDialog, so the row holds the
                            // chosen purpose and order number only while FrmPrint is being
                            // constructed.
                            SetRowPurposeValue(myData, defaultValueComboBoxPurpose);
                            SetSettingPurpose(defaultValueComboBoxPurpose);
                            SetOrderNo(myData, defaultValueTextBoxOrderNo);

                            //if it's abort close the windows othervise it shoud either have some data (or if nomethink has been filled) user will have to close it
                            if (result.ShowDialog() == DialogResult.Abort)
                                break;
                        }
                    }
                }

                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// helper method to get the logic corecctly working. Sorts and returns the selected rows in a list
        /// </summary>
        private List<int> GetSelectedRows(DataGridViewSelectedRowCollection rows)
        {
            List<int> values = new List<int>();

            foreach (DataGridViewRow row in rows)
            {
                // Collects the grid indices, which are sorted before being returned.
                values.Add(row.Index);
            }

            values.Sort();
            return values;
        }

        // Populate Purpose List
        private void PopulatePurposeList(System.Windows.Forms.ComboBox ComboBoxPurpose)
        {
            // Fills the purpose selector from the "Purposes" section of the language file, then
            // picks the saved or default purpose.
            List<string> purposeList = Program.Lang.langfile.ReadeSectionValues("Purposes");
            if(purposeList == null || purposeList.Count < 1)
            {
                // With no purposes defined, a single "---" entry is added and the selector
                // disabled. SetInterfaceButtonsState can enable it again when single print becomes
                // available.
                ComboBoxPurpose.Items.Add("---");
                ComboBoxPurpose.Enabled = false;
                return;
            }
            else
            {
                foreach (string purpose in purposeList)
                {
                    ComboBoxPurpose.Items.Add(purpose);
                }
            }
            SetPurposeValue(ComboBoxPurpose);
        }

        /// <summary>
        /// sets purpose of test from config file
        /// </summary>
        /// <param name="ComboBoxPurpose">control with result</param>
        private void SetPurposeValue(System.Windows.Forms.ComboBox ComboBoxPurpose)
        {
            if (string.IsNullOrEmpty(Program.Settings.TestPurpose))
            {
                // With no saved purpose the default purpose is shown; it is saved only when the
                // combo reports selected text.
                ComboBoxPurpose.Text = Program.Settings.DefaultTestPurpose;

                // jeżeli nazwa ze ścieżki istnieje to zapisz domyślny klient
                if (!string.IsNullOrEmpty(ComboBoxPurpose.SelectedText))
                { Program.Settings.TestPurpose = ComboBoxPurpose.Text; }
            }
            else
            {
                ComboBoxPurpose.Text = Program.Settings.TestPurpose;
            }
        }

        /// <summary>
        /// Each selection change is stored in the settings; SetSettingPurpose ignores empty text.
        /// </summary>
        protected void onComboBoxPurpose_SelectionChanged(object sender, EventArgs e)
        {
            SetSettingPurpose(ComboBoxPurpose.Text);
        }

        /// <summary>
        /// sets config file value if value is different than empty
        /// </summary>
        private void SetSettingPurpose(string value)
        {
            // Empty or null text is never stored, so clearing the selector keeps the last saved
            // purpose.
            if (!string.IsNullOrEmpty(value))
            { Program.Settings.TestPurpose = value; }
        }

        /// <summary>
        /// creates POM_Purpose column if not exists, if the column exist updates row value for that column
        /// </summary>
        private void SetRowPurposeValue(DataRowView myDataRow, string value)
        {
            // The POM_Purpose column is added to the bound table when missing (IndexOf gives -1),
            // and the value is written only after the column exists.
            if (myDataRow.Row.Table.Columns.IndexOf("POM_Purpose") <= 0)
            {
                myDataRow.Row.Table.Columns.Add("POM_Purpose");
            }

            if (myDataRow.Row.Table.Columns.IndexOf("POM_Purpose") > 0)
            {
                myDataRow.Row["POM_Purpose"] = value;
            }
        }

        private void SetOrderNo(DataRowView myDataRow, string value)
        {
            // Adds POM_OrderNo when missing. While the box still shows its placeholder, the row
            // gets an empty order number and the settings are left as they are.
            if (myDataRow.Row.Table.Columns.IndexOf("POM_OrderNo") <= 0)
            {
                myDataRow.Row.Table.Columns.Add("POM_OrderNo");
            }

            // The check reads the text box, not value, so restoring the saved text after a print
            // follows the same branch as the write before it.
            if (!this.TextBoxOrderHasDefaultValue())
            {
                // Order numbers are cut to 35 characters, so a 40-character entry keeps its first
                // 35 characters both in the row and in the settings.
                if (value.Length > 35)
                {
                    value = value.Substring(0, 35);
                }

                myDataRow.Row["POM_OrderNo"] = value;

                // Remember the order no for customer
                Program.Settings.OrderNo = value;
            }
            else
            {
                myDataRow.Row["POM_OrderNo"] = string.Empty;
            }
        }

        /// <summary>
        /// A click on the placeholder clears it so the user can type. The resulting TextChanged
        /// saves the empty text as the order number, unless the placeholder is itself empty.
        /// </summary>
        protected void onTextBoxOrderNo_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.TextBoxOrderHasDefaultValue())
            {
                this.textBoxOrderNo.Clear();
            }
        }

        /// <summary>
        /// The placeholder comes from the language file under this form's name, and an exact text
        /// comparison decides whether the box holds it.
        /// </summary>
        private bool TextBoxOrderHasDefaultValue()
        {
            string defaultValue = Program.Lang.ReadString(this.Name, "textBoxOrderNo", "!!!");
            return this.textBoxOrderNo.Text == defaultValue;
        }

        /// <summary>
        /// Every keystroke is passed on to the settings, so the order number is saved even without
        /// a print.
        /// </summary>
        protected void onTextBoxOrderNo_TextChanged(object sender, EventArgs e)
        {
            this.ChangeSettingOrderNo();
        }

        /// <summary>
        /// Real text is saved as the order number. When the text equals the placeholder and is
        /// empty, which can only happen with an empty placeholder, the placeholder is set again.
        /// </summary>
        private void ChangeSettingOrderNo()
        {
            if (!this.TextBoxOrderHasDefaultValue())
            {
                Program.Settings.OrderNo = this.textBoxOrderNo.Text;
            }
            else
            {
                if (this.textBoxOrderNo.Text.Length == 0)
                {
                    this.SetDefaultTextBoxOrderNoValue();
                }
            }
        }

        /// <summary>
        /// Setting the text raises TextChanged, which does not save anything because the text now
        /// equals the placeholder.
        /// </summary>
        private void SetDefaultTextBoxOrderNoValue()
        {
            this.textBoxOrderNo.Text = Program.Lang.ReadString(this.Name, "textBoxOrderNo", "!!!");
        }

        /// <summary>
        /// Leaving the box empty brings back the placeholder, which keeps the box from staying
        /// blank.
        /// </summary>
        protected void onTextBoxOrderNo_Leave(object sender, EventArgs e)
        {
            if (this.textBoxOrderNo.Text.Length == 0)
            {
                this.SetDefaultTextBoxOrderNoValue();
            }
        }

        /// <summary>
        /// On leaving the selector, its current text is stored directly; unlike SetSettingPurpose,
        /// an empty text is stored as well.
        /// </summary>
        protected void onComboBoxPurpose_Leave(object sender, EventArgs e)
        {
            if (ComboBoxPurpose.Text != null)
            {
                this.SetComboBoxPurposeValue();
            }
        }

        private void SetComboBoxPurposeValue()
        {
            Program.Settings.TestPurpose = ComboBoxPurpose.Text;
        }

        /// <summary>
        /// Enter in the grid does the same as the insert button: it confirms the picker in
        /// manualMode and starts the dialog import otherwise.
        /// </summary>
        private void onDgv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.AddMeasurementFromRow();
            }
        }

        /// <summary>
        /// KeyPreview lets the form see Escape even while the grid has focus, and HideWindow then
        /// ends the picker or closes the window.
        /// </summary>
        private void onForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.HideWindow();
            }
        }

        /// <summary>
        /// After every cell edit, the edited value is written back to the store through
        /// EditSelectedCell.
        /// </summary>
        protected void onDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.EditSelectedCell(sender, e);
        }

        /// <summary>
        /// Writes the value of an edited cell back to the store. A norm edit converts the row from
        /// the old norm saved at edit start to the new one, updates and rereads the store, rebinds
        /// the grid and rebuilds the columns. Other columns store the combo value or the edited
        /// text. If the value changed and the column is not POM_TF_TFUP, the refresh checks run;
        /// exceptions in both steps are ignored.
        /// </summary>
        protected void EditSelectedCell(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView gridControl = sender as DataGridView;
            if (gridControl != null)
            {
                DataGridViewRow row = gridControl.Rows[e.RowIndex];
                if (row != null)
                {
                    var changedCell = row.Cells[e.ColumnIndex];
                    if (changedCell != null)
                    {
                        try
                        {
                            if (this.MeasuringDeviceResults != null)
                            {
                                // A norm change must run NormConverter before the store is
                                // updated, and _oldNorm must already hold the value saved by
                                // dgv_CellBeginEdit.
                                if (gridControl.Columns[e.ColumnIndex].Name == "POM_Norma")
                                {
                                    Cursor.Current = Cursors.WaitCursor;

                                    // For a norm combo cell, Value holds the short name (the
                                    // column's ValueMember), not the displayed name.
                                    string shortNameToChange = changedCell.Value.ToString();
                                    NormConverter normConverter = new NormConverter(MeasuringDeviceResults);
                                    normConverter.Convert(row, this._oldNorm, shortNameToChange);

                                    this.MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_Norma", shortNameToChange);
                                    //reread the data
                                    if (!this.MeasuringDeviceResults.Reread())
                                    {
                                        throw new Exception("Can not reread measurements after mass changing protocols");
                                    }

                                    // The table is bound again and the columns rebuilt, because
                                    // the fields of the converted row can differ between norms.
                                    gridControl.DataSource = this.MeasuringDeviceResults.Table;
                                    this.ConfigureColumns();
                                }
                                else
                                {
                                    // Combo cells store Value, the ValueMember such as "True" or a
                                    // short name; text cells store EditedFormattedValue, the text
                                    // as typed.
                                    if (changedCell is DataGridViewComboBoxCell)
                                    {
                                        this.MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), changedCell.OwningColumn.Name, changedCell.Value.ToString());
                                    }
                                    else
                                    {
                                        this.MeasuringDeviceResults.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), changedCell.OwningColumn.Name, changedCell.EditedFormattedValue.ToString());
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //ignore it the exception is throw for the combobox, bu we cannot avoid this exception. 
                        }

                        try
                        {
                            // The comparison uses the current cell, which after the rebuild for a
                            // norm edit can differ from the edited cell; failures here are
                            // ignored.
                            var newValue = gridControl.CurrentCell.Value.ToString();
                            // Edits of the functional test column, or edits that leave the text
                            // unchanged, skip the slow date and database checks.
                            if (newValue != this._cellValue && gridControl.Columns[e.ColumnIndex].Name != "POM_TF_TFUP")
                            {
                                this.LocalizeData();
                                this.CheckNewDevices();
                                this.CheckNewMeasurements();
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the right button opens the context menu, shown at the mouse position; its actions
        /// use the rows already selected.
        /// </summary>
        protected void onDataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenu.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Writes grid data errors to the log instead of showing them. With a DataError handler
        /// attached, the grid does not show its own error dialog.
        /// </summary>
        protected void onDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            StringBuilder reason = new StringBuilder();
            reason.AppendLine(e.ToString());
            reason.AppendLine("e.ColumnIndex:" + e.ColumnIndex.ToString() + "; e.RowIndex:" + e.RowIndex.ToString());
            reason.AppendLine("ColumnName: " + this.dgv.Columns[e.ColumnIndex].Name.ToString());
            reason.AppendLine("Cell value:" + dgv[e.ColumnIndex, e.RowIndex].Value.ToString());
            Logger.LogError(reason.ToString());
        }

        /// <summary>
        /// Saves the norm a POM_Norma cell held before editing; EditSelectedCell passes it to
        /// NormConverter as the source norm.
        /// </summary>
        private void dgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView gridControl = sender as DataGridView;
            if (gridControl != null)
            {
                DataGridViewRow row = gridControl.Rows[e.RowIndex];
                if (row != null)
                {
                    var changedCell = row.Cells[e.ColumnIndex];
                    if (changedCell != null)
                    {
                        // Only norm edits need the old value; other columns are compared with the
                        // text saved by onDgvCellBeginEdit instead.
                        if (gridControl.Columns[e.ColumnIndex].Name == "POM_Norma")
                        {
                            this._oldNorm = changedCell.Value.ToString();
                        }
                    }
                }
            }
        }

        private void OnPrintResultsButton(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            //we have to use the copy so we so we don't modify the data/also it's pretty  to read     
            DataTable copy = this.MeasuringDeviceResults.Table.Copy();
            // The print works on a copy of the table, so the extra column and the values replaced
            // below do not reach the grid or the store.
            copy.Columns.Add("CalculatedNextMeasurementDate");
            Program.CompanyDatabase.InitDeviceIDConnection();
            foreach (DataRow row in copy.Rows)
            {
                string sn = row["POM_NrIdentUrzadenia"].ToString();
                // Rows are matched by serial only; rows with unknown devices are printed with the
                // values from the file and no next date.
                int IDNarz = Program.CompanyDatabase.GetDeviceID(sn);
                DeviceInfo info;

                if (IDNarz != -1 && Program.CompanyDatabase.GetDeviceInfo(IDNarz.ToString(), out info))
                {
                    row["POM_OpisUrzadenia"] = info.nazwa;
                    row["POM_NumerUrzadzenia"] = info.NumerEwidencyjny;
                    string strDate = frmBadania.ChangeDataTimeFormatToLocal(row["POM_DataPomiaru2"].ToString());
                    row["POM_DataPomiaru2"] = strDate;

                    int cycle;
                    // The next measurement date is added only when the device cycle is a positive
                    // whole number of months and the localized date parses. A cycle of 12 moves
                    // the date one year forward; a cycle of 0 or a non-number leaves the cell
                    // empty.
                    if (int.TryParse(info.Cycle, out cycle) && cycle > 0)
                    {
                        DateTime measuremetnDate;
                        if (DateTime.TryParse(row["POM_DataPomiaru2"].ToString(), out measuremetnDate))
                        {
                            row["CalculatedNextMeasurementDate"] = measuremetnDate.AddMonths(cycle).ToShortDateString();
                        }
                    }
                }
            }

            Program.CompanyDatabase.CloseDeviceIdConnection();

            // The report is built from the prepared copy and shown modally; the cursor is reset
            // before the dialog opens.
            var rep = new FrmPrint(copy);
            Cursor.Current = Cursors.Default;
            rep.ShowDialog();
        }

        /// <summary>
        /// Prepares the same table copy as the print button, exports it as a PDF report and mails
        /// it with the results file attached through the MAPI helper, logging its last error after
        /// each step. Errors are logged without a message to the user.
        /// </summary>
        private void OnSendResultsButton(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //we have to use the copy so we so we don't modify the data (the user will manually save it)
                DataTable copy = this.MeasuringDeviceResults.Table.Copy();
                // The copy is filled exactly as in OnPrintResultsButton, so the printed and mailed
                // reports agree.
                copy.Columns.Add("CalculatedNextMeasurementDate");
                Program.CompanyDatabase.InitDeviceIDConnection();
                foreach (DataRow row in copy.Rows)
                {
                    string sn = row["POM_NrIdentUrzadenia"].ToString();
                    int IDNarz = Program.CompanyDatabase.GetDeviceID(sn);
                    DeviceInfo info;

                    if (IDNarz != -1 && Program.CompanyDatabase.GetDeviceInfo(IDNarz.ToString(), out info))
                    {
                        row["POM_OpisUrzadenia"] = info.nazwa;
                        row["POM_NumerUrzadzenia"] = info.NumerEwidencyjny;
                        string strDate = frmBadania.ChangeDataTimeFormatToLocal(row["POM_DataPomiaru2"].ToString());
                        row["POM_DataPomiaru2"] = strDate;

                        int cycle;
                        if (int.TryParse(info.Cycle, out cycle) && cycle > 0)
                        {
                            DateTime measuremetnDate;
                            if (DateTime.TryParse(row["POM_DataPomiaru2"].ToString(), out measuremetnDate))
                            {
                                row["CalculatedNextMeasurementDate"] = measuremetnDate.AddMonths(cycle).ToShortDateString();
                            }
                        }
                    }
                }

                Program.CompanyDatabase.CloseDeviceIdConnection();

                var rep = new FrmPrint(copy);
                //we have to export display the report to print it. 
                string filePath = rep.ExportReportToPDF();
                // The second attachment is the results file from the last new or open; Filename
                // keeps its initial empty value if neither has happened in this form.
                string filePath2 = this.Filename;

                // Both attachments are added before the recipient, and GetLastError is logged
                // after each stage, so a failed send can be traced in the log.
                MAPI mail = new MAPI();
                mail.AddAttachment(filePath);
                mail.AddAttachment(filePath2);

                string sendResult = mail.GetLastError();
                Logger.LogInfo("MAPI error:" + sendResult);
                mail.AddRecipientTo("test.results@mail.example"); //this is hurdcoded but for renlalor instance. 
                // Pauses the UI thread for three seconds between adding the recipient and sending,
                // and the window does not respond during that time.
                Thread.Sleep(3000);

                sendResult = mail.GetLastError();
                Logger.LogInfo("MAPI error:" + sendResult);

                // The subject is "Badania " followed by today's short date in the current culture,
                // and the body is empty.
                mail.SendMailDirect("Badania " + DateTime.Today.ToShortDateString(), "");

                sendResult = mail.GetLastError();
                Logger.LogInfo("MAPI error:" + sendResult);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Logger.LogError(ex);
            }
        }


    }
}
