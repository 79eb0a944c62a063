using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PAT;
using PAT.Dane;
using BarCodeGenerator;
using LabelPrinter;
using MigraDoc.Rendering.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using PAT.Wydruk;
using Xunit;
using ZXing;

// Printing as the user starts it from the main window's print menu: stickers, labels and
// label barcodes, the barcode sheet, for the devices selected in the grid.
public class PrintingTests
{
    // Adds devices named <name>1.. (with a barcode when given, and an inspection with the given
    // result when given), finds them by name in the main window and selects them all.
    static (string Name, string[] Ids) ShowNewDevices(string name, params (string BarCode, string Result)[] devices)
    {
        name += DateTime.Now.Ticks;
        var ids = new List<string>();
        App.Ui(() =>
        {
            for (int i = 0; i < devices.Length; i++)
            {
                var device = new DeviceInfo { nazwa = name + (i + 1), NumerSeryjny = "SN" + (i + 1) + name, NumerEwidencyjny = "EN" + (i + 1), ID_Wydzialu = "-1", BarCode = devices[i].BarCode ?? "", DataKolejnegoBadania = "2030-01-01", Norma = "N1" };
                Assert.True(Program.CompanyDatabase.AddDevice(device));
                ids.Add(Program.CompanyDatabase.GetLastAddedDeviceID().ToString());
                if (devices[i].Result == null) continue;
                var inspection = new DataStorage();
                foreach (var f in new[] { ("POM_Norma", "N1"), ("POM_NR_BADANIA", ""), ("POM_DataPomiaru2", "2025-01-0" + (i + 1)), ("POM_DataKolejnegoBadania", "2026-01-01"), ("POM_TF_TUZWP", devices[i].Result) })
                    inspection.AddField(f.Item1, f.Item2);
                Assert.True(new Measurements(ids[i]).AddMeasurement(ref inspection));
            }
            App.Field<Control>(App.Main, "TextboxName").Text = name;
            App.Main.RunFindDevicesOrInspections();
            App.Call(App.Main, "CreateLastMeasurementDataCacheHandler");
            Grid.SelectAll();
        });
        return (name, ids.ToArray());
    }

    static DataGridView Grid { get { return App.Field<DataGridView>(App.Main, "Dgv"); } }

    static void ClearSearch()
    {
        App.Ui(() => { App.Field<Control>(App.Main, "TextboxName").Text = ""; App.Main.RunFindDevicesOrInspections(); });
    }

    // The sheet the program's table holds: the texts of the filled cells by (row, column).
    static Dictionary<(int, int), string> Cells(Document document)
    {
        Table table = (Table)document.Sections[0].Elements[0];
        var cells = new Dictionary<(int, int), string>();
        for (int r = 0; r < table.Rows.Count; r++)
            for (int c = 0; c < table.Columns.Count; c++)
            {
                var texts = table.Rows[r][c].Elements.OfType<Paragraph>().SelectMany(p => p.Elements.OfType<Text>()).Select(t => t.Content);
                if (table.Rows[r][c].Elements.Count > 0) cells[(r, c)] = Regex.Replace(string.Join(" ", texts), " +", " ");
            }
        return cells;
    }

