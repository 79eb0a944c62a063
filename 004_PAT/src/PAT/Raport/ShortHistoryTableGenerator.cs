/*
 * Builds a one-page-per-26-rows history table for a single device as an RDL table, with a six-row
 * header block giving the device's details and column titles, then one fixed-height row per
 * measurement record. The constructor captures the device, the measurement rows and the report
 * flags, and derives the column list from the data and the norms table. CreateTableDetailsRows
 * works out where the previous report's page left off, pads that page with blank rows, inserts the
 * header block at each page break, and fills the last page with blank rows. The current border
 * flag is shared state: each textbox and header cell reads it when created, so border colour
 * follows the page being built. Every row and header adds its height to the running total, which
 * CreateTable adds to Top so the next item is placed below the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PAT.Dane;
namespace PAT.Raport
{
    internal class ShortHistoryTableGenerator : Report
    {
         #region Parametry
        /// <summary>
        /// Number of rows in the full header block: title, four device-detail rows and the
        /// column-title row, each Wysokosc_Naglowka high.
        /// </summary>
        private static int ilosc_wierszy_w_naglowku = 6;
        public string norma = "N00";
        /// <summary>
        /// When set, the header section is a single blank row instead of the six header rows.
        /// </summary>
        bool czy_tylko_ostatni;
        /// <summary>
        /// Read by CreateTableDetailsCellTextbox and KolorObramowania at creation time; false makes
        /// borders white, true makes them black.
        /// </summary>
        bool czy_widoczne_obramowanie;
        public DataTable dane_badania;
        public DeviceInfo dane_narzedzia;
        public string pomiarowiec;
        public string zleceniodawca;
        public List<ReportColumn> kolumny;
        private int od_ktorego_zaczac;
        /// <summary>
        /// Data rows per page; all page-break and padding arithmetic is taken modulo this value.
        /// </summary>
        private int ile_wierszy_na_stronie = 26;
         #endregion
        #region Tworzenie raportu
         #region Parametry raportu
        /// <summary>
        /// Stores the report inputs; the device's own standard replaces the default norma, and the
        /// column list is derived from the data table's columns together with the norms table.
        /// </summary>
        public ShortHistoryTableGenerator(bool _demo, bool _czy_tylko_ostatni, bool _czy_czarno_bialy, DataTable _dane_badania, DeviceInfo _dane_narzedzia, string _wykonawca, string _zleceniodawca, int _od_ktorego_zaczac)
        {
            demo = _demo;
            czy_tylko_ostatni = _czy_tylko_ostatni;
            dane_badania = _dane_badania;
            dane_narzedzia = _dane_narzedzia;
            pomiarowiec = _wykonawca;
            zleceniodawca = _zleceniodawca;
            norma = dane_narzedzia.Norma;
            czy_czarno_bialy = _czy_czarno_bialy;
            kolumny = Pomocnicza.StworzListeKolumn(dane_badania, Program.BazaDane.TableNorms());
            od_ktorego_zaczac = _od_ktorego_zaczac;
            // A full history starts with visible borders; CreateTableDetailsRows later recomputes
            // the flag from the device's total measurement count.
            if (!czy_tylko_ostatni)
            {
                czy_widoczne_obramowanie = true;
            }
            // Row and header heights are in millimetres; every row height is written as a "mm"
            // string.
            wysokosc_wiersza = 8;
            wysokosc_naglowka = 10;
        }
         #endregion
         #region Budowa tabeli
        /// <summary>
        /// Resets the accumulated height, builds details and columns, places the table at the
        /// current Top with no left offset, then moves Top down by the height gathered while the
        /// rows were built.
        /// </summary>
        public override Rdl.TableType CreateTable()
        {
            wielkosc = 0;
            Rdl.TableType table = new Rdl.TableType();
            table.Name = "Table" + Numeracja_Komorek;
            // Each entry here must line up by position with the element name at the same index in
            // ItemsElementName below.
            table.Items = new object[]
			{
				this.CreateTableDetails()
				,this.CreateTableColumns()
				,"DummyDataSet"
				,Top+"mm"
				,0+"mm"
			};
            table.ItemsElementName = new Rdl.ItemsChoiceType21[]
			{
				 Rdl.ItemsChoiceType21.Details
				,Rdl.ItemsChoiceType21.TableColumns
				,Rdl.ItemsChoiceType21.DataSetName
				,Rdl.ItemsChoiceType21.Top
				,Rdl.ItemsChoiceType21.Left
			};
            // wielkosc holds the sum of every row height added during CreateTableDetails, so Top
            // ends up just below this table.
            Top += wielkosc;
            return table;
        }

        /// <summary>
        /// Seven columns totalling 189 mm; the data rows fill them with six cells because the last
        /// cell spans two columns (35 + 29 mm).
        /// </summary>
        protected override Rdl.TableColumnsType CreateTableColumns()
        {
            Rdl.TableColumnsType result = new Rdl.TableColumnsType();
            List<Rdl.TableColumnType> columns = new List<Rdl.TableColumnType>();
            columns.Add(this.CreateTableColumn(10));
            columns.Add(this.CreateTableColumn(15));
            columns.Add(this.CreateTableColumn(60));
            columns.Add(this.CreateTableColumn(25));
            columns.Add(this.CreateTableColumn(15));
            columns.Add(this.CreateTableColumn(35));
            columns.Add(this.CreateTableColumn(29));//ostatnia kolumna o lekko mniejszej wielkości - chowają się przyciski
            result.TableColumn = columns.ToArray();
            return result;
        }
        /// <summary>
        /// Pages continue an earlier printout: the first page gets blank rows standing in for
        /// records already printed, then records follow with a header block at each multiple of 26,
        /// and the last page is padded to a full 26 rows.
        /// </summary>
        protected override Rdl.TableRowsType CreateTableDetailsRows()
        {
            Rdl.TableRowsType result = new Rdl.TableRowsType();
            List<Rdl.TableRowType> rows = new List<Rdl.TableRowType>();
            
            PAT.Dane.Measurements m = new PAT.Dane.Measurements(dane_narzedzia.ID);
            // Records of this device not in this table, taken modulo the page size, give the rows
            // already used on the current page. Example: 40 total and 10 here gives 30 % 26 = 4.
            int ile_wierszy_na_pierwszej_stronie = (m.TotalDeviceMeasurementsCount(dane_narzedzia.ID) - dane_badania.Rows.Count) % ile_wierszy_na_stronie;
            // A device total smaller than the table's row count gives a negative remainder in C#,
            // so it is clamped to zero and the table starts a fresh page.
            if (ile_wierszy_na_pierwszej_stronie < 0)
            {
                ile_wierszy_na_pierwszej_stronie = 0;
            }
            // Zero used rows means the table starts on a new page with visible borders; otherwise
            // it continues a page and is drawn borderless until its first page break.
            if (ile_wierszy_na_pierwszej_stronie == 0)
            {
                czy_widoczne_obramowanie = true;
            }
            else
            {
                czy_widoczne_obramowanie = false;                
            }
            //na pierwszej stronie rysujemy będize tyle wierszy, żeby łatwiej było dostawić nowe rekordy a reszta jest pusta
            if (!czy_widoczne_obramowanie)
            {
                rows.Add(this.CreateEmptyHeaderTableRow());//jeżeli można dostawianć wiersze w pierwszym na drugi raport to trzeba dodać pierwszy wiersz - co na nie pozwoli
                // With 4 used rows, four bordered-off blank rows are added so the records start at
                // row 5 of the page.
                for (int i = 0; i < ile_wierszy_na_pierwszej_stronie; i++)
                {
                    rows.Add(this.CreateEmptyTableRow());                
                }
            }
            for (int i = 0; i < dane_badania.Rows.Count; i++)
            {
                try
                {
                    // A header block goes before every record that lands on a page boundary. With
                    // 4 blank rows the first break is at i = 22 (4 + 22 = 26); with 0 blank rows
                    // it comes before the first record.
                    if ((ile_wierszy_na_pierwszej_stronie + i) % ile_wierszy_na_stronie == 0)
                    {
                        // Turning borders on here makes the header cells and all later records
                        // bordered; the flag is never turned off again in this loop.
                        czy_widoczne_obramowanie = true;
                        for (int j = 1; j <= ilosc_wierszy_w_naglowku; j++)
                        {
                            rows.Add(this.CreateHeaderTableRow(j));
                        }
                    }
                    // A failure while building a row or header is logged and the loop moves on to
                    // the next record.
                    rows.Add(this.CreateTableDetailsRow(dane_badania.Rows[i]));
                }
                catch (Exception ee) { Logger.LogError(ee); }
            }
            // Rows used on the last page. Example: 4 blank rows plus 10 records gives 14, so 26 −
            // 14 = 12 blank rows are added. When the sum is an exact multiple of 26 the remainder
            // is 0 and a full page of 26 blank rows is added.
            int ile_do_ramki = (ile_wierszy_na_pierwszej_stronie + dane_badania.Rows.Count) % ile_wierszy_na_stronie;
            if (ile_do_ramki < ile_wierszy_na_stronie)
            {
                for (int i = 0; i < ile_wierszy_na_stronie - ile_do_ramki; i++)
                {
                    rows.Add(this.CreateEmptyTableRow());
                }
            }
            result.TableRow = rows.ToArray();
            return result;
        }
        /// <summary>
        /// Builds one measurement row of six cells in column order: test number, date, remarks,
        /// pass/fail flag, next test date and measurer, the last spanning two columns.
        /// </summary>
        private Rdl.TableRowType CreateTableDetailsRow(DataRow wierszdanych)
        {
                Rdl.TableCellsType tc = new Rdl.TableCellsType();
            
            Object o = new Object();
            tc.TableCell = new Rdl.TableCellType[]
			{
				CreateTableDetailsCell( 0, Pomocnicza.GetDanaKolumna("POM_NR_BADANIA", kolumny), wierszdanych)
				,CreateTableDetailsCell(0, Pomocnicza.GetDanaKolumna("POM_DataPomiaru2", kolumny) , wierszdanych)
				,CreateTableDetailsCell(0, Pomocnicza.GetDanaKolumna("POM_UWAGI", kolumny), wierszdanych)
				,CreateTableDetailsCell( 0, Pomocnicza.GetDanaKolumna("POM_TF_TUZWP", kolumny), wierszdanych)
				,CreateTableDetailsCell( 0, Pomocnicza.GetDanaKolumna("POM_DataKolejnegoBadania", kolumny), wierszdanych)
				,CreateTableDetailsCell(2, Pomocnicza.GetDanaKolumna("POM_POMIAROWIEC", kolumny), wierszdanych)
			};
            // Each data row adds its height to the table's running height that CreateTable later
            // adds to Top.
            wielkosc += Wysokosc_Wiersza;
            return new Rdl.TableRowType
            {
                Items = new object[]
                {
                    tc	
                    ,Wysokosc_Wiersza+"mm"	
                }
            };
        }
        /// <summary>
        /// A span of 0 writes no span element, so the cell takes one column; any other value is
        /// written before the report items as the cell's span.
        /// </summary>
        private Rdl.TableCellType CreateTableDetailsCell(UInt32 span, object o, DataRow wierszdanych)
        {
            Rdl.ReportItemsType rit = new Rdl.ReportItemsType();
            rit.Items = new object[] 
			{
				this.CreateTableDetailsCellTextbox(o, wierszdanych)
			};

            Rdl.TableCellType tct = new Rdl.TableCellType();
            // The span is boxed as UInt32 and must come before the report items in the cell's item
            // list.
            if (span != 0)
            {
                tct.Items = new object[]
                {
                    span	
                    ,rit	
                };
            }
            else
            {
                tct.Items = new object[]
                {
                    rit	
                };
            }
            return tct;
        }
        /// <summary>
        /// Blank row with the same six-cell, seven-column layout as a data row, used for first-page
        /// filler and last-page padding.
        /// </summary>
        private Rdl.TableRowType CreateEmptyTableRow()
        {
            Rdl.TableCellsType tc = new Rdl.TableCellsType();
            tc.TableCell = new Rdl.TableCellType[]
			{
				CreateEmptyTableDetailsCell(0)
				,CreateEmptyTableDetailsCell(0)
				,CreateEmptyTableDetailsCell(0)
				,CreateEmptyTableDetailsCell(0)
				,CreateEmptyTableDetailsCell(0)
				,CreateEmptyTableDetailsCell(2)
			};
            // Blank rows count toward the table height just like data rows.
            wielkosc += Wysokosc_Wiersza;
            return new Rdl.TableRowType
            {
                Items = new object[]
                {
                    tc
                    ,Wysokosc_Wiersza+"mm"
                }
            };
        }
        private Rdl.TableCellType CreateEmptyTableDetailsCell(UInt32 span)
        {
            Rdl.ReportItemsType rit = new Rdl.ReportItemsType();
            // A null column and row make the textbox empty, with borders from the current flag.
            rit.Items = new object[] { this.CreateTableDetailsCellTextbox(null,null) };
            Rdl.TableCellType tct = new Rdl.TableCellType();
            if (span != 0)
            {
                tct.Items = new object[]
                {
                    span
                    ,rit	
                };
            }
            else
            {
                tct.Items = new object[]
                {
                    rit	
                };
            }
            return tct;
        }
        /// <summary>
        /// Creates the textbox for one cell: the value comes from the row under the column's field
        /// name, and the style starts from the current border flag with per-field changes.
        /// </summary>
        private Rdl.TextboxType CreateTableDetailsCellTextbox(object o, DataRow dataRow)
        {
            Rdl.TextboxType tt = new Rdl.TextboxType();
            tt.Name = "TableDetailsCellTextbox_" + this.Numeracja_Komorek;
            string value = "";
            Styl styl = new Styl(czy_widoczne_obramowanie);
            // Only a ReportColumn gives a value; null or anything else yields an empty, unstyled
            // textbox.
            if (o != null && o is ReportColumn)
            {
                ReportColumn kolumna = (ReportColumn)o;
                // A DataRow holds missing values as DBNull, whose ToString gives an empty string.
                if (dataRow[kolumna.nazwa_pola] != null)
                {
                    value = dataRow[kolumna.nazwa_pola].ToString();
                }
                // All data cells get extra left padding and centred text; the date cases below
                // keep the stored text unchanged.
                styl.PaddingLeft += 3;
                styl.TextAlign = "Center";
                switch (kolumna.nazwa_pola)
                {
                    case "POM_CzasPomiaru2":
                        {
                            break;
                        }
                    case "POM_DataPomiaru2":
                        {
                            break;
                        }
                    case "POM_DataKolejnegoBadania":
                        {
                            break;
                        }
                    // The pass/fail flag is shown as a sign in a monospaced font four points
                    // larger.
                    case "POM_TF_TUZWP":
                        {
                            styl.FontFamily = "Courier New";
                            styl.FontSize += 4;
                            bool wartosc_logiczna;
                            // A value that is not "True" or "False" (any case), including an empty
                            // one, fails to parse and leaves false, so it shows as "(-)".
                            Boolean.TryParse(value, out wartosc_logiczna);
                            if(wartosc_logiczna)
                            {
                                value = "(+)";
                
                            }
                            else
                            {
                                value = "(-)";
                
                            }
                            break;
                        }
                    case "POM_POMIAROWIEC":
                        {
                            // The measurer cell is aligned to the top.
                            styl.VerticalAlign = "Top";
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }        
            }
            tt.Items = new object[]
            {
                value
                ,styl.ToStyl()
                ,false//CanGrow
            };
            // Names must match the item list above by position: value, style, CanGrow.
            tt.ItemsElementName = new Rdl.ItemsChoiceType14[] 
            { 
                 Rdl.ItemsChoiceType14.Value
                ,Rdl.ItemsChoiceType14.Style
                ,Rdl.ItemsChoiceType14.CanGrow
            };
            return tt;
        }
        /// <summary>
        /// The table header is either one blank row of full header height, when only the latest
        /// record is shown, or the six header rows.
        /// </summary>
        protected override Rdl.TableRowsType CreateHeaderTableRows()
        {
            Rdl.TableRowsType result = new Rdl.TableRowsType();
            List<Rdl.TableRowType> rows = new List<Rdl.TableRowType>();
            if (czy_tylko_ostatni)
            {
                rows.Add(this.CreateEmptyHeaderTableRow());
            }
            else
            {
                for (int i = 1; i <= ilosc_wierszy_w_naglowku; i++)
                {
                    rows.Add(this.CreateHeaderTableRow(i));
                }
            }
            result.TableRow = rows.ToArray();
            return result;
        }
        
        /// <summary>
        /// Blank row spanning all seven columns with the height of the whole six-row header block,
        /// so the layout below it sits where it would under a real header.
        /// </summary>
        protected virtual Rdl.TableRowType CreateEmptyHeaderTableRow()
        {
            Rdl.TableCellsType tc = new Rdl.TableCellsType();
            tc.TableCell = new Rdl.TableCellType[]
			{
				CreateTableDetailsCell(7, null)
			};
            // With a 10 mm header height this is 60 mm; the row is written one millimetre taller.
            int h = Wysokosc_Naglowka * ilosc_wierszy_w_naglowku;
            wielkosc += h;
            return new Rdl.TableRowType
            {
                Items = new object[]
                {
                    tc
                    ,(h+1)+"mm"
                }
            };
        }

        /// <summary>
        /// Adds one header row's height to the table total and builds its cells for the given row
        /// number 1–6.
        /// </summary>
        private Rdl.TableRowType CreateHeaderTableRow(int i)
        {
            wielkosc += Wysokosc_Naglowka;
            return new Rdl.TableRowType
            {
                Items = new object[]
                {
                    CreateHeaderTableCells(i)
                    ,Wysokosc_Naglowka+"mm"
                }
            };
        }
        /// <summary>
        /// Row 1 is the title, rows 2–5 are label/value pairs about the device, row 6 holds the
        /// column titles. Each row's spans add up to the table's seven columns; a number outside
        /// 1–6 leaves the cells unset.
        /// </summary>
        private Rdl.TableCellsType CreateHeaderTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType tc = new Rdl.TableCellsType();
            int wiersz = numer_wiersza;
            switch (wiersz)            
            {
                // The title comes from the settings, falling back to the language default; it
                // spans all seven columns in bold, centred and four points larger than the report
                // font.
                case 1:
                    {
                        tc.TableCell = new Rdl.TableCellType[] 
			            {                                
                            CreateHeaderTableCell(7, Program.Settings.ReadString("Raporty", "TytulHistorii", Program.Lang.ReadString("Raporty","TytulHistoriiDefault","!!!")),
                            Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), KolorObramowania(null,null,null,null), null, (Report.FontSize + 4) + "pt"))
                        };
                        break;
                    }
                case 2:
                    {
                        // Labels are bold with no right border and values have no left border, so
                        // each label and value read as one boxed pair; spans 2 + 1 + 2 + 2 = 7.
                        tc.TableCell = new Rdl.TableCellType[] 
			            {                                
                            CreateHeaderTableCell(2, Program.Lang.ReadString("Raporty","Urzadzenie","!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),KolorObramowania(null,null,null,null),null,null)),
                            CreateHeaderTableCell(1, dane_narzedzia.nazwa, Report.CreateStyle(null,null,null,null,null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),KolorObramowania(null,null,null,null),null,null)), 
                            CreateHeaderTableCell(2, Program.Lang.ReadString("Raporty","Producent","!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),KolorObramowania(null,null,null,null),null,null)),
                            CreateHeaderTableCell(2, dane_narzedzia.Producent, Report.CreateStyle(null,null,null,null,null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),KolorObramowania(null,null,null,null),null,null))
                        };
                        break;
                    }
                case 3:
                    {
                        tc.TableCell = new Rdl.TableCellType[] 
			            {                                
                            CreateHeaderTableCell(2, Program.Lang.ReadString("Raporty","Typ","!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),KolorObramowania(null,null,null,null),null,null)),
                            CreateHeaderTableCell(1, dane_narzedzia.Typ, Report.CreateStyle(null,null,null,null,null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),KolorObramowania(null,null,null,null),null,null)), 
                            CreateHeaderTableCell(2, Program.Lang.ReadString("Raporty","KlasaBezpieczenstwa","!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),KolorObramowania(null,null,null,null),null,null)),
                            CreateHeaderTableCell(2, dane_narzedzia.ProtectionClass, Report.CreateStyle(null,null,null,null,null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),KolorObramowania(null,null,null,null),null,null))    
                        };
                        break;
                    }
                case 4:
                    {
                        tc.TableCell = new Rdl.TableCellType[] 
			            {                                
                            CreateHeaderTableCell(2, Program.Lang.ReadString("Raporty","NrSeryjny","!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),KolorObramowania(null,null,null,null),null,null)),
                            CreateHeaderTableCell(1, dane_narzedzia.NumerSeryjny, Report.CreateStyle(null,null,null,null,null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),KolorObramowania(null,null,null,null),null,null)), 
                            CreateHeaderTableCell(2, Program.Lang.ReadString("Raporty","NrEwidencyjny","NrEwidencyjny!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),KolorObramowania(null,null,null,null),null,null)),
                            CreateHeaderTableCell(2, dane_narzedzia.NumerEwidencyjny, Report.CreateStyle(null,null,null,null,null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),KolorObramowania(null,null,null,null),null,null))    
                        };
                        break;
                    }
                case 5:
                    {
                        // The department is shown by name, looked up from the device's department
                        // id.
                        tc.TableCell = new Rdl.TableCellType[] 
			            {                                
                            CreateHeaderTableCell(2, Program.Lang.ReadString("Raporty","Wydzial","!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),KolorObramowania(null,null,null,null),null,null)),
                            CreateHeaderTableCell(1, Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu), Report.CreateStyle(null,null,null,null,null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),KolorObramowania(null,null,null,null),null,null)), 
                            CreateHeaderTableCell(2, Program.Lang.ReadString("Raporty","Nadzorujacy","!!!"),Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),KolorObramowania(null,null,null,null),null,null)),
                            CreateHeaderTableCell(2, dane_narzedzia.Nadzorujacy, Report.CreateStyle(null,null,null,null,null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),KolorObramowania(null,null,null,null),null,null))  
                        };
                        break;
                    }
                case 6:
                    {
                        // Column titles use each column's symbol; five single-column cells and a
                        // final two-column cell match the data rows.
                        tc.TableCell = new Rdl.TableCellType[] 
			            {                                
                            CreateHeaderTableCell(0, Pomocnicza.GetDanaKolumna("POM_NR_BADANIA", kolumny).symbol,Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy),"Center","Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),KolorObramowania(null,null,null,null),null,null))
				            ,CreateHeaderTableCell(0,Pomocnicza.GetDanaKolumna("POM_DataPomiaru2", kolumny).symbol,Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy),"Center","Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),KolorObramowania(null,null,null,null),null,null))
				            ,CreateHeaderTableCell(0,Pomocnicza.GetDanaKolumna("POM_UWAGI", kolumny).symbol,Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy),"Center","Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),KolorObramowania(null,null,null,null),null,null))
				            ,CreateHeaderTableCell(0,Pomocnicza.GetDanaKolumna("POM_TF_TUZWP", kolumny).symbol,Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy),"Center","Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),KolorObramowania(null,null,null,null),null,null))
				            ,CreateHeaderTableCell(0,Pomocnicza.GetDanaKolumna("POM_DataKolejnegoBadania", kolumny).symbol,Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy),"Center","Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),KolorObramowania(null,null,null,null),null,null))
                            ,CreateHeaderTableCell(2, Pomocnicza.GetDanaKolumna("POM_POMIAROWIEC", kolumny).symbol, Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), KolorObramowania(null, null, null, null), null, null))
				         };
                        break;
                    }
            }
            return tc;
        }
        /// <summary>
        /// Header textbox inside a cell; unlike data cells it may grow, so long labels or values
        /// can make the header row taller.
        /// </summary>
        private Rdl.TableCellType CreateHeaderTableCell(int span, string tekst, Rdl.StyleType styl)
        {
            Rdl.TextboxType tt = new Rdl.TextboxType()
            {
                Name = "HeaderTableCell_" + Numeracja_Komorek,
            };
            tt.Items = new object[]
            {
                tekst	
                ,styl
                //CanGrow
                ,true//czy pozwolimy na rozszerzanie pola do rozmiarów całego paragrafu, a ściślej textboxa
            };
            tt.ItemsElementName = new Rdl.ItemsChoiceType14[] 
            { 
                Rdl.ItemsChoiceType14.Value, 
                Rdl.ItemsChoiceType14.Style,
                Rdl.ItemsChoiceType14.CanGrow
            };
            Rdl.ReportItemsType rit = new Rdl.ReportItemsType();
            rit.Items = new object[] { tt };

            Rdl.TableCellType tct = new Rdl.TableCellType();

            if (span != 0)
            {
                // The int span is cast to uint so the boxed value has the same type as the span
                // used in data cells.
                tct.Items = new object[]
                 {
                     (uint)span,
                     rit
                 };
            }
            else
            {
                tct.Items = new object[]
                 {
                     rit
                 };
            }
            return tct;
        }
        /// <summary>
        /// Each side given as null takes the default colour; when borders are hidden all four sides
        /// are white whatever was passed.
        /// </summary>
        private Rdl.BorderColorStyleWidthType KolorObramowania(string top, string bottom, string left, string right)
        {
            //dla kompatybilnej wstecz tabelki nie rysujemy obramownia, ale zależałoby, żeby nie rysować w ogóle powoduje to niechciane
            //przeskalowanie tabelki w porównaniu do wersji z obramowaniem, więc takie sztuczki
            string kolor="Black";
            // The flag is read when the cell is created, so header cells at a page break made
            // after borders turn on get black borders.
            if (!czy_widoczne_obramowanie)
            {
                kolor = "White";
                string kolor_tla = kolor;
                right = kolor_tla;
                left = kolor_tla;
                bottom = kolor_tla;
                top = kolor_tla; 
            }
            if (top == null)
            {
                top = kolor;
            }
            if (bottom == null)
            {
                bottom = kolor;
            }            
            if (left == null)
            {
                left = kolor;
            }
            if (right == null)
            {
                right = kolor;
            }
            // Colours are listed in top, bottom, left, right order, matching the element names
            // below.
            return new Rdl.BorderColorStyleWidthType()
            {
                Items = new object[]
				{
					 top
					,bottom
					,left
					,right
		
				}
                
                ,ItemsElementName = new Rdl.ItemsChoiceType3[]
				{
					 Rdl.ItemsChoiceType3.Top
                    ,Rdl.ItemsChoiceType3.Bottom
					,Rdl.ItemsChoiceType3.Left
					,Rdl.ItemsChoiceType3.Right
				}
            };
        }
        #endregion
         #endregion
    }
}
