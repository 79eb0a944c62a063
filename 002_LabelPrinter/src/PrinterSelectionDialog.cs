/*
 * Modal dialog that lists printer names so the user can pick one. The list box is bound to the
 * given names, and each selection change records the chosen item's text. Pressing OK sets the OK
 * result, then closes and disposes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using LabelPrinter.Lang;

namespace LabelPrinter
{
    public class PrinterSelectionDialog : KryptonForm
    {
        private System.ComponentModel.IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private KryptonListBox listBoxPrinters;
        private KryptonButton ButtonOK;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterSelectionDialog));
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.listBoxPrinters = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.ButtonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.listBoxPrinters);
            this.kryptonPanel.Controls.Add(this.ButtonOK);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(319, 272);
            this.kryptonPanel.TabIndex = 0;
            // 
            // listBoxPrinters
            // 
            this.listBoxPrinters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxPrinters.Location = new System.Drawing.Point(12, 12);
            this.listBoxPrinters.Name = "listBoxPrinters";
            this.listBoxPrinters.Size = new System.Drawing.Size(295, 210);
            this.listBoxPrinters.TabIndex = 1;
            this.listBoxPrinters.SelectedIndexChanged += new System.EventHandler(this.listBoxPrinters_SelectedIndexChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.Location = new System.Drawing.Point(242, 228);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(65, 32);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Values.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // PrinterSelectionDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 272);
            this.Controls.Add(this.kryptonPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrinterSelectionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StateCommon.Header.Back.Color1 = System.Drawing.SystemColors.Info;
            this.StateCommon.Header.Border.Color1 = System.Drawing.Color.Gray;
            this.StateCommon.Header.Border.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.StateCommon.Header.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.Text = "PrinterSelectionDialog";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public string SelectedPrinter
        {
            get { return selectedPrinter; }
        }

        /// <summary>
        /// Stays null until the list reports a selection; it is a plain field, so it can still be
        /// read after OK disposes the form.
        /// </summary>
        private string selectedPrinter;

        public PrinterSelectionDialog(List<string> printers)
        {
            InitializeComponent();
            this.Text = Lang.Lang.PrinterSelectionDialogTitle;
            listBoxPrinters.DataSource = printers;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
            this.Dispose();
        }

        private void listBoxPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedPrinter = listBoxPrinters.SelectedItem.ToString();
        }
    }
}
