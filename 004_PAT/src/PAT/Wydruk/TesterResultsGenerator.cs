/*
 * Builds a landscape A4 results-list report in the Rdl object model and serializes it to XML in a
 * MemoryStream. Tworz is the entry point: it builds an instance from a measurements DataTable,
 * whose constructor picks and orders the columns to print, sets the shared Report flags for demo
 * and black-and-white output, and then calls CreateRaport for data sources, body, data sets, page
 * geometry and footer. CreateItems supplies a single table with four full-width title rows, a
 * caption row and one detail row per DataRow. The inherited wielkosc and the field _lastRowNumber
 * carry state between the builder methods, so those methods must run in the order the table
 * initializer calls them.
 */
using Rdl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace PAT.Wydruk
{
    /// <summary>
    /// Report generator for the tester results list; it overrides the base report hooks to supply
    /// its own columns, header rows, cells and footer.
    /// </summary>
    class TesterResultsGenerator : PAT.Raport.KlasaBazowaRaportowv2
    {
        /// <summary>
        /// Width 297 and height 210 give a landscape page; every horizontal size in this class is
        /// derived from these values in millimetres.
        /// </summary>
        private static int szerokosc_strony = 297; // A4
        private static int wysokosc_strony = 210; // A4

        /// <summary>
        /// Each margin is 10 mm, so the usable report width is 297 - 10 - 10 = 277 mm.
        /// </summary>
        private static int margines_top = 10;
        private static int margines_left = 10;
        private static int margines_right = 10;
        private static int margines_bottom = 10;
        
        /// <summary>
        /// Source rows for the detail table and the title rows; Tworz assigns it after
        /// construction, so it must be set before any Create method runs.
        /// </summary>
        DataTable lastMeasurements = null;
        private string wykonawca = null;
        /// <summary>
        /// Static, so it is shared by all instances; Tworz resets it to false before each build.
        /// </summary>
        private static bool _defaultList = false;
        /// <summary>
        /// Filled by title row 2 with the measuring-instrument text and read later by the caption
        /// row to choose a header symbol key.
        /// </summary>
        private string _measuringUnit = string.Empty;
        /// <summary>
        /// Default column list used only by the parameterless constructor; the DataTable
        /// constructor replaces it.
        /// </summary>
        private string[] columns = new string[] { "RowNumber", "NAZ_Nazwa", "NAZ_NumerSeryjny", "NAZ_NumerEwidencyjny", "POM_DataPomiaru2", "NAZ_DataKolejnegoBadania", "POM_TF_TUZWP", "WYD_Nazwa" };

        public TesterResultsGenerator()
        {
        }

        /// <summary>
        /// Chooses the printed columns: a column is kept when at least one row has a non-empty
        /// value and its name is not excluded, then known columns are put first in a fixed order.
        /// </summary>
        public TesterResultsGenerator(DataTable measurements)
        {
            // Columns that are never printed as their own table column, although some of them feed
            // the title rows.
            List<string> executorOutputColumns = new List<string>();
            executorOutputColumns.Add("WYNk_1_ID");
            executorOutputColumns.Add("POM_DevNotInDB");
            executorOutputColumns.Add("POM_WO_SZBZ");
            executorOutputColumns.Add("POM_WO_OIEUBZ");
            executorOutputColumns.Add("POM_WO_SIBZ");
            executorOutputColumns.Add("POM_WO_SPWOGBZ");
            executorOutputColumns.Add("POM_WO_IKOWPOT");
            executorOutputColumns.Add("POM_MeasurementNotInDB");
            executorOutputColumns.Add("POM_Norma");
            executorOutputColumns.Add("POM_MIERNIK");
            executorOutputColumns.Add("POM_CzasPomiarow");
            executorOutputColumns.Add("POM_CzasPomiaru2");
            executorOutputColumns.Add("POM_DataPomiaru");
            executorOutputColumns.Add("POM_MW_T");
            executorOutputColumns.Add("POM_ProtectionClass");
            executorOutputColumns.Add("POM_NR_BADANIA");
            executorOutputColumns.Add("POM_Naprawa10");
            executorOutputColumns.Add("POM_NawaKlienta");
            executorOutputColumns.Add("POM_UlicaKlienta");
            executorOutputColumns.Add("POM_KodPocztowyKlienta");
            executorOutputColumns.Add("POM_AdresKlienta");

            List<string> validColumns = new List<string>();
            // For each column the row loop stops at the first non-empty value; with zero rows no
            // column qualifies.
            foreach (DataColumn c in measurements.Columns)
            {
                foreach (DataRow r in measurements.Rows)
                {
                    // Names containing POM_GW or listed above are skipped on the first row
                    // checked, so they never become valid.
                    if (c.ColumnName.Contains("POM_GW") || executorOutputColumns.Contains(c.ColumnName))
                        break;

                    // DBNull also converts to an empty string, so a column with only nulls is
                    // dropped.
                    if (!String.IsNullOrEmpty(r[c].ToString()))
                    {
                        validColumns.Add(c.ColumnName);
                        break;
                    }
                }
            }

            // POM_NR_BADANIA is always first even though it is excluded above; the detail rows
            // fill this first column with a running row number instead of its data.
            List<string> columorder = new List<string>();
            columorder.Add("POM_NR_BADANIA");
            if (validColumns.Contains("POM_NrIdentUrzadenia"))
                columorder.Add("POM_NrIdentUrzadenia");
            if (validColumns.Contains("POM_NumerUrzadzenia"))
                columorder.Add("POM_NumerUrzadzenia");
            if (validColumns.Contains("POM_OpisUrzadenia"))
                columorder.Add("POM_OpisUrzadenia");
            if (validColumns.Contains("POM_DataPomiaru2"))
                columorder.Add("POM_DataPomiaru2");
            if (validColumns.Contains("CalculatedNextMeasurementDate"))
                columorder.Add("CalculatedNextMeasurementDate");
            if (validColumns.Contains("POM_WO_INNE"))
                columorder.Add("POM_WO_INNE");
            if (validColumns.Contains("POM_TF_TFUP"))
                columorder.Add("POM_TF_TFUP");
            if (validColumns.Contains("POM_TF_TUZWP"))
                columorder.Add("POM_TF_TUZWP");

            // Valid columns outside the fixed order are appended in their DataTable order, so none
            // is lost. Example: valid {X, POM_TF_TUZWP, POM_DataPomiaru2} gives POM_NR_BADANIA,
            // POM_DataPomiaru2, POM_TF_TUZWP, X.
            foreach (string s in validColumns)
            {
                if (!columorder.Contains(s))
                    columorder.Add(s);
            }

            columns = columorder.ToArray();
        }

        /// <summary>
        /// Returns the serialized report, or null when the report is null or when any step throws,
        /// including a null table or a missing expected column; the exception is logged. On success
        /// the stream position is left at the end of the written XML.
        /// </summary>
        public static MemoryStream Tworz(bool _demo, bool _czy_czarnobialy, DataTable measurements, string _wykonawca)
        {
            _defaultList = false;

            MemoryStream returnStream = new MemoryStream();
            // The serializer is built for the Rdl.Report root type, so the whole object graph
            // built below is written as one XML document.
            XmlSerializer serialiser = new XmlSerializer(typeof(Rdl.Report));
            try
            {
                TesterResultsGenerator _raport = new TesterResultsGenerator(measurements);
                // Report.demo and Report.czy_czarno_bialy are static, so these settings also apply
                // to any other report built afterwards until they are set again.
                Report.demo = _demo;
                _raport.lastMeasurements = measurements;
                _raport.wykonawca = _wykonawca;
                Report.czy_czarno_bialy = _czy_czarnobialy;
                Rdl.Report r = _raport.CreateRaport();
                if (r != null)
                    serialiser.Serialize(returnStream, r);
                else
                    return null;
            }
            catch (Exception ee)
            {
                Logger.LogError(ee);
                return null;
            }

            return returnStream;
        }

        /// <summary>
        /// Builds the page footer: 18 mm high and printed on both the first and last page, with
        /// content from CreateFooterReportItems.
        /// </summary>
        protected override Rdl.PageHeaderFooterType CreatePageFooter()
        {
            Rdl.PageHeaderFooterType _pageHeader = new Rdl.PageHeaderFooterType();

            // Items and ItemsElementName are parallel arrays; the element name at each index tells
            // the XML serializer which element the item at the same index becomes, so each pair
            // must be added together.
            List<object> items = new List<object>();
            List<Rdl.ItemsChoiceType34> itemsElementName = new List<Rdl.ItemsChoiceType34>();

            items.Add(CreateFooterReportItems());
            itemsElementName.Add(Rdl.ItemsChoiceType34.ReportItems);

            items.Add((18 + "mm"));
            itemsElementName.Add(Rdl.ItemsChoiceType34.Height);

            items.Add(true);
            itemsElementName.Add(Rdl.ItemsChoiceType34.PrintOnFirstPage);

            items.Add(true);
            itemsElementName.Add(Rdl.ItemsChoiceType34.PrintOnLastPage);

            _pageHeader.Items = items.ToArray();
            _pageHeader.ItemsElementName = itemsElementName.ToArray();

            return _pageHeader;
        }

        protected override Rdl.Report CreateRaport()
        {
            // Resets the shared vertical cursor; table and text placement reads Report.Top, so
            // each new report starts at 0.
            Report.Top = 0;
            Rdl.Report _raport = new Rdl.Report();

            List<object> items = new List<object>();
            List<Rdl.ItemsChoiceType37> itemsElementName = new List<ItemsChoiceType37>();

            items.Add(CreateDataSources());
            itemsElementName.Add(Rdl.ItemsChoiceType37.DataSources);

            items.Add(CreateBody());
            itemsElementName.Add(Rdl.ItemsChoiceType37.Body);

            items.Add(CreateDataSets());
            itemsElementName.Add(Rdl.ItemsChoiceType37.DataSets);

            // Body width is the page width minus both margins: 297 - 10 - 10 = 277 mm.
            items.Add((szerokosc_strony - margines_left - margines_right + "mm"));
            itemsElementName.Add(Rdl.ItemsChoiceType37.Width);

            items.Add((szerokosc_strony + "mm"));
            itemsElementName.Add(Rdl.ItemsChoiceType37.PageWidth);

            items.Add((wysokosc_strony + "mm"));
            itemsElementName.Add(Rdl.ItemsChoiceType37.PageHeight);

            items.Add((margines_left + "mm"));
            itemsElementName.Add(Rdl.ItemsChoiceType37.LeftMargin);

            items.Add((margines_right + "mm"));
            itemsElementName.Add(Rdl.ItemsChoiceType37.RightMargin);

            items.Add((margines_top + "mm"));
            itemsElementName.Add(Rdl.ItemsChoiceType37.TopMargin);

            items.Add((margines_bottom + "mm"));
            itemsElementName.Add(Rdl.ItemsChoiceType37.BottomMargin);

            items.Add(CreatePageFooter());
            itemsElementName.Add(Rdl.ItemsChoiceType37.PageFooter);

            // Embedded images are added only in demo mode; otherwise the element is omitted
            // entirely.
            if (Report.demo) { items.Add(CreateEmbeddedImages()); itemsElementName.Add(Rdl.ItemsChoiceType37.EmbeddedImages); }

            _raport.Items = items.ToArray();
            _raport.ItemsElementName = itemsElementName.ToArray();

            return _raport;
        }

        public override object[] CreateItems()
        {
            List<object> us = new List<object>();

            // The table is built before Top is advanced, so it is placed at the current cursor;
            // CreateTable itself also advances Top by its own height.
            us.Add(CreateTable());
            Report.Top += 1;

            Report.CreateStyle("Courier New", null, "Left", null, null, Report.Obramowanie(@"Solid", @"Solid", @"Solid", @"Solid"), null, null, null);

            return us.ToArray();
        }

        /// <summary>
        /// The data set name must match the DataSetName given to the table in CreateTable; the
        /// table cells carry literal values rather than field references.
        /// </summary>
        protected override DataSetType CreateDataSet()
        {
            return new DataSetType
            {
                Name = "DummyDataSet",
                Items = new object[]
                {
                    CreateQuery(),
                    CreateFields()
                }
            };
        }

        public override Rdl.TableType CreateTable()
        {
            // wielkosc collects the heights added by the header and detail row builders while the
            // Items array below is being created.
            wielkosc = 0;

            Rdl.TableType _tabela = new Rdl.TableType();
            _tabela.Name = @"Tabela";
            // The array elements are evaluated in order, so the column, header and detail builders
            // run before Report.Top is read for the table's own Top.
            _tabela.Items = new object[]
            {
                CreateTableColumns(),
                CreateTableHeader(),
                CreateTableDetails(),
                @"DummyDataSet",
                (Report.Top + "mm"),
                (0 + "mm"),
                (150 + "mm")
            };
            // Each element name pairs with the item at the same index above; reordering one array
            // without the other mismatches the XML elements.
            _tabela.ItemsElementName = new ItemsChoiceType21[]
            {
                Rdl.ItemsChoiceType21.TableColumns,
                Rdl.ItemsChoiceType21.Header,
                Rdl.ItemsChoiceType21.Details,
                Rdl.ItemsChoiceType21.DataSetName,
                Rdl.ItemsChoiceType21.Top,
                Rdl.ItemsChoiceType21.Left,
                Rdl.ItemsChoiceType21.Width
            };

            // Moves the shared cursor below the table using the height gathered in wielkosc, so
            // later items start after it.
            Report.Top += wielkosc;

            return _tabela;
        }

        /// <summary>
        /// The first column is 7 mm wide for the row number and the rest share what is left by
        /// integer division. Example: with 8 columns, (297 - 10 - 10 - 7 - 1) / 7 = 269 / 7 = 38 mm
        /// each, or 273 mm in total. A list of only one column divides by zero, which Tworz catches
        /// and turns into null.
        /// </summary>
        protected override Rdl.TableColumnsType CreateTableColumns()
        {
            Rdl.TableColumnsType _tableColumns = new Rdl.TableColumnsType();
            List<Rdl.TableColumnType> _tableColumn_list = new List<Rdl.TableColumnType>();

            if (!_defaultList)
            {
                int width = 7;
                _tableColumn_list.Add(CreateTableColumn(width));
                int width2 = (szerokosc_strony - margines_left - margines_right - width - 1) / (columns.Length - 1);
                for (int i = 1; i < columns.Length; i++)
                {
                    _tableColumn_list.Add(CreateTableColumn(width2));
                }
            }
            else
            {
                int width = 7;
                _tableColumn_list.Add(CreateTableColumn(width));
                int width2 = (szerokosc_strony - margines_left - margines_right - width - 1) / (columns.Length - 1);
                for (int i = 1; i < columns.Length; i++)
                {
                    _tableColumn_list.Add(CreateTableColumn(width2));
                }
            }
            _tableColumns.TableColumn = _tableColumn_list.ToArray();
            return _tableColumns;
        }

        protected override DetailsType CreateTableDetails()
        {
            return new DetailsType
            {
                Items = new object[]
                {
                    CreateTableDetailsRows()
                }
            };
        }

        /// <summary>
        /// Builds one detail row per DataRow and adds their total height to wielkosc; an empty
        /// table yields no detail rows and adds nothing.
        /// </summary>
        protected override Rdl.TableRowsType CreateTableDetailsRows()
        {
            Rdl.TableRowsType _tableRows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> _tableRow_list = new List<Rdl.TableRowType>();
            for (int i = 0; i < lastMeasurements.Rows.Count; i++)
            {
                Rdl.TableRowType _row = CreateTableDetailsRow(i);
                _tableRow_list.Add(_row);
            }
            _tableRows.TableRow = _tableRow_list.ToArray();

            this.wielkosc += (Wysokosc_Wiersza * _tableRow_list.Count);

            return _tableRows;
        }

        /// <summary>
        /// Holds the row index for CreateTableDetailsCellTextbox, which receives only a cell value
        /// and needs it to read that row's pass/fail columns.
        /// </summary>
        int _lastRowNumber = 0;
        private Rdl.TableRowType CreateTableDetailsRow(int rowNum)
        {
            // Must be set before the cells are built, because each cell's textbox looks up the row
            // through this field.
            _lastRowNumber = rowNum;

            return new Rdl.TableRowType()
            {
                Items = new object[]
                {
                    CreateTableDetailsCells(rowNum),
                    (Wysokosc_Wiersza + "mm")
                }
            };
        }

        private Rdl.TableCellsType CreateTableDetailsCells(int rowNum)
        {
            Rdl.TableCellsType _tableCells = new Rdl.TableCellsType();

            _tableCells.TableCell = new Rdl.TableCellType[columns.Length];

            // Cell 0 shows the 1-based position (row index 0 prints 1). Building it first also
            // runs the row check in CreateTableDetailsCellTextbox, which can blank
            // CalculatedNextMeasurementDate before the loop below reads it.
            _tableCells.TableCell[0] = CreateTableDetailsCell((rowNum + 1).ToString());

            for (int i = 1; i < columns.Length; i++)
                _tableCells.TableCell[i] = CreateTableDetailsCell(lastMeasurements.Rows[rowNum][columns[i]].ToString());

            return _tableCells;
        }

        /// <summary>
        /// Reformats a parsable date to the current culture's short date; text that does not parse
        /// is returned unchanged.
        /// </summary>
        string GetDateOfNextMeasurement(string date)
        {
            DateTime tmp;
            if (DateTime.TryParse(date, out tmp))
                date = tmp.ToShortDateString();
            return date;
        }

        /// <summary>
        /// Looks up the first row whose NAZ_ID equals the given id, with single quotes doubled for
        /// the filter syntax, and translates its POM_TF_TUZWP text through the language file; no
        /// match or any other exception yields an empty string.
        /// </summary>
        string GetResultOfMeasurement(string NAZk_1_ID)
        {
            try
            {
                string orgRes = this.lastMeasurements.Select("NAZ_ID ='" + NAZk_1_ID.Replace("'", "''") + "'")[0]["POM_TF_TUZWP"].ToString();
                return Program.Lang.ReadString("FrmMainPrint", orgRes, "");
            }
            catch { return String.Empty; }
        }

        /// <summary>
        /// Same lookup as above but returns the row's POM_DataPomiaru2 text untranslated, or an
        /// empty string when nothing matches.
        /// </summary>
        string GetDateOfMeasurement(string NAZk_1_ID)
        {
            try
            {
                string orgRes = this.lastMeasurements.Select("NAZ_ID ='" + NAZk_1_ID.Replace("'", "''") + "'")[0]["POM_DataPomiaru2"].ToString();
                return orgRes;
            }
            catch { return String.Empty; }
        }

        protected override Rdl.TableCellType CreateTableDetailsCell(object o)
        {
            return new Rdl.TableCellType
            {
                Items = new object[]
                {
                    CreateTableDetailsCellReportItems(o)
                }
            };
        }

        /// <summary>
        /// Appends the (+) and (-) legend lines and, when displayX is true, an (X) line. Report.Top
        /// is read again for each entry, so any advance made by CreateTextboxAddHeight applies to
        /// the next one.
        /// </summary>
        public override void CreateReportShortLegend(ref List<object> iElementy, StyleType iStyle, bool displayX)
        {
            iElementy.Add(
                    CreateTextboxAddHeight(
                        "  (+)   " + Program.Lang.ReadString("N00", "labLegendItem0", "!!!labLegendItem0"),
                        0, Report.Top,
                        80,
                        3,
                        true,
                        iStyle));

            iElementy.Add(
                CreateTextboxAddHeight(
                    "  (-)   " + Program.Lang.ReadString("N00", "labLegendItem1", "!!!labLegendItem1"),
                    0, Report.Top,
                    80,
                    3,
                    true,
                    iStyle));

            if (displayX)
                iElementy.Add(
                        CreateTextboxAddHeight(
                            "  (X)   " + Program.Lang.ReadString("N00", "labLegendItem2", "!!!labLegendItem2"),
                            0, Report.Top,
                            80,
                            3,
                            true,
                            iStyle));
        }

        protected override Rdl.ReportItemsType CreateTableDetailsCellReportItems(object o)
        {
            return new Rdl.ReportItemsType()
            {
                Items = new object[] { 
                    CreateTableDetailsCellTextbox(o) 
                }
            };
        }

        /// <summary>
        /// Formats one detail cell: boolean text becomes a large bold plus or minus, other text
        /// stays small, and the whole row is shaded when any of its three check columns reads
        /// false.
        /// </summary>
        protected override Rdl.TextboxType CreateTableDetailsCellTextbox(object o)
        {
            Rdl.TextboxType t = new Rdl.TextboxType();
            t.Name = @"TableDetailsCellTextbox_" + Numeracja_Komorek;

            // All plus signs are removed, so a plus in the output can come only from the True
            // mapping below.
            string real_value = o.ToString().Replace("+","");

            Styl s = new Styl(true);
            s.TextAlign = "Center";

            s.FontSize = 5;

            s.KolorObramowania_top = "Silver";
            s.KolorObramowania_left = "Silver";
            s.KolorObramowania_right = "Silver";
            s.KolorObramowania_bottom = "Silver";

            // Matching uses Contains, so any text containing True or False is replaced, not only
            // an exact boolean; the True test runs first.
            if (real_value.Contains("True"))
            {
                real_value = "+";
                s.FontSize = 10;
                s.FontWeight = "Bold";
            }
            else if (real_value.Contains("False"))
            {
                real_value = "-";
                s.FontSize = 10;
                s.FontWeight = "Bold";
            }

            // These three columns must exist in lastMeasurements, or the lookup throws and Tworz
            // returns null. ToLower makes the comparison below match the False text of a boolean.
            string POM_TF_TUZWP  = lastMeasurements.Rows[_lastRowNumber]["POM_TF_TUZWP"].ToString().ToLower();
            string POM_WO_INNE   = lastMeasurements.Rows[_lastRowNumber]["POM_WO_INNE"].ToString().ToLower();
            string POM_TF_TFUP   = lastMeasurements.Rows[_lastRowNumber]["POM_TF_TFUP"].ToString().ToLower();

            // Example: a row with POM_WO_INNE false and the other two true is shaded in every
            // cell, because the test is per row while this method runs once per cell.
            if (POM_TF_TUZWP == @"false" || POM_WO_INNE == @"false" || POM_TF_TFUP == @"false")
            {
                // This writes to the DataTable passed to Tworz, so the blank next-measurement date
                // stays in the caller's table after the report is built.
                if(lastMeasurements.Columns.Contains("CalculatedNextMeasurementDate"))
                    lastMeasurements.Rows[_lastRowNumber]["CalculatedNextMeasurementDate"] = "";

                // The fill and side borders use a light grey in black-and-white mode and a light
                // red otherwise; top and bottom borders stay silver.
                if (Report.czy_czarno_bialy)
                {
                    s.KolorObramowania_left = "#E7DDDC";
                    s.KolorObramowania_right = "#E7DDDC";
                    s.BackgroundColor = "#E7DDDC";
                }
                else
                {
                    s.KolorObramowania_left = "#F3AF9F";
                    s.KolorObramowania_right = "#F3AF9F";
                    s.BackgroundColor = "#F3AF9F";
                }
            }

            // Value, style and CanGrow pair by index with the element names set next.
            t.Items = new object[]{real_value, s.ToStyl(), true};

            t.ItemsElementName = new ItemsChoiceType14[]{
                ItemsChoiceType14.Value,
                ItemsChoiceType14.Style,
                ItemsChoiceType14.CanGrow
            };

            return t;
        }

        /// <summary>
        /// Builds four title rows in order 0 to 3 and then the column caption row; row 2 must come
        /// before the caption row, because it fills _measuringUnit, which the captions read.
        /// </summary>
        protected override Rdl.TableRowsType CreateHeaderTableRows()
        {
            return new Rdl.TableRowsType()
            {
                TableRow = new Rdl.TableRowType[] {
                    CreateNapisyHeaderTableRow(0),
                    CreateNapisyHeaderTableRow(1),
                    CreateNapisyHeaderTableRow(2),
                    CreateNapisyHeaderTableRow(3),
                    CreateHeaderTableRow()
                }
            };
        }

        /// <summary>
        /// Footer content: a line, the program name and version text, three label texts for
        /// executor signature, inspector signature and test location, and the (+) and (-) legend
        /// lines. All of it must fit the 18 mm footer height set in CreatePageFooter.
        /// </summary>
        protected override Rdl.ReportItemsType CreateFooterReportItems()
        {
            Rdl.ReportItemsType reportItemsType = new Rdl.ReportItemsType();

            Styl Styl = new Styl(false);
            Styl.FontWeight = "Normal";

            reportItemsType.Items = new object[]
            {
                CreateLine(1),
                CreateTextbox(Program.lang.langfile.ReadString("N00", "CreatedIn", "") + Program.ProgramName + " v. " + Program.Version, 2, 9, 92, 7, true, Styl.ToStyl()), 
                CreateTextbox(Program.lang.langfile.ReadString("Raporty", "SignatureExecutor", ""), 80, 9, 92, 7, true, Styl.ToStyl()), 
                CreateTextbox(Program.lang.langfile.ReadString("Raporty", "SignatureInspector", ""), 135, 9, 92, 7, true, Styl.ToStyl()), 
                CreateTextbox(Program.lang.langfile.ReadString("Raporty", "testLocation", ""), 210, 9, 92, 7, true, Styl.ToStyl()),

                CreateTextbox("  (+)   " + Program.Lang.ReadString("N00", "labLegendItem0", "!!!labLegendItem0"), 2, 1, 80, 7, true, Styl.ToStyl()),

                CreateTextbox("  (-)   " + Program.Lang.ReadString("N00", "labLegendItem1", "!!!labLegendItem1"), 2, 5, 80, 7, true, Styl.ToStyl())
            };

            return reportItemsType;
        }

        /// <summary>
        /// Builds one title row whose single cell spans every column; numer picks the text: 0 list
        /// title, 1 current date, 2 measuring instruments, 3 executor, and any other value an empty
        /// cell.
        /// </summary>
        protected virtual Rdl.TableRowType CreateNapisyHeaderTableRow(int numer)
        {
            Rdl.TextboxType t = new Rdl.TextboxType();
            t.Name = @"HeaderTableCell_" + Numeracja_Komorek;

            // Rows default to Wysokosc_Naglowka; only row 0 overrides it, to 7 mm.
            int size = Wysokosc_Naglowka;
            switch (numer)
            {
                case 0:
                    string napis = Program.Lang.ReadString("Raporty", "ListaWynikow", "!!!");
                    Styl s = new Styl(false);
                    s.TextAlign = "Center";
                    s.FontSize = 12;
                    s.FontWeight = "Bold";
                    s.VerticalAlign = "Middle";

                    size = 7;

                    t.Items = new object[] { napis, s.ToStyl(), true };
                    t.ItemsElementName = new ItemsChoiceType14[]{
                ItemsChoiceType14.Value,
                ItemsChoiceType14.Style,
                ItemsChoiceType14.CanGrow
            };


                    break;
                case 1:
                    // The date comes from DateTime.Now in the current culture, so the printout
                    // shows the day it was generated.
                    string nazwaFirmy = Program.Lang.ReadString("Raporty", "AktualnaData", "!!!") +" " + DateTime.Now.ToShortDateString();
                    Styl sNazwaFirmy = new Styl(false);
                    sNazwaFirmy.TextAlign = "Left";
                    sNazwaFirmy.VerticalAlign = "Middle";

                    t.Items = new object[] { nazwaFirmy, sNazwaFirmy.ToStyl(), true };
                    t.ItemsElementName = new ItemsChoiceType14[]{
                ItemsChoiceType14.Value,
                ItemsChoiceType14.Style,
                ItemsChoiceType14.CanGrow
            };
                    break;
                case 2:
                    string m_row = string.Empty;
                    // Collects distinct non-empty POM_MIERNIK values joined with ", ". The
                    // duplicate test uses Contains on the text built so far, so a value that is a
                    // substring of one already added is skipped: after "AB12", the value "AB1" is
                    // not appended.
                    foreach (DataRow row in this.lastMeasurements.Rows)
                    {
                        string wrow = row["POM_MIERNIK"].ToString();
                        if (!string.IsNullOrEmpty(wrow) && !m_row.Contains(wrow))
                        {
                            if(string.IsNullOrEmpty(m_row))
                                 m_row = wrow;
                            else
                                m_row = m_row + ", " + wrow;
                        }
                    }
                    string przyrzad = Program.Lang.ReadString("Raporty", "PrzyrzadPomiarowy", "!!!") + " " + m_row;
                    // Stored for CreateHeaderTableCellTextbox, which picks a symbol key for
                    // POM_MW_ZE depending on this text.
                    this._measuringUnit = przyrzad;
                    Styl sprzyrzad = new Styl(false);
                    sprzyrzad.TextAlign = "Left";
                    sprzyrzad.VerticalAlign = "Middle";

                    t.Items = new object[] { przyrzad, sprzyrzad.ToStyl(), true };
                    t.ItemsElementName = new ItemsChoiceType14[]{
                ItemsChoiceType14.Value,
                ItemsChoiceType14.Style,
                ItemsChoiceType14.CanGrow
            };
                    break;
                case 3:
                    string m_row2 = string.Empty;
                    // Same distinct joining as row 2, applied to POM_Naprawa10; that column must
                    // exist in every table passed in, or the lookup throws.
                    foreach (DataRow row in this.lastMeasurements.Rows)
                    {
                        string wrow = row["POM_Naprawa10"].ToString();
                        if (!string.IsNullOrEmpty(wrow) && !m_row2.Contains(wrow))
                        {
                            if (string.IsNullOrEmpty(m_row2))
                                m_row2 = wrow;
                            else
                                m_row2 = m_row2 + ", " + wrow;
                        }
                    }
                    string wykonawca = Program.Lang.ReadString("Raporty", "Wykonawca", "!!!") + " " + m_row2;

                    Styl s2 = new Styl(false);
                    s2.TextAlign = "Left";
                    s2.VerticalAlign = "Middle";

                    t.Items = new object[] { wykonawca, s2.ToStyl(), true };
                    t.ItemsElementName = new ItemsChoiceType14[]{
                ItemsChoiceType14.Value,
                ItemsChoiceType14.Style,
                ItemsChoiceType14.CanGrow
            };
                    break;
                default:
                    string nazwa = "";
                    Styl style = new Styl(false);

                    t.Items = new object[] { nazwa, style.ToStyl(), true };
                    t.ItemsElementName = new ItemsChoiceType14[]{
                ItemsChoiceType14.Value,
                ItemsChoiceType14.Style,
                ItemsChoiceType14.CanGrow
            };
                    break;
            }


            Rdl.ReportItemsType reportItems = new Rdl.ReportItemsType();
            reportItems.Items = new object[] { t };

            Rdl.TableCellType tableCell = new Rdl.TableCellType();
            // The unsigned column count makes the single cell span all columns, so the title text
            // runs across the whole table width.
            tableCell.Items = new object[] { (uint)columns.Length, reportItems };

            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            List<Rdl.TableCellType> tableCell_list = new List<Rdl.TableCellType>();
            tableCell_list.Add(tableCell);
            tableCells.TableCell = tableCell_list.ToArray();

            // Adds this row's height to wielkosc so that CreateTable moves Report.Top below the
            // header rows as well.
            this.wielkosc += size;

            return new TableRowType()
            {
                Items = new object[]
                {
                    tableCells,
                    (size + "mm")
                }
            };
        }

        /// <summary>
        /// One caption cell per entry in columns, including the first column, whose detail cells
        /// hold row numbers.
        /// </summary>
        protected override Rdl.TableCellsType CreateHeaderTableCells()
        {
            Rdl.TableCellsType _tableCells = new Rdl.TableCellsType();
            List<Rdl.TableCellType> _tableCell_list = new List<Rdl.TableCellType>();

            foreach (string m in columns)
            {
                _tableCell_list.Add(CreateHeaderTableCell(m));
            }

            _tableCells.TableCell = _tableCell_list.ToArray();

            return _tableCells;
        }

        /// <summary>
        /// Caption text is the symbol value from the language file for the column name; for
        /// POM_MW_ZE a suffixed key is used when _measuringUnit contains the vendor substring
        /// tested below.
        /// </summary>
        protected override Rdl.TextboxType CreateHeaderTableCellTextbox(object o)
        {
            Rdl.TextboxType t = new Rdl.TextboxType();
            t.Name = @"HeaderTableCell_" + Numeracja_Komorek;

            string s = string.Empty;
            if (o.ToString() == "POM_MW_ZE")
            {
                // The test ignores case; _measuringUnit is filled by title row 2, so it is empty
                // if captions are built before that row.
                if (this._measuringUnit.ToLower().Contains("metrel"))
                {
                    s = Program.Lang.ReadStringFromValue("N00", o.ToString() + "_Metrel", "symbol", "!!!");
                }
                else
                {
                    s = Program.Lang.ReadStringFromValue("N00", o.ToString(), "symbol", "!!!");
                }
            }
            else
            {
                s = Program.Lang.ReadStringFromValue("N00", o.ToString(), "symbol", "!!!");
            }
            // The /w/ and /m/ markers are removed, so only the remaining symbol text is printed.
            s = s.Replace("/w/", string.Empty).Replace("/m/", string.Empty);

            Styl astyl = new Styl(true);
            astyl.TextAlign = "Center";
            astyl.FontWeight = "Bold";
            astyl.FontSize = 5;

            // Header colours come from ProgramVisualStyle and change with black-and-white mode,
            // matching the shading choice made for detail rows.
            astyl.BackgroundColor = ProgramVisualStyle.GetRaportSredniKolor(Report.czy_czarno_bialy);
            astyl.Color = ProgramVisualStyle.GetKolorTeksty(Report.czy_czarno_bialy);

            t.Items = new object[] { s, astyl.ToStyl(), true };
            t.ItemsElementName = new ItemsChoiceType14[]{
                ItemsChoiceType14.Value,
                ItemsChoiceType14.Style,
                ItemsChoiceType14.CanGrow
            };


            return t;
        }

    }
}
