/*
 * Builds the RDL layout of one report variant on top of N1v2, replacing its visual-inspection
 * table and its measurement table. The inspection table has a header row and one pass/fail row
 * read from the test's DataRow. The measurement table lists a fixed sequence of row numbers, and
 * CreatePomiaryTableCells maps each number to one or two data fields through the base helpers
 * MW_Row and MW_GW_Row. Tables are stacked with the shared Report.Top cursor in millimetres.
 * CreateOgledzinyTable resets the running height wielkosc and the row builders add to it, so the
 * order in which tables are created decides the layout.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PAT.Raport
{
    class N14v2 : N1v2
    {
        /// <summary>
        /// Starts as true, but the constructor always overwrites it with the caller's flag, which
        /// the base constructor also receives.
        /// </summary>
        bool CzyTestFunkcjonalny = true;

        public N14v2(bool _demo, bool hideResults, bool _czy_czarno_bialy, DataRow _dane_badania,
            PAT.Dane.DeviceInfo _dane_narzedzia, string _pomiarowiec, string _zleceniodawca,
            bool _czytestfunkcjonalny, string norma)
            : base(_demo, hideResults, _czy_czarno_bialy, _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, _czytestfunkcjonalny, norma)
        {
            CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }


        /// <summary>
        /// Places the inspection table at the current cursor and then moves the cursor down by the
        /// table's height, so every table created after it starts below it.
        /// </summary>
        protected override Rdl.TableType CreateOgledzinyTable()
        {
            // Reset so that the height added to Report.Top below covers only this table's rows.
            wielkosc = 0;
            Rdl.TableType tabela = new Rdl.TableType();
            tabela.Name = norma + "Ogledziny";
            // Items and ItemsElementName are parallel arrays, and each value is tagged by the
            // element name at the same index, so both must keep the same order and length. Top is
            // read before Report.Top is advanced. The table sits at the current cursor with a 2mm
            // left offset and a 150mm width.
            tabela.Items = new object[] { CreateOgledzinyTableColumns(), CreateOgledzinyTableDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };

            tabela.ItemsElementName = new Rdl.ItemsChoiceType21[] { Rdl.ItemsChoiceType21.TableColumns, Rdl.ItemsChoiceType21.Details, Rdl.ItemsChoiceType21.DataSetName, Rdl.ItemsChoiceType21.Top, Rdl.ItemsChoiceType21.Left, Rdl.ItemsChoiceType21.Width };

            // The factor of two matches the two rows built in CreateOgledzinyTableRows. If a row
            // is added there, this factor must change or later tables will overlap it. For
            // example, if Wysokosc_Wiersza were 5, Report.Top would move by 10.
            wielkosc += Wysokosc_Wiersza * 2;
            Report.Top += wielkosc;
            return tabela;
        }

        /// <summary>
        /// Builds exactly two rows, numbered 1 and 2, which are the only numbers that
        /// CreateOgledzinyTableCells fills.
        /// </summary>
        protected override Rdl.TableRowsType CreateOgledzinyTableRows()
        {
            Rdl.TableRowsType tablerows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> Rows = new List<Rdl.TableRowType>();

            Rows.Add(CreateOgledzinyTableRow(1));
            Rows.Add(CreateOgledzinyTableRow(2));

            tablerows.TableRow = Rows.ToArray();
            return tablerows;
        }

        /// <summary>
        /// Row 1 is the bold header, whose fill comes from GetRaportJasnyKolor with the
        /// black-and-white flag and whose font is one point above Report.FontSize. Row 2 is the
        /// pass/fail line for POM_MW_RLN. Any other number returns a cells object whose TableCell
        /// array was never set.
        /// </summary>
        protected override Rdl.TableCellsType CreateOgledzinyTableCells(int numer_wiersza)
        {
            string _wynik = "";
            Rdl.TableCellsType komorki = new Rdl.TableCellsType();
            string _fontfamily = "Arial";
            switch (numer_wiersza)
            {
                case 1:
                    komorki.TableCell = new Rdl.TableCellType[] { 
                        CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikiOgledzin", "WynikiOgledzin!!!"),
                        Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), null, "Bold", null, Report.Obramowanie(TableBottomBorderType.Solid, TableTopBorderType.Solid, TableLeftBorderType.Solid, TableRightBorderType.Solid), null, null, (Report.FontSize + 1) + "pt"))                        
                        };
                    break;
                case 2:
                    CreateVisualInspectionRow("POM_MW_RLN", ref _wynik, komorki, ref _fontfamily, TableBottomBorderType.Solid);
                    break;
            }
            return komorki;
        }

        /// <summary>
        /// Turns a boolean-like column of dane_badania into a localized result word and writes two
        /// cells into tableCells: a bold label and a right-aligned value. The value and font are
        /// also handed back to the caller through the ref parameters. The DataRow indexer throws if
        /// the column named by field does not exist.
        /// </summary>
        private void CreateVisualInspectionRow(string field, ref string wartosc, Rdl.TableCellsType tableCells,
            ref string fontfamily, string BottomBorder)
        {
            bool test = false;
            // bool.TryParse accepts only "True" or "False", in any letter case. "false" gives
            // Negative. An empty string (which is what DBNull gives), "1" or "yes" fails to parse,
            // so the cell shows Neutral.
            if (bool.TryParse(dane_badania[field].ToString(), out test))
            {
                if (test)
                    wartosc = ResultStrings.Positive;
                else
                    wartosc = ResultStrings.Negative;
                fontfamily = "Arial";
            }
            else
            {
                wartosc = ResultStrings.Neutral;
                fontfamily = "Arial";
            }            
            // The label text comes from the "N00" language section keyed by the field name, and
            // falls back to the field name with "!!!" appended. The value cell uses a font four
            // points above the report size.
            tableCells.TableCell = new Rdl.TableCellType[] { 
            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", field, field + "!!!"),
            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie(TableBottomBorderType.None, BottomBorder, TableLeftBorderType.Solid, TableRightBorderType.None), null, null, null)),
            CreateTableCell(0, Numeracja_Komorek, wartosc, Report.CreateStyle(fontfamily, null, "Right", null, null, Report.Obramowanie(TableBottomBorderType.None, BottomBorder, TableLeftBorderType.None, TableRightBorderType.Solid), null, null, (Report.FontSize + 4)  + "pt"))
            };
        }

        /// <summary>
        /// Row numbers are switch keys in CreatePomiaryTableCells, not positions. The order of the
        /// Add calls alone sets the printed order, so 20, 22 and 23 appear directly after 3. Row 1
        /// is the four-column header.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            Rdl.TableRowsType tablerows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> Rows = new List<Rdl.TableRowType>();

            Rows.Add(CreatePomiaryTableRow(1));
            Rows.Add(CreatePomiaryTableRow(2));
            Rows.Add(CreatePomiaryTableRow(3));
            Rows.Add(CreatePomiaryTableRow(20));
            Rows.Add(CreatePomiaryTableRow(22));
            Rows.Add(CreatePomiaryTableRow(23));
            Rows.Add(CreatePomiaryTableRow(6));
            Rows.Add(CreatePomiaryTableRow(4));
            Rows.Add(CreatePomiaryTableRow(14));
            Rows.Add(CreatePomiaryTableRow(24));
            Rows.Add(CreatePomiaryTableRow(25));            
            Rows.Add(CreatePomiaryTableRow(27));
            Rows.Add(CreatePomiaryTableRow(28));
            Rows.Add(CreatePomiaryTableRow(26));
            Rows.Add(CreatePomiaryTableRow(10));            
            Rows.Add(CreatePomiaryTableRow(7));            
            Rows.Add(CreatePomiaryTableRow(8));
            Rows.Add(CreatePomiaryTableRow(9));
            Rows.Add(CreatePomiaryTableRow(18));
            Rows.Add(CreatePomiaryTableRow(11));
            Rows.Add(CreatePomiaryTableRow(12));
            Rows.Add(CreatePomiaryTableRow(19));

            // When empty results are hidden, ClearNullsLOL replaces the list, and the height below
            // is computed from what remains.
            if (this.HideEmptyResults)
                Rows = ClearNullsLOL(Rows);

            tablerows.TableRow = Rows.ToArray();

            // Height grows by one row per kept row. For example, if 4 of the 22 rows are removed,
            // wielkosc grows by 18 × Wysokosc_Wiersza. The value is added to any existing total
            // rather than replacing it.
            wielkosc += Wysokosc_Wiersza * Rows.Count;

            return tablerows;
        }

        /// <summary>
        /// Row 1 builds the four localized header cells (measurement, result, limit, OK), centred
        /// and bold on the light fill. Every other listed number delegates to MW_GW_Row, which
        /// takes the measured-value field, the limit field and, for some rows, a third field key,
        /// or to MW_Row, which takes a single field. An unlisted number leaves TableCell unset.
        /// </summary>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType komorki = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                case 1:
                    komorki.TableCell = new Rdl.TableCellType[] { 
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Pomiary", "Pomiary!!!"),
                        Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie(), null, null, (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikPomiaru", "WynikPomiaru!!!"),
                        Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie(), null, null, (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Limit", "Limit!!!"),
                        Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie(), null, null, (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "OK", "OK!!!"),
                        Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie(), null, null, (Report.FontSize + 1) + "pt"))
                        };

                    break;
                case 2:
                    MW_GW_Row(komorki, "POM_MW_RSL", "POM_GW_RSL");
                    break;
                case 3:
                    MW_Row(komorki, "POM_MW_RSL_INOM");
                    break;
                case 20:
                    MW_Row(komorki, "POM_TESTTYPE");
                    break;
                case 22:
                    MW_Row(komorki, "POM_TF_LNSWAP");
                    break;
                case 23:
                    MW_Row(komorki, "POM_TF_NOPEN");
                    break;
                case 4:
                    MW_GW_Row(komorki, "POM_MW_RISO", "POM_GW_RISO");
                    break;
                case 14:
                    MW_GW_Row(komorki, "POM_MW_InsulationTestProbe", "POM_GW_InsulationTestProbe", "POM_MW_InsulationTestProbeN14");
                    break;
                case 24:
                    MW_GW_Row(komorki, "POM_MW_RISO500", "POM_GW_RISO500");
                    break;
                case 25:
                    MW_GW_Row(komorki, "POM_MW_RISO1000", "POM_GW_RISO1000");
                    break;
                case 26:
                    MW_GW_Row(komorki, "POM_MW_IPESPAWARKI3", "POM_GW_IPESPAWARKI3", "POM_MW_IPESPAWARKI3_Sonel");
                    break;
                case 27:
                    MW_GW_Row(komorki, "POM_MW_UP", "POM_GW_UP");
                    break;
                case 28:
                    MW_GW_Row(komorki, "POM_MW_UR", "POM_GW_UR");
                    break;
                case 6:
                    MW_Row(komorki, "POM_MW_RISO_UNOM");
                    break;
                case 7:
                    MW_GW_Row(komorki, "POM_MW_IEANC", "POM_GW_IEANC");
                    break;
                case 8:
                    MW_GW_Row(komorki, "POM_MW_IDELTASONEL", "POM_GW_IDELTASONEL");
                    break;
                case 9:
                    MW_GW_Row(komorki, "POM_MW_IT", "POM_GW_IT");
                    break;
                case 10:
                    MW_GW_Row(komorki, "POM_MW_IPE", "POM_GW_IPE", "POM_MW_IPE_Sonel");
                    break;
                case 11:
                    MW_Row(komorki, "POM_MW_VA");
                    break;
                case 12:
                    MW_Row(komorki, "POM_MW_IMAX");
                    break;
                case 18:
                    MW_GW_Row(komorki, "POM_MW_SubLeakageTestProbe", "POM_GW_SubLeakageTestProbe", "POM_MW_SubLeakageTestProbe_SonelPat");
                    break;
                case 19:
                    MW_Row(komorki, "POM_MW_PSPG");
                    break;
            }
            return komorki;
        }

        /// <summary>
        /// Writes a bold label cell and a centred value cell for one column of dane_badania, with
        /// the value font four points above the report size.
        /// </summary>
        private void CK_Row(string param, Rdl.TableCellsType tableCells)
        {
            string _fontfamily = "Arial";
            string wartosc = dane_badania[param].ToString();
            // Because the parameter is out, ZwrocCourierNew must assign _fontfamily, so the
            // "Arial" set above is always replaced by the font it chooses. The value text it
            // returns replaces the raw column string.
            wartosc = ZwrocCourierNew(wartosc, out _fontfamily);

            tableCells.TableCell = new Rdl.TableCellType[] { 
            CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString("N00", param, param + "!!!"),
            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie(), null, null, null)),
            CreateTableCell(0, Numeracja_Komorek, wartosc, Report.CreateStyle(_fontfamily	, null, "Center", null, null, Report.Obramowanie(), null, null, (Report.FontSize + 4) + "pt"))                                                
            };
        }
    }
}
