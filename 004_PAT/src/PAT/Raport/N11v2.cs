/*
 * Builds the N11 test report as an array of report-definition items: CreateItems stacks the
 * header, inspection, measurement, functional-test, next-inspection, instrument and signature
 * sections, then a short legend and a remarks box. The overrides below give inherited code the
 * cells of each numbered header row and the columns, rows and cells of the measurement table. Cell
 * text comes from three sources: language strings looked up by key, fields of the device record,
 * and columns of the test's DataRow. The functional-test flag, set once in the constructor,
 * decides whether the measurement table gets its functional-test block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace PAT.Raport
{
    /// <summary>
    /// Report for the N11 standard, built on KlasaBazowaRaportowv2. It overrides the header-row,
    /// measurement-column, measurement-row and measurement-cell hooks and keeps the rest of the
    /// layout inherited.
    /// </summary>
    class N11v2 : PAT.Raport.KlasaBazowaRaportowv2
    {
        /// <summary>
        /// Standard code shared by every instance. It goes to the base constructor and is also the
        /// key for the report title setting (row 1), its default language entry ("N11default") and
        /// the standard description shown in header row 8.
        /// </summary>
        private static String norma = "N11";
        /// <summary>
        /// Whether the measurement table includes the functional-test heading and rows 6–10. The
        /// initializer is only a default, because the constructor always overwrites it with its
        /// last argument.
        /// </summary>
        bool CzyTestFunkcjonalny = true;

        /// <summary>
        /// Passes every argument except the functional-test flag to the base class, together with
        /// the fixed standard code, so the base is set up for N11 before this class adds its own
        /// state.
        /// </summary>
        public N11v2(bool _demo, bool hideResults, bool _czy_czarno_bialy, DataRow _dane_badania, PAT.Dane.DeviceInfo _dane_narzedzia, String _pomiarowiec, String _zleceniodawca, Boolean _czytestfunkcjonalny)
            : base(_demo, hideResults, _czy_czarno_bialy, _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, N11v2.norma)
        {
            // Stored here, not in the base, because only CreatePomiaryTableRows in this class
            // reads it.
            CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }

        /// <summary>
        /// Builds the whole report body in print order and returns it as an array. The order of the
        /// Add calls is the top-to-bottom order of the sections, so reordering them moves sections
        /// on the page.
        /// </summary>
        public override object[] CreateItems()
        {
            var lista = new List<object>();
            lista.Add(CreateNaglowkowaTable());
            lista.Add(CreateOgledzinyTable());
            lista.Add(CreatePomiaryTable());
            // Added whatever CzyTestFunkcjonalny holds; that flag only decides which rows the
            // measurement table gets, in CreatePomiaryTableRows.
            lista.Add(CreateTableTestFunkcjonalny());
            lista.Add(CreateNastepnaKontrolaTable());
            lista.Add(CreatePrzyrzadPomiarowyTable());
            lista.Add(CreatePodpisyTable());

            // Moves the report's Top value by one after the main tables are built and before the
            // legend is created, so the legend is made with the shifted value.
            Report.Top += 1;

            // Arial, left-aligned text with solid borders on all four sides. It is the style
            // handed to the legend builder below.
            var style = Report.CreateStyle("Arial", null, "Left", null, null, Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                        null, null, null);

            // The list goes by ref, so the legend builder works on the same list. Whatever it adds
            // comes before the remarks box, which is added last.
            CreateReportShortLegend(ref lista, style, true);
            lista.Add(CreateRemarksTextbox());
            return lista.ToArray();
        }

        /// <summary>
        /// Returns the cells of one header row chosen by its number, 1 to 9. Any other number
        /// matches no case, so the new TableCellsType comes back without this method assigning
        /// TableCell. Rows 5–9 share one pattern: two bold label cells, each followed by a plain
        /// value cell. Labels and values differ in which border argument is None.
        /// </summary>
        public override Rdl.TableCellsType CreateNaglowekTableCells(int numer_wiersza)
        {
            var cells = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                // Title row: a single cell with first argument 4, which is also the span argument
                // used for the full-width heading of the measurement table. The text is looked up
                // in the program settings under the standard code. If it is missing there, the
                // language default for "N11default" is used, and if that is missing too, "!!!". It
                // uses the light report colour, bold centred text, and a font 4 points above the
                // report size (for example "12pt" when FontSize is 8).
                case 1:
                    {
                        cells.TableCell = new Rdl.TableCellType[]{
                            CreateTableCell(4, Numeracja_Komorek, 
                            Program.Settings.ReadString("Raporty", norma, Program.Lang.ReadString("Raporty", norma + "default", "!!!")),
                            Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                            null, null, (Report.FontSize+4) + "pt"))
                            };
                    } break;
                case 2:
                    {
                        // Row 2 is built entirely by the inherited helper; the two zeros are
                        // passed as given.
                        CreateNaglowekRow2(cells, 0, 0);
                    } break;
                case 3:
                    {
                        // Two cells, each with first argument 2, so together they fill the same
                        // width as the one cell in row 1. The client heading has the client ID
                        // from the device record appended straight after the label, with no
                        // separator added here.
                        cells.TableCell = new Rdl.TableCellType[]{
                            CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Zleceniodawca") + GetClientID(dane_narzedzia),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                            null, null, null)),
                            CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Wykonawca"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                            null, null, null))
                            };
                    } break;
                // Row 4 is built by the inherited helper that places the logo.
                case 4: { CreateNaglowekRowWithLogo(cells); } break;
                case 5:
                    {
                        // Device name and manufacturer, both taken from the device record.
                        cells.TableCell = new Rdl.TableCellType[]{
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Urzadzenie"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.nazwa,
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Producent"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Producent,
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null)),
                            };
                    } break;
                case 6:
                    {
                        // Device type and protection class, both from the device record.
                        cells.TableCell = new Rdl.TableCellType[]{
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Typ"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Typ,
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "KlasaBezpieczenstwa"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.ProtectionClass,
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null))
                            };
                    } break;
                case 7:
                    {
                        // Serial number and inventory number from the device record.
                        cells.TableCell = new Rdl.TableCellType[]{
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NrSeryjny"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.NumerSeryjny,
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NrEwidencyjny"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.NumerEwidencyjny,
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null))
                        };
                    } break;
                case 8:
                    {
                        // The standard description is read from the "N00" language section under
                        // the standard code. The date is the test row's "POM_DataPomiaru2" column
                        // converted with ToString, so it prints in whatever form that column
                        // holds. A DBNull value prints as empty text, and a missing column makes
                        // the DataRow indexer throw.
                        cells.TableCell = new Rdl.TableCellType[]{
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "KontrolaWG"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", norma),
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "DataWykonania"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_DataPomiaru2"].ToString(),
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null))
                        };
                    } break;
                case 9:
                    {
                        // The department name comes from the company database by the device's
                        // department ID. The supervisor is printed as stored in the device record.
                        cells.TableCell = new Rdl.TableCellType[]{
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Wydzial"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu),
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Nadzorujacy"),
                            Report.CreateStyle(null,null,null,"Bold",null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None),
                            null, null, null)),
                            CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Nadzorujacy,
                            Report.CreateStyle(null,null,null,null,null,
                            Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.None, Rdl.BorderStyleType.Solid),
                            null, null, null))
                            };
                    } break;
            }
            return cells;
        }

        /// <summary>
        /// Four measurement columns in the order of the heading row: description, measured value,
        /// limit and verdict. The widths are 119, 25, 25 and 17, 186 in total. Changing the count
        /// here means changing every row built in CreatePomiaryTableCells, each of which supplies
        /// cells for these four columns.
        /// </summary>
        public override object CreatePomiaryTableColumns()
        {
            var columns = new Rdl.TableColumnsType();
            columns.TableColumn = new Rdl.TableColumnType[]{
                CreateTableColumn(119),
                CreateTableColumn(25),
                CreateTableColumn(25),
                CreateTableColumn(17)
                };
            return columns;
        }

        /// <summary>
        /// Chooses which measurement rows appear and in what order, then adds their total height to
        /// the running layout size. The numbers passed are case labels in CreatePomiaryTableCells,
        /// not print positions. Rows 13, 14 and 15 print straight after row 5, and row 11 always
        /// prints last.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            var rows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> lista = new List<Rdl.TableRowType>();
            lista.Add(CreatePomiaryTableRow(1));
            lista.Add(CreatePomiaryTableRow(2));
            lista.Add(CreatePomiaryTableRow(3));
            lista.Add(CreatePomiaryTableRow(4));
            lista.Add(CreatePomiaryTableRow(5));
            lista.Add(CreatePomiaryTableRow(13));
            lista.Add(CreatePomiaryTableRow(14));
            lista.Add(CreatePomiaryTableRow(15));
            // With the flag set, the table gets the functional-test heading (12) followed by rows
            // 6–10. Without it, it goes straight from row 15 to row 11. That gives 15 rows with
            // the flag and 9 without, before any are hidden.
            if (CzyTestFunkcjonalny)
            {
                lista.Add(CreatePomiaryTableRow(12));
                lista.Add(CreatePomiaryTableRow(6));
                lista.Add(CreatePomiaryTableRow(7));
                lista.Add(CreatePomiaryTableRow(8));
                lista.Add(CreatePomiaryTableRow(9));
                lista.Add(CreatePomiaryTableRow(10));
            }
            // Row 11 is outside the flag check, so it appears whether or not the functional test
            // is shown.
            lista.Add(CreatePomiaryTableRow(11));

            // When empty results are to be hidden, the list is replaced by what ClearNullsLOL
            // returns, and that can be shorter.
            if (HideEmptyResults)
            {
                lista = ClearNullsLOL(lista);
            }

            rows.TableRow = lista.ToArray();
            // Height is added after filtering, from the final count. For example, with the flag
            // set and nothing hidden, 15 × Wysokosc_Wiersza is added; with 9 rows, 9 ×
            // Wysokosc_Wiersza. Moving this above the filtering would count hidden rows too.
            wielkosc += Wysokosc_Wiersza * lista.Count;
            return rows;
        }

        /// <summary>
        /// Returns the four cells of one measurement row chosen by its number. Row 1 is the
        /// heading, row 12 the functional-test heading, and rows 2–5 and 13–15 follow the same
        /// pattern: a bold label, the measured value, the limit and a verdict. The verdict comes
        /// from comparing measured value against limit. Rows 6–11 use different layouts. A number
        /// matching no case returns cells without TableCell assigned by this method.
        /// </summary>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            var cells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                // Heading row: four bold centred cells in the light report colour, with a font one
                // point above the report size. Their text comes from the language file, so the
                // column titles follow the chosen language.
                case 1:
                    {
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Pomiary"),
                                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, (Report.FontSize+1) + "pt")),
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikPomiaru"),
                                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, (Report.FontSize+1) + "pt")),
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Limit"),
                                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, (Report.FontSize+1) + "pt")),
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "OK"),
                                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, (Report.FontSize+1) + "pt")),
                            };
                    }
                    break;
                // Both the measured value and the limit are read as text with ToString, and
                // CheckResult compares those two strings to give the verdict. The same strings are
                // printed unchanged in the middle columns.
                case 2:
                    {
                        // Font must have a value before it is passed as out, but C# requires
                        // ZwrocCourierNew to assign it. So the verdict cell always uses the font
                        // that method returns, together with the text it returns.
                        String Font = "Arial";
                        var Wynik = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RSL"].ToString(), dane_badania["POM_GW_RSL"].ToString());
                        Wynik = ZwrocCourierNew(Wynik, out Font);
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_RSL"),
                                Report.CreateStyle(null,null,null,"Bold",null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_RSL"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_RSL"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, Wynik,
                                Report.CreateStyle(Font,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null))
                        };
                    } break;
                case 3:
                    {
                        // Same pattern as row 2, using the RISO measured value and RISO limit
                        // columns.
                        String Font = "Arial";
                        var Wynik = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RISO"].ToString(), dane_badania["POM_GW_RISO"].ToString());
                        Wynik = ZwrocCourierNew(Wynik, out Font);
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_RISO"),
                                Report.CreateStyle(null,null,null,"Bold",null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_RISO"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_RISO"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, Wynik,
                                Report.CreateStyle(Font,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null))
                        };
                    } break;
                case 4:
                    {
                        // Same pattern, with the IDIFF columns. The label is read with a fallback,
                        // so a missing language entry shows "POM_MW_IDIFF_CLEAR!!!" instead of
                        // failing silently.
                        String Font = "Arial";
                        var Wynik = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IDIFF"].ToString(), dane_badania["POM_GW_IDIFF"].ToString());
                        Wynik = ZwrocCourierNew(Wynik, out Font);
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_IDIFF_CLEAR", "POM_MW_IDIFF_CLEAR!!!"),
                                Report.CreateStyle(null,null,null,"Bold",null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IDIFF"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IDIFF"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, Wynik,
                                Report.CreateStyle(Font,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null))
                        };
                    } break;
                case 5:
                    {
                        // Same pattern, using the IEANC measured value and limit.
                        String Font = "Arial";
                        var Wynik = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IEANC"].ToString(), dane_badania["POM_GW_IEANC"].ToString());
                        Wynik = ZwrocCourierNew(Wynik, out Font);
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_IEANC"),
                                Report.CreateStyle(null,null,null,"Bold",null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IEANC"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IEANC"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, Wynik,
                                Report.CreateStyle(Font,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null))
                        };
                    } break;
                // The row this case leaves behind is the array assigned after the MW_Row call: the
                // label, the measured PMAX value and one empty cell whose first argument is 2.
                // That empty cell covers the limit and verdict columns, so the row still fills the
                // four columns. No CheckResult is done, so this row shows no verdict.
                case 6:
                    {
                        MW_Row(cells, "POM_MW_PMAX");
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_PMAX"),
                                Report.CreateStyle(null,null,null,"Bold",null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid),
                                null,null,null)),
                            base.CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_PMAX"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid),
                                null,null,null)),
                            base.CreateTableCell(2,Numeracja_Komorek,"",
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid,Rdl.BorderStyleType.Solid),
                                null,null,null))
                            };
                    } break;
                // Rows 7–11 are filled by the inherited MW_Row helper from the given
                // measured-value column key alone. This method passes no limit column for them.
                case 7: { MW_Row(cells, "POM_MW_PF"); } break;
                case 8: { MW_Row(cells, "POM_MW_IMAX"); } break;
                case 9: { MW_Row(cells, "POM_MW_ZE"); } break;
                case 10: { MW_Row(cells, "POM_MW_T"); } break;
                case 11: { MW_Row(cells, "POM_MW_TWN"); } break;
                // Functional-test heading: one cell with first argument 4, the same as the table's
                // four columns, in the light colour at the plain report font size.
                // CreatePomiaryTableRows adds it only when the functional-test flag is set. The
                // language lookup falls back to "TestFunkcjonalny!!!" when the entry is missing.
                case 12:
                    cells.TableCell = new Rdl.TableCellType[]{
                        CreateTableCell(4, Numeracja_Komorek,
                        Program.Lang.ReadString("Raporty", "TestFunkcjonalny", "TestFunkcjonalny!!!"),
                        Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,
                        Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                        null, null, (Report.FontSize)+ "pt"))
                    };
                break;
                case 13:
                    {
                        // Same pattern, with the EGA measured value and limit. The label key ends
                        // in "_11", so this row's description is separate from the plain
                        // POM_MW_EGA entry.
                        String Font = "Arial";
                        var Wynik = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_EGA"].ToString(), dane_badania["POM_GW_EGA"].ToString());
                        Wynik = ZwrocCourierNew(Wynik, out Font);
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_EGA_11"),
                                Report.CreateStyle(null,null,null,"Bold",null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_EGA"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_EGA"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, Wynik,
                                Report.CreateStyle(Font,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null))
                        };
                    } break;
                case 14:
                    {
                        // Same pattern, with the IGNC columns. The label lookup has a fallback,
                        // like row 4.
                        String Font = "Arial";
                        var Wynik = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IGNC"].ToString(), dane_badania["POM_GW_IGNC"].ToString());
                        Wynik = ZwrocCourierNew(Wynik, out Font);
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_IGNC_CLEAR", "POM_MW_IGNC_CLEAR!!!"),
                                Report.CreateStyle(null,null,null,"Bold",null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IGNC"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IGNC"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, Wynik,
                                Report.CreateStyle(Font,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null))
                        };
                    } break;
                case 15:
                    {
                        // The measured value here is POM_MW_PSPG, but the limit is read from
                        // POM_GW_UBEZ, not from a POM_GW_PSPG column. The printed limit and the
                        // verdict both use that column, so both change if the key is changed.
                        String Font = "Arial";
                        var Wynik = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_PSPG"].ToString(), dane_badania["POM_GW_UBEZ"].ToString());
                        Wynik = ZwrocCourierNew(Wynik, out Font);
                        cells.TableCell = new Rdl.TableCellType[]{
                            base.CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_PSPG"),
                                Report.CreateStyle(null,null,null,"Bold",null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_PSPG"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_UBEZ"].ToString(),
                                Report.CreateStyle(null,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null)),
                            base.CreateTableCell(0, Numeracja_Komorek, Wynik,
                                Report.CreateStyle(Font,null,"Center",null,null,
                                Report.Obramowanie(Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid, Rdl.BorderStyleType.Solid),
                                null, null, null))
                        };
                    } break;
            }
            // The cells object is returned as filled by the matching case. The caller wraps it
            // into the row, and CreatePomiaryTableRows decides which numbered rows are requested.
            return cells;
        }
    }
}
