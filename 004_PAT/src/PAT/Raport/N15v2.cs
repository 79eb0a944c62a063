/*
 * Builds the RDL layout of another report variant derived from N1v2. It sets the order of the
 * report sections, a two-row visual-inspection table for POM_WO_INNE, a fourteen-row measurement
 * table and a one-row next-inspection table. Sections are stacked through the shared Report.Top
 * cursor: the inspection table reads the cursor for its position and then advances it by its own
 * height, so CreateItems must call the builders in page order. Measurement rows map row numbers to
 * data fields. The last two rows are text rows, and row 16 gets a highlighted style when
 * Program.IsRenlalorProgramInstance is set.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PAT.Raport
{
    class N15v2 : N1v2
    {
        /// <summary>
        /// Holds the same device info that the constructor also passes to the base class.
        /// </summary>
        PAT.Dane.DeviceInfo _deviceInfo;
        /// <summary>
        /// Starts as true and is always overwritten by the constructor argument.
        /// </summary>
        bool CzyTestFunkcjonalny = true;
        public N15v2(bool _demo, bool hideResults, bool _czy_czarno_bialy, DataRow _dane_badania, PAT.Dane.DeviceInfo deviceInfo, string _pomiarowiec,
                 string _zleceniodawca, bool _czytestfunkcjonalny, string norma)
            : base(_demo, hideResults, _czy_czarno_bialy, _dane_badania, deviceInfo, _pomiarowiec, _zleceniodawca, _czytestfunkcjonalny, norma)
        {
            _deviceInfo = deviceInfo;
            CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }
        /// <summary>
        /// Returns the report body items in page order: header, inspection, measurements, next
        /// inspection, measuring instrument and signatures, followed by the legend and the remarks.
        /// Each builder is called only after the previous one has run, so any builder that reads
        /// Report.Top sees the cursor already moved by the sections before it.
        /// </summary>
        public override object[] CreateItems()
        {
            List<object> items = new List<object>();
            items.Add(CreateNaglowkowaTable());
            items.Add(CreateOgledzinyTable());
            items.Add(CreatePomiaryTable());            
            items.Add(CreateNastepnaKontrolaTable());
            items.Add(CreatePrzyrzadPomiarowyTable());
            items.Add(CreatePodpisyTable());
            // Report.Top is used as millimetres (tables append "mm" to it), so this leaves a 1mm
            // gap before the legend.
            Report.Top += 1;
            // Left-aligned Arial style with the default borders, shared by the short legend
            // entries.
            Rdl.StyleType style = Report.CreateStyle("Arial", null, "Left", null, null, Report.Obramowanie(), null, null, null);
            // The list is passed by ref, so the legend helper works on the same collection that
            // already holds the tables.
            CreateReportShortLegend(ref items, style, true);
            // The remarks text box is added last, after the legend.
            items.Add(CreateRemarksTextbox());
            return items.ToArray();
        }

        /// <summary>
        /// Builds exactly rows 1 and 2. These are the only numbers that CreateOgledzinyTableCells
        /// fills, and they are the two rows that CreateOgledzinyTable counts when it advances the
        /// cursor.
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
        /// Row 1 is the bold header on the light fill, one point above the report font size. Row 2
        /// is the pass/fail line for POM_WO_INNE. Other numbers leave TableCell unset.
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
                    CreateVisualInspectionRow("POM_WO_INNE", ref _wynik, komorki, ref _fontfamily, TableBottomBorderType.Solid);
                    break;
            }
            return komorki;
        }

        /// <summary>
        /// Maps the text of a dane_badania column to Positive, Negative or Neutral and writes a
        /// label cell and a right-aligned value cell. For example, "TRUE" parses and shows
        /// Positive, while an empty or numeric value fails bool.TryParse and shows Neutral. A
        /// missing column makes the DataRow indexer throw.
        /// </summary>
        private void CreateVisualInspectionRow(string field, ref string wartosc, Rdl.TableCellsType tableCells,
            ref string fontfamily, string BottomBorder)
        {
            bool test = false;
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
            tableCells.TableCell = new Rdl.TableCellType[] { 
            CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", field, field + "!!!"),
            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie(TableBottomBorderType.None, BottomBorder, TableLeftBorderType.Solid, TableRightBorderType.None), null, null, null)),
            CreateTableCell(0, Numeracja_Komorek, wartosc, Report.CreateStyle(fontfamily, null, "Right", null, null, Report.Obramowanie(TableBottomBorderType.None, BottomBorder, TableLeftBorderType.None, TableRightBorderType.Solid), null, null, (Report.FontSize + 4) + "pt"))
            };
        }

        /// <summary>
        /// Resets wielkosc, anchors the table at the current Report.Top with a 2mm left offset and
        /// a 150mm width, and then moves Report.Top down by two row heights. The two must stay in
        /// step with CreateOgledzinyTableRows, or the next section will be placed over this one.
        /// </summary>
        protected override Rdl.TableType CreateOgledzinyTable()
        {
            wielkosc = 0;
            Rdl.TableType tabela = new Rdl.TableType();
            tabela.Name = norma + "Ogledziny";
            // Values are matched to ItemsElementName by index, so both arrays must keep the same
            // order. Top is captured here, before Report.Top is advanced below.
            tabela.Items = new object[] { CreateOgledzinyTableColumns(), CreateOgledzinyTableDetails(), "DummyDataSet", Report.Top + "mm", 2 + "mm", "150mm" };

            tabela.ItemsElementName = new Rdl.ItemsChoiceType21[] { Rdl.ItemsChoiceType21.TableColumns, Rdl.ItemsChoiceType21.Details, Rdl.ItemsChoiceType21.DataSetName, Rdl.ItemsChoiceType21.Top, Rdl.ItemsChoiceType21.Left, Rdl.ItemsChoiceType21.Width };

            wielkosc += Wysokosc_Wiersza * 2;
            Report.Top += wielkosc;
            return tabela;
        }

        /// <summary>
        /// Fourteen rows are built in this order: the header (1), then 2 to 5, then 8 to 16.
        /// Numbers 6 and 7 are not requested. If empty results are hidden, the filtered list sets
        /// the table height. For example, if 3 rows are dropped, wielkosc grows by 11 ×
        /// Wysokosc_Wiersza, added to its existing value.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            Rdl.TableRowsType tablerows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> Rows = new List<Rdl.TableRowType>();

            Rows.Add(CreatePomiaryTableRow(1));
            Rows.Add(CreatePomiaryTableRow(2));
            Rows.Add(CreatePomiaryTableRow(3));
            Rows.Add(CreatePomiaryTableRow(4));
            Rows.Add(CreatePomiaryTableRow(5));
            Rows.Add(CreatePomiaryTableRow(8));
            Rows.Add(CreatePomiaryTableRow(9));
            Rows.Add(CreatePomiaryTableRow(10));
            Rows.Add(CreatePomiaryTableRow(11));
            Rows.Add(CreatePomiaryTableRow(12));
            Rows.Add(CreatePomiaryTableRow(13));
            Rows.Add(CreatePomiaryTableRow(14));
            Rows.Add(CreatePomiaryTableRow(15));
            Rows.Add(CreatePomiaryTableRow(16));

            if (this.HideEmptyResults)
                Rows = ClearNullsLOL(Rows);

            tablerows.TableRow = Rows.ToArray();

            wielkosc += Wysokosc_Wiersza * Rows.Count;

            return tablerows;
        }

        /// <summary>
        /// Row 1 builds the four header cells. Rows 2 to 14 pass a measured-value field and a limit
        /// field (row 3 also a third key) to MW_GW_Row. Rows 15 and 16 are two-cell text rows. A
        /// number not listed leaves TableCell unset.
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
                    MW_GW_Row(komorki, "POM_MW_RISO", "POM_GW_RISO", "POM_MW_RISO_N15");
                    break;
                case 4:
                    MW_GW_Row(komorki, "POM_MW_RISO500", "POM_GW_RISO500");
                    break;
                case 5:
                    MW_GW_Row(komorki, "POM_MW_RISO1000", "POM_GW_RISO1000");
                    break;
                case 8:
                    MW_GW_Row(komorki, "POM_MW_IPESPAWARKI1", "POM_GW_IPESPAWARKI1");
                    break;
                case 9:
                    MW_GW_Row(komorki, "POM_MW_IPESPAWARKI2", "POM_GW_IPESPAWARKI2");
                    break;
                case 10:
                    MW_GW_Row(komorki, "POM_MW_IPESPAWARKI3", "POM_GW_IPESPAWARKI3");
                    break;
                case 11:
                    MW_GW_Row(komorki, "POM_MW_UP", "POM_GW_UP");
                    break;
                case 12:
                    MW_GW_Row(komorki, "POM_MW_UR", "POM_GW_UR");
                    break;
                case 13:
                    MW_GW_Row(komorki, "POM_MW_VAC", "POM_GW_VAC");
                    break;
                case 14:
                    MW_GW_Row(komorki, "POM_MW_VDC", "POM_GW_VDC");
                    break;
                case 15:
                    // A label cell plus a centred text value, with no limit or OK column, unlike
                    // the MW_GW_Row rows above.
                    CK_Row("POM_TF_TFUP", komorki);
                    break;

                case 16:
                    // Instances where Program.IsRenlalorProgramInstance is true draw this row with
                    // a highlight: a background colour, a larger bold font, and thicker borders.
                    // All other instances use the plain CK_Row layout.
                    if (Program.IsRenlalorProgramInstance)
                    {
                        // Fill colour used by both highlighted cells.
                        string colorMorzeWyraznePapier = "#F0F8FF";
                        string _fontfamily = "Arial";
                        // Read and converted the same way as in CK_Row. ZwrocCourierNew returns
                        // the display text and, through the out parameter, the font for it.
                        string wartosc = dane_badania["POM_TF_TUZWP"].ToString();
                        wartosc = ZwrocCourierNew(wartosc, out _fontfamily);

                        Rdl.BorderColorStyleWidthType customBorders = new Rdl.BorderColorStyleWidthType();
                        // Parallel arrays matched by index: the top edge gets pt2 and the bottom,
                        // left and right edges get pt4. The result is passed to CreateStyle
                        // alongside the Obramowanie border styles.
                        customBorders.Items = new object[] { TableBorderThicknessType.pt2, TableBorderThicknessType.pt4, TableBorderThicknessType.pt4, TableBorderThicknessType.pt4 };
                        customBorders.ItemsElementName = new Rdl.ItemsChoiceType3[] { Rdl.ItemsChoiceType3.Top, Rdl.ItemsChoiceType3.Bottom, Rdl.ItemsChoiceType3.Left, Rdl.ItemsChoiceType3.Right };

                        // The label cell has no right border and the value cell has no left or top
                        // border. Both are bold, five points above the report size, and on the
                        // same fill.
                        komorki.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TUZWP", "POM_TF_TUZWP!!!"),
                        Report.CreateStyle(null, colorMorzeWyraznePapier, null, "Bold", null, Report.Obramowanie(TableBottomBorderType.Solid, TableTopBorderType.Solid, TableLeftBorderType.Solid, TableRightBorderType.None), null, customBorders, (Report.FontSize + 5) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, wartosc, Report.CreateStyle(_fontfamily, colorMorzeWyraznePapier, "Center", "Bold", null, Report.Obramowanie(TableBottomBorderType.Solid, TableTopBorderType.None, TableLeftBorderType.None, TableRightBorderType.Solid), null, customBorders, (Report.FontSize + 5) + "pt"))
            };
                    }
                    else
                        CK_Row("POM_TF_TUZWP", komorki);
                    break;
            }
            return komorki;
        }

        /// <summary>
        /// Writes a bold label cell (text from the "N00" section, falling back to the name plus
        /// "!!!") and a centred value cell, four points above the report size.
        /// </summary>
        private void CK_Row(string param, Rdl.TableCellsType tableCells)
        {
            string _fontfamily = "Arial";
            string wartosc = dane_badania[param].ToString();
            // ZwrocCourierNew must assign the out parameter, so the initial "Arial" never
            // survives. The returned string replaces the raw column text.
            wartosc = ZwrocCourierNew(wartosc, out _fontfamily);

            tableCells.TableCell = new Rdl.TableCellType[] { 
            CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString("N00", param, param + "!!!"),
            Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie(), null, null, null)),
            CreateTableCell(0, Numeracja_Komorek, wartosc, Report.CreateStyle(_fontfamily, null, "Center", null, null, Report.Obramowanie(), null, null, (Report.FontSize + 4) + "pt"))                                                
            };
        }

        /// <summary>
        /// Builds only row 2 of the next-inspection table, so the table is one row high and
        /// wielkosc grows by exactly one Wysokosc_Wiersza.
        /// </summary>
        public override Rdl.TableRowsType CreateNastepnaKontrolaTableRows()
        {
            Rdl.TableRowsType tablerows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> Rows = new List<Rdl.TableRowType>();

            Rows.Add(CreateNastepnaKontrolaTableRow(2));

            wielkosc += Wysokosc_Wiersza * Rows.Count;
            tablerows.TableRow = Rows.ToArray();
            return tablerows;
        }

    }
}
