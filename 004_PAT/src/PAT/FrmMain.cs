using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GardaRo;
using mRibbon;
using PAT.Dane;

namespace PAT
{
	public partial class FrmMain : Form
	{ 
		string defaultDepartment="";

		public DataTable TableNorm;
		public DataTable TableDepartment;
		public DataTable CheckSymbolTable;

		public SortedList<object, string> _dgvColumnsList;
		private DataGridViewColumnCollection _currentDgvColumns;
		public FrmPrzegladDanych DataPreviewForm = null;

		private bool _companyChoosed = false;
		private bool companyChoosed
		{
			get { return _companyChoosed; }
			set { _companyChoosed = value; }
		}

		private IContainer components;
		private ToolTip toolTip;
		private SplitContainer GlassSplitContainerMain;
		private Panel PanelTloMain;
		private ClassMainDgv Dgv;
		private RibbonControl ribbonControl;
		private RibbonTab tabMainMenu;
		private RibbonTab tabBaza;
		private RibbonGroup GroupStructure;
		private RibbonButton ButtonCompanies;
		private RibbonTab tabNarzedzia;
		private RibbonGroup GroupDevices;
		private RibbonButton ButtonAddDevice;
		private RibbonGroup GroupPrint;
		private RibbonButton ButtonEditDevice;
		private RibbonGroup GroupOptions;
		private RibbonButton ButtonSetup;
		private RibbonButton ButtonDepartments;
		private ContextMenuStrip MainButtonContextMenu;
		private ToolStripMenuItem toolStripHelp;
		private ToolStripMenuItem toolStripAbout;
		private ToolStripMenuItem toolStripRegister;
		private ToolStripMenuItem toolStripUpDate;
		private RibbonButton ButtonDeleteDevice;
		private ContextMenuStrip RMBContextMenu;
		private ToolStripMenuItem toolStrip2Edit;
		private ToolStripMenuItem toolStrip2Delete;
		private ToolStripMenuItem toolStrip2Add;
		private RibbonButton ButtonShowMeasurements;
		private ToolStripMenuItem toolStrip2Show;
		private ToolStripSeparator toolStripSeparator1;
		private RibbonTab tabLogowanie;
		private RibbonButton ButtonLogout;
		private RibbonButton ButtonLogin;
		private Label LabelHaslo;
		private Label LabelUser;
		private TextBox textBoxPassword;
		private PictureBox pictureBox1;
		private RibbonGroup GroupLogin;
		public ComboBox comboBoxUsername;
		private RibbonButton ButtonSetupTable;
		private RibbonButton ButtonProtocolTitle;
		private ImageList Icons;
		private RibbonPanel rbpanelCompanyName;
		private Label labCompanyName;
		private RibbonGroup GroupView;
		private RibbonButton ButtonDeviceView;
		private RibbonButton ButtonInspectionView;
		private RibbonPanel PanelFindDevices;
		private RibbonPanel PanelFindInspections;
		private Label labEndInspectDate;
		private Label labStartInspectDate;
		private Label labDepartment;
		private Label labTypeOfDevice;
		private Label labNameOfDevice;
		private RibbonButton ButtonSearch2;
		private Label labTestResult;
		private Label labEndNextInspectDate;
		private Label labStartNextInspectDate;
		private Label labCheckedBy;
		private RibbonButton ButtonSearch;
		private Label lNorma;
		private ComboBox ComboBoxNorm;
		private CheckBox CheckSearchByDate;
		private DateTimePicker NextTestEndDate;
		private DateTimePicker NextTestStartDate;
		private Label lDataDO;
		private Label lDataOD;
		private CheckBox CheckOverdue;
		private CheckBox CheckUpcoming;
		private Label lWydzialy;
		private selvenoTextBox TextboxSN;
		private Label lSeryjny;
		private selvenoTextBox TextboxName;
		private Label lNazwa;
		private selvenoTextBox TextboxEN;
		private Label lEwidencyjny;
		private StatusStrip MainFormStatusStrip;
		private ToolStripStatusLabel toolStripStatusLabelDeviceOrToolsCount_Text;
		private ToolStripStatusLabel tStripSLabInspectionsCount;
		private ToolStripStatusLabel toolStripStatusLabelDeviceOrToolsCount_Value;
		public selvenoTextBox TextboxCheckedBy;
		public CheckBox CheckTestDate;
		public DateTimePicker TestEndDate;
		public DateTimePicker TestStartDate;
		public ComboBox ComboboxDepartments2;
		public selvenoTextBox TextboxType;
		public selvenoTextBox TextboxName2;
		public ComboBox ComboboxTestResult;
		public CheckBox CheckNextTestDate;
		public DateTimePicker NextTestEndDate2;
		public DateTimePicker NextTestStartDate2;
		private RibbonButton ButtonMails;
		private ToolStripMenuItem toolStrip2Clipboard;
		private BackgroundWorker bMailChecker;
		private CheckBox CheckShowHidden;
		private CheckBox CheckOnlyBroken;
		private ImageList Images32;
		internal ComboBox ComboBoxDepartments;
		private RibbonGroup GroupTransfer;
		private RibbonButton ButtonTransfer;
		private RibbonButton rbbtnInspectionDetails;
		private ToolStripMenuItem toolStrip2Clone;
		private RibbonComboButton ComboButtonPrint;
		private ToolStripMenuItem ButtonPrint;
		private ToolStripMenuItem ButtonPrintProtocols;
		private ToolStripMenuItem ButtonPrintStickers;
		private ToolStripMenuItem ButtonPrintLabels;
		private ToolStripMenuItem ButtonPrintBarcodes;
		private ToolStripMenuItem ButtonPrintLabelBarcodes;


