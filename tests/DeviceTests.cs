using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PAT;
using PAT.Dane;
using PAT.Wydruk;
using Xunit;

// Devices, their inspections (frmBadania and the norm's protocol form) and inspection details, driven
// through the main window's handlers and the forms they open.
public class DeviceTests
{
    static FrmMain Main => App.Main;
    static ClassMainDgv Dgv => App.Field<ClassMainDgv>(Main, "Dgv");

    public DeviceTests() { Assert.NotNull(Main); }

    static void Set(Control form, string field, string text) => form.Invoke(new Action(() => App.Field<Control>(form, field).Text = text));

    static DeviceInfo Device(string evNo)
    {
        DeviceInfo info;
        string id = Program.CompanyDatabase.GetDevices().Select("NAZ_NumerEwidencyjny = '" + evNo + "'").Select(r => r["NAZk_1_ID"].ToString()).SingleOrDefault();
        return Program.CompanyDatabase.GetDeviceInfo(id, out info) ? info : null;
    }

    // Selects the grid rows of the given devices; the current row is the one furthest down.
    static void Select(params DeviceInfo[] devices) => App.Ui(() =>
    {
        var rows = devices.Select(d => Dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells["NAZk_1_ID"].Value.ToString() == d.ID)).OrderBy(r => r.Index).ToList();
        Dgv.CurrentCell = rows.Last().Cells["NAZ_Nazwa"];
        Dgv.ClearSelection();
        rows.ForEach(r => r.Selected = true);
    });

    // Answers a yes/no message box with Yes.
    static void Yes()
    {
        Form box = null;
        App.Until(() => (box = App.OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null);
        box.Invoke(new Action(() => box.DialogResult = DialogResult.Yes));
    }

    static DeviceInfo AddDevice(string name, string evNo)
    {
        IAsyncResult started = App.Begin(Main, "onButtonDodaj_Click", null, EventArgs.Empty);
        FrmDeviceInfo form = App.WaitForm<FrmDeviceInfo>();
        Set(form, "textBoxNazwa", name);
        Set(form, "textboxSN", "SN-" + evNo);
        Set(form, "textboxEvNo", evNo);
        form.Invoke(new Action(() => form.SetNewNorma = "N1"));
        App.Call(form, "onButtonOK_Click", null, EventArgs.Empty);
        App.End(Main, started);
        return Device(evNo);
    }

    [Fact]
    public void DevicesAreAddedEditedOneAndSeveralClonedCopiedMarkedMailedAndDeleted()
    {
        DeviceInfo drill = AddDevice("Wiertarka T2", "T2-EV1");
        Assert.Equal("N1", drill.Norma);

        Select(drill);
        IAsyncResult started = App.Begin(Main, "onButtonEdit_Click", null, EventArgs.Empty);
        Set(App.WaitForm<FrmDeviceInfo>(), "textBoxProducent", "Bosch");
        App.Call(App.WaitForm<FrmDeviceInfo>(), "onButtonOK_Click", null, EventArgs.Empty);
        App.End(Main, started);
        Assert.Equal("Bosch", Device("T2-EV1").Producent);

        Select(drill);
        started = App.Begin(Main, "onMenuCloneDevice_Click", null, EventArgs.Empty);
        FrmDeviceInfo clone = App.WaitForm<FrmDeviceInfo>();
        Set(clone, "textboxEvNo", "T2-EV2");
        App.Call(clone, "onButtonOK_Click", null, EventArgs.Empty);
        App.End(Main, started);
        DeviceInfo copy = Device("T2-EV2");
        Assert.Equal(new[] { "Wiertarka T2", "Bosch" }, new[] { copy.nazwa, copy.Producent });
        Assert.NotEqual(drill.ID, copy.ID);

        Select(drill, copy);
        started = App.Begin(Main, "onButtonEdit_Click", null, EventArgs.Empty);
        FormEditDevices several = App.WaitForm<FormEditDevices>();
        Set(several, "textBoxTyp", "PSB 500");
        App.Call(several, "onButtonOK_Click", null, EventArgs.Empty);
        App.End(Main, started);
        Assert.All(new[] { "T2-EV1", "T2-EV2" }, ev => Assert.Equal(new[] { "PSB 500", "Bosch", "Wiertarka T2" },
            new[] { Device(ev).Typ, Device(ev).Producent, Device(ev).nazwa }));

        Select(copy);
        App.Call(Main, "onCopyToClipboard_Click", null, EventArgs.Empty);
        Assert.Contains("T2-EV2", App.Ui(() => Clipboard.GetText()));

        // A double click on the mail column marks the device as mailed today, a second one clears it.
        Func<int> row = () => App.Ui(() => Dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells["NAZk_1_ID"].Value.ToString() == copy.ID).Index);
        App.Call(Main, "onDgvDeviceAndTools_CellMouseDoubleClick", Dgv, new DataGridViewCellMouseEventArgs(1, row(), 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
        Assert.Equal(DateTime.Now.ToShortDateString(), Device("T2-EV2").EmailDate);
        App.Call(Main, "onDgvDeviceAndTools_CellMouseDoubleClick", Dgv, new DataGridViewCellMouseEventArgs(1, row(), 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
        Assert.Equal("", Device("T2-EV2").EmailDate);

        // The user finds both by name and selects them upwards, so the first row is the current one.
        App.Ui(() => App.Field<Control>(Main, "TextboxName").Text = "Wiertarka T2");
        App.Call(Main, "onButtonSearch_Click", null, EventArgs.Empty);
        App.Ui(() => { Dgv.CurrentCell = Dgv.Rows[0].Cells["NAZ_Nazwa"]; Dgv.SelectAll(); });
        started = App.Begin(Main, "onButtonDelete_Click", null, EventArgs.Empty);
        Yes();
        App.End(Main, started);
        App.Ui(() => App.Field<Control>(Main, "TextboxName").Text = "");
        App.Call(Main, "onButtonSearch_Click", null, EventArgs.Empty);
        Assert.Null(Device("T2-EV1"));
        Assert.Null(Device("T2-EV2"));
        Assert.DoesNotContain(App.Ui(() => Dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NAZ_Nazwa"].Value.ToString()).ToList()), n => n == "Wiertarka T2");
    }

    // The inspections stored for a device, without frmBadania's marker rows.
    static DataRow[] Inspections(DeviceInfo device) => new Measurements(device.ID).Table.Select("POMk_1_ID IS NOT NULL");

    [Fact]
    public void InspectionIsAddedByHandThroughTheN1ProtocolListedAndDeleted()
    {
        DeviceInfo kettle = AddDevice("Czajnik T2", "T2-EV3");
        Select(kettle);
        IAsyncResult shown = App.Begin(Main, "onButtonShowMeasurements_Click", null, EventArgs.Empty);
        frmBadania badania = App.WaitForm<frmBadania>();
        // The user types a measured value, a limit's first character and a remark and clicks the first
        // visual check: once passes it, twice fails it. The overall result follows.
        Func<int, DataRow> byHand = clicks =>
        {
            IAsyncResult adding = App.Begin(badania, "onButtonAddManuallyMeasurement_Click", null, EventArgs.Empty);
            // In the field chooser the user presses Domyślne and clicks the fourth row's tick off (the first
            // stays ticked), types limits for R ISO and leaves one as it is (each keeps its sign and unit once),
            // clicks the first row's tick off and the third one's off and on, saves that as a scheme (the
            // chooser loads it back at once), deletes the scheme and presses OK.
            FrmProtocolConfig config = App.WaitForm<FrmProtocolConfig>();
            DataGridView chooser = App.Field<DataGridView>(config, "dgv");
            Action<int> tick = row =>
            {
                var box = App.Ui(() => chooser.GetCellDisplayRectangle(0, row, false));
                var click = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
                foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" }) App.Call(chooser, step, click);
            };
            Func<string, string> limit = text => App.Ui(() =>
            {
                chooser.CurrentCell = chooser.Rows[1].Cells[2];
                chooser.BeginEdit(false);
                if (text != null) chooser.EditingControl.Text = text;
                chooser.EndEdit();
                return chooser.Rows[1].Cells[2].Value.ToString();
            });
            App.Call(config, "ribbonButtonDefault_Click", null, EventArgs.Empty);
            tick(3);
            Assert.Equal(new[] { ">1MΩ", ">2.0MΩ", ">2.0MΩ" }, new[] { limit(">1"), limit(">2.0MΩ"), limit(null) });
            Assert.Equal(new object[] { true, false }, App.Ui(() => new[] { chooser.Rows[0].Cells[0].Value, chooser.Rows[3].Cells[0].Value }));
            foreach (int row in new[] { 0, 2, 2 })
                tick(row);
            config.Invoke(new Action(() => { App.Field<Control>(config, "btnAddScheme").Focus(); App.Field<ComboBox>(config, "comboBoxSchemes").Text = "Schemat T2"; }));
            App.Call(config, "btnAddScheme_Click", null, EventArgs.Empty);
            App.Call(config, "btnDelScheme_Click", null, EventArgs.Empty);
            // With eleven schemes stored (ids 0 to 10) the next one gets id 11 and leaves the last one be.
            App.Ui(() => { for (int i = 0; i <= 10; i++) Program.Settings.SaveUserProtocolsPresets("N1", FrmProtocolConfig.presetPrefix + i, new List<string> { "Stary" + i, "1", "x", "" }); });
            Assert.Equal("11", App.Call(config, "GeneratePresetID", "N1"));
            App.Ui(() => { for (int i = 0; i <= 10; i++) Program.Settings.DeletePresetByName("N1", "Stary" + i); });
            App.Call(config, "ButtonOk_Click", null, EventArgs.Empty);
            FrmProtokolN1 protocol = App.WaitForm<FrmProtokolN1>();
            Assert.Equal(new[] { false, true, true }, App.Ui(() => new[] { "POM_MW_RSL", "POM_GW_RISO", "POM_GW_IDIFF" }.Select(f => protocol.Controls.Find("textBox" + f, true).Any()).ToArray()));
            Set(protocol, "textBoxUwagi", "bez uwag");
            protocol.Invoke(new Action(() =>
            {
                protocol.Controls.Find("textBoxPOM_OrderNo", true)[0].Text = "ZL-2026/01";
                protocol.Controls.Find("textBoxPOM_MW_RISO", true)[0].Text = "250";
                protocol.Controls.Find("textBoxPOM_GW_RISO", true)[0].Text = "<";
                App.Field<TextBox>(protocol, "textBoxUwagi").Modified = true;
            }));
            for (int i = 0; i < clicks; i++)
                App.Call(protocol, "onIconTrueFalse_Click", protocol.Controls.Find("POM_WO_SZBZ_Checked", true)[0], EventArgs.Empty);
            App.Call(protocol, "onRibbonButtonOK_Click", null, EventArgs.Empty);
            App.End(badania, adding);
            return Inspections(kettle).Last();
        };

        DataRow stored = byHand(1);
        Assert.Single(Inspections(kettle));
        Assert.Equal(new[] { "N1", "1", "250", "<", "True", "bez uwag", "True" }, new[] { "POM_Norma", "POM_NR_BADANIA", "POM_MW_RISO", "POM_GW_RISO", "POM_WO_SZBZ", "POM_UWAGI", "POM_TF_TUZWP" }.Select(c => stored[c].ToString()));
        Assert.Equal(1, Device("T2-EV3").MeasurementsCount);
        DataGridView grid = App.Field<DataGridView>(badania, "dgv");
        int listed = App.Ui(() => grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["POMk_1_ID"].Value.ToString() == stored["POMk_1_ID"].ToString()).Index);

        App.Ui(() => grid.CurrentCell = grid.Rows[listed].Cells["POM_NR_BADANIA"]);
        IAsyncResult showing = App.Begin(badania, "onButtonShowBadanie_Click", null, EventArgs.Empty);
        FrmProtokolN1 shownProtocol = App.WaitForm<FrmProtokolN1>();
        Assert.Equal("ZL-2026/01", App.Ui(() => shownProtocol.Controls.Find("textBoxPOM_OrderNo", true)[0].Text));
        App.Answer<FrmProtokolN1>(DialogResult.Cancel);
        App.End(badania, showing);
        App.Ui(() => grid.CurrentCell = grid.Rows[listed].Cells["POM_NR_BADANIA"]);
        IAsyncResult deleting = App.Begin(badania, "onButtonDelete_Click", null, EventArgs.Empty);
        App.Answer<DialogKopiZapasowej.DialogKopiZapasowej>(DialogResult.Yes);
        App.End(badania, deleting);
        Assert.Empty(Inspections(kettle));
        Assert.Equal(0, Device("T2-EV3").MeasurementsCount);
        Assert.Equal("False", byHand(2)["POM_TF_TUZWP"].ToString());
        badania.Invoke(new Action(() => badania.Close()));
        App.End(Main, shown);

        // The device's sticker tells the result of its inspection entered by hand.
        Select(kettle);
        IAsyncResult printing = App.Begin(Main, "onButtonStickers_Click", null, EventArgs.Empty);
        App.Call(App.WaitForm<frmStikerNumber>(), "ButtonOk_Click", null, EventArgs.Empty);
        frmStickers stickers = App.WaitForm<frmStickers>();
        stickers.Invoke(new Action(stickers.Close));
        App.End(Main, printing);
        Assert.Equal("False", Assert.Single(App.Field<List<Sticker>>(stickers, "stickers")).Result);
    }

    [Fact]
    public void InspectionDetailsShowTheStoredInspectionInTheReadOnlyProtocol()
    {
        DeviceInfo iron = AddDevice("Żelazko T2", "T2-EV4");
        AddInspection(iron, "310", "N13");

        App.Call(Main, "onButtonInspection_Click", App.Field<Control>(Main, "ButtonInspectionView"), EventArgs.Empty);
        try
        {
            App.Call(Main, "RunFindDevicesOrInspections");
            Select(iron);
            IAsyncResult started = App.Begin(Main, "onButtonInspectionDetails_Click", null, EventArgs.Empty);
            FrmProtokolN13 protocol = App.WaitForm<FrmProtokolN13>();
            TextBox value = (TextBox)protocol.Controls.Find("textBoxPOM_MW_RISO", true)[0];
            Assert.Equal(("310", true), App.Ui(() => (value.Text, value.ReadOnly)));
            Assert.Equal("Z-310", App.Ui(() => protocol.Controls.Find("textBoxPOM_OrderNo", true)[0].Text));
            App.Answer<FrmProtokolN13>(DialogResult.Cancel);
            App.End(Main, started);
        }
        finally
        {
            App.Call(Main, "onButtonDevice_Click", null, EventArgs.Empty);
        }
    }

    static void AddInspection(DeviceInfo device, string riso, string norm = "N1")
    {
        DataStorage dane = new DataStorage();
        dane.AddOrEditField("POM_Norma", norm);
        dane.AddOrEditField("POM_NR_BADANIA", "1");
        dane.AddOrEditField("POM_DataPomiaru2", DateTime.Today.ToString("yyyy-MM-dd"));
        dane.AddOrEditField("POM_MW_RISO", riso);
        dane.AddOrEditField("POM_OrderNo", "Z-" + riso);
        Assert.True(new Measurements(device.ID).AddMeasurement(ref dane));
    }

    static DeviceInfo NewDevice(string department, string evNo)
    {
        var info = new DeviceInfo { nazwa = "Urządzenie " + evNo, NumerEwidencyjny = evNo, NumerSeryjny = "SN-" + evNo, ID_Wydzialu = department,
            Norma = "N1", DataKolejnegoBadania = new DateTime(2027, 3, 5).ToShortDateString() };
        Assert.True(Program.CompanyDatabase.AddDevice(info));
        return Device(evNo);
    }

    static string NewDepartment(string name)
    {
        Assert.True(Program.CompanyDatabase.AddDepartment(name, "", "", "", "", "", "", true));
        return Program.CompanyDatabase.GetDepartmentsTable(name, false).Rows[0]["WYDk_1_ID"].ToString();
    }

    // Deleting a department leaves its devices' inspections behind, so a key handed out again would give
    // them to a new device.
    [Fact]
    public void DeviceKeysAreNotReusedAfterADelete()
    {
        DeviceInfo old = NewDevice(NewDepartment("Wydział T2-R1"), "T2-R1a");
        AddInspection(old, "100");
        Assert.True(Program.CompanyDatabase.DeleteDepartment(old.ID_Wydzialu));
        DeviceInfo fresh = NewDevice("-1", "T2-R1b");
        Assert.True(int.Parse(fresh.ID) > int.Parse(old.ID));
        Assert.Empty(Inspections(fresh));
        Program.CompanyDatabase.DeleteDevice(fresh.ID);
    }

    // The eleventh inspection moves the oldest one (SELECT TOP 1 … ORDER BY key) into the history file;
    // numbering runs on over both.
    [Fact]
    public void TheOldestOfElevenInspectionsMovesToHistory()
    {
        DeviceInfo device = NewDevice("-1", "T2-R2");
        for (int i = 1; i <= 11; i++) AddInspection(device, i.ToString());
        Assert.Equal(10, new Measurements(device.ID).DeviceMeasurementsCount(device.ID));
        // History rows come first in frmBadania's table.
        Assert.Equal(Enumerable.Range(1, 11).Select(i => i.ToString()), Inspections(device).Select(r => r["POM_MW_RISO"].ToString()));
        Assert.Equal("1", Inspections(device)[0]["POM_NR_BADANIA"].ToString());
        Assert.Equal("11", Inspections(device)[10]["POM_NR_BADANIA"].ToString());
        Program.CompanyDatabase.DeleteDevice(device.ID);
    }

    // Serial numbers from a meter and search texts match stored text whatever the case, Polish letters too.
    [Fact]
    public void TextMatchesWithoutRegardToCasePolishLettersToo()
    {
        DeviceInfo device = NewDevice("-1", "T2-ŻÓŁW");
        Program.CompanyDatabase.InitDeviceIDConnection();
        try { Assert.Equal(int.Parse(device.ID), Program.CompanyDatabase.GetDeviceID("sn-t2-żółw", "")); }
        finally { Program.CompanyDatabase.CloseDeviceIdConnection(); }
        string department = NewDepartment("Oddział ŁÓDŹ T2");
        Assert.Equal(department, Program.CompanyDatabase.GetDepartmentsTable("łódź t2", false).Rows.Cast<DataRow>().Single()["WYDk_1_ID"].ToString());
        Program.CompanyDatabase.DeleteDepartment(department);
        Program.CompanyDatabase.DeleteDevice(device.ID);
    }

    // Keys come back as Int32 (the grid caches cast them), the next test date as a DateTime, and a
    // department's enabled flag as "True"/"False" and 0 when off.
    [Fact]
    public void ValuesComeBackAsTheCodeCastsThem()
    {
        string department = NewDepartment("Wydział T2-R4");
        DeviceInfo device = NewDevice(department, "T2-R4");
        DataRow row = Program.CompanyDatabase.GetDevices().Select("NAZk_1_ID = " + device.ID).Single();
        Assert.IsType<int>(row["NAZk_1_ID"]);
        Assert.Equal(new DateTime(2027, 3, 5), row["NAZ_DataKolejnegoBadania"]);
        Assert.Equal(new DateTime(2027, 3, 5).ToShortDateString(), device.DataKolejnegoBadania);
        Assert.True(Program.CompanyDatabase.GetDepartment(department).Enabled);
        Assert.True(Program.CompanyDatabase.ActivateDepartment(department, false));
        Assert.False(Program.CompanyDatabase.GetDepartment(department).Enabled);
        Assert.DoesNotContain(Program.CompanyDatabase.GetDepartmentsTable("*", true).Rows.Cast<DataRow>(), r => r["WYDk_1_ID"].ToString() == department);
        Program.CompanyDatabase.DeleteDepartment(department);
    }

    // A new company database runs the whole upgrade chain, whose ALTERs mostly add columns that exist
    // already (Jet's 0x80040E21 counts as done); every later open runs CREATE TABLE Settings and two
    // ALTERs again. The companies file adds its column again on every open.
    [Fact]
    public void SchemaUpgradesRunOverExistingColumnsAndTables()
    {
        bool opened;
        new CompaniesDatabase(out opened, Program.Settings.PathToDatabase);
        Assert.True(opened);
        string folder = Program.Settings.PathToDatabase + "T2-upgrade";
        Assert.True(CompanyDatabase.TryCreateKatalogFirmy(folder));
        try
        {
            for (int open = 0; open < 2; open++)
            {
                CompanyDatabase company = new CompanyDatabase("T2-upgrade", out opened);
                Assert.True(opened);
                Assert.Equal(Program.DB_Version, typeof(CompanyDatabase).GetMethod("GetDbVersion", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(company, null));
            }
        }
        finally { System.IO.Directory.Delete(folder, true); }
    }
}
