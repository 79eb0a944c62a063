/*
 * Edits program-wide settings held in Program.Settings and the logged-in account in
 * Program.AdminAccoount, and imports device records into Program.CompanyDatabase. The constructor
 * copies current values into the controls, onFrmSetup_Load shows the stored logo, and
 * ButtonOK_Click writes the edited values back and closes with OK; Escape closes without saving.
 * Choosing a logo runs LoadLogo, which checks the file size and hands off to SetLogo, which scales
 * the picture and writes a colour and a grayscale bitmap into the user's Data folder. The text and
 * workbook importers share one pattern: open the device-ID connection, add or update one device
 * per row keyed by serial number, then close the form and the connection, with the catch also
 * closing the connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ComponentFactory.Krypton.Toolkit;

namespace PAT
{
    public partial class FrmSetup : Form
    {
        /// <summary>
        /// Copies the current settings, account data and meter list into the controls; the order of
        /// these assignments matters where a TextChanged handler or the language load would
        /// otherwise change what they set.
        /// </summary>
        public FrmSetup()
        {
            InitializeComponent();

            // The meter settings button stays hidden and disabled, as set in the designer, unless
            // the program name contains this substring.
            if (Program.ProgramName.Contains("onel"))
            {
                ButtonTelbetorSettings.Enabled = ButtonTelbetorSettings.Visible = true;
            }

            // Uses the icon embedded in the running executable, so the dialog shows the same icon
            // as the program.
            this.Icon =
                System.Drawing.Icon.ExtractAssociatedIcon(
                    System.Windows.Forms.Application.ExecutablePath);
            ProgramVisualStyle.SetStyleWindows(this);
            // Loads the form's texts and tooltips by the form's Name; the label and button texts
            // assigned further down come after this call, so any text it puts on those controls is
            // replaced.
            Program.Lang.WczytajAutoDlaKontenera(Controls, true, Name, toolTip);
            Program.Lang.ToolTiper = toolTip;
            // The NumericUpDown keeps its default range of 0 to 100 from the designer, so a stored
            // value outside it makes this assignment throw and the constructor fail.
            nUDIloscDniPrzypomnienia.Value = Program.Settings.DaysBeforeRemind;
            checkBoxKompaktowanie.Checked = Program.Settings.CompactDbOnExit;
            lblDatabasePath.Text = Program.Lang.ReadString("FrmFirma", "AktualnaLokalizacja", "!!!");
            loadFromXlsButton.Text = Program.Lang.ReadString("FrmSetup", "ImportFromXlsButton", "ImportFromXlsButton");
            importFromCsvButton.Text = Program.Lang.ReadString("FrmSetup", "ImportFromCsvButton", "ImportFromCsvButton");
            importUsersButton.Text = Program.Lang.ReadString("FrmSetup", "ImportUsersButton", "ImportUsersButton");
            linkDatabasePath.Text = Program.Settings.PathToDatabase;
            // Only accounts whose UserType is 0 may open the full user management dialog.
            GlassButtonChangeAll.Enabled = Program.AdminAccoount.UserType == 0;
            // Setting these texts fires the TextChanged handlers wired in InitializeComponent,
            // which enable the name and licence buttons whenever the text is not blank.
            textBoxNazwa.Text = Program.AdminAccoount.LoggedUser;
            textBoxLicenc.Text = Program.AdminAccoount.UserRights;
            checkboxPrintLogo.Checked = Program.Settings.PrintLogo;
            // Turns the two buttons off again after the handlers above enabled them, so they only
            // become active once the user edits the box.
            GlassButtonChangeName.Enabled = false;
            ribbonButtonChangeLicenc.Enabled = false;

            comboBoxMeterInfo.Items.Clear();
            // The combo offers every entry of the "Meters" dictionary, while its Text is set to
            // the stored meter, which need not be among those items because the combo accepts free
            // text.
            comboBoxMeterInfo.Items.AddRange(Program.Dictionaries.DajSlownik("Meters").ToArray());
            comboBoxMeterInfo.Text = Program.Settings.MeterInfo;
            // The user import button appears only when IsRenlalorProgramInstance is set, while the
            // two device import buttons below are always shown.
            if (Program.IsRenlalorProgramInstance)
            {
                importUsersButton.Visible = true;
            }

            loadFromXlsButton.Visible = true;
            importFromCsvButton.Visible = true;
        }

        /// <summary>
        /// Writes the controls back into Program.Settings and remembers the typed meter text in the
        /// "Meters" dictionary; setting DialogResult ends a modal ShowDialog with OK.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 rounds the decimal, but with the default of zero decimal places the
            // value is already whole.
            Program.Settings.DaysBeforeRemind = Convert.ToInt32(nUDIloscDniPrzypomnienia.Value);
            Program.Settings.CompactDbOnExit = checkBoxKompaktowanie.Checked;
            Program.Settings.PrintLogo = checkboxPrintLogo.Checked;
            // The trimmed text is stored and also added to the dictionary, so a new meter name
            // becomes a choice the next time the combo is filled.
            Program.Settings.MeterInfo = comboBoxMeterInfo.Text.Trim();
            Program.Dictionaries.DodajDoSlownika("Meters", Program.Settings.MeterInfo);
            DialogResult = DialogResult.OK;
        }

        private void gradientNavigationButton2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void onFrmSetup_Load(object sender, EventArgs e)
        {
            // Loads through a copy: Image.FromFile keeps the file locked until the image is
            // disposed, so drawing it into a new Bitmap and disposing the source leaves the logo
            // file free to be replaced.
            string path = Program.GetLogoPath();
            try
            {
                // With no logo file the box stays empty; a file that cannot be read is only
                // logged.
                if (File.Exists(path))
                {
                    Image sourceIm = Image.FromFile(path);
                    Image newIm = new Bitmap(sourceIm);
                    sourceIm.Dispose();
                    LogoBox.Image = newIm;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        private void GlassButtonObrazek_Click(object sender, EventArgs e)
        {
            LoadLogo();
        }

        /// <summary>
        /// Asks for one image file and passes it to SetLogo only if it is smaller than 512 KiB;
        /// errors after the dialog closes are logged, not shown.
        /// </summary>
        private void LoadLogo()
        {
            openFileDialog1.Multiselect = false;
            // Clearing FileName stops the dialog from offering the previous choice or the
            // designer's placeholder name.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "*.bmp;*.jpg;*.jpeg;*.png|*.bmp;*.jpg;*.jpeg;*.png";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileInfo fi = new FileInfo(openFileDialog1.FileName);
                    // 512*1024 is 524288 bytes; a file of exactly that size is rejected because
                    // the test is strict.
                    if (fi.Length < 512*1024)
                    {
                        SetLogo();
                    }
                    else
                    {
                        MessageBox.Show(Program.Lang.ReadString("Errors", "LogoTooBig", "File too big") , Program.Lang.ReadString("Errors", "Caption", "Error"));    
                    }
                    
                }
                catch(Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Scales the chosen image to fit inside 400 by 300 with its aspect ratio kept, shows it,
        /// and saves it as logo.bmp plus a grayscale logo_bw.bmp in the user's Data folder.
        /// </summary>
        private void SetLogo()
        {

            try
            {
                Image sourceIm = Image.FromFile(openFileDialog1.FileName);
                int maxWidth = 400;
                int maxHeight = 300;
                int width = sourceIm.Width;
                int height = sourceIm.Height;
                float widthRatio = (float)maxWidth / (float)width;
                float heightRatio = (float)maxHeight / (float)height;
                // The smaller ratio decides so both sides fit: 1000x400 gives 0.4 and 0.75, so 0.4
                // and a 400x160 result; 800x600 gives exactly 400x300. Small images are enlarged,
                // e.g. 200x100 uses ratio 2 and becomes 400x200.
                float ratio = Math.Min(widthRatio, heightRatio);
                // Casting truncates, so a side can end one pixel short of the exact product.
                int newWidth = (int)(width * ratio);
                int newHeight = (int)(height * ratio);
                // A 32-bit ARGB target keeps any transparency of the source when it is drawn in.
                Image newImage = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
                using (var graphics = Graphics.FromImage(newImage))
                {
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.DrawImage(sourceIm, 0, 0, newWidth, newHeight);
                }

                LogoBox.Image = newImage;
                string directory = Program.UserDirectory + "Data\\";
                // CreateDirectory does nothing if the folder already exists, so the saves below
                // have a folder to write to either way.
                Directory.CreateDirectory(directory);
                string logoPath = directory + "logo.bmp";
                newImage.Save(logoPath);

                // The grayscale copy is made from the scaled image, so both files have the same
                // size.
                Bitmap newGrayscaleImage = ConvertToGrayscale((Bitmap)newImage);
                logoPath = directory + "logo_bw.bmp";
                newGrayscaleImage.Save(logoPath);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Builds a same-size copy pixel by pixel where pure black becomes white and every other
        /// colour becomes a weighted gray; the result is opaque because Color.FromArgb with three
        /// values drops the source alpha.
        /// </summary>
        public Bitmap ConvertToGrayscale(Bitmap source)
        {
            Bitmap grayScale = new Bitmap(source.Width, source.Height);
            for (int y = 0; y < grayScale.Height; y++)
            {
                for (int x = 0; x < grayScale.Width; x++)
                {
                    Color c = source.GetPixel(x, y);

                    // Only R, G and B are tested, so fully transparent pixels stored as 0,0,0 also
                    // turn white, as does any pure black in the logo.
                    if (c.R == 0 && c.G == 0 && c.B == 0)
                    {
                        grayScale.SetPixel(x, y, Color.FromArgb(255, 255, 255));
                    }
                    else
                    {

                        // Weighted sum of the channels, truncated: 200,100,50 gives 60+59+5.5 =
                        // 124.5, stored as gray 124. The weights add to 1, so the result stays
                        // within 0 to 255.
                        int rgb = (int)(c.R * 0.3 + c.G * 0.59 + c.B * 0.11);
                        grayScale.SetPixel(x, y, Color.FromArgb(rgb, rgb, rgb));
                    }
                }
            }
            return grayScale;
        }
        private void GlassButtonManagerSaveCopy_Click(object sender, EventArgs e)
        {
            // Opens the backup dialog modally; any error while creating or showing it is logged
            // and shown.
            PAT.Dane.frmKopiaZapasowa fkz = null;
            try
            {
                fkz = new PAT.Dane.frmKopiaZapasowa();
                fkz.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
        }
        private void ButtonOpenBaza_Click(object sender, EventArgs e)
        {
            try
            {
                // Lets the user pick another database folder, then rereads the label text and the
                // stored path so the link shows the current location.
                FrmKatalogBazy fkb = new FrmKatalogBazy();
                fkb.ShowDialog();
                fkb.Dispose();
                lblDatabasePath.Text = Program.Lang.ReadString("FrmFirma", "AktualnaLokalizacja", "!!!");
                linkDatabasePath.Text = Program.Settings.PathToDatabase;
            }
            catch (Exception exc)
            {
                Logger.LogAndDisplayError(exc);
            }
        }
        //--USERS CHANGE

        private void onTextBoxNazwa_TextChanged(object sender, EventArgs e)
        {
            // The change button is enabled only while the box holds something other than
            // whitespace; the same rule is repeated for the password and licence boxes below.
            if (string.IsNullOrEmpty(textBoxNazwa.Text.Trim()))
            {
                GlassButtonChangeName.Enabled = false;
            }
            else
            {
                GlassButtonChangeName.Enabled = true;
            }
        }

        private void onTextBoxPassword_TextChanged(object sender, EventArgs e)
        {
            // Only the first password box is wired to this handler, so typing in the second box
            // alone does not re-enable the button.
            if (string.IsNullOrEmpty(textBoxHaslo1.Text.Trim()))
            {
                GlassButtonChangeHaslo.Enabled = false;
            }
            else
            {
                GlassButtonChangeHaslo.Enabled = true;
            }
        }

        private void onTextBoxLicenc_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxLicenc.Text.Trim()))
            {
                ribbonButtonChangeLicenc.Enabled = false;
            }
            else
            {
                ribbonButtonChangeLicenc.Enabled = true;
            }
        }

        private void onButtonChangeName_Click(object sender, EventArgs e)
        {
            try
            {
                // Renames the logged-in account to the box text as typed, untrimmed; the result
                // code decides whether the main form's user list is refreshed.
                ClassKonta.DOPKonta doo = Program.AdminAccoount.ChangeUserName(Program.AdminAccoount.LoggedUser, textBoxNazwa.Text);
                if (doo == ClassKonta.DOPKonta.OK)
                {
                    // On success the main form's combo is rebuilt from the account list and set to
                    // the logged-in user, so it shows the new name.
                    Program.MainForm.comboBoxUsername.Items.Clear();
                    Program.MainForm.comboBoxUsername.Items.AddRange(Program.AdminAccoount.Users.ToArray());
                    Program.MainForm.comboBoxUsername.Text = Program.AdminAccoount.LoggedUser;
                }

                // The main form reports the result code whether or not it succeeded, and the
                // button stays disabled until the name box changes again.
                Program.MainForm.KomunikatLoginu(doo);
                GlassButtonChangeName.Enabled = false;
            }
            catch (Exception exc)
            {
                Logger.LogAndDisplayError(exc);
            }
        }

        private void onButtonChangeHaslo_Click(object sender, EventArgs e)
        {
            try
            {
                // The two boxes must match exactly, with case and spaces counted; on a mismatch
                // nothing is changed and only a message is shown.
                if (textBoxHaslo1.Text == textBoxHaslo2.Text)
                {
                    ClassKonta.DOPKonta doo = Program.AdminAccoount.ChangePassword(Program.AdminAccoount.LoggedUser, textBoxHaslo1.Text);
                    Program.MainForm.KomunikatLoginu(doo);
                }
                else
                {
                    MessageBox.Show(this, Program.Lang.ReadString("Other", "CaptionLoginHaslo1Haslo2Error", ""),
                        Program.Lang.ReadString("Other", "CaptionLoginStatus", ""));
                }

                // Disabled after every attempt; re-enabled only by editing the first password box.
                GlassButtonChangeHaslo.Enabled = false;
            }
            catch (Exception exc)
            {
                Logger.LogAndDisplayError(exc);
            }
        }

        private void onButtonChangeAll_Click(object sender, EventArgs e)
        {
            try
            {
                frmUserPanelcontrol fupc = new frmUserPanelcontrol();
                fupc.ShowDialog();

                // The user list is rebuilt after the management dialog closes however it closed,
                // since users may have been added, renamed or removed there.
                Program.MainForm.comboBoxUsername.Items.Clear();
                Program.MainForm.comboBoxUsername.Items.AddRange(Program.AdminAccoount.Users.ToArray());
                Program.MainForm.comboBoxUsername.Text = Program.AdminAccoount.LoggedUser;
            }
            catch (Exception exc)
            {
                Logger.LogAndDisplayError(exc);
            }
        }

        private void onButtonChangeLicenc_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends the licence box text for the logged-in account and reports the result code
                // through the main form.
                ClassKonta.DOPKonta doo = Program.AdminAccoount.ChangePermissions(Program.AdminAccoount.LoggedUser, textBoxLicenc.Text);
                Program.MainForm.KomunikatLoginu(doo);
                ribbonButtonChangeLicenc.Enabled = false;
            }
            catch (Exception exc)
            {
                Logger.LogAndDisplayError(exc);
            }
        }

        private void onLogoBox_Click(object sender, EventArgs e)
        {
            try
            {
                // LoadLogo catches its own errors after the file dialog; this outer catch also
                // covers a failure of the dialog itself and shows it.
                LoadLogo();
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
        }

        private void onButtonEmailSetup_Click(object sender, EventArgs e)
        {
            try
            {
                PAT.Mail.frmMailSetup form = new PAT.Mail.frmMailSetup();
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
        }

        private void onButtonOpenLogCatalog_Click(object sender, EventArgs e)
        {
            try
            {
                // Hands the log path to the shell, which opens it with whatever program is
                // associated with it.
                Process.Start(Logger.PathToLogFile);
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
        }

        private void onFrmSetup_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Escape reaches the form even when a child
            // control has focus; it closes without running ButtonOK_Click, so edits are not saved.
            switch (e.KeyCode)
            {
                case Keys.Escape :
                    Close();
                    Dispose();
                    break;
            }
        }

        private void onButtonTelbetorSettings_Click(object sender, EventArgs e)
        {
            try
            {
                ShowSettingsForm();
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
        }

        /// <summary>
        /// Opens the meter configuration dialog modally with a fresh KryptonManager, the language
        /// returned by WczytajJezyk and meter type Mpi3, and disposes it when it closes.
        /// </summary>
        private void ShowSettingsForm()
        {
            Program.Lang.WczytajJezyk();
            var form = new Reader4.Konfiguracja.frmKonfiguracja(new KryptonManager(), Program.Lang.WczytajJezyk(), null, Reader4.ReaderForm.MeterTyp.Mpi3);
            form.ShowDialog(this);
            form.Dispose();
        }

        private void onDatabasePath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                OpenDbDirectory();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// The link text is Program.Settings.PathToDatabase, set in the constructor and refreshed
        /// after ButtonOpenBaza_Click, and the shell opens it.
        /// </summary>
        private void OpenDbDirectory()
        {
            Process.Start(linkDatabasePath.Text);
        }

        private void onButtonDeleteMeterInfo_Click(object sender, EventArgs e)
        {
            // The combo is passed as a whole, so the dictionary code decides which text to remove
            // and how the combo changes.
            Program.Dictionaries.DeleteTextFromDictionary("Meters", comboBoxMeterInfo);
        }

        /// <summary>
        /// Imports devices from a tab-separated text file after the user confirms the column hint;
        /// each line must have exactly five fields: serial number, name, evidential number,
        /// protection class and a norm code.
        /// </summary>
        private void OnImportFromCsvButtonClick(object sender, EventArgs e)
        {

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.FileName = "";
            fileDialog.Filter = "(*.txt)|*.txt|(*.csv)|*.csv";

            string infoOdNazwachKolum = Program.lang.ReadString("FrmSetup", "ValidateDeviceFile", "ValidateDeviceFile");

            // Cancel on this prompt stops before any file is chosen.
            DialogResult res = MessageBox.Show(this, infoOdNazwachKolum, "", MessageBoxButtons.OKCancel);
            if (res == DialogResult.Cancel)
            {
                return;
            }

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileInfo fi = new FileInfo(fileDialog.FileName);
                    Logger.LogInfo("Csv import started: " + fileDialog.FileName);
                    SuspendLayout();
                    Cursor = Cursors.WaitCursor;
                    using (FileStream fsSource = new FileStream(fileDialog.FileName, FileMode.Open))
                    {
                        // The second argument turns on byte-order-mark detection, so UTF-8 and
                        // UTF-16 files with a BOM are read with the right encoding.
                        StreamReader sr = new StreamReader(fsSource, true);
                        string serialNo = string.Empty;
                        string deviceName = string.Empty;
                        string evidentialNo = string.Empty;
                        string protectionClass = string.Empty;
                        string name = string.Empty;
                        // The first line is handled like every other; no header row is skipped.
                        string line = sr.ReadLine();

                        this.SuspendLayout();
                        this.Cursor = Cursors.WaitCursor;
                        // One device-ID connection is opened for the whole loop and closed after
                        // it, in both the normal and the error path.
                        Program.CompanyDatabase.InitDeviceIDConnection();
                        // Reading stops at the first empty line as well as at end of file, where
                        // ReadLine returns null, so lines after a blank line are never read.
                        while (!string.IsNullOrEmpty(line))
                        {
                            // Convert.ToChar(9) is the tab character; fields are not trimmed or
                            // unquoted.
                            string[] cols = line.Split(Convert.ToChar(9));
                            // Lines with fewer or more than five fields are logged and skipped.
                            if (cols.Length < 5)
                            {
                                Logger.LogInfo("Skipped: columns missing");
                                line = sr.ReadLine();
                                continue;
                            }

                            if (cols.Length > 5)
                            {
                                Logger.LogInfo("Skipped: columns missing");
                                line = sr.ReadLine();
                                continue;
                            }

                            serialNo = cols[0];
                            deviceName = cols[1];
                            evidentialNo = cols[2];
                            protectionClass = cols[3];
                            name = cols[4];

                            // Serial number, name and protection class are required; the
                            // evidential number and the norm field may be empty.
                            if (string.IsNullOrEmpty(serialNo) || string.IsNullOrEmpty(deviceName) ||
                            string.IsNullOrEmpty(protectionClass))
                            {
                                Logger.LogInfo("Record skipped " + serialNo + " | " + deviceName + " | " + evidentialNo + " | " + protectionClass + " | ");
                                line = sr.ReadLine();
                                continue;
                            }


                            PAT.Dane.DeviceInfo pat = new PAT.Dane.DeviceInfo();
                            // GetDeviceID returns -1 when the serial is unknown; otherwise the
                            // existing record is loaded and updated rather than added again.
                            int deviceId = Program.CompanyDatabase.GetDeviceID(serialNo);
                            if (deviceId != -1)
                            {
                                if (Program.CompanyDatabase.GetDeviceInfo(deviceId.ToString(), out pat))
                                {
                                    pat.nazwa = deviceName;
                                    pat.NumerEwidencyjny = evidentialNo;
                                    pat.ProtectionClass = protectionClass;
                                    // An existing device keeps its norm unless the fifth field is
                                    // N1, N2 or N3, and its test cycle is not changed by this
                                    // import.
                                    if (name == "N1" || name == "N2" || name == "N3")
                                    {
                                        pat.Norma = name + "_Renlalor";
                                    }
                                    Program.CompanyDatabase.EditDevice(pat);
                                }
                            }
                            else
                            {
                                pat.NumerSeryjny = serialNo;
                                pat.nazwa = deviceName;
                                pat.NumerEwidencyjny = evidentialNo;
                                pat.ProtectionClass = protectionClass;

                                // New devices get the norm from the fifth field, falling back to
                                // N1 when it is anything else: "K12\tDrill\tE-7\tII\tN2" gives N2
                                // with cycle 12, and "A55\tLamp\t\tI\tX" gives N1 with cycle 6.
                                if (name == "N1" || name == "N2" || name == "N3")
                                {
                                    pat.Norma = name + "_Renlalor";
                                }
                                else
                                {
                                    pat.Norma = "N1_Renlalor";
                                }

                                // serialNo is known to be non-empty here, so the first character
                                // exists; a k or K prefix gives a cycle of 12, every other prefix
                                // 6.
                                if (serialNo[0].ToString().ToLower() == "k")
                                {
                                    pat.Cycle = "12";
                                }
                                else
                                {
                                    pat.Cycle = "6";
                                }
                                pat.DeviceIsHidden = "False";
                                pat.ID_Wydzialu = "-1";
                                // A new device is due for testing today, stored as a short date in
                                // the current culture.
                                pat.DataKolejnegoBadania = System.DateTime.Now.ToShortDateString();
                                Program.CompanyDatabase.AddDevice(pat);
                                Logger.LogInfo("Record added ");
                            }

                            line = sr.ReadLine();
                        }
                        Cursor = Cursors.Default;
                        sr.Close();
                        fsSource.Close();
                        Logger.LogInfo("OleDbConnection closed.");
                        ResumeLayout();
                        // The form closes right after a successful import, and the connection is
                        // closed after that.
                        Close();
                        Program.CompanyDatabase.CloseDeviceIdConnection();
                    }
                }
                catch (Exception ex)
                {
                    // Any error, including one partway through the file, closes the connection and
                    // shows the invalid-file message; rows already written stay in the database.
                    Program.CompanyDatabase.CloseDeviceIdConnection();
                    this.Cursor = Cursors.Default;
                    Logger.LogError(ex);
                    string infoOdNieprawiowymException = Program.Lang.ReadString("FrmSetup", "XlsFileIsInvalid", "XlsFileIsInvalid");
                    KryptonMessageBox.Show(infoOdNieprawiowymException);
                }
            }
        }

        private void OnImportFromXlsButtonClick(object sender, EventArgs e)
        {
            // Renlalor instances import a fixed column layout directly. All other instances load
            // the workbook and pass it to the ExcelImport dialog.
            if (Program.IsRenlalorProgramInstance)
            {
                ImportFromRenlalorFile();
            }
            else
            {
                ImportFromRegularFile();
            }
        }

        /// <summary>
        /// Loads the chosen .xls workbook and leaves column mapping to the ExcelImport dialog; a
        /// workbook that fails to load shows the invalid-file message and stops.
        /// </summary>
        private void ImportFromRegularFile()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.FileName = "";
            fileDialog.Filter = "(*.xls)|*.xls";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = fileDialog.FileName;
                ExcelLibrary.SpreadSheet.Workbook book = null;
                try
                {
                    book = ExcelLibrary.SpreadSheet.Workbook.Load(fileName);
                }
                catch (Exception)
                {
                    string infoOdNieprawiowymException = Program.Lang.ReadString("FrmSetup", "XlsFileIsInvalid", "XlsFileIsInvalid");
                    KryptonMessageBox.Show(infoOdNieprawiowymException);
                    return;
                }
                ExcelImport importForm = new ExcelImport(book);
                importForm.ShowDialog();
            }

        }

        /// <summary>
        /// Imports devices from the first worksheet of an .xls file with fixed columns: serial
        /// number, name, evidential number, protection class and norm code; the first row is
        /// treated as a header.
        /// </summary>
        private void ImportFromRenlalorFile()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.FileName = "";
            fileDialog.Filter = "(*.xls)|*.xls";

            string infoOdNazwachKolum = Program.lang.ReadString("FrmSetup", "ValidateDeviceFile", "ValidateDeviceFile");

            DialogResult res = MessageBox.Show(this, infoOdNazwachKolum, "", MessageBoxButtons.OKCancel);
            if (res == DialogResult.Cancel)
            {
                return;
            }

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                ExcelLibrary.SpreadSheet.Workbook book;
                ExcelLibrary.SpreadSheet.Worksheet worksheet;
                try
                {
                    book = ExcelLibrary.SpreadSheet.Workbook.Load(fileDialog.FileName);
                    Logger.LogInfo("Xls import started: " + fileDialog.FileName);
                    worksheet = book.Worksheets[0];
                    this.SuspendLayout();
                    this.Cursor = Cursors.WaitCursor;
                    Program.CompanyDatabase.InitDeviceIDConnection();
                    // Starting one past FirstRowIndex skips the header row; LastRowIndex is
                    // inclusive, so the last row is read.
                    for (int i = worksheet.Cells.FirstRowIndex + 1; i <= worksheet.Cells.LastRowIndex; i++)
                    {
                        ExcelLibrary.SpreadSheet.Row rowX = worksheet.Cells.GetRow(i);
                        
                        // Serial number, name and evidential number are required here, while
                        // protection class may be empty, which differs from the text import.
                        if (string.IsNullOrEmpty(rowX.GetCell(0).StringValue) ||
                        string.IsNullOrEmpty(rowX.GetCell(1).StringValue) ||
                        string.IsNullOrEmpty(rowX.GetCell(2).StringValue))
                        {
                            Logger.LogInfo("Record skipped " + rowX.GetCell(0).StringValue + " | " + rowX.GetCell(1).StringValue + " | " + rowX.GetCell(2).StringValue + " | " + rowX.GetCell(3).StringValue + " | ");
                            continue;
                        }

                        PAT.Dane.DeviceInfo pat = new PAT.Dane.DeviceInfo();
                        string serialNo = rowX.GetCell(0).StringValue;
                        string deviceName = rowX.GetCell(1).StringValue;
                        string evidentialNo = rowX.GetCell(2).StringValue;
                        string protectionClass = rowX.GetCell(3).StringValue;
                        string name =  rowX.GetCell(4).StringValue;
                        int deviceId = Program.CompanyDatabase.GetDeviceID(serialNo);
                        if (deviceId != -1)
                        {
                            if (Program.CompanyDatabase.GetDeviceInfo(deviceId.ToString(), out pat))
                            {
                                pat.nazwa = deviceName;
                                pat.NumerEwidencyjny = evidentialNo;
                                pat.ProtectionClass = protectionClass;
                                // Same norm rule as the text import: only N1, N2 or N3 replaces
                                // the stored norm.
                                if (name == "N1" || name == "N2" || name == "N3")
                                {
                                    pat.Norma = name + "_Renlalor";
                                }
                                // Unlike the text import, existing devices here also get their
                                // cycle set from the serial prefix: k or m in either case gives
                                // 12, anything else 6.
                                if (serialNo[0].ToString().ToLower() == "k")
                                {
                                    pat.Cycle = "12";
                                }
                                else if (serialNo[0].ToString().ToLower() == "m")
                                {
                                    pat.Cycle = "12";
                                }
                                else
                                {
                                    pat.Cycle = "6";
                                }
                                Program.CompanyDatabase.EditDevice(pat);
                            }
                        }
                        else
                        {
                            pat.NumerSeryjny = serialNo;
                            pat.nazwa = deviceName;
                            pat.NumerEwidencyjny = evidentialNo;
                            pat.ProtectionClass = protectionClass;

                            if (name == "N1" || name == "N2" || name == "N3")
                            {
                                pat.Norma = name + "_Renlalor";
                            }
                            else
                            {
                                pat.Norma = "N1_Renlalor";
                            }

                            // New devices follow the same prefix rule, e.g. serial "M300" gives
                            // cycle 12 and "X300" gives 6.
                            if (serialNo[0].ToString().ToLower() == "k")
                            {
                                pat.Cycle = "12";
                            }
                            else if (serialNo[0].ToString().ToLower() == "m")
                            {
                                pat.Cycle = "12";
                            }
                            else
                            {
                                pat.Cycle = "6";
                            }
                            pat.DeviceIsHidden = "False";
                            pat.ID_Wydzialu = "-1";
                            pat.DataKolejnegoBadania = System.DateTime.Now.ToShortDateString();
                            Program.CompanyDatabase.AddDevice(pat);
                            Logger.LogInfo("Record added " + rowX.GetCell(0).StringValue + " | " + rowX.GetCell(1).StringValue + " | " + rowX.GetCell(2).StringValue + " | " + rowX.GetCell(3).StringValue + " | ");
                        }
                    }
                    this.Cursor = Cursors.Default;
                    Logger.LogInfo("OleDbConnection closed.");
                    this.ResumeLayout();
                    // As with the text import, the form closes before the connection is closed.
                    Close();
                    Program.CompanyDatabase.CloseDeviceIdConnection();
                }
                catch (Exception ex)
                {
                    // On error the connection is closed and the invalid-file message shown;
                    // devices already added or updated are kept.
                    Program.CompanyDatabase.CloseDeviceIdConnection();
                    this.Cursor = Cursors.Default;
                    Logger.LogError(ex);
                    string infoOdNieprawiowymException = Program.Lang.ReadString("FrmSetup", "XlsFileIsInvalid", "XlsFileIsInvalid");
                    KryptonMessageBox.Show(infoOdNieprawiowymException);
                }
            }
        }

        /// <summary>
        /// After confirmation, adds users from a workbook through Program.AdminAccoount, then logs
        /// out, disposes the account object and restarts the application.
        /// </summary>
        private void OnImportUsersButton(object sender, EventArgs e)
        {
            try
            {
                string infoOdNazwachKolum = Program.lang.ReadString("FrmSetup", "ValidateUsersFile", "ValidateDeviceFile");

                DialogResult res = MessageBox.Show(this, infoOdNazwachKolum, "", MessageBoxButtons.OKCancel);
                if (res == DialogResult.Cancel)
                {
                    return;
                }

                SuspendLayout();
                this.Cursor = Cursors.WaitCursor;
                Program.AdminAccoount.AddUsersFromXls();
                Program.AdminAccoount.Logout();
                Program.AdminAccoount.Dispose();
                // Application.Restart shuts the application down and starts a new instance, so the
                // program starts anew after the account object was disposed above.
                Application.Restart();
                ResumeLayout();
                Close();
            }
            catch (Exception ex)
            {
                // On error the cursor is restored and the invalid-file message shown; the form
                // stays open.
                this.Cursor = Cursors.Default;
                Logger.LogError(ex);
                string infoOdNieprawiowymException = Program.Lang.ReadString("FrmSetup", "XlsFileIsInvalid", "XlsFileIsInvalid");
                KryptonMessageBox.Show(infoOdNieprawiowymException);
            }
        }
    }
}
