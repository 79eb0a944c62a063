using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PAT.Dane;


namespace PAT.Raport
{
    /// <summary>
    /// Report layout for one norma. Every table here uses the 186 mm between ML and MW: the header
    /// uses 6 × 31, the measurement table 119 + 25 + 25 + 17, and the functional-test table 169 +
    /// 17.
    /// </summary>
    internal class N1v2 : KlasaBazowaRaportowv2
    {
        /// <summary>
        /// Decides whether the measurement table gets rows 8 to 12, the POM_MW_PMAX to POM_MW_T
        /// rows. It starts as true, but the constructor always overwrites it with its argument, so
        /// the initializer never reaches a report.
        /// </summary>
        private bool CzyTestFunkcjonalny = true;
        // Left and right edge in mm of the tables, which start at 2 mm and are 186 mm wide.
        protected const int ML = 2, MW = ML + 186;
        /// <summary>
        /// Every argument except _czytestfunkcjonalny is handed unchanged to the base constructor,
        /// in the same order, with norma last.
        /// </summary>
        public N1v2(bool _demo, bool hideResults,bool _czy_czarno_bialy, DataRow _dane_badania, DeviceInfo _dane_narzedzia, string _pomiarowiec, string _zleceniodawca, bool _czytestfunkcjonalny, string norma):
            base(_demo, hideResults,_czy_czarno_bialy, _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, norma)
        {
            // This flag is the only state this class keeps. It changes CreatePomiaryTableRows
            // only; CreateItems adds the functional-test table whatever its value.
            CzyTestFunkcjonalny = _czytestfunkcjonalny;
        }

