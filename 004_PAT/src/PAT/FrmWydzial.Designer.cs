using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using mRibbon;
using ComponentFactory.Krypton.Toolkit;

namespace PAT
{
	partial class FrmWydzial
	{
		private IContainer components;
		
		
		private RibbonButton ButtonAdd;
		
		private RibbonButton ButtonEdit;
		
		private RibbonButton ButtonDelete;
		
		private mRibbon.RibbonPanel PanelMenu1;
		
		private RibbonButton ButtonClose;
		private PictureBox SearchButton;
		private TextBox searchTextBox;
        private KryptonDataGridView DgvWydzial;

		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWydzial));
			this.ButtonAdd = new mRibbon.RibbonButton();
			this.ButtonEdit = new mRibbon.RibbonButton();
			this.ButtonDelete = new mRibbon.RibbonButton();
			this.PanelMenu1 = new mRibbon.RibbonPanel(this.components);
			this.SearchButton = new System.Windows.Forms.PictureBox();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			this.ButtonClose = new mRibbon.RibbonButton();
			this.DgvWydzial = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			this.PanelMenu1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SearchButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DgvWydzial)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonAdd
			// 
			this.ButtonAdd.BackColor = System.Drawing.Color.Transparent;
			this.ButtonAdd.Dock = System.Windows.Forms.DockStyle.Left;
			this.ButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("ButtonAdd.Image")));
			this.ButtonAdd.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ButtonAdd.IsFlat = true;
			this.ButtonAdd.IsHover = false;
			this.ButtonAdd.IsPressed = false;
			this.ButtonAdd.Location = new System.Drawing.Point(0, 0);
			this.ButtonAdd.Margin = new System.Windows.Forms.Padding(1);
			this.ButtonAdd.Name = "ButtonAdd";
			this.ButtonAdd.Padding = new System.Windows.Forms.Padding(2);
			this.ButtonAdd.Size = new System.Drawing.Size(76, 68);
			this.ButtonAdd.TabIndex = 0;
			this.ButtonAdd.Text = "ButtonAdd";
			this.ButtonAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
			// 
			// ButtonEdit
			// 
			this.ButtonEdit.BackColor = System.Drawing.Color.Transparent;
			this.ButtonEdit.Dock = System.Windows.Forms.DockStyle.Left;
			this.ButtonEdit.Image = ((System.Drawing.Image)(resources.GetObject("ButtonEdit.Image")));
			this.ButtonEdit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ButtonEdit.IsFlat = true;
			this.ButtonEdit.IsHover = false;
			this.ButtonEdit.IsPressed = false;
			this.ButtonEdit.Location = new System.Drawing.Point(76, 0);
			this.ButtonEdit.Margin = new System.Windows.Forms.Padding(1);
			this.ButtonEdit.Name = "ButtonEdit";
			this.ButtonEdit.Padding = new System.Windows.Forms.Padding(2);
			this.ButtonEdit.Size = new System.Drawing.Size(76, 68);
			this.ButtonEdit.TabIndex = 1;
			this.ButtonEdit.Text = "ButtonEdit";
			this.ButtonEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ButtonEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
			// 
			// ButtonDelete
			// 
			this.ButtonDelete.BackColor = System.Drawing.Color.Transparent;
			this.ButtonDelete.Dock = System.Windows.Forms.DockStyle.Left;
			this.ButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDelete.Image")));
			this.ButtonDelete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ButtonDelete.IsFlat = true;
			this.ButtonDelete.IsHover = false;
			this.ButtonDelete.IsPressed = false;
			this.ButtonDelete.Location = new System.Drawing.Point(152, 0);
			this.ButtonDelete.Margin = new System.Windows.Forms.Padding(1);
			this.ButtonDelete.Name = "ButtonDelete";
			this.ButtonDelete.Padding = new System.Windows.Forms.Padding(2);
			this.ButtonDelete.Size = new System.Drawing.Size(76, 68);
			this.ButtonDelete.TabIndex = 2;
			this.ButtonDelete.Text = "ButtonDelete";
			this.ButtonDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
			// 
			// PanelMenu1
			// 
			this.PanelMenu1.Controls.Add(this.SearchButton);
			this.PanelMenu1.Controls.Add(this.searchTextBox);
			this.PanelMenu1.Controls.Add(this.ButtonClose);
			this.PanelMenu1.Controls.Add(this.ButtonDelete);
			this.PanelMenu1.Controls.Add(this.ButtonEdit);
			this.PanelMenu1.Controls.Add(this.ButtonAdd);
			this.PanelMenu1.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelMenu1.Flat = false;
			this.PanelMenu1.FlatBorder = false;
			this.PanelMenu1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.PanelMenu1.Location = new System.Drawing.Point(0, 0);
			this.PanelMenu1.Name = "PanelMenu1";
			this.PanelMenu1.Size = new System.Drawing.Size(744, 68);
			this.PanelMenu1.TabIndex = 28;
			// 
			// SearchButton
			// 
			this.SearchButton.BackColor = System.Drawing.Color.Transparent;
			this.SearchButton.Image = ((System.Drawing.Image)(resources.GetObject("SearchButton.Image")));
			this.SearchButton.Location = new System.Drawing.Point(537, 44);
			this.SearchButton.Name = "SearchButton";
			this.SearchButton.Size = new System.Drawing.Size(21, 21);
			this.SearchButton.TabIndex = 3;
			this.SearchButton.TabStop = false;
			// 
			// searchTextBox
			// 
			this.searchTextBox.Location = new System.Drawing.Point(232, 45);
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Size = new System.Drawing.Size(299, 20);
			this.searchTextBox.TabIndex = 0;
			this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
			// 
			// ButtonClose
			// 
			this.ButtonClose.BackColor = System.Drawing.Color.Transparent;
			this.ButtonClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.ButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("ButtonClose.Image")));
			this.ButtonClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ButtonClose.IsFlat = true;
			this.ButtonClose.IsHover = false;
			this.ButtonClose.IsPressed = false;
			this.ButtonClose.Location = new System.Drawing.Point(678, 0);
			this.ButtonClose.Margin = new System.Windows.Forms.Padding(1);
			this.ButtonClose.Name = "ButtonClose";
			this.ButtonClose.Padding = new System.Windows.Forms.Padding(2);
			this.ButtonClose.Size = new System.Drawing.Size(66, 68);
			this.ButtonClose.TabIndex = 40;
			this.ButtonClose.Text = "ButonClose";
			this.ButtonClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ButtonClose.Click += new System.EventHandler(this.ribbonButtonClose_Click);
			// 
			// DgvWydzial
			// 
			this.DgvWydzial.AllowUserToAddRows = false;
			this.DgvWydzial.AllowUserToDeleteRows = false;
			this.DgvWydzial.AllowUserToResizeRows = false;
			this.DgvWydzial.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			this.DgvWydzial.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DgvWydzial.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.DgvWydzial.HideOuterBorders = true;
			this.DgvWydzial.Location = new System.Drawing.Point(0, 68);
			this.DgvWydzial.MultiSelect = false;
			this.DgvWydzial.Name = "DgvWydzial";
			this.DgvWydzial.ReadOnly = true;
			this.DgvWydzial.RowHeadersVisible = false;
			this.DgvWydzial.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DgvWydzial.ShowEditingIcon = false;
			this.DgvWydzial.Size = new System.Drawing.Size(744, 360);
			this.DgvWydzial.StateCommon.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
			this.DgvWydzial.StateCommon.DataCell.Content.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.DgvWydzial.StateCommon.HeaderColumn.Content.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.DgvWydzial.TabIndex = 29;
			this.DgvWydzial.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvWydzial_CellDoubleClick);
			this.DgvWydzial.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvWydzial_CellClick);
			// 
			// FrmWydzial
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(744, 428);
			this.ControlBox = false;
			this.Controls.Add(this.DgvWydzial);
			this.Controls.Add(this.PanelMenu1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "FrmWydzial";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FrmWydzial";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmWydzial_KeyPress);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmWydzial_KeyUp);
			this.PanelMenu1.ResumeLayout(false);
			this.PanelMenu1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SearchButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DgvWydzial)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
