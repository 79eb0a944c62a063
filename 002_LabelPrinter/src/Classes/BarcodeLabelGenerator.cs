/*
 * Builds a print document for barcode labels aimed at a supported label printer, and draws one
 * label per page whenever that document is previewed or printed. The constructor finds the target
 * printer once. GenerateDocument then points a fresh PrintDocument at that printer, or keeps the
 * system default if it already matches, and wires the page events. BeginPrint records whether the
 * run is a preview, PrintPage walks the stored label list by index, and GenerateLabel picks one of
 * three layouts from the printer name and the page shape. The label list, the page index and the
 * preview flag are instance state that these handlers share across runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LabelPrinter.Classes
{
    class BarcodeLabelGenerator : BrotherLabelsGenerator, ILabelsGenerator
    {
        /// <summary>
        /// Set by GenerateEmptyDocument and read by index in onDocument_PrintPage, so the handlers
        /// print whichever list was stored last.
        /// </summary>
        private IList<ILabel> labelsCollection;

        private PrintDocument document;

        /// <summary>
        /// Index of the next label to draw. It goes back to 0 after the last page, so a print that
        /// follows a preview starts again at the first label.
        /// </summary>
        private int currentPage;

        /// <summary>
        /// Printer found at construction, or null when none matches. It is used only when the
        /// default printer is not supported.
        /// </summary>
        private string printerName;

        /// <summary>
        /// Chooses between the preview and printer offsets in GenerateLabel and GetPrintableBounds.
        /// BeginPrint overwrites it at the start of each run.
        /// </summary>
        private bool previewMode = true;

        public BarcodeLabelGenerator()
        {
            // The search runs here, so creating the generator can open the selection dialog before
            // any document exists.
            printerName = SearchForBrotherPrintersInstalled();
        }

        /// <summary>
        /// Returns null when nothing matches and the single match without asking. With several
        /// matches it returns the name chosen in PrinterSelectionDialog after the dialog closes.
        /// </summary>
        private string SearchForBrotherPrintersInstalled()
        {
            List<string> installedBrother = new List<string>();
            foreach (String instPrinter in PrinterSettings.InstalledPrinters)
            {
                if (IsSupportedPrinter(instPrinter))
                {
                    installedBrother.Add(instPrinter);
                }
            }
            if (installedBrother.Count == 0)
            {
                return null;
            }
            if (installedBrother.Count == 1)
            {
                return installedBrother[0];
            }
            PrinterSelectionDialog printerSelectForm = new PrinterSelectionDialog(installedBrother);
            printerSelectForm.ShowDialog();
            return printerSelectForm.SelectedPrinter;
        }

        static private bool IsSupportedPrinter(string printer)
        {
            // This is a substring test, so a queue name with extra text around a model string
            // still counts as supported.
            return printer.Contains(SupportedPrinters.BrotherQL580N) || printer.Contains(SupportedPrinters.BrotherQL570) || printer.Contains(SupportedPrinters.BrotherPT9700PC) || printer.Contains(SupportedPrinters.BrotherQL720);
        }

        public PrintDocument GenerateDocument(IList<ILabel> LabelsCollection)
        {
            PrintDocument printdoc = new PrintDocument();
            // A new PrintDocument starts on the system default printer, and it stays there when
            // that name already matches.
            if (!IsSupportedPrinter(printdoc.PrinterSettings.PrinterName))
            {
                if (!string.IsNullOrEmpty(printerName))
                {
                    printdoc.PrinterSettings.PrinterName = printerName;
                }
                // This comparison is exact, unlike the substring test elsewhere, so the tape setup
                // applies only when the name equals the constant. PaperSize and Margins are in
                // hundredths of an inch, which makes the page 2.44 by 1.00 inches.
                if (printdoc.PrinterSettings.PrinterName == SupportedPrinters.BrotherQL720)
                {
                    PaperSize tape = new PaperSize("Custom", 244, 100);
                    tape.RawKind = 256;
                    printdoc.DefaultPageSettings.PaperSize = tape;
                    printdoc.DefaultPageSettings.Margins = new Margins(10, 10, 5, 10);
                    printdoc.DefaultPageSettings.Landscape = false;
                }
            }
            // Checked again after the switch. With no supported printer the caller gets null and
            // the user gets a message.
            if (IsSupportedPrinter(printdoc.PrinterSettings.PrinterName))
            {
                GenerateEmptyDocument(LabelsCollection, printdoc);
            }
            else
            {
                printdoc = null;
                MessageBox.Show(Lang.Lang.NoBrotherPrinterInstalled);
            }
            return printdoc;
        }

        private void GenerateEmptyDocument(IList<ILabel> LabelsCollection, PrintDocument document)
        {
            // This runs after the tape setup in GenerateDocument, so margins of 3 on every side
            // replace the ones set there.
            document.DefaultPageSettings.Margins = new Margins(3, 3, 3, 3);
            this.labelsCollection = LabelsCollection;
            document.BeginPrint += onDocument_BeginPrint;
            document.PrintPage += onDocument_PrintPage;
        }

        private void onDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Preview rendering and real printing each raise BeginPrint, so the flag follows
            // whichever run is starting.
            previewMode = (e.PrintAction == PrintAction.PrintToPreview || ((PrintDocument)sender).PrintController.IsPreview);
        }

        private void onDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Needs at least one label, because the first page reads index 0.
            GenerateLabel(this.labelsCollection[currentPage], e);
            currentPage++;
            // Example with 3 labels: the pages draw indexes 0, 1 and 2. After the third,
            // currentPage is 3, HasMorePages stays false and the index returns to 0.
            if (currentPage < this.labelsCollection.Count)
            {
                e.HasMorePages = true;
            }
            else
            {
                currentPage = 0;
            }
        }

        private void GenerateLabel(ILabel iLabel, PrintPageEventArgs e)
        {
            Graphics graphics;
            Rectangle pageBounds;
            PointF point;
            List<string> lineList;
            List<string> labelLines;
            int lineCount;
            Font font;
            // Tape layout with fixed positions: the image sits in a 210 by 55 box at the top and
            // the text starts at y = 60 beneath it.
            if (e.PageSettings.PrinterSettings.PrinterName.Contains(SupportedPrinters.BrotherQL720))
            {
                graphics = e.Graphics;
                pageBounds = GetPrintableBounds(e, graphics, previewMode);
                if (iLabel.GetImages().Count > 0)
                {
                    // The preview places the image 5 units lower than the printed output, so its
                    // bottom meets the text start at 60.
                    if (previewMode)
                    {
                        graphics.DrawImage(iLabel.GetImages()[0], new RectangleF(10f, 5f, 210f, 55f));
                    }
                    else
                    {
                        graphics.DrawImage(iLabel.GetImages()[0], new RectangleF(10f, 0f, 210f, 55f));
                    }
                }
                point = pageBounds.Location;
                point.Y = 60f;
                point.X = 10f;
                lineList = iLabel.GetTextLines();
                labelLines = new List<string>();
                lineCount = 0;
                font = new Font("Lucida Console", 5f);
                // Greedy packing: each item is joined to the current row with a comma while the
                // row measures at most 80% of the bounds width; otherwise it starts a new row. For
                // items A, B and C where "A, B" fits and "A, B, C" does not, the rows are "A, B"
                // and "C". An item wider than the limit on its own still gets a whole row,
                // unsplit.
                foreach (string line in lineList)
                {
                    if (labelLines.Count > lineCount)
                    {
                        string testLine = labelLines[lineCount] + ", " + line;
                        SizeF size = graphics.MeasureString(testLine, font);
                        if ((double)size.Width > (double)pageBounds.Width * 0.8)
                        {
                            lineCount++;
                            labelLines.Add(line);
                        }
                        else
                        {
                            labelLines[lineCount] = testLine;
                        }
                        continue;
                    }
                    labelLines.Add(line);
                }
                foreach (string labelLine in labelLines)
                {
                    using (Brush brush = new SolidBrush(Color.Black))
                    {
                        graphics.DrawString(labelLine, font, brush, GetTextLineRectangle(point, pageBounds), new StringFormat());
                        // Rows stack by the font's line height in the current graphics units.
                        point.Y += font.GetHeight(graphics);
                    }
                }
                return;
            }
            Graphics graphics2 = e.Graphics;
            Rectangle pageBounds2 = GetPrintableBounds(e, graphics2, previewMode);
            // Portrait page on the QL570 model: the image is turned a quarter turn and the text is
            // written vertically to its right.
            if (pageBounds2.Width < pageBounds2.Height && e.PageSettings.PrinterSettings.PrinterName.Contains(SupportedPrinters.BrotherQL570))
            {
                if (iLabel.GetImages().Count > 0)
                {
                    Image image = iLabel.GetImages()[0];
                    // RotateFlip changes the image object itself rather than returning a copy.
                    image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    // Example with bounds of 200 by 600: the width is 140, the margin 10 and the
                    // vertical margin 30, so the box is 140 by 180 at (X+10, Y+30).
                    int labelWidth = (int)((double)pageBounds2.Width * 0.7);
                    int margin = (int)((double)pageBounds2.Width * 0.05);
                    int verMargin = (int)((double)pageBounds2.Height * 0.05);
                    RectangleF rect = new RectangleF(pageBounds2.X + margin, pageBounds2.Y + verMargin, labelWidth, pageBounds2.Width - 2 * margin);
                    graphics2.DrawImage(iLabel.GetImages()[0], rect);
                }
                PointF point2 = pageBounds2.Location;
                point2.Y = (float)((double)point2.Y + (double)pageBounds2.Height * 0.05);
                // The text starts 75% across, which is the image's right edge (a 5% margin plus a
                // 70% width).
                point2.X = (float)((double)point2.X + (double)pageBounds2.Width * 0.75);
                List<string> lines = iLabel.GetTextLines();
                Font font2 = new Font("Lucida Console", 4f);
                string lineDesc2 = string.Empty;
                // All lines go into one string with a trailing comma and space, and the vertical
                // layout wraps it.
                foreach (string line2 in lines)
                {
                    lineDesc2 = lineDesc2 + line2 + ", ";
                }
                using (Brush brush2 = new SolidBrush(Color.Black))
                {
                    // The box spans from the text start to the right edge, over the full bounds
                    // height.
                    RectangleF r = new RectangleF(point2.X, point2.Y, pageBounds2.Right - point2.X, pageBounds2.Height);
                    StringFormat format = new StringFormat();
                    format.FormatFlags = StringFormatFlags.DirectionVertical;
                    graphics2.DrawString(lineDesc2, font2, brush2, r, format);
                }
                return;
            }
            // Default layout: the image goes in the upper part given by GetImageRectangle, and
            // packed text rows start 75% of the way down.
            if (iLabel.GetImages().Count > 0)
            {
                graphics2.DrawImage(iLabel.GetImages()[0], GetImageRectangle(pageBounds2));
            }
            PointF point3 = pageBounds2.Location;
            point3.Y = (float)((double)point3.Y + (double)pageBounds2.Height * 0.75);
            point3.X = (float)((double)point3.X + (double)pageBounds2.Width * 0.05);
            List<string> lines2 = iLabel.GetTextLines();
            List<string> labelLines2 = new List<string>();
            int lineCount2 = 0;
            Font font3 = new Font("Lucida Console", 5f);
            // Same comma packing as the tape layout, measured against 80% of these bounds' width.
            foreach (string line3 in lines2)
            {
                if (labelLines2.Count > lineCount2)
                {
                    string testLine2 = labelLines2[lineCount2] + ", " + line3;
                    if ((double)graphics2.MeasureString(testLine2, font3).Width > (double)pageBounds2.Width * 0.8)
                    {
                        lineCount2++;
                        labelLines2.Add(line3);
                    }
                    else
                    {
                        labelLines2[lineCount2] = testLine2;
                    }
                    continue;
                }
                labelLines2.Add(line3);
            }
            foreach (string labelLine2 in labelLines2)
            {
                using (Brush brush3 = new SolidBrush(Color.Black))
                {
                    graphics2.DrawString(labelLine2, font3, brush3, GetTextLineRectangle(point3, pageBounds2), new StringFormat());
                    point3.Y += font3.GetHeight(graphics2);
                }
            }
        }

        private RectangleF GetTextLineRectangle(PointF point, Rectangle r)
        {
            // The width is the full bounds width even though the box starts at point.X. The height
            // runs to the bottom, so DrawString wraps within the space left below.
            RectangleF linerect = new RectangleF(point.X, point.Y, r.Width, r.Bottom - point.Y);
            return linerect;
        }

        private RectangleF GetImageRectangle(Rectangle bounds)
        {
            // Example with bounds of 300 by 100 at the origin: the height is 70, the margin 15 and
            // the vertical margin 5, giving (15, 5, 270, 70). The image ends at 75, where the text
            // rows start.
            int imageHeight = (int)((double)bounds.Height * 0.7);
            int margin = (int)((double)bounds.Width * 0.05);
            int verMargin = (int)((double)bounds.Height * 0.05);
            RectangleF prect = new RectangleF(bounds.X + margin, bounds.Y + verMargin, bounds.Width - 2 * margin, imageHeight);
            return prect;
        }
    }
}
