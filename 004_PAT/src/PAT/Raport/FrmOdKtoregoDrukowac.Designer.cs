namespace PAT.Raport
{
    partial class FrmOdKtoregoDrukowac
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOdKtoregoDrukowac));
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.lOstatnioWydrukowany = new System.Windows.Forms.Label();
            this.nUDNumer = new System.Windows.Forms.NumericUpDown();
            this.rBOK = new mRibbon.RibbonButton();
            this.ribbonPanel2 = new mRibbon.RibbonPanel(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rBCancel = new mRibbon.RibbonButton();
            this.ribbonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUDNumer)).BeginInit();
            this.ribbonPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.ribbonPanel1.Controls.Add(this.lOstatnioWydrukowany);
            this.ribbonPanel1.Controls.Add(this.nUDNumer);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(285, 112);
            this.ribbonPanel1.TabIndex = 0;
            // 
            // lOstatnioWydrukowany
            // 
            this.lOstatnioWydrukowany.AutoSize = true;
            this.lOstatnioWydrukowany.BackColor = System.Drawing.Color.Transparent;
            this.lOstatnioWydrukowany.Location = new System.Drawing.Point(12, 9);
            this.lOstatnioWydrukowany.Name = "lOstatnioWydrukowany";
            this.lOstatnioWydrukowany.Size = new System.Drawing.Size(139, 13);
            this.lOstatnioWydrukowany.TabIndex = 2;
            this.lOstatnioWydrukowany.Text = "Text ostatnio wydrukowany:";
            // 
            // nUDNumer
            // 
            this.nUDNumer.Location = new System.Drawing.Point(14, 25);
            this.nUDNumer.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nUDNumer.Name = "nUDNumer";
            this.nUDNumer.Size = new System.Drawing.Size(261, 20);
            this.nUDNumer.TabIndex = 1;
            this.nUDNumer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rBOK
            // 
            this.rBOK.BackColor = System.Drawing.Color.Transparent;
            this.rBOK.IsFlat = true;
            this.rBOK.IsHover = false;
            this.rBOK.IsPressed = false;
            this.rBOK.Location = new System.Drawing.Point(90, 1);
            this.rBOK.Margin = new System.Windows.Forms.Padding(1);
            this.rBOK.Name = "rBOK";
            this.rBOK.Padding = new System.Windows.Forms.Padding(2);
            this.rBOK.Size = new System.Drawing.Size(96, 56);
            this.rBOK.TabIndex = 0;
            this.rBOK.Text = "text OK";
            this.rBOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rBOK.Click += new System.EventHandler(this.rbDrukuj_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.Controls.Add(this.flowLayoutPanel1);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 54);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Size = new System.Drawing.Size(285, 58);
            this.ribbonPanel2.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.rBCancel);
            this.flowLayoutPanel1.Controls.Add(this.rBOK);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(285, 58);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // rBCancel
            // 
            this.rBCancel.BackColor = System.Drawing.Color.Transparent;
            this.rBCancel.IsFlat = true;
            this.rBCancel.IsHover = false;
            this.rBCancel.IsPressed = false;
            this.rBCancel.Location = new System.Drawing.Point(188, 1);
            this.rBCancel.Margin = new System.Windows.Forms.Padding(1);
            this.rBCancel.Name = "rBCancel";
            this.rBCancel.Padding = new System.Windows.Forms.Padding(2);
            this.rBCancel.Size = new System.Drawing.Size(96, 56);
            this.rBCancel.TabIndex = 1;
            this.rBCancel.Text = "text Anuluj";
            this.rBCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rBCancel.Click += new System.EventHandler(this.rbAnuluj_Click);
            // 
            // FrmOdKtoregoDrukowac
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 112);
            this.Controls.Add(this.ribbonPanel2);
            this.Controls.Add(this.ribbonPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmOdKtoregoDrukowac";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmOdKtoregoDrukowac";
            this.Load += new System.EventHandler(this.FrmOdKtoregoDrukowac_Load);
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUDNumer)).EndInit();
            this.ribbonPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private mRibbon.RibbonPanel ribbonPanel1;
        private System.Windows.Forms.Label lOstatnioWydrukowany;
        private System.Windows.Forms.NumericUpDown nUDNumer;
        private mRibbon.RibbonButton rBOK;
        private mRibbon.RibbonPanel ribbonPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private mRibbon.RibbonButton rBCancel;
    }
}
