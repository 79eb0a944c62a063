/*
 * Builds the report for one test record of a device under the standard named by `norma`. The
 * report stacks, top to bottom, a header, a visual-inspection table, a measurement table, an
 * instrument table, a signatures table, a next-check table, a short legend and a remarks box.
 * Visual and functional check results come from one code string in the record (`POM_MedimCode`).
 * That string is read one character per configured field: visual fields first, functional fields
 * right after. Each measurement row shows the measured value, its limit and a verdict from
 * `Measurements.CheckResult`. Each table adds its height to the shared `wielkosc` counter and the
 * `Report.Top` position, so the order in `CreateItems` sets the layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PAT.Dane;

namespace PAT.Raport
{
    /// <summary>
    /// Report class for one standard: the standard's name picks both the configured field lists and
    /// the translated labels. The row numbers listed in each `*Rows` method match the `case` labels
    /// of the `*Cells` switch beside it. A number without a case leaves `TableCell` unset.
    /// </summary>
    class NU : KlasaBazowaRaportowv2
    {
        /// <summary>
        /// Standard name from the constructor. It is used as the prefix of the two column-setup
        /// section paths, as the `Settings` key for the report title, and as the `Lang` section for
        /// the visual and functional row labels.
        /// </summary>
        private string norma;
        /// <summary>
        /// Visual-inspection field names in configured order. Field k (counting from 1) reads
        /// character index k of `POM_MedimCode`. The count of this list also sets where the
        /// functional fields start in that string.
        /// </summary>
        private List<string> viasualInspectionFields;
        /// <summary>
        /// Functional-test field names in configured order. They read `POM_MedimCode` at the
        /// indices that follow the visual fields, so both lists must together fit inside that
        /// string.
        /// </summary>
        private List<string> FunctionalTestFields;

        /// <summary>
        /// Passes all report settings to the base class and keeps the standard name for its own
        /// lookups.
        /// </summary>
        public NU(bool _demo, bool hideResults, bool _czy_czarno_bialy, DataRow _dane_badania, DeviceInfo _dane_narzedzia, string _pomiarowiec, string _zleceniodawca, bool _czytestfunkcjonalny, string Norma)
            : base(_demo, hideResults, _czy_czarno_bialy, _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, Norma)
        {
            norma = Norma;
            // Section path is the standard name, a slash, then the shared section name, so each
            // standard has its own visual and functional field lists. Both lists are loaded once
            // here and reused by every table built afterwards.
            viasualInspectionFields = Program.ColumnsSetup.ReadeSection(norma + '/' + Constants.visualSectionName);
            FunctionalTestFields = Program.ColumnsSetup.ReadeSection(norma + '/' + Constants.functionalSectionName);
        }

        /// <summary>
        /// Returns the report body items in page order. The table builders move `Report.Top` down
        /// as they go, as `CreateOgledzinyTable` shows, so changing this sequence changes where
        /// each table lands.
        /// </summary>
        public override object[] CreateItems()
        {
            List<object> przedmioty = new List<object>();

            // Header first; its seven rows add to `wielkosc` through `CreateNaglowekTableRows`.
            przedmioty.Add(CreateNaglowkowaTable());
            przedmioty.Add(CreateOgledzinyTable());
            przedmioty.Add(CreatePomiaryTable());
            przedmioty.Add(CreatePrzyrzadPomiarowyTable());
            przedmioty.Add(CreatePodpisyTable());
            przedmioty.Add(CreateNastepnaKontrolaTable());
            // Adds one unit to the vertical position after the last table. This leaves a small gap
            // before the legend that follows.
            Report.Top += 1;
            Rdl.StyleType stylek = Report.CreateStyle("Arial", null, "Left", null, null, Report.Obramowanie("None", "None", "None", "None"), null, null, null);

            // The legend helper receives the list by reference so it can append its own items
            // after the tables. It uses the plain left-aligned, borderless Arial style built just
            // above.
            CreateReportShortLegend(ref przedmioty, stylek, true);
            // Remarks come last and are placed at whatever `Report.Top` has reached by now.
            przedmioty.Add(CreateRemarksTextbox());
            return przedmioty.ToArray();
        }

        /// <summary>
        /// Builds the seven header rows and adds their height to `wielkosc`. With
        /// `Wysokosc_Wiersza` of 5, for example, the header adds 35.
        /// </summary>
        public override Rdl.TableRowsType CreateNaglowekTableRows()
        {
            Rdl.TableRowsType wynik = new Rdl.TableRowsType();
            List<Rdl.TableRowType> rows = new List<Rdl.TableRowType>();

            rows.Add(CreateNaglowekTableRow(1));
            rows.Add(CreateNaglowekTableRow(2));
            rows.Add(CreateNaglowekTableRow(3));
            rows.Add(CreateNaglowekTableRow(4));
            rows.Add(CreateNaglowekTableRow(5));
            rows.Add(CreateNaglowekTableRow(6));
            rows.Add(CreateNaglowekTableRow(7));
            
            wynik.TableRow = rows.ToArray();
            // Height is counted from the list size, so adding or removing a row here keeps the
            // running total right without further changes.
            wielkosc += Wysokosc_Wiersza * rows.Count;
            return wynik;
        }

        /// <summary>
        /// Fills one header row by number (1–7). Row 1 is the title. Rows 2 and 4 are delegated to
        /// base helpers. Row 3 holds the client and contractor labels. Rows 5–7 are label/value
        /// pairs for name and maker, date and protection class, and serial and inventory numbers.
        /// </summary>
        public override Rdl.TableCellsType CreateNaglowekTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType cells = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                case 1:
                    {
                        // Title style: light report colour (the helper gets the black-and-white
                        // flag), centred, bold, all four borders, two points above the base font
                        // size.
                        Rdl.StyleType styl3 = Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (Report.FontSize + 2) + "pt");
                        cells.TableCell = new Rdl.TableCellType[1];
                        // Single cell with 4 as its first argument, where the four-cell rows below
                        // pass 0. Title text is looked up in `Settings` under the standard's name.
                        // If absent, it falls back to the language entry named by the standard
                        // plus "default", and finally to "!!!".
                        cells.TableCell[0] = CreateTableCell(4, Numeracja_Komorek, Program.Settings.ReadString("Raporty", norma, Program.Lang.ReadString("Raporty", norma + "default", "!!!")), styl3); break;
                    }

                case 2:
                    {
                        CreateNaglowekRow2(cells, 0, 0);
                        break;
                    }

                case 3:
                    {
                        Rdl.StyleType styl4 = Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "None", "Solid", "Solid"));
                        Rdl.StyleType styl5 = Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "None", "Solid", "Solid"));
                        cells.TableCell = new Rdl.TableCellType[2];
                        // The client label is followed directly by `GetClientID` of the device,
                        // with no separator added here.
                        cells.TableCell[0] = CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Zleceniodawca", "Zleceniodawca!!!") + GetClientID(dane_narzedzia), styl4);  //zleceniodawca
                        cells.TableCell[1] = CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Wykonawca", "Wykonawca!!!"), styl5); break;
                    }

                case 4:
                    {
                        CreateNaglowekRowWithLogo(cells);
                        break;
                    }

                case 5:
                    {
                        Rdl.StyleType styl9 = Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"));
                        Rdl.StyleType styl17 = Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"));
                        Rdl.StyleType styl10 = Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"));
                        Rdl.StyleType styl18 = Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"));
                        // Rows 5–7 share one pattern: a bold label cell and a plain value cell,
                        // twice. The two border variants alternate so each pair reads as one unit.
                        cells.TableCell = new Rdl.TableCellType[4];
                        cells.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Urzadzenie", "Urzadzenie!!!"), styl9);                                      //Urzadzenie
                        cells.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.nazwa, styl17);
                        cells.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Producent", "Producent!!!"), styl10);                                    //Producent
                        cells.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Producent, styl18); break;
                    }

                case 6:
                    {
                        Rdl.StyleType styl9 = Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"));
                        Rdl.StyleType styl17 = Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"));
                        Rdl.StyleType styl10 = Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"));
                        Rdl.StyleType styl18 = Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"));
                        cells.TableCell = new Rdl.TableCellType[4];
                        cells.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "DataWykonania", "DataWykonania!!!"), styl9);  //data wykonania
                        // Date is printed exactly as the record column's `ToString()` gives it; no
                        // formatting is applied here.
                        cells.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_DataPomiaru2"].ToString(), styl17);
                        cells.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "KlasaBezpieczenstwa", "KlasaBezpieczenstwa!!!"), styl10);
                        // Protection class and measurement type are concatenated. The type is
                        // obtained by passing the record's `POM_RodzajPomiaru` text to
                        // `Program.GetMeasurementType`.
                        cells.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.ProtectionClass + Program.GetMeasurementType(dane_badania["POM_RodzajPomiaru"].ToString()), styl18); break;
                    }

                case 7:
                    {
                        Rdl.StyleType styl11 = Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"));
                        Rdl.StyleType styl19 = Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"));
                        Rdl.StyleType styl12 = Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"));
                        Rdl.StyleType styl20 = Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"));
                        cells.TableCell = new Rdl.TableCellType[4];
                        cells.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NrSeryjny", "NrSeryjny!!!"), styl11);
                        cells.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.NumerSeryjny, styl19);
                        cells.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NrEwidencyjny", "NrEwidencyjny!!!"), styl12);
                        cells.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.NumerEwidencyjny, styl20); break;
                    }
            }

            return cells;
        }

        /// <summary>
        /// Builds the visual-inspection table at the current vertical position, 2mm from the left
        /// and 150mm wide. It then moves `Report.Top` down by the table's height.
        /// </summary>
        protected override Rdl.TableType CreateOgledzinyTable()
        {
            // Reset before building, because the rows method below adds nothing to `wielkosc`. The
            // height added to `Report.Top` then equals this table's rows times the row height, and
            // does not include earlier tables.
            wielkosc = 0;
            Rdl.TableType tabelka = new Rdl.TableType();
            tabelka.Name = string.Concat(norma, "Ogledziny");
            // The details object must stay at index 1 of `Items`, because the height calculation
            // below casts `Items[1]` to `DetailsType`. `ItemsElementName` must list the element
            // kinds in the same order as `Items`.
            tabelka.Items = new Object[] { CreateOgledzinyTableColumns(), CreateOgledzinyTableDetails(), "DummyDataSet",
                                         Report.Top + "mm", 2 + "mm", "150mm"};
            tabelka.ItemsElementName = new Rdl.ItemsChoiceType21[] { Rdl.ItemsChoiceType21.TableColumns, Rdl.ItemsChoiceType21.Details, 
                Rdl.ItemsChoiceType21.DataSetName, Rdl.ItemsChoiceType21.Top, Rdl.ItemsChoiceType21.Left, Rdl.ItemsChoiceType21.Width };

            // Row count is read back from the built details rather than from the field list. This
            // way the header row and every decoded field are both counted; for example, 6 visual
            // fields give 7 rows.
            wielkosc += Wysokosc_Wiersza * (((Rdl.TableRowsType)(((Rdl.DetailsType)(tabelka.Items[1])).Items[0])).TableRow.Length);
            // Every later table is placed below this one because it starts from the updated
            // `Report.Top`.
            Report.Top += wielkosc;
            return tabelka;
        }

        /// <summary>
        /// One header row, then one row per visual field, each paired with its decoded result
        /// symbol.
        /// </summary>
        protected override Rdl.TableRowsType CreateOgledzinyTableRows()
        {
            
            Rdl.TableRowsType wynik = new Rdl.TableRowsType();
            List<Rdl.TableRowType> rows = new List<Rdl.TableRowType>();
           
            // Row number 1 goes to the base row builder and comes before any decoded field.
            rows.Add(CreateOgledzinyTableRow(1));
            // The same code string also feeds the functional rows in `CreatePomiaryTableRows`.
            string visualCode = dane_badania["POM_MedimCode"].ToString();
            string codeValue = string.Empty;
            // Starts at 1, so index 0 of the code string is never read by the visual or functional
            // rows. With 3 visual fields, indices 1, 2 and 3 are read here.
            int position = 1;
            foreach (string oneField in viasualInspectionFields)
            {
                // Throws if the string is shorter than the index or holds an unexpected character,
                // so one bad record stops the whole report.
                codeValue = decode(visualCode, position);
                rows.Add(CreateOgledzinyTableRow(oneField, codeValue));
                position++;
            }

            wynik.TableRow = rows.ToArray();
            return wynik;
        }

        /// <summary>
        /// Maps one character of the code string to its printed symbol. `position` is a zero-based
        /// string index.
        /// </summary>
        private string decode(string code, int position)
        {
            string result = null;
            // An index at or past the string length throws `IndexOutOfRangeException`, as does an
            // empty string.
            char c = code[position];
            switch (c)
            {
                case '0':
                    result = "(X)";
                    break;
                case '1':
                    result = "(+)";
                    break;
                case '2':
                    result = "(-)";
                    break;
                // Any other character, including a space or a letter, stops the report with an
                // exception instead of printing a blank.
                default:
                    throw new Exception("unknown symbol in medim code");
            }

            return result;
        }

        /// <summary>
        /// Builds a visual row from a field name and its symbol, using the standard row height.
        /// </summary>
        protected Rdl.TableRowType CreateOgledzinyTableRow(string field, string codeValue)
        {
            return new Rdl.TableRowType { Items = new object[] { CreateOgledzinyTableCells(field, codeValue), 
                Wysokosc_Wiersza + "mm" } };
        }

        /// <summary>
        /// Two cells: the translated field label, and the result symbol centred in Arial. Both use
        /// one point less than the base font size.
        /// </summary>
        protected Rdl.TableCellsType CreateOgledzinyTableCells(string field, string codeValue)
        {
            Rdl.TableCellsType wynik = new Rdl.TableCellsType();
            int czcionksize = Report.FontSize - 1;
            Rdl.StyleType style2 = Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "None", "Solid", "None"), null, null, czcionksize + "pt");
            Rdl.StyleType style3 = Report.CreateStyle("Arial", null, "Center", null, null, Report.Obramowanie("Solid", "None", "None", "Solid"), null, null, czcionksize + "pt");
            wynik.TableCell = new Rdl.TableCellType[2];
            // Label is looked up in the language section named after the standard, keyed by the
            // field name. A missing entry prints the field name followed by "!!!".
            wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString(norma, field, field + "!!!"), style2);
            wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, codeValue, style3);
            
            return wynik;
        }

        /// <summary>
        /// Four measurement columns of 119, 25, 25 and 17, summing to 186. The functional-test
        /// columns (169 + 17) and the signature columns (93 + 93) have the same total.
        /// </summary>
        public override object CreatePomiaryTableColumns()
        {
            return new Rdl.TableColumnsType()
                {
                    TableColumn = new Rdl.TableColumnType[4] { CreateTableColumn(119), CreateTableColumn(25), CreateTableColumn(25), CreateTableColumn(17) }
                };
        }

        /// <summary>
        /// Lays out the measurement table. It opens with the functional-test heading and the
        /// decoded functional rows. Then comes the column heading row, then the protective
        /// conductor, earth and leakage measurements, and finally the fault-current row.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            Rdl.TableRowsType wynik = new Rdl.TableRowsType();
            List<Rdl.TableRowType> rows = new List<Rdl.TableRowType>();
            
            int position;
            // Row 24 is the functional-test heading; it precedes the decoded functional fields.
            rows.Add(CreatePomiaryTableRow(24));
            // Same code string as the visual rows; only the starting index differs.
            string functionalTestCode = dane_badania["POM_MedimCode"].ToString();
            string codeValue = string.Empty;
            // Functional fields continue right after the visual ones. With 4 visual fields, for
            // example, the first functional field reads index 5, the next index 6, and so on.
            position = viasualInspectionFields.Count + 1;
            foreach (string oneField in FunctionalTestFields)
            {
                // Same decoding rules and failures as for the visual rows.
                codeValue = decode(functionalTestCode, position);
                rows.Add(CreatePomiaryTableRow(oneField, codeValue));
                position++;
            }
            // Row 1 repeats the four column headings (measurement, result, limit, OK). After it
            // come the value rows in this fixed order.
            rows.Add(CreatePomiaryTableRow(1));
            rows.Add(CreatePomiaryTableRow(2));
            rows.Add(CreatePomiaryTableRow(25));
            rows.Add(CreatePomiaryTableRow(6));
            rows.Add(CreatePomiaryTableRow(7));
            rows.Add(CreatePomiaryTableRow(8));
            rows.Add(CreatePomiaryTableRow(13));
            rows.Add(CreatePomiaryTableRow(14));
            rows.Add(CreatePomiaryTableRow(15));
            rows.Add(CreatePomiaryTableRow(16));
            rows.Add(CreatePomiaryTableRow(17));

            
            // When empty results are to be hidden, the list is replaced by what `ClearNullsLOL`
            // returns, before the array and the height are taken.
            if (HideEmptyResults)
            {
                rows = ClearNullsLOL( rows );
            }
            wynik.TableRow = rows.ToArray();
            // Height is added after the optional filtering, so only the rows that remain count
            // toward `wielkosc`.
            wielkosc += Wysokosc_Wiersza * rows.Count;
            return wynik;
        }

        /// <summary>
        /// Builds one functional-test row from a field name and its decoded symbol, using the
        /// standard row height.
        /// </summary>
        public Rdl.TableRowType CreatePomiaryTableRow(string field, string codeValue)
        {
            return new Rdl.TableRowType
            {
                Items = new object[] { CreatePomiaryTableCells(field, codeValue), Wysokosc_Wiersza + "mm"}
            };
        }

        /// <summary>
        /// Two-cell functional row placed in the four-column measurement table. The label gets 3 as
        /// its first argument and the symbol 0, where four-cell rows pass 0 for every cell.
        /// </summary>
        public Rdl.TableCellsType CreatePomiaryTableCells(string field, string codeValue)
        {
            Rdl.TableCellsType wynik = new Rdl.TableCellsType();
            int czcionksize = Report.FontSize - 1;
            Rdl.StyleType style2 = Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "None", "Solid", "None"), null, null, czcionksize + "pt");
            Rdl.StyleType style3 = Report.CreateStyle("Arial", null, "Center", null, null, Report.Obramowanie("Solid", "None", "None", "Solid"), null, null, czcionksize + "pt");
            wynik.TableCell = new Rdl.TableCellType[2];
            // Label lookup matches the visual rows: the standard's language section, keyed by
            // field name, with field name plus "!!!" as fallback.
            wynik.TableCell[0] = CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString(norma, field, field + "!!!"), style2);
            wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, codeValue, style3);

            return wynik;
        }

        /// <summary>
        /// Fills one measurement row by number. Row 1 is the column heading and row 24 is the
        /// functional-test heading. Each other case shows a translated label from the "N00"
        /// section, then the measured value (`POM_MW_*`), the limit (`POM_GW_*`), and the verdict
        /// in a font chosen for it.
        /// </summary>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType wynik = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                ///////////////////////// GRUPY POMIAROWE
                case 1:
                    // Heading style matches the other section headings: light colour, centred,
                    // bold, all borders, at the base font size.
                    Rdl.StyleType styl1category = Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, Report.FontSize + "pt");
                    wynik.TableCell = new Rdl.TableCellType[4];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Pomiary", "!!!"), styl1category);                                  //Wyniki pomiarów
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikPomiaru", "!!!"), styl1category);
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Limit", "!!!"), styl1category);
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "OK", "!!!"), styl1category);
                    break;

                ///////////////////////// REZYSTANCJA PRZEWODU OCHRONNEGO
                case 2:
                    string czcionkaget = "Arial";
                    // `CheckResult` receives the measured value and the limit as strings and
                    // returns the verdict text shown in the last column.
                    string fontget = Measurements.CheckResult(dane_badania["POM_MW_RSL"].ToString(), dane_badania["POM_GW_RSL"].ToString());                                     //czy to wynik negatywny?
                    // `ZwrocCourierNew` may rewrite the verdict text and sets the font name used
                    // for the verdict cell only. The label, value and limit cells keep the default
                    // font.
                    fontget = ZwrocCourierNew(fontget, out czcionkaget);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_RSL", "!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));                       //Rezystancja przewodu ochronnego
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_RSL"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_RSL"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    // Only the verdict cell takes the font returned through the `out` parameter.
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontget, Report.CreateStyle(czcionkaget, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;

                ///////////////////////// OPORNOSC IZOLACJI
                case 6:
                    string czcionkagetrezs = "Arial";
                    string fontgetrezs = Measurements.CheckResult(dane_badania["POM_MW_IEASFC"].ToString(), dane_badania["POM_GW_IEASFC"].ToString());                                     //czy to wynik negatywny?
                    fontgetrezs = ZwrocCourierNew(fontgetrezs, out czcionkagetrezs);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IEASFC", "POM_MW_IEASFC!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IEASFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IEASFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontgetrezs, Report.CreateStyle(czcionkagetrezs, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;

                ///////////////////////// PRĄD UPŁYWU Z OBUDOWY
                case 7:
                    string czcionkagetuplow = "Arial";
                    string fontgetuplow = Measurements.CheckResult(dane_badania["POM_MW_IGNC"].ToString(), dane_badania["POM_GW_IGNC"].ToString());                                     //czy to wynik negatywny?
                    fontgetuplow = ZwrocCourierNew(fontgetuplow, out czcionkagetuplow);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    // Label key carries a `_9` suffix, while the value and limit columns use the
                    // plain `POM_MW_IGNC` and `POM_GW_IGNC` fields.
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IGNC_9", "!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IGNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IGNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontgetuplow, Report.CreateStyle(czcionkagetuplow, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;


                case 8:
                    string czcionkagetuplowBU = "Arial";
                    string fontgetuplowBU = Measurements.CheckResult(dane_badania["POM_MW_IGSFC"].ToString(), dane_badania["POM_GW_IGSFC"].ToString());                                     //czy to wynik negatywny?
                    fontgetuplowBU = ZwrocCourierNew(fontgetuplowBU, out czcionkagetuplowBU);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    // Label key differs from the data field: it reads `POM_MW_IGSFC_CLEAR` from
                    // the language file but shows the `POM_MW_IGSFC` and `POM_GW_IGSFC` values.
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IGSFC_CLEAR", "POM_MW_IGSFC_CLEAR!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IGSFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IGSFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontgetuplowBU, Report.CreateStyle(czcionkagetuplowBU, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;

                ///////////////////////// PRĄD UPŁYWU PRZEZ CIAŁO CZŁOWIEKA - PRZEWÓD NIEUZIEMIONY - ZALACZONY
                case 13:
                    string czcionkaIPAACNC = "Arial";
                    string fontIPAACNC = Measurements.CheckResult(dane_badania["POM_MW_IPAACNC"].ToString(), dane_badania["POM_GW_IPAACNC"].ToString());
                    fontIPAACNC = ZwrocCourierNew(fontIPAACNC, out czcionkaIPAACNC);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IPAACNC", "!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IPAACNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IPAACNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontIPAACNC, Report.CreateStyle(czcionkaIPAACNC, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;

                ///////////////////////// PRĄD UPŁYWU PRZEZ CIAŁO CZŁOWIEKA - PRZEWÓD NIEUZIEMIONY - ROZWARCIE OBWODU
                case 14:
                    string czcionkaIPAACSFC = "Arial";
                    string fontIPAACSFC = Measurements.CheckResult(dane_badania["POM_MW_IPAACSFC"].ToString(), dane_badania["POM_GW_IPAACSFC"].ToString());
                    fontIPAACSFC = ZwrocCourierNew(fontIPAACSFC, out czcionkaIPAACSFC);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IPAACSFC", "!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IPAACSFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IPAACSFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontIPAACSFC, Report.CreateStyle(czcionkaIPAACSFC, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;

                ///////////////////////// PRĄD UPŁYWU PRZEZ CIAŁO CZŁOWIEKA - PRZEWÓD UZIEMIONY - ZALACZONY
                case 15:
                    string czcionkaIPADCNC = "Arial";
                    string fontIPADCNC = Measurements.CheckResult(dane_badania["POM_MW_IPADCNC"].ToString(), dane_badania["POM_GW_IPADCNC"].ToString());
                    fontIPADCNC = ZwrocCourierNew(fontIPADCNC, out czcionkaIPADCNC);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IPADCNC", "!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IPADCNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IPADCNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontIPADCNC, Report.CreateStyle(czcionkaIPADCNC, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;

                ///////////////////////// PRĄD UPŁYWU PRZEZ CIAŁO CZŁOWIEKA - PRZEWÓD UZIEMIONY - ROZWARCIE OBWODU
                case 16:
                    string czcionkaIPADCSFC = "Arial";
                    string fontIPADCSFC = Measurements.CheckResult(dane_badania["POM_MW_IPADCSFC"].ToString(), dane_badania["POM_GW_IPADCSFC"].ToString());
                    fontIPADCSFC = ZwrocCourierNew(fontIPADCSFC, out czcionkaIPADCSFC);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IPADCSFC", "!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IPADCSFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IPADCSFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontIPADCSFC, Report.CreateStyle(czcionkaIPADCSFC, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;

                ///////////////////////// PRĄD PRZEBICIOWY
                case 17:
                    string czcionkaresult_IPANC = "Arial";
                    string fontresult_IPANC = Measurements.CheckResult(dane_badania["POM_MW_IPANC"].ToString(), dane_badania["POM_GW_IPANC"].ToString());
                    fontresult_IPANC = ZwrocCourierNew(fontresult_IPANC, out czcionkaresult_IPANC);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    // Label key is `POM_MW_IPANC_METREL`, while value and limit come from
                    // `POM_MW_IPANC` and `POM_GW_IPANC`.
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IPANC_METREL", "POM_MW_IPANC_METREL!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IPANC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IPANC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontresult_IPANC, Report.CreateStyle(czcionkaresult_IPANC, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;

                ///////////////////////// TEST FUNKCJONALNY
                case 24:
                    // Single left-aligned bold heading cell with 4 as its first argument, the same
                    // value the header title uses.
                    wynik.TableCell = new Rdl.TableCellType[1];
                    wynik.TableCell[0] = CreateTableCell(4, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "TestFunkcjonalny", "TestFunkcjonalny!!!"), Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Left", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, Report.FontSize + "pt"));
                    break;

                ///////////////////////// OPORNOSC UZIEMIENIA (?)
                case 25:
                    // Same measured/limit/verdict pattern as the other rows, using the `IEANC`
                    // fields.
                    string czcionkaOporUzie = "Arial";
                    string fontOporUzie = Measurements.CheckResult(dane_badania["POM_MW_IEANC"].ToString(), dane_badania["POM_GW_IEANC"].ToString());
                    fontOporUzie = ZwrocCourierNew(fontOporUzie, out czcionkaOporUzie);
                    wynik.TableCell = new Rdl.TableCellType[4];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IEANC", "POM_MW_IEANC!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IEANC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[2] = CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IEANC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[3] = CreateTableCell(0, Numeracja_Komorek, fontOporUzie, Report.CreateStyle(czcionkaOporUzie, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    break;
            }
            return wynik;
        }

        /// <summary>
        /// Two columns, 169 and 17, keeping the 186 total used by the other tables.
        /// </summary>
        public override object CreateTestFunkcjonalnyColumns()
        {
            return new Rdl.TableColumnsType
                {
                TableColumn = new Rdl.TableColumnType[2] { CreateTableColumn(169), CreateTableColumn(17) }
            };
        }

        /// <summary>
        /// Builds rows 2 and 3 only and adds those two rows to `wielkosc`.
        /// </summary>
        public override Rdl.TableRowsType CreateTestFunkcjonalnyTableRows()
        {
            Rdl.TableRowsType wynik = new Rdl.TableRowsType();
            List<Rdl.TableRowType> rows = new List<Rdl.TableRowType>();            
            rows.Add(CreateTestFunkcjonalnyTableRow(2));
            rows.Add(CreateTestFunkcjonalnyTableRow(3));
            wynik.TableRow = rows.ToArray();
            wielkosc += Wysokosc_Wiersza * rows.Count;
            return wynik;
        }

        /// <summary>
        /// Row 1 is a heading. Rows 2 and 3 show a translated label and the stored test value,
        /// passed through `ZwrocCourierNew` for its text and font.
        /// </summary>
        public override Rdl.TableCellsType CreateTestFunkcjonalnyTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType wynik = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                case 1:
                    Rdl.StyleType stylePomTF = Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (Report.FontSize + 1) + "pt");
                    wynik.TableCell = new Rdl.TableCellType[1];
                    wynik.TableCell[0] = CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "TestFunkcjonalny", "!!!"), stylePomTF);               //Test funkcjonalny
                    break;

                case 2:
                    string czcionkaTFUP = "Arial";
                    // Unlike the measurement rows, there is no limit to compare, so the stored
                    // value goes straight to `ZwrocCourierNew` without `CheckResult`.
                    string fontTFUP = dane_badania["POM_TF_TFUP"].ToString();
                    fontTFUP = ZwrocCourierNew(fontTFUP, out czcionkaTFUP);
                    wynik.TableCell = new Rdl.TableCellType[2];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TFUP", "!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, fontTFUP, Report.CreateStyle(czcionkaTFUP, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (Report.FontSize) + "pt"));
                    break;

                case 3:
                    string czcionkaTUZWP = "Arial";
                    string fontTUZWP = dane_badania["POM_TF_TUZWP"].ToString();
                    fontTUZWP = ZwrocCourierNew(fontTUZWP, out czcionkaTUZWP);
                    wynik.TableCell = new Rdl.TableCellType[2];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TUZWP", "!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, fontTUZWP, Report.CreateStyle(czcionkaTUZWP, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (Report.FontSize) + "pt"));
                    break;
            }
            return wynik;
        }

        /// <summary>
        /// Two equal columns of 93, one for the verdict side and one for the tester side.
        /// </summary>
        protected override object CreatePodpisyTableColumns()
        {
            return new Rdl.TableColumnsType { TableColumn = new Rdl.TableColumnType[2] { CreateTableColumn(93), CreateTableColumn(93) } };
        }

        /// <summary>
        /// Five rows: heading, two labels, the verdict and tester name, and two empty rows for
        /// signature and date.
        /// </summary>
        protected override Rdl.TableRowsType CreatePodpisyTableRows()
        {
            // Height is added up front as a fixed 5 rows. The count must be kept equal to the
            // number of rows added below.
            wielkosc += Wysokosc_Wiersza * 5;
            Rdl.TableRowsType wynik = new Rdl.TableRowsType();
            List<Rdl.TableRowType> rows = new List<Rdl.TableRowType>();            
            rows.Add(CreatePodpisyTableRow(1));
            rows.Add(CreatePodpisyTableRow(2));
            rows.Add(CreatePodpisyTableRow(3));
            rows.Add(CreatePodpisyTableRow(4));
            rows.Add(CreatePodpisyTableRow(5));
            wynik.TableRow = rows.ToArray();
            return wynik;
        }

        /// <summary>
        /// Row 1 is the heading, row 2 the labels, row 3 the verdict and tester name. Rows 4 and 5
        /// are empty bordered cells. Only row 5 uses "Solid" for the second border argument.
        /// </summary>
        protected override Rdl.TableCellsType CreatePodpisyTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType wynik = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                case 1:
                    wynik.TableCell = new Rdl.TableCellType[1];
                    // Heading cell with 2 as its first argument, one cell across this two-column
                    // table, at one point above the base font size.
                    wynik.TableCell[0] = CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Results", "Results!!!"), Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (Report.FontSize + 1) + "pt"));   //Wyniki pomiarów
                    break;

                case 2:
                    wynik.TableCell = new Rdl.TableCellType[2];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "DeviceIs", "Device is!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "None", "Solid", "Solid")));         //Urządzenie jest
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Sprawdzajacy", "Sprawdzajacy!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "None", "Solid", "Solid")));       //Sprawdzający
                    break;

                case 3:
                    string wynik_testu = "";
                    // The final verdict depends only on `POM_TF_TUZWP`. It is OK when that text
                    // equals `true.ToString()`, which is "True". The comparison is case-sensitive,
                    // so "true", an empty value or anything else gives the FAIL text.
                    if (dane_badania["POM_TF_TUZWP"].ToString() == true.ToString())
                    {
                        wynik_testu = Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextOK", "labelFinalResultTextOK!!!");                             //Wynik testu
                    }
                    else
                    {
                        wynik_testu = Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextFAIL", "labelFinalResultTextFAIL!!!");                             //Wynik testu
                    }
                    wynik.TableCell = new Rdl.TableCellType[2];
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, wynik_testu, Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("None", "None", "Solid", "Solid")));                                //wynik testu
                    // Tester name is read through `SafelyGetDaneBadaniaValue`, not by indexing the
                    // row directly as the other fields are.
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, SafelyGetDaneBadaniaValue("POM_POMIAROWIEC", dane_badania), Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("None", "None", "Solid", "Solid")));     //Imię i nazwisko pomiarowca
                    break;

                case 4:
                    wynik.TableCell = new Rdl.TableCellType[2];
                    // Empty cells with side borders leave blank space for handwriting, continuing
                    // the boxes opened in row 2.
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, "", Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("None", "None", "Solid", "Solid")));
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, "", Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("None", "None", "Solid", "Solid")));
                    break;

                case 5:
                    wynik.TableCell = new Rdl.TableCellType[2];
                    // Last signature row; it differs from row 4 only in the second border
                    // argument.
                    wynik.TableCell[0] = CreateTableCell(0, Numeracja_Komorek, "", Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("None", "Solid", "Solid", "Solid")));           //podpis
                    wynik.TableCell[1] = CreateTableCell(0, Numeracja_Komorek, "", Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("None", "Solid", "Solid", "Solid")));           //Data
                    break;
            }
            return wynik;
        }
        
        /// <summary>
        /// Remarks line: the translated label, a colon and space, then the record's remarks. It is
        /// placed at the current `Report.Top`.
        /// </summary>
        protected override Rdl.TextboxType CreateRemarksTextbox()         //uwagi
        {
            Rdl.StyleType stylek = Report.CreateStyle("Arial", null, "Left", null, null, Report.Obramowanie("None", "None", "None", "None"), null, null, null);
            // Remarks are read through `SafelyGetDaneBadaniaValue`, like the tester name. The
            // label falls back to "!!!POM_UWAGI" when no translation exists.
            Rdl.TextboxType wynik = CreateTextboxAddHeight(Program.Lang.ReadString("N00", "POM_UWAGI", "!!!POM_UWAGI") + ": " + SafelyGetDaneBadaniaValue("POM_UWAGI", dane_badania),
                                                            90, Report.Top, 98, 3, true, stylek);
            return wynik;

        }
    }
}
