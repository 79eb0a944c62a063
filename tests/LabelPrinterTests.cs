using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using LabelPrinter;
using LabelPrinter.Classes;
using Xunit;

// The label printer (002) as FrmMain drives it: LabelsPreviewWindow finds the Brother queue
// (tests/printer.sh sets up the cups-pdf queue "Brother QL-570"), builds one page per label and
// shows them; the shown document is then printed through a preview controller.
public class LabelPrinterTests
{
    // Mono posts every background worker's completion to the thread that made the first control:
    // the program starts before these forms are made on the test thread, so that is its UI thread.
    public LabelPrinterTests()
    {
        Assert.NotNull(App.Main);
    }

    static PrintPreviewControl Find(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            PrintPreviewControl found = c as PrintPreviewControl ?? Find(c);
            if (found != null) return found;
        }
        return null;
    }

    static bool HasInk(Image page)
    {
        Bitmap bmp = new Bitmap(page);
        for (int y = 0; y < bmp.Height; y += 2)
            for (int x = 0; x < bmp.Width; x += 2)
                if (bmp.GetPixel(x, y).GetBrightness() < 0.5f) return true;
        return false;
    }

    [Theory]
    [InlineData(LabelType.Pat)]
    [InlineData(LabelType.Barcode)]
    public void PreviewBuildsOneLabelPagePerDeviceAndPrintsThem(LabelType type)
    {
        var labels = new List<ILabel>();
        foreach (string device in new[] { "Drill", "Kettle", "Heater" })
        {
            PrintLabel label = new PrintLabel();
            label.AddTextLine("Device:" + device);
            label.AddTextLine("_Result: OK");
            label.AddImage(type == LabelType.Barcode ? new Bitmap(new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.CODE_128 }.Write(device)) : StandartImages.TestOK);
            labels.Add(label);
        }
        LabelsPreviewWindow window = new LabelsPreviewWindow(type, labels, "en");
        string title = null;
        PreviewPageInfo[] pages = null;
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            title = window.Text;
            PrintDocument document = Find(window).Document;
            PreviewPrintController controller = new PreviewPrintController();
            document.PrintController = controller;
            document.Print();
            pages = controller.GetPreviewPageInfo();
            window.Close();
        };
        timer.Start();
        Assert.Equal(DialogResult.No, window.ShowPreview(null));
        Assert.Equal("Brother QL-570", title);
        Assert.Equal(3, pages.Length);
        Assert.All(pages, p => Assert.True(HasInk(p.Image)));
    }
}