		#region Konstruktory

		public FrmMain()
		{
			this.InitializeComponent();
			this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			this.DoubleBuffered = false;

			ProgramVisualStyle.SetStyleWindows(this);
			MainButtonContextMenu.Renderer = new RibbonRenderer();
			RMBContextMenu.Renderer = new RibbonRenderer();
			comboBoxUsername.Items.AddRange(Program.AdminAccoount.Users.ToArray());
			SetTextBoxesColor();
			InitComboButtonPrint();

			Program.Lang.WczytajAutoDlaKontenera(Controls, true, this.Name, toolTip);
			Program.Lang.WczytajAutoDlaMenuPodrecznego(MainButtonContextMenu, this.Name);
			Program.Lang.WczytajAutoDlaMenuPodrecznego(RMBContextMenu, this.Name);
			Program.Lang.WczytajAutoDlaMenuPodrecznego(ComboButtonPrint.ContexMenu, this.Name);
			lNazwa.Text = Program.Lang.ReadString(this.Name, lNazwa.Name, "!!!");
			lEwidencyjny.Text = Program.Lang.ReadString(this.Name, lEwidencyjny.Name, "!!!");
			lSeryjny.Text = Program.Lang.ReadString(this.Name, lSeryjny.Name, "!!!");
			Program.Lang.ToolTiper = toolTip;

			this.Text = Program.ProgramName + " " + Program.Version + " " + Program.Lang.ReadString("RaportText", "Zarejestrowano", "") + Program.RegByName;

			LoadTableCheckSymbol();
			LoadTestResultIntoCboxTestResult();

			VisualConfigurator.SetDefaultDataGridViewColors(Dgv);
			CheckSearchByDate.Checked = Program.Settings.SearchByDate;
			if(Program.AdminAccoount.LoggedIn)
				UserLoggedIn();
			else
				UserLoggedOut();

			Deactivate += OnDgvMouseLeave;
			Dgv.MouseLeave += OnDgvMouseLeave;
		}

		void OnDgvMouseLeave(object sender, EventArgs e)
		{
			if (Dgv.DeviceCache != null)
				Dgv.DeviceCache.Dispose();
			if (Dgv.InspectionCache != null)
				Dgv.InspectionCache.Dispose();
		}

		private void InitComboButtonPrint()
		{
			ComboButtonPrint.MainButton.Text = Program.lang.ReadString(Name, ComboButtonPrint.Name, "!!!");
		}

