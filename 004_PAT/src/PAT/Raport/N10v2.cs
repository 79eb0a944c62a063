/*
 * Builds the N10 report as a sequence of RDL items and fills its header and measurement tables
 * from one test DataRow and one device record. CreateItems fixes the order of the page sections.
 * The overrides supply the header cells and the measurement table's columns, rows and cells.
 * Measurement row numbers are keys, not positions: CreatePomiaryTableRows chooses which numbered
 * rows appear and in what order, and CreatePomiaryTableCells maps each number to its four cells.
 * The functional-test flag set in the constructor decides whether row 11 and rows 5 to 9 are
 * included. Labels come from Program.Lang, which falls back to "!!!" when a key is missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace PAT.Raport
{
    /// <summary>
    /// Report for the "N10" standard. The standard code goes to the base class and is also the
    /// lookup key for the title text and the standard name shown in the header.
    /// </summary>
    class N10v2 : KlasaBazowaRaportowv2
    {
        /// <summary>
        /// The base call may use only static members, not instance fields, so norma is a static
        /// field that already holds "N10" when the base constructor runs.
        /// </summary>
        public N10v2(bool _demo, bool hideResults, bool _czy_czarno_bialy, DataRow _dane_badania, PAT.Dane.DeviceInfo _dane_narzedzia, string _pomiarowiec, string _zleceniodawca, bool _czytestfunkcjonalny)
            : base(_demo, hideResults, _czy_czarno_bialy, _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, norma)
        {
            // Replaces the field's initial value of true, so in this constructor the caller's flag
            // always decides.
            this.CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }
        /// <summary>
        /// Read only by CreatePomiaryTableRows. When false, it leaves out measurement row 11 and
        /// rows 5 to 9.
        /// </summary>
        bool CzyTestFunkcjonalny = true;
        /// <summary>
        /// Used to build key strings: here as "N10" and, in header row 1, as "N10default".
        /// </summary>
        static string norma = "N10";

        public override object[] CreateItems()
        {
            List<object> list = new List<object>();
            // Items are returned in the order they are added. Moving one of these calls moves that
            // section in the returned array.
            list.Add(CreateNaglowkowaTable());

            list.Add(CreateOgledzinyTable());

            list.Add(CreatePomiaryTable());

            // The functional-test table is added whether CzyTestFunkcjonalny is true or false. In
            // this class the flag only changes which measurement rows appear.
            list.Add(CreateTableTestFunkcjonalny());

            list.Add(CreateNastepnaKontrolaTable());

            list.Add(CreatePrzyrzadPomiarowyTable());

            list.Add(CreatePodpisyTable());

            // Top is raised before the legend is built, so CreateReportShortLegend and the remarks
            // textbox both see the new value.
            Report.Top += 1;
            // Arial, left-aligned, with "Solid" for all four border arguments. Every other style
            // argument is left null.
            Rdl.StyleType legendStyleLeft = Report.CreateStyle("Arial", null, "Left", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null);
            // The list is passed by ref so the helper can add the legend items directly to it. The
            // remarks textbox is added afterwards, so it comes last.
            CreateReportShortLegend(ref list, legendStyleLeft, true);

            list.Add(CreateRemarksTextbox());

            return list.ToArray();
        }
        /// <summary>
        /// Builds the header cells for rows 1 to 9. For any other row number, the returned
        /// TableCellsType has its TableCell array never assigned.
        /// </summary>
        public override Rdl.TableCellsType CreateNaglowekTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                // The title is read from the program settings under "Raporty"/"N10". If that is
                // missing, the Lang text under key "N10default" is used, and after that "!!!". The
                // font is the report size plus 4, so a FontSize of 8 gives "12pt".
                case 1:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(4, Numeracja_Komorek, Program.Settings.ReadString("Raporty", norma, Program.Lang.ReadString("Raporty",norma+"default","!!!")), 
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null,null, (Report.FontSize + 4) + "pt"))
                    };
                    break;
                // Row 2 is built entirely by the shared helper, with two zero arguments.
                case 2:
                    CreateNaglowekRow2(tableCells, 0, 0);
                    break;
                // Two cells, each created with 2 as the first argument. That matches row 1's
                // single cell created with 4 and the four cells created with 0 in rows 5 to 9.
                case 3:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Zleceniodawca","!!!")+GetClientID(dane_narzedzia), 
                        Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "None", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Wykonawca","!!!"), 
                        Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "None", "Solid", "Solid"), null, null, null))
                    };
                    break;
                case 4:
                    CreateNaglowekRowWithLogo(tableCells);
                    break;
                // Rows 5 to 9 share one layout: a bold label, its plain value, then a second bold
                // label and plain value. Label styles pass "None" as the fourth border argument,
                // and value styles pass it as the third.
                case 5:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Urzadzenie","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.nazwa,
                      Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Producent","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Producent, 
                      Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;
                case 6:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Typ","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Typ,
                      Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","KlasaBezpieczenstwa","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.ProtectionClass, 
                      Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;
                case 7:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","NrSeryjny","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.NumerSeryjny,
                      Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","NrEwidencyjny","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.NumerEwidencyjny, 
                      Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;
                // The standard name is read from the "N00" section using norma as the key. The
                // date comes from POM_DataPomiaru2 through ToString, so a DBNull value prints as
                // an empty string. A missing column makes the DataRow indexer throw.
                case 8:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","KontrolaWG","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", norma, "!!!"),
                      Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","DataWykonania","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null,  Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_DataPomiaru2"].ToString(), 
                      Report.CreateStyle(null, null, null, null, null,  Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;
                // The department is shown by name, looked up in CompanyDatabase from the device's
                // ID_Wydzialu rather than taken from the device record.
                case 9:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Wydzial","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu),
                      Report.CreateStyle(null, null, null, null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Nadzorujacy","!!!"),
                      Report.CreateStyle(null, null, null, "Bold", null,  Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_narzedzia.Nadzorujacy, 
                      Report.CreateStyle(null, null, null, null, null,  Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, null))
                    };
                    break;
            }

            return tableCells;
        }
        /// <summary>
        /// Four widths for the four cells of every measurement row: name, measured value, limit and
        /// result. Together they add up to 186. Row 11's single cell is created with 4 to cover all
        /// of them.
        /// </summary>
        public override object CreatePomiaryTableColumns()
        {
            Rdl.TableColumnsType tableColumns = new Rdl.TableColumnsType();
            tableColumns.TableColumn = new Rdl.TableColumnType[] { 
                CreateTableColumn(119), 
                CreateTableColumn(25),
                CreateTableColumn(25),
                CreateTableColumn(17)
            };

            return tableColumns;
        }
        /// <summary>
        /// Sets the display order: 1, 2, 3, 4, 12, then (if the functional test applies) 11 and 5
        /// to 9, then 10. Row 12 therefore appears above the functional-test heading even though
        /// its number is higher.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            Rdl.TableRowsType tableRows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> tableRowsList = new List<Rdl.TableRowType>();

            tableRowsList.Add(CreatePomiaryTableRow(1));
            tableRowsList.Add(CreatePomiaryTableRow(2));
            tableRowsList.Add(CreatePomiaryTableRow(3));
            tableRowsList.Add(CreatePomiaryTableRow(4));
            tableRowsList.Add(CreatePomiaryTableRow(12));
            // With the flag set there are 12 rows. Without it there are 6: 1, 2, 3, 4, 12 and 10.
            if (CzyTestFunkcjonalny)
            {
                tableRowsList.Add(CreatePomiaryTableRow(11));
                tableRowsList.Add(CreatePomiaryTableRow(5));
                tableRowsList.Add(CreatePomiaryTableRow(6));
                tableRowsList.Add(CreatePomiaryTableRow(7));
                tableRowsList.Add(CreatePomiaryTableRow(8));
                tableRowsList.Add(CreatePomiaryTableRow(9));
            }
            
            // Row 10 is outside the conditional block, so it is added whether or not the
            // functional test applies.
            tableRowsList.Add(CreatePomiaryTableRow(10));

            // Filtering happens before the height is counted and before the array is built, so
            // rows removed here take up no height.
            if (HideEmptyResults) tableRowsList = ClearNullsLOL(tableRowsList);
            tableRows.TableRow = tableRowsList.ToArray();

            // Adds the height of the rows that remain. For example, 12 kept rows add 12 ×
            // Wysokosc_Wiersza. This is an increment, so each call adds to wielkosc again.
            wielkosc += Wysokosc_Wiersza * tableRowsList.Count;

            return tableRows;
        }

        /// <summary>
        /// Returns the four cells for one measurement row number. Row 11 returns one cell, and
        /// numbers outside 1 to 12 leave TableCell unassigned.
        /// </summary>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                // Column headings, using the light report colour and a font one point larger than
                // the body text.
                case 1:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Pomiary","!!!"),
                        Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null,null, (Report.FontSize+1)+"pt")),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","WynikPomiaru","!!!"),
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null,null, (Report.FontSize+1)+"pt")),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","Limit","!!!"),
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null,null, (Report.FontSize+1)+"pt")),
                      CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty","OK","!!!"),
                        Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null,null, (Report.FontSize+1)+"pt"))
                    };
                    break;
                // The "Arial" starting value never survives: ZwrocCourierNew takes it as an out
                // argument and must assign it before returning.
                case 2:
                    string DodatkowaCzcionka = "Arial";
                    // The measured value (MW) and the limit (GW) are both passed as text. DBNull
                    // becomes an empty string before CheckResult sees it.
                    string WynikPomiaru = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RSL"].ToString(), dane_badania["POM_GW_RSL"].ToString());
                    // Both the displayed result text and the font of the result cell come from
                    // this call, so the two always change together.
                    WynikPomiaru = ZwrocCourierNew(WynikPomiaru, out DodatkowaCzcionka);

                    // The measured and limit cells show the raw column text, not the values
                    // returned by CheckResult.
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_RSL","!!!"),
                        Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_RSL"].ToString(),
                        Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_RSL"].ToString(),
                        Report.CreateStyle(null, null, "Center", null, null,Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, WynikPomiaru,
                        Report.CreateStyle(DodatkowaCzcionka, null, "Center", null, null,Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null))
                    };
                    break;
                // Same pattern as row 2 for the IDIFF pair. The label key's fallback includes the
                // key name, so a missing translation can be traced.
                case 3:
                    string DodatkowaCzcionkaIDIFF = "Arial";
                    string WynikPomiaruIDIFF = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IDIFF"].ToString(), dane_badania["POM_GW_IDIFF"].ToString());
                    WynikPomiaruIDIFF = ZwrocCourierNew(WynikPomiaruIDIFF, out DodatkowaCzcionkaIDIFF);

                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_IDIFF_CLEAR","POM_MW_IDIFF_CLEAR!!!"),
                        Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IDIFF"].ToString(),
                        Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IDIFF"].ToString(),
                        Report.CreateStyle(null, null, "Center", null, null,Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, WynikPomiaruIDIFF,
                        Report.CreateStyle(DodatkowaCzcionkaIDIFF, null, "Center", null, null,Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null))
                    };
                    break;
                // Same pattern as row 2 for the IEANC measured value and limit.
                case 4:
                    string DodatkowaCzcionkaIEANC = "Arial";
                    string WynikPomiaruIEANC = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IEANC"].ToString(), dane_badania["POM_GW_IEANC"].ToString());
                    WynikPomiaruIEANC = ZwrocCourierNew(WynikPomiaruIEANC, out DodatkowaCzcionkaIEANC);

                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_IEANC","!!!"),
                        Report.CreateStyle(null, null, null, "Bold", null,  Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IEANC"].ToString(),
                        Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IEANC"].ToString(),
                        Report.CreateStyle(null, null, "Center", null, null,Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, WynikPomiaruIEANC,
                        Report.CreateStyle(DodatkowaCzcionkaIEANC, null, "Center", null, null,Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null))
                    };
                    break;
                // Rows 5 to 10 are handed to MW_Row with only the measured column name. This
                // method adds no limit or result cell for them.
                case 5:
                    MW_Row(tableCells, "POM_MW_PMAX");
                    break;
                case 6:
                    MW_Row(tableCells, "POM_MW_PF");
                    break;
                case 7:
                    MW_Row(tableCells, "POM_MW_IMAX");
                    break;
                case 8:
                    MW_Row(tableCells, "POM_MW_ZE");
                    break;
                case 9:
                    MW_Row(tableCells, "POM_MW_T");
                    break;
                case 10:
                    MW_Row(tableCells, "POM_MW_TWN");
                    break;
                // Section heading for the functional-test rows, created with 4 as its first
                // argument. Unlike the row 1 headings, it uses FontSize without the extra point.
                case 11:
                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(4, Numeracja_Komorek, Program.Lang.ReadString("Raporty","TestFunkcjonalny","TestFunkcjonalny!!!"),
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null,  Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, Report.FontSize+"pt"))
                    };
                    break;
                // Same pattern as row 2, but the label key POM_MW_EGA_11 differs from the data
                // columns POM_MW_EGA and POM_GW_EGA that are read.
                case 12:
                    string DodatkowaCzcionkaEGA = "Arial";
                    string WynikPomiaruEGA = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_EGA"].ToString(), dane_badania["POM_GW_EGA"].ToString());
                    WynikPomiaruEGA = ZwrocCourierNew(WynikPomiaruEGA, out DodatkowaCzcionkaEGA);

                    tableCells.TableCell = new Rdl.TableCellType[]
                    { CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00","POM_MW_EGA_11","!!!"),
                        Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_EGA"].ToString(),
                        Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_EGA"].ToString(),
                        Report.CreateStyle(null, null, "Center", null, null,Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                      CreateTableCell(0, Numeracja_Komorek, WynikPomiaruEGA, 
                        Report.CreateStyle(DodatkowaCzcionkaEGA, null, "Center", null, null,Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null))
                    };
                    break;
            }

            // Returned even when no case matched, in which case TableCell is still unassigned.
            return tableCells;
        }
    }
}
