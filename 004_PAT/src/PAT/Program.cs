/*
 * Starts the desktop application and holds its shared startup state in static fields. Main finds
 * the program and per-user data folders, then loads language, settings, column setup and
 * dictionaries. It runs the registration step, then opens the global database, the companies
 * database and one company's database before running the main form. A splash form runs on a
 * BackgroundWorker and waits until RegByName is filled; the startup dialogs cancel it before
 * showing themselves. After the main form closes, Main optionally compacts the databases, disposes
 * resources and saves the settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

using PAT.Dane;


namespace PAT
{
    static class Program
    {
        /// <summary>
        /// Fixed at startup from ProgramInfo.Name; IsRenlalorProgramInstance compares against it.
        /// </summary>
        public static About.About.Programs ProgramType = PAT.ProgramInfo.Name;
        public static Settings Settings = null;
        public static int DB_Version = 10;
        public static PAT.Dane.CompaniesDatabase CompaniesDatabase = null;
        public static PAT.Dane.CompanyDatabase CompanyDatabase = null;
        public static PAT.Dane.Database BazaDane = null;

        public static Lang Lang;
        static string programName = Application.ProductName;
        public static string ProgramName
        {
            get { return Program.programName; }
            set { Program.programName = value; }
        }
        public static string Version = Application.ProductVersion;
        public static int ProgramNumber = 18;

        /// <summary>
        /// Registration details stay empty until Main fills them; the splash thread polls RegByName
        /// until it is non-empty.
        /// </summary>
        public static string RegByName = "";
        public static string RegByAdr = "";
        public static string RegTel = "";
        public static string RegFax = "";
        public static string RegMiasto = "";
        public static string RegKodPocztowy = "";
        public static string RegMail = "";

        static Napisy columnsSetup;
        public static Napisy ColumnsSetup
        {
            get { return Program.columnsSetup; }
            set { Program.columnsSetup = value; }
        }

        public static Lang lang { get { return Program.Lang; } }
        public static ClassSlowniki Dictionaries;
        public static string Language;
        public static reg.Reg Registration = new reg.Reg();
        public static string haszWywolania = "";
        public static int NumerWywolania = 1;
        /// <summary>
        /// Starts true and is cleared only when the registration branch in Main succeeds.
        /// </summary>
        public static bool Demo = true;
        /// <summary>
        /// Guards both the splash worker and the registration block; with it false, the Reg fields
        /// stay empty and Demo stays true.
        /// </summary>
        public static bool Splash = true;
        public static string WorkingDirectory, UserDirectory;
        /// <summary>
        /// Set to null by the worker itself, by its Disposed handler or by the startup dialogs, so
        /// callers test for null before cancelling it.
        /// </summary>
        public static BackgroundWorker ThreadSplash = null;

        internal static string[] SafetyClasses
        {
            get
            {
                // Read from the language file on every access, so each call builds a new array.
                System.Collections.Generic.List<string> classList = Lang.langfile.ReadeSectionValues("KlasaBezpieczenstwa");
                return classList.ToArray();
            }
        }

        /// <summary>
        /// A logo in the user data folder overrides the one shipped with the program. The path has
        /// the system's separators, because image loading (libgdiplus on Mono) takes it as it is.
        /// </summary>
        public static string GetLogoPath()
        {
            // The user copy is checked first, so a logo placed under UserDirectory\Data wins;
            // otherwise the path under the program folder is returned without checking that it
            // exists.
            string fld = (UserDirectory + @"\Data\logo.bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar);
            if (System.IO.File.Exists(fld))
                return fld;
            else return (WorkingDirectory + @"\Data\images\logo.bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Same lookup order as GetLogoPath, for the black-and-white logo.
        /// </summary>
        public static string GetBWLogoPath()
        {
            string fld = (UserDirectory + @"\Data\logo_bw.bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar);
            if (System.IO.File.Exists(fld))
                return fld;
            else return (WorkingDirectory + @"\Data\images\logo_bw.bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // The ribbon colour scheme is set before any form is created.
                mRibbon.RibbonControl.ColorScheme = mRibbon.ColorScheme.Blue;

                WorkingDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                // Language is loaded before the user folder is known, because it comes only from
                // the program folder.
                Lang = new Lang(WorkingDirectory + @"\Data\lang.xml");

                // The returned folder becomes UserDirectory, which prefixes the settings and
                // dictionary paths below.
                UserDirectory = ApplicationDataAndAccesInSystem.CreatePublicDataFile(WorkingDirectory + @"\Data\ustawienia.xml", @"\Data\ustawienia.xml");

                Settings = new Settings(UserDirectory + @"Data\ustawienia.xml");

                Logger.CleanupLog(5); //delete logs older than 5 days
                Logger.StartLogSession(Application.ProductName, Application.ProductVersion);

                // Mono makes the control behind every WindowsFormsSynchronizationContext on the thread
                // that first needs one; made here, the workers' completed events come back to this
                // thread, not to the splash thread.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

                if (Splash)//Splash ogólnie
                {
                    //Rozpocznij splash screen w osobnym wątku
                    ThreadSplash = new BackgroundWorker();
                    // The worker shows and later closes the splash form on its own thread.
                    ThreadSplash.DoWork += new DoWorkEventHandler(SplashThread_DoWork);
                    ThreadSplash.WorkerSupportsCancellation = true;
                    ThreadSplash.RunWorkerAsync();
                    ThreadSplash.Disposed += new System.EventHandler(SplashThread_Disposed);
                }

                // An empty database path falls back to the demo database folder under the program
                // folder.
                if (Settings.PathToDatabase == "")
                {
                    Settings.PathToDatabase = WorkingDirectory + @"\BazaDemo\";
                }

                Language = Lang.WczytajJezyk();
                Lang.LadujStringi();
                columnsSetup = new Napisy(WorkingDirectory + @"\Data\ColumnsSetup.xml", false);

                // The returned folder is ignored here; the dictionary is opened from UserDirectory
                // as set earlier.
                ApplicationDataAndAccesInSystem.CreatePublicDataFile(WorkingDirectory + @"\Data\dictionary.xml", @"\Data\dictionary.xml");
                Dictionaries = new ClassSlowniki(UserDirectory + @"Data\dictionary.xml");

                if (Splash)//Splash wersji Demo
                {
                    string a = string.Empty;
                    // When the program type matches none of the cases, szyfr stays 1111 and a
                    // stays empty, and those values go to a1_fast.
                    uint szyfr = 1111;

                    switch (PAT.ProgramInfo.Name)
                    {
                        case PAT.About.About.Programs.PATEXPERT:
                            szyfr = 128; a = Registration.a5(szyfr);
                            break;

                        case PAT.About.About.Programs.PATDETEKTOR:
                            szyfr = 2048; a = Registration.a5(szyfr);
                            break;

                        case PAT.About.About.Programs.PATELMONTAZ:
                            szyfr = 1024; a = Registration.a5(szyfr);
                            break;
                    }

                    // haszWywolania is filled through ref by these calls; the result of a3 on it
                    // picks the demo branch or the registered branch.
                    Registration.a1_fast(Registration.a8(), Language, a, szyfr, Version, ref haszWywolania);
                    Registration.a7(ref haszWywolania, ref NumerWywolania);
                    if (!Registration.a3(haszWywolania))
                    {
                        // RegByName is built by lowering each character of tmp by one code point;
                        // it must end up non-empty so the splash thread stops waiting.
                        string tmp = "EFNP"; string wynik = ""; PAT.Program.RegByName = "";
                        for (int i = 0; i < tmp.Length; i++)
                            wynik += Convert.ToChar(Convert.ToInt32(tmp[i]) - 1);
                        PAT.Program.RegByName = wynik;
                        
                        Demo = true;
                    }
                    else
                    {
                        Registration.a7(ref haszWywolania, ref NumerWywolania);
                        string regTmp = Registration.a4(haszWywolania);
                        // The text is split on newlines and needs at least eight lines: 0 name, 1
                        // address, 2 postcode, 3 city, 5 phone, 6 fax, 7 mail.
                        string[] tmp = regTmp.Split('\n');
                        RegByName = tmp[0];
                        RegByAdr = tmp[1];
                        RegKodPocztowy = tmp[2];
                        RegMiasto = tmp[3];
                        RegTel = tmp[5];
                        RegFax = tmp[6];
                        RegMail = tmp[7];
                        Demo = false;
                    }
                }

                // Language is reloaded from the same file after registration, replacing the
                // instance used so far.
                Lang = new Lang(WorkingDirectory + @"\Data\lang.xml");
                Language = Lang.WczytajJezyk();
                Lang.LadujStringi();


                // The global database is opened in two steps; a failure at either step logs, exits
                // and returns without creating the main form.
                if (Database.TryOpenDatabase())
                {
                    bool result = false;
                    Program.BazaDane = new PAT.Dane.Database(out result);
                    if (!result)
                    {
                        // The partly built database object is disposed before the field is
                        // cleared.
                        if (Program.BazaDane != null)
                            Program.BazaDane.Dispose();

                        Program.BazaDane = null;
                        Logger.LogError("Bład przy otwieraniu bazy danych globalnych");
                        Application.Exit();
                        return;
                    }
                }
                else
                {
                    Logger.LogError("Bład przy sprawdzaniu bazy danych globalnych");
                    Application.Exit();
                    return;
                }

                // The admin account and main form are created before the database loops, because
                // those loops call MainForm.LoadDatabases.
                Program.AdminAccoount = new PAT.ClassKonta();

                Program.MainForm = new PAT.FrmMain();
                try
                {
                    bool result = false;
                    // Repeats until the companies database opens at Settings.PathToDatabase. After
                    // each failure the directory dialog is shown; Cancel exits, and any other
                    // result retries with the path as it then stands.
                    while (!result)
                    {
                        Program.CompaniesDatabase = new CompaniesDatabase(out result, Settings.PathToDatabase);
                        if (!result)
                        {
                            Program.CompaniesDatabase = null;

                            PAT.FrmKatalogBazy frmKatBazy = new FrmKatalogBazy();
                            frmKatBazy.openDialog = true;
                            frmKatBazy.StartPosition = FormStartPosition.CenterScreen;
                            frmKatBazy.ShowInTaskbar = true;

                            // The splash is cancelled and released before the modal dialog, so it
                            // cannot stay over it; TopMost and Activate bring the dialog forward.
                            if (ThreadSplash != null)
                            {
                                ThreadSplash.CancelAsync();
                                ThreadSplash.Dispose();
                                ThreadSplash = null;
                            }

                            frmKatBazy.TopMost = true;
                            frmKatBazy.Activate();

                            if (frmKatBazy.ShowDialog() == DialogResult.Cancel)
                            {
                                Application.Exit();
                                return;
                            }
                            frmKatBazy.Dispose();
                        }
                    }

                    DataTable table = CompaniesDatabase.GetCompaniesTable("*");
                    // Sprawdzam czy mamy jakieś firmy w bazie , jeżeli nie, to dodaję do bazy danych firmę
                    // zdefiniowaną przez linijkę poniżej
                    if (table.Rows.Count < 1)
                    {
                        // The first company is named after RegByName and has its other fields
                        // empty; databases are loaded only if an ID came back.
                        CompanyID = Program.CompaniesDatabase.AddNewCompany(RegByName, "", "", "", "", "", "");
                        if (!string.IsNullOrEmpty(CompanyID))
                        {
                            MainForm.LoadDatabases();
                        }
                    }
                    // The loop ends only once CompanyDatabase is non-null; this method never
                    // assigns it, so it relies on LoadDatabases with the current CompanyID.
                    while (Program.CompanyDatabase == null)
                    {
                        PAT.FrmFirma frmFirma = new PAT.FrmFirma(true, Settings.PathToDatabase);

                        // If a company can be opened automatically, no dialog is shown and
                        // interfaceWithCompanies is false; otherwise the dialog is shown, and any
                        // result but OK exits.
                        if (!frmFirma.CanAutoOpenCompany())
                        {
                            Settings.interfaceWithCompanies = true;
                            if (Program.ThreadSplash != null)
                            {
                                Program.ThreadSplash.CancelAsync();
                                Program.ThreadSplash.Dispose();
                                Program.ThreadSplash = null;
                            }
                            if (frmFirma.ShowDialog() != DialogResult.OK)
                            {
                                Application.Exit();
                                return;
                            }
                        }
                        else
                        {
                            Settings.interfaceWithCompanies = false;
                        }

                        // The ID comes from the form whether or not its dialog was shown.
                        CompanyID = frmFirma.ID;
                        frmFirma.Dispose();

                        MainForm.LoadDatabases();
                    }

                }
                catch (Exception ex)
                {
                    // Any failure while opening databases is logged and shown with its stack
                    // trace, and the program exits before the main form runs.
                    Logger.LogError(ex);
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                    Application.Exit();
                    return;
                }

                try
                {
                    // Blocks until the main form closes; an exception is logged and shown, and the
                    // cleanup below still runs.
                    Application.Run(Program.MainForm);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                }


                // Po zamknięciu programu wykonuję co mam wykonać
                GC.Collect();
                // Pending finalizers finish before compaction, so objects waiting to be finalized
                // are done before the files are compacted.
                GC.WaitForPendingFinalizers();
                if (Settings.CompactDbOnExit)
                {
                    PAT.Dane.Kompaktowanie.KompaktujPliki();
                }

                // Resources are disposed after the main form has closed; settings are saved last.
                Dictionaries.Dispose();
                AdminAccoount.Dispose();
                MainForm.Dispose();
                Settings.SaveAndClose();
            }
            catch (System.Exception ex)
            {
                // Catches whatever escapes the earlier steps, including failures in the cleanup.
                Logger.LogAndDisplayError(ex);
            }
        }

        static void SplashThread_Disposed(object sender, System.EventArgs e)
        {
            // Clears the shared field so no later code cancels a disposed worker.
            ThreadSplash = null;
        }

        static void SplashThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;

            // The splash form is created and shown on the worker thread, not on the main thread.
            PAT.FrmSplash frmSplash = new PAT.FrmSplash(Program.Version);
            frmSplash.Text = "";
            frmSplash.Show();


            // Polls every 10 ms until registration has filled RegByName, then appends it to the
            // localized label.
            while (RegByName.Length == 0)
            {
                System.Threading.Thread.Sleep(10);
            }
            frmSplash.UpDateText(PAT.Program.Lang.ReadString("Other", "Zarejestrowany", "") + RegByName);
            // Stays open until a startup dialog calls CancelAsync.
            while (!worker.CancellationPending)
            {
                System.Threading.Thread.Sleep(10);
            }

            frmSplash.Close();
            frmSplash.Dispose();

            // Marks the work as cancelled, so a completion handler would see Cancelled as true.
            e.Cancel = true;

            worker.Dispose();
            ThreadSplash = null; // Mono raises no Disposed for a BackgroundWorker
        }

        // Zwraca typ pomiaru rozpoznając go na podstawie stringa. Użyte przy bazach danych
        // do określenia typu pomiaru.
        internal static string GetMeasurementType(string str)
        {
            // Markers are tested in order (BF), (CF), (B). Example: "Part (BF)" gives "(BF)", and
            // a string holding both "(CF)" and "(B)" gives "(CF)". Null, empty or unmarked input
            // gives an empty string.
            string result = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                if (str.Contains("(BF)"))
                {
                    result = "(BF)";
                }
                else if (str.Contains("(CF)"))
                {
                    result = "(CF)";
                }
                else if (str.Contains("(B)"))
                {
                    result = "(B)";
                }
            }
            
            return result;
        }

        internal static bool ShowVeldatecProtocols
        {
            get
            {
                // Lowercases the registration fields, so the match ignores case. It is true when
                // the name and city both contain fixed texts, or when the name alone contains a
                // second text.
                bool showVeldatecPDF = (PAT.Program.RegByName.ToLower().Contains("veldatec") && PAT.Program.RegMiasto.ToLower().Contains("piaseczno"));
                bool showWelneroPDF = (PAT.Program.RegByName.ToLower().Contains("welnero"));

                return (showVeldatecPDF || showWelneroPDF);
            }
        }

        internal static bool IsRenlalorProgramInstance
        {
            get
            {
                // True only for one program type, and only when the lowercased registrant name
                // contains a fixed text.
                if (ProgramType == About.About.Programs.PATEXPERT)
                {
                    if (PAT.Program.RegByName.ToLower().Contains("renlalor"))
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Created in Main before the main form and disposed after the main form closes.
        /// </summary>
        public static PAT.ClassKonta AdminAccoount;

        public static PAT.FrmMain MainForm;

        /// <summary>
        /// Set from the newly added company or from FrmFirma before each LoadDatabases call.
        /// </summary>
        public static string CompanyID;
    }
}
