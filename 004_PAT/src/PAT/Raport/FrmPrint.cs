using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Reporting.WinForms;
using PAT.Dane;
using PAT.Wydruk;

namespace PAT.Raport
{
    /// <summary>
    /// Shows a report built by one of the report generators in the report viewer, from which it is
    /// printed or exported; ExportReportToPDF writes it to a PDF file.
    /// </summary>
    public class FrmPrint : Form
    {
        static readonly XNamespace Rd = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";

        readonly ReportViewer reportViewer = new ReportViewer { Dock = DockStyle.Fill };

        // The history shown, kept to build it again from a chosen inspection.
        DataTable historia;
        DeviceInfo urzadzenie;
        bool krotka;
        OleDbConnection n00;

        FrmPrint(string nazwa)
        {
            Text = Program.Lang.ReadString("FrmPrint", "FrmPrint", "Wydruk");
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(reportViewer);

            reportViewer.LocalReport.DisplayName = nazwa;
            reportViewer.LocalReport.EnableExternalImages = true;
            // The viewer's texts come from the language file where it has them.
            UstawienieNapisowDlaReportViewer napisy = new UstawienieNapisowDlaReportViewer(reportViewer.Messages);
            foreach (PropertyInfo p in typeof(UstawienieNapisowDlaReportViewer).GetProperties())
                p.SetValue(napisy, Program.Lang.ReadString("FrmPrint", p.Name, (string)p.GetValue(napisy)));
            reportViewer.Messages = napisy;
        }

        /// <summary>The protocol of one inspection of a device.</summary>
        public FrmPrint(DataRow dane_badania, DeviceInfo narzedzie)
            : this("Protokol")
        {
            Pokaz(Protokol(dane_badania, narzedzie));
        }

        /// <summary>The protocols of several devices, each of the inspection given for it.</summary>
        public FrmPrint(List<DataRow> dane_badan, List<Measurements> pomiary)
            : this("Protokoly")
        {
            List<MemoryStream> protokoly = new List<MemoryStream>();
            for (int i = 0; i < dane_badan.Count; i++)
                protokoly.Add(Protokol(dane_badan[i], pomiary[i].Device));
            Pokaz(Polacz(protokoly));
        }

        /// <summary>The full or the short history of a device; it can be printed again from a chosen inspection on.</summary>
        public FrmPrint(DataTable badania, DeviceInfo narzedzie, bool krotka)
            : this(krotka ? "HistoriaSkrocona" : "Historia")
        {
            historia = badania;
            urzadzenie = narzedzie;
            this.krotka = krotka;
            n00 = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString());
            FormClosed += (s, e) => n00.Dispose();

            ToolStrip pasek = new ToolStrip();
            pasek.Items.Add(Program.Lang.ReadString("FrmPrint", "bOdKtorego", "Drukuj od badania..."), null, (s, e) =>
            {
                using (FrmOdKtoregoDrukowac frm = new FrmOdKtoregoDrukowac(historia.Rows.Count))
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        Pokaz(Historia(frm.od_ktorego_zaczac));
            });
            Controls.Add(pasek);
            Pokaz(Historia(0));
        }

        /// <summary>The device list with the grid's columns.</summary>
        public FrmPrint(DataSet lista_narzedzi, DataGridViewColumnCollection kolumny)
            : this("Urzadzenia")
        {
            Pokaz(TestedDevicesGenerator.Tworz(Program.Demo, false, false, lista_narzedzi, Wykonawca, Zleceniodawca, kolumny));
        }

        /// <summary>The device list with the fixed columns, with or without each device's last inspection.</summary>
        public FrmPrint(DataSet lista_narzedzi, bool ostatnie_badania)
            : this("Urzadzenia")
        {
            Pokaz(TestedDevicesGenerator.Tworz(Program.Demo, ostatnie_badania, false, lista_narzedzi, Wykonawca, Zleceniodawca));
        }

        /// <summary>The results read from a meter.</summary>
        public FrmPrint(DataTable wyniki)
            : this("Wyniki")
        {
            Pokaz(TesterResultsGenerator.Tworz(Program.Demo, false, wyniki, Wykonawca));
        }