    // Answers Mono's print dialog with its own OK button and waits for the PDF the cups-pdf
    // queue writes; returns its text.
    static string PrintToQueue(Control form, string handler)
    {
        string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        string[] before = Directory.GetFiles(folder, "*.pdf");
        var started = App.Begin(form, handler, null, EventArgs.Empty);
        if (handler != "ButtonPrint_Click")
        {
            Form dialog = null;
            App.Until(() => (dialog = App.OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible)) != null);
            dialog.Invoke(new Action(() => ((Button)dialog.AcceptButton).PerformClick()));
        }
        App.End(form, started);
        string text = "";
        App.Until(() =>
        {
            // cups-pdf writes the file in steps: wait until its text can be read.
            string pdf = Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault();
            if (pdf == null) return false;
            Process read = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            text = read.StandardOutput.ReadToEnd();
            return text.Trim().Length > 0;
        }, 60);
        return text;
    }

    [Fact]
    public void StickersJobPreviewsTheTestedDevicesFromTheChosenSlotAndPrintsThem()
    {
        string name = ShowNewDevices("Sticker", (null, "True"), (null, "False"), (null, null)).Name;
        var started = App.Begin(App.Main, "onButtonStickers_Click", null, EventArgs.Empty);
        frmStikerNumber number = App.WaitForm<frmStikerNumber>();
        number.Invoke(new Action(() => App.Field<NumericUpDown>(number, "ColumnCounter").Value = 4));
        App.Call(number, "ButtonOk_Click", null, EventArgs.Empty);
        frmStickers stickers = App.WaitForm<frmStickers>();
        try
        {
            var cells = Cells(App.Field<DocumentPreview>(stickers, "documentPreview1").Document);
            // Column 4 of row 1, then column 1 of row 2 (text, then image and result); the device
            // without an inspection gets no sticker.
            Assert.Equal(new[] { (0, 9), (0, 10), (1, 0), (1, 1) }, cells.Keys.OrderBy(k => k));
            Assert.All(new[] { "SN1" + name, "SN2" + name }, sn => Assert.Contains(sn, cells[(0, 9)] + cells[(1, 0)]));
            Assert.Equal(new[] { "WYNIK NEGATYWNY", "WYNIK POZYTYWNY" }, new[] { cells[(0, 10)], cells[(1, 1)] }.OrderBy(t => t));
            // The long serial numbers wrap in the narrow cells of the PDF: the short inventory numbers don't.
            string printed = PrintToQueue(stickers, "printToolStripMenuItem_Click");
            Assert.Contains("EN1", printed);
            Assert.Contains("EN2", printed);
        }
        finally
        {
            stickers.Invoke(new Action(stickers.Close));
            App.End(App.Main, started);
            ClearSearch();
        }
    }

    [Fact]
    public void LabelsJobPreviewsPatAndBarcodeLabelsOnTheLabelPrinterAndPrintsThem()
    {
        var (name, ids) = ShowNewDevices("Label", (null, "True"), ("L-" + DateTime.Now.Ticks % 100000, null));
        var started = App.Begin(App.Main, "onButtonLabels_Click", null, EventArgs.Empty);
        LabelsPreviewWindow window = App.WaitForm<LabelsPreviewWindow>();
        Assert.Equal("Brother QL-570", (string)window.Invoke(new Func<string>(() => window.Text)));
        var labels = App.Field<IList<ILabel>>(window, "labels").OrderBy(l => l.GetTextLines()[0]).ToList();
        Assert.Equal("Urządzenie:" + name + "1", labels[0].GetTextLines()[0]);
        // The tested device gets the pass image and text, the untested one neither.
        Assert.Equal(new[] { 1, 0 }, labels.Select(l => l.GetImages().Count));
        Assert.Equal("Wynik badania: pozytywny", labels[0].GetTextLines().Last());
        Assert.Contains(name + "2", PrintToQueue(window, "ButtonPrint_Click"));
        window.Invoke(new Action(window.Close));
        App.End(App.Main, started);

        // Barcode labels: each carries its device's Code 128, the one without a code gets the next.
        started = App.Begin(App.Main, "onButtonPrintLabelBarcodes_Click", null, EventArgs.Empty);
        window = App.WaitForm<LabelsPreviewWindow>();
        var reader = new BarcodeReader { Options = { TryHarder = true, PossibleFormats = new[] { BarcodeFormat.CODE_128 } } };
        var printed = App.Field<IList<ILabel>>(window, "labels").Select(l => new System.Drawing.Bitmap(l.GetImages()[0])).Select(bars =>
        {
            // The bars (a pixel a module, turned for the label) upright, twice as wide, with a quiet zone beside them.
            if (bars.Width > bars.Height) bars.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
            var image = new System.Drawing.Bitmap(bars.Width * 2 + 40, bars.Height);
            using (var g = System.Drawing.Graphics.FromImage(image))
            {
                g.Clear(System.Drawing.Color.White);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                g.DrawImage(bars, new System.Drawing.Rectangle(20, 0, bars.Width * 2, bars.Height));
            }
            return reader.Decode(image)?.Text;
        });
        string[] stored = ids.Select(id => App.Ui(() => Program.CompanyDatabase.GetNarzedzie(id).BarCode)).ToArray();
        Assert.Matches("^[0-9]{7}$", stored[0]);
        Assert.Equal(stored.OrderBy(c => c), printed.OrderBy(c => c));
        window.Invoke(new Action(window.Close));
        App.End(App.Main, started);
        ClearSearch();
    }

    [Fact]
    public void BarcodeSheetJobGivesTheDevicesWithoutABarcodeTheNextNumbersAndShowsThemAll()
    {
        int max = App.Ui(() => Program.CompanyDatabase.GetMaxBarcode());
        var (_, ids) = ShowNewDevices("Sheet", (null, "True"), ("S-" + DateTime.Now.Ticks % 100000, null), (null, null));
        var started = App.Begin(App.Main, "onButtonPrintBarcodes_Click", null, EventArgs.Empty);
        FormBarcodes sheet = App.WaitForm<FormBarcodes>();
        var codes = App.Field<List<ClassBarcode>>(sheet, "codes");
        string[] stored = ids.Select(id => App.Ui(() => Program.CompanyDatabase.GetNarzedzie(id).BarCode)).ToArray();
        // Codes that are not numbers don't count; the new ones are the next numbers, seven digits.
        Assert.Equal(new[] { (max + 1).ToString("D7"), (max + 2).ToString("D7") }, new[] { stored[0], stored[2] }.OrderBy(c => c));
        Assert.Equal(stored.OrderBy(c => c), codes.Select(c => c.Code).OrderBy(c => c));
        // The tested device's sticker tells its last result.
        Assert.Equal("Wynik badania: pozytywny", codes.Single(c => c.Code == stored[0]).TestResult);
        sheet.Invoke(new Action(sheet.Close));
        App.End(App.Main, started);
        ClearSearch();
    }

    [Fact]
    public void LabelsWithTheLogoSettingCarryTheLogoAndTheResultAsAHeading()
    {
        ShowNewDevices("Logo", (null, "False"), (null, null));
        App.Ui(() => Program.Settings.PrintLogo = true);
        try
        {
            var started = App.Begin(App.Main, "onButtonLabels_Click", null, EventArgs.Empty);
            LabelsPreviewWindow window = App.WaitForm<LabelsPreviewWindow>();
            IList<ILabel> labels = App.Field<IList<ILabel>>(window, "labels");
            // The 16 x 16 logo instead of the result image, and the result as a heading; the untested device's label tells no result.
            Assert.All(labels, label => Assert.Equal(new System.Drawing.Size(16, 16), label.GetImages().Single().Size));
            Assert.Single(labels, label => label.GetTextLines().Contains("_Wynik badania: negatywny"));
            Assert.Single(labels, label => !label.GetTextLines().Any(line => line.StartsWith("_")));
            window.Invoke(new Action(window.Close));
            App.End(App.Main, started);
        }
        finally
        {
            App.Ui(() => Program.Settings.PrintLogo = false);
            ClearSearch();
        }
    }
}
