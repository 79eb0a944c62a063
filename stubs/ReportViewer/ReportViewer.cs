// Stand-in for the report viewer control (Microsoft.Reporting.WinForms): the members the program
// calls. It renders no layout: it loads an RDL report definition, lists the values of its text
// boxes in document order, prints that list and exports it, one text a line, into a PDF written
// through PdfSharpCore. Data sources are kept but not bound (the program's reports carry all their
// data as literal text box values).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>Texts of the viewer's toolbar, menus and prompts; a null text keeps the built-in one.</summary>
    public interface IReportViewerMessages
    {
        string BackButtonToolTip { get; }
        string BackMenuItemText { get; }
        string ChangeCredentialsText { get; }
        string CurrentPageTextBoxToolTip { get; }
        string DocumentMapButtonToolTip { get; }
        string DocumentMapMenuItemText { get; }
        string ExportButtonToolTip { get; }
        string ExportMenuItemText { get; }
        string FalseValueText { get; }
        string FindButtonText { get; }
        string FindButtonToolTip { get; }
        string FindNextButtonText { get; }
        string FindNextButtonToolTip { get; }
        string FirstPageButtonToolTip { get; }
        string LastPageButtonToolTip { get; }
        string NextPageButtonToolTip { get; }
        string NoMoreMatches { get; }
        string NullCheckBoxText { get; }
        string NullCheckBoxToolTip { get; }
        string NullValueText { get; }
        string PageOf { get; }
        string PageSetupButtonToolTip { get; }
        string PageSetupMenuItemText { get; }
        string ParameterAreaButtonToolTip { get; }
        string PasswordPrompt { get; }
        string PreviousPageButtonToolTip { get; }
        string PrintButtonToolTip { get; }
        string PrintLayoutButtonToolTip { get; }
        string PrintLayoutMenuItemText { get; }
        string PrintMenuItemText { get; }
        string ProgressText { get; }
        string RefreshButtonToolTip { get; }
        string RefreshMenuItemText { get; }
        string SearchTextBoxToolTip { get; }
        string SelectAll { get; }
        string SelectAValue { get; }
        string StopButtonToolTip { get; }
        string StopMenuItemText { get; }
        string TextNotFound { get; }
        string TotalPagesToolTip { get; }
        string TrueValueText { get; }
        string UserNamePrompt { get; }
        string ViewReportButtonText { get; }
        string ViewReportButtonToolTip { get; }
        string ZoomControlToolTip { get; }
        string ZoomMenuItemText { get; }
        string ZoomToPageWidth { get; }
        string ZoomToWholePage { get; }
    }

    /// <summary>A named data table for a data set of the report.</summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    /// <summary>A report processed here: its definition, its data and its rendering.</summary>
    public class LocalReport
    {
        internal readonly List<string> Texts = new List<string>();

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
        public bool EnableExternalImages { get; set; }
        public string DisplayName { get; set; }

        /// <summary>Reads an RDL definition and keeps the values of its text boxes in document order.</summary>
        public void LoadReportDefinition(Stream report)
        {
            Texts.Clear();
            foreach (XElement textbox in XDocument.Load(report).Descendants().Where(e => e.Name.LocalName == "Textbox"))
                Texts.Add((string)textbox.Elements().FirstOrDefault(e => e.Name.LocalName == "Value") ?? "");
        }

        /// <summary>Format "PDF" only: A4 pages holding the texts, one a line.</summary>
        public byte[] Render(string format)
        {
            if (format != "PDF") throw new NotSupportedException(format);
            PdfDocument pdf = new PdfDocument();
            XFont font = new XFont("Arial", 9, XFontStyle.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
            XGraphics gfx = null;
            double y = 0;
            foreach (string line in Texts.SelectMany(t => t.Split('\n')))
            {
                if (gfx == null || y > 800)
                {
                    gfx?.Dispose();
                    gfx = XGraphics.FromPdfPage(pdf.AddPage());
                    y = 40;
                }
                gfx.DrawString(line.TrimEnd('\r'), font, XBrushes.Black, 40, y);
                y += 12;
            }
            gfx?.Dispose();
            if (pdf.PageCount == 0) pdf.AddPage();
            using (MemoryStream ms = new MemoryStream())
            {
                pdf.Save(ms, false);
                return ms.ToArray();
            }
        }
    }

    /// <summary>The viewer: a toolbar (print, export to PDF) above the list of the report's texts.</summary>
    public class ReportViewer : UserControl
    {
        readonly TextBox lista = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
        readonly ToolStripButton drukuj = new ToolStripButton("Print"), eksport = new ToolStripButton("PDF");

        public ReportViewer()
        {
            ToolStrip pasek = new ToolStrip();
            pasek.Items.AddRange(new ToolStripItem[] { drukuj, eksport });
            drukuj.Click += (s, e) => PrintDialog();
            eksport.Click += (s, e) => Eksportuj();
            Controls.Add(lista);
            Controls.Add(pasek);
        }

        public LocalReport LocalReport { get; } = new LocalReport();
        public IReportViewerMessages Messages { get; set; }

        /// <summary>Shows the loaded report.</summary>
        public void RefreshReport()
        {
            drukuj.ToolTipText = Messages?.PrintButtonToolTip;
            eksport.ToolTipText = Messages?.ExportButtonToolTip;
            lista.Lines = LocalReport.Texts.SelectMany(t => t.Split('\n')).ToArray();
        }

        /// <summary>Asks for a printer and prints the report's texts.</summary>
        public DialogResult PrintDialog()
        {
            string[] linie = lista.Lines;
            int nastepna = 0;
            PrintDocument dokument = new PrintDocument { DocumentName = LocalReport.DisplayName ?? "" };
            dokument.PrintPage += (s, e) =>
            {
                float y = e.MarginBounds.Top;
                for (; nastepna < linie.Length && y < e.MarginBounds.Bottom - Font.Height; nastepna++, y += Font.Height)
                    e.Graphics.DrawString(linie[nastepna], Font, Brushes.Black, e.MarginBounds.Left, y);
                e.HasMorePages = nastepna < linie.Length;
            };
            using (PrintDialog dialog = new PrintDialog { Document = dokument, UseEXDialog = true })
            {
                DialogResult wynik = dialog.ShowDialog(this);
                if (wynik == DialogResult.OK)
                    dokument.Print();
                return wynik;
            }
        }

        void Eksportuj()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PDF|*.pdf", FileName = (LocalReport.DisplayName ?? "") + ".pdf" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllBytes(dialog.FileName, LocalReport.Render("PDF"));
        }
    }
}
