/*
 * Builds an RDL history report for one device and returns it as XML in a MemoryStream. The
 * Generate overloads copy the measurement rows from a start index into a cloned table, fill a new
 * instance and call CreateRaport. CreateRaport assembles the data source, body, data sets, page
 * size and margins, while the body's items come from CreateItems. CreateItems stacks a header
 * table, a legend table, a short symbol legend and the measurements table. The OleDb connection
 * and the demo and black-and-white flags are static, so they carry over between calls.
 */
using System;
using System.Collections.Generic;
using PAT.Dane;
using System.IO;
using System.Xml.Serialization;
using System.Data;
using System.Data.OleDb;

using PAT;

namespace PAT.Raport
{
    class HistoryGenerator : Report
    {   
        public string norma = "N00";

        private DataTable dane_badania;
        private List<ReportColumn> kolumny;

        private DeviceInfo dane_narzedzia;
        private string wykonawca;
        private bool onlyLast;
        private bool onlyTable;
        /// <summary>
        /// The page is 297 × 210 mm (landscape A4) with 10 mm margins on every side.
        /// </summary>
        private static int szerokosc_strony = 297;
        private static int wysokosc_strony = 210;
        private static int margines_top = 10;
        private static int margines_left = 10;
        private static int margines_right = 10;
        private static int margines_bottom = 10;

        /// <summary>
        /// -1 means not counted yet. The property below then logs an error and falls back to the
        /// device's MeasurementsCount.
        /// </summary>
        int _inspectionCountForDevice = -1;
        private string client;
        /// <summary>
        /// Static, so every instance shares the connection last passed to the connection-taking
        /// Generate overload.
        /// </summary>
        private static OleDbConnection n00Connection = null;
        private int startFromNumber;

        private int inspectionCountForDevice
        {
            get
            {
                if (_inspectionCountForDevice == -1)
                {
                    Logger.LogError(new Exception("SetInspectionCountForDevice not called first!"));
                    _inspectionCountForDevice = dane_narzedzia.MeasurementsCount;
                }
                return _inspectionCountForDevice;
            }
        }

        public OleDbConnection N00Connection
        {
            get { return n00Connection; }
        }

        /// <summary>
        /// Counts the device's rows in Pomiary. OleDb binds ? placeholders by position, so the
        /// parameter name is only a label. A non-numeric ID or a failed query is logged, and the
        /// count falls back to MeasurementsCount.
        /// </summary>
        public void SetInspectionCountForDevice(string iDeviceID)
        {
            int value = 0;
            try
            {
                OleDbCommand command = new OleDbCommand(
                    "SELECT COUNT(*) FROM `Pomiary` WHERE `NAZ_ID` = ?", N00Connection);
                command.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = int.Parse(iDeviceID);
                
                OleDbDataAdapter oleAdapter1 = new OleDbDataAdapter(command);
                DataTable DataTable = new DataTable();

                oleAdapter1.Fill(DataTable);

                value = int.Parse(DataTable.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                value = dane_narzedzia.MeasurementsCount;
            }

            _inspectionCountForDevice = value;
        }

        /// <summary>
        /// Stores the connection for later counting, then renders from the first row.
        /// </summary>
        public static MemoryStream Generate(
            bool demo, bool onlyLast,
            bool blackAndWhite, bool onlyTable, DataTable daneBadania,
            DeviceInfo daneUrzdzenia, string _wykonawca, string client, OleDbConnection N00Connection)
        {
            SetN00Connection(N00Connection);
            return Generate(demo, onlyLast, blackAndWhite, onlyTable, daneBadania,daneUrzdzenia,_wykonawca,client, 0);
        }

        private static void SetN00Connection(OleDbConnection N00Connection)
        {
            HistoryGenerator.n00Connection = N00Connection;
        }

        /// <summary>
        /// Columns are built from the full table, but only rows from startFromNumber on are copied;
        /// with 10 rows and a start of 3, rows 3 to 9 go in. Any exception, or a null report,
        /// returns null. On success, the stream's position is left at the end of the written XML.
        /// </summary>
        public static MemoryStream Generate(
            bool demo, bool onlyLast, 
            bool blackAndWhite, bool onlyTable, DataTable daneBadania, 
            DeviceInfo daneUrzdzenia, string _wykonawca, string client, int startFromNumber)
        {
            MemoryStream memStream = new MemoryStream();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Rdl.Report));

