/*
 * Builds three report tables for one test record, read from the inherited dane_badania row: visual
 * inspection, measurements and functional test. Each Rows method asks the base class for rows by
 * number, and the matching Cells override turns a row number into cells through a switch, so the
 * numbers used in the two places must agree. The constructor sets a flag once from which
 * visual-inspection columns are empty, and CreateVisualInspectionRow reads that flag later to
 * blank some answers. The measurement and functional-test Rows methods also add their row count
 * times Wysokosc_Wiersza to the shared wielkosc total.
 */
namespace PAT.Raport
{
	using System;
	using System.Collections.Generic;
	using PAT.Dane;

	/// <summary>
	/// Description of N13v2.
	/// </summary>	
	class N13v2 : N1v2
	{
		// 047235
		private bool _isDataDownloadedFromOmegaMeter;

		/// <summary>
		/// Starts as true and is overwritten in the constructor. CreatePomiaryTableRows reads it to
		/// decide whether rows 11 and 12 are added.
		/// </summary>
		private bool CzyTestFunkcjonalny = true; 


		/// <summary>
		/// All arguments go unchanged to N1v2 first, so dane_badania is already set when the column
		/// checks below run.
		/// </summary>
		public N13v2(bool _demo, bool hideResults, bool _czy_czarno_bialy, System.Data.DataRow _dane_badania, DeviceInfo _dane_narzedzia, string _pomiarowiec, string _zleceniodawca, bool _czytestfunkcjonalny, string norma)
			: base(_demo, hideResults, _czy_czarno_bialy, _dane_badania, _dane_narzedzia, _pomiarowiec, _zleceniodawca, _czytestfunkcjonalny, norma)		
		{
			CzyTestFunkcjonalny = _czytestfunkcjonalny;

			// DataRow.ToString on a DBNull gives an empty string, so a null column and an empty
			// column both count as missing here.
			bool isPOMWOSPWOGBZNull = string.IsNullOrEmpty(dane_badania["POM_WO_SPWOGBZ"].ToString());
			bool isPOMWOSIBZ1NULL = string.IsNullOrEmpty(dane_badania["POM_WO_SIBZ_1"].ToString());
			bool isPOMWOSPWOGBZ1NULL = string.IsNullOrEmpty(dane_badania["POM_WO_SPWOGBZ_1"].ToString());
			bool isPOMWOINNENULL = string.IsNullOrEmpty(dane_badania["POM_WO_INNE"].ToString());

			// 047235 - ustalenie czy dane zostały przesłane z Omegi
			if (isPOMWOSPWOGBZNull)
			{
				// The flag becomes true only when POM_WO_SPWOGBZ, POM_WO_SIBZ_1 and
				// POM_WO_SPWOGBZ_1 are all empty and POM_WO_INNE holds a value. For example, "",
				// "", "" and "True" gives true and returns early. If any of the first three has a
				// value, control falls through.
				if (isPOMWOSIBZ1NULL)
				{
					if (isPOMWOSPWOGBZ1NULL && !isPOMWOINNENULL)
					{
						_isDataDownloadedFromOmegaMeter = true;
						return;
					}
				}
			}

			// Every combination other than the one above leaves the flag false, either through
			// this assignment or through the field's default.
			if (isPOMWOINNENULL)
				_isDataDownloadedFromOmegaMeter = false;
		}


		/// <summary>
		/// Metoda wytwarza dane potrzebne do utworzenia wierszy tabeli "Ogledziny".
		/// </summary>
		/// <returns>Wiersze tabeli "Ogledziny".</returns>
		protected override Rdl.TableRowsType CreateOgledzinyTableRows()
		{
			// Requests exactly five rows in a fixed order: row 1 is the heading, and rows 2 to 5
			// show the four inspection columns in the order handled by CreateOgledzinyTableCells.
			Rdl.TableRowsType tableRows = new Rdl.TableRowsType();

			List<Rdl.TableRowType> tableRow = new List<Rdl.TableRowType>();

			tableRow.Add(CreateOgledzinyTableRow(1));
			tableRow.Add(CreateOgledzinyTableRow(2));
			tableRow.Add(CreateOgledzinyTableRow(3));
			tableRow.Add(CreateOgledzinyTableRow(4));
			tableRow.Add(CreateOgledzinyTableRow(5));

			tableRows.TableRow = tableRow.ToArray();

			return tableRows;
		}	


