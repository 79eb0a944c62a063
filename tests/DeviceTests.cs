using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PAT;
using PAT.Dane;
using Xunit;

// Devices, their inspections (frmBadania and the norm's protocol form) and inspection details, driven
// through the main window's handlers and the forms they open.
public class DeviceTests
{
    static FrmMain Main => App.Main;
    static ClassMainDgv Dgv => App.Field<ClassMainDgv>(Main, "Dgv");

    static void Set(Control form, string field, string text) => form.Invoke(new Action(() => App.Field<Control>(form, field).Text = text));

    static DeviceInfo Device(string evNo)
    {
        DeviceInfo info;
        string id = Program.CompanyDatabase.GetDevices().Select("NAZ_NumerEwidencyjny = '" + evNo + "'").Select(r => r["NAZk_1_ID"].ToString()).SingleOrDefault();
        return Program.CompanyDatabase.GetDeviceInfo(id, out info) ? info : null;
    }

    // Selects the grid rows of the given devices; the current row is the lowest of them.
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

        Select(drill, copy);
        started = App.Begin(Main, "onButtonDelete_Click", null, EventArgs.Empty);
        Yes();
        App.End(Main, started);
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
        IAsyncResult adding = App.Begin(badania, "onButtonAddManuallyMeasurement_Click", null, EventArgs.Empty);
        App.Call(App.WaitForm<FrmProtocolConfig>(), "ButtonOk_Click", null, EventArgs.Empty);
        // The user types a measured value and a remark and marks the first visual check passed.
        FrmProtokolN1 protocol = App.WaitForm<FrmProtokolN1>();
        Set(protocol, "textBoxUwagi", "bez uwag");
        protocol.Invoke(new Action(() =>
        {
            protocol.Controls.Find("textBoxPOM_MW_RISO", true)[0].Text = "250";
            App.Field<TextBox>(protocol, "textBoxUwagi").Modified = true;
        }));
        App.Call(protocol, "onIconTrueFalse_Click", protocol.Controls.Find("POM_WO_SZBZ_Checked", true)[0], EventArgs.Empty);
        App.Call(protocol, "onRibbonButtonOK_Click", null, EventArgs.Empty);
        App.End(badania, adding);

        DataRow stored = Assert.Single(Inspections(kettle));
        Assert.Equal(new[] { "N1", "1", "250", "True", "bez uwag" }, new[] { "POM_Norma", "POM_NR_BADANIA", "POM_MW_RISO", "POM_WO_SZBZ", "POM_UWAGI" }.Select(c => stored[c].ToString()));
        Assert.Equal(1, Device("T2-EV3").MeasurementsCount);
        DataGridView grid = App.Field<DataGridView>(badania, "dgv");
        int listed = App.Ui(() => grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["POMk_1_ID"].Value.ToString() == stored["POMk_1_ID"].ToString()).Index);

        App.Ui(() => grid.CurrentCell = grid.Rows[listed].Cells["POM_NR_BADANIA"]);
        IAsyncResult deleting = App.Begin(badania, "onButtonDelete_Click", null, EventArgs.Empty);
        App.Answer<DialogKopiZapasowej.DialogKopiZapasowej>(DialogResult.Yes);
        App.End(badania, deleting);
        Assert.Empty(Inspections(kettle));
        Assert.Equal(0, Device("T2-EV3").MeasurementsCount);
        badania.Invoke(new Action(() => badania.Close()));
        App.End(Main, shown);
    }

    [Fact]
    public void InspectionDetailsShowTheStoredInspectionInTheReadOnlyProtocol()
    {
        DeviceInfo iron = AddDevice("Żelazko T2", "T2-EV4");
        DataStorage dane = new DataStorage();
        dane.AddOrEditField("POM_Norma", "N1");
        dane.AddOrEditField("POM_NR_BADANIA", "1");
        dane.AddOrEditField("POM_DataPomiaru2", DateTime.Today.ToString("yyyy-MM-dd"));
        dane.AddOrEditField("POM_MW_RISO", "310");
        Assert.True(new Measurements(iron.ID).AddMeasurement(ref dane));

        App.Call(Main, "onButtonInspection_Click", App.Field<Control>(Main, "ButtonInspectionView"), EventArgs.Empty);
        try
        {
            App.Call(Main, "RunFindDevicesOrInspections");
            Select(iron);
            IAsyncResult started = App.Begin(Main, "onButtonInspectionDetails_Click", null, EventArgs.Empty);
            FrmProtokolN1 protocol = App.WaitForm<FrmProtokolN1>();
            TextBox value = (TextBox)protocol.Controls.Find("textBoxPOM_MW_RISO", true)[0];
            Assert.Equal(("310", true), App.Ui(() => (value.Text, value.ReadOnly)));
            App.Answer<FrmProtokolN1>(DialogResult.Cancel);
            App.End(Main, started);
        }
        finally
        {
            App.Call(Main, "onButtonDevice_Click", null, EventArgs.Empty);
        }
    }
}
