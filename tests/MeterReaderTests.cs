using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MeterReader;
using MeterReader.Metrel;
using Xunit;

// The Metrel readers through the base class, as frmOdczytDanych drives them, against the meter
// stand-in (stubs/metrel-meter) on a pseudo-terminal. Mono opens the pty only with the stand-in's
// preload shim (test.sh sets LD_PRELOAD).
public class MeterReaderTests
{
    internal sealed class FakeMeter : IDisposable
    {
        readonly Process proc;
        public readonly string Port;

        public FakeMeter(string json)
        {
            string file = Path.GetTempFileName();
            // Every single quote becomes a double quote, so the test JSON can be written in C#
            // verbatim strings, but no value can contain an apostrophe.
            File.WriteAllText(file, json.Replace('\'', '"'));
            // Resolved from the test assembly's output folder, four directories up, so it depends
            // on that build layout.
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/metrel-meter/metrel_meter.py"));
            proc = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Port = proc.StandardOutput.ReadLine();
        }

        public void Signal(string sig)
        {
            // Passing "STOP" runs "kill -STOP <pid>". Waiting for kill to exit means the signal
            // has been sent before the caller goes on.
            Process.Start("kill", "-" + sig + " " + proc.Id).WaitForExit();
        }

        public void Dispose()
        {
            Signal("CONT");
            Signal("TERM");
            // Gives up after five seconds even if the process is still running.
            proc.WaitForExit(5000);
        }
    }

    // Searches the port and, as the form does, reads the records once the meter is found.
    static List<string> Drive(Meter meter, string port, out MeterReadResult? result)
    {
        var events = new List<string>();
        var done = new ManualResetEventSlim();
        // Stays null when no meter is found, because OnEndReadData never fires then, which the
        // refusal test relies on.
        MeterReadResult? end = null;
        meter.OnSearchCom += p => events.Add("search " + p);
        meter.OnStatusChange += s => events.Add(s);
        meter.OnProgresReadData += (n, count, procent) => events.Add("record " + n);
        meter.OnEndReadData += r => { end = r; done.Set(); };
        meter.OnEndSearch += (found, p, reply) =>
        {
            events.Add(found ? "found " + p + " : " + reply : "not found");
            // Reading is started from inside the search-end handler, so record events always
            // follow the "found" entry. The not-found branch must set done itself, since no read
            // result will come.
            if (found) meter.ReadMeasurePointData(); else done.Set();
        };
        meter.AllowConnection();
        meter.ManualSearch(port);
        // The 30-second bound turns a hung search or read into a failed assertion instead of a
        // stalled test run.
        Assert.True(done.Wait(30000));
        result = end;
        return events;
    }

