/*
 * Builds the layout of the N7 inspection report from one DataRow of test results, as
 * report-definition (Rdl) objects: tables, columns, rows and cells. CreateItems sets the order of
 * the report sections. Most of them come from the base class, while the measurements table and the
 * functional-test table are built by the overrides here. For each table, the columns method sets
 * the widths. The rows method lists row numbers in display order, and the cells method turns one
 * row number into its cells. Both rows methods add to the shared height counter wielkosc. The
 * CzyTestFunkcjonalny flag and the base HideEmptyResults setting decide which measurement rows
 * appear.
 */
using PAT.Dane;

namespace PAT.Raport
{
    /// <summary>
    /// Report layout for the N7 standard. It fills the abstract table hooks of
    /// KlasaBazowaRaportowv2 with N7 measurement keys from the dane_badania row.
    /// </summary>
    class N7v2 : KlasaBazowaRaportowv2
    {
        /// <summary>
        /// Decides whether rows 18 to 23 of the measurements table are emitted. The constructor
        /// always assigns it, so the true initializer only holds until the constructor body runs.
        /// </summary>
        private bool CzyTestFunkcjonalny = true;

        /// <summary>
        /// Standard code handed to the base constructor. It is static because an instance field
        /// cannot be referenced inside the base(...) initializer.
        /// </summary>
        private static string norma = "N7";

        /// <summary>
        /// Passes every argument except _czytestfunkcjonalny to the base class, along with the
        /// fixed norma value. The flag is stored only after the base constructor has finished.
        /// </summary>
        public N7v2(bool _demo, bool hideResults,
            bool _czy_czarno_bialy,
            System.Data.DataRow _dane_badania,
            PAT.Dane.DeviceInfo _dane_narzedzia,
            string _pomiarowiec,
            string _zleceniodawca,
            bool _czytestfunkcjonalny)
            : base(_demo, hideResults, _czy_czarno_bialy,
            _dane_badania, _dane_narzedzia,
            _pomiarowiec, _zleceniodawca, norma)
        {
            // Stored here so CreatePomiaryTableRows can read it each time the table is built.
            CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }

        #region Wrzucanie czesci do callowania
        /// <summary>
        /// Returns the report body as an object array, where list order is page order: header,
        /// visual inspection, measurements, functional test, next inspection, measuring instrument,
        /// signatures, the short legend, and the remarks box last.
        /// </summary>
        public override object[] CreateItems()
        {
            // Typed as object because the sections are different Rdl item types.
            System.Collections.Generic.List<object> triple = new System.Collections.Generic.List<object>();

            // These three sections come first so the header leads the page and the measurements
            // come right after the visual inspection.
            triple.Add(this.CreateNaglowkowaTable());
            triple.Add(this.CreateOgledzinyTable());
            triple.Add(this.CreatePomiaryTable());

            #region Test funkcjonalny
            // Added whatever CzyTestFunkcjonalny holds. The flag only filters rows inside the
            // measurements table.
            triple.Add(this.CreateTableTestFunkcjonalny());
            #endregion

            triple.Add(this.CreateNastepnaKontrolaTable());
            triple.Add(this.CreatePrzyrzadPomiarowyTable());
            triple.Add(this.CreatePodpisyTable());

            // Report.Top is incremented once, after all tables are queued and before the legend
            // and remarks are built.
            Report.Top++;

            // Style for the legend: Arial, left aligned, solid borders on all four sides, and all
            // other style arguments null.
            Rdl.StyleType styleRemark = Report.CreateStyle("Arial", null, "Left", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null);

            // The list is passed by ref, so CreateReportShortLegend can append to it or replace
            // it. The true argument is forwarded unchanged.
            CreateReportShortLegend(ref triple, styleRemark, true);

            // Added after the legend so the remarks box is always the final item in the array.
            triple.Add(this.CreateRemarksTextbox());

            return triple.ToArray();
        }
        #endregion

