/*
 * Builds RDL report definitions for an examination history printout and a legend table that
 * explains its columns and norms. ShortHistoryGenerator.Generate copies the examination rows from
 * a start index and fills an instance plus the shared static flags. CreateRaport assembles the
 * page, data-source and body elements, and the body items come from a ShortHistoryTableGenerator
 * table. The result is XML-serialized into a MemoryStream. HistoryTableLegendGenerator is a
 * separate Report that emits a two-column legend: a title row, a fixed-fields row and one row per
 * norm present in the data. Both advance the shared Top offset to place content vertically.
 */
using ICSharpCode.SharpZipLib.Zip;
using PAT.Dane;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using Rdl;
using System.IO;
using System.Linq;

namespace PAT.Raport
{
	class HistoryTableLegendGenerator : Report
	{
		private DataTable dane_badania;
		private List<ReportColumn> kolumny;
		private List<bool> lista_norm;

		/// <summary>
		/// Requires dane_badania to yield at least one column, because the number of norms is read
		/// from the first column's visibility list; lista_norm then has one entry per norm index.
		/// </summary>
		public HistoryTableLegendGenerator(bool _czy_czarno_bialy, DataTable _dane_badania)
		{
			this.dane_badania = _dane_badania;
			czy_czarno_bialy = _czy_czarno_bialy;
            kolumny = Pomocnicza.StworzListeKolumn(dane_badania, Program.BazaDane.TableNorms());
            lista_norm = Pomocnicza.StworzListeNormKtoreWystepuja(dane_badania, kolumny[0].widocznosc_w_normie.Count);
		}

