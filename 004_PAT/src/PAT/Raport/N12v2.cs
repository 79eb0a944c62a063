/*
 * Assembles an RDL report for one inspection record: CreateItems adds the header, visual
 * inspection, measurement, functional test, next inspection, instrument and signature tables in
 * that order, then a short legend and a remarks box. The column, row and cell overrides lay out
 * the measurement and functional test tables. Row methods choose row numbers, and cell methods
 * switch on those numbers to read measured values and limits from the dane_badania row. Each row
 * method adds its row count times Wysokosc_Wiersza to the shared wielkosc total. The
 * CzyTestFunkcjonalny flag, set in the constructor, decides whether the measurement table also
 * carries the seven functional test rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

using PAT.Dane;

namespace PAT.Raport
{
    /// <summary>
    /// Report for the N12 standard, built on the shared v2 report base; everything not overridden
    /// here comes from KlasaBazowaRaportowv2.
    /// </summary>
    class N12v2 : KlasaBazowaRaportowv2
    {
        #region Pola
        /// <summary>
        /// Chooses whether CreatePomiaryTableRows appends the functional test heading and rows 18
        /// to 23. The initializer is always replaced by the constructor argument.
        /// </summary>
        private bool CzyTestFunkcjonalny = true;
        /// <summary>
        /// Static because a base(...) constructor initializer may only use parameters and static
        /// members, and this value is passed there as the standard identifier.
        /// </summary>
        private static string norma = "N12";
        #endregion

        /// <summary>
        /// Every argument except the last goes straight to the base class along with the fixed
        /// standard "N12"; the last one is kept for the row selection in this class.
        /// </summary>
        public N12v2(bool _demo, bool hideResults, bool _czy_czarno_bialy,
                   DataRow _dane_badania, DeviceInfo _dane_narzedzia,
                   String _pomiarowiec, string _zleceniodawca, bool _czytestfunkcjonalny)
            : base(_demo, hideResults, _czy_czarno_bialy, _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, norma)
        {
            // This runs after the base constructor, so the base constructor still sees the field's
            // default value of true.
            CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }

        /// <summary>
        /// The order of the Add calls is the top-to-bottom order of sections in the returned array.
        /// </summary>
        public override object[] CreateItems()
        {
            List<object> items = new List<object>();

            items.Add(CreateNaglowkowaTable());
            items.Add(CreateOgledzinyTable());
            items.Add(CreatePomiaryTable());
            items.Add(CreateTableTestFunkcjonalny());
            items.Add(CreateNastepnaKontrolaTable());
            items.Add(CreatePrzyrzadPomiarowyTable());
            items.Add(CreatePodpisyTable());

            // Report.Top moves by one after the seven tables and before the legend and remarks are
            // added.
            Report.Top++;
            // A single fully bordered, left-aligned Arial style is built once and shared by the
            // footer legend created below.
            Rdl.StyleType styl_tabel_stopek = Report.CreateStyle("Arial", null, "Left", null, null,
                                   Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null);
            // The list is passed by ref, so the legend helper can append its items directly to the
            // same list before the remarks box.
            CreateReportShortLegend(ref items, styl_tabel_stopek, true);
            // The remarks box goes last, so it ends up as the final item of the report.
            items.Add(CreateRemarksTextbox());

            // Callers receive a fixed array; changes made to it later do not touch the local list.
            return items.ToArray();
        }

        /// <summary>
        /// The four widths add up to 186 (119 + 25 + 25 + 17). This matches the 169 + 17 of the
        /// functional test table, so both tables share the same total width.
        /// </summary>
        public override object CreatePomiaryTableColumns()
        {
            Rdl.TableColumnsType columns = new Rdl.TableColumnsType()
                {
                    TableColumn = new Rdl.TableColumnType[]{
                                              CreateTableColumn(119),
                                              CreateTableColumn(25),
                                              CreateTableColumn(25),
                                              CreateTableColumn(17)
                                          }
                };
            return columns;
        }

        /// <summary>
        /// Row numbers passed to CreatePomiaryTableRow are the case labels of
        /// CreatePomiaryTableCells, so each number added here needs a matching case there.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            Rdl.TableRowsType rows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> rowsList = new List<Rdl.TableRowType>();

            // Rows 1 to 4 are always present: the heading row, then three rows that each show a
            // measured value, its limit and an assessment.
            rowsList.Add(CreatePomiaryTableRow(1)); //Naglowki tabeli
            rowsList.Add(CreatePomiaryTableRow(2)); // Rezystancja doziemienia
            rowsList.Add(CreatePomiaryTableRow(3)); // Rezystancja izolacji 
            rowsList.Add(CreatePomiaryTableRow(4)); // Prąd różnicowy 
            // When functional testing is on, the heading row 24 is added before rows 18 to 23, so
            // it sits above them. For example, 4 rows become 11.
            if (CzyTestFunkcjonalny)
            {
                rowsList.Add(CreatePomiaryTableRow(24)); //zawiera Test funkcjonalny
                rowsList.Add(CreatePomiaryTableRow(18)); // Czy zadziałał test ~ pmax
                rowsList.Add(CreatePomiaryTableRow(19)); // Czy zadziałał test ~ pf
                rowsList.Add(CreatePomiaryTableRow(20)); // Czy zadziałał test ~imax
                rowsList.Add(CreatePomiaryTableRow(21)); // Czy zadziałał test ~ ze
                rowsList.Add(CreatePomiaryTableRow(22)); // Czy zadziałał test ~ t I
                rowsList.Add(CreatePomiaryTableRow(23)); // Czy zadziałał test ~ t2,3
            }

            // Empty rows are filtered only for this table. CreateTestFunkcjonalnyTableRows keeps
            // both of its rows regardless of this flag.
            if (HideEmptyResults)
            {
                rowsList = ClearNullsLOL(rowsList);

            }
            rows.TableRow = rowsList.ToArray();
            // The height is added after filtering, so it counts only the rows that are kept. For
            // example, 11 rows with none removed add 11 * Wysokosc_Wiersza. Each call adds again,
            // so calling this method twice counts the rows twice.
            wielkosc += Wysokosc_Wiersza * rowsList.Count;
            return rows;

        }
/// <summary>
/// Cells for Measurement Table
/// </summary>
/// <param name="numer_wiersza">Row</param>
/// <returns>Table Cells</returns>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            // A row number with no matching case returns this object with TableCell never
            // assigned.
            Rdl.TableCellsType cells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                // Heading row: four bold, centered titles on the light report colour, which
                // GetRaportJasnyKolor picks based on the black-and-white flag, one point larger
                // than Report.FontSize.
                case 1:
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty","Pomiary","!!!"),
                                                                   Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,(Report.FontSize+1)+"pt")),
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty","WynikPomiaru","!!!"),
                                                                   Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,(Report.FontSize+1)+"pt")),
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty","Limit","!!!"),
                                                                   Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,(Report.FontSize+1)+"pt")),
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty","OK","!!!"),
                                                                   Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,(Report.FontSize+1)+"pt"))
                                               };
                    break;
                case 2:
                    String czcionka = "Arial";
                    // The assessment comes from comparing the measured field POM_MW_RSL with its
                    // limit field POM_GW_RSL.
                    String Ocena = Measurements.CheckResult(dane_badania["POM_MW_RSL"].ToString(), dane_badania["POM_GW_RSL"].ToString());
                    // ZwrocCourierNew may change the assessment text and always sets the font
                    // through its out parameter. That font is used only for the fourth cell.
                    Ocena = ZwrocCourierNew(Ocena,out czcionka);

                    // Cells in order: translated label in bold, measured value, limit, assessment.
                    // All four cells have solid borders on every side.
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_RSL","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_RSL"].ToString(),
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_RSL"].ToString(),
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,Ocena,
                                                                   Report.CreateStyle(czcionka,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                // Same pattern as row 2, using the POM_MW_RISO / POM_GW_RISO pair.
                case 3:
                    String czcionka_7 = "Arial";
                    String ocena_7 = Measurements.CheckResult(dane_badania["POM_MW_RISO"].ToString(), dane_badania["POM_GW_RISO"].ToString());
                    ocena_7 = ZwrocCourierNew(ocena_7,out czcionka_7);

                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_RISO","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_RISO"].ToString(),
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_RISO"].ToString(),
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,ocena_7, 
                                                                   Report.CreateStyle(czcionka_7,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                // Same pattern as row 2, using the POM_MW_IDIFF / POM_GW_IDIFF pair; the label
                // comes from the POM_MW_IDIFF_CLEAR key.
                case 4:
                    String czcionka_8 = "Arial";
                    String ocena_8 = Measurements.CheckResult(dane_badania["POM_MW_IDIFF"].ToString(), dane_badania["POM_GW_IDIFF"].ToString());
                    ocena_8 = ZwrocCourierNew(ocena_8,out czcionka_8);

                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_IDIFF_CLEAR","POM_MW_IDIFF_CLEAR!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_IDIFF"].ToString(),
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_IDIFF"].ToString(),
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,ocena_8, 
                                                                   Report.CreateStyle(czcionka_8,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                // Rows 18 to 23 have no limit comparison. The value text comes from
                // GetFunctionalValue for the named field.
                case 18:
                    // Only three cells are built here, against four in rows 2 to 4. The last one
                    // has empty text and passes 2 as the first CreateTableCell argument where the
                    // others pass 0.
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_PMAX","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,GetFunctionalValue("POM_MW_PMAX"),
                                                                   Report.CreateStyle("Arial",null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(2,Numeracja_Komorek,"",
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                case 19:
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_PF","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,GetFunctionalValue("POM_MW_PF"),
                                                                   Report.CreateStyle("Arial",null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(2,Numeracja_Komorek,"",
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                case 20:
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_IMAX","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,GetFunctionalValue("POM_MW_IMAX"),
                                                                   Report.CreateStyle("Arial",null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(2,Numeracja_Komorek,"",
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                case 21:
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_ZE","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,GetFunctionalValue("POM_MW_ZE"),
                                                                   Report.CreateStyle("Arial",null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(2,Numeracja_Komorek,"",
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                case 22:
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_T","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,GetFunctionalValue("POM_MW_T"),
                                                                   Report.CreateStyle("Arial",null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(2,Numeracja_Komorek,"",
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                // This row has its own label and reads its value from its own field.
                case 23:
                    // Same three-cell layout as rows 18 to 22, with POM_MW_TWN as both the label
                    // key and the value field.
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_TWN","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(0,Numeracja_Komorek,GetFunctionalValue("POM_MW_TWN"),
                                                                   Report.CreateStyle("Arial",null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                   CreateTableCell(2,Numeracja_Komorek,"",
                                                                   Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                               };
                    break;
                case 24:
                    // A single cell, with 4 as its first argument, holds the functional test
                    // heading in the same light colour as row 1 but at the base font size.
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(4,Numeracja_Komorek,Program.Lang.ReadString("Raporty","TestFunkcjonalny","TestFunkcjonalny!!!"),
                                                       Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,Report.FontSize+"pt"))
                                               };
                    break;
            }

            // Rows 1 to 4 and 18 to 24 are the only numbers filled in. CreatePomiaryTableRows asks
            // only for these.
            return cells;
        }

        /// <summary>
        /// Two columns, a wide label and a narrow assessment, totalling 186 like the measurement
        /// table.
        /// </summary>
        public override object CreateTestFunkcjonalnyColumns()
        {
            Rdl.TableColumnsType columns = new Rdl.TableColumnsType()
            {
                TableColumn = new Rdl.TableColumnType[]{
                                              CreateTableColumn(169),
                                              CreateTableColumn(17)
                                          }
            };
            return columns;
        }

        /// <summary>
        /// This always produces exactly two rows and, unlike the measurement table, does not look
        /// at HideEmptyResults.
        /// </summary>
        public override Rdl.TableRowsType CreateTestFunkcjonalnyTableRows()
        {
            Rdl.TableRowsType rows = new Rdl.TableRowsType();

            List<Rdl.TableRowType> rowsList = new List<Rdl.TableRowType>();

            rowsList.Add(CreateTestFunkcjonalnyTableRow(1)); // Test napięcia obniżonego
            rowsList.Add(CreateTestFunkcjonalnyTableRow(2)); // Test wyłączników zwłocznych

            // Adds the height of both rows, 2 * Wysokosc_Wiersza, to the running total on every
            // call.
            wielkosc += Wysokosc_Wiersza * rowsList.Count;
            rows.TableRow = rowsList.ToArray();

            return rows;
        }
        /// <summary>
        /// Cells for Measurement Functional test table
        /// </summary>
        /// <param name="numer_wiersza">Row</param>
        /// <returns>Table Cells</returns>
        public override Rdl.TableCellsType CreateTestFunkcjonalnyTableCells(int numer_wiersza)
        {
            // Numbers other than 1 and 2 leave TableCell unset, as in the measurement cell method.
            Rdl.TableCellsType cells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                case 1:
                    String czcionka = "Arial";
                    // Both arguments of CheckResult read POM_TF_TFUP. The result is then passed
                    // through ZwrocCourierNew, which also sets the font of the assessment cell.
                    String ocena = Measurements.CheckResult(dane_badania["POM_TF_TFUP"].ToString(), dane_badania["POM_TF_TFUP"].ToString());
                    ocena = ZwrocCourierNew(ocena, out czcionka);

                    // The border arguments differ between the two cells: the label cell sets its
                    // fourth argument to None and the assessment cell its third, unlike the
                    // all-solid borders of the measurement table.
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_TF_TFUP","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","None"))),
                                                   CreateTableCell(0,Numeracja_Komorek,ocena,
                                                                    Report.CreateStyle(czcionka, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),null,null,Report.FontSize+"pt"))
                                               };
                    break;
                case 2:
                    String czcionka_9 = "Arial";
                    // Same pattern as row 1, with POM_TF_TUZWP supplying both CheckResult
                    // arguments and the label key.
                    String ocena_9 = Measurements.CheckResult(dane_badania["POM_TF_TUZWP"].ToString(), dane_badania["POM_TF_TUZWP"].ToString());
                    ocena_9 = ZwrocCourierNew(ocena_9, out czcionka_9);
                    // The assessment cell uses the font from ZwrocCourierNew and an explicit
                    // Report.FontSize, matching row 1.
                    cells.TableCell = new Rdl.TableCellType[]{
                                                   CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_TF_TUZWP","!!!"),
                                                                   Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","None"))),
                                                   CreateTableCell(0,Numeracja_Komorek,ocena_9,
                                                                    Report.CreateStyle(czcionka_9,null,"Center",null,null,Report.Obramowanie("Solid","Solid","None","Solid"),null,null,Report.FontSize+"pt"))
                                               };
                    break;

            }
            // The cells are returned to CreateTestFunkcjonalnyTableRow, which
            // CreateTestFunkcjonalnyTableRows calls with 1 and then 2.
            return cells;
        }
    }
}