        /// <summary>
        /// Four columns in the order label, measured value, limit, verdict. The widths add up to
        /// 119+25+25+17 = 186 units, the same total as the functional-test table.
        /// </summary>
        public override object CreatePomiaryTableColumns()
        {
            return new Rdl.TableColumnsType()
            {
                TableColumn = new Rdl.TableColumnType[]
                {
                    CreateTableColumn(119),//badanie
                    CreateTableColumn(25),//MW
                    CreateTableColumn(25),//GW
                    CreateTableColumn(17)//Ocena
                }
            };
        }

        /// <summary>
        /// Builds the measurement rows in display order, optionally drops empty results, and adds
        /// their height to wielkosc.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            Rdl.TableRowsType tre = new Rdl.TableRowsType();

            #region Zapisanie wierszy w liste i wywolanie metody tworzacej TableRow z listy
            // Every number below matches a case label in CreatePomiaryTableCells. The list order,
            // not the numeric order, is the order printed.
            System.Collections.Generic.List<Rdl.TableRowType> trts = new System.Collections.Generic.List<Rdl.TableRowType>();

            // Row 1 is the column-heading row, so it must stay first.
            trts.Add(this.CreatePomiaryTableRow(1));
            trts.Add(this.CreatePomiaryTableRow(2));
            trts.Add(this.CreatePomiaryTableRow(3));
            trts.Add(this.CreatePomiaryTableRow(4));
            trts.Add(this.CreatePomiaryTableRow(5));
            // Row 25 is placed between rows 5 and 6, so it prints in sixth position even though it
            // has the highest number.
            trts.Add(this.CreatePomiaryTableRow(25));
            trts.Add(this.CreatePomiaryTableRow(6));
            trts.Add(this.CreatePomiaryTableRow(7));
            trts.Add(this.CreatePomiaryTableRow(8));
            trts.Add(this.CreatePomiaryTableRow(9));
            trts.Add(this.CreatePomiaryTableRow(10));
            trts.Add(this.CreatePomiaryTableRow(11));
            trts.Add(this.CreatePomiaryTableRow(12));
            trts.Add(this.CreatePomiaryTableRow(13));
            trts.Add(this.CreatePomiaryTableRow(14));
            trts.Add(this.CreatePomiaryTableRow(15));
            trts.Add(this.CreatePomiaryTableRow(16));
            trts.Add(this.CreatePomiaryTableRow(17));
            // Row 24 is the functional-test heading. It is added even when CzyTestFunkcjonalny is
            // false, in which case nothing follows it in this table.
            trts.Add(this.CreatePomiaryTableRow(24));

            // With the flag set the list holds 19 + 6 = 25 rows. Without it the list holds 19.
            if (CzyTestFunkcjonalny == true)
            {
                trts.Add(this.CreatePomiaryTableRow(18));
                trts.Add(this.CreatePomiaryTableRow(19));
                trts.Add(this.CreatePomiaryTableRow(20));
                trts.Add(this.CreatePomiaryTableRow(21));
                trts.Add(this.CreatePomiaryTableRow(22));
                trts.Add(this.CreatePomiaryTableRow(23));
            }

            // The list is replaced by whatever ClearNullsLOL returns, so the count used below is
            // the filtered count.
            if (HideEmptyResults)
            {
                trts = this.ClearNullsLOL(trts);
            }

            #endregion

            tre.TableRow = trts.ToArray();
            // Height grows by one row height per emitted row. For example, 25 rows with the flag
            // set and nothing hidden add 25 × Wysokosc_Wiersza.
            wielkosc += Wysokosc_Wiersza * trts.Count;

            return tre;
        }

