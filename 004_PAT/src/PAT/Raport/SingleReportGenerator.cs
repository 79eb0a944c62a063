/*
 * Builds an RDL report definition for one test record and serializes it as XML into a memory
 * stream. Generate copies the record, device data, performer and client names and option flags
 * into a new instance, then calls CreateRaport, which pairs each report element with its
 * ItemsChoiceType37 tag using fixed A4 page dimensions. CreateReportItems, which overrides a base
 * member, chooses a page-layout class from the norm name read from the record and returns that
 * class's items. Embedded images are added only in demo mode.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Rdl;

namespace PAT.Raport
{
    class SingleReportGenerator : Report
    {
        /// <summary>
        /// These inputs are filled in by Generate before CreateRaport runs, and CreateReportItems
        /// passes them unchanged to the chosen page class.
        /// </summary>
        private System.Data.DataRow dane_badania;
        private PAT.Dane.DeviceInfo dane_narzedzia;
        private string wykonawca;
        private string zleceniodawca;
        private bool czy_test_funkcjonalny;
        private bool hideEmptyResults;

        //Wymiary strony
        private static int szerokosc_strony = 210;
        /// <summary>
        /// Page is A4 in millimetres (210 x 297) with 10 mm on every side; CreateRaport appends
        /// "mm" to each value when it emits them.
        /// </summary>
        private static int wysokosc_strony = 297;
        private static int margines_top = 10;
        private static int margines_left = 10;
        private static int margines_right = 10;
        private static int margines_bottom = 10;

        /// <summary>
        /// Returns null when CreateRaport yields null or when any exception is thrown, which is
        /// logged first. Otherwise it returns the stream with its position at the end of the
        /// written XML, so a caller must rewind it before reading.
        /// </summary>
        public static MemoryStream Generate(bool _demo, bool hideEmpty, bool _czy_czarno_bialy, bool _czy_test_funkcjonalny, System.Data.DataRow dane_badania, PAT.Dane.DeviceInfo dane_narzedzia, string wykonawca, string zleceniodawca)
        {
            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(Rdl.Report));

            try
            {
                SingleReportGenerator singleReport = new SingleReportGenerator();
                singleReport.dane_badania = dane_badania;
                singleReport.dane_narzedzia = dane_narzedzia;
                singleReport.wykonawca = wykonawca;
                singleReport.zleceniodawca = zleceniodawca;
                // demo and czy_czarno_bialy are set through the Report type, so they are static.
                // The values outlive this call and are shared with any other report built while
                // they are set.
                Report.demo = _demo;
                Report.czy_czarno_bialy = _czy_czarno_bialy;
                singleReport.czy_test_funkcjonalny = _czy_test_funkcjonalny;
                singleReport.hideEmptyResults = hideEmpty;

                Rdl.Report report = singleReport.CreateRaport();

                // A null report is returned to the caller as null rather than as an empty stream.
                if (report != null)
                {
                    serializer.Serialize(stream, report);
                }
                else
                {
                    return null;
                }
            }
            catch(System.Exception ex)
            {
                Logger.LogError(ex);
                return null;
            }

            return stream;
        }

        protected override Rdl.Report CreateRaport()
        {
            Rdl.Report report = new Rdl.Report();

            // Items and ItemsElementName are parallel arrays. The tag at index i names element i
            // when serialized, so every add to one list needs a matching add to the other in the
            // same order.
            List<object> items = new List<object>();
            List<ItemsChoiceType37> itemsType = new List<ItemsChoiceType37>();

            items.Add(CreateDataSources());
            itemsType.Add(ItemsChoiceType37.DataSources);

            items.Add(CreateBody());
            itemsType.Add(ItemsChoiceType37.Body);

            items.Add(CreateDataSets());
            itemsType.Add(ItemsChoiceType37.DataSets);

            // Body width is the page width minus both side margins: 210 - 10 - 10 gives "190mm".
            items.Add((szerokosc_strony - margines_left - margines_right) + "mm");
            itemsType.Add(ItemsChoiceType37.Width);

            items.Add(szerokosc_strony + "mm");
            itemsType.Add(ItemsChoiceType37.PageWidth);

            items.Add(wysokosc_strony + "mm");
            itemsType.Add(ItemsChoiceType37.PageHeight);

            items.Add(margines_left + "mm");
            itemsType.Add(ItemsChoiceType37.LeftMargin);

            items.Add(margines_right + "mm");
            itemsType.Add(ItemsChoiceType37.RightMargin);

            items.Add(margines_top + "mm");
            itemsType.Add(ItemsChoiceType37.TopMargin);

            items.Add(margines_bottom + "mm");
            itemsType.Add(ItemsChoiceType37.BottomMargin);

            items.Add(CreatePageFooter());
            itemsType.Add(ItemsChoiceType37.PageFooter);

            // The EmbeddedImages element is present only for demo reports.
            if (demo)
            {
                items.Add(CreateEmbeddedImages());
                itemsType.Add(ItemsChoiceType37.EmbeddedImages);
            }

            report.Items = items.ToArray();
            report.ItemsElementName = itemsType.ToArray();

            return report;
        }

        protected override ReportItemsType CreateReportItems()
        {
            ReportItemsType reportItems = new ReportItemsType();

            // This base-class instance stays in use when the norm matches no case and lacks the
            // prefix checked in default. In that case the base CreateItems supplies the page
            // items.
            KlasaBazowaRaportowv2 raportStrony = new KlasaBazowaRaportowv2();

            // Norms N1 to N5 all use the N1v2 layout and are told apart by the name passed as the
            // last argument. There is no N8 case, so N8 goes to default.
            switch (Pomocnicza.GetNorma(dane_badania))
            {
                case "N1":
                    raportStrony = new N1v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, "N1");
                    break;
                case "N2":
                    raportStrony = new N1v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, "N2");
                    break;
                case "N3":
                    raportStrony = new N1v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, "N3");
                    break;
                case "N4":
                    raportStrony = new N1v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, "N4");
                    break;
                case "N5":
                    raportStrony = new N1v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, "N5");
                    break;
                case "N6":
                    raportStrony = new N6v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny);
                    break;
                case "N7":
                    raportStrony = new N7v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny);
                    break;
                case "N9":
                    raportStrony = new N9v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny);
                    break;
                case "N10":
                    raportStrony = new N10v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny);
                    break;
                case "N11":
                    raportStrony = new N11v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny);
                    break;
                case "N12":
                    raportStrony = new N12v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny);
                    break;
                case "N1_Renlalor":
                case "N3_Renlalor":
                case "N13":
                    // The two Renlalor variants share the N13 layout, and the actual norm string
                    // read from the record is passed so the layout can tell them apart.
                    raportStrony = new N13v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, Pomocnicza.GetNorma(dane_badania));
                    break;
                case "N14":
                    raportStrony = new N14v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, Pomocnicza.GetNorma(dane_badania));
                    break;
                case "N2_Renlalor":
                case "N15":
                    // N2_Renlalor and N15 share this layout, and the actual norm name is passed on
                    // to it.
                    raportStrony = new N15v2(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, Pomocnicza.GetNorma(dane_badania)); 
                    break;

                default:
                    // Any norm name starting with this constant prefix gets the NU layout, with
                    // the full name passed through.
                    if (Pomocnicza.GetNorma(dane_badania).StartsWith(Dane.Constants.VeldatecProtocolsPrerix))
                    {
                        raportStrony = new NU(demo, hideEmptyResults, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, czy_test_funkcjonalny, Pomocnicza.GetNorma(dane_badania));
                    }
                    break;
            }

            // The chosen page class produces the actual report content, and this method only wraps
            // it in a ReportItemsType.
            reportItems.Items = raportStrony.CreateItems();

            return reportItems;
        }
    }
}
