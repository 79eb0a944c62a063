/*
 * Lets the user choose, create, reset or demo-open the folder holding the companies database, then
 * loads it into the shared Program state. Each button leads to LoadData: ButtonOpen_Click and
 * ButtonOpenDemo_Click go through OpenDatabase, which offers to create missing files;
 * ButtonNew_Click accepts only an empty folder; onButtonNewAuto_Click uses a fixed Baza folder and
 * first moves any existing one to a timestamped backup. Folder paths are passed on with a trailing
 * backslash, and comparisons with Program.Settings.PathToDatabase rely on that form. LoadData
 * replaces Program.CompaniesDatabase, takes a company ID through FrmFirma and stores the new path
 * in the settings.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using PAT.Dane;

namespace PAT
{
    public partial class FrmKatalogBazy : Form
    {
        /// <summary>
        /// When true, LoadData sets DialogResult to OK and reads the company ID from a FrmFirma it
        /// never shows; when false, it may show FrmFirma and then reloads the main form's
        /// databases. This form never writes the field itself.
        /// </summary>
        public bool openDialog = false;

        public FrmKatalogBazy()
        {
            InitializeComponent();

            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.Activate();
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, this.Name);
   
            ProgramVisualStyle.SetStyleWindows(this);

            // A missing database at the saved path is shown as red text and the path link stays
            // hidden; otherwise the path is shown as a link.
            if (!PAT.Dane.CompaniesDatabase.DatabaseFilesExists(Program.Settings.PathToDatabase))
            {
                labCompanyDatabase.Text = Program.Lang.ReadString("FrmFirma", "BrakBazy", "!!!");
                labCompanyDatabase.ForeColor = Color.Red;
            }
            else
            {

                UpdateDbPathLabels();
            }
        }

        /// <summary>
        /// Reads Program.Settings.PathToDatabase, so the setting must be updated first; LoadData
        /// assigns it before each call here.
        /// </summary>
        private void UpdateDbPathLabels()
        {
            labCompanyDatabase.Text = Program.Lang.ReadString("FrmFirma", "AktualnaLokalizacja", "!!!");
            labCompanyDatabase.ForeColor = Color.Black;

            linkDbPath.Visible = true;
            linkDbPath.Text = Program.Settings.PathToDatabase;
        }

        private void ButtonOpen_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = Program.Settings.PathToDatabase;

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // Runs once OK is pressed, before the check below, so it also runs when the chosen
                // folder is the current one.
                if (Program.MainForm != null)
                {
                    Program.MainForm.ButtonDeviceViewClick();
                }

                // SelectedPath has no trailing backslash but the stored path does, so "C:\Data"
                // plus "\" matches a stored "C:\Data\" and the already open database is not
                // reloaded.
                if (folderBrowserDialog1.SelectedPath + "\\" != Program.Settings.PathToDatabase)
                {
                    OpenDatabase();
                }
            }
        }

        /// <summary>
        /// Releases both shared database references, closing CompanyDatabase, then deletes the
        /// folder recursively and recreates it empty; any exception is logged and reported as
        /// false.
        /// </summary>
        private bool ClearDatabaseFolder(string path)
        {
            try
            {
                if (Program.CompaniesDatabase != null)
                {
                    Program.CompaniesDatabase = null;
                }
                if (Program.CompanyDatabase != null)
                {
                    Program.CompanyDatabase.Close();
                    Program.CompanyDatabase = null;
                }
                DirectoryInfo directoryInfo = new DirectoryInfo(path);
                directoryInfo.Delete(true);
                directoryInfo.Create();
            }
            catch (Exception ttt)
            {
                Logger.LogError(ttt);
                return false;
            }

            return true;
        }

        /// <summary>
        /// On failure the error message is shown here, so callers only need to return.
        /// </summary>
        private Boolean CreateNewCompanyDatabase(string path)
        {
            if (!PAT.Dane.CompaniesDatabase.TryToCreateDatabase(path))
            {
                MessageBox.Show(Program.Lang.ReadString("FrmFirma", "ErrorOpen", "!!!"));
                return false;
            }

            return true;
        }

        private void OpenDatabase()
        {
            // jezeli to jest nowa baza danych, zaproponuj jej utworzenie
            if (!PAT.Dane.CompaniesDatabase.DatabaseFilesExists(folderBrowserDialog1.SelectedPath + "\\"))
            {

     
                // Only Yes creates the files; No and Cancel both leave without opening anything.
                if (DialogKopiZapasowej.ShowDialogKopiZapasowej.ShowDailogKopiZapasowej(Program.Lang.ReadString("FrmFirma", "CzyBrakBazyChceszUtowrzycNowa", "!!!"),
                                                                  Program.Lang.ReadString("FrmFirma", "CzyBrakBazyChceszUtowrzycNowaYES", "!!!"),
                                                                  Program.Lang.ReadString("FrmFirma", "CzyBrakBazyChceszUtowrzycNowaNO", "!!!"),
                                                                  Program.Lang.ReadString("FrmFirma", "GlassButtonCancel", "!!!"),
                                                                  DialogKopiZapasowej.DialogKopiZapasowejImage.Pytanie) != DialogResult.Yes)
                {
                    return;
                };
                if (!CreateNewCompanyDatabase(folderBrowserDialog1.SelectedPath + "\\")) return;  
            }

            // Reached when the files already existed or were created just above.
            LoadData(folderBrowserDialog1.SelectedPath + "\\");

        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.Cancel;
        }

        private void LoadData(string location)
        {
            Boolean ok;
            // Success comes back through the out flag; on failure the shared reference is cleared
            // so no half-opened database stays in Program.
            Program.CompaniesDatabase = new PAT.Dane.CompaniesDatabase(out ok, location);

            if (!ok)
            {
                Program.CompaniesDatabase = null;
                MessageBox.Show(Program.Lang.ReadString("FrmFirma", "ErrorOpen", "!!!"));
                return;
            }

            // Clears the red colour the constructor sets when no database was found.
            labCompanyDatabase.ForeColor = Color.Black;


            if (openDialog == true)
            {

                DialogResult = DialogResult.OK;

                Program.Settings.PathToDatabase = location;

                FrmFirma frmFirma = new FrmFirma(true, location);

                Program.CompanyID = frmFirma.ID;

                UpdateDbPathLabels();
            }
            else
            {
                try
                {
                    System.Data.DataTable bufforTable = Program.CompaniesDatabase.GetCompaniesTable("*");

                    // An empty companies table gets one company named from Program.RegByName with
                    // all other fields empty, so FrmFirma always has a row to offer.
                    if (bufforTable.Rows.Count < 1)
                    {
                        Program.CompanyID = Program.CompaniesDatabase.AddNewCompany(Program.RegByName,"", "", "", "" , "" ,"");
                    }
                                   
                    FrmFirma frmFirma = new FrmFirma(true, location);

                    // If no company can be opened automatically, the user must pick one with
                    // cancel disabled; any result other than OK returns before the path setting
                    // and company ID are updated.
                    if(!frmFirma.CanAutoOpenCompany())
                    {
                        frmFirma.CanCancel = false;
                        if (frmFirma.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        // Records whether the company had to be chosen by hand (true) or was
                        // opened automatically (false).
                        Program.Settings.interfaceWithCompanies = true;
                    }
                    else
                    {
                        Program.Settings.interfaceWithCompanies = false;
                    }

                    Program.Settings.PathToDatabase = location;

                    Program.CompanyID = frmFirma.ID;

                    UpdateDbPathLabels();

                    // Any exception in this block, including from this reload, is only logged.
                    Program.MainForm.LoadDatabases();


                    
                }
                catch (Exception exe)
                {
                    Logger.LogError(exe);
                }
            }
        }

        private void ButtonNew_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {

                string[] dirs = Directory.GetDirectories(folderBrowserDialog1.SelectedPath);
                string[] files = Directory.GetFiles(folderBrowserDialog1.SelectedPath);

                // A folder holding even one file or subfolder is refused.
                if (dirs.Length > 0 || files.Length > 0)
                {
                    MessageBox.Show(Program.Lang.ReadString(this.Name, "KatalogIsNotEmpty", "!!!"));
                    return;
                }

                if (!CreateNewCompanyDatabase(folderBrowserDialog1.SelectedPath + "\\")) return;

                LoadData(folderBrowserDialog1.SelectedPath + "\\");
            }
        }

        private void onButtonNewAuto_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // No trailing backslash yet; the existence check adds one, and the code after the
                // if block adds it only when the backup branch has not already done so.
                string bazaPath = PAT.Program.WorkingDirectory + "\\Baza";
                if (Directory.Exists(bazaPath + "\\"))
                {
                    // Any answer other than Yes aborts; the finally block still restores the
                    // cursor.
                    if (ShowDialogKopiiZapasowej() != System.Windows.Forms.DialogResult.Yes) return;
                    this.Cursor = Cursors.WaitCursor;

                    // zamknij zasoby
                    CloseAllDatabases();
                    
                    // rename Baza в baza+data
                    string temp_baza_name = bazaPath +
                                            "_backup" +
                                            string.Format(@"{0:yyyy-MM-dd_hh-mm-ss-tt}",
                                            DateTime.Now) + "\\";
                    // The backup name uses a 12-hour clock with hh, so tt supplies the AM/PM
                    // designator; a move at 3:05:09 PM ends in "_03-05-09-PM\".
                    bazaPath = bazaPath + "\\";
                    // If a backup with the same name already exists, the move is skipped and the
                    // new database is created in the existing Baza folder.
                    if (!Directory.Exists(temp_baza_name))
                    {
                        try
                        {
                            // A failed move is reported, and no new database is created in the old
                            // Baza folder.
                            Directory.Move(bazaPath, temp_baza_name);
                        }
                        catch(Exception exx)
                        {
                            Logger.LogAndDisplayExErrorMessage(exx);
                            return;
                        }
                    }
                }

                // Repeated so the shared references are also dropped when no Baza folder existed
                // and the branch above was skipped.
                CloseAllDatabases();
                if (!bazaPath.EndsWith("\\"))
                {
                    bazaPath += "\\";
                }

                if (!CreateNewCompanyDatabase(bazaPath)) return;

                LoadData(bazaPath);
                
            }
            catch (Exception ww)
            {
                Logger.LogAndDisplayExErrorMessage(ww);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Calls no Close; it drops both shared references, then forces a collection and waits for
        /// pending finalizers before the caller touches the folder.
        /// </summary>
        static void CloseAllDatabases()
        {
            Program.CompaniesDatabase = null;
            Program.CompanyDatabase = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        private DialogResult ShowDialogKopiiZapasowej()
        {
            // Uses this form's own text keys and the warning image, unlike the question dialog in
            // OpenDatabase.
            return DialogKopiZapasowej.ShowDialogKopiZapasowej.ShowDailogKopiZapasowej(Program.Lang.ReadString(this.Name, "PlikBazyIstnieje", "!!!"),
                                                              Program.Lang.ReadString(this.Name, "PlikBazyIstniejeYES", "!!!"),
                                                              Program.Lang.ReadString(this.Name, "PlikBazyIstniejeNO", "!!!"),
                                                              Program.Lang.ReadString(this.Name, "PlikBazyIstniejeCancel", "!!!"),
                                                              DialogKopiZapasowej.DialogKopiZapasowejImage.Uwaga);
        }

        private void ButtonOpenDemo_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // OpenDatabase reads the folder from folderBrowserDialog1.SelectedPath, so setting it
            // here passes the demo folder in without showing the dialog.
            folderBrowserDialog1.SelectedPath = PAT.Program.WorkingDirectory + "\\BazaDemo";

            if (folderBrowserDialog1.SelectedPath + "\\" != Program.Settings.PathToDatabase)
            {
                OpenDatabase();
            }
            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Any failure to open the folder is logged and not shown to the user.
        /// </summary>
        private void linkDbPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            try
            {
                OpenDbPath();
            }
            catch (Exception exe)
            {
                Logger.LogError(exe);
            } 
        }

        private void OpenDbPath()
        {
            // Starts the folder path shown in the link, which LoadData and the constructor set
            // from Program.Settings.PathToDatabase.
            Process.Start(linkDbPath.Text);
        }

    }
}