		internal void SwitchTextClientDepartment()
		{
			if (Program.Settings.interfaceWithCompanies)
			{
				this.ShowCompaniesButton();
				ButtonDepartments.Text = Program.Lang.ReadString(Name, ButtonDepartments.Name + "_ALT", "!!!");
				lWydzialy.Text = Program.Lang.ReadString(Name, lWydzialy.Name + "_ALT", "!!!");
				labDepartment.Text = Program.Lang.ReadString(Name, labDepartment.Name + "_ALT", "!!!");

				if (Dgv != null && Dgv.Columns.Count > 0)
				{
					Dgv.Columns["WYD_Nazwa"].HeaderText = Program.Lang.ReadString("NarzedziaFrmMain", "WYD_Nazwa_ALT", "!!!");
				}
			}
			else
			{
				this.HideCompaniesButton();
				ButtonDepartments.Text = Program.Lang.ReadString(Name, ButtonDepartments.Name, "!!!");
				lWydzialy.Text = Program.Lang.ReadString(Name, lWydzialy.Name, "!!!");
				labDepartment.Text = Program.Lang.ReadString(Name, labDepartment.Name, "!!!");

				if (Dgv != null && Dgv.Columns.Count > 0)
				{
					Dgv.Columns["WYD_Nazwa"].HeaderText = Program.Lang.ReadString("NarzedziaFrmMain", "WYD_Nazwa", "!!!");
				}
			}
		}

		private void onFrmMain_Load(object sender, EventArgs e)
		{
			if (Program.ProgramType == About.About.Programs.PAT_806__Mikro)
			{
				this.ChangeButtonTransferImage();
			}
		}

		private void ChangeButtonTransferImage()
		{
			string strNazwaPlikuObrazka = "PAT.Resources.PAT-805-Lv2.png";
			using (Stream strmImg = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(strNazwaPlikuObrazka))
			{
				if (strmImg != null)
				{
					ButtonTransfer.Image = Image.FromStream(strmImg);
				}
			}
		}

		private void onFrmMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (DataPreviewForm != null)
			{
				DataPreviewForm.Dispose();
			}
		}

		private void onFrmMain_Shown(object sender, EventArgs e)
		{
			LoadNormyIntoComboBoxNormy();

			RunFindDevicesOrInspections();

			SwitchTextClientDepartment();
#if !DEBUG
			if (Program.ThreadSplash != null)
			{
				Program.ThreadSplash.CancelAsync();
				Application.DoEvents();
				this.Refresh();
				this.Activate();
				while (Program.ThreadSplash != null)
				{
					Thread.Sleep(100);

				}
				Application.DoEvents();
			}
			this.Activate();
			About.About.CheckExistsNewWersion(Program.ProgramType, Program.Version, Program.Lang.WczytajJezyk(), UpdateProgram);
			bMailChecker.RunWorkerAsync();
#endif
		}

		private bool UserLoggedIn()
		{
			if (Program.AdminAccoount.LoggedIn)
			{
				comboBoxUsername.Text = Program.AdminAccoount.LoggedUser;
				comboBoxUsername.Enabled = false;
				textBoxPassword.Enabled = false;
				ButtonLogin.Enabled = false;
				ButtonLogin.IsPressed = true;
				ButtonLogout.Enabled = true;

				if (ribbonControl.TabPages.IndexOf(tabBaza) < 0)
					ribbonControl.TabPages.Insert(1, tabBaza);
				if (ribbonControl.TabPages.IndexOf(tabNarzedzia) < 0)
					ribbonControl.TabPages.Insert(2, tabNarzedzia);

				RMBContextMenu.Enabled = true;
				Dgv.Enabled = true;
				ButtonMails.Enabled = true;
				PanelFindDevices.Enabled = true;
				PanelTloMain.Enabled = true;
				PanelFindInspections.Enabled = true;
				toolStripUpDate.Enabled = true;
				toolStripRegister.Enabled = true;
				return true;
			}
			return false;
		}