        /// <summary>Writes the report shown to a PDF file in the temporary folder and returns its path.</summary>
        public string ExportReportToPDF()
        {
            string plik = Path.Combine(Path.GetTempPath(), reportViewer.LocalReport.DisplayName + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + ".pdf");
            File.WriteAllBytes(plik, reportViewer.LocalReport.Render("PDF"));
            return plik;
        }

        /// <summary>The registered user, who does the inspections.</summary>
        static string Wykonawca
        {
            get { return Program.RegByName + "\n" + Program.RegByAdr + "\n" + Program.RegKodPocztowy + " " + Program.RegMiasto; }
        }

        /// <summary>The company chosen, whose devices are inspected.</summary>
        static string Zleceniodawca
        {
            get
            {
                CompanyInfo firma = Program.CompaniesDatabase.GetActualCompanyInformations();
                return firma.Name + "\n" + firma.Street + "\n" + firma.PostCode + " " + firma.City;
            }
        }

        static MemoryStream Protokol(DataRow dane_badania, DeviceInfo narzedzie)
        {
            return SingleReportGenerator.Generate(Program.Demo, false, false, true, dane_badania, narzedzie, Wykonawca, Zleceniodawca);
        }

        /// <summary>From inspection od on (0: all), only the table when not from the first.</summary>
        MemoryStream Historia(int od)
        {
            if (krotka)
                return ShortHistoryGenerator.Generate(Program.Demo, false, false, od > 0, historia, urzadzenie, Wykonawca, Zleceniodawca, od);
            if (od == 0)
                return HistoryGenerator.Generate(Program.Demo, false, false, false, historia, urzadzenie, Wykonawca, Zleceniodawca, n00);
            return HistoryGenerator.Generate(Program.Demo, false, false, true, historia, urzadzenie, Wykonawca, Zleceniodawca, od);
        }

        /// <summary>
        /// One report of several: the body of each further report goes into a rectangle below the
        /// ones before, which starts a new page.
        /// </summary>
        static MemoryStream Polacz(List<MemoryStream> raporty)
        {
            XDocument wynik = null;
            XElement body = null;
            float wysokosc = 0;
            int n = 0;
            foreach (MemoryStream raport in raporty)
            {
                if (raport == null)
                    continue;
                XDocument rdl = XDocument.Load(new MemoryStream(raport.ToArray()));
                XElement b = rdl.Root.Element(Rd + "Body");
                if (wynik == null)
                {
                    wynik = rdl;
                    body = b;
                    wysokosc = float.Parse(b.Element(Rd + "Height").Value.Replace("mm", ""), CultureInfo.InvariantCulture);
                }
                else
                    body.Element(Rd + "ReportItems").Add(new XElement(Rd + "Rectangle", new XAttribute("Name", "Raport" + n),
                        b.Element(Rd + "ReportItems"), new XElement(Rd + "Top", n * wysokosc + "mm"),
                        new XElement(Rd + "Height", wysokosc + "mm"), new XElement(Rd + "PageBreakAtStart", "true")));
                n++;
            }
            if (wynik == null)
                return null;
            body.Element(Rd + "Height").Value = n * wysokosc + "mm";
            MemoryStream ms = new MemoryStream();
            wynik.Save(ms);
            return ms;
        }

        /// <summary>Loads the report into the viewer, with one row for each data set it names.</summary>
        void Pokaz(MemoryStream rdl)
        {
            if (rdl == null)
            {
                MessageBox.Show(this, Program.Lang.ReadString("FrmPrint", "BladRaportu", "Nie udało się utworzyć raportu."), Text);
                return;
            }
            byte[] definicja = rdl.ToArray();
            reportViewer.LocalReport.LoadReportDefinition(new MemoryStream(definicja));
            reportViewer.LocalReport.DataSources.Clear();
            foreach (XElement zbior in XDocument.Load(new MemoryStream(definicja)).Descendants(Rd + "DataSet"))
            {
                DataTable dane = new DataTable((string)zbior.Attribute("Name"));
                foreach (XElement pole in zbior.Descendants(Rd + "Field"))
                    dane.Columns.Add((string)pole.Attribute("Name"));
                // The reports carry their data as text; one row shows their details sections once.
                dane.Rows.Add(dane.NewRow());
                reportViewer.LocalReport.DataSources.Add(new ReportDataSource(dane.TableName, dane));
            }
            reportViewer.RefreshReport();
        }
    }
}
