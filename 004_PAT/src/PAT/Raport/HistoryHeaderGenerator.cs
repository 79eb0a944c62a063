/*
 * Builds the header table of a device history report as RDL objects: a six-column grid whose first
 * row is a title and whose remaining five rows pair bold labels with values taken from one device
 * record. CreateTable is the entry point. It resets the running height wielkosc, then asks for the
 * columns and the details, and the details path fills each row through CreateNaglowekTableCells.
 * That method chooses the cells for a row number and wraps each text in a textbox via
 * CreateTableCell. Once the table is built, the shared vertical position Top moves down by the
 * accumulated row height, so later content starts below this header.
 */
using System.Collections.Generic;
using System.Data;

namespace PAT.Raport
{
    /// <summary>
    /// Overrides the table-building hooks of Report; demo, czy_czarno_bialy, Top, wielkosc,
    /// FontSize, Wysokosc_Wiersza and Numeracja_Komorek are inherited members used below.
    /// </summary>
    class HistoryHeaderGenerator : Report
    {
        private bool czy_tylko_ostatni;
        public DataTable dane_badania;
        public PAT.Dane.DeviceInfo dane_narzedzia;
        public string pomiarowiec;
        public string zleceniodawca;

        /// <summary>
        /// Only copies arguments into fields: _wykonawca is stored in pomiarowiec, and demo and
        /// czy_czarno_bialy are inherited fields. Nothing is checked here, so a null
        /// _dane_narzedzia surfaces only later, when rows 2 to 6 read its properties.
        /// </summary>
        public HistoryHeaderGenerator(bool _demo, bool _czy_tylko_ostatni, bool _czy_czarno_bialy, DataTable _dane_badania, PAT.Dane.DeviceInfo _dane_narzedzia, string _wykonawca, string _zleceniodawca)
        {
            demo = _demo;
            czy_tylko_ostatni = _czy_tylko_ostatni;
            dane_badania = _dane_badania;
            dane_narzedzia = _dane_narzedzia;
            pomiarowiec = _wykonawca;
            zleceniodawca = _zleceniodawca;
            czy_czarno_bialy = _czy_czarno_bialy;
        }

        /// <summary>
        /// Produces the whole header table and, as a side effect, advances Top by the table's
        /// height; call it once per header, because each call moves Top again.
        /// </summary>
        public override Rdl.TableType CreateTable()
        {
            Rdl.TableType tabela;

            wielkosc = 0;
            tabela = new Rdl.TableType();
            // The table name takes whatever Numeracja_Komorek yields, the same source that names
            // every textbox, since RDL item names must be distinct within a report.
            tabela.Name = "Table" + Numeracja_Komorek;
            // The elements of Items are evaluated left to right, so columns and details are built
            // first. Top + "mm" still reads the old Top, because only wielkosc changes while the
            // details are built. With Top at 20, the table is placed at 20mm.
            tabela.Items = new object[] {CreateTableColumns(),
                                         CreateTableDetails(),
                                         "DummyDataSet",
                                         Top + "mm",
                                         0 + "mm",
                                         "150mm",
                                         false};

            // Each entry names the element that the value at the same position of Items is
            // serialised as, so the two arrays must keep equal length and matching order;
            // inserting a value into one array without the other mislabels every element after it.
            tabela.ItemsElementName = new Rdl.ItemsChoiceType21[] {Rdl.ItemsChoiceType21.TableColumns,
                                                                   Rdl.ItemsChoiceType21.Details,
                                                                   Rdl.ItemsChoiceType21.DataSetName,
                                                                   Rdl.ItemsChoiceType21.Top,
                                                                   Rdl.ItemsChoiceType21.Left,
                                                                   Rdl.ItemsChoiceType21.Width,
                                                                   Rdl.ItemsChoiceType21.PageBreakAtEnd};
            // Top moves down by the height summed from the rows. Example: Top 20 with six rows of
            // Wysokosc_Wiersza 5 gives wielkosc 30, so Top becomes 50 for whatever is laid out
            // next.
            Top += wielkosc;
            return tabela;
        }

