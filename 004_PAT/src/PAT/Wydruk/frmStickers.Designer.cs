using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using MigraDoc.Rendering.Forms;
using MigraDoc.Rendering.Printing;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.IO;

namespace PAT.Wydruk
{
    partial class frmStickers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStickers));
            this.documentPreview1 = new MigraDoc.Rendering.Forms.DocumentPreview();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.PrintMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.prevPageMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.nextPageMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.bestFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.originalSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // documentPreview1
            // 
            this.documentPreview1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.documentPreview1.Ddl = null;
            this.documentPreview1.DesktopColor = System.Drawing.SystemColors.ControlDark;
            this.documentPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentPreview1.Document = null;
            this.documentPreview1.Location = new System.Drawing.Point(0, 26);
            this.documentPreview1.Name = "documentPreview1";
            this.documentPreview1.Page = 0;
            this.documentPreview1.PageColor = System.Drawing.Color.GhostWhite;
            this.documentPreview1.PageSize = new System.Drawing.Size(595, 842);
            this.documentPreview1.PrivateFonts = null;
            this.documentPreview1.Size = new System.Drawing.Size(809, 578);
            this.documentPreview1.TabIndex = 1;
            this.documentPreview1.Zoom = MigraDoc.Rendering.Forms.Zoom.FullPage;
            this.documentPreview1.ZoomPercent = 49;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(809, 26);
            this.panel1.TabIndex = 3;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrintMenu,
            this.prevPageMenu,
            this.nextPageMenu,
            this.ZoomMenu});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(809, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // PrintMenu
            // 
            this.PrintMenu.Name = "PrintMenu";
            this.PrintMenu.Size = new System.Drawing.Size(67, 20);
            this.PrintMenu.Text = "PrintMenu";
            this.PrintMenu.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // prevPageMenu
            // 
            this.prevPageMenu.Name = "prevPageMenu";
            this.prevPageMenu.Size = new System.Drawing.Size(27, 20);
            this.prevPageMenu.Text = "<";
            this.prevPageMenu.Click += new System.EventHandler(this.prevPageMenu_Click);
            // 
            // nextPageMenu
            // 
            this.nextPageMenu.Name = "nextPageMenu";
            this.nextPageMenu.Size = new System.Drawing.Size(27, 20);
            this.nextPageMenu.Text = ">";
            this.nextPageMenu.Click += new System.EventHandler(this.nextPageMenu_Click);
            // 
            // ZoomMenu
            // 
            this.ZoomMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.bestFitToolStripMenuItem,
            this.fullPageToolStripMenuItem,
            this.originalSizeToolStripMenuItem});
            this.ZoomMenu.Name = "ZoomMenu";
            this.ZoomMenu.Size = new System.Drawing.Size(71, 20);
            this.ZoomMenu.Text = "ZoomMenu";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem3.Text = "400%";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.ZoomMenu_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem4.Text = "200%";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.ZoomMenu_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem5.Text = "150%";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.ZoomMenu_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem6.Text = "100%";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.ZoomMenu_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem7.Text = "75%";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.ZoomMenu_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem8.Text = "50%";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.ZoomMenu_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(143, 22);
            this.toolStripMenuItem9.Text = "25%";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.ZoomMenu_Click);
            // 
            // bestFitToolStripMenuItem
            // 
            this.bestFitToolStripMenuItem.Name = "bestFitToolStripMenuItem";
            this.bestFitToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.bestFitToolStripMenuItem.Text = "Best Fit";
            this.bestFitToolStripMenuItem.Click += new System.EventHandler(this.bestFitToolStripMenuItem_Click);
            // 
            // fullPageToolStripMenuItem
            // 
            this.fullPageToolStripMenuItem.Name = "fullPageToolStripMenuItem";
            this.fullPageToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.fullPageToolStripMenuItem.Text = "Full Page";
            this.fullPageToolStripMenuItem.Click += new System.EventHandler(this.fullPageToolStripMenuItem_Click);
            // 
            // originalSizeToolStripMenuItem
            // 
            this.originalSizeToolStripMenuItem.Name = "originalSizeToolStripMenuItem";
            this.originalSizeToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.originalSizeToolStripMenuItem.Text = "Original Size";
            this.originalSizeToolStripMenuItem.Click += new System.EventHandler(this.originalSizeToolStripMenuItem_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 582);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(809, 22);
            this.statusBar.TabIndex = 4;
            this.statusBar.Text = "statusBar";
            // 
            // frmStickers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(809, 604);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.documentPreview1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmStickers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stickers";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.frmStickers_MouseWheel);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmStickers_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmStickers_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region GUI Controls

        
        private MigraDoc.Rendering.Forms.DocumentPreview documentPreview1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private Panel panel1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem PrintMenu;
        private ToolStripMenuItem prevPageMenu;
        private ToolStripMenuItem nextPageMenu;
        private ToolStripMenuItem ZoomMenu;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem bestFitToolStripMenuItem;
        private ToolStripMenuItem fullPageToolStripMenuItem;
        private ToolStripMenuItem originalSizeToolStripMenuItem;
        private StatusBar statusBar;
        #endregion
    }
}
