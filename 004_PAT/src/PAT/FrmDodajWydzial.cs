/*
 * A dialog that adds a new department or edits an existing one through Program.CompanyDatabase.
 * The two-argument constructor stores the edit flag and department ID, then LoadDatas either fills
 * the text boxes from the stored department or, when there is no ID, fills address and contact
 * fields from the public firma field once the form loads. OK stays enabled only while the name has
 * a non-space character. Clicking OK calls EditDepartment or AddDepartment, which close the dialog
 * with OK on success and Cancel on failure, while Cancel and Escape always close it with Cancel.
 */
using PAT.Dane;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PAT
{
    /// <summary>
    /// Formularz dodawania nowego lub edycji wydzialu
    /// </summary>
    internal class FrmDodajWydzial : Form
    {
        /// <summary>
        /// Frees the designer's component container, which the two ribbon panels were created with,
        /// before the base form is disposed.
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
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDodajWydzial));
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.GlassButtonOK = new mRibbon.RibbonButton();
            this.GlassButtonCancel = new mRibbon.RibbonButton();
            this.ribbonPanel2 = new mRibbon.RibbonPanel(this.components);
            this.labelID = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.lEmail = new System.Windows.Forms.Label();
            this.GlassTextBoxEmail = new System.Windows.Forms.TextBox();
            this.lNazwa = new System.Windows.Forms.Label();
            this.lTelefon = new System.Windows.Forms.Label();
            this.GlassTextBoxNazwa = new System.Windows.Forms.TextBox();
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
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.flowLayoutPanel1);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 186);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(378, 72);
            this.ribbonPanel1.TabIndex = 1;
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
            this.GlassButtonOK.AutoEllipsis = true;
            this.GlassButtonOK.Enabled = false;
            this.GlassButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonOK.Image")));
            this.GlassButtonOK.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonOK.IsFlat = true;
            this.GlassButtonOK.IsHover = false;
            this.GlassButtonOK.IsPressed = false;
            this.GlassButtonOK.Location = new System.Drawing.Point(292, 1);
            this.GlassButtonOK.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonOK.Name = "GlassButtonOK";
            this.GlassButtonOK.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonOK.Size = new System.Drawing.Size(85, 68);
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
            this.GlassButtonCancel.Location = new System.Drawing.Point(205, 1);
            this.GlassButtonCancel.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonCancel.Name = "GlassButtonCancel";
            this.GlassButtonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonCancel.Size = new System.Drawing.Size(85, 70);
            this.GlassButtonCancel.TabIndex = 0;
            this.GlassButtonCancel.Text = "GlassButtonCancel";
            this.GlassButtonCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonCancel.Click += new System.EventHandler(this.GlassButtonCancel_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.Controls.Add(this.labelID);
            this.ribbonPanel2.Controls.Add(this.textBoxID);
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
            this.ribbonPanel2.Size = new System.Drawing.Size(378, 186);
            this.ribbonPanel2.TabIndex = 2;
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.BackColor = System.Drawing.Color.Transparent;
            this.labelID.Location = new System.Drawing.Point(7, 34);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(18, 13);
            this.labelID.TabIndex = 17;
            this.labelID.Text = "ID";
            // 
            // textBoxID
            // 
            this.textBoxID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxID.Location = new System.Drawing.Point(127, 27);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new System.Drawing.Size(239, 20);
            this.textBoxID.TabIndex = 5;
            // 
            // lEmail
            // 
            this.lEmail.AutoSize = true;
            this.lEmail.BackColor = System.Drawing.Color.Transparent;
            this.lEmail.Location = new System.Drawing.Point(7, 158);
            this.lEmail.Name = "lEmail";
            this.lEmail.Size = new System.Drawing.Size(35, 13);
            this.lEmail.TabIndex = 15;
            this.lEmail.Text = "label1";
            // 
            // GlassTextBoxEmail
            // 
            this.GlassTextBoxEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxEmail.Location = new System.Drawing.Point(127, 155);
            this.GlassTextBoxEmail.Name = "GlassTextBoxEmail";
            this.GlassTextBoxEmail.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxEmail.TabIndex = 14;
            // 
            // lNazwa
            // 
            this.lNazwa.AutoSize = true;
            this.lNazwa.BackColor = System.Drawing.Color.Transparent;
            this.lNazwa.Location = new System.Drawing.Point(7, 10);
            this.lNazwa.Name = "lNazwa";
            this.lNazwa.Size = new System.Drawing.Size(38, 13);
            this.lNazwa.TabIndex = 5;
            this.lNazwa.Text = "nazwa";
            // 
            // lTelefon
            // 
            this.lTelefon.AutoSize = true;
            this.lTelefon.BackColor = System.Drawing.Color.Transparent;
            this.lTelefon.Location = new System.Drawing.Point(7, 132);
            this.lTelefon.Name = "lTelefon";
            this.lTelefon.Size = new System.Drawing.Size(35, 13);
            this.lTelefon.TabIndex = 13;
            this.lTelefon.Text = "label1";
            // 
            // GlassTextBoxNazwa
            // 
            this.GlassTextBoxNazwa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxNazwa.Location = new System.Drawing.Point(127, 3);
            this.GlassTextBoxNazwa.Name = "GlassTextBoxNazwa";
            this.GlassTextBoxNazwa.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxNazwa.TabIndex = 4;
            this.GlassTextBoxNazwa.TextChanged += new System.EventHandler(this.GlassTextBoxNazwa_TextChanged);
            // 
            // GlassTextBoxTelefon
            // 
            this.GlassTextBoxTelefon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxTelefon.Location = new System.Drawing.Point(127, 129);
            this.GlassTextBoxTelefon.Name = "GlassTextBoxTelefon";
            this.GlassTextBoxTelefon.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxTelefon.TabIndex = 12;
            // 
            // GlassTextBoxMiasto
            // 
            this.GlassTextBoxMiasto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxMiasto.Location = new System.Drawing.Point(127, 51);
            this.GlassTextBoxMiasto.Name = "GlassTextBoxMiasto";
            this.GlassTextBoxMiasto.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxMiasto.TabIndex = 6;
            // 
            // lUlica
            // 
            this.lUlica.AutoSize = true;
            this.lUlica.BackColor = System.Drawing.Color.Transparent;
            this.lUlica.Location = new System.Drawing.Point(7, 106);
            this.lUlica.Name = "lUlica";
            this.lUlica.Size = new System.Drawing.Size(35, 13);
            this.lUlica.TabIndex = 11;
            this.lUlica.Text = "label1";
            // 
            // lMiasto
            // 
            this.lMiasto.AutoSize = true;
            this.lMiasto.BackColor = System.Drawing.Color.Transparent;
            this.lMiasto.Location = new System.Drawing.Point(7, 54);
            this.lMiasto.Name = "lMiasto";
            this.lMiasto.Size = new System.Drawing.Size(35, 13);
            this.lMiasto.TabIndex = 7;
            this.lMiasto.Text = "label1";
            // 
            // GlassTextBoxUlica
            // 
            this.GlassTextBoxUlica.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxUlica.Location = new System.Drawing.Point(127, 103);
            this.GlassTextBoxUlica.Name = "GlassTextBoxUlica";
            this.GlassTextBoxUlica.Size = new System.Drawing.Size(239, 20);
            this.GlassTextBoxUlica.TabIndex = 10;
            // 
            // GlassTextBoxKodPocztowy
            // 
            this.GlassTextBoxKodPocztowy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GlassTextBoxKodPocztowy.Location = new System.Drawing.Point(245, 77);
            this.GlassTextBoxKodPocztowy.Name = "GlassTextBoxKodPocztowy";
            this.GlassTextBoxKodPocztowy.Size = new System.Drawing.Size(121, 20);
            this.GlassTextBoxKodPocztowy.TabIndex = 8;
            // 
            // lKodPocztowy
            // 
            this.lKodPocztowy.AutoSize = true;
            this.lKodPocztowy.BackColor = System.Drawing.Color.Transparent;
            this.lKodPocztowy.Location = new System.Drawing.Point(7, 80);
            this.lKodPocztowy.Name = "lKodPocztowy";
            this.lKodPocztowy.Size = new System.Drawing.Size(35, 13);
            this.lKodPocztowy.TabIndex = 9;
            this.lKodPocztowy.Text = "label1";
            // 
            // FrmDodajWydzial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 258);
            this.ControlBox = false;
            this.Controls.Add(this.ribbonPanel2);
            this.Controls.Add(this.ribbonPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmDodajWydzial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmDodajWydzial";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmDodajWydzial_KeyUp);
            this.ribbonPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            this.ribbonPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Container handed to both ribbon panels in InitializeComponent, so disposing it in
        /// Dispose also releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lEmail;
        private System.Windows.Forms.TextBox GlassTextBoxEmail;
        private System.Windows.Forms.Label lTelefon;
        private System.Windows.Forms.TextBox GlassTextBoxTelefon;
        private System.Windows.Forms.Label lUlica;
        private System.Windows.Forms.TextBox GlassTextBoxUlica;
        private System.Windows.Forms.Label lKodPocztowy;
        private System.Windows.Forms.TextBox GlassTextBoxKodPocztowy;
        private System.Windows.Forms.Label lMiasto;
        private System.Windows.Forms.TextBox GlassTextBoxMiasto;
        private System.Windows.Forms.Label lNazwa;
        private System.Windows.Forms.TextBox GlassTextBoxNazwa;
        private mRibbon.RibbonPanel ribbonPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private mRibbon.RibbonPanel ribbonPanel2;
        private mRibbon.RibbonButton GlassButtonCancel;
        private mRibbon.RibbonButton GlassButtonOK;
        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.TextBox textBoxID;
        /// <summary>
        /// ID wydzialu
        /// </summary>
        private string ID_Wydzialu;
        /// <summary>
        /// Czy wydzial jest do edycji
        /// </summary>
        private bool edycja;
        /// <summary>
        /// Informacje firmy
        /// </summary>
        public CompanyInfo firma;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmDodajWydzial()
        {
            InitializeComponent();
            // Overrides the resource icon assigned in InitializeComponent with the icon associated
            // with the running executable.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // Must run after InitializeComponent so the controls exist; the form's Name is passed
            // along with its control collection.
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, this.Name);
            ProgramVisualStyle.SetStyleWindows(this);
        }

        /// <summary>
        /// Konstruktor wywoływany z parametrami wykorzystywany do edycji i dodawania wydziałów
        /// </summary>
        /// <param name="_edycja">Czy wydzial jest do edycji</param>
        /// <param name="_ID_Wydzialu">ID wydzialu</param>
        public FrmDodajWydzial(bool _edycja, String _ID_Wydzialu)
            : this()
        {
            // Both fields must be set before LoadDatas, because it reads ID_Wydzialu to choose
            // between loading a record and prefilling from firma.
            edycja = _edycja;
            ID_Wydzialu = _ID_Wydzialu;
            LoadDatas();
        }

        /// <summary>
        /// Kliknięcie ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlassButtonOK_Click(object sender, EventArgs e)
        {
            // edycja picks between updating the record keyed by ID_Wydzialu and creating a new one
            // from the boxes.
            if (edycja)
            {
                EditDepartment();
            }
            else
            {
                AddDepartment();
            }
        }

        /// <summary>
        /// Dodanie nowego wydzialu
        /// </summary>
        private void AddDepartment()
        {
            if (Program.CompanyDatabase.AddDepartment(GlassTextBoxNazwa.Text, textBoxID.Text, GlassTextBoxMiasto.Text,
            GlassTextBoxKodPocztowy.Text, GlassTextBoxUlica.Text, GlassTextBoxTelefon.Text, GlassTextBoxEmail.Text, true) == true)
            {
                // Assigning DialogResult on a modal form closes it, so the form closes whether the
                // save succeeds or not; the caller tells the two apart only by OK versus Cancel.
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Edycja ustawień wydzialu
        /// </summary>
        private void EditDepartment()
        {
            // ID_Wydzialu locates the stored record, while textBoxID.Text is passed separately, so
            // the ID typed in the box may differ from the key used for the lookup.
            if (Program.CompanyDatabase.EditDepartment(ID_Wydzialu, GlassTextBoxNazwa.Text, textBoxID.Text, GlassTextBoxMiasto.Text,
                GlassTextBoxUlica.Text, GlassTextBoxKodPocztowy.Text, GlassTextBoxTelefon.Text, GlassTextBoxEmail.Text) == true)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Zamknij panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlassButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

        }

        /// <summary>
        /// Załadowanie danych z bazy
        /// </summary>
        private void LoadDatas()
        {
            // With a non-null ID that GetDepartment cannot find, every box stays empty and OK
            // stays disabled.
            if (ID_Wydzialu != null)
            {
                Department department = Program.CompanyDatabase.GetDepartment(ID_Wydzialu);
                if (department != null)
                {
                    GlassTextBoxNazwa.Text = department.Name;
                    GlassTextBoxMiasto.Text = department.City;
                    GlassTextBoxUlica.Text = department.Street;
                    GlassTextBoxKodPocztowy.Text = department.PostCode;
                    GlassTextBoxTelefon.Text = department.PhoneNumber;
                    GlassTextBoxEmail.Text = department.Email;
                    textBoxID.Text = department.DepartmentID;
                }
            }
            else
            {
                // The company data is set after construction, so it is read when the form loads.
                Load += delegate
                {
                    // firma is read at Load rather than in the constructor because it is a public
                    // field the caller sets after construction; if it is still null the boxes stay
                    // blank. The name is never copied, so the user always types it.
                    if (firma != null)
                    {
                        GlassTextBoxMiasto.Text = firma.City;
                        GlassTextBoxUlica.Text = firma.Street;
                        GlassTextBoxKodPocztowy.Text = firma.PostCode;
                        GlassTextBoxTelefon.Text = firma.PhoneNumber;
                        GlassTextBoxEmail.Text = firma.Email;
                    }
                    GlassTextBoxNazwa.Focus();
                };
            }
        }


        private void GlassTextBoxNazwa_TextChanged(object sender, EventArgs e)
        {
            // Spaces are removed before measuring, so "   " gives length 0 and disables OK, while
            // " A " gives 1 and enables it. In edit mode, loading the stored name fires this
            // handler and enables OK.
            GlassButtonOK.Enabled = GlassTextBoxNazwa.Text.Replace(" ", "").Length > 0;
        }

        private void FrmDodajWydzial_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // KeyPreview is set in InitializeComponent, so Escape reaches this handler
                    // even while a text box has focus; Close also covers the form being shown
                    // without ShowDialog.
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    Close();
                    break;
            }
        }

    }
}
