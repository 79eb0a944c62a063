// Stand-in for the GDI+ side of MigraDoc's rendering, which MigraDocCore lacks: an XGraphics renderer
// that paints what MigraDocCore's DocumentRenderer draws onto a System.Drawing Graphics (in points).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Fonts;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;

namespace MigraDoc.Rendering
{
    /// <summary>
    /// Implements PdfSharpCore's renderer interface on a System.Drawing Graphics. RenderPage wraps
    /// a new instance in an XGraphics sized to the page in points, and the DocumentRenderer draws
    /// through it. Each drawing call turns its doubles into floats and builds a GDI+ pen, brush or
    /// font that it disposes before returning. Save and BeginContainer store GDI+ state keyed by
    /// the object later passed to Restore or EndContainer. Bitmaps made from XImages are cached per
    /// instance and disposed in Close.
    /// </summary>
    class GdiRenderer : IXGraphicsRenderer
    {
        static GdiRenderer()
        {
            if (ImageSource.ImageSourceImpl == null)
                ImageSource.ImageSourceImpl = new ImageSharpImageSource<Rgba32>();
            // PdfSharpCore takes a resolver only before its first font; after a PDF export the default one stays.
            if (Directory.Exists(LiberationResolver.Folder))
                try { GlobalFontSettings.FontResolver = new LiberationResolver(); } catch (System.InvalidOperationException) { }
        }

        /// <summary>Runs the static set-up above: image loading and fonts for MigraDocCore's layout.</summary>
        public static void Init() { }

        /// <summary>Paints page (1-based) of the prepared renderer onto g, whose unit is taken to be the point.</summary>
        public static void RenderPage(DocumentRenderer renderer, int page, Graphics g)
        {
            PageInfo info = renderer.FormattedDocument.GetPageInfo(page);
            XGraphics gfx = XGraphics.FromRenderer(new GdiRenderer(g), new XSize(info.Width.Point, info.Height.Point), XGraphicsUnit.Point, XPageDirection.Downwards);
            renderer.RenderPage(gfx, page);
        }


        readonly Graphics g;
        readonly Dictionary<object, GraphicsState> states = new Dictionary<object, GraphicsState>();
        readonly Dictionary<XImage, Bitmap> images = new Dictionary<XImage, Bitmap>();

        GdiRenderer(Graphics g) { this.g = g; }

        static Color C(XColor c) { return Color.FromArgb((int)(c.A * 255), c.R, c.G, c.B); }
        static PointF[] P(XPoint[] points) { return System.Array.ConvertAll(points, p => new PointF((float)p.X, (float)p.Y)); }
        /// <summary>
        /// Only solid brushes give a GDI+ brush; a gradient or other XBrush gives null, so Fill
        /// paints nothing for it, whereas PDFsharp's GDI+ build draws gradient fills.
        /// </summary>
        static Brush B(XBrush brush) { return brush is XSolidBrush s ? new SolidBrush(C(s.Color)) : null; }
        static Pen P(XPen pen)
        {
            if (pen == null) return null;
            Pen p = new Pen(C(pen.Color), (float)pen.Width) { DashStyle = (DashStyle)pen.DashStyle };
            if (pen.DashStyle == XDashStyle.Custom && pen.DashPattern != null)
                p.DashPattern = System.Array.ConvertAll(pen.DashPattern, d => (float)d);
            return p;
        }
        void Fill(XBrush brush, System.Action<Brush> fill) { using (Brush b = B(brush)) if (b != null) fill(b); }
        void Stroke(XPen pen, System.Action<Pen> stroke) { using (Pen p = P(pen)) if (p != null) stroke(p); }