        /// <summary>
        /// Maps a row number to its cells. Rows 2–17 and 25 share one pattern: a bold translated
        /// label, the measured (MW) value, the limit (GW) value, and a verdict from
        /// Measurements.CheckResult. Any number without a case returns tcst with TableCell never
        /// assigned.
        /// </summary>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType tcst = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                // Heading row: four bold, centered cells on the light report colour, chosen for
                // black-and-white or colour output, one point above Report.FontSize. Their texts
                // come from the Raporty section of the language file.
                case 1://nazwy kolumn
                    {
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,  Program.Lang.ReadString("Raporty", "Pomiary", "!!!"),              Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,  Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, ((Report.FontSize + 1) + "pt"))),
                            this.CreateTableCell(0, Numeracja_Komorek,  Program.Lang.ReadString("Raporty", "WynikPomiaru", "!!!"),             Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,  Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, ((Report.FontSize + 1) + "pt"))),
                            this.CreateTableCell(0, Numeracja_Komorek,  Program.Lang.ReadString("Raporty", "Limit", "!!!"),                 Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,  Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, ((Report.FontSize + 1) + "pt"))),
                            this.CreateTableCell(0, Numeracja_Komorek,  Program.Lang.ReadString("Raporty", "OK", "!!!"),                    Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,  Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, ((Report.FontSize + 1) + "pt"))),
                        };

                        break;
                    }
                // Template for the paired rows. The MW column of dane_badania goes under the
                // WynikPomiaru heading and the GW column under the Limit heading.
                case 2:
                    {
                        #region Oporność jezgra
                        string czcionka = "Arial";
                        // The verdict is computed from the two cell strings as they are printed. A
                        // DBNull cell becomes an empty string through ToString, and a column name
                        // missing from the DataRow throws.
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_RSL"].ToString(), dane_badania["POM_GW_RSL"].ToString());
                        // ZwrocCourierNew returns the verdict text to print and, through the out
                        // parameter, the font for the verdict cell. Because out must be assigned
                        // by the callee, the value returned here, not the Arial initializer, is
                        // what reaches the style below.
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        // Label cell bold and default aligned. The three value cells are centered,
                        // and only the verdict cell uses the returned font.
                        tcst.TableCell = new Rdl.TableCellType[]
                    {
                        this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_RSL","!!!"),        Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                        this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_RSL"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                        this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_RSL"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                        this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                    };
                        #endregion

                        break;
                    }
                case 3:
                    {
                        #region Rezystancja izolacji
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_RISO"].ToString(), dane_badania["POM_GW_RISO"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_RISO","!!!"),        Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_RISO"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_RISO"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 4:
                    {
                        #region Prąd rozruchowy I dif
                        // The label key POM_MW_IDIFF_CLEAR differs from the data columns
                        // POM_MW_IDIFF and POM_GW_IDIFF. Renaming one does not rename the other.
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IDIFF"].ToString(), dane_badania["POM_GW_IDIFF"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IDIFF_CLEAR","POM_MW_IDIFF_CLEAR!!!"),            Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IDIFF"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IDIFF"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 5:
                    {
                        #region Efektywnosc energetyczna
                        // The label comes from key POM_MW_EGA_10, while the values come from
                        // POM_MW_EGA and POM_GW_EGA.
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_EGA"].ToString(), dane_badania["POM_GW_EGA"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_EGA_10","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_EGA"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_EGA"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 6:
                    {
                        #region Natężenie zasilania przy pracy ciągłej, najmniejszej, znamionowej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IEASFC"].ToString(), dane_badania["POM_GW_IEASFC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IEASFC","POM_MW_IEASFC!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IEASFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IEASFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 7:
                    {
                        #region Natężenie zasilania przy pracy ciągłej, punkt pracy znamionowej
                        // The label comes from key POM_MW_IGNC_9, while the data columns are
                        // POM_MW_IGNC and POM_GW_IGNC.
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IGNC"].ToString(), dane_badania["POM_GW_IGNC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IGNC_9","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IGNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IGNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 8:
                    {
                        #region Natężenie zasilania przy pracy ciągłej, punkt pracy największej
                        // The label key carries a _CLEAR suffix that the data columns POM_MW_IGSFC
                        // and POM_GW_IGSFC do not have.
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IGSFC"].ToString(), dane_badania["POM_GW_IGSFC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IGSFC_CLEAR","POM_MW_IGSFC_CLEAR!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IGSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IGSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 9:
                    {
                        #region Pobór mocy czynnej w trakcie rozruchu, najmniejszej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPAACNC"].ToString(), dane_badania["POM_GW_IPAACNC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPAACNC","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPAACNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPAACNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 10:
                    {
                        #region Pobór mocy czynnej w trakcie rozruchu, największej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPAACSFC"].ToString(), dane_badania["POM_GW_IPAACSFC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPAACSFC","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPAACSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPAACSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 11:
                    {
                        #region Pobór mocy czynnej w punkcie, najmniejszej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPADCNC"].ToString(), dane_badania["POM_GW_IPADCNC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPADCNC","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPADCNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPADCNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 12:
                    {
                        #region Pobór mocy czynnej w punkcie, największej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPADCSFC"].ToString(), dane_badania["POM_GW_IPADCSFC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPADCSFC","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPADCSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPADCSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 13:
                    {
                        #region Pobór mocy nieczynnej w punkcie pracy znamionowej
                        // The label comes from key POM_MW_IPANC_7, while the values come from
                        // POM_MW_IPANC and POM_GW_IPANC.
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPANC"].ToString(), dane_badania["POM_GW_IPANC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPANC_7","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPANC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPANC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        }; 
                        #endregion

                        break;
                    }
                case 14:
                    {
                        #region Pobór mocy biernej w trakcie rozruchu, najmniejszej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPHACNC"].ToString(), dane_badania["POM_GW_IPHACNC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPHACNC","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPHACNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPHACNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 15:
                    {
                        #region Pobór mocy biernej w trakcie rozruchu, największej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPHACSFC"].ToString(), dane_badania["POM_GW_IPHACSFC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPHACSFC","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPHACSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPHACSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 16:
                    {
                        #region Pobór mocy biernej w punkcie, najmniejszej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPHDCNC"].ToString(), dane_badania["POM_GW_IPHDCNC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPHDCNC","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPHDCNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPHDCNC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                case 17:
                    {
                        #region Pobór mocy biernej w punkcie, największej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IPHDCSFC"].ToString(), dane_badania["POM_GW_IPHDCSFC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IPHDCSFC","!!!"),           Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IPHDCSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IPHDCSFC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
                // Rows 18 to 23 are emitted only when CzyTestFunkcjonalny is true. They delegate
                // to MW_Row with a single MW column key and no GW key, unlike the paired rows
                // above.
                case 18:
                    {
                        this.MW_Row(tcst, "POM_MW_PMAX");
                        break;
                    }
                case 19:
                    {
                        this.MW_Row(tcst, "POM_MW_PF");
                        break;
                    }
                case 20:
                    {
                        this.MW_Row(tcst, "POM_MW_IMAX");
                        break;
                    }
                case 21:
                    {
                        this.MW_Row(tcst, "POM_MW_ZE");
                        break;
                    }
                case 22:
                    {
                        this.MW_Row(tcst, "POM_MW_T");
                        break;
                    }
                case 23:
                    {
                        this.MW_Row(tcst, "POM_MW_TWN");
                        break;
                    }
                // A single heading cell. Its first argument, 4, matches the four columns of this
                // table, where the other cells pass 0. It uses the light colour at
                // Report.FontSize, one point smaller than row 1.
                case 24://TEST FUNKCJONALNY
                    {
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(4, Numeracja_Komorek,Program.Lang.ReadString("Raporty", "TestFunkcjonalny","TestFunkcjonalny!!!"),          Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,(Report.FontSize + 
                                "pt")))
                        };

                        break;
                    }
                // Same pattern as rows 2–17 for the POM_MW_IEANC / POM_GW_IEANC pair. It is shown
                // sixth, as set in CreatePomiaryTableRows.
                case 25:
                    {
                        #region Efektywność natężenia zasilania przy pracy ciągłej
                        string czcionka = "Arial";
                        string wyrazenie = Measurements.CheckResult(dane_badania["POM_MW_IEANC"].ToString(), dane_badania["POM_GW_IEANC"].ToString());
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        tcst.TableCell = new Rdl.TableCellType[]
                        {
                            this.CreateTableCell(0, Numeracja_Komorek,Program.Lang.ReadString("N00", "POM_MW_IEANC","POM_MW_IEANC!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_MW_IEANC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,dane_badania["POM_GW_IEANC"].ToString(),        Report.CreateStyle(null,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                            this.CreateTableCell(0, Numeracja_Komorek,wyrazenie,                        Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
                        };
                        #endregion

                        break;
                    }
            }

            // The cells object is returned even when no case matched, so the caller must cope with
            // an unset TableCell.
            return tcst;

        }

        /// <summary>
        /// Two columns: a label of 169 units, equal to the 119+25+25 of the first three measurement
        /// columns, and a 17-unit result. The result column therefore lines up with the verdict
        /// column above.
        /// </summary>
        public override object CreateTestFunkcjonalnyColumns()
        {
            return new Rdl.TableColumnsType()
            {
                TableColumn = new Rdl.TableColumnType[]
                {
                    base.CreateTableColumn(169),//badanie,
                    base.CreateTableColumn(17)
                }
            };
        }

        /// <summary>
        /// Lists the functional-test rows in display order and adds their height to wielkosc.
        /// </summary>
        public override Rdl.TableRowsType CreateTestFunkcjonalnyTableRows()
        {
            Rdl.TableRowsType rows = new Rdl.TableRowsType();

            #region Zapisanie wierszy w liste i wywolanie metody tworzacej TableRow z listy
            System.Collections.Generic.List<Rdl.TableRowType> trts = new System.Collections.Generic.List<Rdl.TableRowType>();

            // Only rows 2 and 3 are listed, so this table always contributes exactly 2 ×
            // Wysokosc_Wiersza to wielkosc. Row 1 is never requested here.
            trts.Add(this.CreateTestFunkcjonalnyTableRow(2));//Test funkcjonalny
            trts.Add(this.CreateTestFunkcjonalnyTableRow(3));
            #endregion

            rows.TableRow = trts.ToArray();
            wielkosc += Wysokosc_Wiersza * trts.Count;

            return rows;
        }

        /// <summary>
        /// Maps a functional-test row number to cells. Unlike the measurement rows, the value is
        /// printed as stored and is not compared against a limit.
        /// </summary>
        public override Rdl.TableCellsType CreateTestFunkcjonalnyTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType cells = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                
                // Heading cell with first argument 2, matching the two columns of this table, in
                // bold on the light colour at FontSize + 1. No row number passed in
                // CreateTestFunkcjonalnyTableRows reaches this case.
                case 1:
                    {
                        cells.TableCell = new Rdl.TableCellType[]
                        {                            
                            base.CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "TestFunkcjonalny","!!!"),          Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, ((Report.FontSize + 1) + "pt"))), 
                        };

                        break;
                    }
                
                case 2:
                    {
                        #region TF UP
                        string czcionka = "Arial";
                        // The stored result text is used directly. A DBNull cell prints as an
                        // empty string, and ZwrocCourierNew may still replace the text and choose
                        // the font.
                        string wyrazenie = dane_badania["POM_TF_TFUP"].ToString();
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        // The value cell passes None as its third border argument where every
                        // other cell passes Solid, and it sets an explicit FontSize point size.
                        cells.TableCell = new Rdl.TableCellType[]
                    {
                        this.CreateTableCell (0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TFUP","!!!"),                            Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                        this.CreateTableCell (0, Numeracja_Komorek, wyrazenie,                                                                      Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","None","Solid"), null, null, Report.FontSize + "pt"))        
                    };
                        #endregion

                        break;
                    }
                case 3:
                    {
                        #region TF UZWP
                        string czcionka = "Arial";
                        // Same handling as row 2, reading the POM_TF_TUZWP column and its
                        // translated label.
                        string wyrazenie = dane_badania["POM_TF_TUZWP"].ToString();
                        wyrazenie = KlasaBazowaRaportowv2.ZwrocCourierNew(wyrazenie, out czcionka);
                        cells.TableCell = new Rdl.TableCellType[]
                    {
                        this.CreateTableCell (0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TUZWP","!!!"),                       Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
                        this.CreateTableCell (0, Numeracja_Komorek, wyrazenie,                                                                  Report.CreateStyle(czcionka,null,"Center",null,null, Report.Obramowanie("Solid","Solid","None","Solid"), null, null, Report.FontSize + "pt"))         
                    };
                        #endregion

                        break;
                    }
            }

            // Any number other than 1, 2 or 3 returns cells with TableCell left unassigned.
            return cells;
        }
    }
}