        /// <summary>
        /// Тут ми будуємо собственно сам рапорт
        /// </summary>
        public override object[] CreateItems()
        {
            // The returned array keeps the order of these Add calls, so reordering them reorders
            // the parts of the report.
            var items = new List<object>();

            //заголовковая таблица рапорта
            items.Add(CreateNaglowkowaTable());

            //таблица з первинним оглядом
            items.Add(CreateOgledzinyTable());

            //таблица з данними 
            items.Add(CreatePomiaryTable());

            //таблица з тестом функціональним
            items.Add(CreateTableTestFunkcjonalny());

            // The next-inspection table sits between the functional-test table and the
            // measuring-instrument table.
            items.Add(CreateNastepnaKontrolaTable());
            //таблица з данними о приборі вымыринго
            items.Add(CreatePrzyrzadPomiarowyTable());
            //таблица с подписями
            items.Add(CreatePodpisyTable());
            //звычайный легенда под рапортом
            Report.Top++;
            // The legend style is Arial, left-aligned, with all four border arguments Solid and
            // the remaining CreateStyle arguments null. It is built just after Report.Top has been
            // incremented.
            Rdl.StyleType SL = Report.CreateStyle("Arial", null, "Left",null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"));
            // items goes by ref, so the legend routine may add to this list or even replace it.
            // The remarks textbox is then appended to whatever list it leaves.
            CreateReportShortLegend(ref items, SL, true);
            // The remarks textbox is always the last item, after the legend.
            items.Add(CreateRemarksTextbox());


            // The caller gets a fixed array, so later additions to the list are not seen.
            return items.ToArray();
        }

        /// <summary>
        /// Six equal columns. MW - ML is 186, and 186 / 6.0f gives 31.0, which the int cast turns
        /// into 31 mm per column, filling exactly the 186 mm. A table width that did not divide
        /// evenly would lose its remainder to the cast.
        /// </summary>
        public override object CreateNaglowkowaTableColumns()
        {
            return new Rdl.TableColumnsType()
            {
                TableColumn = new Rdl.TableColumnType[] { 
                    CreateTableColumn((int)((MW - ML)/6.0f)),
                    CreateTableColumn((int)((MW - ML)/6.0f)),
                    CreateTableColumn((int)((MW - ML)/6.0f)),
                    CreateTableColumn((int)((MW - ML)/6.0f)),
                    CreateTableColumn((int)((MW - ML)/6.0f)),
                    CreateTableColumn((int)((MW - ML)/6.0f))
                }
            };
        }
        /// <summary>
        /// Lists the header rows to render. Each number selects a case in CreateNaglowekTableCells,
        /// and rows appear in the order they are added here, not in numeric order.
        /// </summary>
        public override Rdl.TableRowsType CreateNaglowekTableRows()
        {
            // Wrapper whose TableRow array is filled from the list once every row has been
            // created.
            Rdl.TableRowsType rows = new Rdl.TableRowsType();
            // A list is used because the rows are built one by one before being copied into the
            // array.
            List<Rdl.TableRowType> TableRows = new List<Rdl.TableRowType>();
            // Row 1 is the title row that spans the full width.
            TableRows.Add(CreateNaglowekTableRow(1));
            TableRows.Add(CreateNaglowekTableRow(2));
            TableRows.Add(CreateNaglowekTableRow(3));
            TableRows.Add(CreateNaglowekTableRow(4));
            TableRows.Add(CreateNaglowekTableRow(5));
            TableRows.Add(CreateNaglowekTableRow(6));
            // Row 8 (register number, department, supervisor) is added before row 7 (rated
            // current, voltage, power), so it prints above it.
            TableRows.Add(CreateNaglowekTableRow(8));
            TableRows.Add(CreateNaglowekTableRow(7));
            rows.TableRow = TableRows.ToArray();
            // Eight rows are added, so wielkosc grows by 8 × Wysokosc_Wiersza. The count is taken
            // from the list, so adding or removing a row keeps the total right without editing
            // this line.
            wielkosc += (Wysokosc_Wiersza * TableRows.Count);
            return rows;
        }
        /// <summary>
        /// Returns the cells of one header row by number. A number with no case returns a
        /// TableCellsType whose TableCell was never set.
        /// </summary>
        public override Rdl.TableCellsType CreateNaglowekTableCells(int numer_wiersza)
        {

            // This object is filled by the chosen case, or by a base helper that receives it, and
            // is then returned.
            Rdl.TableCellsType cells = new Rdl.TableCellsType();

            switch (numer_wiersza)
            {
                // Title row: one cell whose first argument is 6, across the six-column table, with
                // the light report colour, centred bold text and a font size of Report.FontSize
                // plus (6-2).
                case 1:
                    {
                        //если номер сгенерированный из одного языка а читаем из авторського файла
                        if (Program.Lang.SelectedReportLanguage != Program.Language)
                        {
                            // The report language differs from the program language, so the title
                            // is read only from the language file under the key norma+"default".
                            // Any title kept in Program.Settings is not consulted in this branch.
                            cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(6,Numeracja_Komorek,Program.Lang.ReadString("Raporty",norma+"default","!!!"),
                        
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,
                                (Report.FontSize+(6-2))+"pt"
                                ))
                    };
                        }
                        else
                        {
                            // The languages match, so the title is read from Program.Settings
                            // (section Raporty, key norma), and the language-file text for
                            // norma+"default" is passed as that call's third argument.
                            cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(6,Numeracja_Komorek,Program.Settings.ReadString("Raporty", norma, Program.Lang.ReadString("Raporty", norma+"default", norma+"default!!!")),
                        
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,
                                (Report.FontSize+(6-2))+"pt"
                                ))
                    };
                        }


                    } break;
                // Row 2 is built entirely by the base helper CreateNaglowekRow2 from the two
                // numbers given. This class does not set its cells itself.
                case 2:
                    {
                        // The helper fills cells in place, which is why the same object is
                        // returned at the end.
                        CreateNaglowekRow2(cells, 2, 2);
                    } break;
                // Row 3 holds the two headings that sit above the two halves of row 4.
                case 3:
                    {
                        // In the Renlalor instance the Zleceniodawca heading is shown on its own,
                        // with nothing appended.
                        if (Program.IsRenlalorProgramInstance)
                        {
                            // Two cells with first argument 3 each, matching the 3 + 3 split used
                            // by the logo-less layouts of row 4. Both pass None as the second
                            // border argument.
                            cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(3,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Zleceniodawca", "Zleceniodawca!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","None","Solid","Solid"))),
                        CreateTableCell(3,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Wykonawca", "Wykonawca!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","None","Solid","Solid")))
                    };
                        }
                        else
                        {
                            // Outside the Renlalor instance, GetClientID(dane_narzedzia) is
                            // appended straight after the Zleceniodawca label text, with no
                            // separator added here.
                            cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(3,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Zleceniodawca", "Zleceniodawca!!!")+GetClientID(dane_narzedzia),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","None","Solid","Solid"))),
                        CreateTableCell(3,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Wykonawca", "Wykonawca!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","None","Solid","Solid")))
                    };
                        }

                    } break;
                // Row 4 is filled by the CreateNaglowekRowWithLogo override in this class.
                case 4:
                    {
                        CreateNaglowekRowWithLogo(cells);
                    } break;
                // Device row: name, producer and type from dane_narzedzia, each shown right after
                // its bold label.
                case 5:
                    {
                        // Label cells pass None as the fourth border argument and value cells pass
                        // None as the third. Every label/value pair in rows 5 to 9 uses this same
                        // pattern.
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Urzadzenie", "Urzadzenie!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.nazwa,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Producent", "Producent!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.Producent,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Typ", "Typ!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.Typ,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid")))
                    
                    };
                    }break;
                // Row 6 shows serial number, protection class and production year, all taken from
                // dane_narzedzia.
                case 6:
                    {
                        // Six cells with first argument 0, so this row has one cell per column,
                        // unlike the spanned rows 1, 3 and 4.
                        cells.TableCell = new Rdl.TableCellType[] {
                        
                        
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "NrSeryjny", "NrSeryjny!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.NumerSeryjny,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "KlasaBezpieczenstwa", "KlasaBezpieczenstwa!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.ProtectionClass,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
                        CreateTableCell(0,Numeracja_Komorek, Program.Lang.ReadString("Raporty", "RokProdukcji", "!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.RokProdukcji,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid")))
                    };
                    } break;
                // Row 7 shows the rated current, voltage and power strings from dane_narzedzia as
                // they are, with no unit added here.
                case 7:
                    {
                        // The same label/value border pattern as rows 5 and 6.
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "PradZnam", "PradZnam!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.PradZnamionowy,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "NapZnam", "NapZnam!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.NapiecieZnamionowe,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "MocZnam", "!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.MocZnamionowa,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid")))
                    };
                    } break;
                // Row 8 shows the register number, department and supervisor, and the supervisor
                // source depends on the program instance.
                case 8:
                    {
                        // Only the supervisor cell differs between the two branches; the register
                        // number and department cells are identical.
                        if (Program.IsRenlalorProgramInstance)
                        {
                            // In the Renlalor instance, the supervisor cell shows the user
                            // currently logged in through Program.AdminAccoount instead of the
                            // device's own Nadzorujacy value.
                            string nadzorujacy = Program.AdminAccoount.LoggedUser;

                            // The department name is looked up by dane_narzedzia.ID_Wydzialu
                            // through Program.CompanyDatabase rather than read from the device
                            // data.
                            cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty","NrEwidencyjny","NrEwidencyjny!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.NumerEwidencyjny,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))), 
                        
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Wydzial", "Wydzial!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),

                        CreateTableCell(0,Numeracja_Komorek,Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu),
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
                        
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Nadzorujacy", "Nadzorujacy!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),

                        CreateTableCell(0,Numeracja_Komorek,nadzorujacy,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid")))
                    };
                        }
                        else
                        {
                            // Outside the Renlalor instance, the supervisor cell shows
                            // dane_narzedzia.Nadzorujacy.
                            cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty","NrEwidencyjny","NrEwidencyjny!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.NumerEwidencyjny,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))), 
                        
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Wydzial", "Wydzial!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),

                        CreateTableCell(0,Numeracja_Komorek,Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu),
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
                        
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Nadzorujacy", "Nadzorujacy!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),

                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.Nadzorujacy,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid")))
                    };
                        }
                    } break;
                // Row 9 shows the department and supervisor only; its last cell passes 3 as the
                // first argument.
                case 9:
                    {
                        // The department again comes from Program.CompanyDatabase by ID_Wydzialu,
                        // and the supervisor is always dane_narzedzia.Nadzorujacy here.
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Wydzial", "Wydzial!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),

                        CreateTableCell(0,Numeracja_Komorek,Program.CompanyDatabase.GetDepartmentName(dane_narzedzia.ID_Wydzialu),
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid"))),
                        
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty", "Nadzorujacy", "Nadzorujacy!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),

                        CreateTableCell(3,Numeracja_Komorek,dane_narzedzia.Nadzorujacy,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("Solid","Solid","None","Solid")))
                    };
                    } break;
                // Row 10 shows the norma text twice, each time behind a different label, in two
                // cells with first argument 3.
                case 10:
                    {
                        // The norma text comes from section N00 of the language file under the key
                        // norma.
                        string norma_str = Program.Lang.ReadString("N00", norma, norma + "!!!");
                        // A colon in the text splits it into two parts, with the Czesc text placed
                        // between them.
                        if (norma_str.Contains(":"))
                        {
                            // For "A:B" the parts are "A" and "B", and each cell reads label, A,
                            // the Czesc text, B. "A:" still gives two parts because
                            // StringSplitOptions.None keeps the empty one, while anything after a
                            // second colon is not shown.
                            string[] podzielone_normy = norma_str.Split(new[] { ":" }, System.StringSplitOptions.None);

                            cells.TableCell = new Rdl.TableCellType[] {
                                                CreateTableCell(3,Numeracja_Komorek,
                                                    Program.Lang.ReadString("Raporty","SUEZZDVc1","SUEZZDVc1!!!")+" " +
                                                    podzielone_normy[0] + " " +  Program.Lang.ReadString("Raporty","Czesc","!!!") + " " + podzielone_normy[1],
                                                Report.CreateStyle(null,null,null,"Bold",null,
                                                                   Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                     CreateTableCell(3,Numeracja_Komorek,
                                                    Program.Lang.ReadString("Raporty","SzczOkrDINc1","SzczOkrDINc1!!!")+" " +podzielone_normy[0] + " " + Program.Lang.ReadString("Raporty","Czesc","Czesc!!!") + " " + podzielone_normy[1], 
                                                Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                                        };
                        }
                        else
                        {
                            // Without a colon, the whole norma text follows each label after a
                            // single space.
                            cells.TableCell = new Rdl.TableCellType[] {
                                                CreateTableCell(3,Numeracja_Komorek, Program.Lang.ReadString("Raporty","SUEZZDVc1","SUEZZDVc1!!!") + " " + norma_str,
                                                Report.CreateStyle(null,null,null,"Bold",null,
                                                                   Report.Obramowanie("Solid","Solid","Solid","Solid"))),
                                                     CreateTableCell(3,Numeracja_Komorek,
                                                    Program.Lang.ReadString("Raporty","SzczOkrDINc1","SzczOkrDINc1!!!")+" " + norma_str,
                                                Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid")))
                                                        };

                        }
                    } break;
            }
            // Returned even when no case matched.
            return cells;

        }
        /// <summary>
        /// Fills header row 4 in one of three layouts. The Renlalor instance gets a fixed text and
        /// the tester from the test data. Otherwise zleceniodawca and pomiarowiec each fill a half,
        /// or, with PrintLogo, zleceniodawca fills the first half and the second half is split
        /// between pomiarowiec and a logo cell.
        /// </summary>
        protected internal override void CreateNaglowekRowWithLogo(Rdl.TableCellsType tableCells)
        {
            // The Renlalor branch ignores Program.Settings.PrintLogo, so no logo is shown there.
            if (Program.IsRenlalorProgramInstance){
                // A fixed three-line text, with lines separated by \n, fills the left half in
                // place of zleceniodawca.
                string renlalor_name = "Firma Przykladowa Sp. z o.o.\nul. Testowa 1, 00-000 Miasto\nNIP: 000-000-00-00";


                // This local variable hides the inherited pomiarowiec inside this branch. It is
                // read from the POM_POMIAROWIEC column through SafelyGetDaneBadaniaValue, so the
                // right half shows the tester stored with the test rather than the field used by
                // the other branches.
                string pomiarowiec = SafelyGetDaneBadaniaValue("POM_POMIAROWIEC", dane_badania);

                // Two cells with first argument 3. Both pass None as the first border argument,
                // like every layout of row 4, which sits under the headings of row 3.
                tableCells.TableCell = new Rdl.TableCellType[]{
                                                      CreateTableCell(3,Numeracja_Komorek,renlalor_name,
                                                        Report.CreateStyle(null,null,null,null,null,
	                                                        Report.Obramowanie("None","Solid","Solid","Solid"))),
                                                      CreateTableCell(3,Numeracja_Komorek,pomiarowiec,
                                                        Report.CreateStyle(null,null,null,null,null,
	                                                        Report.Obramowanie("None","Solid","Solid","Solid")))
                    };



            }else{
            // With a logo, the cells pass 3, 0 and 2 as first arguments, so pomiarowiec gets one
            // column and the logo the last two.
            if (Program.Settings.PrintLogo)
            {

                // The pomiarowiec and logo cells pass None as the fourth border argument, while
                // the zleceniodawca cell passes Solid there.
                tableCells.TableCell = new Rdl.TableCellType[]{
                                                      CreateTableCell(3,Numeracja_Komorek,zleceniodawca,
                                                        Report.CreateStyle(null,null,null,null,null,
	                                                        Report.Obramowanie("None","Solid","Solid","Solid"))),
                                                      CreateTableCell(0,Numeracja_Komorek,pomiarowiec,
                                                        Report.CreateStyle(null,null,null,null,null,
	                                                        Report.Obramowanie("None","Solid","Solid","None"))),
                                                      CreateTableCellLogo(2,Numeracja_Komorek,
                                                        Report.CreateStyle(null,null,null,null,null,
	                                                        Report.Obramowanie("None","Solid","Solid","None")))
                    };
            }
            else
            {
                // Without a logo, zleceniodawca and pomiarowiec each take a cell with first
                // argument 3, like the Renlalor layout.
                tableCells.TableCell = new Rdl.TableCellType[]{
                                                      CreateTableCell(3,Numeracja_Komorek,zleceniodawca,
                                                        Report.CreateStyle(null,null,null,null,null,
	                                                        Report.Obramowanie("None","Solid","Solid","Solid"))),
                                                      CreateTableCell(3,Numeracja_Komorek,pomiarowiec,
                                                        Report.CreateStyle(null,null,null,null,null,
	                                                        Report.Obramowanie("None","Solid","Solid","Solid")))
                    };

            }
            }
        }

        /// <summary>
        /// Widths 119 + 25 + 25 + 17 make 186 mm. They hold the label, the measured value under the
        /// WynikPomiaru heading, the limit under the Limit heading, and the verdict under the OK
        /// heading.
        /// </summary>
        public override object CreatePomiaryTableColumns()
        {
            return new Rdl.TableColumnsType()
            {
                TableColumn = new Rdl.TableColumnType[] { 
                    CreateTableColumn(119),
                    CreateTableColumn(25),
                     CreateTableColumn(25),
                     CreateTableColumn(17)},
            
            };
        }
        /// <summary>
        /// Decides which measurement rows appear and in what order. Row 14 is a heading placed
        /// after row 7, and the flag-dependent rows come before row 13.
        /// </summary>
        public override Rdl.TableRowsType CreatePomiaryTableRows()
        {
            // Wrapper that receives the row array once filtering is done.
            Rdl.TableRowsType rows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> TableRows = new List<Rdl.TableRowType>();
            // Row 1 holds the four column headings.
            TableRows.Add(CreatePomiaryTableRow(1));
            TableRows.Add(CreatePomiaryTableRow(2));
            TableRows.Add(CreatePomiaryTableRow(3));
            TableRows.Add(CreatePomiaryTableRow(4));
            TableRows.Add(CreatePomiaryTableRow(5));
            TableRows.Add(CreatePomiaryTableRow(6));
            TableRows.Add(CreatePomiaryTableRow(7));
            // Row 14, the functional-test heading, is always added after row 7, even when rows 8
            // to 12 are left out.
            TableRows.Add(CreatePomiaryTableRow(14));
            // When CzyTestFunkcjonalny is false, only row 13 follows the heading.
            if (CzyTestFunkcjonalny)
            {
                TableRows.Add(CreatePomiaryTableRow(8));
                TableRows.Add(CreatePomiaryTableRow(9));
                TableRows.Add(CreatePomiaryTableRow(10));
                TableRows.Add(CreatePomiaryTableRow(11));
                TableRows.Add(CreatePomiaryTableRow(12));
            }
            // Row 13 (POM_MW_TWN) is added whatever the flag.
            TableRows.Add(CreatePomiaryTableRow(13));

            // When HideEmptyResults is set, the row list is replaced by what ClearNullsLOL
            // returns.
            if (HideEmptyResults){
                // Filtering happens before the count below, so wielkosc only counts the rows that
                // are kept.
                TableRows = ClearNullsLOL(TableRows);
            }
            // The array is built from the possibly filtered list.
            rows.TableRow = TableRows.ToArray();
            // With the flag on and nothing removed, 14 rows are counted, adding 14 ×
            // Wysokosc_Wiersza. With the flag off, 9 rows are counted.
            wielkosc += Wysokosc_Wiersza * TableRows.Count;
            return rows;
        }
        /// <summary>
        /// Builds one measurement row. Rows 2 to 7 are written out here, rows 8 to 13 go to MW_Row
        /// with only the measured column's name, and row 14 is the heading.
        /// </summary>
        public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
        {
            // Filled by the chosen case or by MW_Row, then returned.
            Rdl.TableCellsType cells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {

                // Heading row: four cells with the light report colour, centred bold text and
                // Report.FontSize plus 1 point.
                case 1:
                    {
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek, Program.Lang.ReadString("Raporty","Pomiary","Pomiary!!!"), 
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,
                            (Report.FontSize+1)+"pt")
                            ),
                        CreateTableCell(0,Numeracja_Komorek, Program.Lang.ReadString("Raporty","WynikPomiaru","WynikPomiaru!!!"), 
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,
                            (Report.FontSize+1)+"pt")
                            ),
                        CreateTableCell(0,Numeracja_Komorek, Program.Lang.ReadString("Raporty","Limit","Limit!!!"), 
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,
                            (Report.FontSize+1)+"pt")
                            ),
                            CreateTableCell(0,Numeracja_Komorek, Program.Lang.ReadString("Raporty","OK","OK!!!"), 
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,
                            (Report.FontSize+1)+"pt"))
                    };


                    } break;
                // Rows 2 to 7 all follow one pattern: bold label, measured value, limit, verdict.
                case 2:
                    {
                        // Only an initial value. ZwrocCourierNew takes RealColor as an out
                        // argument, so it always assigns it before the style below uses it.
                        string RealColor = "Arial";
                        // CheckResult takes the measured value (POM_MW_RSL) and the limit
                        // (POM_GW_RSL) as strings and yields the verdict text. An empty DBNull
                        // column becomes "" through ToString.
                        string RSL = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RSL"].ToString(),
                            dane_badania["POM_GW_RSL"].ToString());
                        // ZwrocCourierNew may rewrite the verdict text and sets RealColor.
                        // RealColor is then passed as the first CreateStyle argument, the slot
                        // that takes a font name such as "Arial" elsewhere in this file.
                        RSL = ZwrocCourierNew(RSL, out RealColor);

                        // The label key is the measured column's own name, read from section N00.
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_RSL","POM_MW_RSL!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                         CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_RSL"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_RSL"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,RSL,
                        Report.CreateStyle(
                             RealColor, null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid")))
                    
                    };
                    }break;
                // Same pattern for POM_MW_RDIFFSL against POM_GW_RDIFFSL.
                case 3:
                    {                        
                        // Assigned again by the out call below, as in row 2.
                        string RealColor = "Arial";
                        string RDIFFSL = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RDIFFSL"].ToString(),
                            dane_badania["POM_GW_RDIFFSL"].ToString());
                        RDIFFSL = ZwrocCourierNew(RDIFFSL, out RealColor);
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_RDIFFSL","POM_MW_RDIFFSL!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                         CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_RDIFFSL"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_RDIFFSL"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,RDIFFSL,
                        Report.CreateStyle(
                             RealColor, null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid")))
                    };
                    } break;
                // Same pattern for POM_MW_RISO against POM_GW_RISO.
                case 4:
                    {
                        string RealColor = "Arial";
                        string RISO = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_RISO"].ToString(),
                            dane_badania["POM_GW_RISO"].ToString());
                        RISO = ZwrocCourierNew(RISO, out RealColor);
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_RISO","POM_MW_RISO!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                         CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_RISO"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_RISO"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,RISO,
                        Report.CreateStyle(
                             RealColor, null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid")))
                    };
                    } break;
                // Same pattern for POM_MW_EGA, but the label is read from the key POM_MW_EGA_5,
                // not from the column name.
                case 5:
                    {
                        string RealColor = "Arial";
                        // The DataRow indexer throws if the POM_MW_EGA or POM_GW_EGA column is
                        // missing, so the row must contain both.
                        string EGA = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_EGA"].ToString(),
                            dane_badania["POM_GW_EGA"].ToString());
                        EGA = ZwrocCourierNew(EGA, out RealColor);
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_EGA_5","POM_MW_EGA_5!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                         CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_EGA"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_EGA"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,EGA,
                        Report.CreateStyle(
                             RealColor, null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid")))
                    };
                    } break;
                // Same pattern for POM_MW_IGNC, with the label read from the key POM_MW_IGNC_5.
                case 6:
                    {
                        string RealColor = "Arial";
                        string IGNC = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IGNC"].ToString(),
                            dane_badania["POM_GW_IGNC"].ToString());
                        IGNC = ZwrocCourierNew(IGNC, out RealColor);
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_IGNC_5","POM_MW_IGNC_5!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                         CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_IGNC"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_IGNC"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,IGNC,
                        Report.CreateStyle(
                             RealColor, null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid")))
                    };
                    } break;
                // Same pattern for POM_MW_IDIFF, with the label read from the key
                // POM_MW_IDIFF_CLEAR.
                case 7:
                    {
                        string RealColor = "Arial";
                        string IDIFF = PAT.Dane.Measurements.CheckResult(dane_badania["POM_MW_IDIFF"].ToString(),
                            dane_badania["POM_GW_IDIFF"].ToString());
                        IDIFF = ZwrocCourierNew(IDIFF, out RealColor);
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_MW_IDIFF_CLEAR","POM_MW_IDIFF_CLEAR!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                         CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_MW_IDIFF"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_badania["POM_GW_IDIFF"].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,IDIFF,
                        Report.CreateStyle(
                             RealColor, null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid")))
                    };
                    } break;
                // Rows 8 to 13 are filled by the base MW_Row from the measured column name alone.
                case 8:
                    {
                        // Row 8 shows POM_MW_PMAX and is only requested when CzyTestFunkcjonalny
                        // is true.
                        MW_Row(cells,"POM_MW_PMAX");
                    } break;
                case 9:
                    {
                        MW_Row(cells, "POM_MW_PF"); 
                    } break;
                case 10:
                    {
                        MW_Row(cells, "POM_MW_IMAX"); 
                    } break;
                case 11:
                    {
                        MW_Row(cells, "POM_MW_ZE");
                    } break;
                case 12:
                    {
                        MW_Row(cells, "POM_MW_T");
                    }break;