		public override TableType CreateTable()
		{
			// wielkosc is reset because CreateTableDetailsRows adds to it. Top is moved 2mm down
			// before it is captured as this table's position, and after the items are built it is
			// advanced by wielkosc so the next element starts below the legend.
			wielkosc = 0;
			Top += 2;
			TableType tt = new TableType();
			tt.Name = "Table" + Numeracja_Komorek;
			// Must stay parallel to ItemsElementName below, same order and length. "DummyDataSet"
			// must match the data set name declared by the report.
			tt.Items = new object[] { CreateTableColumns(), CreateTableDetails(), "DummyDataSet", Top + "mm", 0 + "mm", "150mm", false /*rozdzielacz_strony*/};
			tt.ItemsElementName = new ItemsChoiceType21[] {
				ItemsChoiceType21.TableColumns,
				ItemsChoiceType21.Details,
				ItemsChoiceType21.DataSetName,
				ItemsChoiceType21.Top,
				ItemsChoiceType21.Left,
				ItemsChoiceType21.Width,
				ItemsChoiceType21.PageBreakAtEnd
			};
			Top += wielkosc;
			return tt;
		}
		protected override TableColumnsType CreateTableColumns()
		{
			TableColumnsType tct = new TableColumnsType();
			List<TableColumnType> lista = new List<TableColumnType>();
			// 13mm for the norm label column and 262mm for the description; the title row spans
			// both.
			lista.Add(CreateTableColumn(13));
			lista.Add(CreateTableColumn(262));
			tct.TableColumn = lista.ToArray();
			return tct;
		}
		protected override TableRowsType CreateTableDetailsRows()
		{
			TableRowsType tarowst = new TableRowsType();
			List<TableRowType> lista = new List<TableRowType>();
			lista.Add(CreateNaglowekTableRow());
			lista.Add(CreateNaglowekTableStalyRow());
			// lista_norm[i] is true only for norms that occur in the data, so absent norms get no
			// legend row; with none present the table has just the two header rows.
			for (int i = 0; i < lista_norm.Count; i++)
			{
				if (lista_norm[i])
				{
					lista.Add(CreateNaglowekTableNormaRow(i));
				}
			}
			tarowst.TableRow = lista.ToArray();
			// Table height in mm: with Wysokosc_Wiersza 5 and two norms present, four rows give
			// 20mm.
			wielkosc += Wysokosc_Wiersza * lista.Count;
			return tarowst;
		}
		private TableRowType CreateNaglowekTableRow()
		{
			TableRowType tr = new TableRowType();
			tr.Items = new object[] { CreateNaglowekTableCells(), Wysokosc_Wiersza + "mm" };
			return tr;
		}
		private TableRowType CreateNaglowekTableStalyRow()
		{
			TableRowType tr = new TableRowType();
			tr.Items = new object[] { CreateNaglowekTableStalyCells(), Wysokosc_Wiersza + "mm" };
			return tr;
		}
		private TableRowType CreateNaglowekTableNormaRow(int numer_normy)
		{
			TableRowType tr = new TableRowType();
			tr.Items = new object[] { CreateNaglowekTableNormaCells(numer_normy), Wysokosc_Wiersza + "mm" };
			return tr;
		}
		private TableCellsType CreateNaglowekTableCells()
		{
			TableCellsType tc = new TableCellsType();
			// Span 2 merges the title across both columns; the title font is 6pt larger than the
			// body text and sits on the light background.
			tc.TableCell = new TableCellType[] {CreateTableCell(2, Numeracja_Komorek, Program.Lang.ReadString("Raporty","LegendaHistorii", "!!!"), CreateStyle(/*font*/null,
								ProgramVisualStyle.GetRaportJasnyKolor(czy_czarno_bialy)/*tlo*/,
								"Center" /*pion*/,
								null /*poziom*/,
								null /*obramowanie_gor*/,
								Obramowanie("Solid", "Solid", "Solid", "Solid") /*obramowanie*/,
								null /*stylG*/,
								null /*styl_dol*/, (FontSize + 6) +"pt"/*rozmiar*/))};
			return tc;
		}
		private TableCellsType CreateNaglowekTableStalyCells()
		{
			TableCellsType tc = new TableCellsType();
			// Text listing the fixed fields, built from the same column list as the norm legends.
			String staley = Pomocnicza.StworzStalePola(kolumny);
			tc.TableCell = new TableCellType[] {
				CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("Raporty", "LegendaHistoriiOpis", "!!!"), CreateStyle(null/*font*/,
								null /*tlo*/,
								"Center" /*pion*/,
								null /*poziom*/,
								null /*obramowanie_gor*/,
								Obramowanie("Solid", "Solid", "Solid", "Solid") /*obramowanie*/,
								null /*stylG*/,
								null /*styl_dol*/, FontSize + "pt"/*rozmiar*/)),
				CreateTableCell(0, Numeracja_Komorek, staley /*tekst*/, CreateStyle(null/*font*/,
								null /*tlo*/,
								null /*pion*/,
								null /*poziom*/,
								null /*obramowanie_gor*/,
								Obramowanie("Solid", "Solid", "Solid", "Solid") /*obramowanie*/,
								null /*stylG*/,
								null /*styl_dol*/, FontSize + "pt"/*rozmiar*/))};
			return tc;
		}
		private TableCellsType CreateNaglowekTableNormaCells(int numer_normy)
		{
			TableCellsType tc = new TableCellsType();
			String legenda = Pomocnicza.StworzLegendeNormy(kolumny, numer_normy);
			tc.TableCell = new TableCellType[] {
				CreateTableCell(0, Numeracja_Komorek, Program.Lang.ReadString("N00", "N" + numer_normy, "N" + numer_normy), CreateStyle(null/*font*/,
								null /*tlo*/,
								"Center" /*pion*/,
								null /*poziom*/,
								null /*obramowanie_gor*/,
								Obramowanie("Solid", "Solid", "Solid", "Solid") /*obramowanie*/,
								null /*stylG*/,
								null /*styl_dol*/, FontSize + "pt"/*rozmiar*/)),
				CreateTableCell(0, Numeracja_Komorek, legenda /*tekst*/, CreateStyle(null/*font*/,
								null /*tlo*/,
								null /*pion*/,
								null /*poziom*/,
								null /*obramowanie_gor*/,
								Obramowanie("Solid", "Solid", "Solid", "Solid") /*obramowanie*/,
								null /*stylG*/,
								null /*styl_dol*/, FontSize + "pt"/*rozmiar*/))};
			return tc;
		}
		private TableCellType CreateTableCell(uint span, string nazwa, string tekst_wyswietlany, StyleType styl)
		{
			TableCellType tc = new TableCellType();
			// A span of 0 means no ColSpan item is written, so the cell covers one column; any
			// other value is placed before the report items.
			if (span == 0)
				tc.Items = new object[] { CreateTableCellReportItems(nazwa, tekst_wyswietlany, styl) };
			else
				tc.Items = new object[] { span, CreateTableCellReportItems(nazwa, tekst_wyswietlany, styl) };
			return tc;
		}
		private ReportItemsType CreateTableCellReportItems(string nazwa, string tekst_wyswietlany, StyleType styl)
		{
			ReportItemsType repi = new ReportItemsType();
			repi.Items = new object[] { CreateTableCellTextbox(nazwa, tekst_wyswietlany, styl) };
			return repi;
		}
		private TextboxType CreateTableCellTextbox(string nazwa, string tekst_wyswietlany, StyleType styl)
		{
			TextboxType tt = new TextboxType();
			tt.Name = nazwa;
			// Value, CanGrow and Style in the order given by ItemsElementName; CanGrow true lets
			// long legend text wrap into taller cells.
			tt.Items = new object[] {tekst_wyswietlany,
				true,
				styl
			};
			tt.ItemsElementName = new ItemsChoiceType14[] {
				ItemsChoiceType14.Value,
				ItemsChoiceType14.CanGrow,
				ItemsChoiceType14.Style
			};
			return tt;
		}
	}
	class ShortHistoryGenerator : Report
	{
		private bool czy_tylko_ostatni;
		private bool czy_tylko_tabelka;
		private DataTable dane_badania;
		private DeviceInfo dane_narzedzia;
		private string wykonawca;
		private string zleceniodawca;
		private int od_ktorego_zaczac;
		public string norma = "N00";

		/// <summary>
		/// A4 portrait page size and uniform 10mm margins used by CreateRaport.
		/// </summary>
		private static int szerokosc_strony = 210; //w mm
		private static int wysokosc_strony = 297; //w mm
		private static int margines_top = 10; //w mm
		private static int margines_left = 10; //w mm
		private static int margines_right = 10; //w mm
		private static int margines_bottom = 10; //w mm

		public static MemoryStream Generate(bool _demo, bool _czy_tylko_ostatni, bool _czy_czarnobialy, bool _czy_tabelka, DataTable _dane_badania, DeviceInfo _dane_narzedzia, string _wykonawca, string _zleceniodawca)
		{
			// Convenience overload that starts from the first row.
			return Generate(_demo, _czy_tylko_ostatni, _czy_czarnobialy, _czy_tabelka, _dane_badania, _dane_narzedzia, _wykonawca, _zleceniodawca, 0);
		}
		public static MemoryStream Generate(bool _demo, bool _czy_tylko_ostatni, bool _czy_czarnobialy, bool _czy_tabelka, DataTable _dane_badania, DeviceInfo _dane_narzedzia, string _wykonawca, string _zleceniodawca, int _od_ktorego_zaczac)
		{
			MemoryStream ms = new MemoryStream();
			XmlSerializer xs = new XmlSerializer(typeof(Rdl.Report));

			try
			{
				// Clone copies only the schema, and ImportRow then copies the rows from the start
				// index on. A start index at or past the row count leaves the table empty. A
				// negative one throws, so the catch below logs it and returns null.
				DataTable danie_badania_sa_sie = _dane_badania.Clone();
				for (int i = _od_ktorego_zaczac; i < _dane_badania.Rows.Count; i++)
				{
					danie_badania_sa_sie.ImportRow(_dane_badania.Rows[i]);
				}


				ShortHistoryGenerator sa = new ShortHistoryGenerator();
				// demo and czy_czarno_bialy are static, so they are shared with every Report
				// instance. They must be set here before CreateRaport runs, and they hold the last
				// call's values.
				demo = _demo;
				sa.czy_tylko_ostatni = _czy_tylko_ostatni;
				sa.dane_badania = danie_badania_sa_sie;
				sa.dane_narzedzia = _dane_narzedzia;
				sa.wykonawca = _wykonawca;
				sa.zleceniodawca = _zleceniodawca;
				czy_czarno_bialy = _czy_czarnobialy;
				sa.od_ktorego_zaczac = _od_ktorego_zaczac;
				sa.czy_tylko_tabelka = _czy_tabelka;
				// Builds the whole definition; CreateBody in turn calls CreateItems, which reads
				// the fields set above.
				Rdl.Report rap = sa.CreateRaport();
				if (rap != null)
				{
					// After serialization the stream position is at its end, so a reader has to
					// rewind it first.
					xs.Serialize(ms, rap);
				}
				else
				{
					// A null result or any exception gives the caller null instead of a stream.
					return null;
				}
			}
			catch (Exception e)
			{
				Logger.LogError(e);
				return null;
			}
			return ms;
		}

		protected override Rdl.Report CreateRaport()
		{
			// Resets the shared vertical offset so the body layout starts at the top.
			Top = 0;
			Rdl.Report r = new Rdl.Report();
			List<object> lista_obj = new List<object>();
			List<ItemsChoiceType37> lista_ic = new List<ItemsChoiceType37>();

			lista_obj.Add(CreateDataSources()); lista_ic.Add(ItemsChoiceType37.DataSources);
			lista_obj.Add(CreateBody()); lista_ic.Add(ItemsChoiceType37.Body);
			lista_obj.Add(CreateDataSets()); lista_ic.Add(ItemsChoiceType37.DataSets);
			// The report body width is the page minus both side margins: 210 - 10 - 10 = 190mm.
			lista_obj.Add((szerokosc_strony - margines_left - margines_right) + "mm"); lista_ic.Add(ItemsChoiceType37.Width);
			lista_obj.Add(szerokosc_strony + "mm"); lista_ic.Add(ItemsChoiceType37.PageWidth);
			lista_obj.Add(wysokosc_strony + "mm"); lista_ic.Add(ItemsChoiceType37.PageHeight);
			lista_obj.Add(margines_left + "mm"); lista_ic.Add(ItemsChoiceType37.LeftMargin);
			lista_obj.Add(margines_right + "mm"); lista_ic.Add(ItemsChoiceType37.RightMargin);
			lista_obj.Add(margines_top + "mm"); lista_ic.Add(ItemsChoiceType37.TopMargin);
			lista_obj.Add(margines_bottom + "mm"); lista_ic.Add(ItemsChoiceType37.BottomMargin);
			// Embedded images are only added for demo output.
			if (demo)
			{
				lista_obj.Add(CreateEmbeddedImages()); lista_ic.Add(ItemsChoiceType37.EmbeddedImages);
			}

			// Items and ItemsElementName are kept in step by adding to both lists on each line.
			r.Items = lista_obj.ToArray();
			r.ItemsElementName = lista_ic.ToArray();

			return r;
		}

		protected override DataSourcesType CreateDataSources()
		{
			DataSourcesType dst = new DataSourcesType();
			dst.DataSource = new DataSourceType[] { CreateDummyDataSource() };
			return dst;
		}
		private DataSourceType CreateDummyDataSource()
		{
			DataSourceType dst = new DataSourceType();
			dst.Name = "DummyDataSource";
			dst.Items = new object[] { CreateDummyConnectionProperties() };
			return dst;
		}
		private ConnectionPropertiesType CreateDummyConnectionProperties()
		{
			ConnectionPropertiesType cpt = new ConnectionPropertiesType();
			// An empty connection string with the SQL provider. The report data is written as
			// literal cell values, so this source exists only because tables need a data set.
			cpt.Items = new object[] { "", "SQL" };
			cpt.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.ConnectString, ItemsChoiceType.DataProvider };
			return cpt;
		}

		protected override DataSetsType CreateDataSets()
		{
			DataSetsType dst = new DataSetsType();
			dst.DataSet = new DataSetType[] { CreateDummyDataSet() };
			return dst;
		}
		private DataSetType CreateDummyDataSet()
		{
			DataSetType dst = new DataSetType();
			dst.Name = "DummyDataSet";
			dst.Items = new object[] { CreateDummyQuery(), CreateDummyFields() };
			return dst;
		}
		private QueryType CreateDummyQuery()
		{
			QueryType qt = new QueryType();
			qt.Items = new object[] { "DummyDataSource", "" };
			qt.ItemsElementName = new ItemsChoiceType2[] { ItemsChoiceType2.DataSourceName, ItemsChoiceType2.CommandText };
			return qt;
		}
		private FieldsType CreateDummyFields()
		{
			FieldsType fields = new FieldsType();

			fields.Field = new FieldType[1];
			// A single placeholder field so the data set is not empty.
			fields.Field[0] = CreateField("aaaa");

			return fields;
		}


		public override object[] CreateItems()
		{
			List<object> lista = new List<object>();
            // The body is one table; the rows passed in are already trimmed from
            // od_ktorego_zaczac, and the start index is passed along as well.
            ShortHistoryTableGenerator hg = new ShortHistoryTableGenerator(demo, czy_tylko_ostatni, czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, zleceniodawca, od_ktorego_zaczac);
			lista.Add(hg.CreateTable());
			return lista.ToArray();
		}
	}
}