        /// <summary>
        /// Six columns, matching the six column slots that every row in CreateNaglowekTableCells
        /// covers once the spans are added. Changing the column count means changing those spans
        /// too.
        /// </summary>
        protected override Rdl.TableColumnsType CreateTableColumns()
        {
            Rdl.TableColumnsType tableColumns = new Rdl.TableColumnsType();
            List<Rdl.TableColumnType> columns = new List<Rdl.TableColumnType>();

            // Five columns take 46 and the last takes 45; the widths are passed to the inherited
            // CreateTableColumn as they stand.
            columns.Add(CreateTableColumn(46));
            columns.Add(CreateTableColumn(46));
            columns.Add(CreateTableColumn(46));
            columns.Add(CreateTableColumn(46));
            columns.Add(CreateTableColumn(46));
            columns.Add(CreateTableColumn(45));
            tableColumns.TableColumn = columns.ToArray();

            return tableColumns;
        }

        /// <summary>
        /// Builds the six header rows in a fixed order, from 1 to 6, and records their height for
        /// CreateTable.
        /// </summary>
        protected override Rdl.TableRowsType CreateTableDetailsRows()
        {
            Rdl.TableRowsType tableDetailRows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> tableRows = new List<Rdl.TableRowType>();

            tableRows.Add(CreateNaglowekTableRow(1));
            tableRows.Add(CreateNaglowekTableRow(2));
            tableRows.Add(CreateNaglowekTableRow(3));
            tableRows.Add(CreateNaglowekTableRow(4));
            tableRows.Add(CreateNaglowekTableRow(5));
            tableRows.Add(CreateNaglowekTableRow(6));

            tableDetailRows.TableRow = tableRows.ToArray();

            // The height is counted from the number of rows actually added, times one row height,
            // because every row is created with exactly Wysokosc_Wiersza (see
            // CreateNaglowekTableRow). Six rows at 5 add 30 to wielkosc.
            wielkosc += Wysokosc_Wiersza * tableRows.Count;

            return tableDetailRows;
        }

        /// <summary>
        /// Pairs the cells for one row number with its height written in millimetres; the same
        /// Wysokosc_Wiersza is the value summed in CreateTableDetailsRows, so the two must stay in
        /// step.
        /// </summary>
        Rdl.TableRowType CreateNaglowekTableRow(int numer_wiersza)
        {
            return new Rdl.TableRowType()
            {
                Items = new object[] {CreateNaglowekTableCells(numer_wiersza),
                                      Wysokosc_Wiersza + "mm"}
            };
        }

