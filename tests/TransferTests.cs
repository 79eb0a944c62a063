/*
 * Reads records from a FakeMeter into a new results file through the results window. It then
 * checks the parsed rows, the automatic insert into the company database, the mailed PDF and the
 * demo limit, and finally calls ResultsParser directly. ReadMeter and Close bracket each window
 * test: the Transfer handler stays begun while the results window is open, and Close ends it. Each
 * record is JSON text built by Record and handed to the FakeMeter, whose port is chosen in the
 * download dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PAT;
using PAT.Dane;
using Xunit;

// Transfer from a meter and sending its results by mail, as a user does them:
// the main window's Transfer button, the results window, the meter download dialog with the
// Metrel plug-in the program loads itself, and the meter stand-in on a pseudo-terminal.
public class TransferTests
{
    // A record of the meter stand-in's JSON; ' stands for ".
    static string Record(string no, string name, string time, int status = 1)
    {
        // The time goes in front of a fixed day. The tests give an earth bond value of 0.05 and an
        // insulation value of 299, which the first test reads back with units as 0.05Ω and 299MΩ.
        return "{'Status':" + status + ",'Location':'Biuro','NameBuilding':'Hala','ApplianceNo':'" + no + "','NameAppliance':'" + name +
            "','DateTime':'" + time + " 03.04.2024','TestCode':'x03100200','Tests':[{'F':1,'S':1},{'F':2,'R':[[2,'0.05']]},{'F':3,'R':[[3,'299']]}]}";
    }

    // Transfer, a new results file, then the meter read from the stand-in's port; returns the open results window.
    static FrmPrzegladDanych ReadMeter(string records, out IAsyncResult transfer)
    {
        transfer = App.Begin(App.Main, "onButtonTransfer_Click", null, EventArgs.Empty);
        FrmPrzegladDanych preview = App.WaitForm<FrmPrzegladDanych>();
        // A temporary name made with a GUID, so no file of that name exists yet. It is put into
        // the save dialog before New is pressed.
        string file = Path.Combine(Path.GetTempPath(), "T3-" + Guid.NewGuid().ToString("N") + ".dpe");
        SaveFileDialog dialog = App.Field<SaveFileDialog>(preview, "saveFileDialog1");
        dialog.FileName = file;
        IAsyncResult create = App.Begin(preview, "onButtonNew_Click", null, EventArgs.Empty);
        Form box = null;
        // Waits until the save dialog's form field is set and the form is visible.
        App.Until(() => (box = App.Field<Form>(dialog, "form")) != null && box.Visible);
        // The dialog's own Save button, with the name it shows.
        box.Invoke(new Action(() => typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty })));
        App.End(preview, create);
        Assert.True(File.Exists(file));
        // The FakeMeter is disposed only after the parse handler has ended.
        using (var meter = new MeterReaderTests.FakeMeter("{'Model':'Omega','Serial':'1207','Records':[" + records + "]}"))
        {
            IAsyncResult parse = App.Begin(preview, "onButtonParse_Click", null, EventArgs.Empty);
            frmOdczytDanych read = App.WaitForm<frmOdczytDanych>();
            read.Invoke(new Action(() =>
            {
                // Both combos are set by item, so the meter name and the port name must already be
                // among their items.
                App.Field<ComboBox>(read, "comboboxMeters").SelectedItem = "Metrel Omega/Beta PAT";
                App.Field<ComboBox>(read, "comboBoxCOM").SelectedItem = meter.Port;
            }));
            App.Call(read, "ButtonStart_Click", null, EventArgs.Empty);
            App.End(preview, parse);
        }
        return preview;
    }

    static void Close(FrmPrzegladDanych preview, IAsyncResult transfer)
    {
        App.Call(preview, "onButtonClose_Click", null, EventArgs.Empty);
        App.End(App.Main, transfer);
    }

    [Fact]
    public void TransferReadsTheMeterIntoAResultsFileAndInsertsTheResultsIntoTheCompanyDatabase()
    {
        // The tick count modulo one million keeps this run's serial number apart from earlier
        // ones.
        string no = "T3-" + DateTime.Now.Ticks % 1000000;
        IAsyncResult transfer;
        // Three records: two for one named device, the second with status 2, and one with no name
        // under serial no plus X.
        FrmPrzegladDanych preview = ReadMeter(Record(no, "Czajnik", "10:15") + "," + Record(no, "Czajnik", "11:40", 2) + "," + Record(no + "X", "", "12:00"), out transfer);
        try
        {
            DataGridView dgv = App.Field<DataGridView>(preview, "dgv");
            Assert.Equal(3, App.Ui(() => dgv.Rows.Count));
            var row = preview.MeasuringDeviceResults.Table.Rows[0];
            // The units Ω and MΩ appear in the row though the record gives bare numbers, so the
            // parse adds them.
            Assert.Equal("N13|" + no + "|Czajnik|0.05Ω|<0.1Ω|299MΩ|True", string.Join("|", new[] { "POM_Norma", "POM_NrIdentUrzadenia", "POM_OpisUrzadenia", "POM_MW_RSL", "POM_GW_RSL", "POM_MW_RISO", "POM_WO_INNE" }.Select(c => row[c])));

            // All rows selected, then the automatic insert: the named device is registered with both inspections, the unnamed one is skipped.
            App.Ui(() => dgv.SelectAll());
            IAsyncResult insert = App.Begin(preview, "onButtonWstawAuto_Click", null, EventArgs.Empty);
            string summary = App.AnswerMessageBox();
            App.End(preview, insert);
            // The summary text is also the assertion message, so a mismatch shows it.
            Assert.True("3 2 1 0 0" == string.Join(" ", Regex.Matches(summary, @"\d+").Cast<Match>().Select(m => m.Value)), summary); // total, added, skipped new/existing/unknown norm
            // Opened before the two lookups and closed after them, as GetDeviceID requires.
            Program.CompanyDatabase.InitDeviceIDConnection();
            int id = Program.CompanyDatabase.GetDeviceID(no), unnamed = Program.CompanyDatabase.GetDeviceID(no + "X");
            Program.CompanyDatabase.CloseDeviceIdConnection();
            Assert.NotEqual(-1, id);
            Assert.Equal("Czajnik", Program.CompanyDatabase.GetNarzedzie(id.ToString()).nazwa);
            // Both records for that serial became inspections of the same device.
            Assert.Equal(2, CompanyDatabase.GetTotalNumberOfMeasurements(id.ToString()));
            Assert.Equal(-1, unnamed);
        }
        finally
        {
            Close(preview, transfer);
        }
    }

    [Fact]
    public void SendResultsMailsThemAsPdfThroughTheMailClient()
    {
        IAsyncResult transfer;
        FrmPrzegladDanych preview = ReadMeter(Record("T3-M", "Lampa", "09:00"), out transfer);
        try
        {
            // The send button's group is shown only in one customer's variant, never in this build, so its handler is called.
            Assert.False(App.Ui(() => App.Field<Control>(preview, "ribbonGroup4").Visible));
            // The message is then looked for among the .eml files in MAPI.Outbox, and exactly one
            // must name this results file.
            App.Call(preview, "OnSendResultsButton", null, EventArgs.Empty);
            string dpe = Path.GetFileName(App.Field<string>(preview, "Filename"));
            string eml = Directory.GetFiles(MAPI.Outbox, "*.eml").Select(File.ReadAllText).Single(m => m.Contains(dpe));
            Assert.Contains("test.results@mail.example", eml);
            // The attachment is Wyniki_ followed by 8 digits, an underscore and 6 digits, with
            // optional quotes after name=.
            Assert.Matches(@"name=""?Wyniki_\d{8}_\d{6}\.pdf", eml);
            Assert.Contains("JVBERi0", eml); // "%PDF-" in base64
        }
        finally
        {
            Close(preview, transfer);
        }
    }

    [Fact]
    public void DemoModeKeepsFiveRandomRecordsOfALongerReadAndRefusesASecondRead()
    {
        Assert.True(Program.Demo);
        IAsyncResult transfer;
        // Seven records, numbered T3-D1 to T3-D7, which is more than the five that demo mode
        // keeps.
        FrmPrzegladDanych preview = ReadMeter(string.Join(",", Enumerable.Range(1, 7).Select(i => Record("T3-D" + i, "Lampa", "09:0" + i))), out transfer);
        try
        {
            var rows = preview.MeasuringDeviceResults.Table.Rows.Cast<System.Data.DataRow>().ToList();
            Assert.Equal(5, rows.Select(r => r["POM_NR_BADANIA"]).Distinct().Count());
            // Each kept row's number equals the suffix of its device number, so the numbers follow
            // the record positions and no row was mixed with another.
            Assert.All(rows, r => Assert.Equal("T3-D" + r["POM_NR_BADANIA"], r["POM_NrIdentUrzadenia"]));

            // With rows in the file, reading again is refused and opens no download window.
            IAsyncResult again = App.Begin(preview, "onButtonParse_Click", null, EventArgs.Empty);
            Assert.Contains(Program.lang.ReadString("Errors", "ErrorLimit", "!!!"), App.AnswerMessageBox());
            App.End(preview, again);
            Assert.Empty(App.OpenForms().OfType<frmOdczytDanych>());
            Assert.Equal(5, preview.MeasuringDeviceResults.Count);
        }
        finally
        {
            Close(preview, transfer);
        }
    }

    [Fact]
    public void ParseJoinsTheAddressAndDerivesProtectionClassSubLeakageAndMeterName()
    {
        Assert.NotNull(App.Main);
        bool opened;
        // Parses without any window. App.Main is touched first so that the program, its settings
        // and the language file are loaded.
        var results = new ResultsParser(Path.Combine(Path.GetTempPath(), "T3-" + Guid.NewGuid().ToString("N") + ".dpe"), true, out opened);
        Assert.True(opened);
        // MeterInfo is shared program state, so it is restored in finally. During the parse it
        // supplies the meter column, here Tester 7.
        string meterInfo = Program.Settings.MeterInfo;
        Program.Settings.MeterInfo = "Tester 7";
        try
        {
            // The address joins the location and the user with a space, giving "Biuro Jan". The
            // second row has only a building, so it becomes " Hala". The first row gives no probe
            // limit, so its sub-leakage value and limit fill the probe columns instead of 9mA. The
            // protection class comes out as k1 for the row with an earth bond result and as k2 for
            // the row without one.
            Assert.Equal("OK", results.Parse(new List<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "Miernik", "METREL Metrel" }, { "Location", "Biuro" }, { "NameUser", "Jan" }, { "EarthBondTest", "0.05Ω" },
                    { "SubLeakageTest", "0.2mA" }, { "SubLeakageLimits", "<0.75mA" }, { "SubLeakageTestProbe", "9mA" } },
                new Dictionary<string, string> { { "NameBuilding", "Hala" }, { "SubLeakageTestProbe", "0.3mA" }, { "SubLeakageTestProbeLimits", "<0.5mA" } },
            }));
        }
        finally
        {
            Program.Settings.MeterInfo = meterInfo;
        }
        var rows = results.Table.Rows;
        // Read from the language file, so the expected text does not depend on the language in
        // use.
        string k1 = Program.Lang.langfile.ReadString("KlasaBezpieczenstwa", "k1"), k2 = Program.Lang.langfile.ReadString("KlasaBezpieczenstwa", "k2");
        Assert.Equal("1|Tester 7|N13|Biuro Jan|" + k1 + "|0.2mA|<0.75mA", string.Join("|", new[] { "POM_NR_BADANIA", "POM_MIERNIK", "POM_Norma", "POM_AdresKlienta", "POM_ProtectionClass", "POM_MW_SubLeakageTestProbe", "POM_GW_SubLeakageTestProbe" }.Select(c => rows[0][c])));
        Assert.Equal("2| Hala|" + k2 + "|0.3mA|<0.5mA", string.Join("|", new[] { "POM_NR_BADANIA", "POM_AdresKlienta", "POM_ProtectionClass", "POM_MW_SubLeakageTestProbe", "POM_GW_SubLeakageTestProbe" }.Select(c => rows[1][c])));
    }
}
