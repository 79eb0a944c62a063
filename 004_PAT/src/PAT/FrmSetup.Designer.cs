namespace PAT
{
    partial class FrmSetup
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetup));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.FlatPanel1 = new System.Windows.Forms.Panel();
            this.ribbonGroupHasla = new mRibbon.RibbonGroup();
            this.labelLicenc = new System.Windows.Forms.Label();
            this.ribbonButtonChangeLicenc = new mRibbon.RibbonButton();
            this.textBoxLicenc = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.GlassButtonChangeName = new mRibbon.RibbonButton();
            this.labelEditAll = new System.Windows.Forms.Label();
            this.GlassButtonChangeAll = new mRibbon.RibbonButton();
            this.labelHaslo2 = new System.Windows.Forms.Label();
            this.labelHaslo = new System.Windows.Forms.Label();
            this.textBoxHaslo2 = new System.Windows.Forms.TextBox();
            this.textBoxHaslo1 = new System.Windows.Forms.TextBox();
            this.textBoxNazwa = new System.Windows.Forms.TextBox();
            this.GlassButtonChangeHaslo = new mRibbon.RibbonButton();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.FlatCaptionMiernik = new mRibbon.RibbonGroup();
            this.ButtonDeleteMeter = new mRibbon.RibbonButton();
            this.comboBoxMeterInfo = new System.Windows.Forms.ComboBox();
            this.labelDefaultMeter = new System.Windows.Forms.Label();
            this.ButtonTelbetorSettings = new mRibbon.RibbonButton();
            this.ribbonGroupKompaktowanie = new mRibbon.RibbonGroup();
            this.importUsersButton = new mRibbon.RibbonButton();
            this.importFromCsvButton = new mRibbon.RibbonButton();
            this.loadFromXlsButton = new mRibbon.RibbonButton();
            this.linkDatabasePath = new System.Windows.Forms.LinkLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.ButtonOpenLogCatalog = new mRibbon.RibbonButton();
            this.lblDatabasePath = new System.Windows.Forms.Label();
            this.GlassButtonManagerSaveCopy = new mRibbon.RibbonButton();
            this.ButtonOpenBaza = new mRibbon.RibbonButton();
            this.ribbonLine1 = new mRibbon.RibbonLine();
            this.checkBoxKompaktowanie = new System.Windows.Forms.CheckBox();
            this.FlatCaptionUstawienia = new mRibbon.RibbonGroup();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnEmailSetup = new mRibbon.RibbonButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.nUDIloscDniPrzypomnienia = new System.Windows.Forms.NumericUpDown();
            this.lTekstIloscDni = new System.Windows.Forms.Label();
            this.FlatCaptionObrazek = new mRibbon.RibbonGroup();
            this.checkboxPrintLogo = new System.Windows.Forms.CheckBox();
            this.LogoBox = new System.Windows.Forms.PictureBox();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.GlassButtonOK = new mRibbon.RibbonButton();
            this.FlatPanel1.SuspendLayout();
            this.ribbonGroupHasla.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.FlatCaptionMiernik.SuspendLayout();
            this.ribbonGroupKompaktowanie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.FlatCaptionUstawienia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDIloscDniPrzypomnienia)).BeginInit();
            this.FlatCaptionObrazek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoBox)).BeginInit();
            this.ribbonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FlatPanel1
            // 
            this.FlatPanel1.Controls.Add(this.ribbonGroupHasla);
            this.FlatPanel1.Controls.Add(this.FlatCaptionMiernik);
            this.FlatPanel1.Controls.Add(this.ribbonGroupKompaktowanie);
            this.FlatPanel1.Controls.Add(this.FlatCaptionUstawienia);
            this.FlatPanel1.Controls.Add(this.FlatCaptionObrazek);
            this.FlatPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlatPanel1.Location = new System.Drawing.Point(0, 0);
            this.FlatPanel1.Name = "FlatPanel1";
            this.FlatPanel1.Size = new System.Drawing.Size(783, 488);
            this.FlatPanel1.TabIndex = 3;
            // 
            // ribbonGroupHasla
            // 
            this.ribbonGroupHasla.Controls.Add(this.labelLicenc);
            this.ribbonGroupHasla.Controls.Add(this.ribbonButtonChangeLicenc);
            this.ribbonGroupHasla.Controls.Add(this.textBoxLicenc);
            this.ribbonGroupHasla.Controls.Add(this.labelName);
            this.ribbonGroupHasla.Controls.Add(this.GlassButtonChangeName);
            this.ribbonGroupHasla.Controls.Add(this.labelEditAll);
            this.ribbonGroupHasla.Controls.Add(this.GlassButtonChangeAll);
            this.ribbonGroupHasla.Controls.Add(this.labelHaslo2);
            this.ribbonGroupHasla.Controls.Add(this.labelHaslo);
            this.ribbonGroupHasla.Controls.Add(this.textBoxHaslo2);
            this.ribbonGroupHasla.Controls.Add(this.textBoxHaslo1);
            this.ribbonGroupHasla.Controls.Add(this.textBoxNazwa);
            this.ribbonGroupHasla.Controls.Add(this.GlassButtonChangeHaslo);
            this.ribbonGroupHasla.Controls.Add(this.pictureBox4);
            this.ribbonGroupHasla.Location = new System.Drawing.Point(11, 305);
            this.ribbonGroupHasla.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroupHasla.Name = "ribbonGroupHasla";
            this.ribbonGroupHasla.Size = new System.Drawing.Size(552, 179);
            this.ribbonGroupHasla.TabIndex = 8;
            this.ribbonGroupHasla.TabStop = false;
            this.ribbonGroupHasla.Text = "ribbonGroupHasla";
            // 
            // labelLicenc
            // 
            this.labelLicenc.AutoSize = true;
            this.labelLicenc.Location = new System.Drawing.Point(108, 83);
            this.labelLicenc.Name = "labelLicenc";
            this.labelLicenc.Size = new System.Drawing.Size(61, 13);
            this.labelLicenc.TabIndex = 16;
            this.labelLicenc.Text = "labelLicenc";
            // 
            // ribbonButtonChangeLicenc
            // 
            this.ribbonButtonChangeLicenc.Enabled = false;
            this.ribbonButtonChangeLicenc.IsFlat = false;
            this.ribbonButtonChangeLicenc.IsHover = false;
            this.ribbonButtonChangeLicenc.IsPressed = false;
            this.ribbonButtonChangeLicenc.Location = new System.Drawing.Point(108, 126);
            this.ribbonButtonChangeLicenc.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonChangeLicenc.Name = "ribbonButtonChangeLicenc";
            this.ribbonButtonChangeLicenc.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonChangeLicenc.Size = new System.Drawing.Size(185, 30);
            this.ribbonButtonChangeLicenc.TabIndex = 15;
            this.ribbonButtonChangeLicenc.Text = "ribbonButtonChangeLicenc";
            this.ribbonButtonChangeLicenc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ribbonButtonChangeLicenc.Click += new System.EventHandler(this.onButtonChangeLicenc_Click);
            // 
            // textBoxLicenc
            // 
            this.textBoxLicenc.Location = new System.Drawing.Point(108, 103);
            this.textBoxLicenc.Name = "textBoxLicenc";
            this.textBoxLicenc.Size = new System.Drawing.Size(185, 20);
            this.textBoxLicenc.TabIndex = 14;
            this.textBoxLicenc.TextChanged += new System.EventHandler(this.onTextBoxLicenc_TextChanged);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(108, 8);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(57, 13);
            this.labelName.TabIndex = 13;
            this.labelName.Text = "labelName";
            // 
            // GlassButtonChangeName
            // 
            this.GlassButtonChangeName.Enabled = false;
            this.GlassButtonChangeName.IsFlat = false;
            this.GlassButtonChangeName.IsHover = false;
            this.GlassButtonChangeName.IsPressed = false;
            this.GlassButtonChangeName.Location = new System.Drawing.Point(108, 49);
            this.GlassButtonChangeName.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonChangeName.Name = "GlassButtonChangeName";
            this.GlassButtonChangeName.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonChangeName.Size = new System.Drawing.Size(185, 30);
            this.GlassButtonChangeName.TabIndex = 11;
            this.GlassButtonChangeName.Text = "GlassButtonChangeName";
            this.GlassButtonChangeName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GlassButtonChangeName.Click += new System.EventHandler(this.onButtonChangeName_Click);
            // 
            // labelEditAll
            // 
            this.labelEditAll.Location = new System.Drawing.Point(352, 92);
            this.labelEditAll.Name = "labelEditAll";
            this.labelEditAll.Size = new System.Drawing.Size(190, 30);
            this.labelEditAll.TabIndex = 10;
            this.labelEditAll.Text = "labelEditAll";
            // 
            // GlassButtonChangeAll
            // 
            this.GlassButtonChangeAll.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonChangeAll.Image")));
            this.GlassButtonChangeAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GlassButtonChangeAll.IsFlat = false;
            this.GlassButtonChangeAll.IsHover = false;
            this.GlassButtonChangeAll.IsPressed = false;
            this.GlassButtonChangeAll.Location = new System.Drawing.Point(352, 126);
            this.GlassButtonChangeAll.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonChangeAll.Name = "GlassButtonChangeAll";
            this.GlassButtonChangeAll.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonChangeAll.Size = new System.Drawing.Size(190, 30);
            this.GlassButtonChangeAll.TabIndex = 9;
            this.GlassButtonChangeAll.Text = "GlassButtonChangeAll";
            this.GlassButtonChangeAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GlassButtonChangeAll.Click += new System.EventHandler(this.onButtonChangeAll_Click);
            // 
            // labelHaslo2
            // 
            this.labelHaslo2.Location = new System.Drawing.Point(299, 27);
            this.labelHaslo2.Name = "labelHaslo2";
            this.labelHaslo2.Size = new System.Drawing.Size(76, 17);
            this.labelHaslo2.TabIndex = 8;
            this.labelHaslo2.Text = "labelHaslo2";
            this.labelHaslo2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelHaslo
            // 
            this.labelHaslo.Location = new System.Drawing.Point(299, 6);
            this.labelHaslo.Name = "labelHaslo";
            this.labelHaslo.Size = new System.Drawing.Size(76, 17);
            this.labelHaslo.TabIndex = 7;
            this.labelHaslo.Text = "labelHaslo";
            this.labelHaslo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHaslo2
            // 
            this.textBoxHaslo2.Location = new System.Drawing.Point(376, 26);
            this.textBoxHaslo2.Name = "textBoxHaslo2";
            this.textBoxHaslo2.PasswordChar = '•';
            this.textBoxHaslo2.Size = new System.Drawing.Size(166, 20);
            this.textBoxHaslo2.TabIndex = 6;
            // 
            // textBoxHaslo1
            // 
            this.textBoxHaslo1.Location = new System.Drawing.Point(376, 3);
            this.textBoxHaslo1.Name = "textBoxHaslo1";
            this.textBoxHaslo1.PasswordChar = '•';
            this.textBoxHaslo1.Size = new System.Drawing.Size(166, 20);
            this.textBoxHaslo1.TabIndex = 5;
            this.textBoxHaslo1.TextChanged += new System.EventHandler(this.onTextBoxPassword_TextChanged);
            // 
            // textBoxNazwa
            // 
            this.textBoxNazwa.Location = new System.Drawing.Point(108, 26);
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new System.Drawing.Size(185, 20);
            this.textBoxNazwa.TabIndex = 3;
            this.textBoxNazwa.TextChanged += new System.EventHandler(this.onTextBoxNazwa_TextChanged);
            // 
            // GlassButtonChangeHaslo
            // 
            this.GlassButtonChangeHaslo.Enabled = false;
            this.GlassButtonChangeHaslo.IsFlat = false;
            this.GlassButtonChangeHaslo.IsHover = false;
            this.GlassButtonChangeHaslo.IsPressed = false;
            this.GlassButtonChangeHaslo.Location = new System.Drawing.Point(376, 49);
            this.GlassButtonChangeHaslo.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonChangeHaslo.Name = "GlassButtonChangeHaslo";
            this.GlassButtonChangeHaslo.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonChangeHaslo.Size = new System.Drawing.Size(166, 30);
            this.GlassButtonChangeHaslo.TabIndex = 1;
            this.GlassButtonChangeHaslo.Text = "GlassButtonChangeHalso";
            this.GlassButtonChangeHaslo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GlassButtonChangeHaslo.Click += new System.EventHandler(this.onButtonChangeHaslo_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(6, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(96, 96);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            // 
            // FlatCaptionMiernik
            // 
            this.FlatCaptionMiernik.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlatCaptionMiernik.Controls.Add(this.ButtonDeleteMeter);
            this.FlatCaptionMiernik.Controls.Add(this.comboBoxMeterInfo);
            this.FlatCaptionMiernik.Controls.Add(this.labelDefaultMeter);
            this.FlatCaptionMiernik.Controls.Add(this.ButtonTelbetorSettings);
            this.FlatCaptionMiernik.Location = new System.Drawing.Point(406, 10);
            this.FlatCaptionMiernik.Margin = new System.Windows.Forms.Padding(1);
            this.FlatCaptionMiernik.Name = "FlatCaptionMiernik";
            this.FlatCaptionMiernik.Size = new System.Drawing.Size(367, 95);
            this.FlatCaptionMiernik.TabIndex = 7;
            this.FlatCaptionMiernik.TabStop = false;
            this.FlatCaptionMiernik.Text = "FlatCaptionMiernik";
            // 
            // ButtonDeleteMeter
            // 
            this.ButtonDeleteMeter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonDeleteMeter.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDeleteMeter.Image")));
            this.ButtonDeleteMeter.IsFlat = false;
            this.ButtonDeleteMeter.IsHover = false;
            this.ButtonDeleteMeter.IsPressed = false;
            this.ButtonDeleteMeter.Location = new System.Drawing.Point(335, 24);
            this.ButtonDeleteMeter.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonDeleteMeter.Name = "ButtonDeleteMeter";
            this.ButtonDeleteMeter.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonDeleteMeter.Size = new System.Drawing.Size(24, 24);
            this.ButtonDeleteMeter.TabIndex = 22;
            this.ButtonDeleteMeter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonDeleteMeter.Click += new System.EventHandler(this.onButtonDeleteMeterInfo_Click);
            // 
            // comboBoxMeterInfo
            // 
            this.comboBoxMeterInfo.FormattingEnabled = true;
            this.comboBoxMeterInfo.Location = new System.Drawing.Point(9, 26);
            this.comboBoxMeterInfo.Name = "comboBoxMeterInfo";
            this.comboBoxMeterInfo.Size = new System.Drawing.Size(322, 21);
            this.comboBoxMeterInfo.TabIndex = 21;
            // 
            // labelDefaultMeter
            // 
            this.labelDefaultMeter.AutoSize = true;
            this.labelDefaultMeter.Location = new System.Drawing.Point(6, 4);
            this.labelDefaultMeter.Name = "labelDefaultMeter";
            this.labelDefaultMeter.Size = new System.Drawing.Size(90, 13);
            this.labelDefaultMeter.TabIndex = 20;
            this.labelDefaultMeter.Text = "labelDefaultMeter";
            // 
            // ButtonTelbetorSettings
            // 
            this.ButtonTelbetorSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonTelbetorSettings.Enabled = false;
            this.ButtonTelbetorSettings.IsFlat = false;
            this.ButtonTelbetorSettings.IsHover = false;
            this.ButtonTelbetorSettings.IsPressed = false;
            this.ButtonTelbetorSettings.Location = new System.Drawing.Point(210, 53);
            this.ButtonTelbetorSettings.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonTelbetorSettings.Name = "ButtonTelbetorSettings";
            this.ButtonTelbetorSettings.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonTelbetorSettings.Size = new System.Drawing.Size(149, 22);
            this.ButtonTelbetorSettings.TabIndex = 19;
            this.ButtonTelbetorSettings.Text = "TelbetorSettings";
            this.ButtonTelbetorSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonTelbetorSettings.Visible = false;
            this.ButtonTelbetorSettings.Click += new System.EventHandler(this.onButtonTelbetorSettings_Click);
            // 
            // ribbonGroupKompaktowanie
            // 
            this.ribbonGroupKompaktowanie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonGroupKompaktowanie.BackColor = System.Drawing.Color.Transparent;
            this.ribbonGroupKompaktowanie.Controls.Add(this.importUsersButton);
            this.ribbonGroupKompaktowanie.Controls.Add(this.importFromCsvButton);
            this.ribbonGroupKompaktowanie.Controls.Add(this.loadFromXlsButton);
            this.ribbonGroupKompaktowanie.Controls.Add(this.linkDatabasePath);
            this.ribbonGroupKompaktowanie.Controls.Add(this.pictureBox3);
            this.ribbonGroupKompaktowanie.Controls.Add(this.ButtonOpenLogCatalog);
            this.ribbonGroupKompaktowanie.Controls.Add(this.lblDatabasePath);
            this.ribbonGroupKompaktowanie.Controls.Add(this.GlassButtonManagerSaveCopy);
            this.ribbonGroupKompaktowanie.Controls.Add(this.ButtonOpenBaza);
            this.ribbonGroupKompaktowanie.Controls.Add(this.ribbonLine1);
            this.ribbonGroupKompaktowanie.Controls.Add(this.checkBoxKompaktowanie);
            this.ribbonGroupKompaktowanie.Location = new System.Drawing.Point(11, 107);
            this.ribbonGroupKompaktowanie.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonGroupKompaktowanie.Name = "ribbonGroupKompaktowanie";
            this.ribbonGroupKompaktowanie.Size = new System.Drawing.Size(762, 196);
            this.ribbonGroupKompaktowanie.TabIndex = 6;
            this.ribbonGroupKompaktowanie.TabStop = false;
            this.ribbonGroupKompaktowanie.Text = "ribbonGroupKompaktowanie";
            // 
            // importUsersButton
            // 
            this.importUsersButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.importUsersButton.IsFlat = false;
            this.importUsersButton.IsHover = false;
            this.importUsersButton.IsPressed = false;
            this.importUsersButton.Location = new System.Drawing.Point(462, 145);
            this.importUsersButton.Margin = new System.Windows.Forms.Padding(1);
            this.importUsersButton.Name = "importUsersButton";
            this.importUsersButton.Padding = new System.Windows.Forms.Padding(2);
            this.importUsersButton.Size = new System.Drawing.Size(216, 26);
            this.importUsersButton.TabIndex = 26;
            this.importUsersButton.Text = "ImportUsersButton";
            this.importUsersButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.importUsersButton.Visible = false;
            this.importUsersButton.Click += new System.EventHandler(this.OnImportUsersButton);
            // 
            // importFromCsvButton
            // 
            this.importFromCsvButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.importFromCsvButton.IsFlat = false;
            this.importFromCsvButton.IsHover = false;
            this.importFromCsvButton.IsPressed = false;
            this.importFromCsvButton.Location = new System.Drawing.Point(235, 145);
            this.importFromCsvButton.Margin = new System.Windows.Forms.Padding(1);
            this.importFromCsvButton.Name = "importFromCsvButton";
            this.importFromCsvButton.Padding = new System.Windows.Forms.Padding(2);
            this.importFromCsvButton.Size = new System.Drawing.Size(216, 26);
            this.importFromCsvButton.TabIndex = 25;
            this.importFromCsvButton.Text = "ImportFromCsvButton";
            this.importFromCsvButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.importFromCsvButton.Visible = false;
            this.importFromCsvButton.Click += new System.EventHandler(this.OnImportFromCsvButtonClick);
            // 
            // loadFromXlsButton
            // 
            this.loadFromXlsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.loadFromXlsButton.IsFlat = false;
            this.loadFromXlsButton.IsHover = false;
            this.loadFromXlsButton.IsPressed = false;
            this.loadFromXlsButton.Location = new System.Drawing.Point(8, 145);
            this.loadFromXlsButton.Margin = new System.Windows.Forms.Padding(1);
            this.loadFromXlsButton.Name = "loadFromXlsButton";
            this.loadFromXlsButton.Padding = new System.Windows.Forms.Padding(2);
            this.loadFromXlsButton.Size = new System.Drawing.Size(216, 26);
            this.loadFromXlsButton.TabIndex = 24;
            this.loadFromXlsButton.Text = "ImportFromXlsButton";
            this.loadFromXlsButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.loadFromXlsButton.Visible = false;
            this.loadFromXlsButton.Click += new System.EventHandler(this.OnImportFromXlsButtonClick);
            // 
            // linkDatabasePath
            // 
            this.linkDatabasePath.AutoSize = true;
            this.linkDatabasePath.Location = new System.Drawing.Point(217, 75);
            this.linkDatabasePath.Name = "linkDatabasePath";
            this.linkDatabasePath.Size = new System.Drawing.Size(55, 13);
            this.linkDatabasePath.TabIndex = 23;
            this.linkDatabasePath.TabStop = true;
            this.linkDatabasePath.Text = "linkLabel1";
            this.linkDatabasePath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.onDatabasePath_LinkClicked);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(11, 9);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(76, 76);
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;
            // 
            // ButtonOpenLogCatalog
            // 
            this.ButtonOpenLogCatalog.Image = ((System.Drawing.Image)(resources.GetObject("ButtonOpenLogCatalog.Image")));
            this.ButtonOpenLogCatalog.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonOpenLogCatalog.IsFlat = false;
            this.ButtonOpenLogCatalog.IsHover = false;
            this.ButtonOpenLogCatalog.IsPressed = false;
            this.ButtonOpenLogCatalog.Location = new System.Drawing.Point(603, 9);
            this.ButtonOpenLogCatalog.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonOpenLogCatalog.Name = "ButtonOpenLogCatalog";
            this.ButtonOpenLogCatalog.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonOpenLogCatalog.Size = new System.Drawing.Size(149, 60);
            this.ButtonOpenLogCatalog.TabIndex = 22;
            this.ButtonOpenLogCatalog.Text = "ButtonOpenLogCatalog";
            this.ButtonOpenLogCatalog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonOpenLogCatalog.Click += new System.EventHandler(this.onButtonOpenLogCatalog_Click);
            // 
            // lblDatabasePath
            // 
            this.lblDatabasePath.AutoSize = true;
            this.lblDatabasePath.Location = new System.Drawing.Point(90, 75);
            this.lblDatabasePath.Name = "lblDatabasePath";
            this.lblDatabasePath.Size = new System.Drawing.Size(85, 13);
            this.lblDatabasePath.TabIndex = 20;
            this.lblDatabasePath.Text = "lblDatabasePath";
            // 
            // GlassButtonManagerSaveCopy
            // 
            this.GlassButtonManagerSaveCopy.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonManagerSaveCopy.Image")));
            this.GlassButtonManagerSaveCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GlassButtonManagerSaveCopy.IsFlat = false;
            this.GlassButtonManagerSaveCopy.IsHover = false;
            this.GlassButtonManagerSaveCopy.IsPressed = false;
            this.GlassButtonManagerSaveCopy.Location = new System.Drawing.Point(326, 9);
            this.GlassButtonManagerSaveCopy.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonManagerSaveCopy.Name = "GlassButtonManagerSaveCopy";
            this.GlassButtonManagerSaveCopy.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonManagerSaveCopy.Size = new System.Drawing.Size(216, 60);
            this.GlassButtonManagerSaveCopy.TabIndex = 19;
            this.GlassButtonManagerSaveCopy.Text = "GlassButtonManagerSaveCopy";
            this.GlassButtonManagerSaveCopy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GlassButtonManagerSaveCopy.Click += new System.EventHandler(this.GlassButtonManagerSaveCopy_Click);
            // 
            // ButtonOpenBaza
            // 
            this.ButtonOpenBaza.Image = ((System.Drawing.Image)(resources.GetObject("ButtonOpenBaza.Image")));
            this.ButtonOpenBaza.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonOpenBaza.IsFlat = false;
            this.ButtonOpenBaza.IsHover = false;
            this.ButtonOpenBaza.IsPressed = false;
            this.ButtonOpenBaza.Location = new System.Drawing.Point(93, 9);
            this.ButtonOpenBaza.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonOpenBaza.Name = "ButtonOpenBaza";
            this.ButtonOpenBaza.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonOpenBaza.Size = new System.Drawing.Size(216, 60);
            this.ButtonOpenBaza.TabIndex = 18;
            this.ButtonOpenBaza.Text = "ButtonOpenBaza";
            this.ButtonOpenBaza.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonOpenBaza.Click += new System.EventHandler(this.ButtonOpenBaza_Click);
            // 
            // ribbonLine1
            // 
            this.ribbonLine1.Location = new System.Drawing.Point(6, 91);
            this.ribbonLine1.Name = "ribbonLine1";
            this.ribbonLine1.Polozenie = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.ribbonLine1.Size = new System.Drawing.Size(750, 10);
            this.ribbonLine1.TabIndex = 15;
            this.ribbonLine1.Text = "ribbonLine1";
            // 
            // checkBoxKompaktowanie
            // 
            this.checkBoxKompaktowanie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxKompaktowanie.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxKompaktowanie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxKompaktowanie.Location = new System.Drawing.Point(11, 117);
            this.checkBoxKompaktowanie.Name = "checkBoxKompaktowanie";
            this.checkBoxKompaktowanie.Size = new System.Drawing.Size(744, 24);
            this.checkBoxKompaktowanie.TabIndex = 14;
            this.checkBoxKompaktowanie.Text = "checkBoxKompaktowanie";
            this.checkBoxKompaktowanie.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxKompaktowanie.UseVisualStyleBackColor = true;
            // 
            // FlatCaptionUstawienia
            // 
            this.FlatCaptionUstawienia.BackColor = System.Drawing.Color.Transparent;
            this.FlatCaptionUstawienia.Controls.Add(this.pictureBox1);
            this.FlatCaptionUstawienia.Controls.Add(this.btnEmailSetup);
            this.FlatCaptionUstawienia.Controls.Add(this.pictureBox2);
            this.FlatCaptionUstawienia.Controls.Add(this.nUDIloscDniPrzypomnienia);
            this.FlatCaptionUstawienia.Controls.Add(this.lTekstIloscDni);
            this.FlatCaptionUstawienia.Location = new System.Drawing.Point(11, 10);
            this.FlatCaptionUstawienia.Margin = new System.Windows.Forms.Padding(1);
            this.FlatCaptionUstawienia.Name = "FlatCaptionUstawienia";
            this.FlatCaptionUstawienia.Size = new System.Drawing.Size(393, 95);
            this.FlatCaptionUstawienia.TabIndex = 4;
            this.FlatCaptionUstawienia.TabStop = false;
            this.FlatCaptionUstawienia.Text = "FlatCaptionUstawienia";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(251, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // btnEmailSetup
            // 
            this.btnEmailSetup.IsFlat = false;
            this.btnEmailSetup.IsHover = false;
            this.btnEmailSetup.IsPressed = false;
            this.btnEmailSetup.Location = new System.Drawing.Point(276, 27);
            this.btnEmailSetup.Margin = new System.Windows.Forms.Padding(1);
            this.btnEmailSetup.Name = "btnEmailSetup";
            this.btnEmailSetup.Size = new System.Drawing.Size(99, 22);
            this.btnEmailSetup.TabIndex = 17;
            this.btnEmailSetup.Text = "btnEmailSetup";
            this.btnEmailSetup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEmailSetup.Click += new System.EventHandler(this.onButtonEmailSetup_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(11, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(76, 71);
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // nUDIloscDniPrzypomnienia
            // 
            this.nUDIloscDniPrzypomnienia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nUDIloscDniPrzypomnienia.Location = new System.Drawing.Point(93, 28);
            this.nUDIloscDniPrzypomnienia.Name = "nUDIloscDniPrzypomnienia";
            this.nUDIloscDniPrzypomnienia.Size = new System.Drawing.Size(60, 20);
            this.nUDIloscDniPrzypomnienia.TabIndex = 7;
            // 
            // lTekstIloscDni
            // 
            this.lTekstIloscDni.AutoSize = true;
            this.lTekstIloscDni.Location = new System.Drawing.Point(90, 4);
            this.lTekstIloscDni.Name = "lTekstIloscDni";
            this.lTekstIloscDni.Size = new System.Drawing.Size(74, 13);
            this.lTekstIloscDni.TabIndex = 6;
            this.lTekstIloscDni.Text = "lTekstIloscDni";
            // 
            // FlatCaptionObrazek
            // 
            this.FlatCaptionObrazek.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlatCaptionObrazek.BackColor = System.Drawing.Color.Transparent;
            this.FlatCaptionObrazek.Controls.Add(this.checkboxPrintLogo);
            this.FlatCaptionObrazek.Controls.Add(this.LogoBox);
            this.FlatCaptionObrazek.Location = new System.Drawing.Point(565, 306);
            this.FlatCaptionObrazek.Margin = new System.Windows.Forms.Padding(1);
            this.FlatCaptionObrazek.Name = "FlatCaptionObrazek";
            this.FlatCaptionObrazek.Size = new System.Drawing.Size(208, 178);
            this.FlatCaptionObrazek.TabIndex = 5;
            this.FlatCaptionObrazek.TabStop = false;
            this.FlatCaptionObrazek.Text = "FlatCaptionObrazek";
            // 
            // checkboxPrintLogo
            // 
            this.checkboxPrintLogo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkboxPrintLogo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkboxPrintLogo.Location = new System.Drawing.Point(52, 131);
            this.checkboxPrintLogo.Name = "checkboxPrintLogo";
            this.checkboxPrintLogo.Size = new System.Drawing.Size(148, 24);
            this.checkboxPrintLogo.TabIndex = 6;
            this.checkboxPrintLogo.Text = "checkboxPrintLogo";
            this.checkboxPrintLogo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkboxPrintLogo.UseVisualStyleBackColor = true;
            // 
            // LogoBox
            // 
            this.LogoBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LogoBox.Location = new System.Drawing.Point(6, 5);
            this.LogoBox.Name = "LogoBox";
            this.LogoBox.Size = new System.Drawing.Size(194, 119);
            this.LogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoBox.TabIndex = 2;
            this.LogoBox.TabStop = false;
            this.LogoBox.Click += new System.EventHandler(this.onLogoBox_Click);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.GlassButtonOK);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 488);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(783, 65);
            this.ribbonPanel1.TabIndex = 1;
            // 
            // GlassButtonOK
            // 
            this.GlassButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.GlassButtonOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.GlassButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonOK.Image")));
            this.GlassButtonOK.IsFlat = true;
            this.GlassButtonOK.IsHover = false;
            this.GlassButtonOK.IsPressed = false;
            this.GlassButtonOK.Location = new System.Drawing.Point(708, 0);
            this.GlassButtonOK.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonOK.Name = "GlassButtonOK";
            this.GlassButtonOK.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonOK.Size = new System.Drawing.Size(75, 65);
            this.GlassButtonOK.TabIndex = 4;
            this.GlassButtonOK.Text = "GlassButton1";
            this.GlassButtonOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // FrmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 553);
            this.ControlBox = false;
            this.Controls.Add(this.FlatPanel1);
            this.Controls.Add(this.ribbonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmSetup";
            this.Load += new System.EventHandler(this.onFrmSetup_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onFrmSetup_KeyUp);
            this.FlatPanel1.ResumeLayout(false);
            this.ribbonGroupHasla.ResumeLayout(false);
            this.ribbonGroupHasla.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.FlatCaptionMiernik.ResumeLayout(false);
            this.FlatCaptionMiernik.PerformLayout();
            this.ribbonGroupKompaktowanie.ResumeLayout(false);
            this.ribbonGroupKompaktowanie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.FlatCaptionUstawienia.ResumeLayout(false);
            this.FlatCaptionUstawienia.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDIloscDniPrzypomnienia)).EndInit();
            this.FlatCaptionObrazek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogoBox)).EndInit();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox LogoBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox checkboxPrintLogo;
        private System.Windows.Forms.NumericUpDown nUDIloscDniPrzypomnienia;
        private System.Windows.Forms.Label lTekstIloscDni;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private mRibbon.RibbonPanel ribbonPanel1;
        private mRibbon.RibbonButton GlassButtonOK;
        private mRibbon.RibbonGroup FlatCaptionUstawienia;
        private mRibbon.RibbonGroup FlatCaptionObrazek;
        private System.Windows.Forms.PictureBox pictureBox2;
        private mRibbon.RibbonGroup ribbonGroupKompaktowanie;
        private System.Windows.Forms.Panel FlatPanel1;
        private System.Windows.Forms.CheckBox checkBoxKompaktowanie;
        private mRibbon.RibbonLine ribbonLine1;
        private mRibbon.RibbonButton GlassButtonManagerSaveCopy;
        private mRibbon.RibbonButton ButtonOpenBaza;
        private System.Windows.Forms.Label lblDatabasePath;
        private mRibbon.RibbonGroup FlatCaptionMiernik;
        private mRibbon.RibbonGroup ribbonGroupHasla;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.TextBox textBoxNazwa;
        private mRibbon.RibbonButton GlassButtonChangeHaslo;
        private System.Windows.Forms.Label labelHaslo2;
        private System.Windows.Forms.Label labelHaslo;
        private System.Windows.Forms.TextBox textBoxHaslo2;
        private System.Windows.Forms.TextBox textBoxHaslo1;
        private mRibbon.RibbonButton GlassButtonChangeAll;
        private System.Windows.Forms.Label labelEditAll;
        private mRibbon.RibbonButton GlassButtonChangeName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelLicenc;
        private mRibbon.RibbonButton ribbonButtonChangeLicenc;
        private System.Windows.Forms.TextBox textBoxLicenc;
        private mRibbon.RibbonButton btnEmailSetup;
        private System.Windows.Forms.PictureBox pictureBox1;
        private mRibbon.RibbonButton ButtonOpenLogCatalog;
        private System.Windows.Forms.PictureBox pictureBox3;
        private mRibbon.RibbonButton ButtonTelbetorSettings;
        private System.Windows.Forms.LinkLabel linkDatabasePath;
        private System.Windows.Forms.Label labelDefaultMeter;
        private mRibbon.RibbonButton ButtonDeleteMeter;
        private System.Windows.Forms.ComboBox comboBoxMeterInfo;
        private mRibbon.RibbonButton loadFromXlsButton;
        private mRibbon.RibbonButton importFromCsvButton;
        private mRibbon.RibbonButton importUsersButton;
    }
}