            try
            {
                List<ReportColumn> kolumny = Pomocnicza.StworzListeKolumn(daneBadania, Program.BazaDane.TableNorms());
                DataTable cloneDaneBadania = daneBadania.Clone();
                int startRowIndex = startFromNumber;

                for (int i = startRowIndex; i < daneBadania.Rows.Count; i++)
                {
                    cloneDaneBadania.ImportRow(daneBadania.Rows[i]);
                }

                HistoryGenerator raport = new HistoryGenerator();
                // demo and czy_czarno_bialy are static on Report, so they also carry over to later
                // reports.
                Report.demo = demo;
                raport.onlyLast = onlyLast;
                raport.dane_badania = cloneDaneBadania;
                raport.dane_narzedzia = daneUrzdzenia;
                raport.wykonawca = _wykonawca;
                raport.client = client;
                Report.czy_czarno_bialy = blackAndWhite;
                raport.onlyTable = onlyTable;
                raport.startFromNumber = startFromNumber;
                raport.kolumny = kolumny;

                Rdl.Report reportItem = raport.CreateRaport();
                if (reportItem != null)
                    xmlSerializer.Serialize(memStream, reportItem);
                else
                    return null;

            }
            catch (Exception ex) { Logger.LogError(ex); return null; }

            return memStream;

            
        }

        protected override Rdl.Report CreateRaport()
        {
            // Resets the shared vertical position before any items are laid out.
            Report.Top = 0;

            Rdl.Report reportItem = new Rdl.Report();
            List<object> itemList = new List<object>();
            // Items and ItemsElementName are parallel arrays. Each value is added together with
            // its element tag, so both lists must keep the same order and length.
            List<Rdl.ItemsChoiceType37> choiceTypeList = new List<Rdl.ItemsChoiceType37>();

            itemList.Add(CreateDataSources());
            choiceTypeList.Add(Rdl.ItemsChoiceType37.DataSources);

            itemList.Add(CreateBody());
            choiceTypeList.Add(Rdl.ItemsChoiceType37.Body);

            itemList.Add(CreateDataSets());
            choiceTypeList.Add(Rdl.ItemsChoiceType37.DataSets);

            // The body width is 297 - 10 - 10 = 277 mm. The page height is written 5 mm short, as
            // 205 mm.
            itemList.Add(((szerokosc_strony - margines_left - margines_right)).ToString() + "mm");
            choiceTypeList.Add(Rdl.ItemsChoiceType37.Width);

            itemList.Add((szerokosc_strony).ToString() + "mm");
            choiceTypeList.Add(Rdl.ItemsChoiceType37.PageWidth);

            itemList.Add((wysokosc_strony - 5).ToString() + "mm");
            choiceTypeList.Add(Rdl.ItemsChoiceType37.PageHeight);

            itemList.Add(margines_left.ToString() + "mm");
            choiceTypeList.Add(Rdl.ItemsChoiceType37.LeftMargin);

            itemList.Add(margines_right.ToString() + "mm");
            choiceTypeList.Add(Rdl.ItemsChoiceType37.RightMargin);

            itemList.Add(margines_top.ToString() + "mm");
            choiceTypeList.Add(Rdl.ItemsChoiceType37.TopMargin);

            itemList.Add(margines_bottom.ToString() + "mm");
            choiceTypeList.Add(Rdl.ItemsChoiceType37.BottomMargin);

            // Embedded images are added only for demo reports.
            if (demo)
            {
                itemList.Add(CreateEmbeddedImages());
                choiceTypeList.Add(Rdl.ItemsChoiceType37.EmbeddedImages);
            }

            reportItem.Items = itemList.ToArray();
            reportItem.ItemsElementName = choiceTypeList.ToArray();

            return reportItem;
        }

