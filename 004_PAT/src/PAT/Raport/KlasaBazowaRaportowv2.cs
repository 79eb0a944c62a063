/*
 * Builds the sections of an RDL test report as tables stacked down the page: header, visual
 * inspection, measurements, functional test, next inspection, measuring instrument and signatures,
 * plus a legend and a remarks box. Each Create…Table method resets wielkosc, lets its row builders
 * add row heights to it, writes the current Report.Top into the table, then advances Report.Top by
 * wielkosc. The order in which a caller invokes them therefore fixes the vertical layout. Cell
 * values come from the test DataRow dane_badania and the device record, and labels come from
 * Program.Lang. The measurement section is left to subclasses through virtual hooks that return
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Rdl;

namespace PAT.Raport
{
    /// <summary>
    /// Base for concrete report classes. It holds the data of one test and supplies an overridable
    /// builder for each section. Subclasses fill the measurement hooks and may replace any other
    /// section, its columns, its rows or a single row's cells.
    /// </summary>
    internal class KlasaBazowaRaportowv2 : Report
    {
        public int numeracjakomorek;
        /// <summary>
        /// One row of test results, read by column name ("POM_…"). A missing column makes the plain
        /// DataRow indexer throw ArgumentException, so builders that must tolerate absent columns
        /// go through SafelyGetDaneBadaniaValue instead.
        /// </summary>
        public DataRow dane_badania;
        /// <summary>
        /// Device under test. Header rows print its name, producer, type, protection class, serial
        /// and inventory numbers, department and supervisor, and the next-inspection section prints
        /// its cycle and next test date.
        /// </summary>
        public PAT.Dane.DeviceInfo dane_narzedzia;
        /// <summary>
        /// Printed verbatim in header row 4, in the cell under the contractor label of row 3.
        /// </summary>
        public string pomiarowiec;
        /// <summary>
        /// Printed verbatim in header row 4, in the cell under the customer label of row 3.
        /// </summary>
        public string zleceniodawca;
        /// <summary>
        /// Standard code, default "N00". It prefixes the table names, selects the report title in
        /// settings, chooses the label suffix in the inspection table, and is looked up in the N00
        /// language section for the "KontrolaWG" row.
        /// </summary>
        public string norma = "N00";
        /// <summary>
        /// Read only through HideEmptyResults. When true, MW_Row returns before assigning cells for
        /// results that are empty or "(X)".
        /// </summary>
        private bool _hideEmptyResults = false;
        public bool HideEmptyResults
        {
            get { return _hideEmptyResults; }
            set { _hideEmptyResults = value; }
        }
        /// <summary>
        /// Returns a new list with only those rows whose first item is a TableCellsType with its
        /// cells assigned. Rows with no items, or whose cells were never set (as MW_Row leaves them
        /// for hidden results), are dropped, and the input list is not changed. For example, three
        /// rows where the middle one's TableCell is null give a two-row list in the original order.
        /// </summary>
        protected List<TableRowType> ClearNullsLOL(List<TableRowType> list)
        {
            List<TableRowType> newList = new List<TableRowType>();
            TableRowType[] t = list.ToArray();
            for (int i = 0; i < t.Length; i++)
            {
                // The length test runs first so Items[0] is never read on an empty array. The `as`
                // cast cannot yield null here because `is` has already matched the type.
                if (t[i].Items.Length > 0 && t[i].Items[0] is TableCellsType && (t[i].Items[0] as TableCellsType).TableCell != null)
                {
                    newList.Add(t[i]);
                }
            }
            return newList;
        }

        /// <summary>
        /// Leaves the static Report settings (demo, colour mode, Top) as the last constructed
        /// report set them.
        /// </summary>
        public KlasaBazowaRaportowv2()
        {
        }

        /// <summary>
        /// Stores the test data and switches, then sets static state on Report. Because demo,
        /// czy_czarno_bialy and Top are static, they are shared by every report object, and each
        /// construction overwrites the values of the one before.
        /// </summary>
        public KlasaBazowaRaportowv2(bool _demo, bool hideEmpty, bool _czy_czarno_bialy, DataRow _dane_badania, PAT.Dane.DeviceInfo _dane_narzedzia, string _pomiarowiec, string _zleceniodawca, string _norma)
        {
            this.HideEmptyResults = hideEmpty;
            dane_badania = _dane_badania;
            dane_narzedzia = _dane_narzedzia;
            pomiarowiec = _pomiarowiec;
            zleceniodawca = _zleceniodawca;
            norma = _norma;
            Report.demo = _demo;
            Report.czy_czarno_bialy = _czy_czarno_bialy;
            // Moves the vertical cursor back to 2, which every table later reads as "2mm". The
            // first section then starts near the top of the page and not below the tables of a
            // previously built report.
            Report.Top = 2;
        }

        /// <summary>
        /// Result markers printed in value cells: "(+)" for true, "(-)" for false and "(X)" when
        /// the stored text is not a boolean. The legend in CreateReportShortLegend explains the
        /// same three symbols.
        /// </summary>
        protected struct ResultStrings
        {
            public static string Positive = "(+)";
            public static string Negative = "(-)";
            public static string Neutral = "(X)";
        }

        /// <summary>
        /// Returns the raw text of a column and substitutes "(X)" when that text is empty; a DBNull
        /// value also converts to empty text. Unlike GetWartosc it does not parse booleans, so a
        /// stored "True" prints as "True". A missing column throws through the DataRow indexer.
        /// </summary>
        protected string GetFunctionalValue(string field)
        {
            string textToWrite = string.Empty;

            textToWrite = dane_badania[field].ToString();
            if (string.IsNullOrEmpty(textToWrite))
            {
                textToWrite = ResultStrings.Neutral;
            }

            return textToWrite;
        }

        /// <summary>
        /// Builds the code appended to the "Zleceniodawca" label in header row 3. The leading space
        /// separates it from the label. With the company interface enabled it appends the current
        /// company code. Otherwise it appends the department ID when ID_Wydzialu is not "-1" and
        /// the department is found. In all other cases the result is a single space.
        /// </summary>
        protected string GetClientID(PAT.Dane.DeviceInfo dane)
        {
            string result = " ";
            if (Program.Settings.interfaceWithCompanies)
            {
                result += Program.CompaniesDatabase.GetActualCompanyInformations().CompanyCode;
            }
            else if (dane.ID_Wydzialu != "-1")
            {
                var dep = Program.CompanyDatabase.GetDepartment(dane.ID_Wydzialu);
                if (dep != null)
                {
                result += dep.DepartmentID;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a column as text. When the DataRow indexer throws ArgumentException, which happens
        /// when the column is absent, it logs the exception and returns an empty string. Other
        /// exceptions propagate. The parameter shadows the field, so callers choose the row to
        /// read.
        /// </summary>
        protected string SafelyGetDaneBadaniaValue(string field, DataRow dane_badania)
        {
            string textToWrite = string.Empty;
            try
            {
                textToWrite = dane_badania[field].ToString();
            }
            catch (System.ArgumentException exception)
            {
                Logger.LogError(exception);
                return textToWrite;
            }
            return textToWrite;
        }

        /// <summary>
        /// Fills one measurement row with three cells: a bold label looked up in N00 by the column
        /// name (fallback: the name plus "!!!"), the centred value from GetFunctionalValue, and an
        /// empty third cell spanning two columns.
        /// </summary>
        protected void MW_Row(TableCellsType tableCells, string mw)
        {
            string tekst = GetFunctionalValue(mw);

            // With HideEmptyResults on, an empty or "(X)" value returns before TableCell is
            // assigned. The unassigned TableCell is what lets ClearNullsLOL drop this row later.
            if (HideEmptyResults)
            {
                if (string.IsNullOrEmpty(tekst) || tekst.Contains(ResultStrings.Neutral))
                {
                    tableCells = null;
                    return;
                }
            }

            tableCells.TableCell = new TableCellType[] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00", mw, mw + "!!!"), CreateStyle(null, null, null, "Bold", null, Obramowanie("Solid", "Solid", "Solid", "Solid") , null,null,null)),
							    this.CreateTableCell(0u, Numeracja_Komorek, tekst,CreateStyle(null, null, "Center", null, null, Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),this.CreateTableCell(2u, Numeracja_Komorek, "", CreateStyle(null,null,"Center" ,null ,null , Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null))};

        }

        /// <summary>
        /// Header section. It resets wielkosc, and building the details adds nine row heights to
        /// it. The table is placed at the current Report.Top, 2 mm from the left and 150 mm wide.
        /// Report.Top then advances by the header height so the next section starts below it.
        /// </summary>
        public virtual TableType CreateNaglowkowaTable()
        {
            wielkosc = 0;
            TableType district_table = new TableType();
            district_table.Name = norma + "Naglowek";
            // Items and ItemsElementName are parallel arrays: element i of Items is written as the
            // RDL element named at index i, so both must keep the same length and order. Details
            // are evaluated before Top, but they change only wielkosc, so Top still holds the
            // position before this table.
            district_table.Items = new object[6] { this.CreateNaglowkowaTableColumns(), this.CreateNaglowekDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };
            district_table.ItemsElementName = new ItemsChoiceType21[6] { ItemsChoiceType21.TableColumns, ItemsChoiceType21.Details, ItemsChoiceType21.DataSetName, ItemsChoiceType21.Top, ItemsChoiceType21.Left, ItemsChoiceType21.Width };
            // Example: if Wysokosc_Wiersza were 5, the nine header rows would move Report.Top from
            // 2 to 47.
            Report.Top += wielkosc;
            return district_table;

        }

        public virtual DetailsType CreateNaglowekDetails()
        {
            return new DetailsType() { Items = new object[1] { this.CreateNaglowekTableRows() } };
        }

        /// <summary>
        /// Four columns, 38 + 55 + 38 + 55 = 186 mm, holding label/value pairs side by side. Rows
        /// with one cell give it span 4, rows with two cells give each span 2, and rows with four
        /// cells use span 0.
        /// </summary>
        public virtual object CreateNaglowkowaTableColumns()
        {
            return new TableColumnsType() { TableColumn = new TableColumnType[] { this.CreateTableColumn(38), this.CreateTableColumn(55), this.CreateTableColumn(38), this.CreateTableColumn(55) } };
        }

        /// <summary>
        /// Pairs the cells for one row number with the fixed row height in mm, in the order cells
        /// then height.
        /// </summary>
        public virtual TableRowType CreateNaglowekTableRow(int numer_wiersza)
        {
            return new TableRowType() { Items = new object[2] { this.CreateNaglowekTableCells(numer_wiersza), Wysokosc_Wiersza + "mm" } };
        }

        /// <summary>
        /// Row numbers 1–9 map to the cases of CreateNaglowekTableCells. The height added to
        /// wielkosc comes from the list count, so adding or removing a row here keeps Report.Top
        /// consistent.
        /// </summary>
        public virtual TableRowsType CreateNaglowekTableRows()
        {
            TableRowsType roms = new TableRowsType();
            List<TableRowType> rows = new List<TableRowType>();
            rows.Add(CreateNaglowekTableRow(1));
            rows.Add(CreateNaglowekTableRow(2));
            rows.Add(CreateNaglowekTableRow(3));
            rows.Add(CreateNaglowekTableRow(4));
            rows.Add(CreateNaglowekTableRow(5));
            rows.Add(CreateNaglowekTableRow(6));
            rows.Add(CreateNaglowekTableRow(7));
            rows.Add(CreateNaglowekTableRow(8));
            rows.Add(CreateNaglowekTableRow(9));

            roms.TableRow = rows.ToArray();
            wielkosc += Wysokosc_Wiersza * rows.Count;
            return roms;

        }

        /// <summary>
        /// Builds the cells of one header row chosen by its number. Any number outside 1–9 returns
        /// a TableCellsType with no cells assigned.
        /// </summary>
        public virtual TableCellsType CreateNaglowekTableCells(int numer_wiersza)
        {

            TableCellsType tableCells = new TableCellsType();

            switch (numer_wiersza)
            {
                case 1:
                    {
                        // The title spans all four columns. Its text is read from settings section
                        // "Raporty" under the norma key, falling back to the translated
                        // "<norma>default" label. The background is the light report colour for
                        // the current colour mode, and the font is 4 pt above Report.FontSize.
                        tableCells.TableCell = new TableCellType[1] { this.CreateTableCell(4u, Numeracja_Komorek, Program.Settings.ReadString("Raporty", norma, Program.Lang.ReadString("Raporty", norma + "default", "!!!")),CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Obramowanie("Solid", "Solid", "Solid", "Solid"),null, null,(Report.FontSize+4) + "pt") )};
                    }
                    break;
                case 2:
                    {
                        // Spans of 0 and 0 make each of the four order-number and purpose cells
                        // one column wide, which fills the four-column header.
                        CreateNaglowekRow2(tableCells, 0u, 0u);
                    }
                    break;
                case 3:
                    {
                        // Two bold cells of span 2 each: the customer label followed by its client
                        // code, and the contractor label.
                        tableCells.TableCell = new TableCellType[2] { this.CreateTableCell(2u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Zleceniodawca", "Zleceniodawca!!!") + this.GetClientID(dane_narzedzia) ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "None", "Solid", "Solid"),null, null,null)),
							      this.CreateTableCell(2u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Wykonawca", "Wykonawca!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "None", "Solid", "Solid"),null, null,null))};


                    }
                    break;
                case 4:
                    {
                        // Overridable. It puts the zleceniodawca and pomiarowiec strings under the
                        // two labels of row 3, optionally with the logo.
                        CreateNaglowekRowWithLogo(tableCells);
                    }
                    break;
                case 5:
                    {
                        // Label/value pairs: the label cells are bold and the value cells are
                        // plain.
                        tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Urzadzenie", "Urzadzenie!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, dane_narzedzia.nazwa,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Producent", "Producent!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, dane_narzedzia.Producent,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null))};
                    }
                    break;
                case 6:
                    {
                        // The protection class is followed directly by the measurement-type text
                        // that Program.GetMeasurementType derives from POM_RodzajPomiaru, with no
                        // separator added.
                        tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Typ", "Typ!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, dane_narzedzia.Typ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "KlasaBezpieczenstwa", "KlasaBezpieczenstwa!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, dane_narzedzia.ProtectionClass + Program.GetMeasurementType(dane_badania["POM_RodzajPomiaru"].ToString()),CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null))};

                    }
                    break;
                case 7:
                    {
                        // Serial and inventory numbers come from the device record as stored.
                        tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NrSeryjny", "NrSeryjny!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, dane_narzedzia.NumerSeryjny,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek,Program.Lang.ReadString("Raporty", "NrEwidencyjny", "NrEwidencyjny!!!"),CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, dane_narzedzia.NumerEwidencyjny,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null))};


                    }
                    break;
                case 8:
                    {
                        // The norm name is looked up in the N00 section under the norma key. The
                        // date is the text of POM_DataPomiaru2 as stored, not reformatted here.
                        tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "KontrolaWG", "KontrolaWG!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00",norma,"!!!"),CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "DataWykonania", "DataWykonania!!!"),CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, dane_badania["POM_DataPomiaru2"].ToString(),CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)) };
                    }
                    break;
                case 9:
                    {
                        // The department name is resolved through CompanyDatabase from
                        // ID_Wydzialu. The supervisor comes straight from the device record.
                        tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Wydzial", "Wydzial!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu),CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Nadzorujacy","Nadzorujacy!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							      this.CreateTableCell(0u, Numeracja_Komorek, dane_narzedzia.Nadzorujacy,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null))};
                    }
                    break;
            }
            return tableCells;
        }

        /// <summary>
        /// With PrintLogo on, the customer cell spans 2 columns and the measurer and logo cells
        /// take 1 each, which fills four columns. With it off, the two text cells take span 2 each.
        /// </summary>
        protected internal virtual void CreateNaglowekRowWithLogo(TableCellsType tableCells)
        {
            if (Program.Settings.PrintLogo)
            {
                tableCells.TableCell = new TableCellType[3] { this.CreateTableCell(2u, Numeracja_Komorek, zleceniodawca ,CreateStyle(null,null,null,null,null,Obramowanie("None", "Solid", "Solid", "Solid"),null, null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, pomiarowiec,CreateStyle(null,null,null,null,null,Obramowanie("None", "Solid", "Solid", "None"),null, null,null)),this.CreateTableCellLogo(0u, Numeracja_Komorek,CreateStyle(null,null,null,null,null,Obramowanie("None", "Solid", "Solid", "None"),null, null,null))};
            }
            else
            {
                tableCells.TableCell = new TableCellType[2] { this.CreateTableCell(2u, Numeracja_Komorek, zleceniodawca ,CreateStyle(null,null,null,null,null,Obramowanie("None", "Solid", "Solid", "Solid"),null, null,null)),
							       this.CreateTableCell(2u, Numeracja_Komorek, pomiarowiec,CreateStyle(null,null,null,null,null,Obramowanie("None", "Solid", "Solid", "Solid"),null, null,null))};
            }
        }

        /// <summary>
        /// skip and columnsCount are the column spans of the two value cells, where 0 means one
        /// column, so a subclass with a wider header can stretch them. The base header passes 0 and
        /// 0 for its four columns.
        /// </summary>
        protected void CreateNaglowekRow2(TableCellsType tableCells, uint skip, uint columnsCount)
        {
            // For the Renlalor instance, the order-number cell shows the device serial number, and
            // the purpose is fixed text listing two purposes with a trailing "*". The extra "(*)"
            // legend line added for the same instance in CreateReportShortLegend explains that
            // asterisk.
            if (Program.IsRenlalorProgramInstance)
            {
                string tool_number = dane_narzedzia.NumerSeryjny;
                string purposeOfTesting = Program.Lang.ReadString("Purposes", "Periodical", "!!!") + " / " + Program.Lang.ReadString("Purposes", "AfterRepairement", "!!!") + "*";

                tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NumerZlecenia", "!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							   this.CreateTableCell(skip, Numeracja_Komorek, tool_number ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "PurposeOfTesting", "!!!") ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "None"),null, null,null)),
							   this.CreateTableCell(columnsCount, Numeracja_Komorek, purposeOfTesting ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null))};

            }
            else
            {
                // When the report language differs from the program language, the stored purpose
                // text is compared with the three "Purposes" labels and replaced by the same key
                // from "Purposes_EN". For example, a stored value equal to the Periodical label
                // prints the Purposes_EN Periodical text. A value matching none of them leaves the
                // purpose cell empty.
                if (Program.Lang.SelectedReportLanguage != Program.Language)
                {
                    // The safe reader returns empty text rather than throwing when the row has no
                    // POM_Purpose column, and then none of the comparisons below match unless a
                    // label is itself empty.
                    string purposeOfTesting = SafelyGetDaneBadaniaValue("POM_Purpose", dane_badania);
                    string name_pl_1 = Program.Lang.ReadString("Purposes", "Periodical", "!!!");
                    string name_pl_2 = Program.Lang.ReadString("Purposes", "AfterProduction", "!!!");
                    string name_pl_3 = Program.Lang.ReadString("Purposes", "AfterRepairement", "!!!");
                    string result = string.Empty;

                    if (name_pl_1 == purposeOfTesting)
                    {
                        result = Program.Lang.ReadString("Purposes_EN", "Periodical", "!!!");
                    }
                    else if (name_pl_2 == purposeOfTesting)
                    {
                        result = Program.Lang.ReadString("Purposes_EN", "AfterProduction", "!!!");
                    }
                    else if (name_pl_3 == purposeOfTesting)
                    {
                        result = Program.Lang.ReadString("Purposes_EN", "AfterRepairement", "!!!");
                    }

                    tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NumerZlecenia", "!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							   this.CreateTableCell(skip, Numeracja_Komorek, SafelyGetDaneBadaniaValue("POM_OrderNo", dane_badania) ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "PurposeOfTesting", "!!!") ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "None"),null, null,null)),
							   this.CreateTableCell(columnsCount, Numeracja_Komorek, result,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null))};
                }
                else
                {
                    // Same language: the stored order number and purpose are printed verbatim. A
                    // missing column yields an empty cell.
                    tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NumerZlecenia", "!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							   this.CreateTableCell(skip, Numeracja_Komorek, SafelyGetDaneBadaniaValue("POM_OrderNo", dane_badania) ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "PurposeOfTesting", "!!!") ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "None"),null, null,null)),
							   this.CreateTableCell(columnsCount, Numeracja_Komorek, SafelyGetDaneBadaniaValue("POM_Purpose", dane_badania) ,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null))};
                }
            }
        }

        /// <summary>
        /// Inspection section. Unlike the header, its rows add nothing to wielkosc, so the fixed
        /// seven row heights added below stand for the rows built in CreateOgledzinyTableRows.
        /// </summary>
        protected virtual TableType CreateOgledzinyTable()
        {
            wielkosc = 0;
            TableType district_table = new TableType();
            district_table.Name = norma + "Ogledziny";
            district_table.Items = new Object[] { this.CreateOgledzinyTableColumns(), this.CreateOgledzinyTableDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };
            district_table.ItemsElementName = new ItemsChoiceType21[6] { ItemsChoiceType21.TableColumns, ItemsChoiceType21.Details, ItemsChoiceType21.DataSetName, ItemsChoiceType21.Top, ItemsChoiceType21.Left, ItemsChoiceType21.Width };
            // If an override of CreateOgledzinyTableRows builds a different number of rows, this
            // constant no longer matches, and later sections will start too high or too low.
            wielkosc += Wysokosc_Wiersza * 7;
            
            Report.Top += wielkosc;
            return district_table;
        }

        public DetailsType CreateOgledzinyTableDetails()
        {
            return new DetailsType() { Items = new Object[] { this.CreateOgledzinyTableRows() } };
        }

        /// <summary>
        /// Row 1 is the section heading. Rows 2–7 each show one inspection column from
        /// dane_badania.
        /// </summary>
        protected virtual TableRowsType CreateOgledzinyTableRows()
        {
            TableRowsType droms = new TableRowsType();
            List<TableRowType> rows = new List<TableRowType>();
            rows.Add(CreateOgledzinyTableRow(1));//nagłówek ogledzin
            rows.Add(CreateOgledzinyTableRow(2));
            rows.Add(CreateOgledzinyTableRow(3));
            rows.Add(CreateOgledzinyTableRow(4));
            rows.Add(CreateOgledzinyTableRow(5));
            rows.Add(CreateOgledzinyTableRow(6));
            rows.Add(CreateOgledzinyTableRow(7));
            droms.TableRow = rows.ToArray();

            return droms;
        }

        /// <summary>
        /// Pairs one row's cells with the fixed row height in mm.
        /// </summary>
        public TableRowType CreateOgledzinyTableRow(int numer_wiersza)
        {
            return new TableRowType() { Items = new Object[] { this.CreateOgledzinyTableCells(numer_wiersza), Wysokosc_Wiersza + "mm" } };
        }

        /// <summary>
        /// A 169 mm label column and a 17 mm result column, together 186 mm like the other
        /// sections.
        /// </summary>
        public Object CreateOgledzinyTableColumns()
        {
            return new TableColumnsType() { TableColumn = new TableColumnType[] { this.CreateTableColumn(186 - 17), this.CreateTableColumn(17) } };
        }

        /// <summary>
        /// Each data row reads a boolean column through GetWartosc and shows "(+)", "(-)" or "(X)"
        /// in Arial, centred.
        /// </summary>
        protected virtual TableCellsType CreateOgledzinyTableCells(int numer_wiersza)
        {
            string wartosc = "";
            // The suffix picks norm-specific wording for the labels of rows 2–5. It defaults to
            // "_1", is empty for N5, and is "_6" for N6 and N12. For example, with norma "N6" row
            // 2 looks up key "POM_WO_SZBZ_6". Rows 6 and 7 use their keys without a suffix.
            string sufix = "_1";
            switch (norma)
            {
                case "N5":
                    sufix = ""; break;
                case "N6": sufix = "_6"; break;
                case "N12": sufix = "_6"; break;
            }

            TableCellsType droms = new TableCellsType();
            string cfont = "Arial";
            switch (numer_wiersza)
            {
                case 1://nagłówek ogledzin
                    {
                        // The heading spans both columns on the light report background, 1 pt
                        // above the base font size.
                        droms.TableCell = new TableCellType[1] { this.CreateTableCell(2u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikiOgledzin", "WynikiOgledzin!!!") ,CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "Solid"),null, null,(Report.FontSize + 1) +"pt")) };
                    }
                    break;
                case 2:
                    {
                        // wynik2 receives the parsed boolean, but only the marker text in wartosc
                        // reaches the cell.
                        bool wynik2 = false;
                        this.GetWartosc(ref wartosc, "POM_WO_SZBZ", ref wynik2);
                        // Only this first data row passes Solid as the first border argument, and
                        // only row 7 passes it as the second. The middle rows pass None for both,
                        // so the data rows share one outer frame.
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_WO_SZBZ" + sufix,"POM_WO_SZBZ" + sufix +"!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "None", "Solid", "None"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, wartosc,CreateStyle(cfont,null,"Center",null,null,Obramowanie("Solid", "None", "None", "Solid"),null, null,Report.FontSize+"pt"))};
                    }
                    break;
                case 3:
                    {
                        bool wynik2 = false;
                        this.GetWartosc(ref wartosc, "POM_WO_OIEUBZ", ref wynik2);
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_WO_OIEUBZ" + sufix,"POM_WO_OIEUBZ" + sufix +"!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("None", "None", "Solid", "None"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, wartosc,CreateStyle(cfont,null,"Center",null,null,Obramowanie("None", "None", "None", "Solid"),null, null,Report.FontSize+"pt"))};
                    }
                    break;
                case 4:
                    {
                        bool wynik2 = false;
                        this.GetWartosc(ref wartosc, "POM_WO_SIBZ", ref wynik2);
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_WO_SIBZ" + sufix,"POM_WO_OIEUBZ" + sufix +"!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("None", "None", "Solid", "None"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, wartosc,CreateStyle(cfont,null,"Center",null,null,Obramowanie("None", "None", "None", "Solid"),null, null,Report.FontSize+"pt"))};
                    }
                    break;
                case 5:
                    {
                        bool wynik2 = false;
                        this.GetWartosc(ref wartosc, "POM_WO_SPWOGBZ", ref wynik2);
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_WO_SPWOGBZ" + sufix,"POM_WO_SPWOGBZ" + sufix +"!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("None", "None", "Solid", "None"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, wartosc,CreateStyle(cfont,null,"Center",null,null,Obramowanie("None", "None", "None", "Solid"),null, null,Report.FontSize+"pt"))};
                    }
                    break;
                case 6:
                    {
                        bool wynik2 = false;
                        this.GetWartosc(ref wartosc, "POM_WO_IKOWPOT", ref wynik2);
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_WO_IKOWPOT","POM_WO_IKOWPOT!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("None", "None", "Solid", "None"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, wartosc,CreateStyle(cfont,null,"Center",null,null,Obramowanie("None", "None", "None", "Solid"),null,null,Report.FontSize+"pt"))};
                    }
                    break;
                case 7:
                    {
                        bool wynik2 = false;
                        this.GetWartosc(ref wartosc, "POM_WO_INNE", ref wynik2);
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_WO_INNE","POM_WO_INNE!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("None", "Solid", "Solid", "None"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, wartosc,CreateStyle(cfont,null,"Center",null,null,Obramowanie("None", "Solid", "None", "Solid"),null, null,Report.FontSize+"pt"))};
                    }
                    break;
            }


            return droms;
        }

        /// <summary>
        /// Sets wartosc to "(+)" or "(-)" when the column text parses as a boolean. bool.TryParse
        /// accepts "True" or "False" in any case, with surrounding spaces. Anything else, including
        /// the empty text of DBNull, gives "(X)", and wynik is then false.
        /// </summary>
        private void GetWartosc(ref string wartosc, string field, ref bool wynik)
        {
            if (bool.TryParse(dane_badania[field].ToString(), out wynik))
            {
                if (wynik) wartosc = "(+)"; else wartosc = "(-)";
            }
            else wartosc = "(X)";
        }

        /// <summary>
        /// Same mapping as the ref overload, returned as a value and using the ResultStrings
        /// constants.
        /// </summary>
        protected string GetWartosc(string field)
        {
            string textToWrite = string.Empty;
            bool wynik;
            if (bool.TryParse(dane_badania[field].ToString(), out wynik))
            {
                if (wynik)
                {
                    textToWrite = ResultStrings.Positive;
                }
                else
                {
                    textToWrite = ResultStrings.Negative;
                }
            }
            else
            {
                textToWrite = ResultStrings.Neutral;
            }

            return textToWrite;
        }

        /// <summary>
        /// Measurement section. The base adds no row heights, so a subclass's row builder must add
        /// its own rows to wielkosc, or Report.Top will not advance past this table. With the base
        /// hooks, the columns and rows are null.
        /// </summary>
        public virtual TableType CreatePomiaryTable()
        {
            wielkosc = 0;
            TableType district_table = new TableType();
            district_table.Name = norma + "Pomiary";
            district_table.Items = new object[6] { this.CreatePomiaryTableColumns(), this.CreatePomiaryDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };
            district_table.ItemsElementName = new ItemsChoiceType21[6] { ItemsChoiceType21.TableColumns, ItemsChoiceType21.Details, ItemsChoiceType21.DataSetName, ItemsChoiceType21.Top, ItemsChoiceType21.Left, ItemsChoiceType21.Width };

            Report.Top += wielkosc;
            return district_table;
        }

        public virtual DetailsType CreatePomiaryDetails()
        {
            return new DetailsType() { Items = new Object[] { this.CreatePomiaryTableRows() } };
        }

        /// <summary>
        /// Hook for subclasses. The base gives no columns.
        /// </summary>
        public virtual object CreatePomiaryTableColumns()
        {
            return null;
        }

        /// <summary>
        /// Hook for subclasses. The base gives no rows.
        /// </summary>
        public virtual TableRowsType CreatePomiaryTableRows()
        {
            return null;
        }

        /// <summary>
        /// Returns null instead of a row when the cell builder returns null, so a subclass can skip
        /// row numbers that produce nothing.
        /// </summary>
        public virtual TableRowType CreatePomiaryTableRow(int numer_wiersza)
        {
            TableRowType droms = new TableRowType();
            TableCellsType cells = this.CreatePomiaryTableCells(numer_wiersza);
            if (cells == null)
            {
                return null;
            }
            droms.Items = new Object[] { cells, Wysokosc_Wiersza + "mm" };
            return droms;
        }

        /// <summary>
        /// Hook for subclasses. Returning null makes CreatePomiaryTableRow return null for that row
        /// number.
        /// </summary>
        public virtual TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            return null;
        }

        /// <summary>
        /// With span 0, the cell holds only its report items and takes one column. Otherwise the
        /// span value is placed before them, so 2u makes the cell cover two columns. The name comes
        /// from the caller; every call here passes Numeracja_Komorek.
        /// </summary>
        public virtual TableCellType CreateTableCell(uint span, string nazwa, string tekst_wyswietlany, StyleType styl)
        {
            TableCellType kom = new TableCellType();
            if (span == 0)
            {
                kom.Items = new Object[] { this.CreateTableCellReportItems(nazwa, tekst_wyswietlany, styl) };
            }
            else
            {
                kom.Items = new Object[2] { span, this.CreateTableCellReportItems(nazwa, tekst_wyswietlany, styl) };
            }
            return kom;
        }

        /// <summary>
        /// Wraps one textbox as the cell's single report item.
        /// </summary>
        public virtual ReportItemsType CreateTableCellReportItems(string nazwa, string tekst_wyswietlany, StyleType styl)
        {
            return new ReportItemsType() { Items = new Object[] { this.CreateTableCellTextbox(nazwa, tekst_wyswietlany, styl) } };
        }

        /// <summary>
        /// Textbox with Value, CanGrow set to true so long text can make the row taller than
        /// Wysokosc_Wiersza, and Style. The values and the ItemsChoiceType14 names are parallel and
        /// must stay in the same order.
        /// </summary>
        public virtual TextboxType CreateTableCellTextbox(string nazwa, string tekst_wyswietlany, StyleType styl)
        {
            return new TextboxType() { Name = nazwa, Items = new Object[] { tekst_wyswietlany, true, styl }, ItemsElementName = new ItemsChoiceType14[] { ItemsChoiceType14.Value, ItemsChoiceType14.CanGrow, ItemsChoiceType14.Style } };
        }



        /// <summary>
        /// Builds the logo cell with an optional column span, the same way CreateTableCell handles
        /// spans for text. The parameter Numeracja_Komorek shadows the inherited member of the same
        /// name.
        /// </summary>
        protected internal TableCellType CreateTableCellLogo(uint span, string Numeracja_Komorek, StyleType styleType)
        {
            TableCellType logo = new TableCellType();
            if (span == 0)
            {
                logo.Items = new Object[] { this.CreateTableCellLogo(Numeracja_Komorek) };
            }
            else
            {
                logo.Items = new Object[2] { span, this.CreateTableCellLogo(Numeracja_Komorek) };
            }
            return logo;
        }

        /// <summary>
        /// Chooses the black-and-white logo file when czy_czarno_bialy is set, and otherwise the
        /// colour logo. The image is wrapped in a rectangle so it can be offset inside the cell.
        /// </summary>
        private ReportItemsType CreateTableCellLogo(string Numeracja_Komorek)
        {
            string logoPath;
            if (czy_czarno_bialy)
            {
                logoPath = Program.GetBWLogoPath();
            }
            else
            {
                logoPath = Program.GetLogoPath();
            }
            // The image is placed with 20, 0, 35, 20 (left, top, width, height in mm) inside a
            // rectangle given 0, 0, 55, 20. Only the rectangle passes Solid as the fourth border
            // argument.
            return new ReportItemsType() { Items = new Object[] { this.CreateRectangle(this.CreateRectangleItems(new Object[] { this.CreateImageJPGExternalFile(logoPath , 20, 0, 35, 20 ,CreateStyle(null,null,null,null,null,Obramowanie("None", "None", "None","None"),null,null,null,"Middle"),Numeracja_Komorek) }), 0, 0, 55, 20, CreateStyle(null, null, null, null, null, Obramowanie("None", "None", "None", "Solid"), null, null, null), false) } };
        }

        /// <summary>
        /// Builds an RDL image that refers to an external file through a "file:" URI.
        /// FitProportional scales it to fit the box and keeps its aspect ratio. The MIME type is
        /// always image/jpeg whatever the file extension, and the element name is "Image_" plus the
        /// given suffix.
        /// </summary>
        public ImageType CreateImageJPGExternalFile(string path, int Left, int Top, int Width, int Height, StyleType styl, string Numeracja_Komorek)
        {
            return new ImageType() { Name = "Image_" + Numeracja_Komorek, Items = new Object[] { "file:" + path, Left + "mm", Top + "mm", Width + "mm", Height + "mm", styl, ImageTypeSource.External, ImageTypeSizing.FitProportional, "image/jpeg" }, ItemsElementName = new ItemsChoiceType15[9] { ItemsChoiceType15.Value, ItemsChoiceType15.Left, ItemsChoiceType15.Top, ItemsChoiceType15.Width, ItemsChoiceType15.Height, ItemsChoiceType15.Style, ItemsChoiceType15.Source, ItemsChoiceType15.Sizing, ItemsChoiceType15.MIMEType } };
        }


        /// <summary>
        /// Functional-test section. Its row builder adds its own rows' height to wielkosc before
        /// Report.Top advances.
        /// </summary>
        public virtual TableType CreateTableTestFunkcjonalny()
        {
            wielkosc = 0;
            TableType district_table = new TableType();
            district_table.Name = norma + "TestFunkcjonalny";

            district_table.Items = new Object[] { this.CreateTestFunkcjonalnyColumns(), this.CreateTestFunkcjonalnyDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };
            district_table.ItemsElementName = new ItemsChoiceType21[6] { ItemsChoiceType21.TableColumns, ItemsChoiceType21.Details, ItemsChoiceType21.DataSetName, ItemsChoiceType21.Top, ItemsChoiceType21.Left, ItemsChoiceType21.Width };

            Report.Top += wielkosc;

            return district_table;

        }


        public virtual DetailsType CreateTestFunkcjonalnyDetails()
        {
            return new DetailsType() { Items = new Object[] { this.CreateTestFunkcjonalnyTableRows() } };
        }

        public virtual TableRowType CreateTestFunkcjonalnyTableRow(int numer_wiersza)
        {
            TableRowType droms = new TableRowType();
            droms.Items = new Object[] { this.CreateTestFunkcjonalnyTableCells(numer_wiersza), Wysokosc_Wiersza + "mm" };
            return droms;
        }

        /// <summary>
        /// A 169 mm label column and a 17 mm result column, the same widths as the inspection
        /// table.
        /// </summary>
        public virtual object CreateTestFunkcjonalnyColumns()
        {
            return new TableColumnsType() { TableColumn = new TableColumnType[2] { this.CreateTableColumn(186-17), this.CreateTableColumn(17) } };
        }

        /// <summary>
        /// Builds row 3 before row 2, so POM_TF_TFUP appears above POM_TF_TUZWP. The heading case 1
        /// is not included. The added height follows the list count, here two rows.
        /// </summary>
        public virtual TableRowsType CreateTestFunkcjonalnyTableRows()
        {
            TableRowsType droms = new TableRowsType();
            List<TableRowType> rows = new List<TableRowType>();

            rows.Add(CreateTestFunkcjonalnyTableRow(3));
            rows.Add(CreateTestFunkcjonalnyTableRow(2));


            wielkosc += Wysokosc_Wiersza * rows.Count;

            droms.TableRow = rows.ToArray();
            return droms;
        }

        /// <summary>
        /// Each data row converts a boolean column to a marker with ZwrocCourierNew, which also
        /// sets the font passed to the value cell's style.
        /// </summary>
        public virtual TableCellsType CreateTestFunkcjonalnyTableCells(int numer_wiersza)
        {
            TableCellsType droms = new TableCellsType();
            string cfont;
            switch (numer_wiersza)
            {
                case 1://nagłówek
                    {

                        // This heading row is reached only if an override adds row number 1; its
                        // text is a literal "!!!".
                        droms.TableCell = new TableCellType[1] { this.CreateTableCell(2u, Numeracja_Komorek, "!!!" ,CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Obramowanie("Solid", "Solid", "Solid", "Solid"),null, null,(Report.FontSize + 1) +"pt")) };
                    }
                    break;
                case 2:
                    {
                        cfont = "Arial";
                        // Uses the plain indexer, so a missing POM_TF_TUZWP column throws here
                        // rather than printing "(X)".
                        string wynik = dane_badania["POM_TF_TUZWP"].ToString();
                        wynik = ZwrocCourierNew(wynik, out cfont);
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_TF_TUZWP","POM_TF_TUZWP!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, wynik,CreateStyle(cfont,null,"Center",null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,Report.FontSize+"pt"))};
                    }
                    break;
                case 3:
                    {
                        cfont = "Arial";
                        string wynik = dane_badania["POM_TF_TFUP"].ToString();
                        wynik = ZwrocCourierNew(wynik, out cfont);
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_TF_TFUP","POM_TF_TFUP!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, wynik,CreateStyle(cfont,null,"Center",null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,Report.FontSize+"pt"))};
                    }
                    break;
            }


            return droms;
        }

        /// <summary>
        /// Next-inspection section: one row of four cells placed at the current Report.Top.
        /// </summary>
        public virtual TableType CreateNastepnaKontrolaTable()
        {
            wielkosc = 0;
            TableType district_table = new TableType();
            district_table.Name = norma + "NastepnaKontrola";

            district_table.Items = new Object[] { this.CreateNastepnaKontrolaTableColumns(), this.CreateNastepnaKontrolaTableDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };
            district_table.ItemsElementName = new ItemsChoiceType21[6] { ItemsChoiceType21.TableColumns, ItemsChoiceType21.Details, ItemsChoiceType21.DataSetName, ItemsChoiceType21.Top, ItemsChoiceType21.Left, ItemsChoiceType21.Width };

            Report.Top += wielkosc;

            return district_table;

        }

        public virtual DetailsType CreateNastepnaKontrolaTableDetails()
        {
            return new DetailsType() { Items = new Object[] { this.CreateNastepnaKontrolaTableRows() } };
        }


        public virtual TableRowType CreateNastepnaKontrolaTableRow(int numer_wiersza)
        {
            TableRowType droms = new TableRowType();
            droms.Items = new Object[] { this.CreateNastepnaKontrolaTableCells(numer_wiersza), Wysokosc_Wiersza + "mm" };
            return droms;
        }

        /// <summary>
        /// 34 + 59 + 76 + 17 = 186 mm: a cycle label, the cycle value, a next-inspection label and
        /// the date.
        /// </summary>
        public virtual object CreateNastepnaKontrolaTableColumns()
        {
            return new TableColumnsType() { TableColumn = new TableColumnType[4] { this.CreateTableColumn(34), this.CreateTableColumn(59), this.CreateTableColumn(76), this.CreateTableColumn(17) } };
        }

        public virtual TableRowsType CreateNastepnaKontrolaTableRows()
        {

            // Adds one row height before building the rows. This matches the single row added
            // below.
            wielkosc += Wysokosc_Wiersza;
            TableRowsType droms = new TableRowsType();
            List<TableRowType> list = new List<TableRowType>();
            list.Add(CreateNastepnaKontrolaTableRow(1));
            droms.TableRow = list.ToArray();
            return droms;
        }

        /// <summary>
        /// Row 1 shows the cycle followed by the translated months word, and the next test date as
        /// the string stored on the device record.
        /// </summary>
        public virtual TableCellsType CreateNastepnaKontrolaTableCells(int numer_wiersza)
        {
            TableCellsType tableCells = new TableCellsType();
            string dataKolejnegoBadania;

            switch (numer_wiersza)
            {
                case 1:
                    {
                        dataKolejnegoBadania = dane_narzedzia.DataKolejnegoBadania;


                        tableCells.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Cykl","Cykl!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, dane_narzedzia.Cycle + " " + Program.Lang.ReadString("Raporty", "WMiesiacach", "WMiesiacach!!!"),CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null)),this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "NastepnaKontrola", "NastepnaKontrola!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "Solid", "Solid", "None"),null, null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, dataKolejnegoBadania,CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "None", "Solid"),null, null,null))};
                    }
                    break;
            }
            return tableCells;
        }

        /// <summary>
        /// Measuring-instrument section. Its table name is fixed as "N01PrzyrzadPomiarowy" whatever
        /// norma holds.
        /// </summary>
        public virtual TableType CreatePrzyrzadPomiarowyTable()
        {
            wielkosc = 0;
            TableType district_table = new TableType();
            district_table.Name = "N01PrzyrzadPomiarowy";

            district_table.Items = new Object[] { this.CreatePrzyrzadPomiarowyTableColumns(), this.CreatePrzyrzadPomiarowyTableDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };
            district_table.ItemsElementName = new ItemsChoiceType21[6] { ItemsChoiceType21.TableColumns, ItemsChoiceType21.Details, ItemsChoiceType21.DataSetName, ItemsChoiceType21.Top, ItemsChoiceType21.Left, ItemsChoiceType21.Width };

            Report.Top += wielkosc;

            return district_table;

        }

        public DetailsType CreatePrzyrzadPomiarowyTableDetails()
        {
            return new DetailsType() { Items = new Object[] { this.CreatePrzyrzadPomiarowyTableRows() } };
        }


        public TableRowType CreatePrzyrzadPomiarowyTableRow(int numer_wiersza)
        {
            TableRowType droms = new TableRowType();
            droms.Items = new Object[] { this.CreatePrzyrzadPomiarowyTableCells(numer_wiersza), Wysokosc_Wiersza + "mm" };
            return droms;
        }

        public Object CreatePrzyrzadPomiarowyTableColumns()
        {
            // A single 186 mm column, so each row is one full-width cell.
            return new TableColumnsType() { TableColumn = new TableColumnType[1] { this.CreateTableColumn(186) } };
        }

        public TableRowsType CreatePrzyrzadPomiarowyTableRows()
        {

            // Two row heights, for the heading and the instrument row added below.
            wielkosc += Wysokosc_Wiersza * 2;
            TableRowsType droms = new TableRowsType();
            List<TableRowType> list = new List<TableRowType>();
            list.Add(CreatePrzyrzadPomiarowyTableRow(1));
            list.Add(CreatePrzyrzadPomiarowyTableRow(2));
            droms.TableRow = list.ToArray();
            return droms;
        }

        /// <summary>
        /// Row 1 is a highlighted heading. Row 2 prints POM_MIERNIK through the plain indexer, so a
        /// missing column throws.
        /// </summary>
        public TableCellsType CreatePrzyrzadPomiarowyTableCells(int numer_wiersza)
        {
            TableCellsType droms = new TableCellsType();
            switch (numer_wiersza)
            {
                case 1:
                    droms.TableCell = new TableCellType[1] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "UzywanyPrzyrzadPomiarow", "UzywanyPrzyrzadPomiarow!!!") ,CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,(Report.FontSize + 1) +"pt")) };
                    break;
                case 2:
                    droms.TableCell = new TableCellType[1] { this.CreateTableCell(0u, Numeracja_Komorek, dane_badania["POM_MIERNIK"].ToString(),CreateStyle(null,null,null,null,null,Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)) };
                    break;
            }
            return droms;
        }

        /// <summary>
        /// Signatures section. Its table name is fixed as "N01Podpisy" whatever norma holds.
        /// </summary>
        protected virtual TableType CreatePodpisyTable()
        {
            wielkosc = 0;
            TableType district_table = new TableType();
            district_table.Name = "N01Podpisy";

            district_table.Items = new Object[] { this.CreatePodpisyTableColumns(), this.CreatePodpisyDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };
            district_table.ItemsElementName = new ItemsChoiceType21[6] { ItemsChoiceType21.TableColumns, ItemsChoiceType21.Details, ItemsChoiceType21.DataSetName, ItemsChoiceType21.Top, ItemsChoiceType21.Left, ItemsChoiceType21.Width };

            Report.Top += wielkosc;

            return district_table;
        }

        protected DetailsType CreatePodpisyDetails()
        {
            return new DetailsType() { Items = new Object[1] { this.CreatePodpisyTableRows() } };
        }

        protected TableRowType CreatePodpisyTableRow(int numer_wiersza)
        {
            return new TableRowType() { Items = new Object[2] { this.CreatePodpisyTableCells(numer_wiersza), Wysokosc_Wiersza + "mm" } };
        }

        protected virtual Object CreatePodpisyTableColumns()
        {
            // A 34 mm label column and a 152 mm value column.
            return new TableColumnsType() { TableColumn = new TableColumnType[2] { this.CreateTableColumn(34), this.CreateTableColumn(152) } };
        }

        protected virtual TableRowsType CreatePodpisyTableRows()
        {
            // Advances by a fixed five row heights, independent of how many rows the list below
            // ends up holding.
            wielkosc += Wysokosc_Wiersza * 5;//liczba wierszy * wysokosc  
            TableRowsType droms = new TableRowsType();

            List<TableRowType> rows = new List<TableRowType>();
            // Rows 1, 2, 3 and 5 are added. Case 4 of CreatePodpisyTableCells is available to
            // overrides.
            rows.Add(CreatePodpisyTableRow(1));
            rows.Add(CreatePodpisyTableRow(2));
            rows.Add(CreatePodpisyTableRow(3));
            rows.Add(CreatePodpisyTableRow(5));


            droms.TableRow = rows.ToArray();
            return droms;
        }

        /// <summary>
        /// Row 1 is the heading, row 2 the checker label, row 3 the measurer's name, and row 5 the
        /// date label with the test date.
        /// </summary>
        protected virtual TableCellsType CreatePodpisyTableCells(int numer_wiersza)
        {
            TableCellsType droms = new TableCellsType();
            switch (numer_wiersza)
            {
                case 1:
                    {
                        droms.TableCell = new TableCellType[1] { this.CreateTableCell(2u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Podpisy", "Podpisy!!!") ,CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Obramowanie("Solid", "Solid", "Solid", "Solid"),null, null,(Report.FontSize + 1) +"pt")) };
                    }
                    break;
                case 2:
                    {
                        droms.TableCell = new TableCellType[1] { this.CreateTableCell(2u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Sprawdzajacy", "Sprawdzajacy!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("Solid", "None", "Solid", "Solid"),null, null,null)) };
                    }
                    break;
                case 3:
                    {
                        // The name comes from the test row's POM_POMIAROWIEC column, not from the
                        // pomiarowiec field, and is empty if that column is absent.
                        droms.TableCell = new TableCellType[1] { this.CreateTableCell(2u, Numeracja_Komorek, this.SafelyGetDaneBadaniaValue("POM_POMIAROWIEC", dane_badania) ,CreateStyle(null,null,null,null,null,Obramowanie("None", "None", "Solid", "Solid"),null, null,null)) };
                    }
                    break;
                case 4:
                    {
                        droms.TableCell = new TableCellType[4] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Miejsce", "Miejsce!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("None", "None", "Solid", "None"),null,null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, "",CreateStyle(null,null,null,null,null,Obramowanie("None", "None", "None", "Solid"),null,null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Miejsce", "Miejsce!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("None", "None", "Solid", "None"),null,null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, "",CreateStyle(null,null,null,null,null,Obramowanie("None", "None", "None", "Solid"),null,null,null)) };
                    }
                    break;
                case 5:
                    {
                        // The date is the stored text of POM_DataPomiaru2, the same value printed
                        // in header row 8.
                        droms.TableCell = new TableCellType[2] { this.CreateTableCell(0u, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Data", "Data!!!") ,CreateStyle(null,null,null,"Bold",null,Obramowanie("None", "Solid", "Solid", "None"),null,null,null)),
							       this.CreateTableCell(0u, Numeracja_Komorek, dane_badania["POM_DataPomiaru2"].ToString(),CreateStyle(null,null,null,null,null,Obramowanie("None", "Solid", "None", "Solid"),null,null,null)) };
                    }
                    break;
            }
            return droms;
        }

        /// <summary>
        /// Maps boolean text to a marker: "True" gives "(+)", "False" gives "(-)", and any other
        /// text gives "(X)". fontfamily is "Arial" on both paths. It is static, so it works without
        /// a report instance.
        /// </summary>
        public static string ZwrocCourierNew(string tekst, out string fontfamily)
        {
            string wynik;
            bool tak;
            if (bool.TryParse(tekst, out tak))
            {
                if (tak) wynik = ResultStrings.Positive; else wynik = ResultStrings.Negative;
                fontfamily = "Arial";
            }
            else
            {
                wynik = ResultStrings.Neutral;

                fontfamily = "Arial";
            }
            return wynik;
        }

        /// <summary>
        /// Adds the legend rectangle to iElementy at 2 mm from the left and at the current
        /// Report.Top, 80 mm wide. Report.Top is not advanced, so a caller placing content after it
        /// must move the cursor itself. Each line is a 3 mm textbox stacked at offsets 0, 3 and 6,
        /// plus 9 for the Renlalor "(*)" line.
        /// </summary>
        public virtual void CreateReportShortLegend(ref List<object> iElementy, StyleType iStyle, bool displayX)
        {
            if (Program.IsRenlalorProgramInstance)
            {
                object[] items = {
                      this.CreateTextbox("  (+)   " + Program.Lang.ReadString("N00","labLegendItem0","!!!labLegendItem0"), 0, 0, 80, 3, true, iStyle),
                      this.CreateTextbox("  (-)   " + Program.Lang.ReadString("N00","labLegendItem1","!!!labLegendItem1"), 0, 3, 80, 3, true, iStyle),
                      this.CreateTextbox("  (X)   " + Program.Lang.ReadString("N00","labLegendItem2","!!!labLegendItem2"), 0, 6, 80, 3, true, iStyle),
                      this.CreateTextbox("  (*)   " + Program.Lang.ReadString("N00","labLegendItem3","!!!labLegendItem3"), 0, 9, 80, 3, true, iStyle)};
                iElementy.Add(this.CreateRectangle(this.CreateRectangleItems(items), 2, Report.Top, 80, 9, iStyle,false));
            }
            else
            {
                object[] items = {
                      this.CreateTextbox("  (+)   " + Program.Lang.ReadString("N00","labLegendItem0","!!!labLegendItem0"), 0, 0, 80, 3, true, iStyle),
                      this.CreateTextbox("  (-)   " + Program.Lang.ReadString("N00","labLegendItem1","!!!labLegendItem1"), 0, 3, 80, 3, true, iStyle),
                      this.CreateTextbox("  (X)   " + Program.Lang.ReadString("N00","labLegendItem2","!!!labLegendItem2"), 0, 6, 80, 3, true, iStyle)};
                iElementy.Add(this.CreateRectangle(this.CreateRectangleItems(items), 2, Report.Top, 80, 9, iStyle,false));
            }
        }

        /// <summary>
        /// Remarks textbox: the translated label, ": " and the POM_UWAGI text, which is empty if
        /// the column is absent. It is positioned from Report.Top in Arial, left-aligned, with
        /// solid borders on all sides, using the given numbers 90, 98 and 3 with CanGrow set to
        /// true.
        /// </summary>
        protected virtual TextboxType CreateRemarksTextbox()
        {
            StyleType remarksTextboxStyle = CreateStyle("Arial", null, "Left", null, null, Obramowanie("Solid", "Solid", "Solid", "Solid"),null, null,null);
            TextboxType remarksTextbox = CreateTextboxAddHeight(Program.Lang.ReadString("N00", "POM_UWAGI", "!!!POM_UWAGI") + ": " + this.SafelyGetDaneBadaniaValue("POM_UWAGI", dane_badania),90,
                                                                /*startY*/Report.Top,98, 3, true, remarksTextboxStyle);


            return remarksTextbox;
        }
    }
}