		private void UserLoggedOut()
		{
			if (!Program.AdminAccoount.LoggedIn)
			{
				comboBoxUsername.Enabled = true;
				textBoxPassword.Enabled = true;
				ButtonLogin.Enabled = true;
				ButtonLogin.IsPressed = false;
				ButtonLogin.Refresh();
				ButtonLogout.Enabled = false;
				ribbonControl.TabPages.Remove(tabNarzedzia);
				ribbonControl.TabPages.Remove(tabBaza);

				RMBContextMenu.Enabled = false;
				Dgv.Enabled = false;
				ButtonMails.Enabled = false;
				PanelFindDevices.Enabled = false;
				PanelTloMain.Enabled = true;
				PanelFindInspections.Enabled = false;
				toolStripUpDate.Enabled = false;
				toolStripRegister.Enabled = false;
			}

		}

		public void LoadDatabases()
		{
			try
			{
				LoadCompany();

				LoadDepartmentsListToCombobox();
				ConfigureGlassDataGridViewNarzedziaColumns();
				SetActiveStatusStripLabel();
				SetLabelCompanyName();
				ChangeViewIntoDevices();

				SetActiveStatusStripLabel();
				if (Dgv.LastMeasurementCache != null)
					Dgv.LastMeasurementCache.Reinitialize();
				else
					CreateLastMeasurementDataCacheHandler();
			}
			catch (Exception ex)
			{

				Logger.LogError(ex);
			}
		}

		private void SetTextBoxesColor()
		{
			TextboxName.BorderColor = ProgramVisualStyle.KolorTlo2;
			TextboxEN.BorderColor = ProgramVisualStyle.KolorTlo2;
			TextboxSN.BorderColor = ProgramVisualStyle.KolorTlo2;
			TextboxCheckedBy.BorderColor = ProgramVisualStyle.KolorTlo2;
			TextboxName2.BorderColor = ProgramVisualStyle.KolorTlo2;
			TextboxType.BorderColor = ProgramVisualStyle.KolorTlo2;
		}


		#endregion

		#region Wczytywanie danych do GUI


		/// <summary>
		/// Laduje wartosci dostepnych wydzialow do odpowiedniego combo-boxa
		/// </summary>
		/// <returns>Zwraca -1 jesli nie udalo sie wczytac wydzialow. W przeciwnym przypadku zwraca 0.</returns>
		private int LoadDepartmentsListToCombobox()
		{
			int result = -1;
			if (Program.CompanyDatabase != null)
			{
				try
				{
					DataTable departmentsTable = Program.CompanyDatabase.GetDepartmentsTable("*", true, true);
					if (departmentsTable == null)
						return result;
					ExpandDepartmentsListTable(departmentsTable);
					AssociateComboBoxWithDataSource(ComboBoxDepartments, departmentsTable
															, "WYD_Nazwa", "WYDk_1_ID", onComboboxDevicesOrInspections_SelectedIndexChanged);
					AssociateComboBoxWithDataSource(ComboboxDepartments2, departmentsTable
															, "WYD_Nazwa", "WYDk_1_ID", onComboboxDevicesOrInspections_SelectedIndexChanged);
				}
				catch (Exception ex)
				{

					Logger.LogError(ex);
				}
				result = 0;
			}
			return result;
		}

		public void AssociateComboBoxWithDataSource(ComboBox comboBox, object dataSource, string displayMember, string valueMember, System.EventHandler selectedIndexChangedEventHandler)
		{
			comboBox.SelectedIndexChanged -= selectedIndexChangedEventHandler;
			comboBox.DataSource = dataSource;
			comboBox.DisplayMember = displayMember;
			comboBox.ValueMember = valueMember;
			comboBox.SelectedIndexChanged += selectedIndexChangedEventHandler;
		}
		public void ExpandDepartmentsListTable(DataTable table)
		{
			table.Rows.InsertAt(table.NewRow(), 0);
			table.Rows.InsertAt(table.NewRow(), 1);
			table.Rows[1]["WYD_Nazwa"] = "( " + Program.Lang.ReadString("Other", "BezWydzialu", "!!!") + " )";
			table.Rows[1]["WYDk_1_ID"] = -1;
			defaultDepartment = (table.Rows[1]["WYDk_1_ID"]).ToString();
		}

