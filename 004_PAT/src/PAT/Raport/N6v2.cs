/*
 * Builds the N6 inspection report as a list of report items: header, visual inspection,
 * measurements, functional test, next inspection, instrument and signature tables, then a short
 * legend and a remarks box. It does this by overriding the table hooks of KlasaBazowaRaportowv2.
 * CreatePomiaryTableRows picks a fixed list of row numbers, and each number matches a case in
 * CreatePomiaryTableCells. That method reads values from the dane_badania row and formats them.
 * The functional test table works the same way through CreateTestFunkcjonalnyTableRows and
 * CreateTestFunkcjonalnyTableCells. Both row builders add their row heights to the shared wielkosc
 * counter. The CzyTestFunkcjonalny flag, set once in the constructor, decides whether the
 * functional rows appear in the measurement table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PAT.Dane;

namespace PAT.Raport
{
    class N6v2 : KlasaBazowaRaportowv2
    {
        /// <summary>
        /// The norm code is static because it is passed in the constructor's base(...) call, and C#
        /// allows no instance fields in a constructor initializer. Every N6v2 report therefore
        /// hands "N6" to the base class.
        /// </summary>
        private static String norma = "N6";

        /// <summary>
        /// This private flag is read in only one place, CreatePomiaryTableRows, where it adds or
        /// leaves out rows 15 and 8 to 11. The constructor always overwrites the default of true,
        /// so the initializer has no effect on a constructed object.
        /// </summary>
        private bool CzyTestFunkcjonalny = true;

        /// <summary>
        /// All arguments except the last are passed straight to the base constructor, together with
        /// the static norm code. The last one is stored locally and only affects which rows the
        /// measurement table shows.
        /// </summary>
        public N6v2(Boolean _demo,
               bool hideResults,  
               Boolean _czy_czarno_bialy,
                    DataRow _dane_badania,
                    DeviceInfo _dane_narzedzia,
                    string _pomiarowiec,
                    string _zleceniodawca,
            bool _czytestfunkcjonalny)
            : base(_demo, 
                hideResults,
                _czy_czarno_bialy, 
                _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, norma)
        {
            CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }

        /// <summary>
        /// The order in which items are added is the order they are returned, since the list is
        /// turned into an array unchanged. Each Create...Table call may also add to wielkosc, as
        /// the row builders in this class do. Because of that, the tables must be created before
        /// any step that depends on the height they have used.
        /// </summary>
        public override Object[] CreateItems()
        {
            List<Object> items = new List<object>();

            items.Add(CreateNaglowkowaTable());
            items.Add(CreateOgledzinyTable());
            items.Add(CreatePomiaryTable());
            items.Add(CreateTableTestFunkcjonalny());
            items.Add(CreateNastepnaKontrolaTable());
            items.Add(CreatePrzyrzadPomiarowyTable());
            items.Add(CreatePodpisyTable());

            // Report.Top is changed only after all seven tables exist and before the legend is
            // built. Code that runs later in this method sees the new value, and the table calls
            // above still see the old one.
            Report.Top += 1;

            // The style sets an Arial font, left alignment and a solid border on all four sides,
            // and passes null for every other style slot.
            Rdl.StyleType legend_style = Report.CreateStyle("Arial", null, "Left", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null);

            // The list is passed by ref, so CreateReportShortLegend can add to it or even replace
            // the whole list. The remarks textbox is appended after this call, so it goes into
            // whatever list the legend step leaves behind.
            CreateReportShortLegend(ref items, legend_style, true);

            items.Add(CreateRemarksTextbox());

            return items.ToArray();
        }

        /// <summary>
        /// The four widths are label, measured value, limit and result. They add up to 119 + 25 +
        /// 25 + 17 = 186, the same total as the functional test columns, so both tables come out
        /// the same width.
        /// </summary>
        public override Object CreatePomiaryTableColumns()
        {
            return new Rdl.TableColumnsType
            {
                TableColumn = new Rdl.TableColumnType[]
                {
                    CreateTableColumn(119), 
                    CreateTableColumn(25), 
                    CreateTableColumn(25),
                    CreateTableColumn(17)
                }
            };
        }

        /// <summary>
        /// The row numbers are not added in numeric order: 18 comes between 6 and 7, and 16 and 17
        /// come before the optional block. The printed order follows this list, not the case
        /// numbers. With the flag set, the list holds 18 rows; without it, 13.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            Rdl.TableRowsType rows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> list = new List<Rdl.TableRowType>();

            list.Add(CreatePomiaryTableRow(1));
            list.Add(CreatePomiaryTableRow(2));
            list.Add(CreatePomiaryTableRow(3));
            list.Add(CreatePomiaryTableRow(4));
            list.Add(CreatePomiaryTableRow(5));
            list.Add(CreatePomiaryTableRow(6));
            list.Add(CreatePomiaryTableRow(18));
            list.Add(CreatePomiaryTableRow(7));

            list.Add(CreatePomiaryTableRow(16));
            list.Add(CreatePomiaryTableRow(17));

            // Row 15 is the functional test heading and rows 8 to 11 are its values. All five rows
            // are added or left out together, so the heading never appears without its values.
            if (CzyTestFunkcjonalny)
            {
                list.Add(CreatePomiaryTableRow(15)); //test funkcjonalny                
                list.Add(CreatePomiaryTableRow(8));
                list.Add(CreatePomiaryTableRow(9));
                list.Add(CreatePomiaryTableRow(10));
                list.Add(CreatePomiaryTableRow(11));                
            }

            list.Add(CreatePomiaryTableRow(12));
            list.Add(CreatePomiaryTableRow(13));
            list.Add(CreatePomiaryTableRow(14));

            // The filter runs before the height is added up below. This way wielkosc counts only
            // the rows that are actually emitted. For example, if 3 of 18 rows were removed, the
            // counter grows by 15 row heights rather than 18.
            if (HideEmptyResults)
            {
                list = ClearNullsLOL(list);
            }
            
            rows.TableRow = list.ToArray();

            // For example, with the functional test enabled and nothing filtered, wielkosc grows
            // by 18 × Wysokosc_Wiersza.
            wielkosc += Wysokosc_Wiersza * (list.Count);

            return rows;
        }

        /// <summary>
        /// Builds the cells for one measurement row, chosen by its number. Most rows have four
        /// cells that match the four columns: a label, the measured value, the limit and the
        /// result. Rows 13 and 14 have two cells, and row 15 has one. A number with no case returns
        /// a cells object whose TableCell was never assigned here.
        /// </summary>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType cells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                // This is the header row. Its four headings are read from the "Raporty" language
                // section, falling back to text ending in "!!!". Each heading is bold, centred,
                // drawn on the colour from GetRaportJasnyKolor (which depends on the
                // black-and-white setting) and one point larger than the report font.
                case 1:
                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Pomiary", "Pomiary!!!"), Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid") , null, null, (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikPomiaru", "WynikPomiaru!!!"), Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null,  (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Limit", "Limit!!!"), Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null,  (Report.FontSize + 1) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "OK", "OK!!!"), Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null,  (Report.FontSize + 1) + "pt"))
                    };

                    break;

                // This is the pattern shared by rows 2 to 7 and 16 to 18. The result cell comes
                // from Measurements.CheckResult, given the measured value (POM_MW_...) and the
                // limit (POM_GW_...) as strings. ZwrocCourierNew then rewrites that text and
                // returns the font to use for the result cell.
                case 2:

                    // The "Arial" value is never used, because an out parameter must be assigned
                    // by ZwrocCourierNew before it returns. The font given to the result cell is
                    // always whatever that call sets.
                    string font_rsl = "Arial";
                    // The DataRow name indexer throws ArgumentException if the column is missing
                    // from the table. A DBNull value turns into an empty string through ToString,
                    // so a missing measurement is passed on as "".
                    String CHECK_RSL = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RSL"].ToString(), dane_badania["POM_GW_RSL"].ToString());
                    CHECK_RSL = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_RSL, out font_rsl);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_RSL", "POM_MW_RSL!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),                                              
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_RSL"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_RSL"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_RSL, Report.CreateStyle(font_rsl, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    break;

                case 3:

                    string font_riso = "Arial";
                    String CHECK_RISO = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RISO"].ToString(), dane_badania["POM_GW_RISO"].ToString());
                    CHECK_RISO = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_RISO, out font_riso);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_RISO", "POM_MW_RISO!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_RISO"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_RISO"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_RISO, Report.CreateStyle(font_riso, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    break;

                // Same four-cell layout as row 2. The label key has a suffix that the row 16 and
                // 17 keys lack, so each row's label is looked up by its own key in the "N00"
                // language section.
                case 4:
                    string font_ega = "Arial";
                    String CHECK_EGA = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_EGA"].ToString(), dane_badania["POM_GW_EGA"].ToString());
                    CHECK_EGA = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_EGA, out font_ega);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_EGA_62353", "POM_MW_EGA_62353!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_EGA"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_EGA"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_EGA, Report.CreateStyle(font_ega, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    break;

                case 5:
                    string font_ipanc = "Arial";
                    String CHECK_IPANC = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IPANC"].ToString(), dane_badania["POM_GW_IPANC"].ToString());
                    CHECK_IPANC = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_IPANC, out font_ipanc);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IPANC_62353", "POM_MW_IPANC_62353!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IPANC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IPANC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_IPANC, Report.CreateStyle(font_ipanc, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    break;

                case 6:
                    string font_ignc = "Arial";
                    String CHECK_IGNC = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IGNC"].ToString(), dane_badania["POM_GW_IGNC"].ToString());
                    CHECK_IGNC = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_IGNC, out font_ignc);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IGNC_62353", "POM_MW_IGNC_62353!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IGNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IGNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_IGNC, Report.CreateStyle(font_ignc, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    break;

                case 7:
                    string font_idiff = "Arial";
                    String CHECK_IDIFF = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IDIFF"].ToString(), dane_badania["POM_GW_IDIFF"].ToString());
                    CHECK_IDIFF = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_IDIFF, out font_idiff);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IDIFF_62353", "POM_MW_IDIFF_62353!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IDIFF"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IDIFF"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_IDIFF, Report.CreateStyle(font_idiff, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    // Rows 8 to 12 are built by MW_Row, which is given only the measured value
                    // column name, with no limit or check computed here.
                    break;                

                case 8:
                    MW_Row(cells, "POM_MW_PMAX");
                    break;

                case 9:
                    MW_Row(cells, "POM_MW_PF");
                    break;

                case 10:
                    MW_Row(cells, "POM_MW_IMAX");
                    break;

                case 11:
                    MW_Row(cells, "POM_MW_ZE");
                    break;

                case 12:
                    MW_Row(cells, "POM_MW_T");
                    break;

                // This row shows the raw POM_TF_TFUP value after the ZwrocCourierNew step, without
                // calling CheckResult. It has two cells, and the label passes 3 as the first
                // CreateTableCell argument where the four-cell rows pass 0. The two cells put the
                // None border in different positions of the Obramowanie arguments.
                case 13:
                    string font_upbt = "Arial";
                    string CHECK_UPBT = dane_badania["POM_TF_TFUP"].ToString();
                    CHECK_UPBT = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_UPBT, out font_upbt);

                    cells.TableCell = new Rdl.TableCellType[]
                    {  
                        CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TFUP", "POM_TF_TFUP!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, CHECK_UPBT, Report.CreateStyle(font_upbt,null,"Center",null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),null,null, (Report.FontSize) + "pt"))
                    };

                    break;

                // Same two-cell layout as row 13, but it reads POM_TF_TUZWP. Functional test row 2
                // reads the same column and shows the value right-aligned, whereas here it is
                // centred.
                case 14:
                    string font_zlnsl = "Arial";
                    string CHECK_ZLNSL = dane_badania["POM_TF_TUZWP"].ToString();
                    CHECK_ZLNSL = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_ZLNSL, out font_zlnsl);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TUZWP", "POM_TF_TUZWP!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, CHECK_ZLNSL, Report.CreateStyle(font_zlnsl,null,"Center",null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),null,null, (Report.FontSize) + "pt"))
                    };

                    break;

                // The functional test heading inside the measurement table is a single cell, with
                // 4 as its first CreateTableCell argument. It uses the same colour and bold
                // centred text as row 1, but at the plain report font size instead of one point
                // larger.
                case 15:
                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(4, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "TestFunkcjonalny", "TestFunkcjonalny!!!"), Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null,  (Report.FontSize) + "pt")),
                    };

                    break;

                // Rows 16 and 17 follow the four-cell pattern of row 2. Their label keys are the
                // column names with no suffix.
                case 16:

                    string font_ipaacnc = "Arial";

                    String CHECK_IPAACNC = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IPAACNC"].ToString(), dane_badania["POM_GW_IPAACNC"].ToString());
                    CHECK_IPAACNC = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_IPAACNC, out font_ipaacnc);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IPAACNC", "POM_MW_IPAACNC!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IPAACNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IPAACNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_IPAACNC, Report.CreateStyle(font_ipaacnc, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    break;

                case 17:

                    string font_ipadcnc = "Arial";
                    String CHECK_IPADCNC =  PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IPADCNC"].ToString(), dane_badania["POM_GW_IPADCNC"].ToString());
                    CHECK_IPADCNC = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_IPADCNC, out font_ipadcnc);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IPADCNC", "POM_MW_IPADCNC!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IPADCNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IPADCNC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_IPADCNC, Report.CreateStyle(font_ipadcnc, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    break;
                // Row 18 is built the same way as row 2, and in CreatePomiaryTableRows it is
                // placed between rows 6 and 7. Its font variable is named differently from its
                // column, but it still only receives the out value from ZwrocCourierNew.
                case 18:

                    string font_igcn = "Arial";
                    String CHECK_IGSFC = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IGSFC"].ToString(), dane_badania["POM_GW_IGSFC"].ToString());
                    CHECK_IGSFC = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_IGSFC, out font_igcn);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_IGSFC_62353", "POM_MW_IGSFC_62353!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_IGSFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_GW_IGSFC"].ToString(), Report.CreateStyle(null, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),                        
                        CreateTableCell(0, Numeracja_Komorek, CHECK_IGSFC, Report.CreateStyle(font_igcn, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null)),
                    };

                    break;
            }


            return cells;
        }

        /// <summary>
        /// These widths add up to 55 + 38 + 76 + 17 = 186, matching the measurement table, so the
        /// two tables line up.
        /// </summary>
        public override Object CreateTestFunkcjonalnyColumns()
        {
            return new Rdl.TableColumnsType
            {
                TableColumn = new Rdl.TableColumnType[]
                {
                    CreateTableColumn(55),
                    CreateTableColumn(38),
                    CreateTableColumn(76),
                    CreateTableColumn(17)
                }
            };
        }

        /// <summary>
        /// Only row 1, the heading, is requested here. The table therefore adds exactly one
        /// Wysokosc_Wiersza to wielkosc, whatever the other cases below could produce.
        /// </summary>
        public override Rdl.TableRowsType CreateTestFunkcjonalnyTableRows()
        {
            Rdl.TableRowsType rows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> list = new List<Rdl.TableRowType>();

            list.Add(CreateTestFunkcjonalnyTableRow(1));

            rows.TableRow = list.ToArray();

            wielkosc += Wysokosc_Wiersza * (list.Count);

            return rows;
        }

        /// <summary>
        /// Builds the cells for one functional test row by number. Row 1 is a single heading cell,
        /// rows 2 and 3 are label and value pairs, and row 4 holds two label and value pairs side
        /// by side. Numbers without a case leave TableCell unassigned.
        /// </summary>
        public override Rdl.TableCellsType CreateTestFunkcjonalnyTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType cells = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                // This heading matches case 15 of the measurement table except for size: it is one
                // point larger than the report font.
                case 1:
                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(4, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "TestFunkcjonalny", "TestFunkcjonalny!!!"), Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null,  (Report.FontSize + 1) + "pt")),
                    };
                    break;

                // Reads POM_TF_TUZWP through the DataRow indexer, which throws if that column is
                // missing. The value is right-aligned, unlike row 3, which is centred.
                case 2:
                    string font_zlnsl = "Arial";
                    string CHECK_ZLNSL = dane_badania["POM_TF_TUZWP"].ToString();
                    CHECK_ZLNSL = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_ZLNSL, out font_zlnsl);

                    cells.TableCell = new Rdl.TableCellType[]
                    {
                        CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TUZWP", "POM_TF_TUZWP!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, CHECK_ZLNSL, Report.CreateStyle(font_zlnsl,null,"Right",null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),null,null, (Report.FontSize) + "pt"))
                    };
                    
                    break;

                // Reads POM_TF_UPBT through SafelyGetDaneBadaniaValue instead of the DataRow
                // indexer, then sends it through ZwrocCourierNew for its text and font.
                case 3:
                    string font_zlmior = "Arial";

                    String CHECK_ZLMIOR = SafelyGetDaneBadaniaValue("POM_TF_UPBT",dane_badania);
                    CHECK_ZLMIOR = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_ZLMIOR, out font_zlmior);


                    cells.TableCell = new Rdl.TableCellType[]
                    {  
                        CreateTableCell(3, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_UPBT", "POM_TF_UPBT!!!"), Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid", "Solid", "Solid", "None"),null,null,null)),
                        CreateTableCell(0, Numeracja_Komorek, CHECK_ZLMIOR, Report.CreateStyle(font_zlmior,null,"Center",null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"),null,null, (Report.FontSize) + "pt"))
                    };

                    break;

                // Two values, POM_TF_ZLN and POM_TF_ZLNSL, are read and converted independently,
                // so each one gets its own font from ZwrocCourierNew. The four cells go label,
                // value, label, value: the first value is right-aligned and the second is centred.
                case 4:
                    string font_zlnk = "Arial";
                    string CHECK_ZLNK = SafelyGetDaneBadaniaValue("POM_TF_ZLN", dane_badania);
                    CHECK_ZLNK = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_ZLNK, out font_zlnk);

                    string font_zlnk_sl = "Arial";
                    string CHECK_ZLNK_SL = SafelyGetDaneBadaniaValue("POM_TF_ZLNSL", dane_badania);
                    CHECK_ZLNK_SL = KlasaBazowaRaportowv2.ZwrocCourierNew(CHECK_ZLNK_SL, out font_zlnk_sl);


                    cells.TableCell = new Rdl.TableCellType[]
                    {   
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_ZLN", "POM_TF_ZLN!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, CHECK_ZLNK, Report.CreateStyle(font_zlnk, null, "Right", null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (Report.FontSize) + "pt")),
                        CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_ZLNSL", "POM_TF_ZLNSL!!!"), Report.CreateStyle(null, null, null, "Bold", null, Report.Obramowanie("Solid", "Solid", "Solid", "None"), null, null, null)),
                        CreateTableCell(0, Numeracja_Komorek, CHECK_ZLNK_SL, Report.CreateStyle(font_zlnk_sl, null, "Center", null, null, Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null, (Report.FontSize) + "pt"))
                    };

                    break;
            }

            return cells;
        }
    }
}
