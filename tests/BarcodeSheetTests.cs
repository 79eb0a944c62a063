using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using BarCodeGenerator;
using MigraDoc.Rendering.Forms;
using MigraDoc.Rendering.Printing;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using Xunit;
using ZXing;

// The barcode sheet (001) as FrmMain opens it: FormBarcodes lays the codes out on an A4 sticker
// grid, shows it in the MigraDoc preview stand-in and prints it through MigraDocPrintDocument.
public class BarcodeSheetTests
{
    // Mono posts every background worker's completion to the thread that made the first control:
    // the program starts before these forms are made on the test thread, so that is its UI thread.
    public BarcodeSheetTests()
    {
        Assert.NotNull(App.Main);
    }

    static T Find<T>(Control parent) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            T found = c as T ?? Find<T>(c);
            if (found != null) return found;
        }
        return null;
    }

    static List<ClassBarcode> Codes(int count)
    {
        return Enumerable.Range(1, count).Select(i => new ClassBarcode(i.ToString("0000000")) { Name = "Drill", SN = "SN" + i }).ToList();
    }

    // Sticker cells (table row, column) holding a barcode, with their texts.
    static List<(int Row, int Col, string Text, Shape Image)> Stickers(Document doc)
    {
        Table table = (Table)doc.Sections[0].Elements[0];
        var found = new List<(int, int, string, Shape)>();
        for (int r = 0; r < table.Rows.Count; r++)
            for (int c = 0; c < table.Columns.Count; c++)
            {
                Cell cell = table.Rows[r][c];
                if (cell.Elements.Count == 0) continue;
                var para = (Paragraph)cell.Elements[1];
                found.Add((r, c, string.Concat(para.Elements.OfType<MigraDocCore.DocumentObjectModel.Text>().Select(t => t.Content)), (Shape)cell.Elements[0]));
            }
        return found;
    }

    [Fact]
    public void SheetHoldsOneBarcodePerCodeOverTwoPagesAndPrintsThem()
    {
        using (FormBarcodes form = new FormBarcodes(Codes(50), "en", null))
        {
            DocumentPreview preview = Find<DocumentPreview>(form);
            var stickers = Stickers(preview.Document);
            Assert.Equal(50, stickers.Count);
            Assert.Equal("Drill; SN7", stickers[6].Text);
            // 50 stickers need 13 rows of 21 mm; an A4 page takes 12.
            Assert.Equal(2, preview.PageCount);

            MigraDocPrintDocument print = new MigraDocPrintDocument(preview.Renderer);
            PreviewPrintController controller = new PreviewPrintController();
            print.PrintController = controller;
            print.Print();
            PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
            Assert.Equal(2, pages.Length);
            Assert.All(pages, p => Assert.True(p.Image.Width > 0));
            // On screen at 200 % the first sticker carries a readable Code 128 of the first code.
            preview.Zoom = Zoom.Percent200;
            Bitmap screen = new Bitmap(600, 400);
            preview.Size = screen.Size;
            preview.DrawToBitmap(screen, new Rectangle(Point.Empty, screen.Size));
            Result result = new BarcodeReader { Options = { TryHarder = true, PossibleFormats = new[] { BarcodeFormat.CODE_128 } } }.Decode(screen);
            Assert.Equal("0000001", result?.Text);
        }
    }

    [Fact]
    public void StartCellSkipsCellsAndWrapsToTheNextRow()
    {
        using (FormBarcodes form = new FormBarcodes(Codes(3), "en", null))
        {
            ((NumericUpDown)form.Controls.Find("NumericUpDownColumn", true)[0]).Value = 4;
            ((NumericUpDown)form.Controls.Find("NumericUpDownRow", true)[0]).Value = 2;
            var stickers = Stickers(Find<DocumentPreview>(form).Document);
            // Column 4 of row 2, then columns 1 and 2 of row 3 (sticker columns sit at 0, 2, 4, 6).
            Assert.Equal(new[] { (1, 6), (2, 0), (2, 2) }, stickers.Select(s => (s.Row, s.Col)));
        }
    }

    [Fact]
    public void TextJoinsTheFilledFieldsAndAStickerWithoutTextGetsTheTallerBarcode()
    {
        var codes = new List<ClassBarcode> { new ClassBarcode("123"), new ClassBarcode("456") { Name = "Kettle", TestResult = "OK" } };
        using (FormBarcodes form = new FormBarcodes(codes, "en", null))
        {
            var stickers = Stickers(Find<DocumentPreview>(form).Document);
            Assert.Equal(new[] { "", "Kettle; OK" }, stickers.Select(s => s.Text));
            Assert.Equal(new[] { 17.0, 14.0 }, stickers.Select(s => System.Math.Round(s.Image.Height.Millimeter)));
        }
    }
}