		private static DataTable LoadTableTrueFalse()
		{

			TrueFalseTable = new DataTable("TrueFalse");
			TrueFalseTable.Columns.Add("TrueFalse");//tekst pola edycyjnego
			TrueFalseTable.Columns.Add("OkNOk");//tekst listy skladany na pole

			for (int i = 0; i < 5; i++)
				TrueFalseTable.Rows.Add(null, null);

			TrueFalseTable.Rows[0][0] = "";
			TrueFalseTable.Rows[1][1] = "(X)";
			TrueFalseTable.Rows[1][0] = "True";
			TrueFalseTable.Rows[1][1] = "(+)";
			TrueFalseTable.Rows[2][0] = "False";
			TrueFalseTable.Rows[2][1] = "(-)";

			return TrueFalseTable;
		}

		private void LoadTableCheckSymbol()
		{
			CheckSymbolTable = new DataTable("CheckSymbol");
			CheckSymbolTable.Columns.Add("CheckSymbol");
			CheckSymbolTable.Columns.Add("New");

			CheckSymbolTable.Rows.Add(null, null);
			CheckSymbolTable.Rows.Add(null, null);
			CheckSymbolTable.Rows.Add(null, null);

			CheckSymbolTable.Rows[0][0] = "";
			CheckSymbolTable.Rows[1][1] = "";
			CheckSymbolTable.Rows[1][0] = "True";
			CheckSymbolTable.Rows[1][1] = "P";
			CheckSymbolTable.Rows[2][0] = "False";
			CheckSymbolTable.Rows[2][1] = "";

		}

		public void LoadTableDepartment()
		{
			TableDepartment = Program.CompanyDatabase.GetDepartmentsTable("*", true);
		}

		private void LoadNormyIntoComboBoxNormy()
		{
			TableNorm = Program.BazaDane.TableNorms();

			ComboBox comboBoxNorms = ComboBoxNorm;

			AssociateComboBoxWithDataSource(comboBoxNorms, TableNorm
													, "NOR_Nazwa", "NOR_ShortName", onComboboxDevicesOrInspections_SelectedIndexChanged);
		}



		private void LoadTestResultIntoCboxTestResult()
		{
			AssociateComboBoxWithDataSource(ComboboxTestResult, TrueFalseTable
													, "OkNOk", "TrueFalse", onComboboxDevicesOrInspections_SelectedIndexChanged);

			ComboboxTestResult.Font = new Font("Courier New", 12);//Czcionka dla znakow +-X.

		}

