/*
 * Builds the N9 variant of an inspection report out of Rdl table objects by overriding the base
 * report's hooks for the header rows, the measurement table's columns, its rows and the cells of
 * each row. CreateItems fixes the order of the report's sections. CreatePomiaryTableRows asks the
 * inherited CreatePomiaryTableRow for rows by number, and those numbers are the same keys as the
 * cases of CreatePomiaryTableCells. A number is only a lookup key, so the order of those requests,
 * not the numbers themselves, sets the printed order. Cell texts come from the dane_badania row
 * and the dane_narzedzia device data, and labels are read from Program.Lang with "!!!" as the
 * fallback text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

using PAT.Dane;

namespace PAT.Raport
{
    /// <summary>
    /// Report for the N9 norm. The norm key lives in the static field norma, which is handed to the
    /// base class and also used for the settings and label lookups below.
    /// </summary>
    class N9v2 : KlasaBazowaRaportowv2
    {
        /// <summary>
        /// Chooses which rows the measurement table gets. When true, the functional test heading
        /// (row 12) and rows 6 to 10 are added. When false, only rows 1 to 5 and row 11 remain. The
        /// constructor always overwrites the default of true.
        /// </summary>
        bool CzyTestFunkcjonalny = true;
        /// <summary>
        /// Every argument except the last goes straight to the base constructor together with
        /// norma. norma has to be static because a constructor initializer cannot refer to instance
        /// members.
        /// </summary>
        public N9v2(bool _demo, bool hideResults, bool _czy_czarno_bialy, DataRow _dane_badania, DeviceInfo _dane_narzedzia, string _pomiarowiec, string _zleceniodawca, bool _czytestfunkcjonalny)
            : base(_demo, hideResults, _czy_czarno_bialy, _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, norma)
        {
            CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }

        /// <summary>
        /// Returns the report body items in print order: the header, visual inspection,
        /// measurement, functional test, next inspection, measuring instrument and signature
        /// tables, then the short legend and the remarks textbox. The functional test table is
        /// added whatever CzyTestFunkcjonalny holds, because that flag only gates rows inside the
        /// measurement table.
        /// </summary>
        public override object[] CreateItems()
        {
            List<object> tmp = new List<object>();

            tmp.Add(CreateNaglowkowaTable());
            tmp.Add(CreateOgledzinyTable());
            tmp.Add(CreatePomiaryTable());
            tmp.Add(CreateTableTestFunkcjonalny());
            tmp.Add(CreateNastepnaKontrolaTable());
            tmp.Add(CreatePrzyrzadPomiarowyTable());
            tmp.Add(CreatePodpisyTable());

            // Report.Top is incremented once, after all tables are queued and before the legend is
            // built.
            Report.Top++;
            // Style handed to the legend: Arial, left aligned, Solid passed for all four
            // Obramowanie sides, and every other style slot left null.
            Rdl.StyleType zabrakloWiersza = Report.CreateStyle("Arial", null, "Left", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null);
            // tmp is passed by ref, so the legend method works on the same list. It runs before
            // the remarks textbox is added, which keeps the textbox as the last item.
            CreateReportShortLegend(ref tmp, zabrakloWiersza, true);

            tmp.Add(CreateRemarksTextbox());
            return tmp.ToArray();
        }

        /// <summary>
        /// Returns the cells for one header row, numbered 1 to 9. Any other number returns a
        /// TableCellsType whose TableCell was never assigned.
        /// </summary>
        public override Rdl.TableCellsType CreateNaglowekTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType tmp = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                // Title row with a single cell whose first argument is 4. Its text is the settings
                // value under "Raporty" and the key "N9". If that value is absent, the language
                // string "N9default" is used, and if that is missing too, "!!!" is shown. The font
                // size string is built from Report.FontSize + 4.
                case 1:
                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(4, Numeracja_Komorek, Program.Settings.ReadString("Raporty", norma,Program.Lang.ReadString("Raporty", norma+"default","!!!")), 
                            Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, 
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (Report.FontSize + 4) + "pt"))
                    };
                    break;

                // Rows 2 and 4 are filled by inherited helpers, which write their cells into tmp
                // themselves.
                case 2:
                    CreateNaglowekRow2(tmp, 0, 0);
                    break;

                // Two cells, each with first argument 2: the client label followed by the ID
                // returned by GetClientID, then the contractor label with no value after it.
                case 3:
                    tmp.TableCell = new Rdl.TableCellType[]{    CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Zleceniodawca","!!!")+GetClientID(dane_narzedzia), 
                                                                Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "None", "Solid", "Solid"), null, null, null)),
                                                                CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Wykonawca","!!!"), 
                                                                Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "None", "Solid", "Solid"), null, null, null))};
                    break;

                case 4:
                    CreateNaglowekRowWithLogo(tmp);
                    break;

                // Rows 5 to 9 share one pattern: four cells forming two label/value pairs, with
                // bold labels and plain values. The label cell passes "None" as the fourth
                // Obramowanie argument and the value cell passes it as the third, so each pair is
                // styled as mirror images.
                case 5:
                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Urzadzenie","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.nazwa, 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Producent","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Producent, 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;

                // Device type and protection class, both taken unchanged from dane_narzedzia.
                case 6:
                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Typ","!!!"),
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Typ, 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "KlasaBezpieczenstwa","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.ProtectionClass, 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;

                // Serial and inventory numbers, both read directly from the device data.
                case 7:
                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NrSeryjny","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.NumerSeryjny, 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NrEwidencyjny","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.NumerEwidencyjny, 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;

                // The norm cell reads key norma from the "N00" language section rather than
                // "Raporty". The date is the plain ToString of column POM_DataPomiaru2, with no
                // formatting applied here.
                case 8:
                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "KontrolaWG","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", norma, "!!!"), 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "DataWykonania","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_DataPomiaru2"].ToString(), 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;

                // The department name is looked up in Program.CompanyDatabase using the device's
                // ID_Wydzialu, while the supervisor comes straight from the device data.
                case 9:
                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Wydzial","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu), 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Nadzorujacy","!!!"), 
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Nadzorujacy, 
                            Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;
            }

            return tmp;
        }

        /// <summary>
        /// Four columns that line up with the four cells of measurement header row 1: label,
        /// measured value, limit and OK. The widths 119, 25, 25 and 17 add up to 186.
        /// </summary>
        public override object CreatePomiaryTableColumns()
        {
            return new Rdl.TableColumnsType()
            {
                TableColumn = new Rdl.TableColumnType[]
                            {
                                CreateTableColumn(119),
                                CreateTableColumn(25),
                                CreateTableColumn(25),
                                CreateTableColumn(17)
                            }
            };
        }

        /// <summary>
        /// Collects the measurement rows in print order, optionally filters them, and adds their
        /// total height to the running wielkosc.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            Rdl.TableRowsType tmp = new Rdl.TableRowsType();

            List<Rdl.TableRowType> wiersze = new List<Rdl.TableRowType>();
            // Header row 1 and the limit-checked rows 2 to 5 are always present.
            wiersze.Add(CreatePomiaryTableRow(1));
            wiersze.Add(CreatePomiaryTableRow(2));
            wiersze.Add(CreatePomiaryTableRow(3));
            wiersze.Add(CreatePomiaryTableRow(4));
            wiersze.Add(CreatePomiaryTableRow(5));

            if (CzyTestFunkcjonalny)
            {
                // Row 12 is requested before rows 6 to 10. This puts the functional test heading
                // above those rows even though its number is higher.
                wiersze.Add(CreatePomiaryTableRow(12));

                wiersze.Add(CreatePomiaryTableRow(6));
                wiersze.Add(CreatePomiaryTableRow(7));
                wiersze.Add(CreatePomiaryTableRow(8));
                wiersze.Add(CreatePomiaryTableRow(9));
                wiersze.Add(CreatePomiaryTableRow(10));
            }

            // Row 11 is added in both cases and is always the last row requested.
            wiersze.Add(CreatePomiaryTableRow(11));     // TWN

            // ClearNullsLOL returns a list that replaces wiersze, so the count used below is taken
            // after it runs.
            if (HideEmptyResults)
            {
                wiersze = ClearNullsLOL(wiersze);
            }

            tmp.TableRow = wiersze.ToArray();
            // Height grows by Wysokosc_Wiersza for every row kept. With the functional test on and
            // nothing removed, that is 12 rows (5 + 1 + 5 + 1); with it off, 6 rows.
            wielkosc += Wysokosc_Wiersza * wiersze.Count;

            return tmp;
        }

        /// <summary>
        /// Returns the cells of one measurement row. Rows 1 to 5 have four cells, row 11 has two,
        /// and row 12 has one; rows 6 to 10 are built by MW_Row. Any other number leaves TableCell
        /// unassigned.
        /// </summary>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType tmp = new Rdl.TableCellsType();
            string litera;
            string wynik;
            switch (numer_wiersza)
            {
                // Column header row: four bold, centered cells with the light report colour, whose
                // font size string is built from Report.FontSize + 1.
                case 1:
                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Pomiary","!!!"),
                            Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, 
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikPomiaru", "!!!"),
                            Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, 
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Limit","!!!"),
                            Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, 
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "OK","!!!"),
                            Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, 
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (Report.FontSize + 1) + "pt"))
                    };
                    break;

                // Rows 2 to 5 follow one pattern for a measured column POM_MW_x and its limit
                // POM_GW_x. CheckResult compares the two. ZwrocCourierNew then rewrites that
                // verdict and returns, through litera, the font used only for the OK cell.
                case 2:
                    litera = "Arial";
                    // Both values reach CheckResult as ToString output, so a DBNull cell arrives
                    // as an empty string. The same two strings are shown unchanged in the value
                    // and limit cells.
                    wynik = (PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RSL"].ToString(), dane_badania["POM_GW_RSL"].ToString()));
                    wynik = ZwrocCourierNew(wynik, out litera);

                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_RSL","!!!"),
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_RSL"].ToString(),
                            Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_RSL"].ToString(),
                            Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, wynik,
                            Report.CreateStyle(litera, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null))
                    };
                    break;

                // Unlike row 2, rows 3 to 5 read "_CLEAR" label keys and fall back to the key name
                // plus "!!!", so a missing translation shows which key is absent.
                case 3:
                    litera = "Arial";
                    wynik = (PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IDIFF"].ToString(), dane_badania["POM_GW_IDIFF"].ToString()));
                    wynik = ZwrocCourierNew(wynik, out litera);

                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IDIFF_CLEAR","POM_MW_IDIFF_CLEAR!!!"),
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IDIFF"].ToString(),
                            Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IDIFF"].ToString(),
                            Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, wynik,
                            Report.CreateStyle(litera, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null))
                    };
                    break;

                case 4:
                    litera = "Arial";
                    wynik = (PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IGNC"].ToString(), dane_badania["POM_GW_IGNC"].ToString()));
                    wynik = ZwrocCourierNew(wynik, out litera);

                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IGNC_CLEAR","POM_MW_IGNC_CLEAR!!!"),
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IGNC"].ToString(),
                            Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IGNC"].ToString(),
                            Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, wynik,
                            Report.CreateStyle(litera, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null))
                    };
                    break;

                case 5:
                    litera = "Arial";
                    wynik = (PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IGSFC"].ToString(), dane_badania["POM_GW_IGSFC"].ToString()));
                    wynik = ZwrocCourierNew(wynik, out litera);

                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IGSFC_CLEAR","POM_MW_IGSFC_CLEAR!!!"),
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IGSFC"].ToString(),
                            Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IGSFC"].ToString(),
                            Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, wynik,
                            Report.CreateStyle(litera, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null))
                    };
                    break;

                // Rows 6 to 10 delegate to the inherited MW_Row, passing the measured column name;
                // MW_Row fills tmp.
                case 6:
                    MW_Row(tmp, "POM_MW_PMAX");
                    break;

                case 7:
                    MW_Row(tmp, "POM_MW_PF");
                    break;

                case 8:
                    MW_Row(tmp, "POM_MW_IMAX");
                    break;

                case 9:
                    MW_Row(tmp, "POM_MW_ZE");
                    break;

                case 10:
                    MW_Row(tmp, "POM_MW_T");
                    break;

                // Row 11 has no limit comparison: the raw POM_MW_TWN value goes through
                // ZwrocCourierNew directly. Its label cell takes first argument 3 and the result
                // is a single cell, so the row has two cells instead of four. The font size is set
                // explicitly from Report.FontSize.
                case 11:
                    litera = "Arial";
                    wynik = dane_badania["POM_MW_TWN"].ToString();
                    wynik = ZwrocCourierNew(wynik, out litera);

                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_TWN","!!!"),
                            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, wynik,
                            Report.CreateStyle(litera, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, Report.FontSize + "pt"))
                    };
                    break;

                // Functional test heading: one bold, centered cell with first argument 4 and the
                // light colour, placed by CreatePomiaryTableRows in front of rows 6 to 10.
                case 12:
                    tmp.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(4, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "TestFunkcjonalny","TestFunkcjonalny!!!"), 
                            Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, 
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, Report.FontSize + "pt"))
                    };
                    break;
            }

            return tmp;
        }
        /// <summary>
        /// Norm key "N9". It is passed to the base constructor, used as the settings key and, with
        /// "default" appended, as the language fallback for the title, and read as a key in the
        /// "N00" section for the norm cell. Static field initializers run before any instance
        /// constructor, so the value is set when the base constructor receives it.
        /// </summary>
        static string norma = "N9";
    }
}