		/// <summary>
		/// Metoda wytwarza dane potrzebne do utworzenia komórek wiersza tabeli "Ogledziny".
		/// </summary>
		/// <returns>Komórki wiersza tabeli "Ogledziny".</returns>
		protected override Rdl.TableCellsType CreateOgledzinyTableCells(int numer_wiersza)
		{
			// These locals are passed by ref into CreateVisualInspectionRow, which overwrites
			// both. Each call of this method starts them fresh, so no value carries over from one
			// row to the next.
			string wartosc = "";

			Rdl.TableCellsType tableCells = new Rdl.TableCellsType();

			string fontfamily = "Arial";

			switch (numer_wiersza)
			{
				// The heading row has a single bold cell, one point larger than Report.FontSize,
				// with a light background chosen from the black-and-white setting.
				case 1:
					// nazwy kolumn
					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell( 2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikiOgledzin", "WynikiOgledzin!!!"),
						                Report.CreateStyle(null,ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy),null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,(Report.FontSize+1) +"pt"))
					};
					
					break;
					
				case 2:
					CreateVisualInspectionRow("POM_WO_SPWOGBZ", ref wartosc, tableCells, ref fontfamily, "None");
					break;

				case 3:
					CreateVisualInspectionRow("POM_WO_SPWOGBZ_1", ref wartosc, tableCells, ref fontfamily, "None");
					break;

				case 4:
					CreateVisualInspectionRow("POM_WO_SIBZ_1", ref wartosc, tableCells, ref fontfamily, "None");
					break;

				case 5:
					// Only this last row passes "Solid" as the bottom border, which closes the
					// table; rows 2 to 4 pass "None".
					CreateVisualInspectionRow("POM_WO_INNE", ref wartosc, tableCells, ref fontfamily, "Solid");
					break;
			}

