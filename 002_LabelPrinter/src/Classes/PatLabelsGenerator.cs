/*
 * Builds a PrintDocument that draws one label per page on a Brother label printer, with text lines
 * from the top left and the first image, if any, scaled to fit. The constructor picks a printer
 * name once, asking the user only when several supported printers are installed. GenerateDocument
 * uses that name when the default printer isn't supported, and returns null after a message if
 * neither printer is. Printing runs through the PrintDocument events: BeginPrint records whether
 * output goes to a preview, and each PrintPage draws the label at currentPage and advances it. The
 * label list and page counter live on the generator, so every document it makes shares them.
 */
using LabelPrinter;
using LabelPrinter.Lang;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LabelPrinter.Classes
{
    class PatLabelsGenerator : BrotherLabelsGenerator, ILabelsGenerator
    {
        private IList<ILabel> labelsCollection;
        private PrintDocument document;
        /// <summary>
        /// Index of the next label to draw; PrintPage resets it to 0 after the last label, so a
        /// later print or preview of the same document starts over.
        /// </summary>
        private int currentPage = 0;
        /// <summary>
        /// Supported printer found at construction, or null when none was found or the dialog
        /// recorded no selection.
        /// </summary>
        private string printerName;
        /// <summary>
        /// Passed to GetPrintableBounds; each BeginPrint sets it before any page is drawn.
        /// </summary>
        private bool previewMode = true;

        public PatLabelsGenerator() : base()
        {
            printerName = SearchForBrotherPrintersInstalled();
        }

        /// <summary>
        /// Matches installed printer names by substring against the supported models. With no match
        /// it returns null, and with exactly one it returns that name without asking. With two or
        /// more it shows the selection dialog modally and returns whatever the dialog recorded.
        /// </summary>
        private string SearchForBrotherPrintersInstalled()
        {
            List<string> printers = new List<string>();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                if (IsSupportedPrinter(printer))
                {
                    printers.Add(printer);
                }
            }
            if (printers.Count == 0)
            {
                return null;
            }
            if (printers.Count == 1)
            {
                return printers[0];
            }
            PrinterSelectionDialog selectionDialog = new PrinterSelectionDialog(printers);
            selectionDialog.ShowDialog();
            return selectionDialog.SelectedPrinter;
        }

        private static bool IsSupportedPrinter(string printer)
        {
            return (printer.Contains(SupportedPrinters.BrotherQL580N)
                    || printer.Contains(SupportedPrinters.BrotherQL570)
                    || printer.Contains(SupportedPrinters.BrotherPT9700PC)
                    || printer.Contains(SupportedPrinters.BrotherQL720));
        }

        public PrintDocument GenerateDocument(IList<ILabel> LabelsCollection)
        {
            PrintDocument document = new PrintDocument();

            // A new document starts on the system default printer, which is kept when it already
            // matches a supported model; otherwise the printer chosen at construction replaces it.
            if(!IsSupportedPrinter(document.PrinterSettings.PrinterName))
            {
                if (!string.IsNullOrEmpty(printerName))
                {
                    document.PrinterSettings.PrinterName = printerName;
                }
            }

            // This is a substring comparison, like the matching elsewhere. Paper
            // units are hundredths of an inch, so this page is 2.44 by 1.00 inches.
            // GenerateEmptyDocument later replaces these margins with 3 on every side.
            if(document.PrinterSettings.PrinterName.Contains(SupportedPrinters.BrotherQL720))
            {
                PaperSize papersize = new PaperSize("Custom", 244, 100);
                papersize.RawKind = (int)PaperKind.Custom;
                document.DefaultPageSettings.PaperSize = papersize;
                document.DefaultPageSettings.Margins = new Margins(10, 10, 5, 10);
                document.DefaultPageSettings.Landscape = false;
            }

            // Checked again because the switch above is skipped when no printer was found, which
            // leaves the unsupported default in place; callers must then handle a null result.
            if (IsSupportedPrinter(document.PrinterSettings.PrinterName))
            {
                GenerateEmptyDocument(LabelsCollection, document);
            }
            else
            {
                document = null;
                MessageBox.Show(Lang.Lang.NoBrotherPrinterInstalled);
            }

            return document;
        }

        private void GenerateEmptyDocument(IList<ILabel> LabelsCollection, PrintDocument document)
        {
            document.DefaultPageSettings.Margins = new Margins(3, 3, 3, 3);
            // Kept on the instance because the PrintPage handler reads labels from here; a later
            // call replaces the list for every document this generator has made.
            this.labelsCollection = LabelsCollection;
            document.BeginPrint += new PrintEventHandler(this.onDocument_BeginPrint);
            document.QueryPageSettings += new QueryPageSettingsEventHandler(document_QueryPageSettings);
            document.PrintPage += new PrintPageEventHandler(this.onDocument_PrintPage);
        }

        private void document_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {}

        private void onDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // True for a print preview, whether signalled by the print action or by a preview
            // controller.
            previewMode = (e.PrintAction == PrintAction.PrintToPreview || ((PrintDocument)sender).PrintController.IsPreview);
        }

        private void onDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Pages map one to one onto labels. With three labels, page one draws index 0 and sets
            // currentPage to 1, which is below 3, so another page follows. Page three draws index
            // 2, currentPage becomes 3 and is reset to 0, and HasMorePages stays false, which ends
            // the job. The list must hold at least one label, because index 0 is read
            // unconditionally.
            this.GenerateLabel(this.labelsCollection[this.currentPage], e);

            this.currentPage++;

            if (this.currentPage < this.labelsCollection.Count)
                e.HasMorePages = true;
            else
                this.currentPage = 0;
        }

        private void GenerateLabel(ILabel iLabel, PrintPageEventArgs e)
        {
            // Point size is 7 by default and 9 for the PT9700PC; it sets both the glyph size and
            // the line step below.
            int fontSize = 7;
            if (e.PageSettings.PrinterSettings.PrinterName.Contains(SupportedPrinters.BrotherPT9700PC))
            {
                fontSize = 9;
            }
            // The QL720 branch places its image at fixed coordinates instead of deriving a box
            // from the bounds, and it disposes the page Graphics at the end of the using block.
            if (e.PageSettings.PrinterSettings.PrinterName.Contains(SupportedPrinters.BrotherQL720))
            {
                using (Graphics g = e.Graphics)
                {
                    Rectangle bounds = GetPrintableBounds(e, g, previewMode);
                    
                    PointF pos = bounds.Location;

                    List<string> textLines = iLabel.GetTextLines();

                    // A leading underscore marks a heading: the underscore is stripped and the
                    // line is drawn bold and underlined. Each line then moves down by 1.5 times
                    // the font size, 10.5 units at size 7 or 13.5 at size 9, whether or not
                    // DrawString wrapped it onto more lines.
                    foreach (string text in textLines)
                    {
                        if (text.StartsWith("_"))
                        {
                            using (Font font = new Font("Arial", fontSize, FontStyle.Bold | FontStyle.Underline))
                            using (Brush brush = new SolidBrush(Color.Black))
                            {
                                g.DrawString(text.Remove(0,1), font, brush, GetTextLineRectangle(pos, bounds), new StringFormat());
                                pos = new PointF(pos.X, pos.Y + font.SizeInPoints * 1.5f);
                            }
                        }
                        else
                        {
                            using (Font font = new Font("Arial", fontSize))
                            using (Brush brush = new SolidBrush(Color.Black))
                            {
                                g.DrawString(text, font, brush, GetTextLineRectangle(pos, bounds), new StringFormat());
                                pos = new PointF(pos.X, pos.Y + font.SizeInPoints * 1.5f);
                            }
                        }
                    }

                    if (iLabel.GetImages().Count > 0)
                    {
                        Image image = iLabel.GetImages()[0];

                        // Fits the first image into an 80 by 80 box while keeping its aspect
                        // ratio. A 200 by 100 image gets height 40 and width 80, and a 100 by 200
                        // image gets width 40 and height 80. Square images keep 80 by 80.
                        int width = 80, height = 80;
                        if (image.Width > image.Height)
                        {
                            height = (int)(((double)image.Height / image.Width) * height);
                        }
                        else
                        {
                            width = (int)(((double)image.Width / image.Height) * width);
                        }

                        // The left edge is fixed at 150 and the image is centred on y 45, so the
                        // 40-high example spans 25 to 65; height/2 is integer division.
                        g.DrawImage(image, new RectangleF(150, 45 - height/2, width, height));
                    }
                }
            }
            else
            {
                // Other models draw the same text but size the image from the printable bounds.
                Graphics g = e.Graphics;

                Rectangle bounds = GetPrintableBounds(e, g, previewMode);

                PointF pos = bounds.Location;

                List<string> textLines = iLabel.GetTextLines();

                foreach (string text in textLines)
                {
                    if (text.StartsWith("_"))
                    {
                        using (Font font = new Font("Arial", fontSize, FontStyle.Bold | FontStyle.Underline))
                        using (Brush brush = new SolidBrush(Color.Black))
                        {
                            g.DrawString(text.Remove(0, 1), font, brush, GetTextLineRectangle(pos, bounds), new StringFormat());
                            pos = new PointF(pos.X, pos.Y + font.SizeInPoints * 1.5f);
                        }
                    }
                    else
                    {
                        using (Font font = new Font("Arial", fontSize))
                        using (Brush brush = new SolidBrush(Color.Black))
                        {
                            g.DrawString(text, font, brush, GetTextLineRectangle(pos, bounds), new StringFormat());
                            pos = new PointF(pos.X, pos.Y + font.SizeInPoints * 1.5f);
                        }
                    }
                }

                if (iLabel.GetImages().Count > 0)
                {
                    Image image = iLabel.GetImages()[0];

                    // The image box is a square placed at the right edge of the bounds.
                    RectangleF imageRect = GetImageRectangle(bounds);

                    int width = (int)imageRect.Width, height = (int)imageRect.Height;
                    if (image.Width > image.Height)
                    {
                        height = (int)(((double)image.Height / image.Width) * height);
                    }
                    else
                    {
                        width = (int)(((double)image.Width / image.Height) * width);
                    }
                    // The y position uses only the box side, so the image centres on a line half
                    // that side down; a 75 box with a 40-high image gives y 17.5.
                    g.DrawImage(image, new RectangleF(imageRect.X, imageRect.Height / 2 - height / 2, width, height));
                }
            }
        }

        /// <summary>
        /// Builds the layout rectangle from the current pen position, as wide as the bounds and
        /// reaching down to their bottom edge. DrawString therefore wraps at that width and clips
        /// anything that falls below the bounds.
        /// </summary>
        private RectangleF GetTextLineRectangle(PointF point, Rectangle r)
        {
            RectangleF rect = new RectangleF(
                    point.X,
                    point.Y,
                    r.Width,
                    r.Bottom - point.Y);

            return rect;
        }

        private RectangleF GetImageRectangle(Rectangle bounds)
        {
            // The side is three quarters of the bounds height. With bounds 240 wide and 100 high,
            // the box is 75 square at x 165 and at the top of the bounds.
            int width = (int)(bounds.Height * 0.75);
            RectangleF imageRect = new RectangleF(bounds.Width - width, bounds.Y, width, width);

            return imageRect;
        }
    }
}
