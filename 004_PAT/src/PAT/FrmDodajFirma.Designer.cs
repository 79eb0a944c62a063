namespace PAT
{
    partial class FrmDodajFirma
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zwolnione; Fałsz w przeciwnym wypadku.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDodajFirma));
            this.lNazwa = new System.Windows.Forms.Label();
            this.GlassTextBoxNazwa = new System.Windows.Forms.TextBox();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.GlassButtonOK = new mRibbon.RibbonButton();
            this.GlassButtonCancel = new mRibbon.RibbonButton();
            this.ribbonPanel2 = new mRibbon.RibbonPanel(this.components);
            this.lCompanyCode = new System.Windows.Forms.Label();
            this.tBoxCompanyCode = new System.Windows.Forms.TextBox();
            this.lEmail = new System.Windows.Forms.Label();
            this.GlassTextBoxEmail = new System.Windows.Forms.TextBox();
            this.lTelefon = new System.Windows.Forms.Label();
            this.GlassTextBoxTelefon = new System.Windows.Forms.TextBox();
            this.GlassTextBoxMiasto = new System.Windows.Forms.TextBox();
            this.lUlica = new System.Windows.Forms.Label();
            this.lMiasto = new System.Windows.Forms.Label();
            this.GlassTextBoxUlica = new System.Windows.Forms.TextBox();
            this.GlassTextBoxKodPocztowy = new System.Windows.Forms.TextBox();
            this.lKodPocztowy = new System.Windows.Forms.Label();
            this.ribbonPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.ribbonPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lNazwa
            // 
            this.lNazwa.AutoSize = true;
            this.lNazwa.BackColor = System.Drawing.Color.Transparent;
            this.lNazwa.Location = new System.Drawing.Point(7, 10);
            this.lNazwa.Name = "lNazwa";
            this.lNazwa.Size = new System.Drawing.Size(42, 13);
            this.lNazwa.TabIndex = 5;
            this.lNazwa.Text = "lNazwa";
            // 
            // GlassTextBoxNazwa
            // 
            this.GlassTextBoxNazwa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxNazwa.Location = new System.Drawing.Point(127, 3);
            this.GlassTextBoxNazwa.Name = "GlassTextBoxNazwa";
            this.GlassTextBoxNazwa.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxNazwa.TabIndex = 1;
            this.GlassTextBoxNazwa.TextChanged += new System.EventHandler(this.GlassTextBoxNazwa_TextChanged);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.flowLayoutPanel1);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 194);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(378, 72);
            this.ribbonPanel1.TabIndex = 3;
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
            this.flowLayoutPanel1.Size = new System.Drawing.Size(378, 72);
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
            this.GlassButtonOK.Location = new System.Drawing.Point(291, 1);
            this.GlassButtonOK.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonOK.Name = "GlassButtonOK";
            this.GlassButtonOK.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonOK.Size = new System.Drawing.Size(86, 71);
            this.GlassButtonOK.TabIndex = 8;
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
            this.GlassButtonCancel.Location = new System.Drawing.Point(203, 1);
            this.GlassButtonCancel.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonCancel.Name = "GlassButtonCancel";
            this.GlassButtonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonCancel.Size = new System.Drawing.Size(86, 71);
            this.GlassButtonCancel.TabIndex = 9;
            this.GlassButtonCancel.Text = "GlassButtonCancel";
            this.GlassButtonCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonCancel.Click += new System.EventHandler(this.GlassButtonCancel_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.Controls.Add(this.lCompanyCode);
            this.ribbonPanel2.Controls.Add(this.tBoxCompanyCode);
            this.ribbonPanel2.Controls.Add(this.lEmail);
            this.ribbonPanel2.Controls.Add(this.GlassTextBoxEmail);
            this.ribbonPanel2.Controls.Add(this.lNazwa);
            this.ribbonPanel2.Controls.Add(this.lTelefon);
            this.ribbonPanel2.Controls.Add(this.GlassTextBoxNazwa);
            this.ribbonPanel2.Controls.Add(this.GlassTextBoxTelefon);
            this.ribbonPanel2.Controls.Add(this.GlassTextBoxMiasto);
            this.ribbonPanel2.Controls.Add(this.lUlica);
            this.ribbonPanel2.Controls.Add(this.lMiasto);
            this.ribbonPanel2.Controls.Add(this.GlassTextBoxUlica);
            this.ribbonPanel2.Controls.Add(this.GlassTextBoxKodPocztowy);
            this.ribbonPanel2.Controls.Add(this.lKodPocztowy);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Flat = false;
            this.ribbonPanel2.FlatBorder = false;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Size = new System.Drawing.Size(378, 266);
            this.ribbonPanel2.TabIndex = 4;
            // 
            // lCompanyCode
            // 
            this.lCompanyCode.AutoSize = true;
            this.lCompanyCode.BackColor = System.Drawing.Color.Transparent;
            this.lCompanyCode.Location = new System.Drawing.Point(8, 33);
            this.lCompanyCode.Name = "lCompanyCode";
            this.lCompanyCode.Size = new System.Drawing.Size(78, 13);
            this.lCompanyCode.TabIndex = 17;
            this.lCompanyCode.Text = "lCompanyCode";
            // 
            // tBoxCompanyCode
            // 
            this.tBoxCompanyCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tBoxCompanyCode.Location = new System.Drawing.Point(127, 29);
            this.tBoxCompanyCode.Name = "tBoxCompanyCode";
            this.tBoxCompanyCode.Size = new System.Drawing.Size(239, 20);
            this.tBoxCompanyCode.TabIndex = 2;
            // 
            // lEmail
            // 
            this.lEmail.AutoSize = true;
            this.lEmail.BackColor = System.Drawing.Color.Transparent;
            this.lEmail.Location = new System.Drawing.Point(7, 163);
            this.lEmail.Name = "lEmail";
            this.lEmail.Size = new System.Drawing.Size(34, 13);
            this.lEmail.TabIndex = 15;
            this.lEmail.Text = "lEmail";
            // 
            // GlassTextBoxEmail
            // 
            this.GlassTextBoxEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxEmail.Location = new System.Drawing.Point(127, 160);
            this.GlassTextBoxEmail.Name = "GlassTextBoxEmail";
            this.GlassTextBoxEmail.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxEmail.TabIndex = 7;
            // 
            // lTelefon
            // 
            this.lTelefon.AutoSize = true;
            this.lTelefon.BackColor = System.Drawing.Color.Transparent;
            this.lTelefon.Location = new System.Drawing.Point(7, 137);
            this.lTelefon.Name = "lTelefon";
            this.lTelefon.Size = new System.Drawing.Size(45, 13);
            this.lTelefon.TabIndex = 13;
            this.lTelefon.Text = "lTelefon";
            // 
            // GlassTextBoxTelefon
            // 
            this.GlassTextBoxTelefon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxTelefon.Location = new System.Drawing.Point(127, 134);
            this.GlassTextBoxTelefon.Name = "GlassTextBoxTelefon";
            this.GlassTextBoxTelefon.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxTelefon.TabIndex = 6;
            // 
            // GlassTextBoxMiasto
            // 
            this.GlassTextBoxMiasto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxMiasto.Location = new System.Drawing.Point(127, 56);
            this.GlassTextBoxMiasto.Name = "GlassTextBoxMiasto";
            this.GlassTextBoxMiasto.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxMiasto.TabIndex = 3;
            // 
            // lUlica
            // 
            this.lUlica.AutoSize = true;
            this.lUlica.BackColor = System.Drawing.Color.Transparent;
            this.lUlica.Location = new System.Drawing.Point(7, 111);
            this.lUlica.Name = "lUlica";
            this.lUlica.Size = new System.Drawing.Size(33, 13);
            this.lUlica.TabIndex = 11;
            this.lUlica.Text = "lUlica";
            // 
            // lMiasto
            // 
            this.lMiasto.AutoSize = true;
            this.lMiasto.BackColor = System.Drawing.Color.Transparent;
            this.lMiasto.Location = new System.Drawing.Point(7, 59);
            this.lMiasto.Name = "lMiasto";
            this.lMiasto.Size = new System.Drawing.Size(40, 13);
            this.lMiasto.TabIndex = 7;
            this.lMiasto.Text = "lMiasto";
            // 
            // GlassTextBoxUlica
            // 
            this.GlassTextBoxUlica.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxUlica.Location = new System.Drawing.Point(127, 108);
            this.GlassTextBoxUlica.Name = "GlassTextBoxUlica";
            this.GlassTextBoxUlica.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxUlica.TabIndex = 5;
            // 
            // GlassTextBoxKodPocztowy
            // 
            this.GlassTextBoxKodPocztowy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxKodPocztowy.Location = new System.Drawing.Point(245, 82);
            this.GlassTextBoxKodPocztowy.Name = "GlassTextBoxKodPocztowy";
            this.GlassTextBoxKodPocztowy.Size = new System.Drawing.Size(121, 20);
            this.GlassTextBoxKodPocztowy.TabIndex = 4;
            // 
            // lKodPocztowy
            // 
            this.lKodPocztowy.AutoSize = true;
            this.lKodPocztowy.BackColor = System.Drawing.Color.Transparent;
            this.lKodPocztowy.Location = new System.Drawing.Point(7, 85);
            this.lKodPocztowy.Name = "lKodPocztowy";
            this.lKodPocztowy.Size = new System.Drawing.Size(74, 13);
            this.lKodPocztowy.TabIndex = 9;
            this.lKodPocztowy.Text = "lKodPocztowy";
            // 
            // FrmDodajFirma
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 266);
            this.Controls.Add(this.ribbonPanel1);
            this.Controls.Add(this.ribbonPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDodajFirma";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmDodajFirma";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmDodajFirma_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDodajFirma_KeyDown);
            this.ribbonPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            this.ribbonPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lNazwa;
        private System.Windows.Forms.TextBox GlassTextBoxNazwa;
        private mRibbon.RibbonPanel ribbonPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private mRibbon.RibbonButton GlassButtonOK;
        private mRibbon.RibbonButton GlassButtonCancel;
        private mRibbon.RibbonPanel ribbonPanel2;
        private System.Windows.Forms.Label lEmail;
        private System.Windows.Forms.TextBox GlassTextBoxEmail;
        private System.Windows.Forms.Label lTelefon;
        private System.Windows.Forms.TextBox GlassTextBoxTelefon;
        private System.Windows.Forms.TextBox GlassTextBoxMiasto;
        private System.Windows.Forms.Label lUlica;
        private System.Windows.Forms.Label lMiasto;
        private System.Windows.Forms.TextBox GlassTextBoxUlica;
        private System.Windows.Forms.TextBox GlassTextBoxKodPocztowy;
        private System.Windows.Forms.Label lKodPocztowy;
        private System.Windows.Forms.Label lCompanyCode;
        private System.Windows.Forms.TextBox tBoxCompanyCode;
    }
}