        public void DrawLine(XPen pen, double x1, double y1, double x2, double y2) { Stroke(pen, p => g.DrawLine(p, (float)x1, (float)y1, (float)x2, (float)y2)); }
        public void DrawLines(XPen pen, XPoint[] points) { Stroke(pen, p => g.DrawLines(p, P(points))); }
        public void DrawBezier(XPen pen, double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
        { Stroke(pen, p => g.DrawBezier(p, (float)x1, (float)y1, (float)x2, (float)y2, (float)x3, (float)y3, (float)x4, (float)y4)); }
        public void DrawBeziers(XPen pen, XPoint[] points) { Stroke(pen, p => g.DrawBeziers(p, P(points))); }
        public void DrawCurve(XPen pen, XPoint[] points, double tension) { Stroke(pen, p => g.DrawCurve(p, P(points), (float)tension)); }
        public void DrawArc(XPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle)
        { Stroke(pen, p => g.DrawArc(p, (float)x, (float)y, (float)width, (float)height, (float)startAngle, (float)sweepAngle)); }

        public void DrawRectangle(XPen pen, XBrush brush, double x, double y, double width, double height)
        {
            Fill(brush, b => g.FillRectangle(b, (float)x, (float)y, (float)width, (float)height));
            Stroke(pen, p => g.DrawRectangle(p, (float)x, (float)y, (float)width, (float)height));
        }
        public void DrawRectangles(XPen pen, XBrush brush, XRect[] rects)
        {
            foreach (XRect r in rects) DrawRectangle(pen, brush, r.X, r.Y, r.Width, r.Height);
        }
        public void DrawRoundedRectangle(XPen pen, XBrush brush, double x, double y, double width, double height, double ellipseWidth, double ellipseHeight)
        {
            // The corner ellipse sizes are ignored and square corners are drawn, unlike GDI+
            // XGraphics, which rounds them.
            DrawRectangle(pen, brush, x, y, width, height);
        }
        public void DrawEllipse(XPen pen, XBrush brush, double x, double y, double width, double height)
        {
            Fill(brush, b => g.FillEllipse(b, (float)x, (float)y, (float)width, (float)height));
            Stroke(pen, p => g.DrawEllipse(p, (float)x, (float)y, (float)width, (float)height));
        }
        public void DrawPolygon(XPen pen, XBrush brush, XPoint[] points, XFillMode fillmode)
        {
            Fill(brush, b => g.FillPolygon(b, P(points), (FillMode)fillmode));
            Stroke(pen, p => g.DrawPolygon(p, P(points)));
        }
        public void DrawPie(XPen pen, XBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            Fill(brush, b => g.FillPie(b, (float)x, (float)y, (float)width, (float)height, (float)startAngle, (float)sweepAngle));
            Stroke(pen, p => g.DrawPie(p, (float)x, (float)y, (float)width, (float)height, (float)startAngle, (float)sweepAngle));
        }
        public void DrawClosedCurve(XPen pen, XBrush brush, XPoint[] points, double tension, XFillMode fillmode)
        {
            Fill(brush, b => g.FillClosedCurve(b, P(points), (FillMode)fillmode, (float)tension));
            Stroke(pen, p => g.DrawClosedCurve(p, P(points), (float)tension, (FillMode)fillmode));
        }
        // PdfSharpCore keeps a path's figures to itself: paths and clip paths are not painted.
        public void DrawPath(XPen pen, XBrush brush, XGraphicsPath path) { }
        public void SetClip(XGraphicsPath path, XCombineMode combineMode) { }
        public void ResetClip() { g.ResetClip(); }

        public void DrawString(string s, XFont font, XBrush brush, XRect rect, XStringFormat format)
        {
            FontStyle style = (FontStyle)((int)font.Style & 15);
            using (Font f = new Font(font.FontFamily.Name, (float)font.Size, style, GraphicsUnit.World))
            {
                StringFormat sf = StringFormat.GenericTypographic;
                SizeF size = g.MeasureString(s, f, PointF.Empty, sf);
                double x = rect.X, y = rect.Y;
                if (format.Alignment == XStringAlignment.Center) x += (rect.Width - size.Width) / 2;
                else if (format.Alignment == XStringAlignment.Far) x += rect.Width - size.Width;
                if (format.LineAlignment == XLineAlignment.BaseLine) y -= f.Size * f.FontFamily.GetCellAscent(style) / f.FontFamily.GetEmHeight(style);
                else if (format.LineAlignment == XLineAlignment.Center) y += (rect.Height - size.Height) / 2;
                else if (format.LineAlignment == XLineAlignment.Far) y += rect.Height - size.Height;
                Fill(brush, b => g.DrawString(s, f, b, (float)x, (float)y, sf));
            }
        }

        Bitmap Bitmap(XImage image)
        {
            if (!images.TryGetValue(image, out Bitmap bmp))
                images[image] = bmp = new Bitmap(image.AsBitmap());
            return bmp;
        }
        public void DrawImage(XImage image, double x, double y, double width, double height)
        {
            g.DrawImage(Bitmap(image), (float)x, (float)y, (float)width, (float)height);
        }
        public void DrawImage(XImage image, XRect destRect, XRect srcRect, XGraphicsUnit srcUnit)
        {
            g.DrawImage(Bitmap(image), new RectangleF((float)destRect.X, (float)destRect.Y, (float)destRect.Width, (float)destRect.Height),
                new RectangleF((float)srcRect.X, (float)srcRect.Y, (float)srcRect.Width, (float)srcRect.Height), GraphicsUnit.Pixel);
        }

        public void Save(XGraphicsState state) { states[state] = g.Save(); }
        public void Restore(XGraphicsState state) { g.Restore(states[state]); }
        /// <summary>
        /// This only saves the state; the destination and source rectangles and the unit are not
        /// turned into a transform as an XGraphics container does.
        /// </summary>
        public void BeginContainer(XGraphicsContainer container, XRect dstrect, XRect srcrect, XGraphicsUnit unit) { states[container] = g.Save(); }
        public void EndContainer(XGraphicsContainer container) { g.Restore(states[container]); }
        public void AddTransform(XMatrix m, XMatrixOrder order)
        {
            using (Matrix matrix = new Matrix((float)m.M11, (float)m.M12, (float)m.M21, (float)m.M22, (float)m.OffsetX, (float)m.OffsetY))
                g.MultiplyTransform(matrix, order == XMatrixOrder.Append ? MatrixOrder.Append : MatrixOrder.Prepend);
        }
        public void WriteComment(string comment) { }
        public void Close()
        {
            foreach (Bitmap bmp in images.Values) bmp.Dispose();
        }
    }

    /// <summary>Gives the PDF layout the metrics of the Liberation fonts that stand for Arial and its kin here.</summary>
    class LiberationResolver : FontResolver
    {
        public const string Folder = "/usr/share/fonts/truetype/liberation2";
        public override FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string name = familyName.StartsWith("Times") ? "Liberation Serif" : familyName.StartsWith("Courier") ? "Liberation Mono" : "Liberation Sans";
            return base.ResolveTypeface(name, isBold, isItalic) ?? base.ResolveTypeface(familyName, isBold, isItalic);
        }
    }
}