        /// <summary>
        /// The footer is a line plus a bold textbox with the program name and the registration
        /// text.
        /// </summary>
        protected override Rdl.ReportItemsType CreateFooterReportItems()
        {
            Rdl.ReportItemsType reportItems = new Rdl.ReportItemsType();

            Styl _styl = new Styl(false);
            _styl.FontWeight = "Bold";

            reportItems.Items = new object[]{CreateLine(1),
                                            CreateTextbox(Program.ProgramName + "  " + Program.Lang.ReadString("Other", "Zarejestrowany", "!!!") + Program.RegByName, 1, 0, 92, 7, true, _styl.ToStyl())
                                            };

            return reportItems;
        }

        protected override Rdl.DataSourcesType CreateDataSources()
        {
            return new Rdl.DataSourcesType() { DataSource = new Rdl.DataSourceType[] { CreateDummyDataSource() } };
        }

        private Rdl.DataSourceType CreateDummyDataSource()
        {
            return new Rdl.DataSourceType()
            {
                Name = "DummyDataSource",
                Items = new object[] { CreateDummyConnectionProperties() },
            };
        }

        private Rdl.ConnectionPropertiesType CreateDummyConnectionProperties()
        {
            // Pairs an empty connect string with the SQL provider, again matching values and
            // element tags by position.
            return new Rdl.ConnectionPropertiesType() 
            {   
            Items = new object[] {"", "SQL"}, 
            ItemsElementName = new Rdl.ItemsChoiceType[] {Rdl.ItemsChoiceType.ConnectString,Rdl.ItemsChoiceType.DataProvider}
            };    
        }

        protected override Rdl.ReportItemsType CreateReportItems()
        {
            return new Rdl.ReportItemsType() { Items = CreateItems() };
        }

        /// <summary>
        /// Runs the count query first, so the inspectionCountForDevice property reads a set value.
        /// When onlyLast is false, that count is compared with the copied table, which has already
        /// lost the rows before startFromNumber. A mismatch is only logged.
        /// </summary>
        public override object[] CreateItems()
        {
            List<object> elementy = new List<object>();

            SetInspectionCountForDevice(dane_narzedzia.ID);
            if (!onlyLast)
                if (dane_badania.Rows.Count != inspectionCountForDevice)
                {
                    Logger.LogError("System weryfikujący napotkał nieścisłość z bazą danych");
                }

            // Items are added top to bottom: header, legend table, a one-unit gap, the short
            // legend, then the measurements table.
            HistoryHeaderGenerator header = new HistoryHeaderGenerator( demo,  onlyLast,  czy_czarno_bialy, dane_badania, dane_narzedzia, wykonawca, client);
            elementy.Add(header.CreateTable());

            HistoryTableLegendGenerator legenda = new HistoryTableLegendGenerator(czy_czarno_bialy, dane_badania);
            elementy.Add(legenda.CreateTable());

            Rdl.StyleType ShorLegendStyle = CreateStyle("Courier New", null, "Left", null, null, Obramowanie("Solid", "Solid", "Solid", "Solid"), null, null, null);

            Top++;

            CreateReportShortLegend(ref elementy, ShorLegendStyle, true);

           HistoryMeasurementsTableGenerator tablica_z_badaniami = new HistoryMeasurementsTableGenerator(demo,onlyLast,czy_czarno_bialy, onlyTable, dane_badania, dane_narzedzia,wykonawca,client, startFromNumber, kolumny);
            elementy.Add(tablica_z_badaniami.CreateTable());

            return elementy.ToArray();
        }

        /// <summary>
        /// Adds the (+) and (-) legend lines, plus an (X) line when displayX is true. Labels come
        /// from the N00 language section, with fallback text when a key is missing.
        /// </summary>
        public virtual void CreateReportShortLegend(ref List<object> iElementy, Rdl.StyleType iStyle, bool displayX)
        {
            iElementy.Add(CreateTextboxAddHeight("  (+)   " + Program.Lang.ReadString("N00", "labLegendItem0", "!!!labLegendItem0"), 0, Top, 80, 3, true, iStyle));
            iElementy.Add(CreateTextboxAddHeight("  (-)   " + Program.Lang.ReadString("N00", "labLegendItem1", "!!!labLegendItem1"), 0, Top, 80, 3, true, iStyle));

            if (displayX)
                iElementy.Add(CreateTextboxAddHeight("  (X)   " + Program.Lang.ReadString("N00", "labLegendItem2", "!!!labLegendItem2"), 0, Top, 80, 3, true, iStyle));
        }
    }
}