        /// <summary>
        /// Chooses the cells for one header row. In every case the spans sum to six, with an
        /// unspanned cell counting as one. A number outside 1 to 6 matches no case and returns a
        /// TableCellsType whose TableCell stays null.
        /// </summary>
        Rdl.TableCellsType CreateNaglowekTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                // The single title cell spans all six columns. Its text comes from the
                // TytulHistorii setting; the language string TytulHistoriiDefault is read as its
                // default, and that string in turn defaults to "!!!". It is the only centred cell,
                // at FontSize + 6 points, with a colour from GetRaportJasnyKolor that depends on
                // the czy_czarno_bialy flag.
                case 1:
                    //nazwa
                    tableCells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(6,
                                        Numeracja_Komorek, 
                                        Program.Settings.ReadString("Raporty", "TytulHistorii", Program.Lang.ReadString("Raporty", "TytulHistoriiDefault", "!!!")),
                                        CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, (FontSize + 6) + "pt")
                    )}; 
                    break;
                // Three label/value pairs, each one column wide (1+1+1+1+1+1 = 6). Labels are bold
                // and pass "None" as the fourth Obramowanie argument; values pass "None" as the
                // third. Every other row follows the same pattern, and any label key missing from
                // Program.Lang shows as "!!!".
                case 2:
                    tableCells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0, 
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "Urzadzenie", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        dane_narzedzia.nazwa,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0, 
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "Producent", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        dane_narzedzia.Producent,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "Typ", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        dane_narzedzia.Typ,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        )
                    };
                    break;
                // Two pairs where each value spans two columns: 1+2+1+2 = 6.
                case 3:
                    tableCells.TableCell = new Rdl.TableCellType[] { 
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "NrSeryjny", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(2,
                                        Numeracja_Komorek,
                                        dane_narzedzia.NumerSeryjny,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "NrEwidencyjny", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(2,
                                        Numeracja_Komorek,
                                        dane_narzedzia.NumerEwidencyjny,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        )
                    };
                    break;
                // The reverse of row 3: labels span two columns and values one, 2+1+2+1 = 6.
                case 4:
                    tableCells.TableCell = new Rdl.TableCellType[] { 
                        CreateTableCell(2,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "KlasaBezpieczenstwa", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")            
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        dane_narzedzia.ProtectionClass,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(2,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "RokProdukcji", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        dane_narzedzia.RokProdukcji,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        )
                    };
                    break;
                // Three pairs, each cell one column wide, for the three rated values of the
                // device.
                case 5:
                    tableCells.TableCell = new Rdl.TableCellType[] { 
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "PradZnam", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        dane_narzedzia.PradZnamionowy,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "NapZnam", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        dane_narzedzia.NapiecieZnamionowe,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "MocZnam", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        dane_narzedzia.MocZnamionowa, 
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        )
                    };
                    break;
                // The department cell shows the name that
                // Program.CompanyDatabase.GetDepartmentName returns for ID_Wydzialu, not the id
                // itself. The last value spans three columns so the row totals 1+1+1+3 = 6.
                case 6:
                    tableCells.TableCell = new Rdl.TableCellType[] { 
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "Wydzial", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu),
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(0,
                                        Numeracja_Komorek,
                                        Program.Lang.ReadString("Raporty", "Nadzorujacy", "!!!"),
                                        CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "None"), null, null, (FontSize + 4) + "pt")
                        ),
                        CreateTableCell(3,
                                        Numeracja_Komorek,
                                        dane_narzedzia.Nadzorujacy,
                                        CreateStyle(null, null, null, null, null, Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (FontSize + 4) + "pt")
                        )
                    };
                    break;

            }
            // The same object is returned whether or not a case matched.
            return tableCells;
        }

        /// <summary>
        /// A span of 0 leaves ColSpan out, so the cell takes its single column; any other value,
        /// including 1, is written explicitly.
        /// </summary>
        Rdl.TableCellType CreateTableCell(uint span, string nazwa, string tekst_wyswietlany, Rdl.StyleType styl)
        {
            Rdl.TableCellType tableCell = new Rdl.TableCellType();
            if (span == 0)
            {
                // With no span, Items holds only the report items, so each value is emitted as the
                // element it represents.
                tableCell.Items = new object[] { CreateTableCellReportItems(nazwa, tekst_wyswietlany, styl) };
            }
            else
            {
                // The span goes before the report items to keep ColSpan ahead of ReportItems in
                // the serialised cell; reversing the two would change the element order.
                tableCell.Items = new object[] { span, CreateTableCellReportItems(nazwa, tekst_wyswietlany, styl) };
            }
            return tableCell;
        }

        /// <summary>
        /// Wraps one textbox in the ReportItems container that a table cell requires; each cell
        /// holds exactly one item.
        /// </summary>
        Rdl.ReportItemsType CreateTableCellReportItems(string nazwa, string tekst_wyswietlany, Rdl.StyleType styl)
        {
            return new Rdl.ReportItemsType()
            {
                Items = new object[] { CreateTableCellTextbox(nazwa, tekst_wyswietlany, styl) }
            };
        }

        /// <summary>
        /// Builds the textbox that shows one literal string. As in CreateTable, Items and
        /// ItemsElementName are parallel: Value, then CanGrow set to true so long text can enlarge
        /// the box vertically, then Style.
        /// </summary>
        Rdl.TextboxType CreateTableCellTextbox(string nazwa, string tekst_wyswietlany, Rdl.StyleType styl)
        {
            return new Rdl.TextboxType()
            {
                Name = nazwa,
                Items = new object[] {tekst_wyswietlany,
                                      true,
                                      styl},
                ItemsElementName = new Rdl.ItemsChoiceType14[] {Rdl.ItemsChoiceType14.Value,
                                                                Rdl.ItemsChoiceType14.CanGrow,
                                                                Rdl.ItemsChoiceType14.Style}
            };
        }
    }
}
