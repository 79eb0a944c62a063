/*
 * Builds a landscape RDL table report of the tools in a DataSet and returns it serialized as XML
 * in a MemoryStream. Each Tworz overload sets the static _defaultList flag and the static Report
 * options, loads table 0 (one row per tool) and table 1 (measurements), then calls CreateRaport.
 * The column layout comes either from the fixed columns array or from the visible grid columns.
 * The column widths, header rows, data cells and cell spans all follow that same array. Row
 * heights are summed into wielkosc and then added to Report.Top, so the legend lands below the
 * table.
 */
using PAT.Raport;
using Rdl;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PAT.Wydruk
{
	internal class TestedDevicesGenerator : KlasaBazowaRaportowv2
	{
		/// <summary>
		/// Page geometry in millimetres, A4 landscape. With 10 mm margins the printable width is
		/// 297 - 10 - 10 = 277 mm, which CreateRaport emits as the body Width and
		/// CreateTableColumns divides among the columns.
		/// </summary>
		private static int szerokosc_strony = 297;
		private static int wysokosc_strony = 210;
		private static int margines_top = 10;

		private static int margines_left = 10;
		private static int margines_right = 10;
		private static int margines_bottom = 10;

		/// <summary>
		/// Static, so the last Tworz call decides the layout read by every instance method: true
		/// gives the fixed eight-column layout, false the layout built from grid columns.
		/// </summary>
		private static bool _defaultList = false;

		/// <summary>
		/// Table 0 of the input DataSet; each row becomes one detail row, and its NAZk_1_ID value
		/// is the key used for every measurement lookup.
		/// </summary>
		private DataTable lista_narzedzi;
		private DataTable lastMeasurements;
		string wykonawca;
		string zleceniodawca;

		public TestedDevicesGenerator() { }
		/// <summary>
		/// Builds the column list from the grid: RowNumber first, then every visible column except
		/// Image and NAZ_EmailDate, in the collection's order. Each name other than
		/// LastMeasurementDate and LastMeasurementResult must exist in table 0, because
		/// CreateTableDetailsCells reads it straight from the tool row.
		/// </summary>
		public TestedDevicesGenerator(DataGridViewColumnCollection columnsList) {
			_toolsReportColumnsList = columnsList;
			List<string> columnsName = new List<string>();
			columnsName.Add("RowNumber");

			foreach (DataGridViewColumn column in columnsList)
			{
				if (column.Visible && column.Name != "Image" && column.Name != "NAZ_EmailDate")
					columnsName.Add(column.Name);
			}
			columns = columnsName.ToArray();
		}

		private DataGridViewColumnCollection _toolsReportColumnsList;

		/// <summary>
		/// Default layout, kept when the parameterless constructor runs. Its eight names give the
		/// header captions and line up one to one with the eight cells built in the default branch
		/// of CreateTableDetailsCells.
		/// </summary>
		private string[] columns = new string[] {"RowNumber", "NAZ_Nazwa","NAZ_NumerSeryjny", "NAZ_NumerEwidencyjny","POM_DataPomiaru2" ,"NAZ_DataKolejnegoBadania",
			"POM_TF_TUZWP",
			"WYD_Nazwa" };

		/// <summary>
		/// Grid-driven entry point. Returns null when CreateRaport yields null or when anything in
		/// building or serializing throws; the exception is logged. On success the stream position
		/// is left at the end of the written XML.
		/// </summary>
		public static MemoryStream Tworz(bool _demo, bool printLastMeasurements, bool _czy_czarnobialy, DataSet _lista_narzedzi ,string _wykonawca, string _zleceniodawca, DataGridViewColumnCollection columnsList)
		{
			// Must be set before CreateRaport, since the column widths, detail cells and
			// measurement row all branch on it.
			_defaultList = false;
			var reportStream = new MemoryStream();
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(Rdl.Report));
			try
			{
				TestedDevicesGenerator _GeneratorRaportu = new TestedDevicesGenerator(columnsList);
				// These Report settings are static and stay in effect after this call.
				// CreateRaport reads demo, the header captions read the colour flag, and
				// CreateTableDetailsRows reads PrintLastMeasurementOrder.
				Report.demo = _demo;
				_GeneratorRaportu.lista_narzedzi = _lista_narzedzi.Tables[0];
				// Table 1 is searched by NAZ_ID when looking up dates, results and the readings
				// printed in CreateLastMeasurementCells.
				_GeneratorRaportu.lastMeasurements = _lista_narzedzi.Tables[1];
				_GeneratorRaportu.wykonawca = _wykonawca;
				_GeneratorRaportu.zleceniodawca = _zleceniodawca;
				Report.czy_czarno_bialy = _czy_czarnobialy;
				Report.PrintLastMeasurementOrder = printLastMeasurements;

				Rdl.Report report = _GeneratorRaportu.CreateRaport();
				if (report != null)
				{
					xmlSerializer.Serialize(reportStream, report);
				}
				else
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				Logger.LogError(ex);
				return null;
			}
			return reportStream;
		}

		/// <summary>
		/// Fixed-layout entry point with the same flow and null-on-failure rules as the other
		/// overload; the column array stays at its eight defaults.
		/// </summary>
		public static MemoryStream Tworz(bool _demo, bool printLastMeasurements,bool _czy_czarnobialy, DataSet _lista_narzedzi, string _wykonawca, string _zleceniodawca)
		{
			_defaultList = true;
			var reportStream = new MemoryStream();
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(Rdl.Report));
			try
			{
				TestedDevicesGenerator _GeneratorRaportu = new TestedDevicesGenerator();
				Report.demo = _demo;
				_GeneratorRaportu.lista_narzedzi = _lista_narzedzi.Tables[0];
				_GeneratorRaportu.lastMeasurements = _lista_narzedzi.Tables[1];
				_GeneratorRaportu.wykonawca = _wykonawca;
				_GeneratorRaportu.zleceniodawca = _zleceniodawca;
				Report.czy_czarno_bialy = _czy_czarnobialy;
				Report.PrintLastMeasurementOrder = printLastMeasurements;

				Rdl.Report report = _GeneratorRaportu.CreateRaport();
				if (report != null)
				{
					xmlSerializer.Serialize(reportStream, report);
				}
				else
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				Logger.LogError(ex);
				return null;
			}
			return reportStream;
		}

		protected override Rdl.Report CreateRaport()
		{
			// Resets the vertical cursor so the table starts at the top of the body; CreateTable
			// and CreateItems then move it down.
			Report.Top = 0;

			Rdl.Report report = new Rdl.Report();


			List<object> itms = new List<object>();
			List<ItemsChoiceType37> itmsentype = new List<ItemsChoiceType37>();

			// Items and ItemsElementName are parallel arrays. Each Add pair keeps an element name
			// at the same index as its value, which is how XmlSerializer picks the RDL element for
			// each entry.
			itms.Add(CreateDataSources()); itmsentype.Add(ItemsChoiceType37.DataSources);
			itms.Add(CreateBody()); itmsentype.Add(ItemsChoiceType37.Body);
			itms.Add(CreateDataSets()); itmsentype.Add(ItemsChoiceType37.DataSets);
			// Body width is 297 - 10 - 10 = 277, written as 277mm.
			itms.Add(szerokosc_strony - margines_left - margines_right + "mm"); itmsentype.Add(ItemsChoiceType37.Width);
			itms.Add(szerokosc_strony+"mm"); itmsentype.Add(ItemsChoiceType37.PageWidth);
			itms.Add(wysokosc_strony+"mm"); itmsentype.Add(ItemsChoiceType37.PageHeight);
			itms.Add(margines_left+"mm"); itmsentype.Add(ItemsChoiceType37.LeftMargin);
			itms.Add(margines_right + "mm"); itmsentype.Add(ItemsChoiceType37.RightMargin);
			itms.Add(margines_top + "mm"); itmsentype.Add(ItemsChoiceType37.TopMargin);
			itms.Add(margines_bottom + "mm"); itmsentype.Add(ItemsChoiceType37.BottomMargin);
			itms.Add(CreatePageFooter()); itmsentype.Add(ItemsChoiceType37.PageFooter);
			if (Report.demo) { itms.Add(CreateEmbeddedImages()); itmsentype.Add(ItemsChoiceType37.EmbeddedImages); }
			report.Items = itms.ToArray();
			report.ItemsElementName = itmsentype.ToArray();
			return report;
		}

		public override object[] CreateItems()
		{
			List<object> iElementy = new List<object>();
			iElementy.Add(CreateTable());
			// Leaves a 1 mm gap between the table and the legend; CreateTable has already added
			// the table height to Report.Top.
			Report.Top += 1;
			StyleType iStyle = Report.CreateStyle("Courier New", null, "Left", null, null, Report.Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null);
			// displayX is false, so only the (+) and (-) legend lines are printed.
			CreateReportShortLegend(ref iElementy, iStyle, false);
			return iElementy.ToArray();
		}

		/// <summary>
		/// Named DummyDataSet, the same name CreateTable gives as the table's DataSetName. The
		/// table cells hold literal text built in this class.
		/// </summary>
		protected override DataSetType CreateDataSet()
		{
			return new DataSetType()
			{
					Name = "DummyDataSet",
				Items = new Object[] {
				CreateQuery(),
				CreateFields()
				}
			};
		}


		public override TableType CreateTable()
		{
			// wielkosc is reset here and grows as the header and detail rows are built inside the
			// Items array below. Afterwards Report.Top advances by the full table height.
			wielkosc = 0;
			TableType table = new TableType();

			table.Name = "Tabela";
			// The table sits at the current Report.Top and 0 mm from the left, with a fixed 150mm
			// width. Items and ItemsElementName must keep the same order.
			table.Items = new Object[] { CreateTableColumns(), CreateTableHeader(), CreateTableDetails(), "DummyDataSet", Report.Top + "mm", 0 + "mm" ,"150mm"};
			table.ItemsElementName = new ItemsChoiceType21[] { ItemsChoiceType21.TableColumns, ItemsChoiceType21.Header, ItemsChoiceType21.Details, ItemsChoiceType21.DataSetName, ItemsChoiceType21.Top, ItemsChoiceType21.Left, ItemsChoiceType21.Width };
			Report.Top += wielkosc;
			return table;
		}

		protected override TableColumnsType CreateTableColumns()
		{
			TableColumnsType tableColumns = new TableColumnsType();
			List<TableColumnType> tableColumnsList = new List<TableColumnType>();
			// Grid layout: the first two columns get fixed widths of 7 mm and 5 mm, and the rest
			// share 277 - 7 - 5 - 1 = 264 mm with integer division. With six names in columns,
			// each of the other four gets 264 / 4 = 66 mm.
			if (!_defaultList)
			{
				var rowNumArea = 7;
				var ogolemLastMeasurementWidth = 5;
				tableColumnsList.Add(CreateTableColumn(rowNumArea));
				tableColumnsList.Add(CreateTableColumn(ogolemLastMeasurementWidth));
				int width = (szerokosc_strony - margines_left - margines_right - rowNumArea - ogolemLastMeasurementWidth- 1) / (columns.Length - 2);
				for (var i = 2; i < columns.Length ; i++)
				{
					tableColumnsList.Add(CreateTableColumn(width));
				}
			}
			else
			{
				// Default layout: 7 mm goes to the row number, and the other seven columns share
				// 277 - 7 - 1 = 269 mm. Each gets 269 / 7 = 38 mm, leaving 3 mm unused.
				var rowNumArea = 7;
				tableColumnsList.Add(CreateTableColumn(rowNumArea));
				int width = (szerokosc_strony - margines_left - margines_right - rowNumArea - 1) / (columns.Length - 1);
				for (var i = 1; i < columns.Length; i++)
				{
					tableColumnsList.Add(CreateTableColumn(width));
				}
			}
			tableColumns.TableColumn = tableColumnsList.ToArray();
			return tableColumns;
		}
		protected override DetailsType CreateTableDetails()
		{
			return new DetailsType()
			{
				Items = new object[]
				{
				CreateTableDetailsRows()
				}
			};
		}
		protected override TableRowsType CreateTableDetailsRows()
		{
			TableRowsType tableDetailRows = new TableRowsType();
			List<TableRowType> tableDetailsRowsList = new List<TableRowType>();

			// One detail row per tool. When PrintLastMeasurementOrder is set, each one is followed
			// by a measurement row, so five tools give ten rows.
			for (int j=0; j < lista_narzedzi.Rows.Count; j++)
			{
				TableRowType tableDetailRow = CreateTableDetailsRow(j);
				tableDetailsRowsList.Add(tableDetailRow);
				if (Report.PrintLastMeasurementOrder)
				{
					TableRowType lastMeasurement = CreateLastMeasuremntRow(j);
					tableDetailsRowsList.Add(lastMeasurement);
				}
			}

			tableDetailRows.TableRow = tableDetailsRowsList.ToArray();
			// Every row has height Wysokosc_Wiersza, so the detail block adds that height times
			// the row count to wielkosc.
			wielkosc += Wysokosc_Wiersza * tableDetailsRowsList.Count;
			return tableDetailRows;
		}

		private TableRowType CreateLastMeasuremntRow(int rowNum)
		{
			var row = new TableRowType();
			row.Items = new Object[] { CreateLastMeasurementCells(rowNum), Wysokosc_Wiersza + "mm" };
			return row;
		}
		/// <summary>
		/// Same look as the ordinary detail textbox but with font size 7. The leading uint item
		/// makes the cell span columnCount columns.
		/// </summary>
		private TableCellType CreateLastMeasurementCell(Object o, uint columnCount)
		{
			TableCellType iTableCell = new TableCellType();

			TextboxType iTextbox = new TextboxType();
			iTextbox.Name = "TableDetailsCellTextbox_" + Numeracja_Komorek;
			var value = o.ToString();
			var styl = new Styl(true);
			styl.TextAlign = "Center";
			styl.KolorObramowania_top = "Silver";
			styl.KolorObramowania_left = "Silver";
			styl.KolorObramowania_right = "Silver";
			styl.KolorObramowania_bottom = "Silver";
			styl.FontSize = 7;
			iTextbox.Items = new Object[] { value, styl.ToStyl(), true };
			iTextbox.ItemsElementName = new ItemsChoiceType14[] { ItemsChoiceType14.Value, ItemsChoiceType14.Style, ItemsChoiceType14.CanGrow };

			ReportItemsType iObjects = new ReportItemsType();
			iObjects.Items = new object[] { iTextbox };

			iTableCell.Items = new Object[] { columnCount, iObjects };
			return iTableCell;
		}
		private TableCellsType CreateLastMeasurementCells(int rowNum)
		{
			var raw = new TableCellsType();
			List<string> usedColumns = new List<string>(); 
			// Only measurement-value columns of table 1 are printed: those whose name contains
			// POM_MW_ or POM_GW_, in table column order.
			for (var i = 0; i < lastMeasurements.Columns.Count; i++)
			{
				var currentColumn = lastMeasurements.Columns[i].ColumnName;
				if (currentColumn.Contains("POM_MW_") || currentColumn.Contains("POM_GW_"))
				{
					usedColumns.Add(currentColumn);
				}
			}
			// The text starts with the label for POM_TF_TUZWP and the translated result. The
			// result is empty when the tool has no measurement row.
			string resultString = Program.Lang.ReadStringFromValue("N00", "POM_TF_TUZWP", "symbol", "") ;
			resultString += ": " +  GetResultOfMeasurement(lista_narzedzi.Rows[rowNum]["NAZk_1_ID"].ToString()) + "  ";

			var toolId = lista_narzedzi.Rows[rowNum]["NAZk_1_ID"].ToString();
			var measurementRow = lastMeasurements.Rows.Cast<DataRow>().FirstOrDefault(r => r["NAZ_ID"].ToString() == toolId);
			foreach (var columnName in usedColumns)
			{
				// The measurement row is found by NAZ_ID. A tool without one shows only its result.
				var pomiar = measurementRow == null ? "" : measurementRow[columnName].ToString().Replace("+", "").Replace(" ", "");

				// Plus signs and spaces are removed first, so a reading of "+ 1.2" prints as 1.2,
				// and a value left empty adds no label at all.
				if (!string.IsNullOrEmpty(pomiar))
				{
					// The column's label loses its /w/ and /m/ markers before it is joined as
					// "label: value" with two trailing spaces.
					var pomiarColumnName = Program.Lang.ReadStringFromValue("N00", columnName, "symbol", "").Replace("/w/", "").Replace("/m/", "");
					resultString += pomiarColumnName + ": " + pomiar + "  ";
				}
			}
				// Line breaks are removed so the whole summary stays on one line of the cell.
				resultString = resultString.Replace("\n","");
			// In either layout the row has one cell spanning every column; the default layout
			// still adds the row but leaves it empty.
			if (!_defaultList)
			{
				raw.TableCell = new TableCellType[1];
				raw.TableCell[0] = CreateLastMeasurementCell(resultString, (uint)columns.Length);
			}
			else
			{
				raw.TableCell = new TableCellType[1];
				raw.TableCell[0] = CreateLastMeasurementCell("", (uint)columns.Length);
			}
			return raw;
		}
		private TableRowType CreateTableDetailsRow(int rowNum)
		{
			TableRowType iTableRow = new TableRowType();
			iTableRow.Items = new Object[] { CreateTableDetailsCells(rowNum), Wysokosc_Wiersza+"mm" };
			return iTableRow;
		}

		private TableCellsType CreateTableDetailsCells(int rowNum)
		{
			TableCellsType iCells = new TableCellsType();
			if (!_defaultList)
			{
				iCells.TableCell = new TableCellType[columns.Length];
				// Cell 0 is the 1-based row number, so the first tool prints 1.
				iCells.TableCell[0] = CreateTableDetailsCell((rowNum+1).ToString());
				// Stays -1 until a LastMeasurementResult column has been passed, so the
				// result-dependent rule below applies only when that column comes before
				// NAZ_DataKolejnegoBadania.
				int lastMeasurementResultColumnIndex = -1;
				for (var i=1; i<columns.Length; i++)
				{
					if (columns[i] == "LastMeasurementDate")
					{
						iCells.TableCell[i] = CreateTableDetailsCell(GetDateOfMeasurement(lista_narzedzi.Rows[rowNum]["NAZk_1_ID"].ToString()));
					}
					else if(columns[i] == "LastMeasurementResult")
					{
						iCells.TableCell[i] = CreateTableDetailsCell(GetResultOfMeasurement(lista_narzedzi.Rows[rowNum]["NAZk_1_ID"].ToString()));
						lastMeasurementResultColumnIndex = i;
					}
					else if(columns[i]=="NAZ_DataKolejnegoBadania")
					{
						if (Program.IsRenlalorProgramInstance && lastMeasurementResultColumnIndex!=-1)
						{
							if(GetResultOfMeasurement(lista_narzedzi.Rows[rowNum]["NAZk_1_ID"].ToString())!="+")
								iCells.TableCell[i] = CreateTableDetailsCell("");//pole nie jest drukowane dla wyników innych niż dodatnie
							else
								iCells.TableCell[i] = CreateTableDetailsCell(GetDateOfNextMeasurement(lista_narzedzi.Rows[rowNum]["NAZ_DataKolejnegoBadania"].ToString()));
						}
						else
						{
							iCells.TableCell[i] = CreateTableDetailsCell(GetDateOfNextMeasurement(lista_narzedzi.Rows[rowNum]["NAZ_DataKolejnegoBadania"].ToString()));
						}
					}
					else
					{
						// Any other name is read from the tool row as is. A name missing from
						// table 0 throws, and Tworz then logs the exception and returns null.
						iCells.TableCell[i] = CreateTableDetailsCell(lista_narzedzi.Rows[rowNum][columns[i]].ToString());
					}
				}
			}
			else
			{
			// Eight cells in the order of the default columns array. The measurement date and
			// result come from table 1; the next-test date comes from the tool row.
			iCells.TableCell = new TableCellType[] { CreateTableDetailsCell((rowNum + 1).ToString()),
				CreateTableDetailsCell(lista_narzedzi.Rows[rowNum]["NAZ_Nazwa"].ToString()) ,
				CreateTableDetailsCell(lista_narzedzi.Rows[rowNum]["NAZ_NumerSeryjny"].ToString()) ,
				CreateTableDetailsCell(lista_narzedzi.Rows[rowNum]["NAZ_NumerEwidencyjny"].ToString()) ,
				CreateTableDetailsCell(GetDateOfMeasurement(lista_narzedzi.Rows[rowNum]["NAZk_1_ID"].ToString())),
				CreateTableDetailsCell(GetDateOfNextMeasurement(lista_narzedzi.Rows[rowNum]["NAZ_DataKolejnegoBadania"].ToString())),
				CreateTableDetailsCell(GetResultOfMeasurement(lista_narzedzi.Rows[rowNum]["NAZk_1_ID"].ToString())),
				CreateTableDetailsCell(lista_narzedzi.Rows[rowNum]["WYD_Nazwa"].ToString()),
			};
			}

			return iCells;
		}

		/// <summary>
		/// Parses with the current culture. A parsable value is reformatted as a short date without
		/// its time; anything else, including an empty string, is returned unchanged.
		/// </summary>
		private string GetDateOfNextMeasurement(string date)
		{
			DateTime time = new DateTime();
			if(DateTime.TryParse(date,out time))
			{
				date = time.ToShortDateString();
			}
			return date;
		}

		private string GetResultOfMeasurement(string NAZk_1_ID)
		{
			try
			{
				// Select returns the matching rows, and indexing [0] throws when there are none.
				// The catch turns that, or any other error, into an empty string. Otherwise the
				// raw result is replaced by its FrmMainPrint text.
				var result = lastMeasurements.Select("NAZ_ID ='" + NAZk_1_ID + "'")[0]["POM_TF_TUZWP"].ToString();
				return Program.Lang.ReadString("FrmMainPrint", result, "");
			}
			catch
			{
				return string.Empty;
			}
		}
		private string GetDateOfMeasurement(string NAZk_1_ID)
		{
			try
			{
				// Same lookup as GetResultOfMeasurement, but the date is returned as stored text,
				// without the short-date formatting used for the next-test date.
				return lastMeasurements.Select("NAZ_ID ='" + NAZk_1_ID + "'")[0]["POM_DataPomiaru2"].ToString();
			}
			catch
			{
				return string.Empty;
			}
		}

		protected virtual TableCellType CreateTableDetailsCell(object o)
		{
			TableCellType iTableCell = new TableCellType();

			iTableCell.Items = new Object[] { CreateTableDetailsCellReportItems(o) };
			return iTableCell;
		}

		public override void CreateReportShortLegend(ref List<object> iElementy, StyleType iStyle, bool displayX)
		{
			// Both legend lines are placed at Report.Top, 80 wide and 3 high; the (X) line appears
			// only when displayX is true.
			iElementy.Add(CreateTextboxAddHeight("  (+)   " + Program.Lang.ReadString("N00", "labLegendItem0", "!!!labLegendItem0"), 0, Report.Top, 80, 3, true, iStyle));
			iElementy.Add(CreateTextboxAddHeight("  (-)   " + Program.Lang.ReadString("N00", "labLegendItem1", "!!!labLegendItem1"), 0, Report.Top, 80, 3, true, iStyle));
			if (displayX)
			{
				iElementy.Add(CreateTextboxAddHeight("  (X)   " + Program.Lang.ReadString("N00", "labLegendItem2", "!!!labLegendItem2"), 0, Report.Top, 80, 3, true, iStyle));
			}
		}

		protected virtual ReportItemsType CreateTableDetailsCellReportItems(object o)
		{
			ReportItemsType iObjects = new ReportItemsType();
			iObjects.Items = new object[] { CreateTableDetailsCellTextbox(o) };
			return iObjects;
		}

		protected override TextboxType CreateTableDetailsCellTextbox(object o)
		{
			TextboxType iTextbox = new TextboxType();
			iTextbox.Name = "TableDetailsCellTextbox_" + Numeracja_Komorek;
			var value = o.ToString();
			var styl = new Styl(true);
			styl.TextAlign = "Center";
			styl.KolorObramowania_top = "Silver";
			styl.KolorObramowania_left = "Silver";
			styl.KolorObramowania_right = "Silver";
			styl.KolorObramowania_bottom = "Silver";
			// CanGrow is true, so long values wrap and make the row taller instead of being cut
			// off.
			iTextbox.Items = new Object[] { value, styl.ToStyl(), true };
			iTextbox.ItemsElementName = new ItemsChoiceType14[] { ItemsChoiceType14.Value, ItemsChoiceType14.Style, ItemsChoiceType14.CanGrow };
			return iTextbox;
		}

		protected override TableRowsType CreateHeaderTableRows()
		{
			TableRowsType tableHeaderRows = new TableRowsType();
			// Three full-width caption rows (counts, printing date, title) come before the row of
			// column captions.
			tableHeaderRows.TableRow = new TableRowType[]{
CreateNapisyHeaderTableRow(0),CreateNapisyHeaderTableRow(1),CreateNapisyHeaderTableRow(2), CreateHeaderTableRow()
			};
			return tableHeaderRows;
		}

		protected virtual TableRowType CreateNapisyHeaderTableRow(int numer)
		{
			TextboxType iTextbox = new TextboxType();
			iTextbox.Name = "HeaderTableCell_" + Numeracja_Komorek;
			// Caption rows use Wysokosc_Naglowka, except the title row, which is set to 7 mm.
			int wysokosc_tabeli = Wysokosc_Naglowka;
			switch (numer)
			{
				case 0:
					// Counts every tool by its translated result: exactly + is positive, exactly -
					// is negative, and anything else, including no measurement, is unknown. For
					// example, 3 +, 1 - and 1 missing give Total 5, Positive 3, Negative 1,
					// Unknown 1, with no space between each label and its number.
					int pos = 0, neg = 0, unk = 0;
					foreach (DataRow r in  lista_narzedzi.Rows)
					{
						var result = GetResultOfMeasurement(r["NAZk_1_ID"].ToString());
						switch(result)
						{
							case "+":
								pos++;
								break;
							case "-":
								neg++;
								break;
							default:
								unk++;
								break;
						}
					}
					var _tekst = Program.Lang.ReadString("Raporty", "Total", "!!!") + lista_narzedzi.Rows.Count.ToString() + " " +
						Program.Lang.ReadString("Raporty", "Positive", "!!!") + pos.ToString() + " " +
						Program.Lang.ReadString("Raporty", "Negative", "!!!") + neg.ToString() + " " +
						Program.Lang.ReadString("Raporty", "Unknown", "!!!") + unk.ToString();
					Styl _styl_nag0 = new Styl(false);
					_styl_nag0.TextAlign = "Left";
					_styl_nag0.VerticalAlign = "Middle";
					iTextbox.Items = new Object[] { _tekst, _styl_nag0.ToStyl(), true };
					iTextbox.ItemsElementName = new ItemsChoiceType14[] { ItemsChoiceType14.Value, ItemsChoiceType14.Style, ItemsChoiceType14.CanGrow };
					break;
				case 1:
					// Printing date in the current culture's short format.
					string _tekst2 = DateTime.Now.ToShortDateString();
					Styl _styl_nag2 = new Styl(false);
					_styl_nag2.TextAlign = "Right";
					_styl_nag2.VerticalAlign = "Middle";
					iTextbox.Items = new Object[] { _tekst2, _styl_nag2.ToStyl(), true };
					iTextbox.ItemsElementName = new ItemsChoiceType14[] { ItemsChoiceType14.Value, ItemsChoiceType14.Style, ItemsChoiceType14.CanGrow };
					break;
				case 2:
					string _tekst3 = Program.Lang.ReadString("Raporty", "ListaNarzedzi", "!!!");
					Styl _styl_nag3 = new Styl(false);
					_styl_nag3.TextAlign = "Center";
					_styl_nag3.FontSize = 12;
					_styl_nag3.FontWeight = "Bold";
					_styl_nag3.VerticalAlign = "Middle";
					wysokosc_tabeli = 7;
					iTextbox.Items = new Object[] { _tekst3, _styl_nag3.ToStyl(), true };
					iTextbox.ItemsElementName = new ItemsChoiceType14[] { ItemsChoiceType14.Value, ItemsChoiceType14.Style, ItemsChoiceType14.CanGrow };
					break;
				default:
					string _tekst_4 = "";
					Styl _styl_nag4 = new Styl(false);
					iTextbox.Items = new Object[] { _tekst_4, _styl_nag4.ToStyl(), true };
					iTextbox.ItemsElementName = new ItemsChoiceType14[] { ItemsChoiceType14.Value, ItemsChoiceType14.Style, ItemsChoiceType14.CanGrow };
					break;
			}

			ReportItemsType iObjects = new ReportItemsType();
			iObjects.Items = new object[] { iTextbox };

			TableCellType iTableCell = new TableCellType();
			// The leading uint makes this single cell span all columns.Length columns.
			iTableCell.Items = new Object[] { Convert.ToUInt32(columns.Length), iObjects };

			TableCellsType iTableCells = new TableCellsType();

			List<TableCellType> iTableCellslist = new List<TableCellType>();
			iTableCellslist.Add(iTableCell);

			iTableCells.TableCell = iTableCellslist.ToArray();

			// Adds this row's height to the table height by which CreateTable moves Report.Top.
			wielkosc += wysokosc_tabeli;

			TableRowType iTableRow = new TableRowType();

			iTableRow.Items = new Object[] { iTableCells, wysokosc_tabeli + "mm" };

			return iTableRow;
		}

		protected override TableCellsType CreateHeaderTableCells()
		{
			TableCellsType iTableCells = new TableCellsType();

			List<TableCellType> iTableCellslist = new List<TableCellType>();
			// One caption per entry of columns, RowNumber included, so header and detail cells
			// stay aligned.
			foreach (var col in columns)
			{
				iTableCellslist.Add(CreateHeaderTableCell(col));
			}
			iTableCells.TableCell = iTableCellslist.ToArray();

			return iTableCells;
		}

		protected override TextboxType CreateHeaderTableCellTextbox(object o)
		{
			TextboxType iTextbox = new TextboxType();
			iTextbox.Name = "HeaderTableCell_" + Numeracja_Komorek;
			// The column name is the lookup key for the caption text; both colours follow the
			// black-and-white flag.
			var value = Program.Lang.ReadString("FrmMainPrint", o.ToString(), "!!!");
			var styl = new Styl(true);
			styl.TextAlign = "Center";
			styl.FontWeight = "Bold";
			styl.BackgroundColor = ProgramVisualStyle.GetRaportSredniKolor(Report.czy_czarno_bialy);
			styl.Color = ProgramVisualStyle.GetKolorTeksty(Report.czy_czarno_bialy);
			iTextbox.Items = new Object[] { value, styl.ToStyl(), true };
			iTextbox.ItemsElementName = new ItemsChoiceType14[] { ItemsChoiceType14.Value, ItemsChoiceType14.Style, ItemsChoiceType14.CanGrow };
			return iTextbox;
		}
	}
}
