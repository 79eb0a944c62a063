/*
 * Builds an RDL table that lists a device's measurement history, with each DataRow as a pair of
 * report rows on a 21-column grid. A two-row numbered header is placed in front of every
 * measurement that starts a nine-measurement block. CreateTable zeroes the running height wielkosc
 * and asks the inherited CreateTableDetails for the body. Every row builder adds its own height to
 * wielkosc, and CreateTable then moves Top down by the total. CreateTableDetailsRows works out how
 * far into a block this batch starts from the device's total measurement count, fills that gap
 * with blank double-height rows, and pads the final block with empty row pairs until it holds
 * nine. Every cell goes through one of two textbox builders that share two flags:
 * czy_widoczne_obramowanie, which is handed to each Styl and makes KolorObramowania return white
 * borders, and czy_tylko_tabelka, which blanks the text of data and empty cells while header
 * numbers still print.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PAT.Dane;
using System.Data;

namespace PAT.Raport
{
    /// <summary>
    /// Takes from Report the running height wielkosc, the Top offset, Numeracja_Komorek, the style
    /// helpers CreateStyle and Obramowanie, and the static switches that the constructor sets.
    /// </summary>
    class HistoryMeasurementsTableGenerator : Report
    {
        bool czy_tylko_ostatni;
        /// <summary>
        /// When true, ReturnValue blanks the text of data cells and empty-row cells, so only the
        /// grid is drawn. Header cells pass false explicitly, so their numbers still print.
        /// </summary>
        bool czy_tylko_tabelka;
        /// <summary>
        /// Shared rendering state: CreateTableDetailsRows sets it, and each Styl and each
        /// KolorObramowania call reads it at the moment a cell is built. Rows built while it is
        /// false get white borders from KolorObramowania.
        /// </summary>
        bool czy_widoczne_obramowanie;

        /// <summary>
        /// Source rows, one measurement pair per DataRow. Rows.Count also decides the block offset
        /// and how much padding the last block gets.
        /// </summary>
        public DataTable dane_badania;
        /// <summary>
        /// Must not be null: the constructor reads Norma from it and CreateTableDetailsRows reads
        /// its ID.
        /// </summary>
        public DeviceInfo dane_narzedzia;
        /// <summary>
        /// The constructor replaces this with dane_narzedzia.Norma, so N00 only stands until then.
        /// </summary>
        public String norma = "N00";
        public String pomiarowiec;
        public String zleceniodawca;
        /// <summary>
        /// Column descriptors. The fixed row looks them up by field name. The second row walks them
        /// in order and filters them per norm, so their order sets the cell order there.
        /// </summary>
        public List<ReportColumn> kolumny;
        int od_ktorego_zaczac;

        /// <summary>
        /// Grid width that every row must add up to. CreateTableColumns makes this many columns,
        /// and each row builder spans or pads its cells to reach it.
        /// </summary>
        int ilosc_kolumn = 21;
        /// <summary>
        /// Top and bottom padding given to data cells and empty cells.
        /// </summary>
        int odstep = 3;
        /// <summary>
        /// Number of measurement pairs between repeated headers. All of the block arithmetic in
        /// CreateTableDetailsRows is taken modulo this value.
        /// </summary>
        int ile_wierszy_na_stronie = 9;

        /// <summary>
        /// Only stores the arguments; no row is built until CreateTable runs. demo and
        /// czy_czarno_bialy are assigned through the class name, so they are static and shared by
        /// every instance rather than held per table.
        /// </summary>
        public HistoryMeasurementsTableGenerator(bool _demo, bool _czy_tylko_ostatni, bool _czy_czarno_bialy, bool _czy_tabelka, DataTable _dane_badania, DeviceInfo _dane_narzedzia, String _wykonawca, String _zleceniodawca, int _od_ktorego_zaczac, List<ReportColumn> _kolumny)
        {
            HistoryMeasurementsTableGenerator.demo = _demo;
            czy_tylko_ostatni = _czy_tylko_ostatni;
            dane_badania = _dane_badania;
            dane_narzedzia = _dane_narzedzia;
            pomiarowiec = _wykonawca;
            zleceniodawca = _zleceniodawca;
            norma = dane_narzedzia.Norma;
            HistoryMeasurementsTableGenerator.czy_czarno_bialy = _czy_czarno_bialy;
            kolumny = _kolumny;
            czy_tylko_tabelka = _czy_tabelka;
            od_ktorego_zaczac = _od_ktorego_zaczac;
            // The inherited row height is set at construction, ahead of any row building.
            wysokosc_wiersza = 9;
        }

        /// <summary>
        /// Tworzy tabele. W danych znajduje się DataTable, tam musi być pobrane odpowiednie info! MUST have!
        /// </summary>
        public override Rdl.TableType CreateTable()
        {
            // Each row builder increases the running total wielkosc. It must be zeroed here so
            // that the Top += wielkosc below moves by this table's height only, not by the height
            // of earlier tables.
            wielkosc = 0;
            Rdl.TableType table = new Rdl.TableType();
            table.Name = "Table" + Numeracja_Komorek;
            // The items are evaluated in order, so CreateTableDetails runs, and fills wielkosc,
            // while this array is being built. The table's own Top string still uses the value Top
            // had before this table.
            table.Items = new object[] {
                                       CreateTableColumns(),
                                       CreateTableDetails(),
                                       "DummyDataSet", 
                                       Top.ToString() + "mm",
                                       0.ToString() + "mm",
                                       true };
            // Paired by index with Items: each entry names the element that the item at the same
            // position is written as, so the two arrays must always change together.
            table.ItemsElementName = new Rdl.ItemsChoiceType21[] {
                                   Rdl.ItemsChoiceType21.TableColumns,
                                   Rdl.ItemsChoiceType21.Details,
                                   Rdl.ItemsChoiceType21.DataSetName,
                                   Rdl.ItemsChoiceType21.Top,
                                   Rdl.ItemsChoiceType21.Left,
                                   Rdl.ItemsChoiceType21.PageBreakAtStart };
            // Moves the start of the next item below this table. For example, 20 single-height
            // rows leave wielkosc at 20 × Wysokosc_Wiersza.
            Top += wielkosc;
            return table;
        }
        /// <summary>
        /// Builds 1 + 20 = 21 columns of width 13 each, matching ilosc_kolumn. Every row's cell
        /// spans must add up to this count to fit the grid.
        /// </summary>
        protected override Rdl.TableColumnsType CreateTableColumns()
        {
            Rdl.TableColumnsType tableColumns = new Rdl.TableColumnsType();
            List<Rdl.TableColumnType> tableColumnList = new List<Rdl.TableColumnType>();

            tableColumnList.Add(CreateTableColumn(13));
            for (int i = 0; i < ilosc_kolumn - 1; i++)
            {
                tableColumnList.Add(CreateTableColumn(13));
            }

            tableColumns.TableColumn = tableColumnList.ToArray();
            return tableColumns;
        }
        protected override Rdl.TableRowsType CreateTableDetailsRows()
        {
            Rdl.TableRowsType tableRows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> tableRowList = new List<Rdl.TableRowType>();

            // The block offset is (device total − rows here) % 9. With 30 measurements for the
            // device and 7 rows here, (30 − 7) % 9 = 5, so this batch starts five rows into a
            // block. With 25 and 7 the result is 18 % 9 = 0, so a header comes first.
            Measurements m = new Measurements(dane_narzedzia.ID);
            // ooraz 0 pomiaru
            int ooraz_0_pomiaru = (int)((m.TotalDeviceMeasurementsCount(dane_narzedzia.ID) - dane_badania.Rows.Count) % ile_wierszy_na_stronie);
            // C# % keeps the sign of the left operand. When there are more rows than the device
            // total, for example 3 − 7 = −4, the result is −4 and is clamped to 0.
            if (ooraz_0_pomiaru < 0)
                ooraz_0_pomiaru = 0;

            // zaczynam od razu od nagłówka
            if (ooraz_0_pomiaru == 0)
            {
                // Starting on a block boundary, the borders are visible from the very first row.
                czy_widoczne_obramowanie = true;
            }
            // lub zaczynam od wierszy pustych
            else
            {
                // For offset 5 this adds 1 + 5 = 6 blank rows of twice the row height, each one a
                // single cell spanning all 21 columns. Borders stay hidden until the next header.
                czy_widoczne_obramowanie = false;
                tableRowList.Add(CreateEmptyTableDetailsDoubleRow());
                for (int x = 0; x < ooraz_0_pomiaru; x++)
                {
                    tableRowList.Add(CreateEmptyTableDetailsDoubleRow());
                }
            }

            // normalna opcja ciągu dalszego
            for (int i = 0; i < dane_badania.Rows.Count; i++)
            {
                // Each DataRow yields two report rows: the fixed-layout row, then the
                // norm-dependent row. A header pair goes in front of any data row that lands on a
                // block boundary. With offset 5, i = 4 gives 9 % 9 = 0, so the first four rows are
                // drawn with hidden borders and the header comes before the fifth.
                try
                {
                    // wymagana poprawka, bo pojedyncze tabele - problem.
                    if (
                        (ooraz_0_pomiaru + i) % ile_wierszy_na_stronie == 0)
                    {
                        // Set before the header rows are built, because KolorObramowania reads it
                        // while they are made. From here on, every remaining row gets visible
                        // borders.
                        czy_widoczne_obramowanie = true;
                        tableRowList.Add(CreateTableDetailsNaglowekRow(false));
                        tableRowList.Add(CreateTableDetailsNaglowekRow(true));
                    }


                    // Both builders read the DataRow. Any exception, such as a missing column in
                    // the DataRow indexer, is logged and the loop goes on. Report rows already
                    // added for that DataRow stay in the list.
                    tableRowList.Add(CreateTableDetailsStalyRow(dane_badania.Rows[i]));
                    tableRowList.Add(CreateTableDetailsZmiennyRow(Pomocnicza.GetNumerBadania(dane_badania.Rows[i]), dane_badania.Rows[i]));
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }

            // Fill of the last block. For example, offset 5 and 7 rows give 12 % 9 = 3, so 9 − 3 =
            // 6 pairs of empty rows are added. A result of 0 means the block is already full, and
            // nothing is added.
            int ooraz_ostatniej_tabelki = (ooraz_0_pomiaru + dane_badania.Rows.Count) % ile_wierszy_na_stronie;
            // brakuje mi znaczników tabeli do końca
            if (ooraz_ostatniej_tabelki < ile_wierszy_na_stronie && ooraz_ostatniej_tabelki > 0)
            {
                for (int i = 0; i < ile_wierszy_na_stronie - ooraz_ostatniej_tabelki; i++)
                {
                    // Each empty pair copies the upper and lower border layout of a data pair, so
                    // the padded block looks like a grid of blank measurements.
                    tableRowList.Add(CreateEmptyTableDetailsRow(false));
                    tableRowList.Add(CreateEmptyTableDetailsRow(true));
                }
            }

            tableRows.TableRow = tableRowList.ToArray();
            return tableRows;
        }
        /// <summary>
        /// Second row of a measurement pair. numer_wiersza is printed in its first cell.
        /// </summary>
        Rdl.TableRowType CreateTableDetailsZmiennyRow(int numer_wiersza, DataRow wierszdanych)
        {
            Rdl.TableRowType tableRow = new Rdl.TableRowType();
            // Each row builder adds its own declared height to wielkosc so that CreateTable can
            // move Top by the sum. A builder that skipped this would let the next item overlap the
            // table.
            wielkosc += Wysokosc_Wiersza;
            tableRow.Items = new object[] { CreateTableDetailsZmienneCells(numer_wiersza,wierszdanych), Wysokosc_Wiersza.ToString() + "mm" };
            return tableRow;
        }
        Rdl.TableRowType CreateTableDetailsStalyRow(DataRow wierszdanych)
        {
            Rdl.TableRowType tableRow = new Rdl.TableRowType();
            wielkosc += Wysokosc_Wiersza;
            tableRow.Items = new object[] { CreateTableDetailsStaleCells(wierszdanych), Wysokosc_Wiersza.ToString() + "mm" };
            return tableRow;
        }
        /// <summary>
        /// druga false gives the upper header row, labelled 1–16 with merged cells. druga true
        /// gives the lower row, labelled 17–37 with one cell per column.
        /// </summary>
        Rdl.TableRowType CreateTableDetailsNaglowekRow(bool druga)
        {
            Rdl.TableRowType tableRow = new Rdl.TableRowType();
            wielkosc += Wysokosc_Wiersza;
            tableRow.Items = new object[] { CreateTableDetailsNaglowekCells(druga), Wysokosc_Wiersza.ToString() + "mm" };
            return tableRow;
        }
        Rdl.TableRowType CreateEmptyTableDetailsDoubleRow()
        {
            Rdl.TableRowType tableRow = new Rdl.TableRowType();
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            List<Rdl.TableCellType> tableCellList = new List<Rdl.TableCellType>();

            // A single cell spanning the whole grid carries the blank gap, using the default
            // style.
            tableCellList.Add(CreateTableDetailsTekstCell((UInt32)ilosc_kolumn, "",CreateStyle(), false));

            tableCells.TableCell = tableCellList.ToArray();
            // Adds twice the row height, because the height this row declares is doubled.
            wielkosc += Wysokosc_Wiersza * 2;
            tableRow.Items = new object[] { tableCells, (Wysokosc_Wiersza * 2).ToString() + "mm" };
            return tableRow;
        }
        /// <summary>
        /// A single full-width row with a fixed height of 4 mm. It adds 4 to wielkosc rather than
        /// the row height, so the running total matches the height it declares.
        /// </summary>
        Rdl.TableRowType CreateFooterTableDetailsRow(bool czy_widoczny)
        {
            Rdl.TableRowType tableRow = new Rdl.TableRowType();
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            Rdl.TableCellType tableCell = new Rdl.TableCellType();
            tableCells.TableCell = new Rdl.TableCellType[] {
                                CreateTableDetailsTekstCell((UInt32)ilosc_kolumn,
                                    "asadasdfg",
                                    new Styl(false).ToStyl()) };
            wielkosc += 4;
            tableRow.Items = new object[] { tableCells, 4 + "mm" };
            return tableRow;
        }
        /// <summary>
        /// Blank version of a data pair. drugi false mirrors the fixed row's merged layout, and
        /// drugi true mirrors the second row's 21 single cells. Border colours follow
        /// czy_widoczne_obramowanie.
        /// </summary>
        Rdl.TableRowType CreateEmptyTableDetailsRow(bool drugi)
        {
            Rdl.TableRowType tableRow = new Rdl.TableRowType();
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            List<Rdl.TableCellType> tableCellList = new List<Rdl.TableCellType>();

            // s is one object reused for every cell in this row. Properties changed between calls
            // apply to the cells that are created after the change.
            Styl s = new Styl(czy_widoczne_obramowanie);
            s.TextAlign = "Center";
            s.Obramowanie_top = "Solid";
            s.Obramowanie_bottom = "None";
            s.Obramowanie_left = "Solid";
            s.Obramowanie_right = "Solid";
            s.KolorObramowania_top = "Black";
            s.KolorObramowania_bottom = Report.SilverColor;
            s.KolorObramowania_left = "Black";
            s.KolorObramowania_right = Report.SilverColor;
            // Only the first cell is built with this reduced size; the size goes back to
            // Report.FontSize before the second cell.
            s.FontSize = s.FontSize - 2;
            s.PaddingTop = odstep;
            s.PaddingBottom = odstep;
            s.PaddingLeft = 2;
            s.PaddingRight = 2;


            if (drugi == false)
            {
                // First-column cell with a solid top and no bottom border. The first cell of the
                // lower empty row has no top border, so the two read as one block.
                tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));

                int ile_scalone_kolumny = 0;
                UInt32 span;

                span = 2;
                // The merged-column count adds span - 1 for each merged cell, so list count plus
                // this count gives the number of grid columns used. Here 1 + 2 cells of span 2 +
                // 11 + 1 cell of span 2 + 1 cell of span 3 gives 16 cells + 5 = 21.
                ile_scalone_kolumny += (int)span - 1;
                // From the second cell on, text is left-aligned, the bottom border is solid and
                // the left edge is silver.
                s.TextAlign = "Left";// od teraz num text leftem
                s.Obramowanie_bottom = "Solid";
                s.KolorObramowania_left = Report.SilverColor;
                s.FontSize = Report.FontSize; // wracamy do normalnej wielkości fontu
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                span = 2;
                ile_scalone_kolumny += (int)span - 1;
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));

                // komorki bez scalania
                UInt32 wartosc = 0;
                // Span 0 leaves out the span item, so each of the next eleven cells covers one
                // column.
                span = wartosc;
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                span = 2;
                ile_scalone_kolumny += (int)span - 1;
                tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                
                span = 3;
                ile_scalone_kolumny += (int)span - 1;
                // Only the last merged cell gets a black right edge, which closes the row's outer
                // frame.
                s.KolorObramowania_right = "Black";

                // Before the last cell is added the count is 15 cells + 5 merged = 20, which is
                // below 21.
                if (tableCellList.Count + ile_scalone_kolumny < ilosc_kolumn)
                {
                    tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                }
                else
                {
                    tableCellList.Add(CreateTableDetailsTekstCell(span, "", s.ToStyl()));
                }

                // dopełnianie
                if (tableCellList.Count + ile_scalone_kolumny < ilosc_kolumn)
                {
                    // With the layout above the count is 16 + 5 = 21, so this padding runs only
                    // when cells are taken out. It then adds ilosc_kolumn − merged − count single
                    // cells with no side padding.
                    int ile_brakuje = ilosc_kolumn - ile_scalone_kolumny - tableCellList.Count;
                    for (int i = 0; i < ile_brakuje; i++)
                    {
                        s.PaddingBottom = odstep;
                        s.PaddingTop = odstep;
                        s.PaddingLeft = 0;
                        s.PaddingRight = 0;
                        if (i == ile_brakuje - 1)
                        {
                            tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));
                        }
                        else
                        {
                            s.Obramowanie_right = Report.SilverColor;
                            tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));
                        }
                    }

                }
            }
            else
            {
                // Lower row: no top border and a solid black bottom, so each blank pair reads as
                // one box, the same as the second data row.
                s.Obramowanie_top = "None";
                s.Obramowanie_bottom = "Solid";
                s.Obramowanie_left = "Solid";
                s.Obramowanie_right = "Solid";
                s.KolorObramowania_top = Report.SilverColor;
                s.KolorObramowania_bottom = "Black";
                s.KolorObramowania_left = "Black";
                s.KolorObramowania_right = Report.SilverColor;

                // pierwsze pole
                tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));

                // 21 − 1 = 20 more single cells, so this row needs no span bookkeeping.
                int ile_brakuje = ilosc_kolumn - tableCellList.Count;

                for (int i = 0; i < ile_brakuje; i++)
                {
                    // After the first cell the top border turns solid and the left edge silver;
                    // only the first column stays open upward.
                    s.Obramowanie_top = "Solid";
                    s.KolorObramowania_left = Report.SilverColor;
                    if (i == ile_brakuje - 1)
                    {
                        // The last cell closes the frame with a black right edge; the earlier
                        // cells get silver.
                        s.KolorObramowania_right = "Black";
                        tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));
                    }
                    else
                    {
                        s.KolorObramowania_right = Report.SilverColor;
                        tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));
                    }
                }
            }

            tableCells.TableCell = tableCellList.ToArray();
            // Adds one row height, the same as a data row.
            wielkosc += Wysokosc_Wiersza;
            tableRow.Items = new object[] { tableCells, Wysokosc_Wiersza.ToString() + "mm" };
            return tableRow;
        }
        /// <summary>
        /// Second row of a data pair: a number cell, then one cell for each column that is visible
        /// for this row's norm and not marked druga_linia, padded out to 21 cells.
        /// </summary>
        Rdl.TableCellsType CreateTableDetailsZmienneCells(int numer_wiersza, DataRow wierszdanych)
        {
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            List<Rdl.TableCellType> tableCellList = new List<Rdl.TableCellType>();

            // No top border, a black bottom and silver inner edges. Together with the fixed row's
            // black top line, this frames each pair.
            Styl s = new Styl(czy_widoczne_obramowanie);
            s.TextAlign = "Center";
            s.Obramowanie_top = "None";
            s.Obramowanie_bottom = "Solid";
            s.Obramowanie_left = "Solid";
            s.Obramowanie_right = "Solid";
            s.KolorObramowania_top = Report.SilverColor;
            s.KolorObramowania_bottom = "Black";
            s.KolorObramowania_left = "Black";
            s.KolorObramowania_right = Report.SilverColor;


            if (wierszdanych != null)
            {
                // The number cell uses the style without a top border, so it draws no line toward
                // the fixed row above it.
                tableCellList.Add(CreateTableDetailsTekstCell(0, numer_wiersza.ToString(), s.ToStyl()));
                foreach (ReportColumn kolumna in kolumny)
                {
                    // Stops at 21 cells, so extra visible columns never widen the row past the
                    // grid.
                    if (tableCellList.Count >= ilosc_kolumn)
                    { break; }

                    // widocznosc_w_normie is indexed by the row's norm number from
                    // Pomocnicza.GetNumerNormy, so rows with different norms can show different
                    // column sets.
                    if (kolumna.widocznosc_w_normie[Pomocnicza.GetNumerNormy(wierszdanych)] && kolumna.druga_linia == false)
                    {
                        // The 21st cell (index 20) gets the black right edge.
                        if (tableCellList.Count == ilosc_kolumn - 1)//czy obramowac z prawej strony
                        {
                            // The colour arguments are top, bottom, left, right: a silver top and
                            // a black bottom.
                            tableCellList.Add(CreateTableDetailsCell(0, kolumna, wierszdanych, Report.SilverColor, "Black", Report.SilverColor, "Black"));
                        }
                        else
                        {
                            tableCellList.Add(CreateTableDetailsCell(0, kolumna, wierszdanych, Report.SilverColor, "Black", Report.SilverColor, Report.SilverColor));
                        }
                    }
                }
                // dopełnianie
                if (tableCellList.Count < ilosc_kolumn)
                {
                    // For example, 12 visible columns give 13 cells, so 8 empty cells are added.
                    // Each one is set to a black right edge and then switched back to silver
                    // unless it is the last.
                    int ile_brakuje = ilosc_kolumn - tableCellList.Count;
                    for (int i = 0; i < ile_brakuje; i++)
                    {
                        s.Obramowanie_top = "Solid";
                        s.KolorObramowania_left = Report.SilverColor;
                        s.KolorObramowania_right = "Black";
                        if (i == ile_brakuje - 1)
                        {
                            tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));
                        }
                        else
                        {
                            s.KolorObramowania_right = Report.SilverColor;
                            tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));
                        }
                    }
                }
            }
            // dopełnianie
            else
            {
                // For a null row the number cell is empty, and 20 empty cells are built the same
                // way.
                tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));

                if (tableCellList.Count < ilosc_kolumn)
                {
                    int ile_brakuje = ilosc_kolumn - tableCellList.Count;
                    for (int i = 0; i < ile_brakuje; i++)
                    {
                        s.Obramowanie_top = "Solid";
                        s.KolorObramowania_left = Report.SilverColor;
                        s.KolorObramowania_right = "Black";
                        if (i == ile_brakuje - 1)
                        {
                            tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));
                        }
                        else
                        {
                            s.KolorObramowania_right = Report.SilverColor;
                            tableCellList.Add(CreateTableDetailsTekstCell(0, "", s.ToStyl()));
                        }
                    }
                }
            }

            tableCells.TableCell = tableCellList.ToArray();

            return tableCells;
        }
        /// <summary>
        /// First row of a data pair, with a fixed layout whatever the order of kolumny: norm text,
        /// date and meter over two columns each, eleven single cells, remarks over two columns, and
        /// POM_POMIAROWIEC over three.
        /// </summary>
        Rdl.TableCellsType CreateTableDetailsStaleCells(DataRow wierszdanych)
        {
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            List<Rdl.TableCellType> tableCellList = new List<Rdl.TableCellType>();

            String norma_tutaj = "";

            if (wierszdanych != null)
            {
                // Left empty for a null row. Otherwise the text comes from Program.Lang for the
                // row's norm, with N00 as the fallback argument.
                norma_tutaj = Program.Lang.ReadString("N00", Pomocnicza.GetNorma(wierszdanych), "N00");
            }

            // The norm cell uses a font 2 points below Report.FontSize and side padding of 2.
            tableCellList.Add(CreateTableDetailsTekstCell(0, norma_tutaj,CreateStyle(null,null,"Center",null,null,Obramowanie("Solid","None","Solid","Solid"),KolorObramowania("Black",Report.SilverColor,"Black",Report.SilverColor),null,(Report.FontSize-2).ToString()+"pt",null,odstep,odstep,2,2)));


            // Same bookkeeping as the first empty row: each merged cell adds span − 1, giving 16
            // cells + 5 merged = 21.
            int ile_scalone_kolumny = 0;
            UInt32 span;

            // pomiar data
            span = 2;
            ile_scalone_kolumny += (int)span - 1;
            // Each cell is found by field name with Pomocnicza.GetDanaKolumna. The colours are a
            // black top and silver elsewhere, so each pair opens with a black line.
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_DataPomiaru2", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            // miernik                                         
            span = 2;
            ile_scalone_kolumny += (int)span - 1;
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_MIERNIK", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));

            // komorki bez scalania
            span = 0;
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_MW_T", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_MW_TWN", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_MW_IMAX", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_MW_ZE", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_WO_SZBZ", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_WO_OIEUBZ", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_WO_SIBZ", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_WO_SPWOGBZ", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_WO_IKOWPOT", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_WO_INNE", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_TF_TFUP", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));

            // uwagi
            span = 2;
            ile_scalone_kolumny += (int)span - 1;
            tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_UWAGI", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, Report.SilverColor));

            // pomiarowiec
            span = 3;
            ile_scalone_kolumny += (int)span - 1;

            // dopełnianie ostatnią wartoscią jeżeli brakuje kolumn
            if (tableCellList.Count + ile_scalone_kolumny < ilosc_kolumn)
            {
                // Top vertical alignment and left alignment, with a black right edge because this
                // is the last grid column.
                tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_POMIAROWIEC", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, "Black", "Top", "Left"));
            }
            else
            {
                tableCellList.Add(CreateTableDetailsCell(span, Pomocnicza.GetDanaKolumna("POM_POMIAROWIEC", kolumny), wierszdanych, "Black", Report.SilverColor, Report.SilverColor, "Black", "Top", "Left"));
            }

            // dopełnianie
            if (tableCellList.Count + ile_scalone_kolumny < ilosc_kolumn)
            {
                // Padding cells show "-" instead of staying blank. This is reached only if the
                // count above falls short of 21.
                int ile_brakuje = ilosc_kolumn - ile_scalone_kolumny - tableCellList.Count;
                for (int i = 0; i < ile_brakuje; i++)
                {
                    if (i == ile_brakuje - 1)
                    {
                        tableCellList.Add(CreateTableDetailsTekstCell(0, "-", Report.CreateStyle(null, null, "Center", null, null, Obramowanie("Solid", "Solid", "Solid", "Solid"), KolorObramowania("Black", Report.SilverColor, Report.SilverColor, "Black"), null, null, null, odstep, odstep, 0, 0)));
                    }
                    else
                    {
                        tableCellList.Add(CreateTableDetailsTekstCell(0, "-", Report.CreateStyle(null, null, "Center", null, null, Obramowanie("Solid", "Solid", "Solid", "Solid"), KolorObramowania("Black", Report.SilverColor, Report.SilverColor, Report.SilverColor), null, null, null, odstep, odstep, 0, 0)));
                    }
                }

            }

            tableCells.TableCell = tableCellList.ToArray();

            return tableCells;

        }
        /// <summary>
        /// Two header rows labelled with column numbers 1–37, with the light background from
        /// ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy). Each cell passes czy_tabla
        /// false, so the numbers print even when czy_tylko_tabelka is set.
        /// </summary>
        Rdl.TableCellsType CreateTableDetailsNaglowekCells(bool druga)
        {
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            List<Rdl.TableCellType> tableCellList = new List<Rdl.TableCellType>();

            if (druga == false)
            {
                // The spans add up to 1 + 2 + 2 + 11 + 2 + 3 = 21, the same layout as the fixed
                // data row, so each label sits over its data cell.
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 1.ToString(), CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Obramowanie("Solid","None","Solid","Solid"), KolorObramowania("Black", Report.SilverColor,"Black",SilverColor),null,null,null),false));
                Rdl.StyleType styl = CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Obramowanie("Solid", "Solid", "Solid", "Solid"), KolorObramowania("Black", Report.SilverColor, Report.SilverColor, Report.SilverColor), null, null);
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)2, 2.ToString(), styl, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)2, 3.ToString(), styl, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 4.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 5.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 6.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 7.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 8.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 9.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 10.ToString(), styl, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 11.ToString(), styl, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 12.ToString(), styl, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 13.ToString(), styl, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)1, 14.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)2, 15.ToString(), styl,false));

                Rdl.StyleType styl2 = CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Obramowanie("Solid", "Solid", "Solid", "Solid"), KolorObramowania("Black", Report.SilverColor, Report.SilverColor, "Black"), null, null);
                // The last upper header cell spans three columns and carries the black right edge.
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)3, 16.ToString(), styl2, false));
            }
            else
            {
                // numeracja kolumn
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 17.ToString(), CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Obramowanie("None", "Solid", "Solid", "Solid"), KolorObramowania(Report.SilverColor,"Black","Black", Report.SilverColor), null, null, null),false));
                // The lower header row has 21 single cells (17–37) that line up with the second
                // data row. Its top edge is silver, so the two header rows read as one block.
                Rdl.StyleType styl = CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Obramowanie("Solid", "Solid", "Solid", "Solid"), KolorObramowania(Report.SilverColor, "Black", Report.SilverColor, Report.SilverColor), null, null);
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 18.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 19.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 20.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 21.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 22.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 23.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 24.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 25.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 26.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 27.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 28.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 29.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 30.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 31.ToString(), styl, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 32.ToString(), styl, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 33.ToString(), styl,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 34.ToString(), styl, false));
                Rdl.StyleType styl2 = CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Obramowanie("Solid", "Solid", "Solid", "Solid"), KolorObramowania(Report.SilverColor, "Black", Report.SilverColor, "Black"), null, null);
                // The last three cells, which sit under header cell 16, get a black right edge.
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 35.ToString(), styl2,false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 36.ToString(), styl2, false));
                tableCellList.Add(CreateTableDetailsTekstCell((UInt32)0, 37.ToString(), styl2, false));
            }

            tableCells.TableCell = tableCellList.ToArray();
            return tableCells;
        }

        /// <summary>
        /// Default overload: the cell's text is blanked when czy_tylko_tabelka is set.
        /// </summary>
        Rdl.TableCellType CreateTableDetailsTekstCell(UInt32 span, String tekst, Rdl.StyleType styl)
        {
            return CreateTableDetailsTekstCell(span, tekst, styl, czy_tylko_tabelka);
        }
        Rdl.TableCellType CreateTableDetailsTekstCell(UInt32 span, String tekst, Rdl.StyleType styl, bool czy_tabla)
        {
            Rdl.TableCellType tableCell = new Rdl.TableCellType();
            Rdl.TextboxType textbox = new Rdl.TextboxType();

            textbox.Name = "TableDetailsTekstCell_" + Numeracja_Komorek;
           
            // Value, Style and CanGrow false, paired by position with ItemsElementName below.
            textbox.Items = new object[] { ReturnValue(tekst, czy_tabla), styl, false };
            textbox.ItemsElementName = new Rdl.ItemsChoiceType14[] {
                            Rdl.ItemsChoiceType14.Value,
                            Rdl.ItemsChoiceType14.Style,
                            Rdl.ItemsChoiceType14.CanGrow};

            Rdl.ReportItemsType textboxReportItems = new Rdl.ReportItemsType();
            textboxReportItems.Items = new object[] { textbox };

            // A span of 0 leaves the span item out, so the cell covers one column. Any other value
            // is written ahead of the report items.
            if (span != 0)
            {
                tableCell.Items = new object[] { 
                span,
                textboxReportItems };
            }
            else
            {
                tableCell.Items = new object[] { textboxReportItems };
            }
            return tableCell;
        }
        /// <summary>
        /// These overloads fill in vertical alignment Middle, then text alignment Center, before
        /// calling the full builder.
        /// </summary>
        Rdl.TableCellType CreateTableDetailsCell(UInt32 span, object o, DataRow wierszdanych, String kolorobramowania_top, String kolorobramowania_bottom, String kolorobramowania_left, String kolorobramowania_right)
        {
            return CreateTableDetailsCell(span, o, wierszdanych, kolorobramowania_top, kolorobramowania_bottom, kolorobramowania_left, kolorobramowania_right, "Middle");
        }
        Rdl.TableCellType CreateTableDetailsCell(UInt32 span, object o, DataRow wierszdanych, String kolorobramowania_top, String kolorobramowania_bottom, String kolorobramowania_left, String kolorobramowania_right, String vertical_align)
        {
            return CreateTableDetailsCell(span, o, wierszdanych, kolorobramowania_top, kolorobramowania_bottom, kolorobramowania_left, kolorobramowania_right, vertical_align, "Center");
        }
        Rdl.TableCellType CreateTableDetailsCell(UInt32 span, object o, DataRow wierszdanych, String kolorobramowania_top, String kolorobramowania_bottom, String kolorobramowania_left, String kolorobramowania_right, String vertical_align, String align)
        {
            Rdl.TableCellType tableCell = new Rdl.TableCellType();
            if (span != 0)
            {
                tableCell.Items = new object[] {
                    span,                    
                    CreateTableDetailsCellReportItems(o, wierszdanych, kolorobramowania_top, kolorobramowania_bottom, kolorobramowania_left, kolorobramowania_right, vertical_align, align)
                    };
            }
            else
            {
                tableCell.Items = new object[] { 
                    CreateTableDetailsCellReportItems(o, wierszdanych, kolorobramowania_top, kolorobramowania_bottom, kolorobramowania_left, kolorobramowania_right, vertical_align, align)
                    };
            }
            return tableCell;
        }
        /// <summary>
        /// Wraps the textbox as the cell's only report item.
        /// </summary>
        Rdl.ReportItemsType CreateTableDetailsCellReportItems(object o, DataRow wierszdanych, String kolorobramowania_top, String kolorobramowania_bottom, String kolorobramowania_left, String kolorobramowania_right, String vertical_align, String align)
        {
            Rdl.ReportItemsType tableCellReportItems = new Rdl.ReportItemsType();
            tableCellReportItems.Items = new object[] {
                CreateTableDetailsCellTextbox(o,wierszdanych,kolorobramowania_top,kolorobramowania_bottom,kolorobramowania_left,kolorobramowania_right, vertical_align, align)};
            return tableCellReportItems;
        }
        /// <summary>
        /// Defaults the vertical alignment to Middle.
        /// </summary>
        Rdl.TextboxType CreateTableDetailsCellTextbox(object o, DataRow wierszdanych, String kolorobramowania_top, String kolorobramowania_bottom, String kolorobramowania_left, String kolorobramowania_right)
        {
            return CreateTableDetailsCellTextbox(o, wierszdanych, kolorobramowania_top, kolorobramowania_bottom, kolorobramowania_left, kolorobramowania_right, "Middle");
        }
        Rdl.TextboxType CreateTableDetailsCellTextbox(object o, DataRow wierszdanych, String kolorobramowania_top, String kolorobramowania_bottom, String kolorobramowania_left, String kolorobramowania_right, String vertical_align)
        {
            return CreateTableDetailsCellTextbox(o, wierszdanych, kolorobramowania_top, kolorobramowania_bottom, kolorobramowania_left, kolorobramowania_right, "Middle", "Center");
        }
        /// <summary>
        /// Builds one data cell's textbox. The text is empty for a null row, a single space for a
        /// row with no column object, and otherwise the formatted column value.
        /// </summary>
        Rdl.TextboxType CreateTableDetailsCellTextbox(object o, DataRow wierszdanych, String kolorobramowania_top, String kolorobramowania_bottom, String kolorobramowania_left, String kolorobramowania_right, String vertical_align, String text_align)
        {
            String czcionka = Report.FontFamily;
            int wielkosc_czcionki = Report.FontSize;

            Rdl.TextboxType t = new Rdl.TextboxType();
            t.Name = "komorka_" + Numeracja_Komorek;
            String tekst = "";

            // A row without a column object still gets a space rather than empty text.
            if (wierszdanych != null)
            {
                tekst = " ";
            }
            // Borders follow the shared flag. Padding is odstep at top and bottom and zero on the
            // sides.
            Styl stylik = new Styl(czy_widoczne_obramowanie);
            stylik.FontFamily = czcionka;
            stylik.TextAlign = text_align;
            stylik.KolorObramowania_bottom = kolorobramowania_bottom;
            stylik.KolorObramowania_top = kolorobramowania_top;
            stylik.KolorObramowania_left = kolorobramowania_left;
            stylik.KolorObramowania_right = kolorobramowania_right;
            stylik.PaddingTop = odstep;
            stylik.PaddingBottom = odstep;
            stylik.PaddingLeft = 0;
            stylik.PaddingRight = 0;
            stylik.VerticalAlign = vertical_align;
            

            if (o != null && wierszdanych != null)
            {
                ReportColumn reportKolumna = (ReportColumn)o;
                if (reportKolumna.czy_dopisac_wymagana)
                {
                    // Shows the value and its counterpart on two lines. The second field name
                    // swaps every MW for GW, so POM_MW_T also reads POM_GW_T.
                    tekst = wierszdanych[reportKolumna.nazwa_pola] + "\n" + wierszdanych[reportKolumna.nazwa_pola.Replace("MW", "GW")];
                }
                else if (reportKolumna.czy_bool)
                {
                    // Compared as lower-case text: "True" or "true" gives (+), "False" gives (-),
                    // and anything else, including an empty value, gives (X).
                    if (wierszdanych[reportKolumna.nazwa_pola].ToString().ToLower() == "true")
                    {
                        tekst = "(+)";
                    }
                    else if (wierszdanych[reportKolumna.nazwa_pola].ToString().ToLower() == "false")
                    {
                        tekst = "(-)";
                    }
                    else
                    {
                        tekst = "(X)";
                    }
                    czcionka = "Courier New";
                    // Symbols use Courier New at twice the base size. With the −1 below, a base
                    // size of 8 ends at 15.
                    wielkosc_czcionki *= 2;
                }
                else if (reportKolumna.nazwa_pola == "POM_DataPomiaru2")
                {
                    // Date and time on two lines. The time comes from POM_CzasPomiaru2, which the
                    // row must contain.
                    tekst = wierszdanych[reportKolumna.nazwa_pola].ToString() + "\n" + wierszdanych["POM_CzasPomiaru2"].ToString();
                }
                else
                {
                    tekst = wierszdanych[reportKolumna.nazwa_pola].ToString();
                }
                stylik.FontFamily = czcionka;
                // All data text is set one point below the chosen size.
                stylik.FontSize = wielkosc_czcionki - 1;
                t.Items = new object[] { ReturnValue(tekst, czy_tylko_tabelka), stylik.ToStyl(), false };
                t.ItemsElementName = new Rdl.ItemsChoiceType14[] {
                                    Rdl.ItemsChoiceType14.Value,
                                    Rdl.ItemsChoiceType14.Style,
                                    Rdl.ItemsChoiceType14.CanGrow};
            }
            else
            {
                // Cells without data may grow (CanGrow true) and keep the default font size.
                t.Items = new object[] {
                                ReturnValue(tekst, czy_tylko_tabelka), stylik.ToStyl(), true};
                t.ItemsElementName = new Rdl.ItemsChoiceType14[] {
                                Rdl.ItemsChoiceType14.Value,
                                Rdl.ItemsChoiceType14.Style,
                                Rdl.ItemsChoiceType14.CanGrow};
            }
            return t;
        }

        /// <summary>
        /// Puts a line break between characters to stack text vertically: "AB3" becomes "A\nB\n3",
        /// and an empty string stays empty.
        /// </summary>
        static String ZrobPionowo(String tekst)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < tekst.Length; i++)
            {
                s.Append(tekst[i]);
                if (i < tekst.Length - 1)
                {
                    s.Append("\n");
                }
            }
            return s.ToString();
        }
        /// <summary>
        /// Splits at Math.Round(length / 2), which rounds halves to even. Length 5 gives 2, so
        /// "abcde" splits into "ab" and "cde"; length 7 gives 4. Any part number other than 1 or 2
        /// yields an empty string.
        /// </summary>
        static String PodzielnNaDwieCzesci(String tekst, int ktoraczesc)
        {
            if (ktoraczesc <= 0 || ktoraczesc > 2)
            {
                return "";
            }
            String wynik;
            if (ktoraczesc == 1)
            {
                wynik = tekst.Substring(0, (int)Math.Round((double)tekst.Length / 2));
                return wynik;
            }
            else
            {
                String drugacz = "";
                int ilezostalo = (int)Math.Round((double)tekst.Length / 2);
                try
                {
                    // The start plus the length equals tekst.Length, so for a non-null string the
                    // range always fits.
                    drugacz = tekst.Substring(ilezostalo, tekst.Length - ilezostalo);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                    return drugacz;
                }
                return drugacz;
            }
        }
        /// <summary>
        /// When borders are hidden, all four sides become White whatever was passed. Otherwise a
        /// null side defaults to Black. Example: (null, Silver, Black, Silver) with visible borders
        /// gives Black, Silver, Black, Silver.
        /// </summary>
        Rdl.BorderColorStyleWidthType KolorObramowania(String top, String bottom, String left, String right)
        {
            String czarny = "Black";
            if (czy_widoczne_obramowanie == false)
            { czarny = "White"; right = left = bottom = top = czarny; }
            if (top == null)
            { top = czarny; }
            if (bottom == null)
            { bottom = czarny; }
            if (left == null)
            { left = czarny; }
            if (right == null)
            { right = czarny; }

            // Colours are paired by index with Top, Bottom, Left and Right, the same order as the
            // parameters.
            return new Rdl.BorderColorStyleWidthType
            {
                Items = new object[] { top, bottom, left, right },
                ItemsElementName = new Rdl.ItemsChoiceType3[]{Rdl.ItemsChoiceType3.Top, 
                                Rdl.ItemsChoiceType3.Bottom, Rdl.ItemsChoiceType3.Left, Rdl.ItemsChoiceType3.Right}
            };
        }
        /// <summary>
        /// Border widths in the same order as the parameters; a null side defaults to 1pt.
        /// </summary>
        public static Rdl.BorderColorStyleWidthType GruboscObramowania(String top, String bottom, String left, String right)
        {
            if (top == null)
            { top = "1pt"; }
            if (bottom == null)
            { bottom = "1pt"; }
            if (left == null)
            { left = "1pt"; }
            if (right == null)
            { right = "1pt"; }

            return new Rdl.BorderColorStyleWidthType
            {
                Items = new object[] { top, bottom, left, right },
                ItemsElementName = new Rdl.ItemsChoiceType3[]{Rdl.ItemsChoiceType3.Top, 
                                Rdl.ItemsChoiceType3.Bottom, Rdl.ItemsChoiceType3.Left, Rdl.ItemsChoiceType3.Right}
            };
        }
        /// <summary>
        /// Shared text filter: when czy_tabelka is true, an empty string replaces the value.
        /// </summary>
        static String ReturnValue(String value, bool czy_tabelka)
        {
            if (czy_tabelka)
            {
                return "";
            }
            return value;
        }
        /// <summary>
        /// Returns White when czy_tabelka is true, and the given colour otherwise.
        /// </summary>
        static String ReturnBackgroundColor(String kolor, bool czy_tabelka)
        {
            if (czy_tabelka == true)
            {
                return "White";
            }
            return kolor;
        }

    }
}