// Row 13 is the one MW_Row row that CreatePomiaryTableRows always requests.
case 13:
                    {
                        MW_Row(cells, "POM_MW_TWN");
                    }break;
                // Functional-test heading inside the measurement table. It is one cell with first
                // argument 4, across all four columns, at Report.FontSize without the +1 used in
                // row 1.
                case 14:
                    {
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(4,Numeracja_Komorek,Program.Lang.ReadString("Raporty","TestFunkcjonalny","TestFunkcjonalny!!!"),
                    
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,
                                Report.FontSize+"pt"))
                    };
                    }break;


            }
            return cells;
        }

        /// <summary>
        /// 169 mm for the description and 17 mm for the result, giving the same 186 mm as the other
        /// tables.
        /// </summary>
        public override object CreateTestFunkcjonalnyColumns()
        {
            return new Rdl.TableColumnsType()
            {
                TableColumn = new Rdl.TableColumnType[] { 
                     CreateTableColumn(169),
                     CreateTableColumn(17)}

            };
        }
        /// <summary>
        /// Rows are added in the order 4, 5, 6, 7, 3, 2. So the SMPBTMBWU heading comes first, then
        /// POM_TF_ZP, POM_TF_ZPE, POM_TF_ZM, then POM_TF_TFUP and POM_TF_TUZWP.
        /// </summary>
        public override Rdl.TableRowsType CreateTestFunkcjonalnyTableRows()
        {
            Rdl.TableRowsType rows = new Rdl.TableRowsType();
            List<Rdl.TableRowType> TableRows = new List<Rdl.TableRowType>();
            // Rows 4 to 7 pass their first two border arguments as Solid/None, None/None,
            // None/None and None/Solid. Only this order puts Solid at the group's first and last
            // edges.
            TableRows.Add(CreateTestFunkcjonalnyTableRow(4));
            TableRows.Add(CreateTestFunkcjonalnyTableRow(5));
            TableRows.Add(CreateTestFunkcjonalnyTableRow(6));
            TableRows.Add(CreateTestFunkcjonalnyTableRow(7));

            // Row 3 passes None as its first border argument and row 2 passes Solid there.
            TableRows.Add(CreateTestFunkcjonalnyTableRow(3));
            TableRows.Add(CreateTestFunkcjonalnyTableRow(2));
            // Six rows are added, so wielkosc grows by 6 × Wysokosc_Wiersza.
            wielkosc += Wysokosc_Wiersza * TableRows.Count;
            rows.TableRow = TableRows.ToArray();
            return rows;
        }
        /// <summary>
        /// Builds one functional-test row. Every result cell goes through ZwrocCourierNew, which
        /// also picks its font.
        /// </summary>
        public override Rdl.TableCellsType CreateTestFunkcjonalnyTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType cells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                // One heading cell with first argument 2, across both columns, at Report.FontSize
                // plus 1.
                case 1:
                    {
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(2,Numeracja_Komorek,Program.Lang.ReadString("Raporty","TestFunkcjonalny","TestFunkcjonalny!!!"),
                        Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),"Center","Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,
                                (Report.FontSize+1)+"pt"))
                    };
                    }break;
                    
                // POM_TF_TUZWP result. The value is shown as stored, with no CheckResult step
                // because no limit is involved.
                case 2:
                    {
                        string RealColor = "Arial";
                        // Read with the DataRow indexer, which throws if the column is absent.
                        // DBNull gives "".
                        string tuzwp = dane_badania["POM_TF_TUZWP"].ToString();
                        // The text and the font are both taken from ZwrocCourierNew.
                        tuzwp = ZwrocCourierNew(tuzwp, out RealColor);

                        cells.TableCell = new Rdl.TableCellType[] {

                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_TF_TUZWP","POM_TF_TUZWP!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","None"))),
                    
                    
                        CreateTableCell(0,Numeracja_Komorek,tuzwp,
                        Report.CreateStyle(
                            RealColor,
                            null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "None", "Solid"), null, null,
                            Report.FontSize+"pt"))
                    };} break;
                // POM_TF_TFUP result, in the same form as row 2.
                case 3:
                    {
                        string RealColor = "Arial";
                        // Like row 2, this needs the POM_TF_TFUP column in the row.
                        string tfup = dane_badania["POM_TF_TFUP"].ToString();
                        tfup = ZwrocCourierNew(tfup, out RealColor);
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_TF_TFUP","POM_TF_TFUP!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("None","Solid","Solid","None"))),
                    
                    
                        CreateTableCell(0,Numeracja_Komorek,tfup,
                        Report.CreateStyle(
                            RealColor,
                            null,
                            "Center", null, null,
                       Report.Obramowanie("None","Solid","None","Solid"), null, null,
                            Report.FontSize+"pt"))
                    };
                    }break;
                // Text row with first argument 2. Its bold text comes from key SMPBTMBWU and it
                // has no value cell.
                case 4:
                    {
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(2,Numeracja_Komorek,Program.Lang.ReadString("Raporty","SMPBTMBWU","SMPBTMBWU!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","None","Solid","Solid")))

                    };
                    }break;
                // POM_TF_ZP result. Rows 5 to 7 read through SafelyGetDaneBadaniaValue instead of
                // the DataRow indexer.
                case 5:
                    {
                        string RealColor = "Arial";
                        // Goes through SafelyGetDaneBadaniaValue with the column name, like
                        // POM_POMIAROWIEC in row 4 of the header.
                        string zp = SafelyGetDaneBadaniaValue("POM_TF_ZP", dane_badania);
                        zp = ZwrocCourierNew(zp, out RealColor);

                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_TF_ZP","POM_TF_ZP!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("None","None","Solid","None"))),
                    
                    
                        CreateTableCell(0,Numeracja_Komorek,zp,
                        Report.CreateStyle(
                           RealColor ,
                            null,
                            "Center", null, null,
                            Report.Obramowanie("None", "None", "None", "Solid"), null, null,
                            Report.FontSize+"pt"))
                    };} break;
                // POM_TF_ZPE result, styled like row 5.
                case 6:
                    {
                        string RealColor = "Arial";
                        string zpe = SafelyGetDaneBadaniaValue("POM_TF_ZPE", dane_badania);
                        zpe = ZwrocCourierNew(zpe, out RealColor);

                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_TF_ZPE","POM_TF_ZPE!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("None","None","Solid","None"))),
                    
                    
                        CreateTableCell(0,Numeracja_Komorek,zpe,
                        Report.CreateStyle(
                           RealColor,
                            null,
                            "Center", null, null,
                            Report.Obramowanie("None", "None", "None", "Solid"), null, null,
                            Report.FontSize+"pt"))
                    };} break;
                // POM_TF_ZM result. Its Solid second border argument closes the group that began
                // with row 4.
                case 7:
                    {
                        string RealColor = "Arial";
                        string zm = SafelyGetDaneBadaniaValue("POM_TF_ZM", dane_badania);
                        zm = ZwrocCourierNew(zm, out RealColor);
                        
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00","POM_TF_ZM","POM_TF_ZM!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("None","Solid","Solid","None"))),
                    
                    
                        CreateTableCell(0,Numeracja_Komorek,zm,
                        Report.CreateStyle(
                            RealColor,
                            null,
                            "Center", null, null,
                            Report.Obramowanie("None", "Solid", "None", "Solid"), null, null,
                            Report.FontSize+"pt"))
                    };} break;
            }
            return cells;
        }

        /// <summary>
        /// Two rows: a line with the POM_TF_TUZWP value, then cycle and next inspection date. Both
        /// are counted into wielkosc.
        /// </summary>
        public override Rdl.TableRowsType CreateNastepnaKontrolaTableRows()
        {
            Rdl.TableRowsType rows = new Rdl.TableRowsType()
            {
                TableRow = new Rdl.TableRowType[] { 
                    CreateNastepnaKontrolaTableRow(1),
                    CreateNastepnaKontrolaTableRow(2)}

            };
            // Length is 2 here, so this adds 2 × Wysokosc_Wiersza.
            wielkosc += Wysokosc_Wiersza * rows.TableRow.Length;
            return rows;
        }
        /// <summary>
        /// Builds one next-inspection row from dane_badania and dane_narzedzia.
        /// </summary>
        public override Rdl.TableCellsType CreateNastepnaKontrolaTableCells(int numer_wiersza)
        {
            Rdl.TableCellsType cells = new Rdl.TableCellsType();
            switch (numer_wiersza)
            {
                case 1:
                    {
                        // A bold label with first argument 3, then GetWartosc("POM_TF_TUZWP") in
                        // Arial. This is the same column shown in row 2 of the functional-test
                        // table, but it does not go through ZwrocCourierNew here.
                        cells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(3,Numeracja_Komorek,Program.Lang.ReadString("Raporty","ZZPZWBGVA3","ZZPZWBGVA3!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","None","Solid","None"))),
                    
                    
                        CreateTableCell(0,Numeracja_Komorek,GetWartosc("POM_TF_TUZWP"),
                        Report.CreateStyle("Arial",
                            null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "None", "None", "Solid")))
                    };
                    }break;
                    
                    
                case 2:
                    {
                        // The default is the next test date kept with the device.
                        string kolejne = dane_narzedzia.DataKolejnegoBadania;

                        // These three test fields decide whether that date is shown.
                        string tuzwp = dane_badania["POM_TF_TUZWP"].ToString();
                        string POM_WO_INNE = dane_badania["POM_WO_INNE"].ToString();
                        string tfup = dane_badania["POM_TF_TFUP"].ToString();

                        // If any of the three is "false" in any letter case, for example "False"
                        // after ToLower, the date becomes "---". An empty or DBNull value gives ""
                        // and keeps the date.
                        if (tuzwp.ToLower() == "false" || POM_WO_INNE.ToLower() == "false" || tfup.ToLower() == "false")
                        {
                            kolejne = "---";
                        }

                        // Four cells: cycle label, dane_narzedzia.Cycle followed by a space and
                        // the WMiesiacach text, next-inspection label, and the date or "---".
                        cells.TableCell = new Rdl.TableCellType[] { 
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty","Cykl","Cykl!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("None","Solid","Solid",
                        "None"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_narzedzia.Cycle + " " + Program.Lang.ReadString("Raporty", "WMiesiacach", "WMiesiacach!!!"),
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("None","Solid","None",
                        "None"))),
 
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("Raporty","NastepnaKontrola","NastepnaKontrola!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("None","Solid","None",
                        "None"))),
 
                        CreateTableCell(0,Numeracja_Komorek,kolejne,
                        Report.CreateStyle(null,null,null,null,null,
	Report.Obramowanie("None","Solid","None","Solid")))
                    
                    };

                    } break;
                
            }
            // A number other than 1 or 2 returns cells with no TableCell set.
            return cells;
        }

        /// <summary>
        /// Fills a four-cell row for column mw against limit column gw, in the same layout as
        /// measurement rows 2 to 7, with the label read from section N00 under mw.
        /// </summary>
        protected void MW_GW_Row(Rdl.TableCellsType tableCells, string mw, string gw)
        {
            string RealColor = "Arial";
            // When the measured value is empty and HideEmptyResults is set, the method returns
            // without assigning tableCells.TableCell.
            if (string.IsNullOrEmpty(dane_badania[mw].ToString()) && HideEmptyResults)
            {
                tableCells = null;
                return;                
            }
            
            // The verdict comes from CheckResult on the measured value and the limit, then is
            // passed through ZwrocCourierNew, which supplies the verdict cell's font in RealColor.
            string kurwa = PAT.Dane.Measurements.CheckResult(dane_badania[mw].ToString(),
                            dane_badania[gw].ToString());
           kurwa= ZwrocCourierNew(kurwa,out RealColor);
            // The cells are assigned to the caller's object, so the caller sees them through the
            // reference it passed in.
            tableCells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00",mw,mw+"!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                         CreateTableCell(0,Numeracja_Komorek,dane_badania[mw].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_badania[gw].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,kurwa,
                        Report.CreateStyle(
                            RealColor,
                            null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid")))
                    };
        }
        /// <summary>
        /// Same as the overload above, except that the label is read from section N00 under
        /// langFileString instead of under mw. This serves columns whose label key differs from the
        /// column name, as EGA, IGNC and IDIFF do in the measurement table.
        /// </summary>
        protected void MW_GW_Row(Rdl.TableCellsType tableCells, string mw, string gw, string langFileString)
        {
            string RealColor = "Arial";
            // Same early return as the other overload: an empty measured value with
            // HideEmptyResults set leaves tableCells.TableCell untouched.
            if (string.IsNullOrEmpty(dane_badania[mw].ToString()) && HideEmptyResults)
            {
                tableCells = null;
                return;
            }
            // Both gw and mw must exist as columns, since the DataRow indexer throws for a missing
            // name.
            string kurwa = PAT.Dane.Measurements.CheckResult(dane_badania[mw].ToString(),
                            dane_badania[gw].ToString());
            kurwa = ZwrocCourierNew(kurwa, out RealColor);
            tableCells.TableCell = new Rdl.TableCellType[] {
                        CreateTableCell(0,Numeracja_Komorek,Program.Lang.ReadString("N00",langFileString,langFileString+"!!!"),
                        Report.CreateStyle(null,null,null,"Bold",null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                         CreateTableCell(0,Numeracja_Komorek,dane_badania[mw].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,dane_badania[gw].ToString(),
                        Report.CreateStyle(null,null,"Center",null,null,
	Report.Obramowanie("Solid","Solid","Solid","Solid"))),
 
                        CreateTableCell(0,Numeracja_Komorek,kurwa,
                        Report.CreateStyle(
                              RealColor, null,
                            "Center", null, null,
                            Report.Obramowanie("Solid", "Solid", "Solid", "Solid")))
                    };
        }
    }
}
