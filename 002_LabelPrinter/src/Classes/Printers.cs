/*
 * Holds the printer model strings, which are matched by substring, and a base class that turns a
 * print page event into an integer drawing rectangle. The preview path takes the visible clip area
 * shifted by the printable-area origin. The printer path starts from the margin bounds and uses
 * the printable size, swapping width and height for the PT9700PC model in landscape.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace LabelPrinter.Classes
{
    struct SupportedPrinters
    {
        public static string BrotherPT9700PC = "Brother PT-9700PC";
        public static string BrotherQL580N = "Brother QL-580N";
        public static string BrotherQL570 = "Brother QL-570";
        public static string BrotherQL720 = "Brother QL-720NW";
    }

    class BrotherLabelsGenerator
    {
        protected Rectangle GetPrintableBounds(PrintPageEventArgs e, Graphics g, bool preview)
        {
            Rectangle pBounds;
            if (preview)
            {
                pBounds = RectangleFtoRectangle(g.VisibleClipBounds);
                Point location = pBounds.Location;
                pBounds.Location = new Point((int)(location.X + e.PageSettings.PrintableArea.X), (int)(pBounds.Location.Y + e.PageSettings.PrintableArea.Y));
            }
            else
            {
                Rectangle marginBounds = e.MarginBounds;
                // Mono on CUPS reports an empty printable area; the margin bounds stand for it then.
                RectangleF printableArea = e.PageSettings.PrintableArea.IsEmpty ? marginBounds : e.PageSettings.PrintableArea;
                // The offsets of -2 and -3 and the 1-unit shrink are fixed values, and the sizes
                // truncate toward zero.
                pBounds = new Rectangle(marginBounds.X - 2, e.MarginBounds.Y - 3, (int)(printableArea.Width - 1f), (int)(printableArea.Height - 1f));
                if (e.PageSettings.PrinterSettings.PrinterName.Contains(SupportedPrinters.BrotherPT9700PC) && e.PageSettings.Landscape)
                {
                    pBounds = new Rectangle(pBounds.X, pBounds.Y, pBounds.Height, pBounds.Width);
                }
            }
            return pBounds;
        }

        protected Rectangle RectangleFtoRectangle(RectangleF rectangleF)
        {
            // The casts truncate toward zero, so 10.9 becomes 10 and -0.5 becomes 0.
            return new Rectangle((int)rectangleF.X, (int)rectangleF.Y, (int)rectangleF.Width, (int)rectangleF.Height);
        }
    }
}