    /// <summary>
    /// Three records with statuses 1, 2 and 3, in single-quoted JSON that FakeMeter converts.
    /// </summary>
    const string Omega = @"{'Model':'Omega','Serial':'1207','Records':[
 {'Status':1,'NameBuilding':'Hala A','Location':'Biuro','ApplianceNo':'A-001','NameAppliance':'Czajnik','NameUser':'Jan',
  'DateTime':'10:15 03.04.2024','TestCode':'x03100200','RetestDate':'03/04/2025',
  'Tests':[{'F':1,'S':1},{'F':2,'R':[[2,'0.05']]},{'F':3,'R':[[3,'299']]},{'F':6,'R':[[4,'0.31']]}]},
 {'Status':2,'ApplianceNo':'A-002','NameAppliance':'Lampa','DateTime':'11:40 03.04.2024','TestCode':'x04200010',
  'Tests':[{'F':1,'S':2},{'F':9,'R':[[9,'0.5']]}]},
 {'Status':3,'ApplianceNo':'A-003','DateTime':'12:00 04.04.2024','TestCode':'x00000000','Tests':[{'F':8,'S':3}]}]}";

    [Fact]
    public void MetrelMeter_ReadsRecordsOfOmega()
    {
        using (var fake = new FakeMeter(Omega))
        {
            Meter meter = new MetrelMeter();
            MeterReadResult? result;
            var events = Drive(meter, fake.Port, out result);

            // The status and record events arrive only after "found", because reading begins in
            // the search-end handler.
            Assert.Equal(new[] { "search " + fake.Port, "found " + fake.Port + " : Metrel Omega/Beta PAT", "PREPARING",
                "record 1", "record 2", "record 3", "record 4" }, events);
            Assert.Equal(MeterReadResult.OK, result);
            var recs = meter.ExportMeasurePointDataToListDictionary();
            Assert.Equal(3, recs.Count);
            Assert.Equal("METREL Metrel", recs[0]["Miernik"]);
            Assert.Equal("True", recs[0]["StatusPassFailAppliance"]);
            Assert.Equal("Hala A|Biuro|A-001|Czajnik|Jan", string.Join("|", recs[0]["NameBuilding"], recs[0]["Location"], recs[0]["ApplianceNo"], recs[0]["NameAppliance"], recs[0]["NameUser"]));
            Assert.Equal("10:15:00 03.04.24 03042025", recs[0]["Time"] + " " + recs[0]["Date"] + " " + recs[0]["RetestDate"]);
            Assert.Equal("<0.1Ω >1MΩ <0.75mA", recs[0]["EarthBondLimit"] + " " + recs[0]["InsulationLimit"] + " " + recs[0]["LeakageLimits"]);
            Assert.Equal("True 0.05Ω 299MΩ 0.31mA", recs[0]["VisualTest"] + " " + recs[0]["EarthBondTest"] + " " + recs[0]["InsulationTest"] + " " + recs[0]["LeakageTest"]);
            Assert.Equal("False False 0.5KVA <0.50mA", recs[1]["StatusPassFailAppliance"] + " " + recs[1]["VisualTest"] + " " + recs[1]["Power"] + " " + recs[1]["TouchLeakageLimits"]);
            Assert.Equal("True True", recs[2]["StatusPassFailAppliance"] + " " + recs[2]["IecCordTest"]);
        }
    }

    [Fact]
    public void MetrelMeterGT_ReadsRecordsOfGTPlus()
    {
        // The test code is x03 followed by 27 zeros and a final 4, quoted for the JSON.
        string code = "'x03" + new string('0', 27) + "4'";
        using (var fake = new FakeMeter(@"{'Model':'GT-Plus','Records':[
 {'Status':1,'ApplianceNo':'G-1','DateTime':'08:05 01.02.2024','TestCode':" + code + @",'RetestDate':'01/08/2024','TextMake':'Bosch',
  'Tests':[{'F':10,'R':[[10,'1.2']]},{'F':13,'R':[[3,'150']]},{'F':12,'S':1}]},
 {'Status':2,'ApplianceNo':'G-2','DateTime':'09:00 01.02.2024','TestCode':" + code + @",'Tests':[{'F':11,'S':2}]},
 {'Status':0,'ApplianceNo':'G-3','DateTime':'09:30 01.02.2024','TestCode':" + code + @",'Tests':[{'F':14,'R':[[11,'25']]}]}]}"))
        {
            Meter meter = new MetrelMeterGT();
            MeterReadResult? result;
            var events = Drive(meter, fake.Port, out result);

            Assert.Equal("found " + fake.Port + " : MetrelGT+ Omega/Beta PAT", events[1]);
            Assert.Equal(MeterReadResult.OK, result);
            var recs = meter.ExportMeasurePointDataToListDictionary();
            Assert.Equal(3, recs.Count);
            Assert.Equal("True G-1 08:05:00 01.02.24 6 Bosch", string.Join(" ", recs[0]["StatusPassFailAppliance"], recs[0]["ApplianceNo"], recs[0]["Time"], recs[0]["Date"], recs[0]["RetestDate"], recs[0]["TextMake"]));
            Assert.Equal("<0.1Ω 00:01:00 1.2A 150MΩ True", string.Join(" ", recs[0]["EarthBondLimit"], recs[0]["PowerTime"], recs[0]["ClampCurrentTest"], recs[0]["InsulationTestProbe"], recs[0]["RCDt"]));
            Assert.Equal("False False", recs[1]["StatusPassFailAppliance"] + " " + recs[1]["EarthBondTest1"]);
            Assert.Equal("G-3  25ms", recs[2]["ApplianceNo"] + " " + recs[2]["StatusPassFailAppliance"] + " " + recs[2]["SubLeakageTestProbe"]);
        }
    }

    [Fact]
    public void EachReaderRefusesTheOtherModel()
    {
        using (var omega = new FakeMeter("{'Model':'Omega','Records':[]}"))
        using (var gt = new FakeMeter("{'Model':'GT-Plus','Records':[]}"))
        {
            MeterReadResult? result;
            // Index 1 is checked because index 0 is always the "search <port>" entry.
            Assert.Equal("not found", Drive(new MetrelMeterGT(), omega.Port, out result)[1]);
            Assert.Equal("not found", Drive(new MetrelMeter(), gt.Port, out result)[1]);
            // Checks the result of the previous Drive on the GT-Plus port, where reading never
            // started.
            Assert.Null(result);
            Assert.StartsWith("found", Drive(new MetrelMeter(), omega.Port, out result)[1]);
        }
    }

    [Fact]
    public void SearchTimesOutWhenNothingAnswers()
    {
        using (var fake = new FakeMeter(Omega))
        {
            fake.Signal("STOP");
            var watch = Stopwatch.StartNew();
            MeterReadResult? result;
            var events = Drive(new MetrelMeter(), fake.Port, out result);

            Assert.Equal(new[] { "search " + fake.Port, "not found" }, events);
            // At least four seconds elapsed, so "not found" came from waiting out a timeout rather
            // than from an immediate failure.
            Assert.True(watch.ElapsedMilliseconds >= 4000);
        }
    }
}
