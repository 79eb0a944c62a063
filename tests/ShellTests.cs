/*
 * Drives the running program's main window through its private event handlers, which are reached
 * by name through App, and then checks the window state and the databases. Handlers that open a
 * modal dialog are begun, the dialog is awaited with App.WaitForm and driven, and the handler is
 * then ended. Handlers that return at once are called directly. Every name and serial number the
 * tests create carries Uid, so rows left in the same databases by earlier runs don't match the
 * searches. The search tests share one set of three devices, which Devices creates on first use.
 * They report the found devices by their position in that set.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PAT;
using PAT.Dane;
using Xunit;

// Logging in and out, companies, departments and the search, through the main window's handlers and the dialogs they open.
public class ShellTests
{
    /// <summary>
    /// Hexadecimal form of the tick count at class load, so it differs between runs. It is appended
    /// to what the tests create, and it is also the lock object in Devices.
    /// </summary>
    static readonly string Uid = DateTime.Now.Ticks.ToString("x");

    /// <summary>
    /// Reads a field of a form by name, usually a designer control that is not public, so the tests
    /// can reach controls the forms don't expose.
    /// </summary>
    static T Ctl<T>(object form, string name) { return App.Field<T>(form, name); }

    /// <summary>
    /// Fetched from the main window again on each access instead of being kept, so it always
    /// reflects the window's current grid.
    /// </summary>
    static ClassMainDgv Dgv { get { return Ctl<ClassMainDgv>(App.Main, "Dgv"); } }

    /// <summary>
    /// Sets the text through Invoke, so the control is changed on the thread that owns the form, as
    /// WinForms requires.
    /// </summary>
    static void Text(Form form, string box, string text)
    {
        form.Invoke(new Action(() => Ctl<Control>(form, box).Text = text));
    }

    /// <summary>Selects the grid row whose column (shown or hidden) holds the value, as the program does.</summary>
    static void SelectRow(Form form, DataGridView grid, string column, string value)
    {
        // Runs on the form's thread. First throws if no row holds the value, which fails the test
        // instead of leaving the old selection. Each cell in the column must have a non-null value
        // for ToString.
        form.Invoke(new Action(() =>
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString() == value);
            VisualConfigurator.SelectCellInDataGridView(grid, row.Index, column);
        }));
    }

    [Fact]
    public void LogOutLocksTheWindowAndOnlyTheRightPasswordLogsBackIn()
    {
        FrmMain main = App.Main;
        // Called directly because logging out opens no dialog. The ribbon is then left with only
        // the main menu and login tabs.
        App.Call(main, "onButtonLogout_Click", null, EventArgs.Empty);
        Assert.False(Program.AdminAccoount.LoggedIn);
        Assert.Equal(new[] { "tabMainMenu", "tabLogowanie" }, RibbonTabsOf(main));
        Assert.False(App.Ui(() => Dgv.Enabled || Ctl<Control>(main, "PanelFindDevices").Enabled));

        // Index 0 of the user list is the account that the later assertion expects to be
        // Administrator.
        App.Ui(() => { main.comboBoxUsername.SelectedIndex = 0; Ctl<TextBox>(main, "textBoxPassword").Text = "wrong"; });
        // Begun instead of called: a wrong password shows a message box, which must be answered
        // before the handler can end. The box's text must contain the localized no-access string.
        IAsyncResult login = App.Begin(main, "onButtonLogin_Click", null, EventArgs.Empty);
        Assert.Contains(Program.Lang.ReadString("Other", "LoginNoAcces", ""), App.AnswerMessageBox());
        App.End(main, login);
        Assert.False(Program.AdminAccoount.LoggedIn);

        // An empty password then logs in, with no message box, so the handler is called directly
        // this time.
        App.Ui(() => Ctl<TextBox>(main, "textBoxPassword").Text = "");
        App.Call(main, "onButtonLogin_Click", null, EventArgs.Empty);
        Assert.Equal("Administrator", Program.AdminAccoount.LoggedUser);
        Assert.Equal(new[] { "tabMainMenu", "tabBaza", "tabNarzedzia", "tabLogowanie" }, RibbonTabsOf(main));
        Assert.True(App.Ui(() => Dgv.Enabled && Ctl<Control>(main, "PanelFindDevices").Enabled));
    }

    /// <summary>
    /// Tab names in the ribbon's control order, so the assertions check both which tabs are shown
    /// and their sequence.
    /// </summary>
    static string[] RibbonTabsOf(FrmMain main)
    {
        return App.Ui(() => Ctl<Control>(main, "ribbonControl").Controls.Cast<Control>().Select(c => c.Name).ToArray());
    }

    [Fact]
    public void CompaniesAreAddedEditedChosenAndDeleted()
    {
        FrmMain main = App.Main;
        // demoId keeps the company that is open at the start, so the test can switch back to it
        // before deleting its own company.
        string demoId = Program.CompanyID, name = "T1 Firma " + Uid;

        // Add, then edit the new company (the dialog selects it as the last row).
        IAsyncResult open = App.Begin(main, "onButtonOpen_Click", null, EventArgs.Empty);
        // The company list and its pending open handler stay up through add, edit and choose. The
        // handler is ended only after the choose step.
        FrmFirma companies = App.WaitForm<FrmFirma>();
        IAsyncResult add = App.Begin(companies, "DodajFirme_Click", null, EventArgs.Empty);
        FrmDodajFirma form = App.WaitForm<FrmDodajFirma>();
        App.Call(form, "FrmDodajFirma_KeyDown", null, new KeyEventArgs(Keys.Return)); // no name yet: Return does nothing, as the greyed OK
        Assert.Equal(DialogResult.None, App.Ui(() => form.DialogResult));
        Text(form, "GlassTextBoxNazwa", name);
        Text(form, "GlassTextBoxMiasto", "Łódź");
        App.Call(form, "GlassButtonOK_Click", null, EventArgs.Empty);
        // Ending the add handler waits for the dialog flow to finish before the database is read.
        App.End(companies, add);
        // Single fails on zero or several matches, which is why the name carries Uid.
        DataRow row = Program.CompaniesDatabase.GetCompaniesTable("*").Select().Single(r => (string)r["FIR_Nazwa"] == name);
        string id = row["FIRk_1_ID"].ToString();
        Assert.Equal("Łódź", row["FIR_Miasto"]);

        // Edit acts on the row the list selected after the add. The form must come back with the
        // saved city filled in.
        IAsyncResult edit = App.Begin(companies, "EdytujFirme_Click", null, EventArgs.Empty);
        form = App.WaitForm<FrmDodajFirma>();
        Assert.Equal("Łódź", App.Ui(() => Ctl<TextBox>(form, "GlassTextBoxMiasto").Text));
        Text(form, "GlassTextBoxUlica", "Piotrkowska 1");
        App.Call(form, "GlassButtonOK_Click", null, EventArgs.Empty);
        App.End(companies, edit);
        Assert.Equal("Piotrkowska 1", Program.CompaniesDatabase.GetCompaniesTable("*").Select().Single(r => r["FIRk_1_ID"].ToString() == id)["FIR_Ulica"]);

        // Choose it: the main window opens its database.
        App.Call(companies, "GlassButtonOK_Click", null, EventArgs.Empty);
        // Choosing ends the main window's pending open handler. The new company's database holds
        // no devices, so the device cache lists none.
        App.End(main, open);
        Assert.Equal(id, Program.CompanyID);
        Assert.Equal(name, Program.CompaniesDatabase.GetActualCompanyInformations().Name);
        Assert.Empty(Dgv.DeviceCache.AssociationList);

        // Back to the demo company; then the new one is deleted.
        ChooseCompany(main, demoId, false);
        Assert.Equal(demoId, Program.CompanyID);
        // The company being deleted is no longer the open one, because the previous step switched
        // back to the demo company.
        ChooseCompany(main, id, true);
        Assert.DoesNotContain(Program.CompaniesDatabase.GetCompaniesTable("*").Select(), r => r["FIRk_1_ID"].ToString() == id);
        // The company's database folder is named by its id under the database path, and it has to
        // disappear along with the row.
        Assert.False(System.IO.Directory.Exists(Program.Settings.PathToDatabase + id));
        Assert.Equal(demoId, Program.CompanyID);
    }

    /// <summary>
    /// Opens the company list and selects the company by its hidden id column. It then either
    /// chooses the company with OK, or deletes it after answering Yes and leaves with Cancel, so
    /// the open company is unchanged. Both branches end the open handler before returning.
    /// </summary>
    static void ChooseCompany(FrmMain main, string id, bool delete)
    {
        IAsyncResult open = App.Begin(main, "onButtonOpen_Click", null, EventArgs.Empty);
        FrmFirma companies = App.WaitForm<FrmFirma>();
        SelectRow(companies, Ctl<DataGridView>(companies, "GlassDataGridViewFirmy"), "FIRk_1_ID", id);
        if (delete)
        {
            IAsyncResult started = App.Begin(companies, "UsunFirme_Click", null, EventArgs.Empty);
            // The delete asks for confirmation, and Yes lets UsunFirme_Click go on to remove the
            // company.
            App.AnswerMessageBox(DialogResult.Yes);
            App.End(companies, started);
        }
        App.Call(companies, delete ? "GlassButtonCancel_Click" : "GlassButtonOK_Click", null, EventArgs.Empty);
        App.End(main, open);
    }

    /// <summary>
    /// Adds a device straight through the company database and returns its id, looked up by serial
    /// number, so serials must be unique. days sets the next-test date relative to today, written
    /// as a short date in the current culture.
    /// </summary>
    static int AddDevice(string name, string serial, string inventory, int days, string department = "-1", string hidden = "False")
    {
        var device = new DeviceInfo { nazwa = name, NumerSeryjny = serial, NumerEwidencyjny = inventory, ID_Wydzialu = department,
            DataKolejnegoBadania = DateTime.Today.AddDays(days).ToShortDateString(), DeviceIsHidden = hidden, Norma = "N1" };
        Assert.True(Program.CompanyDatabase.AddDevice(device));
        // GetDeviceID needs the id connection opened first. The finally closes it even when the
        // lookup throws.
        Program.CompanyDatabase.InitDeviceIDConnection();
        try { return Program.CompanyDatabase.GetDeviceID(serial); }
        finally { Program.CompanyDatabase.CloseDeviceIdConnection(); }
    }

    [Fact]
    public void DepartmentsAreAddedEditedPickedAsFilterAndDeleted()
    {
        FrmMain main = App.Main;
        string name = "T1 Dział " + Uid;
        Assert.True(Program.CompanyDatabase.AddDepartment("T1 first " + Uid, "", "", "", "", "", "", true)); // so the one edited is not the first row
        IAsyncResult open = App.Begin(main, "onButtonDepartments_Click", null, EventArgs.Empty);
        FrmWydzial list = App.WaitForm<FrmWydzial>();
        IAsyncResult add = App.Begin(list, "ButtonAdd_Click", null, EventArgs.Empty);
        FrmDodajWydzial form = App.WaitForm<FrmDodajWydzial>();
        Text(form, "GlassTextBoxNazwa", "T1 new");
        App.Call(form, "GlassButtonOK_Click", null, EventArgs.Empty);
        App.End(list, add);
        DataGridView grid = Ctl<DataGridView>(list, "DgvWydzial");
        // Last takes the final matching row, since earlier runs may have left departments with the
        // same name.
        string id = App.Ui(() => grid.Rows.Cast<DataGridViewRow>().Last(r => r.Cells["WYD_Nazwa"].Value.ToString() == "T1 new").Cells["WYDk_1_ID"].Value.ToString());

        SelectRow(list, grid, "WYDk_1_ID", id);
        IAsyncResult edit = App.Begin(list, "ButtonEdit_Click", null, EventArgs.Empty);
        form = App.WaitForm<FrmDodajWydzial>();
        Assert.Equal("T1 new", App.Ui(() => Ctl<TextBox>(form, "GlassTextBoxNazwa").Text));
        Text(form, "GlassTextBoxNazwa", name);
        // textBoxID holds the department's own code, which is read back below as DepartmentID.
        Text(form, "textBoxID", "W7");
        App.Call(form, "GlassButtonOK_Click", null, EventArgs.Empty);
        App.End(list, edit);
        Department department = Program.CompanyDatabase.GetDepartment(id);
        Assert.Equal(name + "|W7", department.Name + "|" + department.DepartmentID);
        // The program's refresh keeps the edited row current as well as highlighted: Edit and Delete act on it.
        Assert.Equal(id + "|True", App.Ui(() => grid.CurrentRow.Cells["WYDk_1_ID"].Value + "|" + grid.CurrentRow.Selected));

        // Picked in the list (double click), it filters the main window's devices.
        int inside = AddDevice("T1 in " + Uid, "T1D1" + Uid, "", 30, id), outside = AddDevice("T1 out " + Uid, "T1D2" + Uid, "", 30);
        // The row index is read from the grid as it stands after the edit.
        int rowIndex = App.Ui(() => grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["WYDk_1_ID"].Value.ToString() == id).Index);
        // Double-clicking column 1 of that row picks the department. The next line then waits for
        // the open handler to finish.
        App.Call(list, "DgvWydzial_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, rowIndex));
        App.End(main, open);
        // The suffix appears in the failure text only if the main window stayed disabled, so one
        // assertion checks both the combo text and the window state.
        Assert.Equal(name, App.Ui(() => main.ComboBoxDepartments.Text + (main.Enabled ? "" : " (main window left disabled)")));
        // Both devices are due in 30 days, so the department filter is the only reason the other
        // one is left out.
        Assert.Equal(new[] { inside }, Dgv.DeviceCache.AssociationList);

        // Deleting it takes its devices with it.
        open = App.Begin(main, "onButtonDepartments_Click", null, EventArgs.Empty);
        list = App.WaitForm<FrmWydzial>();
        SelectRow(list, Ctl<DataGridView>(list, "DgvWydzial"), "WYDk_1_ID", id);
        // The confirmation text must name the department, and answering Yes lets the delete go on.
        IAsyncResult delete = App.Begin(list, "ButtonDelete_Click", null, EventArgs.Empty);
        Assert.Contains(name, App.AnswerMessageBox(DialogResult.Yes));
        App.End(list, delete);
        App.Call(list, "ribbonButtonClose_Click", null, EventArgs.Empty);
        App.End(main, open);
        Assert.True(App.Ui(() => main.Enabled));
        Assert.Null(Program.CompanyDatabase.GetDepartment(id));
        DeviceInfo gone;
        Program.CompanyDatabase.GetDeviceInfo(inside.ToString(), out gone);
        // gone may stay null or hold another record. In either case its id must differ from the
        // deleted device's id.
        Assert.NotEqual(inside.ToString(), gone == null ? "" : gone.ID);
        // Index 0 of the department combo clears the filter, so the search must list the device
        // that has no department.
        App.Ui(() => main.ComboBoxDepartments.SelectedIndex = 0);
        App.Call(main, "onButtonSearch_Click", null, EventArgs.Empty);
        Assert.Contains(outside, Dgv.DeviceCache.AssociationList);
    }

    // Three devices of this run and one inspection each, made once through the program's own data classes:
    // 1 upcoming (in 3 days), passed; 2 overdue, failed (broken); 3 hidden, due in 100 days, in a department.
    static int[] devices;
    /// <summary>
    /// Id of the department created in Devices, kept as text. Search parses it to set the combo's
    /// SelectedValue.
    /// </summary>
    static string department;

    /// <summary>
    /// Built lazily under a lock on Uid, so tests that reach it at the same time create the set
    /// only once, and every later call returns the same array. It then reinitializes the
    /// last-measurement cache and reloads the department combo on the UI thread, so the searches
    /// see the new rows.
    /// </summary>
    static int[] Devices
    {
        get
        {
            lock (Uid)
            {
                if (devices != null) return devices;
                // The department is found again by its unique name to get its generated id.
                Assert.True(Program.CompanyDatabase.AddDepartment("T1 Rules " + Uid, "", "", "", "", "", "", true));
                department = Program.CompanyDatabase.GetDepartmentsTable("*", true).Select().Last(r => (string)r["WYD_Nazwa"] == "T1 Rules " + Uid)["WYDk_1_ID"].ToString();
                // The inventory numbers use '/', '-' and no separator, for the separator case of
                // DeviceSearchConditions. The first name has upper-case Polish letters for the
                // case-insensitive case.
                devices = new[] { AddDevice("Wiertarka ŁÓDŹ " + Uid, "S1" + Uid, "EW/" + Uid + "/1", 3), AddDevice("Szlifierka " + Uid, "S2" + Uid, "EW-" + Uid + "-2", -5),
                    AddDevice("Piła " + Uid, "S3" + Uid, "EW" + Uid + "3", 100, department, "True") };
                // Inspections dated 10, 400 and 20 days ago. A test-date range from -30 to -5
                // therefore holds the first and third, giving "13".
                AddInspection(devices[0], "Nowak Łukasz", -10, "True");
                AddInspection(devices[1], "Kowalski", -400, "False");
                AddInspection(devices[2], "Nowak", -20, "True");
                App.Ui(() => { Dgv.LastMeasurementCache.Reinitialize(); App.Call(App.Main, "LoadDepartmentsListToCombobox"); });
                return devices;
            }
        }
    }

    /// <summary>
    /// Each pair is split on '=', so no value may contain '='. POM_NR_BADANIA= stores an empty
    /// string. The date is written as yyyy-MM-dd, days from today.
    /// </summary>
    static void AddInspection(int device, string inspector, int days, string result)
    {
        var data = new DataStorage();
        foreach (var f in new[] { "POM_Norma=N1", "POM_NR_BADANIA=", "POM_DataPomiaru2=" + DateTime.Today.AddDays(days).ToString("yyyy-MM-dd"),
            "POM_CzasPomiaru2=10:00", "POM_POMIAROWIEC=" + inspector, "POM_TF_TUZWP=" + result })
            data.AddField(f.Split('=')[0], f.Split('=')[1]);
        // AddMeasurement takes the storage by ref and must report success.
        Assert.True(new Measurements(device.ToString()).AddMeasurement(ref data));
    }

    /// <summary>Sets the search fields ("Control=value", dates as days from today, combos as an index or value,
    /// a bare name ticks a box), presses the view's search and returns which of this run's devices (1-3) were found.</summary>
    static string Search(string settings, bool inspections = false)
    {
        FrmMain main = App.Main;
        // Reading Devices first makes sure the shared devices exist, and that the combo holds
        // their department, before any control is set.
        int[] ours = Devices;
        string found = App.Ui(() =>
        {
            // {0} becomes Uid. Settings are separated by ';', and each is split at '=' into a
            // control name and a value.
            foreach (string setting in string.Format(settings, Uid).Split(';'))
            {
                string[] nv = setting.Split('=');
                object c = Ctl<object>(main, nv[0]);
                // A tick box ignores any value. A date picker gets today plus the given days, so
                // NextTestStartDate=50 sets it 50 days ahead. The department case must come before
                // the plain combo case, whose int.Parse would throw on that word.
                if (c is CheckBox) ((CheckBox)c).Checked = true;
                else if (c is DateTimePicker) ((DateTimePicker)c).Value = DateTime.Today.AddDays(int.Parse(nv[1]));
                else if (c is ComboBox && nv[1] == "department") ((ComboBox)c).SelectedValue = int.Parse(department);
                else if (c is ComboBox) ((ComboBox)c).SelectedIndex = int.Parse(nv[1]);
                else ((Control)c).Text = nv[1];
            }
            App.Call(main, inspections ? "onButtonFindInspection_Click" : "onButtonSearch_Click", null, EventArgs.Empty);
            var cache = inspections ? (DataCacheHandler)Dgv.InspectionCache : Dgv.DeviceCache;
            // The device cache lists device ids directly. In the inspection view, each row's
            // device id is read from its NAZ_ID value.
            var ids = inspections ? Enumerable.Range(0, cache.AssociationList.Count).Select(i => int.Parse(cache.ValueNeed("NAZ_ID", i))) : cache.AssociationList;
            // Keeps only this run's devices and turns each into its 1-based position, sorted and
            // joined. Finding the second and then the first device gives "12".
            string result = string.Concat(ids.Where(ours.Contains).Select(id => Array.IndexOf(ours, id) + 1).OrderBy(n => n));
            // Resets from the unformatted settings, since only the control names are needed.
            // Combos go back to index 0, and date pickers keep the values they were given.
            foreach (string setting in settings.Split(';'))
            {
                object c = Ctl<object>(main, setting.Split('=')[0]);
                if (c is CheckBox) ((CheckBox)c).Checked = false;
                else if (c is ComboBox) ((ComboBox)c).SelectedIndex = 0;
                else if (!(c is DateTimePicker)) ((Control)c).Text = "";
            }
            return result;
        });
        return found;
    }

    /// <summary>
    /// Device 3 is hidden, so it appears only when CheckShowHidden is ticked. The date range from
    /// 50 to 150 days holds only device 3, which is due in 100 days. Device 2 is the overdue and
    /// failed one, and device 1 is due in 3 days.
    /// </summary>
    [Theory]
    [InlineData("TextboxName=łódź {0}", "1")]   // LIKE ignores case, Polish letters too
    [InlineData("TextboxEN=ew/{0}/", "12")]     // '/' and '-' in an inventory number match either
    [InlineData("TextboxSN=s2{0}", "2")]
    [InlineData("TextboxName={0};CheckOverdue", "2")]
    [InlineData("TextboxName={0};CheckUpcoming", "1")]
    [InlineData("CheckShowHidden;CheckSearchByDate;NextTestStartDate=50;NextTestEndDate=150", "3")]
    [InlineData("TextboxName={0};CheckShowHidden", "123")]
    [InlineData("TextboxName={0};CheckOnlyBroken", "2")]
    [InlineData("ComboBoxDepartments=department;CheckShowHidden", "3")]
    public void DeviceSearchConditions(string settings, string found)
    {
        Assert.Equal(found, Search(settings));
    }

    /// <summary>
    /// The next-test range from 0 to 10 days holds only device 1, which is due in 3. The department
    /// case finds hidden device 3 with no show-hidden box ticked.
    /// </summary>
    [Theory]
    [InlineData("TextboxCheckedBy=łUKASZ", "1")]
    [InlineData("ComboboxTestResult=2", "2")]   // (-) failed
    [InlineData("CheckTestDate;TestStartDate=-30;TestEndDate=-5", "13")]
    [InlineData("TextboxName2=wiertarka łódź {0}", "1")]
    [InlineData("TextboxType=s2{0}", "2")]
    [InlineData("CheckNextTestDate;NextTestStartDate2=0;NextTestEndDate2=10", "1")]
    [InlineData("ComboboxDepartments2=department", "3")]
    public void InspectionSearchConditions(string settings, string found)
    {
        // The finally switches back to the device view, so later tests find it even when the
        // assertion fails.
        App.Call(App.Main, "ButtonInspectionClick");
        try { Assert.Equal(found, Search(settings, true)); }
        finally { App.Call(App.Main, "ButtonDeviceViewClick"); }
    }

    [Fact]
    public void DevicesAndInspectionsAreFoundSortedAndTheGridColumnsSetUp()
    {
        FrmMain main = App.Main;
        // Makes sure the three shared devices exist before the grid is searched by Uid.
        int[] ours = Devices;
        // Devices by name, due soonest first; a header click sorts by its column, a second one reverses it.
        App.Ui(() => Ctl<Control>(main, "TextboxName").Text = Uid);
        // The name search matches all three devices, but hidden device 3 is not listed. The grid
        // holds S2, which is overdue, before S1, which is due in 3 days.
        App.Call(main, "onButtonSearch_Click", null, EventArgs.Empty);
        Func<string[]> shown = () => App.Ui(() => Dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NAZ_NumerSeryjny"].Value.ToString()).ToArray());
        Assert.Equal(new[] { "S2" + Uid, "S1" + Uid }, shown());
        // The user clicks the header: the grid gets the click at the header cell's middle.
        Action header = () => App.Call(Dgv, "OnMouseClick", App.Ui(() =>
        {
            // Row index -1 addresses the column's header cell. Its centre, computed on the UI
            // thread, becomes the click point passed to the grid's OnMouseClick.
            var r = Dgv.GetCellDisplayRectangle(Dgv.Columns["NAZ_NumerSeryjny"].Index, -1, false);
            return new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
        }));
        // The first click sorts by serial number in ascending order.
        header();
        Assert.Equal(new[] { "S1" + Uid, "S2" + Uid }, shown());
        Assert.Equal("S2" + Uid, App.Ui(() => Dgv.SelectedRows[0].Cells["NAZ_NumerSeryjny"].Value.ToString()));   // the selection stays on its device
        header();
        Assert.Equal(new[] { "S2" + Uid, "S1" + Uid }, shown());
        App.Ui(() => Ctl<Control>(main, "TextboxName").Text = "");

        // Inspections in their own view.
        App.Call(main, "ButtonInspectionClick");
        // The search for that inspector name finds the inspections of devices 1 and 3, whose
        // inspectors share it.
        try { Assert.Equal("13", Search("TextboxCheckedBy=nowak", true)); }
        finally { App.Call(main, "ButtonDeviceViewClick"); }

        // Column setup: hide "Uwagi" and move it up one; then the defaults bring it back.
        IAsyncResult setup = App.Begin(main, "onButtonTableSetup_Click", null, EventArgs.Empty);
        FrmDataGridViewConfig config = App.WaitForm<FrmDataGridViewConfig>();
        config.Invoke(new Action(() =>
        {
            // The list shows column captions. dict maps each caption to its column name, so the
            // Uwagi item is found through its key.
            var list = Ctl<CheckedListBox>(config, "checkedListBox1");
            var keys = Ctl<System.Collections.Generic.Dictionary<string, string>>(config, "dict");
            list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(t => keys[t] == "NAZ_Uwagi");
            // Unticking the item hides the column once OK is pressed.
            list.SetItemChecked(list.SelectedIndex, false);
        }));
        // After this button, the assertion below expects Uwagi to stand before Nadzorujacy.
        App.Call(config, "ribbonButton2_Click", null, EventArgs.Empty);
        App.Call(config, "ribbonButtonOk_Click", null, EventArgs.Empty);
        App.End(main, setup);
        Assert.False(App.Ui(() => Dgv.Columns["NAZ_Uwagi"].Visible));
        Assert.True(App.Ui(() => Dgv.Columns["NAZ_Uwagi"].Index < Dgv.Columns["NAZ_Nadzorujacy"].Index));

        setup = App.Begin(main, "onButtonTableSetup_Click", null, EventArgs.Empty);
        config = App.WaitForm<FrmDataGridViewConfig>();
        // The defaults restore both the visibility and the order, so later tests see the standard
        // columns.
        App.Call(config, "ribbonButtonDefault_Click", null, EventArgs.Empty);
        App.Call(config, "ribbonButtonOk_Click", null, EventArgs.Empty);
        App.End(main, setup);
        Assert.True(App.Ui(() => Dgv.Columns["NAZ_Uwagi"].Visible && Dgv.Columns["NAZ_Uwagi"].Index > Dgv.Columns["NAZ_Nadzorujacy"].Index));
        Assert.True(App.Ui(() => main.Enabled));   // the dialog closed itself without leaving its owner disabled
    }
}