		private void LoadCompany()
		{
			if (Program.CompanyID == null)
				return;
			if (!CompanyDatabase.TryOpenKatalogFirmy(Program.CompanyID))
			{
				CompanyDatabase.TryCreateKatalogFirmy(Program.Settings.PathToDatabase + Program.CompanyID);
				Logger.LogError("Can not open directory of company. Company ID:" + Program.CompanyID);
			}
			try
			{
				bool baseOpened;
				Program.CompanyDatabase = (new CompanyDatabase(Program.CompanyID, out baseOpened));
				if (!baseOpened)
				{
					if (Program.CompanyDatabase != null)
					{
						Program.CompanyDatabase.Close();
						GC.Collect();
						GC.WaitForPendingFinalizers();
					}
					Program.CompanyDatabase = null;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError("Wyjatek przy otwieraniu firmy ID:" + Program.CompanyID);
				Logger.LogError(ex);
			}
		}

		#endregion

		#region Menusy

		private void onToolStripUpdateMenuItem_Click(object sender, EventArgs e)
		{
			if (About.About.RunFrmUpdate(Program.Language, Program.ProgramType, Program.Version))
			{
				Application.DoEvents();
				Close();
			}
		}

		private void onToolStripAboutMenuItem_Click(object sender, EventArgs e)
		{
			About.About.RunFrmAbout(Program.Language, Program.ProgramType, Program.Version, Program.RegByName + "\r\n" + Program.RegKodPocztowy + " " + Program.RegMiasto + "\r\n" + Program.RegByAdr + "\r\n" + Program.RegTel);
		}





		#endregion

		#region Wyszukiwanie danych w DGV


		/// <summary>
		/// Usuwa wszystkie elementy filtrujace wyszukanie danych
		/// </summary>
		public void CleanFilteringParams()
		{
			CleanFilteringParams(true);
		}

		/// <summary>
		/// Czysci kryteria wyszukiwania
		/// </summary>
		public void CleanFilteringParams(bool CleanClient)
		{
			TextboxEN.Text = "";
			TextboxSN.Text = "";
			TextboxName.Text = "";
			ComboBoxNorm.Text = "";
			if (CleanClient)
				ComboBoxDepartments.Text = "";
			CheckSearchByDate.Checked = false;
			CheckOverdue.Checked = false;
			CheckUpcoming.Checked = false;

			RunFindDevicesOrInspections();

		}




		/// <summary>
		/// Zwraca obiekt klasy DataSet ze wszyscy danymi wyslanymi odpytaniem bazy danych
		/// </summary>
		/// <param name="devicesID">Tablica ID urzadzen z boksu rozwijalnego listy urzadzen</param>
		public DataSet DevicesList(int[] devicesID)
		{
			DataSet resultDataSet = new DataSet();
			if (devicesID.Length > 0)
			{
				if (ButtonDeviceView.IsPressed)
				{
					resultDataSet.Tables.Add(Program.CompanyDatabase.GetDeviceInfoFromDB(devicesID, _currentDgvColumns));
				}
				else
				{
					resultDataSet.Tables.Add(Program.CompanyDatabase.GetDeviceInfoFromDB(devicesID));
				}
				if (Program.IsRenlalorProgramInstance)
				{
					LastMeasurementResultDataCacheHandler lastMeasurementResults = new LastMeasurementResultDataCacheHandler(devicesID);
					resultDataSet.Tables.Add(lastMeasurementResults.LastResultsDataTable.Copy());
				}
				else if (Dgv.LastMeasurementCache != null)
					resultDataSet.Tables.Add(Dgv.LastMeasurementCache.LastResultsDataTable.Copy());
				else
					resultDataSet.Tables.Add(new LastMeasurementResultDataCacheHandler().LastResultsDataTable.Copy());
			}
			return resultDataSet;
		}

		#endregion

		#region Przyciski



		/// <summary>
		/// Uruchamia przeszukiwanie zaleznie od tego czy jest wybrany widok wyszukiwania urzadzen czy pomiarow.
		/// </summary>
		public void RunFindDevicesOrInspections()
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				Dgv.SuspendLayout();
				//Pobiera z flag Client, Department i NareDevice. Wstawia te wartosci do listbox'a
				setSelectedGlassComboBoxItem();
				//Usuwa wszystko co bylo w Dgv i uzupelnia je nowymi danymi.

				RefreshDgvWithActualData(Dgv.lastSelectedColumnName);

				UstawStanPrzyciskow();

				Dgv.ResumeLayout();

				Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{

				Logger.LogError(ex);
				Cursor = Cursors.Default;
			}
		}


		private void RefreshDgvWithActualData(string OrderBy_ColumnName)
		{
			ClearDgv();

			switch (Dgv.ActualView)
			{
				case Views.DeviceView:
					ReinitializeMyDeviceDataCacheHandler(OrderBy_ColumnName, Dgv.ColumnDescend);
					CreateDgvColumnsRows();
					toolStripStatusLabelDeviceOrToolsCount_Value.Text = Dgv.Rows.Count.ToString();
					break;

				case Views.InspectionsView:
					var inspectionsToFindData = new SQLInspectionsSelectPrameters(OrderBy_ColumnName);

					ReInitInspectionDataCacheHandler(inspectionsToFindData, Dgv.ColumnDescend);
					CreateDgvColumnsRows();
					toolStripStatusLabelDeviceOrToolsCount_Value.Text = Dgv.Rows.Count.ToString();
					break;
				default:
					break;
			}

		}

