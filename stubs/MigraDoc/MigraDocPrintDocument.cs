// Stand-in for MigraDoc.Rendering.Printing.MigraDocPrintDocument, which MigraDocCore lacks: prints the
// pages of a MigraDocCore DocumentRenderer through System.Drawing.Printing, painted by GdiRenderer.
using System.Drawing;
using System.Drawing.Printing;
using MigraDocCore.Rendering;

namespace MigraDoc.Rendering.Printing
{
    public class MigraDocPrintDocument : PrintDocument
    {
        static MigraDocPrintDocument() { GdiRenderer.Init(); }

        private int page, lastPage;

        public MigraDocPrintDocument() { }

        public MigraDocPrintDocument(DocumentRenderer renderer) { Renderer = renderer; }

        public DocumentRenderer Renderer { get; set; }

        /// <summary>The page printed when the print range is Selection.</summary>
        public int SelectedPage { get; set; } = 1;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            page = 1;
            lastPage = Renderer.FormattedDocument.PageCount;
            if (PrinterSettings.PrintRange == PrintRange.Selection)
                page = lastPage = SelectedPage;
            else if (PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                page = System.Math.Max(1, PrinterSettings.FromPage);
                lastPage = System.Math.Min(lastPage, PrinterSettings.ToPage);
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (PrintController.IsPreview)
            {
                // A preview page is a bitmap of 100 pixels an inch (libgdiplus takes points for
                // pixels on bitmaps).
                e.Graphics.PageUnit = GraphicsUnit.Display;
                e.Graphics.ScaleTransform(100f / 72, 100f / 72);
            }
            else
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
            }
            GdiRenderer.RenderPage(Renderer, page, e.Graphics);
            page++;
            e.HasMorePages = page <= lastPage;
        }
    }
}
