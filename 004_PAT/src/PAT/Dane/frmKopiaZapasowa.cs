/*
 * A modal dialog that backs up the database folder into a zip archive and restores it from one.
 * Making a copy forces garbage collection, walks every file under the database path and streams
 * each one into a ZipOutputStream at the level chosen on the track bar. The progress bar advances
 * by kilobytes written. A restore first waits for lock files to disappear, then uses FastZip to
 * extract the archive over the database folder. The busy flag is set while either job runs and
 * cleared by the close button to cancel; busy and error together choose the final status text and
 * bar colour.
 */
namespace PAT.Dane;

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using mRibbon;

public class frmKopiaZapasowa : Form
{
    #region Fields

    private IContainer components = null;

    private Panel FlatPanel1;
    private VistaStyleProgressBar.ProgressBar progressBar1;
    private RibbonLine ribbonLine1;
    private RibbonLine ribbonLine2;
    private Label label1;
    private SaveFileDialog saveFileDialog1;
    private OpenFileDialog openFileDialog1;
    private TrackBar trackBar1;
    private Label labelPoziom1;
    private Label labelPoziom9;
    private Label labelPoziom;
    private Panel FlatPanel2;
    private RibbonButton GlassButtonBackKopy;
    private RibbonButton GlassButtonCreateCopy;
    private RibbonButton GlassButtonClose;
    /// <summary>
    /// Read between chunks and files, so clearing it stops a running backup; also makes the close
    /// button mean cancel instead of close.
    /// </summary>
    private bool busy = false;
    /// <summary>
    /// Set by any failing step and checked before busy, so an error outranks a cancel in the final
    /// status.
    /// </summary>
    private bool error = false;

    #endregion