		private void ReInitInspectionDataCacheHandler(SQLInspectionsSelectPrameters InspectionsToFindData, bool DESCEND)
		{
			string sqlQuestion = null;
			sqlQuestion = BuildSQLQuestionForFindInspections(InspectionsToFindData, DESCEND);
			if (sqlQuestion == "")
			{
				Dgv.InspectionCache.ClearCache();
				Dgv.InspectionCache.AssociationList.Clear();
				return;
			}

			using (OleDbCommand oleDbCommand = SetSelectedInspectionOleDbCommand(InspectionsToFindData))
			{
				oleDbCommand.CommandText = sqlQuestion;
				Dgv.InspectionCache.InspectionDataCacheHandlerReinitialize(ref sqlQuestion, oleDbCommand);
			}
		}


		#region SQL OleDbCommand

		/// <summary>
		/// Uzupelnia sqlCommand wyszukiwaniem pomiarow z wydzielonych wybranych wydzialow w filtrze
		/// </summary>
		private void ExpandSQLCommand(ref string FullSQLCommand, SQLInspectionsSelectPrameters SQLSelectParameters)
		{
			//Dla kazdego id branego z wydzialu dodaje
			//<jezeli pierwszy> lewy_nawias OR NAZ_ID = id 
			//<w przeciwnym wypadku> OR NAZ_ID = id 
			//<jezeli ostatni> OR NAZ_ID = id prawy_nawias

			DataTable wydzialyID_table = null;
			string andText = "";
			bool whereExist;
			string leftBracket_text;
			string rightBracket_text;
			string employed_text;
			string commaText;
			string orderByText = "";

			if (SQLSelectParameters.DeviceName != "" || SQLSelectParameters.DeviceSerialNumber != "" || SQLSelectParameters.DepartmentID != "" || SQLSelectParameters.IsDateOfNextInspectionChecked)
			{
				wydzialyID_table = Program.CompanyDatabase.GetCustomDataFromWydzialy(SQLSelectParameters);
				if (wydzialyID_table.Rows.Count == 0)
				{
					FullSQLCommand = "";
					return;
				}

				for (int i = 0; i < wydzialyID_table.Rows.Count; i++)
				{
					leftBracket_text = "";
					rightBracket_text = "";
					employed_text = " ";
					commaText = " ,";
					if (i == 0) //Pierwszy
						leftBracket_text = "(";
					if (i == wydzialyID_table.Rows.Count - 1) //Ostatni
					{
						rightBracket_text = ")";
						commaText = "";
					}
					if (i == wydzialyID_table.Rows.Count)//rozbudowanie polecenia
					{
						orderByText = " ORDER BY " + Dgv.lastSelectedColumnName;
					}

					whereExist = FullSQLCommand.Trim().EndsWith("WHERE");
					andText = "";

					if (whereExist && i == 0)
					{
						andText = " `NAZ_ID` IN ";
					}
					if (!whereExist && i == 0 && FullSQLCommand.Trim().Contains("WHERE"))
					{
						andText = " AND `NAZ_ID` IN ";
					}
					if (!FullSQLCommand.Trim().Contains("WHERE"))
					{
						andText = " WHERE `NAZ_ID` IN ";
					}

					FullSQLCommand += andText + leftBracket_text + employed_text + wydzialyID_table.Rows[i][0] + commaText + rightBracket_text + orderByText;
				}
			}
		}

