// Stand-in for MigraDoc.Rendering.Forms (DocumentPreview, Zoom), which MigraDocCore lacks: shows one
// page of a MigraDocCore document, laid out by its DocumentRenderer, painted through GdiRenderer.
using System;
using System.Drawing;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.IO;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using Color = System.Drawing.Color;

namespace MigraDoc.Rendering.Forms
{
    /// <summary>
    /// Shows one page of a MigraDocCore document in a scrolling panel. Setting Document or Ddl
    /// prepares a DocumentRenderer and returns to page 1. Each change of Page, Zoom or ZoomPercent,
    /// and each resize, resets the scroll area to the page size in points times PixelsPerPoint,
    /// plus the gap on each side, and repaints. OnPaint draws a page-coloured rectangle, centred
    /// across the width when it fits, and has GdiRenderer paint the page into it under that scale.
    /// </summary>
    public enum Zoom { BestFit = -1, FullPage = -3, OriginalSize = -4, Percent25 = 25, Percent50 = 50, Percent150 = 150, Percent200 = 200 }

    public class DocumentPreview : Panel
    {
        static DocumentPreview() { GdiRenderer.Init(); }

        private Document document;
        private DocumentRenderer renderer;
        private int page = 1;
        private Zoom zoom = Zoom.FullPage;
        private int zoomPercent = 100;
        private const int Gap = 10;

        public DocumentPreview()
        {
            DoubleBuffered = true;
            AutoScroll = true;
        }

        public Color DesktopColor { get; set; } = SystemColors.ControlDark;
        public Color PageColor { get; set; } = Color.White;
        /// <summary>Page size in points, used until a document is shown.</summary>
        public Size PageSize { get; set; } = new Size(595, 842);
        public XPrivateFontCollection PrivateFonts { get; set; }

        public Document Document
        {
            get { return document; }
            set
            {
                document = value;
                renderer = null;
                if (value != null)
                {
                    renderer = new DocumentRenderer(value);
                    renderer.PrepareDocument();
                }
                page = 1;
                UpdateView();
            }
        }

        /// <summary>The document as DDL text.</summary>
        public string Ddl
        {
            get { return document == null ? null : DdlWriter.WriteToString(document); }
            set { Document = value == null ? null : DdlReader.DocumentFromString(value); }
        }

        public DocumentRenderer Renderer { get { return renderer; } }

        public int PageCount { get { return renderer == null ? 0 : renderer.FormattedDocument.PageCount; } }

        /// <summary>One-based number of the page shown.</summary>
        public int Page
        {
            get { return page; }
            set { page = Math.Max(1, Math.Min(value, PageCount)); UpdateView(); }
        }

        public void NextPage() { Page = page + 1; }
        public void PrevPage() { Page = page - 1; }

        public Zoom Zoom
        {
            get { return zoom; }
            set { zoom = value; UpdateView(); }
        }

        public int ZoomPercent
        {
            get { return (int)Math.Round(PixelsPerPoint() * 72 / DeviceDpi() * 100); }
            set { zoomPercent = value; zoom = (Zoom)0; UpdateView(); }
        }

        private SizeF PagePoints()
        {
            if (PageCount == 0) return PageSize;
            PageInfo info = renderer.FormattedDocument.GetPageInfo(page);
            return new SizeF((float)info.Width.Point, (float)info.Height.Point);
        }

        private float DeviceDpi()
        {
            using (Graphics g = CreateGraphics()) return g.DpiX;
        }

        /// <summary>Pixels per point at the current zoom.</summary>
        private float PixelsPerPoint()
        {
            SizeF p = PagePoints();
            float fitWidth = (ClientSize.Width - 2 * Gap) / p.Width, fitPage = Math.Min(fitWidth, (ClientSize.Height - 2 * Gap) / p.Height);
            switch (zoom)
            {
                case Zoom.BestFit: return Math.Max(fitWidth, 0.01f);
                case Zoom.FullPage: return Math.Max(fitPage, 0.01f);
                case Zoom.OriginalSize: return DeviceDpi() / 72;
                case 0: return DeviceDpi() / 72 * zoomPercent / 100;
                default: return DeviceDpi() / 72 * (int)zoom / 100;
            }
        }

        private void UpdateView()
        {
            SizeF p = PagePoints();
            float scale = PixelsPerPoint();
            AutoScrollMinSize = new Size((int)(p.Width * scale) + 2 * Gap, (int)(p.Height * scale) + 2 * Gap);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateView();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(DesktopColor);
            SizeF p = PagePoints();
            float scale = PixelsPerPoint();
            float x = Math.Max(Gap, (ClientSize.Width - p.Width * scale) / 2) + AutoScrollPosition.X, y = Gap + AutoScrollPosition.Y;
            using (Brush b = new SolidBrush(PageColor))
                g.FillRectangle(b, x, y, p.Width * scale, p.Height * scale);
            if (PageCount == 0) return;
            g.PageUnit = GraphicsUnit.Pixel;
            g.TranslateTransform(x, y);
            g.ScaleTransform(scale, scale);
            GdiRenderer.RenderPage(renderer, page, g);
        }
    }
}
