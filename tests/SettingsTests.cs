/*
 * Exercises the setup window and the features it reaches through the running application, sharing
 * one main window and database across tests. InSetup opens FrmSetup through its handler and closes
 * it afterwards. PressInBox and AnswerPathDialog find Mono's message box and file or folder dialog
 * forms by type name, then use reflection on private fields and methods to answer them as a user
 * would. AddDevice creates devices with random serials and Device looks them up again. SmtpSink
 * runs a local SMTP server process whose captured output the mail tests search. Tests that change
 * Program.Settings restore the old values in finally blocks, and the account test logs back in as
 * Administrator.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PAT;
using PAT.Dane;
using PAT.Mail;
using Xunit;

// Settings (FrmSetup and what it opens), expiry reminders by mail, and the About/register/update/help items,
// each reached from the main window as the user reaches it.
public class SettingsTests
{
    /// <summary>
    /// Every test needs the main window, so each test instance first checks that App.Main is
    /// available.
    /// </summary>
    public SettingsTests() { Assert.NotNull(App.Main); }

    /// <summary>
    /// These flags reach the private instance fields and methods of Mono's dialog forms as well as
    /// public ones.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// F returns the named field of a form through App.Field.
    /// </summary>
    static T F<T>(object form, string name) { return App.Field<T>(form, name); }

    /// <summary>
    /// Set runs the action on the form's UI thread and returns only after it has finished, because
    /// Invoke is synchronous.
    /// </summary>
    static void Set(Control form, Action action) { form.Invoke(action); }

    /// <summary>Opens FrmSetup from the main window, acts on it, and closes it unless it closed itself.</summary>
    static void InSetup(Action<FrmSetup> act)
    {
        IAsyncResult started = App.Begin(App.Main, "onButtonSetup_Click", null, EventArgs.Empty);
        FrmSetup setup = App.WaitForm<FrmSetup>();
        try { act(setup); }
        finally
        {
            // Some actions close the setup window themselves, so the close button is pressed only
            // if the window is still visible.
            if (App.Ui(() => setup.Visible)) App.Call(setup, "gradientNavigationButton2_Click", null, EventArgs.Empty);
            App.End(App.Main, started);
        }
    }

    /// <summary>Presses a button of Mono's message box and returns the box's text.</summary>
    static string PressInBox(string button)
    {
        Form box = null;
        // The loop polls until a visible form whose type is named MessageBoxForm appears, and its
        // text is then read from the private field msgbox_text.
        App.Until(() => (box = App.OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null);
        string text = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
        // The click is queued with BeginInvoke so the UI thread runs it, and the wait ends once
        // the box has hidden.
        box.BeginInvoke(new Action(() => box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick()));
        App.Until(() => !box.Visible);
        return text;
    }

    /// <summary>Answers Mono's file or folder dialog with a path, as typed by the user, confirming its prompts.</summary>
    static void AnswerPathDialog(string path)
    {
        Form form = null;
        App.Until(() => (form = App.OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible)) != null);
        // The DialogForm's private owner field holds the FolderBrowserDialog or FileDialog that
        // opened it.
        object dialog = form.GetType().GetField("owner", Any).GetValue(form);
        form.BeginInvoke(new Action(() =>
        {
            // A folder dialog gets its path through selectedPath, while a file dialog gets it
            // typed into its name combo box. The matching OK or Open/Save handler is then invoked
            // as if its button were pressed.
            if (dialog is FolderBrowserDialog)
                typeof(FolderBrowserDialog).GetField("selectedPath", Any).SetValue(dialog, path);
            else
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = path;
            (dialog is FolderBrowserDialog ? typeof(FolderBrowserDialog) : typeof(FileDialog))
                .GetMethod(dialog is FolderBrowserDialog ? "OnClickOKButton" : "OnClickOpenSaveButton", Any)
                .Invoke(dialog, new object[] { null, EventArgs.Empty });
        }));
        // Any message box that appears, such as a prompt to confirm the file, is answered with OK
        // until the dialog form has hidden.
        App.Until(() =>
        {
            Form box = App.OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (box != null) PressInBox("OK");
            return !form.Visible;
        });
    }

    static string TempDir()
    {
        // Eight hex characters of a new GUID give each call its own folder under the temp path.
        string dir = Path.Combine(Path.GetTempPath(), "T6-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static DeviceInfo Device(string serial)
    {
        // GetDeviceID runs between opening and closing the device ID connection; -1 means no
        // device has the serial, and null is returned.
        Program.CompanyDatabase.InitDeviceIDConnection();
        int id = Program.CompanyDatabase.GetDeviceID(serial);
        Program.CompanyDatabase.CloseDeviceIdConnection();
        DeviceInfo device = null;
        if (id != -1) Program.CompanyDatabase.GetDeviceInfo(id.ToString(), out device);
        return device;
    }

    static string AddDevice(string name, int dueInDays, string supervisor = "", string mailed = "")
    {
        // The T6- prefix plus ten random hex characters gives each device its own serial.
        string serial = "T6-" + Guid.NewGuid().ToString("N").Substring(0, 10);
        Program.CompanyDatabase.AddDevice(new DeviceInfo
        {
            nazwa = name, NumerSeryjny = serial, ID_Wydzialu = "-1", Norma = "N1", Cycle = "12", Nadzorujacy = supervisor,
            DataKolejnegoBadania = DateTime.Now.AddDays(dueInDays).ToShortDateString(), EmailDate = mailed, DeviceIsHidden = "False"
        });
        return serial;
    }

    /// <summary>Debian's aiosmtpd as the mail server; its debugging handler prints each message it gets.</summary>
    sealed class SmtpSink : IDisposable
    {
        public readonly int Port;
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();

        public SmtpSink()
        {
            // Binding to port 0 lets the system choose a free port, which is released again so the
            // server can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The -u option turns off Python's output buffering, so each line of the server's
            // output reaches the handler as it is printed.
            process = new Process { StartInfo = new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + Port)
                { UseShellExecute = false, RedirectStandardOutput = true } };
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            // The constructor returns only once a TCP connection to the port succeeds, with 20
            // passed to App.Until as its limit.
            App.Until(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } }, 20);
        }

        /// <summary>What arrived, with base64 bodies decoded.</summary>
        public string Text
        {
            get
            {
                string raw;
                lock (output) raw = output.ToString();
                // The decoded part comes from trimmed lines whose length is at least 8 and a
                // multiple of 4. A 12-character line is tried while a 10-character one is skipped,
                // and a line that is not valid base64 adds an empty string.
                return raw + string.Concat(raw.Split('\n').Select(l => l.Trim()).Where(l => l.Length >= 8 && l.Length % 4 == 0)
                    .Select(l => { try { return Encoding.UTF8.GetString(Convert.FromBase64String(l)); } catch (FormatException) { return ""; } }));
            }
        }

        public void Dispose()
        {
            // The server is killed only if it is still running.
            if (!process.HasExited) process.Kill();
            process.Dispose();
        }
    }

    // Options.
    [Fact]
    public void SetupOkStoresTheOptionsAndTheMeterInTheDictionary()
    {
        // The old values are kept so the finally block can put them back for the other tests that
        // share these settings.
        int days = Program.Settings.DaysBeforeRemind;
        bool logo = Program.Settings.PrintLogo;
        try
        {
            InSetup(setup =>
            {
                Set(setup, () =>
                {
                    F<NumericUpDown>(setup, "nUDIloscDniPrzypomnienia").Value = 12;
                    F<CheckBox>(setup, "checkboxPrintLogo").Checked = !logo;
                    // The meter text is given with surrounding spaces, and the assertions expect
                    // it stored trimmed.
                    F<ComboBox>(setup, "comboBoxMeterInfo").Text = " T6 meter ";
                });
                App.Call(setup, "ButtonOK_Click", null, EventArgs.Empty);
            });
            Assert.Equal(12, Program.Settings.DaysBeforeRemind);
            Assert.Equal(!logo, Program.Settings.PrintLogo);
            Assert.Equal("T6 meter", Program.Settings.MeterInfo);
            Assert.Contains("T6 meter", Program.Dictionaries.DajSlownik("Meters"));
        }
        finally
        {
            Program.Settings.DaysBeforeRemind = days;
            Program.Settings.PrintLogo = logo;
        }
    }

    // Database folder: a new empty folder gets a database with its first company; the demo button goes back.
    [Fact]
    public void DatabaseFolderNewCreatesADatabaseThereAndDemoReturns()
    {
        // The current path is the demo database, and it must be the path again once the demo
        // button is pressed.
        string demo = Program.Settings.PathToDatabase;
        string folder = TempDir();
        InSetup(setup =>
        {
            IAsyncResult started = App.Begin(setup, "ButtonOpenBaza_Click", null, EventArgs.Empty);
            FrmKatalogBazy dialog = App.WaitForm<FrmKatalogBazy>();
            try
            {
                IAsyncResult pick = App.Begin(dialog, "ButtonNew_Click", null, EventArgs.Empty);
                AnswerPathDialog(folder);
                App.End(dialog, pick);
                // Picking the new empty folder creates Firmy.mdb inside it.
                Assert.True(File.Exists(Path.Combine(folder, "Firmy.mdb")));
                // The stored path is compared after backslashes become slashes, so it matches the
                // temp folder's form.
                Assert.StartsWith(folder, Program.Settings.PathToDatabase.Replace('\\', '/'));
                // The new database holds exactly one company.
                Assert.Equal(1, Program.CompaniesDatabase.GetCompaniesTable("*").Rows.Count);
                App.Call(dialog, "ButtonOpenDemo_Click", null, EventArgs.Empty);
            }
            finally
            {
                // The folder dialog is closed only if the demo button has not already closed it.
                if (App.Ui(() => dialog.Visible)) App.Call(dialog, "ButtonClose_Click", null, EventArgs.Empty);
                App.End(setup, started);
            }
            Assert.Equal(demo, Program.Settings.PathToDatabase);
            // The setup window's link shows the path, which must point to the demo database again.
            Assert.Contains("BazaDemo", App.Ui(() => F<LinkLabel>(setup, "linkDatabasePath").Text));
        });
    }

    // Backup to a .pzc archive, then restore it: a device added after the backup is gone again.
    [Fact]
    public void BackupWritesTheDatabaseAndRestoreBringsItBack()
    {
        string archive = Path.Combine(TempDir(), "copy.pzc");
        string serial = null;
        InSetup(setup =>
        {
            IAsyncResult started = App.Begin(setup, "GlassButtonManagerSaveCopy_Click", null, EventArgs.Empty);
            Form backup = App.WaitForm<frmKopiaZapasowa>();
            try
            {
                IAsyncResult save = App.Begin(backup, "GlassButtonCreateCopy_Click", null, EventArgs.Empty);
                AnswerPathDialog(archive);
                App.End(backup, save);
                // The .pzc archive is read as a zip and must contain an entry named Firmy.mdb.
                using (ZipFile zip = new ZipFile(archive))
                    Assert.Contains(zip.Cast<ZipEntry>(), e => e.Name == "Firmy.mdb");

                // This device exists only after the backup, so its absence after restore proves
                // the database was replaced.
                serial = AddDevice("T6 after backup", 100);
                Assert.NotNull(Device(serial));
                IAsyncResult restore = App.Begin(backup, "GlassButtonBackKopy_Click", null, EventArgs.Empty);
                AnswerPathDialog(archive);
                App.End(backup, restore);
                // The backup form's label1 must show the language file's Done text once the
                // restore finishes.
                Assert.Equal(App.Ui(() => Program.Lang.ReadString("frmKopiaZapasowa", "Done", "!!!")), App.Ui(() => F<Label>(backup, "label1").Text));
            }
            finally
            {
                App.Call(backup, "GlassClose_Click", null, EventArgs.Empty);
                App.End(setup, started);
            }
        });
        Assert.Null(Device(serial));
    }

    // Mail setup: the form tests the connection against the server and OK stores the settings.
    [Fact]
    public void MailSetupTestsTheConnectionAndStoresTheSettings()
    {
        using (SmtpSink sink = new SmtpSink())
            InSetup(setup =>
            {
                IAsyncResult started = App.Begin(setup, "onButtonEmailSetup_Click", null, EventArgs.Empty);
                frmMailSetup mail = App.WaitForm<frmMailSetup>();
                Set(mail, () =>
                {
                    // The form is pointed at the sink's port, so the connection test sends its
                    // message there.
                    F<NumericUpDown>(mail, "ServerPort").Value = sink.Port;
                    F<ComboBox>(mail, "Recipient").Text = "t6setup@localhost";
                    F<TextBox>(mail, "Password").Text = "sekret";
                });
                App.Call(mail, "TestConnection_Click", null, EventArgs.Empty);
                // The test connection passes when the success image shows and the sink has printed
                // a message naming the recipient.
                App.Until(() => App.Ui(() => F<PictureBox>(mail, "imgTestOk").Visible));
                App.Until(() => sink.Text.Contains("t6setup@localhost"));
                App.Call(mail, "GlassButtonOK_Click", null, EventArgs.Empty);
                App.End(setup, started);

                // A new ConnectionSettings reads back what OK stored. The password round-trips,
                // yet the raw value under Mail/Password in Program.Settings is not the plain text.
                ConnectionSettings saved = new ConnectionSettings();
                Assert.Equal(sink.Port, saved.ServerPort);
                Assert.Equal("t6setup@localhost", saved.Recipient);
                Assert.Equal("sekret", saved.Password);
                Assert.NotEqual("sekret", Program.Settings.ReadString("Mail", "Password", ""));
            });
    }

    // Accounts: the admin panel adds an inspector, makes it an admin, the new account logs in, then it is deleted.
    [Fact]
    public void AccountPanelAddsChangesTypeAndDeletesAnAccountThatCanLogIn()
    {
        string user = "T6 " + Guid.NewGuid().ToString("N").Substring(0, 6);
        FrmMain main = App.Main;
        // inPanel opens the account panel from setup, lets the caller act, then answers the panel
        // with OK so setup can return.
        Action<Action<frmUserPanelcontrol>> inPanel = act => InSetup(setup =>
        {
            IAsyncResult started = App.Begin(setup, "onButtonChangeAll_Click", null, EventArgs.Empty);
            frmUserPanelcontrol panel = App.WaitForm<frmUserPanelcontrol>();
            act(panel);
            App.Answer<frmUserPanelcontrol>(DialogResult.OK);
            App.End(setup, started);
        });
        // logIn fills the main window's user and password on the UI thread and presses its login
        // button.
        Action<string, string> logIn = (name, password) =>
        {
            Set(main, () => { main.comboBoxUsername.SelectedItem = name; F<TextBox>(main, "textBoxPassword").Text = password; });
            App.Call(main, "onButtonLogin_Click", null, EventArgs.Empty);
        };
        try
        {
            inPanel(panel =>
            {
                Set(panel, () =>
                {
                    F<TextBox>(panel, "textBoxUserName").Text = user;
                    F<TextBox>(panel, "textBoxHaslo").Text = "pw6";
                    F<ComboBox>(panel, "comboBoxTyp").SelectedIndex = 1;
                });
                // The handler shows a message box, so Begin is used without End and PressInBox
                // answers the box.
                App.Begin(panel, "onButtonAdd_Click", null, EventArgs.Empty);
                PressInBox("OK");
                // Index 1 of the type combo gives user type 1, and index 0, set next, is type 0,
                // as the later login shows.
                Assert.Equal(1, Program.AdminAccoount.GetUserType(user));
                Set(panel, () => { F<ListBox>(panel, "listBoxUsers").SelectedItem = user; F<ComboBox>(panel, "comboBoxTyp").SelectedIndex = 0; });
                App.Begin(panel, "onButtonChangeType_Click", null, EventArgs.Empty);
                PressInBox("OK");
            });
            Assert.Contains(user, App.Ui(() => main.comboBoxUsername.Items.Cast<string>().ToList()));

            logIn(user, "pw6");
            Assert.Equal(user, Program.AdminAccoount.LoggedUser);
            Assert.Equal(0, Program.AdminAccoount.UserType);
        }
        finally
        {
            // Logging back in as Administrator with an empty password leaves later tests running
            // as the admin, whatever failed above.
            logIn("Administrator", "");
        }
        Assert.Equal("Administrator", Program.AdminAccoount.LoggedUser);
        // The delete happens only after the admin has logged in again.
        inPanel(panel =>
        {
            Set(panel, () => F<ListBox>(panel, "listBoxUsers").SelectedItem = user);
            App.Begin(panel, "onButtonDelete_Click", null, EventArgs.Empty);
            PressInBox("OK");
        });
        Assert.DoesNotContain(user, Program.AdminAccoount.Users);
    }

    // Import devices from a tab-separated text file (the setup window closes after it).
    [Fact]
    public void CsvImportAddsDevicesFromATabSeparatedFile()
    {
        string serial = "k" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string file = Path.Combine(TempDir(), "devices.csv");
        // The first row holds five tab-separated fields and the second only two, and that short
        // row must not become a device.
        File.WriteAllText(file, serial + "\tT6 csv drill\tEV6\tII\tN2\nshort\trow\n");
        InSetup(setup =>
        {
            Assert.True(App.Ui(() => F<Control>(setup, "importFromCsvButton").Visible));
            IAsyncResult started = App.Begin(setup, "OnImportFromCsvButtonClick", null, EventArgs.Empty);
            // A message box comes before the file dialog and is answered first.
            PressInBox("OK");
            AnswerPathDialog(file);
            App.End(setup, started);
        });
        DeviceInfo device = Device(serial);
        Assert.Equal("T6 csv drill", device.nazwa);
        // The import turns the file's N2 into the norm key N2_Renlalor and assigns cycle 12, which
        // the file does not contain.
        Assert.Equal("N2_Renlalor", device.Norma);
        Assert.Equal("12", device.Cycle);
        Assert.Null(Device("short"));
    }

    // Import departments and devices from an .xls file through the column mapping form.
    [Fact]
    public void XlsImportAddsTheDepartmentAndItsDevices()
    {
        string serial = "T6X-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string department = "T6 dept " + serial;
        string file = Path.Combine(TempDir(), "devices.xls");
        // NPOI's HSSF workbook writes the legacy .xls format, here with a header row and one data
        // row.
        HSSFWorkbook book = new HSSFWorkbook();
        ISheet sheet = book.CreateSheet("1");
        string[][] rows =
        {
            new[] { "Wydział", "Miasto", "Ulica", "Kod", "Telefon", "Email", "Nazwa", "Nr fabryczny" },
            new[] { department, "Kraków", "", "", "", "", "Szlifierka kątowa", serial },
        };
        for (int r = 0; r < rows.Length; r++)
        {
            IRow row = sheet.CreateRow(r);
            for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
        }
        using (FileStream stream = File.Create(file)) book.Write(stream);

        InSetup(setup =>
        {
            IAsyncResult started = App.Begin(setup, "OnImportFromXlsButtonClick", null, EventArgs.Empty);
            AnswerPathDialog(file);
            ExcelImport import = App.WaitForm<ExcelImport>();
            // The import runs with the column mapping as the form proposes it.
            App.Call(import, "OnImportButtonClick", null, EventArgs.Empty);
            App.End(setup, started);
        });
        DeviceInfo device = Device(serial);
        Assert.Equal("Szlifierka kątowa", device.nazwa);
        // The device's department ID must resolve to the department named in the sheet.
        Assert.Equal(department, Program.CompanyDatabase.GetDepartmentName(device.ID_Wydzialu));
    }

    // The mail button lists the devices due within the reminder days, sends them (to the supervisor's
    // address, else to the set recipient), stamps their mail date, and the main window's count drops to none.
    [Fact]
    public void ExpiryRemindersAreMailedStampedAndCountedOnTheMainWindow()
    {
        FrmMain main = App.Main;
        // One device is due in 2 days and has a supervisor address, one is 3 days overdue without
        // one, and one is due in 60 days.
        string due = AddDevice("T6 due kettle", 2, "Jan Nowak <t6boss@firma.pl>");
        string dueToo = AddDevice("T6 due drill", -3);
        string far = AddDevice("T6 far saw", 60);
        // The count the window started with has come in (a user is never this quick); a second run would be refused.
        App.Until(() => !F<System.ComponentModel.BackgroundWorker>(main, "bMailChecker").IsBusy);
        using (SmtpSink sink = new SmtpSink())
        {
            // Only the port is set, so the other connection fields keep their defaults, including
            // the recipient checked below.
            new ConnectionSettings { ServerPort = sink.Port }.SaveSettingsToXML();
            IAsyncResult started = App.Begin(main, "onButtonMailNotifications_Click", null, EventArgs.Empty);
            frmMailSend form = App.WaitForm<frmMailSend>();
            DataGridView grid = F<DataGridView>(form, "dgv");
            string[] listed = App.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NAZ_NumerSeryjny"].Value.ToString()).ToArray());
            Assert.Contains(due, listed);
            Assert.Contains(dueToo, listed);
            Assert.DoesNotContain(far, listed);

            Button send = F<Button>(form, "buttonSend");   // the user clicks it where the window shows it
            // The send button must lie inside the form's client area, since that is where a user
            // would find it.
            Assert.True(App.Ui(() => form.ClientRectangle.Contains(form.RectangleToClient(send.RectangleToScreen(send.ClientRectangle)))));
            App.Ui(() => send.PerformClick());
            App.Until(() => sink.Text.Contains("T6 due drill") && sink.Text.Contains("T6 due kettle"));
            // The supervisor's address receives its device, and the set recipient receives the
            // device without a supervisor.
            Assert.Contains("t6boss@firma.pl", sink.Text);
            Assert.Contains(new ConnectionSettings().Recipient, sink.Text);
            // Sent devices leave the grid, so it ends empty.
            Assert.Equal(0, App.Ui(() => grid.Rows.Count));
            App.Answer<frmMailSend>(DialogResult.Cancel);
            App.End(main, started);
        }
        // The sent device's mail date is stamped with today, while the 60-day device stays
        // unstamped.
        Assert.Equal(DateTime.Now.ToShortDateString(), Device(due).EmailDate);
        Assert.Equal("", Device(far).EmailDate);
        string none = Program.Lang.ReadString("FrmMain", "btnMailNotificationsNoMail", "!!!");
        // The main window's mail button must finally show the no-mail text, after its background
        // check has run again.
        App.Until(() => App.Ui(() => F<Control>(main, "ButtonMails").Text) == none);
    }

    // About shows the version and the (demo) registration; Register is refused and demo stays;
    // the update check finds no new version; Help opens nothing for this program and the window stays.
    [Fact]
    public void AboutRegisterUpdateAndHelp()
    {
        FrmMain main = App.Main;
        // In demo mode RegByName holds the demo name, which the About text and the window title
        // must show.
        string demoName = Program.RegByName;
        IAsyncResult about = App.Begin(main, "onToolStripAbout_Click", null, EventArgs.Empty);
        string text = App.AnswerMessageBox();
        App.End(main, about);
        Assert.Contains(Program.Version, text);
        Assert.Contains(demoName, text);

        IAsyncResult register = App.Begin(main, "onToolStripRegister_Click", null, EventArgs.Empty);
        Assert.Contains("demonstracyjnym", App.AnswerMessageBox());
        App.End(main, register);
        // Demo mode, the registered name and the title's ending are all unchanged after the
        // refused registration.
        Assert.True(Program.Demo);
        Assert.Equal(demoName, Program.RegByName);
        Assert.EndsWith(demoName, App.Ui(() => main.Text));

        IAsyncResult update = App.Begin(main, "onToolStripUpDate_Click", null, EventArgs.Empty);
        Assert.Contains("Brak nowej wersji", App.AnswerMessageBox());
        App.End(main, update);

        // The help handler runs synchronously, and the main window must still be visible
        // afterwards.
        App.Call(main, "onToolStripHelp_Click", null, EventArgs.Empty);
        Assert.True(App.Ui(() => main.Visible));
    }

    // Account rules: a wrong password is refused and leaves nobody logged in; a tampered account fails its CRC.
    [Fact]
    public void LogInRefusesAWrongPasswordAndATamperedAccount()
    {
        ClassKonta accounts = Program.AdminAccoount;
        Napisy file = F<Napisy>(accounts, "fileUserXml");
        // The account file keys each user by a tag in the UserName section, and the
        // Administrator's tag also indexes its entry in Licenc.
        string tag = file.ReadeSection("UserName").First(k => file.ReadString("UserName", k, "") == "Administrator");
        string rights = file.ReadString("Licenc", tag, "");
        try
        {
            Assert.Equal(ClassKonta.DOPKonta.NoAcces, accounts.LogIn("Administrator", "wrong"));
            Assert.False(accounts.LoggedIn);
            Assert.Equal(ClassKonta.DOPKonta.Brak, accounts.LogIn("Nobody T6", ""));
            // Appending one character to the stored rights breaks the account's CRC. Login then
            // returns CRC, and the user type reads as -1.
            file.WriteString("Licenc", tag, rights + "X");
            Assert.Equal(ClassKonta.DOPKonta.CRC, accounts.LogIn("Administrator", ""));
            Assert.Equal(-1, accounts.GetUserType("Administrator"));
        }
        finally
        {
            // The original rights are written back even if an assertion fails, so the final login
            // succeeds.
            file.WriteString("Licenc", tag, rights);
        }
        Assert.Equal(ClassKonta.DOPKonta.OK, accounts.LogIn("Administrator", ""));
    }

    // Expiry selection: overdue and due within the reminder days count, later ones and those already mailed don't;
    // a longer reminder period takes in the later one.
    [Fact]
    public void ExpirySelectionTakesUnmailedDevicesDueWithinTheReminderDays()
    {
        // The devices are due in -10, 7 and 20 days, and a fourth is due in 1 day but already
        // mailed today.
        string overdue = AddDevice("T6 rule", -10), soon = AddDevice("T6 rule", 7), later = AddDevice("T6 rule", 20);
        string mailed = AddDevice("T6 rule", 1, "", DateTime.Now.ToShortDateString());
        int days = Program.Settings.DaysBeforeRemind;
        // Other devices exist in the database, so only these four serials are kept from the
        // processor's selection.
        Func<string[]> selected = () => new ExpiredDevicesProcessor().ExpiredDevices.Rows.Cast<DataRow>()
            .Select(r => r["NAZ_NumerSeryjny"].ToString()).Where(s => new[] { overdue, soon, later, mailed }.Contains(s)).ToArray();
        try
        {
            Program.Settings.DaysBeforeRemind = 7;
            // The OrderBy puts false before true, giving overdue then soon. With 7 reminder days,
            // the 7-day device is included, which shows the limit is inclusive, while the 20-day
            // and mailed ones are left out.
            Assert.Equal(new[] { overdue, soon }, selected().OrderBy(s => s == soon));
            Program.Settings.DaysBeforeRemind = 30;
            // With 30 days, the 20-day device joins to make three, and the mailed one is still
            // left out.
            Assert.Equal(3, selected().Length);
        }
        finally
        {
            Program.Settings.DaysBeforeRemind = days;
        }
    }
}
