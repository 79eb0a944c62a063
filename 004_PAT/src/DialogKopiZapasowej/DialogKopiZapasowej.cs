/*
 * Shows a fixed-size, topmost modal dialog with three large buttons that return Yes, No or Cancel
 * through DialogResult. The buttons start hidden and become visible only once their captions are
 * loaded from the language lookup or set through the public setters. A background worker runs
 * while the form is active, sleeping in 90 ms steps until it is cancelled when the form
 * deactivates or a choice is made. Enter also answers Yes and Escape answers No.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DialogKopiZapasowej
{
    public class DialogKopiZapasowej : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        protected internal System.Windows.Forms.Panel PanelMenu;
        private mRibbon.RibbonButton GlassButtonNewVersion;
        private mRibbon.RibbonButton GlassButtonOldVersion;
        private mRibbon.RibbonButton GlassButtonCancel;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        public System.Windows.Forms.ImageList imageList1;
        internal System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Disposing components also releases imageList1, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        //It is not possible to modify it using the code editor.
        //Don't use Composition Wizard to modify it either!
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogKopiZapasowej));
            this.PanelMenu = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.GlassButtonCancel = new mRibbon.RibbonButton();
            this.GlassButtonOldVersion = new mRibbon.RibbonButton();
            this.GlassButtonNewVersion = new mRibbon.RibbonButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.PanelMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            //PanelMenu
            this.PanelMenu.Controls.Add(this.pictureBox1);
            this.PanelMenu.Controls.Add(this.GlassButtonCancel);
            this.PanelMenu.Controls.Add(this.GlassButtonOldVersion);
            this.PanelMenu.Controls.Add(this.GlassButtonNewVersion);
            this.PanelMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMenu.Location = new System.Drawing.Point(0, 0);
            this.PanelMenu.Name = "PanelMenu";
            this.PanelMenu.Size = new System.Drawing.Size(552, 276);
            this.PanelMenu.TabIndex = 1;
            //pictureBox1
            this.pictureBox1.Location = new System.Drawing.Point(4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            //GlassButtonCancel
            this.GlassButtonCancel.IsFlat = false;
            this.GlassButtonCancel.IsHover = false;
            this.GlassButtonCancel.IsPressed = false;
            this.GlassButtonCancel.Location = new System.Drawing.Point(437, 238);
            this.GlassButtonCancel.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonCancel.Name = "GlassButtonCancel";
            this.GlassButtonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonCancel.Size = new System.Drawing.Size(103, 26);
            this.GlassButtonCancel.TabIndex = 2;
            this.GlassButtonCancel.Text = "GlassButtonCancel";
            this.GlassButtonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GlassButtonCancel.Visible = false;
            this.GlassButtonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //GlassButtonOldVersion
            this.GlassButtonOldVersion.Image = (System.Drawing.Image)(resources.GetObject("GlassButtonOldVersion.Image"));
            this.GlassButtonOldVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GlassButtonOldVersion.IsFlat = false;
            this.GlassButtonOldVersion.IsHover = false;
            this.GlassButtonOldVersion.IsPressed = false;
            this.GlassButtonOldVersion.Location = new System.Drawing.Point(138, 109);
            this.GlassButtonOldVersion.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonOldVersion.Name = "GlassButtonOldVersion";
            this.GlassButtonOldVersion.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonOldVersion.Size = new System.Drawing.Size(402, 91);
            this.GlassButtonOldVersion.TabIndex = 1;
            this.GlassButtonOldVersion.Text = "GlassButtonOldVersion";
            this.GlassButtonOldVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GlassButtonOldVersion.Visible = false;
            this.GlassButtonOldVersion.Click += new System.EventHandler(this.buttonOldVersion_Click);
            //GlassButtonNewVersion
            this.GlassButtonNewVersion.Image = (System.Drawing.Image)(resources.GetObject("GlassButtonNewVersion.Image"));
            this.GlassButtonNewVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GlassButtonNewVersion.IsFlat = false;
            this.GlassButtonNewVersion.IsHover = false;
            this.GlassButtonNewVersion.IsPressed = false;
            this.GlassButtonNewVersion.Location = new System.Drawing.Point(138, 12);
            this.GlassButtonNewVersion.Margin = new System.Windows.Forms.Padding(1);
            this.GlassButtonNewVersion.Name = "GlassButtonNewVersion";
            this.GlassButtonNewVersion.Padding = new System.Windows.Forms.Padding(2);
            this.GlassButtonNewVersion.Size = new System.Drawing.Size(402, 91);
            this.GlassButtonNewVersion.TabIndex = 0;
            this.GlassButtonNewVersion.Text = "GlassButtonNewVersion";
            this.GlassButtonNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GlassButtonNewVersion.Visible = false;
            this.GlassButtonNewVersion.Click += new System.EventHandler(this.buttonNewVersion_Click);
            //backgroundWorker1
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            //imageList1
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "uwaga");
            this.imageList1.Images.SetKeyName(1, "pytanie");
            this.imageList1.Images.SetKeyName(2, "info");
            this.imageList1.Images.SetKeyName(3, "dyskietka");
            //DialogKopiZapasowej
            this.ClientSize = new System.Drawing.Size(552, 276);
            this.Controls.Add(this.PanelMenu);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogKopiZapasowej";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.DialogKopiZapasowej_Deactivate);
            this.Activated += new System.EventHandler(this.DialogKopiZapasowej_Activated);
            this.KeyDown += new KeyEventHandler(DialogKopiZapasowej_KeyDown);
            this.PanelMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Loads captions for all child controls using the form's current Name as the lookup key,
        /// so Name must be set before this runs. The designer leaves all three buttons hidden, so
        /// they are shown here.
        /// </summary>
        private void LoadNapisy()
        {
            PAT.Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, this.Name);
            GlassButtonNewVersion.Visible = true;
            GlassButtonOldVersion.Visible = true;
            GlassButtonCancel.Visible = true;
        }

        /// <summary>
        /// Runs after SetStyleWindows in both constructors, so these alignments are the last ones
        /// applied.
        /// </summary>
        public void ModifyStyle()
        {
            GlassButtonNewVersion.TextAlign = ContentAlignment.MiddleCenter;
            GlassButtonNewVersion.ImageAlign = ContentAlignment.MiddleLeft;
            GlassButtonOldVersion.TextAlign = ContentAlignment.MiddleCenter;
            GlassButtonOldVersion.ImageAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Name is reset to the designer value so that LoadNapisy and later lookups use that key.
        /// With autoLoadText false, the buttons stay hidden until the Set…Text methods reveal them
        /// one by one.
        /// </summary>
        public DialogKopiZapasowej(bool autoLoadText)
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Name = "DialogKopiZapasowej";

            if (autoLoadText)
                LoadNapisy();

            ProgramVisualStyle.SetStyleWindows(this);

            ModifyStyle();
        }

        /// <summary>
        /// The caller's window name replaces the default key, so captions are read for that name
        /// instead, and they are always loaded.
        /// </summary>
        public DialogKopiZapasowej(string nowaNazwaOkna)
        {
            InitializeComponent();
            Name = nowaNazwaOkna;
            LoadNapisy();

            ProgramVisualStyle.SetStyleWindows(this);

            ModifyStyle();
        }

        public void SetCaption(string caption)
        {
            Text = caption;
        }

        /// <summary>
        /// Each setter also shows its button, so a caller that sets only two texts gets a dialog
        /// with only those two buttons.
        /// </summary>
        public void SetYesText(string yesText)
        {
            GlassButtonNewVersion.Text = yesText;
            GlassButtonNewVersion.Visible = true;
        }

        public void SetNoText(string noText)
        {
            GlassButtonOldVersion.Text = noText;
            GlassButtonOldVersion.Visible = true;
        }

        public void SetCancelText(string CancelText)
        {
            GlassButtonCancel.Text = CancelText;
            GlassButtonCancel.Visible = true;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it. The worker is asked to stop first.
        /// </summary>
        private void buttonNewVersion_Click(System.Object sender, System.EventArgs e)
        {
            backgroundWorker1.CancelAsync();
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        private void buttonOldVersion_Click(System.Object sender, System.EventArgs e)
        {
            backgroundWorker1.CancelAsync();
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }

        private void buttonCancel_Click(System.Object sender, System.EventArgs e)
        {
            backgroundWorker1.CancelAsync();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Polls CancellationPending every 90 ms and finishes as cancelled once any handler calls
        /// CancelAsync.
        /// </summary>
        private void backgroundWorker1_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;

            while (!(worker.CancellationPending == true))
            {
                System.Threading.Thread.Sleep(90);
            }

            e.Cancel = true;
        }

        private void DialogKopiZapasowej_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the form regains focus. The IsBusy check avoids calling
            // RunWorkerAsync on a running worker, which would throw InvalidOperationException.
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
        }

        private void DialogKopiZapasowej_Deactivate(object sender, EventArgs e)
        {
            backgroundWorker1.CancelAsync();
        }

        private void DialogKopiZapasowej_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    break;
                // Escape maps to No, not Cancel. Any key other than Enter or Escape is ignored.
                case Keys.Escape:
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                    break;
            }
        }
    }
}
