// Stand-in for the Zen.Barcode library: the Code 128 drawer the program calls, drawing through ZXing.Net.
// Code 128 always carries its mod-103 check symbol.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Zen.Barcode
{
    public static class BarcodeDrawFactory
    {
        public static Code128BarcodeDraw Code128WithChecksum { get; } = new Code128BarcodeDraw();
    }

    public class Code128BarcodeDraw
    {
        // Bars one pixel per module, maxBarHeight pixels high; an empty text gives a blank image.
        public Image Draw(string text, int maxBarHeight)
        {
            if (string.IsNullOrEmpty(text))
            {
                Bitmap blank = new Bitmap(1, maxBarHeight);
                using (Graphics g = Graphics.FromImage(blank))
                    g.Clear(Color.White);
                return blank;
            }
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Height = maxBarHeight, Width = 1, Margin = 0, PureBarcode = true }
            };
            // A copy: libgdiplus frees ZXing's own bitmap twice when it is rotated later.
            return new Bitmap(writer.Write(text));
        }
    }
}