    #region Methods

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(frmKopiaZapasowa));
        FlatPanel1 = new Panel();
        GlassButtonClose = new mRibbon.RibbonButton();
        GlassButtonBackKopy = new mRibbon.RibbonButton();
        GlassButtonCreateCopy = new mRibbon.RibbonButton();
        FlatPanel2 = new Panel();
        trackBar1 = new TrackBar();
        labelPoziom1 = new Label();
        labelPoziom = new Label();
        labelPoziom9 = new Label();
        label1 = new Label();
        ribbonLine2 = new RibbonLine();
        progressBar1 = new VistaStyleProgressBar.ProgressBar();
        ribbonLine1 = new RibbonLine();
        saveFileDialog1 = new SaveFileDialog();
        openFileDialog1 = new OpenFileDialog();
        FlatPanel1.SuspendLayout();
        FlatPanel2.SuspendLayout();
        ((ISupportInitialize)(trackBar1)).BeginInit();
        SuspendLayout();
        //
        // FlatPanel1
        //
        FlatPanel1.Controls.Add(GlassButtonClose);
        FlatPanel1.Controls.Add(GlassButtonBackKopy);
        FlatPanel1.Controls.Add(GlassButtonCreateCopy);
        FlatPanel1.Controls.Add(FlatPanel2);
        FlatPanel1.Controls.Add(label1);
        FlatPanel1.Controls.Add(ribbonLine2);
        FlatPanel1.Controls.Add(progressBar1);
        FlatPanel1.Controls.Add(ribbonLine1);
        FlatPanel1.Dock = DockStyle.Fill;
        FlatPanel1.Location = new Point(0, 0);
        FlatPanel1.Name = "FlatPanel1";
        FlatPanel1.Size = new Size(535, 324);
        FlatPanel1.TabIndex = 0;
        //
        // GlassButtonClose
        //
        GlassButtonClose.IsFlat = false;
        GlassButtonClose.IsHover = false;
        GlassButtonClose.IsPressed = false;
        GlassButtonClose.Location = new Point(183, 268);
        GlassButtonClose.Margin = new Padding(1);
        GlassButtonClose.Name = "GlassButtonClose";
        GlassButtonClose.Padding = new Padding(2);
        GlassButtonClose.Size = new Size(173, 51);
        GlassButtonClose.TabIndex = 14;
        GlassButtonClose.Text = "GlassButtonClose";
        GlassButtonClose.TextAlign = ContentAlignment.MiddleCenter;
        GlassButtonClose.Click += GlassClose_Click;
        //
        // GlassButtonBackKopy
        //
        GlassButtonBackKopy.IsFlat = false;
        GlassButtonBackKopy.IsHover = false;
        GlassButtonBackKopy.IsPressed = false;
        GlassButtonBackKopy.Location = new Point(9, 130);
        GlassButtonBackKopy.Margin = new Padding(1);
        GlassButtonBackKopy.Name = "GlassButtonBackKopy";
        GlassButtonBackKopy.Padding = new Padding(2);
        GlassButtonBackKopy.Size = new Size(173, 61);
        GlassButtonBackKopy.TabIndex = 13;
        GlassButtonBackKopy.Text = "GlassButtonBackKopy";
        GlassButtonBackKopy.TextAlign = ContentAlignment.MiddleCenter;
        GlassButtonBackKopy.Click += GlassButtonBackKopy_Click;
        //
        // GlassButtonCreateCopy
        //
        GlassButtonCreateCopy.IsFlat = false;
        GlassButtonCreateCopy.IsHover = false;
        GlassButtonCreateCopy.IsPressed = false;
        GlassButtonCreateCopy.Location = new Point(9, 8);
        GlassButtonCreateCopy.Margin = new Padding(1);
        GlassButtonCreateCopy.Name = "GlassButtonCreateCopy";
        GlassButtonCreateCopy.Padding = new Padding(2);
        GlassButtonCreateCopy.Size = new Size(173, 61);
        GlassButtonCreateCopy.TabIndex = 12;
        GlassButtonCreateCopy.Text = "GlassButtonCreateCopy";
        GlassButtonCreateCopy.TextAlign = ContentAlignment.MiddleCenter;
        GlassButtonCreateCopy.Click += GlassButtonCreateCopy_Click;
        //
        // FlatPanel2
        //
        FlatPanel2.Controls.Add(trackBar1);
        FlatPanel2.Controls.Add(labelPoziom1);
        FlatPanel2.Controls.Add(labelPoziom);
        FlatPanel2.Controls.Add(labelPoziom9);
        FlatPanel2.Location = new Point(186, 9);
        FlatPanel2.Name = "FlatPanel2";
        FlatPanel2.Size = new Size(337, 98);
        FlatPanel2.TabIndex = 11;
        //
        // trackBar1
        //
        trackBar1.AutoSize = false;
        trackBar1.Location = new Point(6, 24);
        trackBar1.Maximum = 9;
        trackBar1.Name = "trackBar1";
        trackBar1.Size = new Size(324, 36);
        trackBar1.TabIndex = 7;
        trackBar1.Value = 5;
        //
        // labelPoziom1
        //
        labelPoziom1.AutoSize = true;
        labelPoziom1.Location = new Point(6, 63);
        labelPoziom1.Name = "labelPoziom1";
        labelPoziom1.Size = new Size(69, 13);
        labelPoziom1.TabIndex = 10;
        labelPoziom1.Text = "labelPoziom1";
        //
        // labelPoziom
        //
        labelPoziom.AutoSize = true;
        labelPoziom.Location = new Point(6, 5);
        labelPoziom.Name = "labelPoziom";
        labelPoziom.Size = new Size(63, 13);
        labelPoziom.TabIndex = 8;
        labelPoziom.Text = "labelPoziom";
        //
        // labelPoziom9
        //
        labelPoziom9.Anchor = AnchorStyles.Right;
        labelPoziom9.Location = new Point(172, 63);
        labelPoziom9.Name = "labelPoziom9";
        labelPoziom9.Size = new Size(162, 13);
        labelPoziom9.TabIndex = 9;
        labelPoziom9.Text = "labelPoziom9";
        labelPoziom9.TextAlign = ContentAlignment.MiddleRight;
        //
        // label1
        //
        label1.AutoSize = true;
        label1.Location = new Point(12, 232);
        label1.Name = "label1";
        label1.Size = new Size(35, 13);
        label1.TabIndex = 6;
        label1.Text = "label1";
        //
        // ribbonLine2
        //
        ribbonLine2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ribbonLine2.BackColor = Color.Transparent;
        ribbonLine2.Location = new Point(12, 206);
        ribbonLine2.Name = "ribbonLine2";
        ribbonLine2.Polozenie = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
        ribbonLine2.Size = new Size(511, 23);
        ribbonLine2.TabIndex = 4;
        ribbonLine2.Text = "ribbonLine2";
        //
        // progressBar1
        //
        progressBar1.BackColor = Color.Transparent;
        progressBar1.Location = new Point(12, 248);
        progressBar1.Name = "progressBar1";
        progressBar1.Size = new Size(511, 16);
        progressBar1.StartColor = Color.FromArgb(0, 211, 40);
        progressBar1.TabIndex = 3;
        //
        // ribbonLine1
        //
        ribbonLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ribbonLine1.BackColor = Color.Transparent;
        ribbonLine1.Location = new Point(12, 103);
        ribbonLine1.Name = "ribbonLine1";
        ribbonLine1.Polozenie = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
        ribbonLine1.Size = new Size(511, 23);
        ribbonLine1.TabIndex = 1;
        ribbonLine1.Text = "ribbonLine1";
        //
        // saveFileDialog1
        //
        saveFileDialog1.CreatePrompt = true;
        saveFileDialog1.DefaultExt = "pzc";
        saveFileDialog1.Filter = "aaa|*.pzc;";
        //
        // openFileDialog1
        //
        openFileDialog1.DefaultExt = "*.pzc";
        openFileDialog1.Filter = "aaa|*.pzc";
        //
        // frmKopiaZapasowa
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(535, 324);
        ControlBox = false;
        Controls.Add(FlatPanel1);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = ((Icon)(resources.GetObject("$this.Icon")));
        Name = "frmKopiaZapasowa";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "frmKopiaZapasowa";
        FlatPanel1.ResumeLayout(false);
        FlatPanel1.PerformLayout();
        FlatPanel2.ResumeLayout(false);
        FlatPanel2.PerformLayout();
        ((ISupportInitialize)(trackBar1)).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Language strings replace the designer texts, and both file dialogs get a translated
    /// description (falling back to "*.pzc") followed by the *.pzc pattern.
    /// </summary>
    public frmKopiaZapasowa()
    {
        InitializeComponent();

        ProgramVisualStyle.SetStyleWindows(this);

        Program.Lang.WczytajAutoDlaKontenera(Controls, true, this.Name);
        saveFileDialog1.Filter = Program.Lang.ReadString(this.Name, "FiterText", "*.pzc") + "|*.pzc;";
        openFileDialog1.Filter = Program.Lang.ReadString(this.Name, "FiterText", "*.pzc") + "|*.pzc;";
        label1.Text = "";
    }
    #endregion
    /// <summary>
    /// Recursively adds up the length of every file in d and its subfolders. For example, 3000
    /// bytes at the top plus a subfolder holding 2048 bytes returns 5048.
    /// </summary>
    public static long DirSize(System.IO.DirectoryInfo d)
    {
        long Size = 0;
        // Add file sizes.
        FileInfo[] fis = d.GetFiles();
        foreach (FileInfo fi in fis)
        {
            Size += fi.Length;
        }
        // Add subdirectory sizes.
        DirectoryInfo[] dis = d.GetDirectories();
        foreach (DirectoryInfo di in dis)
        {
            Size += frmKopiaZapasowa.DirSize(di);
        }
        return (Size);
    }
    /// <summary>
    /// Adds an entry stamped with the current time, then copies the file in 4096-byte chunks while
    /// busy holds. An empty path gives an entry with no data.
    /// </summary>
    void WriteToZip(string file, string entrypath, ZipOutputStream zip)
    {
        ZipEntry entry = new ZipEntry(entrypath);
        entry.DateTime = DateTime.Now;
        zip.PutNextEntry(entry);
        if (!string.IsNullOrEmpty(file))
        {
            using (FileStream fs = File.OpenRead(file))
            {
                byte[] buffer = new byte[4096];
                int sourceBytes = 1;

                while (sourceBytes > 0 && busy)
                {
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    zip.Write(buffer, 0, sourceBytes);
                    // Integer division counts whole kilobytes only, so a full chunk adds 4 and a
                    // final 700-byte chunk adds 0. The bar can therefore end slightly below the
                    // DirSize/1024 maximum, which ZrobKopie then sets directly.
                    progressBar1.Value += sourceBytes / 1024;
                    progressBar1.Refresh();
                    // Pumping messages here is what lets a click on the close button clear busy in
                    // the middle of a file.
                    Application.DoEvents();
                }
            }
        }
    }
    /// <summary>
    /// Runs the whole backup on the UI thread. The close button stays enabled and relabelled so it
    /// can cancel, while the other buttons and the level track bar are locked until the job ends.
    /// </summary>
    private void GlassButtonCreateCopy_Click(object sender, EventArgs e)
    {
        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            Application.DoEvents();
            busy = true;
            error = false;
            label1.Text = Program.Lang.ReadString(Name,"Compress","!!!");
            GlassButtonBackKopy.Enabled = false;
            GlassButtonCreateCopy.Enabled = false;
            trackBar1.Enabled = false;
            GlassButtonClose.Text = Program.Lang.ReadString(Name, "GlassEnd", "!!!");
            GlassButtonClose.Refresh();
            // A failure here only sets error; CreateCopy still runs, and the error status is shown
            // afterwards.
            CloseConnections();
            CreateCopy();
            GlassButtonBackKopy.Enabled = true;
            GlassButtonCreateCopy.Enabled = true;
            trackBar1.Enabled = true;
            GlassButtonClose.Text = Program.Lang.ReadString(Name, "GlassButtonClose", "!!!");
            GlassButtonClose.Refresh();
            if (error)
            {
                progressBar1.StartColor = Color.Red;
                progressBar1.EndColor = Color.Red;
                label1.Text = Program.Lang.ReadString(Name, "EndByError","!!!");
            }
            else if (!busy)
            {
                progressBar1.StartColor = Color.Red;
                progressBar1.EndColor = Color.Red;
                label1.Text = Program.Lang.ReadString(Name, "EndByUser", "!!!");
            }
            else
                label1.Text = Program.Lang.ReadString(Name, "Done", "!!!");
            label1.Refresh();
            // Reset so the next close click closes the dialog instead of cancelling.
            busy = false;
        }
    }

    /// <summary>
    /// Any exception from building the archive is logged and becomes the error flag instead of
    /// reaching the click handler.
    /// </summary>
    void CreateCopy()
    {
        try
        {
            ZrobKopie(saveFileDialog1.FileName);
        }
        catch (Exception e)
        {
            Logger.LogError(e);
            error = true;
        }
    }
    private void CloseConnections()
    {
        try
        {
            CloseDBConnections();
        }
        catch (Exception exc)
        {
            Logger.LogError(exc);
            error = true;
            return;
        }
    }

    /// <summary>
    /// Forces a full collection and waits for finalizers, so unreferenced objects release what
    /// their finalizers hold before files are touched.
    /// </summary>
    private static void CloseDBConnections()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }
    /// <summary>
    /// The bar runs from 0 to 100 and takes PercentComplete from ShowProgress, reported at most
    /// every 5 seconds. Files are extracted into the database folder, always overwriting, with no
    /// confirmation callback and empty filters.
    /// </summary>
    public void ExtractFile(String filename)
    {
        progressBar1.MinValue = 0;
        progressBar1.MaxValue = 100;
        progressBar1.Value = progressBar1.MinValue;
        progressBar1.StartColor = Color.LimeGreen;
        progressBar1.EndColor = Color.LimeGreen;
        progressBar1.Refresh();
        var events = new FastZipEvents();
        events.Progress = ShowProgress;
        TimeSpan interval = TimeSpan.FromSeconds(5);
        events.ProgressInterval = interval;
        FastZip fz = new FastZip(events);
        fz.RestoreDateTimeOnExtract = true;
        fz.RestoreAttributesOnExtract = true;
        fz.ExtractZip(filename, Program.Settings.PathToDatabase, FastZip.Overwrite.Always, (FastZip.ConfirmOverwriteDelegate)null, "", "", true);
        progressBar1.Value = progressBar1.MaxValue;
        progressBar1.Refresh();
    }
    public void ZrobKopie(string zipfilename)
    {
        // 'folder' is the path of the database directory
        string folder = Program.Settings.PathToDatabase;
        // The track bar ranges 0 to 9 (default 5) and maps directly to the zip level, where 0
        // stores without compressing and 9 compresses most.
        int level = trackBar1.Value;
        
        // 'zipfilename' is the path and fileName where the zip file will be placed
        using (ZipOutputStream OutputStream = new ZipOutputStream(File.Create(zipfilename)))
        {

            OutputStream.SetLevel(level);

            progressBar1.Value = 0;
            progressBar1.StartColor = Color.LimeGreen;
            progressBar1.EndColor = Color.LimeGreen;
            progressBar1.Refresh();

            // PathToDatabase ends with a separator, so this keeps the whole folder path and entry
            // names are relative to the database folder: with "C:\Data\Db\", the file
            // "C:\Data\Db\a.mdb" becomes the entry "a.mdb", which the restore extracts back there.
            string folderOffset = folder.Substring(0, folder.LastIndexOfAny("\\/".ToCharArray()) + 1);
            var files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
            // Total size in kilobytes, matching the per-chunk increments in WriteToZip.
            progressBar1.MaxValue = (int)(DirSize(new System.IO.DirectoryInfo(Program.Settings.PathToDatabase)) / 1024);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                // Removing the folder prefix makes entry names relative, so the restore lands them
                // back under the database folder.
                WriteToZip(file, file.Replace(folderOffset, null), OutputStream);

                // Checked after each file, so a cancel inside WriteToZip also ends the loop.
                if (busy == false)
                    break;
            }
            progressBar1.Value = progressBar1.MaxValue;
            progressBar1.Refresh();
            OutputStream.Finish();
            OutputStream.Close();
            // On cancel the archive is closed first and then deleted, so no partial backup is left
            // behind.
            if (busy == false)
                File.Delete(zipfilename);
        }
    }

    private void ShowProgress(object sender, ICSharpCode.SharpZipLib.Core.ProgressEventArgs e)
    {
        // Truncates the float percentage, so 42.7 becomes 42.
        this.progressBar1.Value = (int)e.PercentComplete;
    }

    /// <summary>
    /// Unlike the backup, the close button is disabled here, so busy cannot be cleared and the
    /// outcome is either the error status or done.
    /// </summary>
    private void GlassButtonBackKopy_Click(object sender, EventArgs e)
    {
        if (openFileDialog1.ShowDialog() == DialogResult.OK)
        {
            Application.DoEvents();
            busy = true;
            error = false;
            label1.Text = Program.Lang.ReadString(Name, "Compress", "!!!");
            GlassButtonBackKopy.Enabled = false;
            GlassButtonCreateCopy.Enabled = false;
            GlassButtonClose.Enabled = false;
            GlassButtonClose.Text = Program.Lang.ReadString(Name, "GlassEnd", "!!!");
            GlassButtonClose.Refresh();
            try
            {
                CloseDBConnections();
                // True means lock files were still present after 20 seconds, and the extraction is
                // skipped.
                error = WaitForUnlockFiles(20);
                if (!error)
                {
                    ExtractFile(openFileDialog1.FileName);
                }
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
                error = true;
            }
            GlassButtonBackKopy.Enabled = true;
            GlassButtonCreateCopy.Enabled = true;
            GlassButtonClose.Enabled = true;
            GlassButtonClose.Text = Program.Lang.ReadString(Name, "GlassButtonClose", "!!!");
            GlassButtonClose.Refresh();
            if (error)
            {
                progressBar1.StartColor = Color.Red;
                progressBar1.EndColor = Color.Red;
                label1.Text = Program.Lang.ReadString(Name, "EndByError", "!!!");
            }
            else if (!busy)
            {
                progressBar1.StartColor = Color.Red;
                progressBar1.EndColor = Color.Red;
                label1.Text = Program.Lang.ReadString(Name, "EndByUser", "!!!");
            }
            else
                label1.Text = Program.Lang.ReadString(Name, "Done", "!!!");
            label1.Refresh();
            busy = false;
        }
    }

    /// <summary>
    /// Repeatedly lists *ldb entries in the company database directory, collecting garbage and
    /// pumping messages on each pass until none remain or time runs out. Returns true when entries
    /// are still there. Czas.Seconds is only the seconds component, so the limit holds for values
    /// below 60.
    /// </summary>
    private bool WaitForUnlockFiles(int seconds)
    {
        // czekamy do seconds s, aż z katalogu baz znikną pliki *.ldb
        string[] Files;
        DateTime startCurrentTimer = DateTime.Now, EndCurrentTimer;
        TimeSpan Czas;
        do
        {
            Files = Directory.GetFileSystemEntries(Program.CompanyDatabase.GetDbDirectory(), "*ldb");
            CloseDBConnections();
            Application.DoEvents();
            EndCurrentTimer = DateTime.Now;
            Czas = EndCurrentTimer.Subtract(startCurrentTimer);
        } while ((Files.Length != 0) && (Czas.Seconds < seconds));
        return (!(Files.Length == 0));
    }

    /// <summary>
    /// While a job runs, this only clears busy and returns, and the polling loops stop. Otherwise
    /// it closes the dialog with OK.
    /// </summary>
    private void GlassClose_Click(object sender, EventArgs e)
    {
        if (busy)
        {
            busy = false;
            return;
        }
        DialogResult = DialogResult.OK;
    }
}