		private OleDbCommand SetSelectedInspectionOleDbCommand(SQLInspectionsSelectPrameters sqlSelectParams)
		{
			var sqlCommand = new OleDbCommand();

			// Dodaje parametry kryterium wyszukania do naszego polecenia inspectionSQLStatement
			if (sqlSelectParams.CheckedBy.Length > 0)
			{
				sqlCommand.Parameters.Add("@POM_POMIAROWIEC", OleDbType.Char, 255);
				sqlCommand.Parameters["@POM_POMIAROWIEC"].Value = "%" + sqlSelectParams.CheckedBy + "%";
			}
			if (sqlSelectParams.TestResult.Length > 0)
			{
				sqlCommand.Parameters.Add("@POM_TF_TUZWP", OleDbType.Char, 255);
				sqlCommand.Parameters["@POM_TF_TUZWP"].Value = sqlSelectParams.TestResult;
			}
			if (sqlSelectParams.IsDateOfCurrentInspectionChecked)
			{
				sqlCommand.Parameters.Add("@POM_DataPomiaru2OD", OleDbType.Date);
				sqlCommand.Parameters["@POM_DataPomiaru2OD"].Value = sqlSelectParams.CurrentInspectDateFrom;

				sqlCommand.Parameters.Add("@POM_DataPomiaru2DO", OleDbType.Date);
				sqlCommand.Parameters["@POM_DataPomiaru2DO"].Value = sqlSelectParams.CurrentInspectDateTo;
			}

			return sqlCommand;
		}

		/// <summary>
		/// Tworzenie polecenia SQL do wyszukania ID urzadzen majacych zwiazek z pomiarami wyszukiwanymi w funkcji
		/// </summary>
		private string BuildSQLQuestionForFindInspections(SQLInspectionsSelectPrameters InspectionsToFindData, bool DESCEND)
		{
			string sqlQuestion = "";//calosc pytania do bazy danych
			string orderBy_text;
			string finalSQLCommand;
			string desc_text="";

			if (DESCEND)
				desc_text = " DESC ";

			orderBy_text = " ORDER BY `" + InspectionsToFindData.SQLOrderBy_ColumnName + "`" + desc_text;
			sqlQuestion = " WHERE ";

			//Uzupelnia polecenie warunkami zaleznie od wybranych kryteriow
			SetWhereSQLCommand_All(InspectionsToFindData, ref sqlQuestion);

			//Pierwsze polecenie zwraca ID urzadzen produkujacych zestaw wyszukiwanych danych.
			finalSQLCommand = CreateFullSQLCommand_Inspections(sqlQuestion);
			ExpandSQLCommand(ref finalSQLCommand, InspectionsToFindData);

			if (finalSQLCommand == "")
				return "";

			finalSQLCommand += orderBy_text;
			return finalSQLCommand;

		}


		private void SetWhereSQLCommand_All(SQLInspectionsSelectPrameters InspectionsToFindData, ref string WhereSQLCommand)
		{

			//Rzeczy robione dla przeszukiwania pomiarow
			string checkingSQLCommand = "";
			string and_text = " AND ";
			//Dopisuje/uzupelnia polecenie kryteriami zaleznie od tego, czy dane pole ma byc wyszukiwane na podstawie kryterium wyszukiwania
			WhereSQLCommand = SetWhereSQLCommand_CheckedByCriterium(InspectionsToFindData.CheckedBy, WhereSQLCommand);
			WhereSQLCommand = SetWhereSQLCommand_TestResult(InspectionsToFindData.TestResult, WhereSQLCommand);

			if (InspectionsToFindData.IsDateOfCurrentInspectionChecked)
				checkingSQLCommand = SetDataSQLCheckingCommand_SelectedDataCriterium_CurrentInspect(checkingSQLCommand);


			//Dodaje do stringa wyszukujacego elementy zwiazane z DateOfInspection
			if (checkingSQLCommand != "" && !WhereSQLCommand.Trim().EndsWith("WHERE"))
			{
				WhereSQLCommand = WhereSQLCommand + and_text + checkingSQLCommand;
			}
			else if (checkingSQLCommand != "" && WhereSQLCommand.Trim().EndsWith("WHERE"))
			{
				WhereSQLCommand = WhereSQLCommand + checkingSQLCommand;
			}
			else if (WhereSQLCommand.Trim() == "WHERE")
			{
				WhereSQLCommand = "";
			}
		}



		private string CreateFullSQLCommand_Inspections(string WhereSQLCommand)
		{
			const string inspectionSQLcode = "SELECT `POMk_1_ID` FROM `Pomiary` ";

			string finalSQLCommand = inspectionSQLcode + WhereSQLCommand;
			return finalSQLCommand;
		}

		#endregion
		#endregion
	}
}
