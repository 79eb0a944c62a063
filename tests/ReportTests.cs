/*
 * Drives the report features end to end through the running main window. Devices seeds named
 * devices and their inspections, then selects them in the main grid. Print runs a form's click
 * handler on the UI thread, waits for FrmPrint and reads the text its viewer shows. It then closes
 * the form and calls App.End with the handle BeginInvoke returned, so each print goes begin, wait,
 * read, act, close, end. One test instead generates a protocol's RDL directly, checking it both
 * against the Rdl serialization classes and as raw XML. Every test seeds devices under its own
 * name prefix before printing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Microsoft.Reporting.WinForms;
using mRibbon;
using PAT;
using PAT.Dane;
using PAT.Raport;
using Xunit;

public class ReportTests
{
    [Fact]
    public void PrintsTheProtocolOfOneAndOfSeveralDevicesAndExportsItToPdf()
    {
        // One device RptOne1 with serial SNRptOne1, evidence number EVRptOne1 and inspector
        // InspRptOne is added and selected, so the protocol button prints just that device.
        Devices("RptOne", 1, "N1", "5.25");
        string pdf = null;
        // The act callback runs while FrmPrint is still open, so the export sees the report that
        // is shown; the PDF path it returns is kept in pdf.
        string shown = Print(App.Main, "onButtonPrintProtocols_Click", print => pdf = (string)App.Call(print, "ExportReportToPDF"));
        Assert.Contains("SNRptOne1", shown);
        // With "-" as output, pdftotext writes the text to standard output, which Run returns, so
        // the values are checked in the rendered PDF and not only in the viewer.
        string text = Run("pdftotext", pdf + " -");
        foreach (string value in new[] { "RptOne1", "EVRptOne1", "5.25", "InspRptOne" })
            Assert.Contains(value, text);

        // Both RptMany1 and RptMany2 are selected, so one click prints the protocols of both.
        Devices("RptMany", 2, "N1", "6.5");
        shown = Print(App.Main, "onButtonPrintProtocols_Click");
        Assert.Contains("RptMany1", shown);
        Assert.Contains("RptMany2", shown);
    }

    [Fact]
    public void PrintsTheDeviceListWithTheGridsColumns()
    {
        FrmMain main = App.Main;
        // The ticks suffix keeps devices from earlier runs with the same prefix out of the search,
        // so the totals see only this run's two devices.
        string name = "RptList" + DateTime.Now.Ticks;
        Devices(name, 2, "N1", "1");
        RibbonButton print = App.Field<RibbonComboButton>(main, "ComboButtonPrint").MainButton;
        // The expected header is taken from the grid on the UI thread rather than written out, so
        // the list must carry the grid's own column caption.
        string header = App.Ui(() => App.Field<DataGridView>(main, "Dgv").Columns["NAZ_NumerSeryjny"].HeaderText);
        // Its Click as the button raises it, whichever ribbon tab an earlier test left shown.
        string shown = Print(main, () => App.Call(print, "OnClick", EventArgs.Empty));
        // The totals count the devices by their last inspection's result.
        foreach (string value in new[] { header, name + "1", "SN" + name + "2", Program.Lang.ReadString("Raporty", "Positive", "!!!") + "2" })
            Assert.Contains(value, shown);
    }

    [Fact]
    public void PrintsTheFullAndTheShortHistoryOfADevice()
    {
        FrmMain main = App.Main;
        Devices("RptHist", 1, "N1", "7.75");
        // Begin leaves the test thread free while the handler opens the inspections window, which
        // WaitForm then returns.
        IAsyncResult started = App.Begin(main, "onButtonShowMeasurements_Click", null, EventArgs.Empty);
        frmBadania inspections = App.WaitForm<frmBadania>();
        try
        {
            // The full history lists the measured values, the short one who inspected when.
            string full = Print(inspections, "onButtonPrintHistory_Click");
            Assert.Contains("7.75", full);
            Assert.Contains("229.5", full);   // the rated voltage
            string shown = Print(inspections, "onButtonPrintShortHistory_Click");
            Assert.Contains("SNRptHist1", shown);
            Assert.Contains("InspRptHist", shown);
        }
        finally
        {
            // The inspections window is closed even after a failed assertion, so the main handler
            // can return and later tests find the main window free.
            inspections.Invoke(new Action(inspections.Close));
            App.End(main, started);
        }
    }

    [Fact]
    public void ProtocolOptionsSaveANormsTitleForTheNextProtocolAndOpenItsFieldConfiguration()
    {
        FrmMain main = App.Main;
        Devices("RptTitle", 1, "N1", "1");
        // SetTitle stores a title for norm N1 through the options dialog before the protocol is
        // printed.
        SetTitle("N1", "Protokol T4");
        Assert.Contains("Protokol T4", Print(main, "onButtonPrintProtocols_Click"));

        IAsyncResult started = App.Begin(main, "onButtonProtocolTitle_Click", null, EventArgs.Empty);
        FrmOpcjeProtokolow options = App.WaitForm<FrmOpcjeProtokolow>();
        DataGridView dgv = App.Field<DataGridView>(options, "dgv");
        // The row is found by its Tag, the norm's key; clicking column 2 of that row opens the
        // field configuration for N1.
        int row = App.Ui(() => dgv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == "N1").Index);
        IAsyncResult config = App.Begin(options, "onDgv_CellContentClick", dgv, new DataGridViewCellEventArgs(2, row));
        // The configuration form must list fields, and it is cancelled so nothing in it is saved.
        App.Answer<FrmProtocolConfig>(DialogResult.Cancel, f => Assert.NotEmpty(f.sortedList));
        App.End(options, config);
        options.Invoke(new Action(options.Close));
        App.End(main, started);

        // An emptied title goes back to the language file's default.
        SetTitle("N1", "");
        Assert.Contains(Program.Lang.ReadString("Raporty", "N1default", "!!!"), Print(main, "onButtonPrintProtocols_Click"));
    }

    [Fact]
    public void AProtocolIsRdl2005HoldingTheInspectionsValuesAndInDemoModeTheDemoStamp()
    {
        // Devices returns the grid's IDs; with a count of 1, the single entry is the new device.
        int id = Devices("RptRdl", 1, "N1", "8.5")[0];
        XNamespace rd = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
        // The same inspection is generated twice, with and without demo mode, and both outputs
        // must pass the same checks.
        foreach (bool demo in new[] { true, false })
        {
            byte[] rdl = App.Ui(() =>
            {
                // The device has one inspection, so the table's last row is the inspection that
                // Devices added.
                Measurements m = new Measurements(id.ToString());
                return SingleReportGenerator.Generate(demo, false, false, true, m.Table.Rows[m.Table.Rows.Count - 1], m.Device, "W", "Z").ToArray();
            });
            // Every element read back belongs to the model, whose root is the RDL 2005 Report with its required Body and Width.
            XmlSerializer serializer = new XmlSerializer(typeof(Rdl.Report));
            List<string> unknown = new List<string>();
            // UnknownNode fires for any node the Rdl classes do not map, so an empty list means
            // the whole document fits the model.
            serializer.UnknownNode += (o, e) => unknown.Add(e.Name);
            Rdl.Report report = (Rdl.Report)serializer.Deserialize(new MemoryStream(rdl));
            Assert.Empty(unknown);
            Assert.Contains(Rdl.ItemsChoiceType37.Width, report.ItemsElementName);
            // ItemsElementName runs parallel to Items, so the index of Body among the names picks
            // the body object out of Items.
            Rdl.BodyType body = (Rdl.BodyType)report.Items[Array.IndexOf(report.ItemsElementName, Rdl.ItemsChoiceType37.Body)];
            Assert.Contains(Rdl.ItemsChoiceType30.ReportItems, body.ItemsElementName);
            Assert.Contains(Rdl.ItemsChoiceType30.Height, body.ItemsElementName);

            XDocument doc = XDocument.Load(new MemoryStream(rdl));
            Assert.Equal(rd, doc.Root.Name.Namespace);
            // A Textbox without a Value element gives null through the explicit string cast, which
            // no expected value can match.
            List<string> values = doc.Descendants(rd + "Textbox").Select(t => (string)t.Element(rd + "Value")).ToList();
            foreach (string value in new[] { "RptRdl1", "SNRptRdl1", "8.5", "InspRptRdl" })
                Assert.Contains(value, values);

            // Demo mode stamps the body with the embedded DEMO.png.
            XElement image = doc.Descendants(rd + "EmbeddedImage").SingleOrDefault(e => (string)e.Attribute("Name") == "demo");
            // SingleOrDefault allows one demo image or none; two would throw.
            Assert.Equal(demo, image != null);
            Assert.Equal(demo, doc.Descendants(rd + "BackgroundImage").Any(b => (string)b.Element(rd + "Value") == "demo"));
            if (demo)
                using (Stream png = typeof(Program).Assembly.GetManifestResourceStream(typeof(Program).Assembly.GetManifestResourceNames().Single(n => n.Contains("DEMO.png"))))
                using (MemoryStream bytes = new MemoryStream())
                {
                    png.CopyTo(bytes);
                    // The embedded image is stored as base64, and its decoded bytes must equal the
                    // DEMO.png resource byte for byte.
                    Assert.Equal(bytes.ToArray(), Convert.FromBase64String((string)image.Element(rd + "ImageData")));
                }
        }
    }

    [Fact]
    public void ProtocolsOfSeveralDevicesSkipThoseWithoutInspectionsAndWithNoneTellTheUser()
    {
        // A null riso makes Devices skip adding inspections, so neither selected device has one.
        Devices("RptNone", 2, "N1", null);
        IAsyncResult started = App.Begin(App.Main, "onButtonPrintProtocols_Click", null, EventArgs.Empty);
        // The message box comes first and is answered, and FrmPrint still opens afterwards and has
        // to be closed.
        Assert.Contains(Program.Lang.ReadString("FrmPrint", "BladRaportu", "!!!"), App.AnswerMessageBox());
        FrmPrint print = App.WaitForm<FrmPrint>();
        print.Invoke(new Action(print.Close));
        App.End(App.Main, started);
    }

    static void SetTitle(string norm, string title)
    {
        FrmMain main = App.Main;
        IAsyncResult started = App.Begin(main, "onButtonProtocolTitle_Click", null, EventArgs.Empty);
        FrmOpcjeProtokolow options = App.WaitForm<FrmOpcjeProtokolow>();
        // The title goes into cell 1 of the row tagged with the norm, written on the UI thread
        // through Invoke.
        options.Invoke(new Action(() => App.Field<DataGridView>(options, "dgv").Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == norm).Cells[1].Value = title));
        App.Call(options, "onButtonOK_Click", null, EventArgs.Empty);
        App.End(main, started);
    }

    /// <summary>Starts a handler that opens FrmPrint, acts on it, closes it; returns the text the viewer shows.</summary>
    static string Print(Control owner, string handler, Action<FrmPrint> act = null)
    {
        // The handler is called by name with a null sender and EventArgs.Empty, as a click would
        // call it.
        return Print(owner, () => App.Call(owner, handler, null, EventArgs.Empty), act);
    }

    static string Print(Control owner, Action click, Action<FrmPrint> act = null)
    {
        // BeginInvoke queues the click on the UI thread, leaving this thread free to wait for
        // FrmPrint while the handler runs.
        IAsyncResult started = owner.BeginInvoke(click);
        FrmPrint print = App.WaitForm<FrmPrint>();
        // The shown text is read on the form's thread from the TextBox field lista inside the
        // report viewer.
        string shown = (string)print.Invoke(new Func<string>(() => App.Field<TextBox>(App.Field<ReportViewer>(print, "reportViewer"), "lista").Text));
        act?.Invoke(print);
        print.Invoke(new Action(print.Close));
        App.End(owner, started);
        return shown;
    }

    static string Run(string file, string args)
    {
        using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            // Standard output is read to its end before WaitForExit, so a child that fills the
            // pipe is never left blocked on it.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    /// <summary>Adds devices name1..nameN of the norm with one inspection each, finds them in the grid and selects them.</summary>
    static int[] Devices(string name, int count, string norm, string riso)
    {
        FrmMain main = App.Main;
        return App.Ui(() =>
        {
            CompanyDatabase db = Program.CompanyDatabase;
            // The department RptDept is created only if it is missing and reused by later calls;
            // its ID is read from column WYDk_1_ID.
            if (db.GetDepartmentsTable("RptDept", false).Rows.Count == 0)
                db.AddDepartment("RptDept", "", "", "", "", "", "", true);
            string department = db.GetDepartmentsTable("RptDept", false).Rows[0]["WYDk_1_ID"].ToString();
            for (int i = 1; i <= count; i++)
                Assert.True(db.AddDevice(new DeviceInfo { nazwa = name + i, NumerEwidencyjny = "EV" + name + i, NumerSeryjny = "SN" + name + i, Norma = norm, NapiecieZnamionowe = "229.5",
                    ID_Wydzialu = department, DataKolejnegoBadania = DateTime.Today.AddYears(1).ToShortDateString() }));
            App.Field<Control>(main, "TextboxName").Text = name;
            App.Call(main, "onButtonSearch_Click", null, EventArgs.Empty);
            DataGridView dgv = App.Field<DataGridView>(main, "Dgv");
            // IDs are read from every grid row, so the name search must return only the devices
            // just added.
            int[] ids = Enumerable.Range(0, dgv.Rows.Count).Select(i => int.Parse(dgv.Rows[i].Cells["NAZk_1_ID"].Value.ToString())).ToArray();
            foreach (int id in riso == null ? new int[0] : ids)
            {
                DataStorage dane = new DataStorage();
                dane.AddField("POM_Norma", norm);
                dane.AddField("POM_NR_BADANIA", "1");
                dane.AddField("POM_DataPomiaru2", DateTime.Today.ToShortDateString());
                dane.AddField("POM_POMIAROWIEC", "Insp" + name);
                dane.AddField("POM_MW_RISO", riso);
                dane.AddField("POM_GW_RISO", "1");
                dane.AddField("POM_TF_TUZWP", "True");
                // AddMeasurement takes the field set by ref and must report success for each
                // device.
                Assert.True(new Measurements(id.ToString()).AddMeasurement(ref dane));
            }
            // As after the inspections window, the grid's last results are read again.
            ((ClassMainDgv)dgv).LastMeasurementCache.Reinitialize();
            // Every found row is selected, so the print buttons act on all the seeded devices.
            for (int i = 0; i < ids.Length; i++) dgv.Rows[i].Selected = true;
            return ids;
        });
    }
}