			return tableCells;
		}
		
		/// <summary>
		/// Writes two cells into tableCells: the label, read from the "N00" language section with
		/// field+"!!!" as the fallback, and the result text. The result is chosen from the column's
		/// boolean value.
		/// </summary>
		void CreateVisualInspectionRow(string field, ref string wartosc, Rdl.TableCellsType tableCells, ref string fontfamily, string BottomBorder)
		{
			bool czy_spelnione = false;
			
			// Boolean.TryParse accepts "True" or "False" in any case, with surrounding spaces.
			// "true" maps to Positive and "false" to Negative; empty text or any other text maps
			// to Neutral.
			if(Boolean.TryParse(dane_badania[field].ToString(), out czy_spelnione))
			{
				if(czy_spelnione) wartosc = KlasaBazowaRaportowv2.ResultStrings.Positive;
				else wartosc = KlasaBazowaRaportowv2.ResultStrings.Negative;
				fontfamily = "Arial";
			}
			else
			{
				wartosc = KlasaBazowaRaportowv2.ResultStrings.Neutral;
				fontfamily = "Arial";
			}
			// For records flagged in the constructor, every inspection row except POM_WO_INNE
			// shows an empty value. For example, row 2 would otherwise show Neutral for its empty
			// column, but prints nothing.
			if(_isDataDownloadedFromOmegaMeter && field != "POM_WO_INNE") wartosc = "";
			
			// The value cell is right-aligned and four points larger than Report.FontSize, in the
			// font family set above.
			tableCells.TableCell = new Rdl.TableCellType[]
			{
				CreateTableCell( 0, Numeracja_Komorek, Program.Lang.ReadString("N00", field, field+"!!!"),
				                Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("None",BottomBorder,"Solid","None"),null,null,null)),
				CreateTableCell( 0, Numeracja_Komorek, wartosc,
				                Report.CreateStyle(fontfamily,null,"Right",null,null,Report.Obramowanie("None",BottomBorder,"None","Solid"),null,null,(Report.FontSize + 4)+"pt"))
			};
		}


		/// <summary>
		/// Metoda wytwarza dane potrzebne do utworzenia wierszy tabeli "Pomiary".
		/// </summary>
		/// <returns>Wiersze tabeli "Pomiary".</returns>
		public override Rdl.TableRowsType CreatePomiaryTableRows()
		{
			// Row order: heading 1, then 2, then 19 (only when IsRenlalorProgramInstance is set),
			// then 4, 5, 14 to 18, then 11 and 12 (only when CzyTestFunkcjonalny is set), and
			// finally 13. Rows 3 and 6 to 10 are never requested here. At most 13 rows are built.
			Rdl.TableRowsType tableRows = new Rdl.TableRowsType();
			List<Rdl.TableRowType> tableRow = new List<Rdl.TableRowType>();

			tableRow.Add(base.CreatePomiaryTableRow(1));
			tableRow.Add(base.CreatePomiaryTableRow(2));
			if(Program.IsRenlalorProgramInstance)
			{
				tableRow.Add(base.CreatePomiaryTableRow(19));
			}
			tableRow.Add(base.CreatePomiaryTableRow(4));
			tableRow.Add(base.CreatePomiaryTableRow(5));
			tableRow.Add(base.CreatePomiaryTableRow(14));
			tableRow.Add(base.CreatePomiaryTableRow(15));
			tableRow.Add(base.CreatePomiaryTableRow(16));
			tableRow.Add(base.CreatePomiaryTableRow(17));
			tableRow.Add(base.CreatePomiaryTableRow(18));
			
			if(CzyTestFunkcjonalny) 
			{
				tableRow.Add(base.CreatePomiaryTableRow(11));
				tableRow.Add(base.CreatePomiaryTableRow(12));
			}
			tableRow.Add(base.CreatePomiaryTableRow(13));
			
			// When HideEmptyResults is set, the list is replaced by the result of ClearNullsLOL
			// before it is stored and counted. The height added below therefore matches the rows
			// actually kept.
			if(HideEmptyResults) tableRow = ClearNullsLOL(tableRow);
			tableRows.TableRow = tableRow.ToArray();

			// For example, with neither flag set and nothing removed, 10 rows are built and
			// wielkosc grows by 10 × Wysokosc_Wiersza.
			wielkosc += Wysokosc_Wiersza * tableRow.Count;

			return tableRows;
		}
		
		/// <summary>
		/// Builds three cells: the label, the value from GetFunctionalValue(mw), and an empty third
		/// cell. Only the label key differs between the branches.
		/// </summary>
		protected void RenlalorZERow(Rdl.TableCellsType tableCells, string mw)
		{
			// ToLower makes the meter-name match case-insensitive. On a match, the label is looked
			// up under mw with a suffix, but the fallback text stays mw+"!!!".
			if(base.GetFunctionalValue("POM_MIERNIK").ToLower().Contains("metrel"))
			{
				tableCells.TableCell = new Rdl.TableCellType[]
				{
					CreateTableCell( 0, Numeracja_Komorek, Program.Lang.ReadString("N00", mw+"_Metrel", mw+"!!!"),
					                Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,null)),
					CreateTableCell( 0, Numeracja_Komorek, GetFunctionalValue(mw),
					                Report.CreateStyle("Arial",null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,null)),
					CreateTableCell( 2, Numeracja_Komorek, "",
					                Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,null))
				};
			}
			else
			{
				tableCells.TableCell = new Rdl.TableCellType[]
				{
					CreateTableCell( 0, Numeracja_Komorek, Program.Lang.ReadString("N00", mw, mw+"!!!"),
					                Report.CreateStyle(null,null,null,"Bold",null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,null)),
					CreateTableCell( 0, Numeracja_Komorek, GetFunctionalValue(mw),
					                Report.CreateStyle("Arial",null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,null)),
					CreateTableCell( 2, Numeracja_Komorek, "",
					                Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"),null,null,null))
				};
			}
		}

		/// <summary>
		/// Metoda wytwarza dane potrzebne do utworzenia komórek wiersza tabeli "Pomiary".
		/// </summary>
		/// <returns>Komórki wiersza tabeli "Pomiary".</returns>
		public override Rdl.TableCellsType CreatePomiaryTableCells(int numer_wiersza)
		{
			// fontFamily and gw are used only by case 19. Unknown row numbers return cells with
			// TableCell left unset.
			Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
			string fontFamily, gw;

			switch (numer_wiersza)
			{
				// The heading has four columns (measurement, result, limit, OK), which line up
				// with the four cells that MW_GW_Row builds.
				case 1:
					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Pomiary", "Pomiary!!!"),
						                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, (Report.FontSize+1) +  "pt")),
						CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "WynikPomiaru", "WynikPomiaru!!!"),
						                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, (Report.FontSize+1) + "pt")),
						CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "Limit", "Limit!!!"),
						                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, (Report.FontSize+1) + "pt")),
						CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "OK", "OK!!!"),
						                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, (Report.FontSize+1) + "pt"))
					};
					
					break;

				case 2:
					MW_GW_Row(tableCells, "POM_MW_RSL", "POM_GW_RSL");
					break;

				case 4:
					MW_GW_Row(tableCells, "POM_MW_RISO", "POM_GW_RISO");
					break;
					
				case 5:
					MW_GW_Row(tableCells, "POM_MW_EGA", "POM_GW_EGA");
					break;
				
				case 11:
					// When IsRenlalorProgramInstance is set, the ZE row uses RenlalorZERow's
					// three-cell layout instead of MW_Row.
					if(Program.IsRenlalorProgramInstance)
					{
						RenlalorZERow(tableCells, "POM_MW_ZE");
					}
					else
					{
						MW_Row(tableCells, "POM_MW_ZE");
					}
					break;
					
				case 12:
					MW_Row(tableCells, "POM_MW_T");
					break;

				case 13:
					CK_Row("POM_TF_IecCordTest", tableCells);
					break;

				case 14:
					MW_GW_Row(tableCells, "POM_MW_FlashTest", "POM_GW_FlashTest");
					break;

				case 15:
					MW_GW_Row(tableCells, "POM_MW_ClampCurrentTest", "POM_GW_ClampCurrentTest");
					break;

				case 16:
					MW_GW_Row(tableCells, "POM_MW_EarthBondTest1", "POM_GW_EarthBondTest1");
					break;

				case 17:
					MW_GW_Row(tableCells, "POM_MW_InsulationTestProbe", "POM_GW_InsulationTestProbe");
					break;

				case 18: // Added 2019-07-17
					MW_GW_Row(tableCells, "POM_MW_SubLeakageTestProbe", "POM_GW_SubLeakageTestProbe");
					break;

				// The limit here is the fixed text "<40ms" rather than a column. The stored
				// POM_MW_RCDt text and this limit are passed to Measurements.CheckResult to get
				// the verdict.
				case 19:
					fontFamily = "Arial";
					gw = "<40ms";

					var RCD_Time= Measurements.CheckResult(dane_badania["POM_MW_RCDt"].ToString(),gw);

					// The out parameter overwrites the "Arial" set above, so the verdict cell
					// always uses the font that ZwrocCourierNew picks.
					RCD_Time=KlasaBazowaRaportowv2.ZwrocCourierNew(RCD_Time,out fontFamily);

					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_MW_RCDt", "POM_MW_RCDt!!!"),
						                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
						CreateTableCell(0, Numeracja_Komorek, dane_badania["POM_MW_RCDt"].ToString(),
						                Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
						CreateTableCell(0, Numeracja_Komorek, gw,
						                Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
						CreateTableCell(0, Numeracja_Komorek, RCD_Time, 
						                Report.CreateStyle(fontFamily,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
					};
					break;
			}
			return tableCells;
		}

		/// <summary>
		/// Builds two cells: the label (first argument 3) and the stored value. The value is shown
		/// four points larger than Report.FontSize, in the font that ZwrocCourierNew returns.
		/// </summary>
		void CK_Row(string param, Rdl.TableCellsType tableCells)
		{
			string fontFamily = "Arial";

			string mw_rslt = dane_badania[param].ToString();
			mw_rslt = ZwrocCourierNew(mw_rslt, out fontFamily);

			tableCells.TableCell = new Rdl.TableCellType[]
			{
				CreateTableCell( 3, Numeracja_Komorek, Program.Lang.ReadString("N00", param, param+"!!!"),
				                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
				CreateTableCell( 0, Numeracja_Komorek, mw_rslt,
				                Report.CreateStyle(fontFamily,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, (Report.FontSize + 4) +"pt"))
			};
		}
		
		
		/// <summary>
		/// Metoda wytwarza dane potrzebne do utworzenia wierszy tabeli "Test funkcjonalny".
		/// </summary>
		/// <returns>Wiersze tabeli "Test funkcjonalny".</returns>
		public override Rdl.TableRowsType CreateTestFunkcjonalnyTableRows()
		{
			// Only rows 2 and 3 are requested. The switch also handles the heading row 1 and rows
			// 4 to 7, but this method does not use them. Height grows by 2 × Wysokosc_Wiersza.
			Rdl.TableRowsType tableRows = new Rdl.TableRowsType();
			List<Rdl.TableRowType> tableRow = new List<Rdl.TableRowType>();

			tableRow.Add(base.CreateTestFunkcjonalnyTableRow(2));
			tableRow.Add(base.CreateTestFunkcjonalnyTableRow(3));
			
			tableRows.TableRow = tableRow.ToArray();

			wielkosc += Wysokosc_Wiersza * tableRow.Count;

			return tableRows;
		}

		/// <summary>
		/// Metoda wytwarza dane potrzebne do utworzenia komórek wiersza tabeli "Test funkcjonalny".
		/// </summary>
		/// <returns>Komórki wiersza tabeli "Test funkcjonalny".</returns>
		public override Rdl.TableCellsType CreateTestFunkcjonalnyTableCells(int numer_wiersza)
		{
			Rdl.TableCellsType tableCells = new Rdl.TableCellsType();
			// Shared by cases 2 and 3 and overwritten through the out parameter of
			// ZwrocCourierNew. Cases 5 to 7 declare their own font locals instead.
			string fontfamily = "Arial";

			switch (numer_wiersza)
			{
				case 1:
					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "TestFunkcjonalny", "TestFunkcjonalny!!!"),
						                Report.CreateStyle(null, ProgramVisualStyle.GetRaportJasnyKolor(Report.czy_czarno_bialy), "Center", "Bold", null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, (Report.FontSize+1) +  "pt")),
					};
					
					break;

				case 2:

					// When IsRenlalorProgramInstance is set, this row gets a light background,
					// bold text five points larger than Report.FontSize, and custom border widths.
					// The other branch uses default styling.
					if(Program.IsRenlalorProgramInstance)
					{
						var backgroundColor="#F0F8FF";
	
						string mw_rslt = dane_badania["POM_TF_TUZWP"].ToString();
						mw_rslt = ZwrocCourierNew(mw_rslt, out fontfamily);
	
						var customBorderThickness = new Rdl.BorderColorStyleWidthType();

						// 2pt border for the very bottom
						customBorderThickness.Items = new object[]{ "4pt","2pt","4pt","4pt" };
						// Items and ItemsElementName are parallel arrays: width i applies to edge
						// i. That gives Top 4pt, Bottom 2pt, Left 4pt and Right 4pt, so reordering
						// one array without the other moves the widths to different edges.
						customBorderThickness.ItemsElementName = new[] { Rdl.ItemsChoiceType3.Top,Rdl.ItemsChoiceType3.Bottom,Rdl.ItemsChoiceType3.Left,Rdl.ItemsChoiceType3.Right };


						tableCells.TableCell = new Rdl.TableCellType[]
						{
							CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TUZWP", "POM_TF_TUZWP!!!"),
							                Report.CreateStyle(null,backgroundColor,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","None"), null, customBorderThickness, (Report.FontSize+5) +"pt")),
							CreateTableCell(0, Numeracja_Komorek, mw_rslt,
							                Report.CreateStyle(fontfamily,backgroundColor,"Center","Bold",null,Report.Obramowanie("Solid","Solid","None","Solid"), null, customBorderThickness, (Report.FontSize+5) +"pt"))
						};
					}
					else
					{
						string mw_rslt = dane_badania["POM_TF_TUZWP"].ToString();
						mw_rslt = ZwrocCourierNew(mw_rslt, out fontfamily);
	
						tableCells.TableCell = new Rdl.TableCellType[]
						{
							CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TUZWP", "POM_TF_TUZWP!!!"),
							                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","None"), null, null, null)),
							CreateTableCell(0, Numeracja_Komorek, mw_rslt,
							                Report.CreateStyle(fontfamily,null,"Center",null,null,Report.Obramowanie("Solid","Solid","None","Solid"), null, null, Report.FontSize +"pt"))
						};
					}
					break;

				case 3:
					// A separate name is needed here. The switch block is one declaration space
					// that encloses the mw_rslt locals in case 2, so declaring mw_rslt again here
					// would not compile.
					string mw_rslt2 = dane_badania["POM_TF_TFUP"].ToString();
					mw_rslt2 = ZwrocCourierNew(mw_rslt2, out fontfamily);

					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell( 0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_TFUP", "POM_TF_TFUP!!!"),
						                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("None","Solid","Solid","None"), null, null, null)),
						CreateTableCell( 0, Numeracja_Komorek, mw_rslt2,
						                Report.CreateStyle(fontfamily,null,"Center",null,null,Report.Obramowanie("None","Solid","None","Solid"), null, null, Report.FontSize+"pt"))
					};
					
					break;

				case 4:
					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell( 2, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "SMPBTMBWU", "SMPBTMBWU!!!"),
						                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","None","Solid","Solid"), null, null, null))
					};
					
					break;

				case 5:
					// Cases 5 to 7 read their column through SafelyGetDaneBadaniaValue instead of
					// the dane_badania indexer used by the other cases. Each case has its own font
					// local, because switch sections share scope.
					string fontfamily_zp_czas_odpowiedzi = "Arial";

					var zp_czas_odpowiedzi = SafelyGetDaneBadaniaValue("POM_TF_ZP", dane_badania);
					zp_czas_odpowiedzi = ZwrocCourierNew(zp_czas_odpowiedzi, out fontfamily_zp_czas_odpowiedzi);

					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell( 0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_ZP", "POM_TF_ZP!!!"),
						                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("None","None","Solid","None"), null, null, null)),
						CreateTableCell( 0, Numeracja_Komorek, zp_czas_odpowiedzi,
						                Report.CreateStyle(fontfamily_zp_czas_odpowiedzi,null,"Center",null,null,Report.Obramowanie("None","None","None","Solid"), null, null, Report.FontSize+"pt"))
					};
					break;

				case 6:
					string fontfamily_zp_czas_odpowiedzi_enabled = "Arial";

					var zp_czas_odpowiedzi_enabled = SafelyGetDaneBadaniaValue("POM_TF_ZPE", dane_badania);
					zp_czas_odpowiedzi_enabled = ZwrocCourierNew(zp_czas_odpowiedzi_enabled, out fontfamily_zp_czas_odpowiedzi_enabled);

					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell( 0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_ZPE", "POM_TF_ZPE!!!"),
						                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("None","None","Solid","None"), null, null, null)),
						CreateTableCell( 0, Numeracja_Komorek, zp_czas_odpowiedzi_enabled,
						                Report.CreateStyle(fontfamily_zp_czas_odpowiedzi_enabled,null,"Center",null,null,Report.Obramowanie("None","None","None","Solid"), null, null, Report.FontSize+"pt"))
					};
					break;
					
				case 7:
					string fontfamily_zm_czas_odpowiedzi = "Arial";

					var zm_czas_odpowiedzi = SafelyGetDaneBadaniaValue("POM_TF_ZM", dane_badania);
					zm_czas_odpowiedzi = ZwrocCourierNew(zm_czas_odpowiedzi, out fontfamily_zm_czas_odpowiedzi);

					tableCells.TableCell = new Rdl.TableCellType[]
					{
						CreateTableCell( 0, Numeracja_Komorek, Program.Lang.ReadString("N00", "POM_TF_ZM", "POM_TF_ZM!!!"),
						                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("None","Solid","Solid","None"), null, null, null)),
						CreateTableCell( 0, Numeracja_Komorek, zm_czas_odpowiedzi,
						                Report.CreateStyle(fontfamily_zm_czas_odpowiedzi,null,"Center",null,null,Report.Obramowanie("None","Solid","None","Solid"), null, null, Report.FontSize+"pt"))
					};
					break;
			}

			return tableCells;
		}
		
		/// <summary>
		/// Builds four cells for a measurement: the label, the raw measured text from column mw,
		/// the raw limit text from column gw, and the verdict. For example, "POM_MW_RISO" is paired
		/// with "POM_GW_RISO".
		/// </summary>
		void MW_GW_Row(Rdl.TableCellsType tableCells, string mw, string gw)
		{
			string fontFamily = "Arial";

			// Both columns must exist in dane_badania, since the DataRow indexer throws for an
			// unknown column name. The verdict then passes through ZwrocCourierNew, which also
			// sets the verdict cell's font.
			string rezultat = Measurements.CheckResult(dane_badania[mw].ToString(), dane_badania[gw].ToString());
			rezultat = ZwrocCourierNew(rezultat, out fontFamily);

			tableCells.TableCell = new Rdl.TableCellType[]
			{
				CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", mw, mw + "!!!"),
				                Report.CreateStyle(null,null,null,"Bold",null, Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
				CreateTableCell(0, Numeracja_Komorek, dane_badania[mw].ToString(),
				                Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
				CreateTableCell(0, Numeracja_Komorek, dane_badania[gw].ToString(),
				                Report.CreateStyle(null,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null)),
				CreateTableCell(0, Numeracja_Komorek, rezultat,
				                Report.CreateStyle(fontFamily,null,"Center",null,null,Report.Obramowanie("Solid","Solid","Solid","Solid"), null, null, null))
			};
		}
	}
}
