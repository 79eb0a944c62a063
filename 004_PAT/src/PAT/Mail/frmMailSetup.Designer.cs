namespace PAT.Mail
{
    partial class frmMailSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected void Dispose(bool disposing)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMailSetup));
            this.ribbonPanel2 = new mRibbon.RibbonPanel(this.components);
            this.ButtonDeleteMailFrom = new mRibbon.RibbonButton();
            this.ButtonDeleteMailTo = new mRibbon.RibbonButton();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.imgTestOk = new System.Windows.Forms.PictureBox();
            this.imgWait = new System.Windows.Forms.PictureBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelServerName = new System.Windows.Forms.Label();
            this.labelMailFrom = new System.Windows.Forms.Label();
            this.labelMailTo = new System.Windows.Forms.Label();
            this.Sender = new System.Windows.Forms.ComboBox();
            this.UseSSL = new System.Windows.Forms.CheckBox();
            this.TestConnection = new mRibbon.RibbonButton();
            this.Password = new System.Windows.Forms.TextBox();
            this.UserName = new System.Windows.Forms.TextBox();
            this.ServerPort = new System.Windows.Forms.NumericUpDown();
            this.ServerName = new System.Windows.Forms.TextBox();
            this.Recipient = new System.Windows.Forms.ComboBox();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.GlassButtonOK = new mRibbon.RibbonButton();
            this.GlassButtonClose = new mRibbon.RibbonButton();
            this.BackgroundMailSender = new System.ComponentModel.BackgroundWorker();
            this.ribbonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgTestOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerPort)).BeginInit();
            this.ribbonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.Controls.Add(this.ButtonDeleteMailFrom);
            this.ribbonPanel2.Controls.Add(this.ButtonDeleteMailTo);
            this.ribbonPanel2.Controls.Add(this.labelPort);
            this.ribbonPanel2.Controls.Add(this.labelUserName);
            this.ribbonPanel2.Controls.Add(this.imgTestOk);
            this.ribbonPanel2.Controls.Add(this.imgWait);
            this.ribbonPanel2.Controls.Add(this.labelPassword);
            this.ribbonPanel2.Controls.Add(this.labelServerName);
            this.ribbonPanel2.Controls.Add(this.labelMailFrom);
            this.ribbonPanel2.Controls.Add(this.labelMailTo);
            this.ribbonPanel2.Controls.Add(this.Sender);
            this.ribbonPanel2.Controls.Add(this.UseSSL);
            this.ribbonPanel2.Controls.Add(this.TestConnection);
            this.ribbonPanel2.Controls.Add(this.Password);
            this.ribbonPanel2.Controls.Add(this.UserName);
            this.ribbonPanel2.Controls.Add(this.ServerPort);
            this.ribbonPanel2.Controls.Add(this.ServerName);
            this.ribbonPanel2.Controls.Add(this.Recipient);
            this.ribbonPanel2.Controls.Add(this.ribbonPanel1);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Flat = false;
            this.ribbonPanel2.FlatBorder = false;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Size = new System.Drawing.Size(495, 332);
            this.ribbonPanel2.TabIndex = 1;
            // 
            // ButtonDeleteMailFrom
            // 
            this.ButtonDeleteMailFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonDeleteMailFrom.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDeleteMailFrom.Image")));
            this.ButtonDeleteMailFrom.IsFlat = false;
            this.ButtonDeleteMailFrom.IsHover = false;
            this.ButtonDeleteMailFrom.IsPressed = false;
            this.ButtonDeleteMailFrom.Location = new System.Drawing.Point(447, 69);
            this.ButtonDeleteMailFrom.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonDeleteMailFrom.Name = "ButtonDeleteMailFrom";
            this.ButtonDeleteMailFrom.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonDeleteMailFrom.Size = new System.Drawing.Size(26, 22);
            this.ButtonDeleteMailFrom.TabIndex = 103;
            this.ButtonDeleteMailFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonDeleteMailFrom.Click += new System.EventHandler(this.ButtonDeleteMailFrom_Click);
            // 
            // ButtonDeleteMailTo
            // 
            this.ButtonDeleteMailTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonDeleteMailTo.Image = ((System.Drawing.Image)(resources.GetObject("ButtonDeleteMailTo.Image")));
            this.ButtonDeleteMailTo.IsFlat = false;
            this.ButtonDeleteMailTo.IsHover = false;
            this.ButtonDeleteMailTo.IsPressed = false;
            this.ButtonDeleteMailTo.Location = new System.Drawing.Point(447, 26);
            this.ButtonDeleteMailTo.Margin = new System.Windows.Forms.Padding(1);
            this.ButtonDeleteMailTo.Name = "ButtonDeleteMailTo";
            this.ButtonDeleteMailTo.Padding = new System.Windows.Forms.Padding(2);
            this.ButtonDeleteMailTo.Size = new System.Drawing.Size(26, 22);
            this.ButtonDeleteMailTo.TabIndex = 102;
            this.ButtonDeleteMailTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonDeleteMailTo.Click += new System.EventHandler(this.ButtonDeleteMailTo_Click);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.BackColor = System.Drawing.Color.Transparent;
            this.labelPort.Location = new System.Drawing.Point(250, 119);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(26, 13);
            this.labelPort.TabIndex = 16;
            this.labelPort.Text = "Port";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.BackColor = System.Drawing.Color.Transparent;
            this.labelUserName.Location = new System.Drawing.Point(4, 164);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(33, 13);
            this.labelUserName.TabIndex = 15;
            this.labelUserName.Text = "Pass:";
            // 
            // imgTestOk
            // 
            this.imgTestOk.BackColor = System.Drawing.Color.Transparent;
            this.imgTestOk.Image = ((System.Drawing.Image)(resources.GetObject("imgTestOk.Image")));
            this.imgTestOk.Location = new System.Drawing.Point(348, 215);
            this.imgTestOk.Name = "imgTestOk";
            this.imgTestOk.Size = new System.Drawing.Size(38, 34);
            this.imgTestOk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgTestOk.TabIndex = 14;
            this.imgTestOk.TabStop = false;
            this.imgTestOk.Visible = false;
            // 
            // imgWait
            // 
            this.imgWait.BackColor = System.Drawing.Color.Transparent;
            this.imgWait.Image = ((System.Drawing.Image)(resources.GetObject("imgWait.Image")));
            this.imgWait.Location = new System.Drawing.Point(342, 207);
            this.imgWait.Name = "imgWait";
            this.imgWait.Size = new System.Drawing.Size(50, 50);
            this.imgWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgWait.TabIndex = 13;
            this.imgWait.TabStop = false;
            this.imgWait.Visible = false;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.BackColor = System.Drawing.Color.Transparent;
            this.labelPassword.Location = new System.Drawing.Point(249, 164);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(33, 13);
            this.labelPassword.TabIndex = 12;
            this.labelPassword.Text = "Pass:";
            // 
            // labelServerName
            // 
            this.labelServerName.AutoSize = true;
            this.labelServerName.BackColor = System.Drawing.Color.Transparent;
            this.labelServerName.Location = new System.Drawing.Point(4, 119);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(41, 13);
            this.labelServerName.TabIndex = 11;
            this.labelServerName.Text = "Server:";
            // 
            // labelMailFrom
            // 
            this.labelMailFrom.AutoSize = true;
            this.labelMailFrom.BackColor = System.Drawing.Color.Transparent;
            this.labelMailFrom.Location = new System.Drawing.Point(4, 73);
            this.labelMailFrom.Name = "labelMailFrom";
            this.labelMailFrom.Size = new System.Drawing.Size(33, 13);
            this.labelMailFrom.TabIndex = 10;
            this.labelMailFrom.Text = "From:";
            // 
            // labelMailTo
            // 
            this.labelMailTo.AutoSize = true;
            this.labelMailTo.BackColor = System.Drawing.Color.Transparent;
            this.labelMailTo.Location = new System.Drawing.Point(4, 30);
            this.labelMailTo.Name = "labelMailTo";
            this.labelMailTo.Size = new System.Drawing.Size(23, 13);
            this.labelMailTo.TabIndex = 9;
            this.labelMailTo.Text = "To:";
            // 
            // Sender
            // 
            this.Sender.AccessibleRole = System.Windows.Forms.AccessibleRole.Clock;
            this.Sender.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Sender.FormattingEnabled = true;
            this.Sender.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Sender.Location = new System.Drawing.Point(91, 69);
            this.Sender.Name = "Sender";
            this.Sender.Size = new System.Drawing.Size(351, 21);
            this.Sender.TabIndex = 2;
            this.Sender.Text = "Sender";
            // 
            // UseSSL
            // 
            this.UseSSL.AutoSize = true;
            this.UseSSL.BackColor = System.Drawing.Color.Transparent;
            this.UseSSL.Location = new System.Drawing.Point(408, 119);
            this.UseSSL.Name = "UseSSL";
            this.UseSSL.Size = new System.Drawing.Size(65, 17);
            this.UseSSL.TabIndex = 8;
            this.UseSSL.Text = "UseSSL";
            this.UseSSL.UseVisualStyleBackColor = false;
            // 
            // TestConnection
            // 
            this.TestConnection.BackColor = System.Drawing.Color.Transparent;
            this.TestConnection.Image = ((System.Drawing.Image)(resources.GetObject("TestConnection.Image")));
            this.TestConnection.IsFlat = true;
            this.TestConnection.IsHover = false;
            this.TestConnection.IsPressed = false;
            this.TestConnection.Location = new System.Drawing.Point(396, 203);
            this.TestConnection.Margin = new System.Windows.Forms.Padding(1);
            this.TestConnection.Name = "TestConnection";
            this.TestConnection.Padding = new System.Windows.Forms.Padding(2);
            this.TestConnection.Size = new System.Drawing.Size(77, 56);
            this.TestConnection.TabIndex = 6;
            this.TestConnection.Text = "TestConnection";
            this.TestConnection.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TestConnection.Click += new System.EventHandler(this.TestConnection_Click);
            // 
            // Password
            // 
            this.Password.Location = new System.Drawing.Point(333, 161);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '•';
            this.Password.Size = new System.Drawing.Size(138, 20);
            this.Password.TabIndex = 5;
            // 
            // UserName
            // 
            this.UserName.Location = new System.Drawing.Point(91, 161);
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(149, 20);
            this.UserName.TabIndex = 4;
            this.UserName.Text = "UserName";
            // 
            // ServerPort
            // 
            this.ServerPort.Location = new System.Drawing.Point(333, 116);
            this.ServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ServerPort.Name = "ServerPort";
            this.ServerPort.Size = new System.Drawing.Size(51, 20);
            this.ServerPort.TabIndex = 7;
            this.ServerPort.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // ServerName
            // 
            this.ServerName.Location = new System.Drawing.Point(91, 116);
            this.ServerName.Name = "ServerName";
            this.ServerName.Size = new System.Drawing.Size(149, 20);
            this.ServerName.TabIndex = 3;
            this.ServerName.Text = "smtp.example";
            // 
            // Recipient
            // 
            this.Recipient.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            this.Recipient.DropDownWidth = 351;
            this.Recipient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Recipient.FormattingEnabled = true;
            this.Recipient.Location = new System.Drawing.Point(91, 26);
            this.Recipient.Name = "Recipient";
            this.Recipient.Size = new System.Drawing.Size(351, 21);
            this.Recipient.TabIndex = 1;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.GlassButtonOK);
            this.ribbonPanel1.Controls.Add(this.GlassButtonClose);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 263);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(495, 69);
            this.ribbonPanel1.TabIndex = 0;
            // 
            // GlassButtonOK
            // 
            this.GlassButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.GlassButtonOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.GlassButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonOK.Image")));
            this.GlassButtonOK.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonOK.IsFlat = true;
            this.GlassButtonOK.IsHover = false;
            this.GlassButtonOK.IsPressed = false;
            this.GlassButtonOK.Location = new System.Drawing.Point(323, 0);
            this.GlassButtonOK.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonOK.Name = "GlassButtonOK";
            this.GlassButtonOK.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonOK.Size = new System.Drawing.Size(86, 69);
            this.GlassButtonOK.TabIndex = 9;
            this.GlassButtonOK.Text = "GlassButtonOK";
            this.GlassButtonOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonOK.Click += new System.EventHandler(this.GlassButtonOK_Click);
            // 
            // GlassButtonClose
            // 
            this.GlassButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.GlassButtonClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.GlassButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("GlassButtonClose.Image")));
            this.GlassButtonClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.GlassButtonClose.IsFlat = true;
            this.GlassButtonClose.IsHover = false;
            this.GlassButtonClose.IsPressed = false;
            this.GlassButtonClose.Location = new System.Drawing.Point(409, 0);
            this.GlassButtonClose.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonClose.Name = "GlassButtonClose";
            this.GlassButtonClose.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonClose.Size = new System.Drawing.Size(86, 69);
            this.GlassButtonClose.TabIndex = 10;
            this.GlassButtonClose.Text = "GlassButtonClose";
            this.GlassButtonClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.GlassButtonClose.Click += new System.EventHandler(this.GlassButtonClose_Click);
            // 
            // BackgroundMailSender
            // 
            this.BackgroundMailSender.WorkerSupportsCancellation = true;
            this.BackgroundMailSender.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundMailSender_DoWork);
            this.BackgroundMailSender.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundMailSender_RunWorkerCompleted);
            // 
            // frmMailSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 332);
            this.ControlBox = false;
            this.Controls.Add(this.ribbonPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmMailSetup";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmMailSetup";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMailSetup_KeyDown);
            this.ribbonPanel2.ResumeLayout(false);
            this.ribbonPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgTestOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerPort)).EndInit();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private mRibbon.RibbonPanel ribbonPanel2;
        private mRibbon.RibbonPanel ribbonPanel1;
        private mRibbon.RibbonButton GlassButtonOK;
        private mRibbon.RibbonButton GlassButtonClose;
        private System.Windows.Forms.TextBox ServerName;
        private System.Windows.Forms.ComboBox Recipient;
        private System.Windows.Forms.NumericUpDown ServerPort;
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.TextBox UserName;
        private mRibbon.RibbonButton TestConnection;
        private System.Windows.Forms.CheckBox UseSSL;
        private System.Windows.Forms.ComboBox Sender;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.Label labelMailFrom;
        private System.Windows.Forms.Label labelMailTo;
        private System.Windows.Forms.PictureBox imgWait;
        private System.ComponentModel.BackgroundWorker BackgroundMailSender;
        private System.Windows.Forms.PictureBox imgTestOk;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelPort;
        private mRibbon.RibbonButton ButtonDeleteMailFrom;
        private mRibbon.RibbonButton ButtonDeleteMailTo;

    }
}
