/*
 * Builds the device search behind the main window's filter controls and connects the grid, check
 * boxes and company/department dialogs to it. Filter values from combo boxes, text boxes and check
 * boxes flow into BuildSQLQuestionForFindDevice, which chains the SetWhereSQLCommand_* and
 * SetDataSQLCheckingCommand_* helpers into a condition string. In parallel,
 * SetSelectedDeviceOleDbCommand builds the matching parameters, and
 * ReinitializeMyDeviceDataCacheHandler joins both and hands them to the grid's device cache. The
 * query returns device IDs only, and CreateDgvColumnsRows sizes the virtual-mode grid to the
 * cached list. Check-box handlers keep the upcoming and overdue filters exclusive and rerun the
 * search.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics.Eventing.Reader;

using System.Data.OleDb;

using Microsoft.Reporting.WinForms;
using System.IO.Ports;
using PAT.Dane;
using LabelPrinter;
using Zen.Barcode;
using mRibbon;
using MeterReader;
using static System.Net.Mime.MediaTypeNames;
using ComponentFactory.Krypton.Toolkit;
using System.Security.Cryptography;
using System.Net.Configuration;
using LabelPrinter.Classes;

namespace PAT
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Appends an inclusive measurement-date range on POM_DataPomiaru2, compared after CDATE
        /// conversion, to an existing condition string. It joins with " AND " only when that string
        /// is non-empty, so an empty input yields just the range.
        /// </summary>
        private string SetDataSQLCheckingCommand_SelectedDataCriterium_CurrentInspect(string DataSQLCheckingCommand)
        {
	        string DataSQLCheckingCommandOpt = "";
            if (DataSQLCheckingCommand.Length == 0)
                DataSQLCheckingCommandOpt = DataSQLCheckingCommand;

            if (DataSQLCheckingCommand.Length > 0)
                DataSQLCheckingCommandOpt = DataSQLCheckingCommand + " AND ";

            DataSQLCheckingCommand = DataSQLCheckingCommandOpt + "CDATE(`POM_DataPomiaru2`) >= `@POM_DataPomiaru2OD` AND CDATE(`POM_DataPomiaru2`) <= `@POM_DataPomiaru2DO`";

            return DataSQLCheckingCommand;
        }

        private string SetWhereSQLCommand_TestResult(string TestResult, string WhereSQLCommand)
        {
            string WhereSQLCommandOpt = "";
            // установка критерия  Result
            if (WhereSQLCommand.Length == " WHERE ".Length)
                WhereSQLCommandOpt = WhereSQLCommand;

            if (WhereSQLCommand.Length > " WHERE ".Length)
                WhereSQLCommandOpt = WhereSQLCommand + " AND ";

            if (TestResult != "")
                WhereSQLCommand = WhereSQLCommandOpt + "`POM_TF_TUZWP` LIKE @POM_TF_TUZWP";

            return WhereSQLCommand;
        }

        /// <summary>
        /// Uses the same joining rule as SetWhereSQLCommand_TestResult, applied to the
        /// POM_POMIAROWIEC column. An empty CheckedBy leaves the string as it was.
        /// </summary>
        private string SetWhereSQLCommand_CheckedByCriterium(string CheckedBy, string WhereSQLCommand)
        {
	        string WhereSQLCommandOpt = "";
            if (WhereSQLCommand.Length == " WHERE ".Length)
                WhereSQLCommandOpt = WhereSQLCommand;

            if (WhereSQLCommand.Length > " WHERE ".Length)
                WhereSQLCommandOpt = WhereSQLCommand + " AND ";

            if (CheckedBy != "")
                WhereSQLCommand = WhereSQLCommandOpt + "`POM_POMIAROWIEC` LIKE @POM_POMIAROWIEC";

            return WhereSQLCommand;
        }

        /// <summary>
        /// Index 0 of ComboboxTestResult is treated as the no-filter entry, so only index 1 and
        /// above produce a value. Otherwise the empty string tells the WHERE builders to skip the
        /// criterion.
        /// </summary>
        public string SetCurrentTestResult_Inspections()
        {
            string TestResult = "";

            if (this.ComboboxTestResult.SelectedIndex >= 1)
                TestResult = this.ComboboxTestResult.SelectedValue.ToString();

            return TestResult;
        }

        /// <summary>
        /// Applies the same index-0-means-empty rule as SetCurrentTestResult_Inspections, for
        /// ComboboxDepartments2.
        /// </summary>
        public string SetCurrentDepartmentIdParmeter_Inspections()
        {
            string DepID = "";

            if (this.ComboboxDepartments2.SelectedIndex >= 1)
                DepID = this.ComboboxDepartments2.SelectedValue.ToString();

            return DepID;
        }

        /// <summary>
        /// Rebuilds the device query from the current filter controls and reloads the grid's device
        /// cache with it. The SQL text and the parameter-carrying command are built by separate
        /// methods from the same inputs, then joined by assigning the text to the command. Any
        /// criterion added to one builder therefore needs its parameter added to the other.
        /// </summary>
        private void ReinitializeMyDeviceDataCacheHandler(string SQLOrderBy_ColumnName, bool DESCEND)
        {
            string DepartmentID = "";
            string Norm = this.getComboBoxNormSelectedValue();

            string NextInspectionDate_From = "";
            string NextInspectionDate_To = "";

            // Date bounds are filled only for a date search and otherwise stay empty. The upcoming
            // and overdue criteria do not read them, because their dates come from parameters
            // based on today.
            if (this.CheckSearchByDate.Checked)
            {
                NextInspectionDate_From = NextTestStartDate.Value.ToShortDateString();
                NextInspectionDate_To = NextTestEndDate.Value.ToShortDateString();
            }

            // Takes the selected value at any index, unlike getComboBoxDepartmentsSelectedValue,
            // which maps index 0 to the empty string. An empty value makes
            // SetWhereSQLCommand_DepartmentCriterium match every department in the company's table
            // instead of one.
            DepartmentID = this.ComboBoxDepartments.SelectedValue.ToString();

            string DataAccessCommand = BuildSQLQuestionForFindDevice(DepartmentID, this.TextboxName.Text, this.TextboxEN.Text, this.TextboxSN.Text, this.CheckSearchByDate.Checked, NextInspectionDate_From, NextInspectionDate_To, Norm, this.CheckUpcoming.Checked, this.CheckOverdue.Checked, this.CheckShowHidden.Checked, this.CheckOnlyBroken.Checked, SQLOrderBy_ColumnName, DESCEND);

            // The picker dates are passed unconditionally, but SetSelectedDeviceOleDbCommand binds
            // them only when CheckSearchByDate is checked.
            OleDbCommand DataSelPom = SetSelectedDeviceOleDbCommand(DepartmentID, this.TextboxName.Text, this.TextboxEN.Text, this.TextboxSN.Text, this.NextTestStartDate.Value.ToShortDateString(), this.NextTestEndDate.Value.ToShortDateString(), Norm, this.CheckSearchByDate.Checked, this.CheckUpcoming.Checked, this.CheckOverdue.Checked, this.CheckShowHidden.Checked);
            DataSelPom.CommandText = DataAccessCommand;

            // The cache is created on first use; every call, including the first, then
            // reinitializes it with the new text and command.
            if (Dgv.DeviceCache == null)
                Dgv.DeviceCache = new PAT.Dane.DeviceDataCacheHandler(DataAccessCommand);
            Dgv.DeviceCache.DeviceDataCacheHandlerReinitialize(DataAccessCommand, DataSelPom);
        }

        /// <summary>
        /// Gives ComboBoxDepartments a selection when it has items but no selected value, by
        /// choosing the first item.
        /// </summary>
        private void setSelectedGlassComboBoxItem() { 
            if (this.ComboBoxDepartments.SelectedValue is null && this.ComboBoxDepartments.Items.Count > 0) this.ComboBoxDepartments.SelectedIndex = 0;
        }

        /// <summary>
        /// Index 0 means no norm filter and yields the empty string, which
        /// SetWhereSQLCommand_NormCriterium skips.
        /// </summary>
        private string getComboBoxNormSelectedValue()
        {
            string Norm = "";

            if (this.ComboBoxNorm.SelectedIndex >= 1)
                Norm = this.ComboBoxNorm.SelectedValue.ToString();

            return Norm;
        }

        /// <summary>
        /// Applies the index-0-means-empty rule to the device department combo box.
        /// </summary>
        private string getComboBoxDepartmentsSelectedValue()
        {
            string DepID = "";

            if (this.ComboBoxDepartments.SelectedIndex >= 1)
                DepID = this.ComboBoxDepartments.SelectedValue.ToString();

            return DepID;
        }


        /// <summary>
        /// Sizes the grid for the active view. In virtual mode the grid holds only row placeholders
        /// and cell contents are requested on demand, so adding Count rows is enough once the
        /// cache's AssociationList is filled. A null or empty list adds no rows, and neither does
        /// any view other than devices or inspections.
        /// </summary>
        private void CreateDgvColumnsRows()
        {


            Dgv.VirtualMode = true;
            this.ConfigureGlassDataGridViewNarzedziaColumns();

            switch (Dgv.ActualView)
            {
                case PAT.Dane.Views.DeviceView:
                    if (Dgv.DeviceCache.AssociationList != null && Dgv.DeviceCache.AssociationList.Count > 0)
                        Dgv.Rows.Add(Dgv.DeviceCache.AssociationList.Count);
                    break;
                case PAT.Dane.Views.InspectionsView:
                    if (Dgv.InspectionCache.AssociationList != null && Dgv.InspectionCache.AssociationList.Count > 0)
                        Dgv.Rows.Add(Dgv.InspectionCache.AssociationList.Count);
                    break;
                
                default:
                    break;
            }
            this.SetActiveStatusStripLabel();
        }

        /// <summary>
        /// Assembles the device search SQL. Each SetWhereSQLCommand_* call appends its condition
        /// after " AND " when the string already holds something, in a fixed order that
        /// SetSelectedDeviceOleDbCommand mirrors when adding parameters. The OLE DB provider binds
        /// such parameters by position, so the two orders must match. Date conditions are built
        /// separately and concatenated after the WHERE part.
        /// </summary>
        private string BuildSQLQuestionForFindDevice(string DepartmentID, string Name, string EvidenceNumber, string SerialNumber, bool SearchByDate,
            string NextInspectionDate_From, string NextInspectionDate_To,
            string Norm, bool OnlyComingInspection, bool OnlyOutOfDate, bool showHiddenDevices, bool onlyBrokenDevices, string OrderByColumnName, bool DESCEND)
        {
            string WhereSQLCommand = "";
            string DataSQLCheckingCommand = "";
            string OrderByCommand = "";

            // Постановка критерия сортировки.

            OrderByCommand = " ORDER BY  `" + (OrderByColumnName ?? "").Replace("`", "") + "`";

            if (DESCEND) { OrderByCommand += " DESC "; } 

            WhereSQLCommand = SetWhereSQLCommand_DepartmentCriterium(DepartmentID, WhereSQLCommand);
            WhereSQLCommand = SetWhereSQLCommand_NameCriterium(Name, WhereSQLCommand);
            WhereSQLCommand = SetWhereSQLCommand_NumerEwidencyjnyCriterium(EvidenceNumber, WhereSQLCommand);
            WhereSQLCommand = SetWhereSQLCommand_SerialNumberCriterium(SerialNumber, WhereSQLCommand);
            WhereSQLCommand = SetWhereSQLCommand_NormCriterium(Norm, WhereSQLCommand);
            WhereSQLCommand = SetWhereSQLCommand_HiddenDevicesCriterium(showHiddenDevices, WhereSQLCommand);
            WhereSQLCommand = SetWhereSQLCommand_OnlyBrokenDevicesDevicesCriterium(onlyBrokenDevices, WhereSQLCommand);

            // A date search replaces the upcoming and overdue filters; those two are considered
            // only when it is off.
            if (SearchByDate)
                DataSQLCheckingCommand = SetDataSQLCheckingCommand_SelectedDataCriterium_NextInspect(DataSQLCheckingCommand, WhereSQLCommand);
            else
            {
                if (OnlyComingInspection)
                    DataSQLCheckingCommand = SetDataSQLCheckingCommand_ComingInspectionCriterium(NextInspectionDate_From, NextInspectionDate_To, WhereSQLCommand, DataSQLCheckingCommand);
                if (OnlyOutOfDate)
                    DataSQLCheckingCommand = SetDataSQLCheckingCommand_LostInspectionCriterium(NextInspectionDate_From, NextInspectionDate_To, WhereSQLCommand, DataSQLCheckingCommand);
            }

            // The keyword is added only after all conditions are collected, so each helper can
            // test for an empty string to decide whether to prefix " AND ".
            if (WhereSQLCommand.Length > 0)
                WhereSQLCommand = "WHERE " + WhereSQLCommand;

            // When only a date condition exists, the keyword is still needed in front of it.
            // Example: overdue alone gives "WHERE " followed by "`NAZ_DataKolejnegoBadania` <
            // @NAZ_DataKolejnegoBadaniaPT".
            if (DataSQLCheckingCommand.Length > 0 && WhereSQLCommand.Length == 0)
                WhereSQLCommand = "WHERE " + WhereSQLCommand;

            return CreateFullSQLCommand_Devices(DepartmentID, WhereSQLCommand, DataSQLCheckingCommand, OrderByCommand);
        }

        /// <summary>
        /// Builds a command that carries only the parameters for the filters in use, in the same
        /// order as the conditions in BuildSQLQuestionForFindDevice; the caller assigns the command
        /// text later. Text filters are wrapped in % so LIKE matches anywhere in the field; for
        /// example, name "drill" becomes "%drill%".
        /// </summary>
        private OleDbCommand SetSelectedDeviceOleDbCommand(string DepartmentID, string Name, string EvidenceNumber, string SerialNumber, string NextInspectionDate_From, string NextInspectionDate_To, string Norm, bool FindUsingDataTime, bool OnlyComingInspection, bool OnlyOutOfDate, bool showHiddenDevices)
        {
            OleDbCommand OleDbCmd = new OleDbCommand();

            if (DepartmentID.Length > 0)
            {
                OleDbCmd.Parameters.Add("@WYD_ID", OleDbType.Char, 255);
                OleDbCmd.Parameters["@WYD_ID"].Value = DepartmentID;
            }

            if (Name.Length > 0)
            {
                OleDbCmd.Parameters.Add("@NAZ_Nazwa", OleDbType.Char, 255);
                OleDbCmd.Parameters["@NAZ_Nazwa"].Value = "%" + Name + "%";
            }

            if (EvidenceNumber.Length > 0)
            {
                // Slash and dash become _, the LIKE single-character wildcard, so a search for
                // "12/34" also matches a stored "12-34".
                EvidenceNumber = EvidenceNumber.Replace('/', '_');
                EvidenceNumber = EvidenceNumber.Replace('-', '_');
                OleDbCmd.Parameters.Add("@NAZ_NumerEwidencyjny", OleDbType.Char, 255);
                OleDbCmd.Parameters["@NAZ_NumerEwidencyjny"].Value = "%" + EvidenceNumber + "%";
            }

            if (SerialNumber.Length > 0)
            {
                OleDbCmd.Parameters.Add("@NAZ_NumerSeryjny", OleDbType.Char, 255);
                OleDbCmd.Parameters["@NAZ_NumerSeryjny"].Value = "%" + SerialNumber + "%";
            }

            if (Norm.Length > 0)
            {
                OleDbCmd.Parameters.Add("@NAZ_KtoraNorma", OleDbType.Char, 255);
                OleDbCmd.Parameters["@NAZ_KtoraNorma"].Value = Norm;
            }

            // The value "True" is used with NOT LIKE in the hidden-devices condition, so devices
            // flagged "True" are left out unless hidden devices are shown.
            if (!showHiddenDevices)
            {
                OleDbCmd.Parameters.Add("@NAZ_DeviceIsHidden", OleDbType.Char, 255);
                OleDbCmd.Parameters["@NAZ_DeviceIsHidden"].Value = true.ToString();
            }

            // The upcoming range runs from today to today plus Program.Settings.DaysBeforeRemind.
            // With 14 reminder days, devices due from today through 14 days from now match. The
            // dates are supplied as short date strings to Date-typed parameters.
            if (OnlyComingInspection)
            {
                OleDbCmd.Parameters.Add("@NAZ_DataKolejnegoBadaniaOD", OleDbType.Date);
                OleDbCmd.Parameters["@NAZ_DataKolejnegoBadaniaOD"].Value = DateTime.Now.ToShortDateString();
                OleDbCmd.Parameters.Add("@NAZ_DataKolejnegoBadaniaDO", OleDbType.Date);

                string sDateTo = (DateTime.Now + TimeSpan.FromDays(Program.Settings.DaysBeforeRemind)).ToShortDateString();
                OleDbCmd.Parameters["@NAZ_DataKolejnegoBadaniaDO"].Value = sDateTo;
            }

            // Overdue means a next-inspection date strictly before today.
            if (OnlyOutOfDate)
            {
                OleDbCmd.Parameters.Add("@NAZ_DataKolejnegoBadaniaPT", OleDbType.Date);
                OleDbCmd.Parameters["@NAZ_DataKolejnegoBadaniaPT"].Value = DateTime.Now.ToShortDateString();
            }

            // The date-search condition refers to these same parameter names, here filled with the
            // picker bounds.
            if (FindUsingDataTime)
            {
                OleDbCmd.Parameters.Add("@NAZ_DataKolejnegoBadaniaOD", OleDbType.Date);
                OleDbCmd.Parameters["@NAZ_DataKolejnegoBadaniaOD"].Value = NextInspectionDate_From;
                OleDbCmd.Parameters.Add("@NAZ_DataKolejnegoBadaniaDO", OleDbType.Date);
                OleDbCmd.Parameters["@NAZ_DataKolejnegoBadaniaDO"].Value = NextInspectionDate_To;
            }

            return OleDbCmd;
        }


        /// <summary>
        /// Only NAZk_1_ID is selected, so the result is a list of device IDs in ORDER BY order. The
        /// Wydzialy join is added only when a single department is chosen; an empty department ID
        /// queries Narzedzia alone.
        /// </summary>
        private string CreateFullSQLCommand_Devices(string DepartmentID, string WhereSQLCommand, string DataSQLCheckingCommand, string OrderByCommand)
        {
            string FullComlandText = "";

            if (DepartmentID == "")
                FullComlandText = "SELECT `NAZk_1_ID` FROM `Narzedzia` " + WhereSQLCommand + DataSQLCheckingCommand + OrderByCommand;
            else
                FullComlandText = "SELECT `NAZk_1_ID` FROM `Narzedzia` LEFT JOIN `Wydzialy` ON Wydzialy.WYDk_1_ID=Narzedzia.WYD_ID " + WhereSQLCommand + DataSQLCheckingCommand + OrderByCommand;

            return FullComlandText;
        }

        private string SetDataSQLCheckingCommand_LostInspectionCriterium(string iNextInspectionDate_From, string iNextInspectionDate_To, string WhereSQLCommand, string DataSQLCheckingCommand)
        {
	        string DataSQLCheckingCommandOpt = "";
            if (DataSQLCheckingCommand.Length == 0)
                DataSQLCheckingCommandOpt = DataSQLCheckingCommand;

            if (DataSQLCheckingCommand.Length > 0)
                DataSQLCheckingCommandOpt = DataSQLCheckingCommand + " AND ";

            if (WhereSQLCommand.Length == 0)
                DataSQLCheckingCommand = DataSQLCheckingCommandOpt + "`NAZ_DataKolejnegoBadania` < @NAZ_DataKolejnegoBadaniaPT";

            if (WhereSQLCommand.Length > 0)
                DataSQLCheckingCommand = " AND `NAZ_DataKolejnegoBadania` < @NAZ_DataKolejnegoBadaniaPT";

            return DataSQLCheckingCommand;
        }

        /// <summary>
        /// Has the same shape as the overdue criterium, but tests an inclusive range between the OD
        /// and DO parameters. SetSelectedDeviceOleDbCommand fills those with today and today plus
        /// the reminder days.
        /// </summary>
        private string SetDataSQLCheckingCommand_ComingInspectionCriterium(string NextInspectionDate_From, string NextInspectionDate_To, string WhereSQLCommand, string DataSQLCheckingCommand)
        {
	        string DataSQLCheckingCommandOpt = "";
            if (DataSQLCheckingCommand.Length == 0)
                DataSQLCheckingCommandOpt = DataSQLCheckingCommand;

            if (DataSQLCheckingCommand.Length > 0)
                DataSQLCheckingCommandOpt = DataSQLCheckingCommand + " AND ";

            if (WhereSQLCommand.Length == 0)
                DataSQLCheckingCommand = DataSQLCheckingCommandOpt + "`NAZ_DataKolejnegoBadania` >= @NAZ_DataKolejnegoBadaniaOD AND `NAZ_DataKolejnegoBadania` <= @NAZ_DataKolejnegoBadaniaDO";

            if (WhereSQLCommand.Length > 0)
                DataSQLCheckingCommand = " AND `NAZ_DataKolejnegoBadania` >= @NAZ_DataKolejnegoBadaniaOD AND `NAZ_DataKolejnegoBadania` <= @NAZ_DataKolejnegoBadaniaDO";

            return DataSQLCheckingCommand;
        }

        /// <summary>
        /// Appends the picker-range condition after any existing date text. It is prefixed with "
        /// AND " when the WHERE part is non-empty, because this text is concatenated straight after
        /// that part.
        /// </summary>
        private static string SetDataSQLCheckingCommand_SelectedDataCriterium_NextInspect(string DataSQLCheckingCommand, string WhereSQLCommand)
        {
            string DataSQLCheckingCommandOpt ="";
            if (WhereSQLCommand.Length == 0)
                DataSQLCheckingCommandOpt = "";

            if (WhereSQLCommand.Length > 0)
                DataSQLCheckingCommandOpt = " AND ";

            DataSQLCheckingCommand = DataSQLCheckingCommand + DataSQLCheckingCommandOpt + " `NAZ_DataKolejnegoBadania` >= CDATE(`@NAZ_DataKolejnegoBadaniaOD`) AND `NAZ_DataKolejnegoBadania` <= CDATE(`@NAZ_DataKolejnegoBadaniaDO`)";

            return DataSQLCheckingCommand;
        }

        /// <summary>
        /// Each appender of this kind leaves the string unchanged when its filter is off; otherwise
        /// it adds its condition, joined with " AND " when something is already present.
        /// </summary>
        private static string SetWhereSQLCommand_NormCriterium(string Norm, string WhereSQLCommand)
        {
            if (Norm != "")
            {
                if (WhereSQLCommand.Length > 0)
                    WhereSQLCommand += " AND ";

                WhereSQLCommand += "`NAZ_KtoraNorma` LIKE @NAZ_KtoraNorma";
            }
            return WhereSQLCommand;
        }

        /// <summary>
        /// Keeps rows whose hidden flag is NULL, empty or not like the parameter value "True", so
        /// only devices flagged "True" drop out.
        /// </summary>
        private static string SetWhereSQLCommand_HiddenDevicesCriterium(bool showHiddenDevices, string WhereSQLCommand)
        {
            if (!showHiddenDevices)
            {
                if (WhereSQLCommand.Length > 0)
                    WhereSQLCommand += " AND ";

                WhereSQLCommand += "( (`NAZ_DeviceIsHidden` Is NULL) OR (`NAZ_DeviceIsHidden` Like \"\") OR (`NAZ_DeviceIsHidden` NOT Like @NAZ_DeviceIsHidden)) ";
            }

            return WhereSQLCommand;
        }

        /// <summary>
        /// Restricts the results to IDs in the last-measurement cache's negative list. The
        /// condition is added only when that cache exists and the list has entries; otherwise the
        /// broken-only check box leaves the query unchanged. The IDs are inlined as literals, so no
        /// parameter is added for this condition.
        /// </summary>
        private string SetWhereSQLCommand_OnlyBrokenDevicesDevicesCriterium(bool onlyBrokenDevices, string WhereSQLCommand) 
        {
            if (onlyBrokenDevices && Dgv.LastMeasurementCache != null && Dgv.LastMeasurementCache.GetNegativeIdList().Count > 0) 
            {
                if (WhereSQLCommand.Length > 0)
                    WhereSQLCommand += " AND ";

                WhereSQLCommand += $"`NAZk_1_ID` In {sqlBrokenDevicesIdList()}";
            }
            return WhereSQLCommand;
        }

        /// <summary>
        /// Formats the negative-result IDs as a parenthesised list; for example, IDs 5, 9 and 12
        /// give "(5,9,12)". Removing the trailing comma after the loop assumes at least one ID,
        /// which the caller checks first.
        /// </summary>
        private string sqlBrokenDevicesIdList() 
        {
            StringBuilder sb = new StringBuilder("(");
            foreach (var id in Dgv.LastMeasurementCache.GetNegativeIdList()) {
                sb.Append(id.ToString()).Append(',');    
            }
            sb.Remove(sb.Length-1,1);
            sb.Append(')');
            return sb.ToString();
        }

        private string SetWhereSQLCommand_SerialNumberCriterium(string SerialNumber, string WhereSQLCommand)
        {
            if (SerialNumber != "")
            {
                if (WhereSQLCommand.Length > 0)
                    WhereSQLCommand += " AND ";

                WhereSQLCommand += "`NAZ_NumerSeryjny` LIKE @NAZ_NumerSeryjny";
            }
            return WhereSQLCommand;
        }

        /// <summary>
        /// Pairs with the parameter that SetSelectedDeviceOleDbCommand rewrites with _ wildcards.
        /// </summary>
        private string SetWhereSQLCommand_NumerEwidencyjnyCriterium(string evidenceNumber, string WhereSQLCommand)
        {
            if (evidenceNumber != "")
            {
                if (WhereSQLCommand.Length > 0)
                    WhereSQLCommand += " AND ";

                WhereSQLCommand += "`NAZ_NumerEwidencyjny` LIKE @NAZ_NumerEwidencyjny";
            }
            return WhereSQLCommand;
        }

        private string SetWhereSQLCommand_NameCriterium(string name, string WhereSQLCommand)
        {
            if (name != "")
            {
                if (WhereSQLCommand.Length > 0)
                    WhereSQLCommand += " AND ";

                WhereSQLCommand += "`NAZ_Nazwa` LIKE @NAZ_Nazwa";
            }
            return WhereSQLCommand;
        }

        /// <summary>
        /// The department condition comes first in the chain, so it is appended without " AND ".
        /// With no department chosen, it limits devices to the IDs in the company's departments
        /// table plus WYD_ID -1, and an empty table adds nothing. Example: IDs 1 and 4 give
        /// "(`WYD_ID` IN (1,4) OR `WYD_ID`=-1) ".
        /// </summary>
        private string SetWhereSQLCommand_DepartmentCriterium(string ID, string WhereSQLCommand)
        {
            if (ID != "")
                WhereSQLCommand = WhereSQLCommand + "WYD_ID = @WYD_ID ";
            else {
                var sorce = Program.CompanyDatabase.GetDepartmentsTable("*", true);
                
                var list = CreateDepartmentList(sorce);
                if (list.Length > 0)
                    WhereSQLCommand = WhereSQLCommand + $"(`WYD_ID` IN ({list}) OR `WYD_ID`=-1) ";

            }
            return WhereSQLCommand;
        }

        /// <summary>
        /// Joins the WYDk_1_ID values of all rows with commas and no spaces; an empty table returns
        /// the empty string.
        /// </summary>
        private string CreateDepartmentList(DataTable dataTable) {
            string result = string.Empty;
            foreach (DataRow row in dataTable.Rows) {
                if (result.Length != 0) result += ',';  
                result += row["WYDk_1_ID"].ToString();
            }            
            return result;
        }

        /// <summary>
        /// Editing needs a row to act on, so the edit button follows whether the grid has any rows.
        /// </summary>
        private void UstawStanPrzyciskow()
        {
            if (Dgv.Rows.Count > 0)
                this.ButtonEditDevice.Enabled = true;
            else
                this.ButtonEditDevice.Enabled = false;
        }

        private void onButtonSearch_Click(object sender, System.EventArgs e)
        {
            this.RunFindDevicesOrInspections();
        }

        /// <summary>
        /// Shows the department editor, then reloads the combo box so changes made there appear. A
        /// -1 from LoadDepartmentsListToCombobox skips the dialog and disposes the form. A
        /// department chosen in the dialog is selected by its integer ID and shown in the company
        /// label before the search reruns.
        /// </summary>
        private void onButtonDepartments_Click(object sender, System.EventArgs e)
        {
            FrmWydzial frmWydzial = null;

            try
            {
                frmWydzial = new PAT.FrmWydzial();

                if (LoadDepartmentsListToCombobox() != -1)
                {
                    frmWydzial.ShowDialog(Program.MainForm);

                    LoadDepartmentsListToCombobox();

                    if (!String.IsNullOrEmpty(frmWydzial.selectedClient))
                    {
                        Program.MainForm.ComboBoxDepartments.SelectedValue = int.Parse(frmWydzial.selectedClient);                        

                        this.SetLabelCompanyName(Program.MainForm.ComboBoxDepartments.Text);
                    }
                    this.RunFindDevicesOrInspections();
                }
                else
                {
                    frmWydzial.Close();
                    frmWydzial.Dispose();
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and the dialog disposed, and the search is not rerun.
                Logger.LogError(ex);

                if (frmWydzial != null)
                {
                    frmWydzial.Close();
                    frmWydzial.Dispose();
                }
            }
        }

        private void onToolStrip2Add_Click(object sender, System.EventArgs e) //dodanie
        {
            try
            {
                // Exceptions from the add flow are logged instead of reaching the caller.
                this.DoOnAddTool();

            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Opens a new-device form preset with the current department text, and disables the grid
        /// while the dialog is open. The grid is re-enabled on either outcome. After OK,
        /// CleanFilteringParams(false) runs, then the grid is scanned from the last row upward for
        /// the entered evidence number and the first match is selected.
        /// </summary>
        private void DoOnAddTool()
        {
            FrmDeviceInfo frmDeviceInfo = new FrmDeviceInfo();
            frmDeviceInfo.dateNextTestDate.Enabled = true;

            frmDeviceInfo.SelectDepartment(this.ComboBoxDepartments.Text);

            this.SetActivStatusForDataGridView(false);

            if (frmDeviceInfo.ShowDialog() == DialogResult.OK)
            {
                this.CleanFilteringParams(false);

                for (int x = Dgv.Rows.Count - 1; x >= 0; x--)
                {
                    if (Dgv.Rows[x].Cells["NAZ_NumerEwidencyjny"].Value.ToString() == frmDeviceInfo.NumerEwidencyjny)
                    {
                        VisualConfigurator.SelectCellInDataGridView(Dgv, x, "NAZ_NumerEwidencyjny");
                        break;
                    }
                }
                this.SetActivStatusForDataGridView(true);
            }
            else
            {
                this.SetActivStatusForDataGridView(true);
            }
        }

        //menu copy record.
        private void onMenuCloneDevice_Click(object sender, System.EventArgs e)
        {
            // Layout is suspended for the whole clone and resumed in finally, so an exception
            // still restores it.
            Dgv.SuspendLayout();

            try
            {
                // Only a single selected row is cloned; zero or several selections do nothing.
                if (Dgv.SelectedRows.Count == 1)
                {
                    PAT.FrmDeviceInfo frmDeviceInfo = new PAT.FrmDeviceInfo();
                    PAT.Dane.DeviceInfo deviceInfo = this.GetSelectedDeviceInfo(Dgv);

                    //set as new
                    deviceInfo.ID = null;
                    // Together with the cleared ID, clearing the serial and evidence numbers makes
                    // the form save the copy as a new device while keeping the other fields.
                    deviceInfo.NumerSeryjny = null;
                    deviceInfo.NumerEwidencyjny = null;

                    frmDeviceInfo.LoadDeviceInfo(deviceInfo);

                    if (frmDeviceInfo.ShowDialog(this) == DialogResult.OK)
                    {
                        // The search reruns first so the saved copy is in the grid, and only then
                        // is the newest device ID from the database selected.
                        this.RunFindDevicesOrInspections();
                        object id = Program.CompanyDatabase.GetLastAddedDeviceID();
                        this.SelectDgvRow(id);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                this.Dgv.ResumeLayout();
            }
        }

        /// <summary>
        /// Compares NAZk_1_ID cells as strings with the given ID and selects the first match after
        /// clearing other selections. A null ID or no match leaves the selection as it was.
        /// </summary>
        private void SelectDgvRow(object id)
        {
            if (id != null)
            {
                string strId = id.ToString();
                for (int f = 0; f < this.Dgv.Rows.Count; f++)
                {
                    if (this.Dgv.Rows[f].Cells["NAZk_1_ID"].Value.ToString() == strId)
                    {
                        this.Dgv.ClearSelection();
                        this.Dgv.Rows[f].Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A false result, returned when the chosen company database fails to open, shows the
        /// company dialog once more; the second result is not checked.
        /// </summary>
        private void onButtonOpen_Click(object sender, System.EventArgs e)
        {
            if (!this.DoOnGlassButtonOpen())
		        this.DoOnGlassButtonOpen();
        }

        /// <summary>
        /// Lets the user pick a company and switches Program.CompanyDatabase to it, creating the
        /// company folder under PathToDatabase if it cannot be opened. The database is built with
        /// an out flag; when that flag is false, it is closed and set to null, and false is
        /// returned. On success, the company label, department list and search are refreshed.
        /// Cancelling, a null company ID or a caught exception all return true.
        /// </summary>
        private bool DoOnGlassButtonOpen()
        {
            // open otvorz firma window
            FrmFirma frmFirma = new FrmFirma(false, Program.Settings.PathToDatabase);

            if (frmFirma.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Program.CompanyID = frmFirma.ID;

                    if (Program.CompanyID != null)
                    {
                        if (!CompanyDatabase.TryOpenKatalogFirmy(Program.CompanyID))
                        {
                            Logger.LogError("TryOpenKatalogFirmy sie nie udaіo dla firmy ID:" + Program.CompanyID.ToString());
                            CompanyDatabase.TryCreateKatalogFirmy(Program.Settings.PathToDatabase + Program.CompanyID);
                        }

                        bool isTest;
                        Program.CompanyDatabase = new CompanyDatabase(Program.CompanyID, out isTest);

                        if (!isTest)
                        {
                            Program.CompanyDatabase.Close();
                            Program.CompanyDatabase = null;

                            Logger.LogError("Nie otwarto bazy wydziaіуw: " + Program.CompanyID.ToString());
                            return false;
                        }
                        this.SetLabelCompanyName();
                        this.LoadDepartmentsListToCombobox();
                        this.RunFindDevicesOrInspections();
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
            return true;
        }

        #region Konfiguracja - DataGridView

        //Konfiguracja - DataGridView

        private void ConfigureDgvColumns(DataGridView dgv, string section)
        {
            // Rebuilds the columns from a settings section, with keys ordered by their stored id
            // and each key's link type choosing the column. An empty link type gives a text
            // column, "normy" a norm combo column and "truefalse" an OK/not-OK combo column. Keys
            // with any other link type get no column. DataGridViewIsDone stays false during the
            // rebuild.
            Dgv.DataGridViewIsDone = false;

            Dgv.Columns.Clear();
            string sTyp;
            DataGridViewColumn Kolumna;

            SortedList<Object, string> dgvColumnsList = Program.ColumnsSetup.GetSortedListFromSection("id", section);

            // A missing list, or one whose size differs from the section's item count, means the
            // ids are incomplete. Default ids are then written and the list is read again.
            if (dgvColumnsList == null || dgvColumnsList.Count != Program.ColumnsSetup.GetSectionItemsCount(section))
            {
                this.SetDefaultGdvColumnsOrder();
                dgvColumnsList = Program.ColumnsSetup.GetSortedListFromSection("id", section);
            }

            for (int i = 0; i < dgvColumnsList.Values.Count; i++)
            {
                string key = dgvColumnsList.Values[i];
                Kolumna = null;
                sTyp = Program.ColumnsSetup.ReadStringExactValue(section, key, "link", "");

                if (sTyp == "") // сделать так, чтобы, если ее не было, была текстовой.
                {
                    var textColumn = new DataGridViewTextBoxColumn();
                    textColumn.Name = key;
                    textColumn.DataPropertyName = key;
                    dgv.Columns.Add(textColumn);
                    Kolumna = textColumn;
                }

                if (sTyp == "normy")
                {
                    var normColumn =
                    new DataGridViewComboBoxColumn();
                    normColumn.Name = key;
                    normColumn.DataPropertyName = key;
                    normColumn.DataSource = Program.BazaDane.TableNorms();
                    normColumn.DisplayMember = "NOR_Nazwa";
                    normColumn.ValueMember = "NOR_ShortName";
                    normColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    normColumn.FlatStyle = FlatStyle.Flat;
                    dgv.Columns.Add(normColumn);
                    Kolumna = normColumn;
                }

                if (sTyp == "truefalse")
                {
                    var trueFalseColumn = new DataGridViewComboBoxColumn();
                    trueFalseColumn.Name = key;
                    trueFalseColumn.DataPropertyName = key;
                    trueFalseColumn.DataSource = TrueFalseTable;
                    trueFalseColumn.DisplayMember = "OkNOk";
                    trueFalseColumn.ValueMember = "TrueFalse";
                    trueFalseColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    trueFalseColumn.FlatStyle = FlatStyle.Flat;
                    trueFalseColumn.DefaultCellStyle.Font = new Font("Courier New", 12.0f);
                    trueFalseColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv.Columns.Add(trueFalseColumn);
                    Kolumna = trueFalseColumn;
                }

                if (Kolumna != null)
                {
                    // Visibility defaults to hidden when unset, and header text and width are read
                    // only for visible columns.
                    sTyp = Program.ColumnsSetup.ReadStringExactValue(section, key, "visible", "False");
                    Kolumna.Visible = Convert.ToBoolean(sTyp);

                    Kolumna.MinimumWidth = 10;

                    if (Kolumna.Visible)
                    {
                        sTyp = Program.Lang.ReadStringFromValue(section, key, "value", key + " !");
                        Kolumna.HeaderText = sTyp;

                        sTyp = Program.ColumnsSetup.ReadStringExactValue(section, key, "width", "0");
                        // Width is parsed as a 16-bit integer and raised to at least the 10-pixel
                        // minimum, so an unset width of "0" becomes 10.
                        Kolumna.Width = Math.Max(Convert.ToInt16(sTyp), Kolumna.MinimumWidth);
                    }
                }
            }
            // When the section option imageColumns is true, three fixed 24-pixel columns are
            // inserted at positions 0, 1 and 2, ahead of the configured ones. Only in this branch
            // are the list and column collection kept in _dgvColumnsList and _currentDgvColumns
            // and the grid marked done.
            bool addImageColumn = false;
            bool.TryParse(Program.ColumnsSetup.ReadSectionOpcje(section, "imageColumns", false.ToString()), out addImageColumn);

            if (addImageColumn)
            {
                var colImg = new DataGridViewTextBoxColumn();
                colImg.Name = "Image";
                colImg.HeaderText = ""; // перечеркнутый круг
                colImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                colImg.Width = 24;
                colImg.Resizable = DataGridViewTriState.False;
                colImg.ToolTipText = Program.Lang.ReadString("FrmMain", "columnExpirationImageTooltip", "");
                dgv.Columns.Insert(0, colImg);

                colImg = new DataGridViewTextBoxColumn();
                colImg.Name = "NAZ_EmailDate";
                colImg.HeaderText = "";  // mail ikon
                colImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                colImg.Width = 24;
                colImg.Resizable = DataGridViewTriState.False;
                colImg.ToolTipText = Program.Lang.ReadString("FrmMain", "columnMailImageTooltip", "");
                dgv.Columns.Insert(1, colImg);

                colImg = new DataGridViewTextBoxColumn();
                colImg.Name = "LastMeasurementResult";
                colImg.HeaderText = "";
                colImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                colImg.Width = 24;
                colImg.Resizable = DataGridViewTriState.False;
                colImg.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colImg.DefaultCellStyle.Font = new Font("Courier New", 16.0f);
                colImg.ToolTipText = Program.Lang.ReadString("FrmMain", "columnLastMeasurementResultImageTooltip", "");
                dgv.Columns.Insert(2, colImg);

                _dgvColumnsList = dgvColumnsList;
                _currentDgvColumns = Dgv.Columns;

                Dgv.DataGridViewIsDone = true;
            }
        }

        /// <summary>
        /// Writes default ids into the NarzedziaFrmMain section in key order. Keys with width "0"
        /// get hidden negative ids counting down from -1; the others get visible ids counting up
        /// from 0. Example: A width 80, B width 0, C width 120 give A 0, B -1, C 1, so sorting by
        /// id puts hidden columns first. The settings are saved at the end.
        /// </summary>
        internal void SetDefaultGdvColumnsOrder()
        {
            int hiddenDefaultID = -1;
            int defaultID = 0;
            string sTyp;

            foreach (string key in Program.ColumnsSetup.ReadeSection("NarzedziaFrmMain"))
            {
                sTyp = Program.ColumnsSetup.ReadStringExactValue("NarzedziaFrmMain", key, "width", "0");

                if (sTyp == "0")
                {
                    Program.ColumnsSetup.WriteExString("NarzedziaFrmMain", key, "id", hiddenDefaultID.ToString());
                    Program.ColumnsSetup.WriteExString("NarzedziaFrmMain", key, "visible", "false");
                    hiddenDefaultID--;
                }
                else
                {
                    Program.ColumnsSetup.WriteExString("NarzedziaFrmMain", key, "id", defaultID.ToString());
                    Program.ColumnsSetup.WriteExString("NarzedziaFrmMain", key, "visible", "true");
                    defaultID++;
                }
            }
            Program.ColumnsSetup.Save();
        }

        #endregion

        #region onCheckboxSearchByDate_CheckedChanged

        private void onCheckboxSearchByDate_CheckedChanged(object sender, EventArgs e)
        {
            // Date search and the upcoming/overdue filters exclude each other: the pickers follow
            // the check box, while the two filters are disabled and unchecked. Their handlers are
            // detached during the uncheck so it starts no search, then reattached. Delegates with
            // the same target and method compare equal, so -= with a new delegate removes the
            // existing subscription.
            this.NextTestStartDate.Enabled = this.NextTestEndDate.Enabled = this.CheckSearchByDate.Checked; 

            this.NextTestEndDate.Enabled = CheckSearchByDate.Checked;
            this.NextTestStartDate.Enabled = CheckSearchByDate.Checked;
            this.CheckOverdue.Enabled = !CheckSearchByDate.Checked;
            this.CheckUpcoming.Enabled = !CheckSearchByDate.Checked;

            this.CheckOverdue.CheckedChanged -= new System.EventHandler(this.onCheckboxOnlyupcoming_CheckedChanged);
            this.CheckOverdue.Checked = false;
            this.CheckOverdue.CheckedChanged += new System.EventHandler(this.onCheckboxOnlyupcoming_CheckedChanged);

            this.CheckUpcoming.CheckedChanged -= new System.EventHandler(this.OnCheckboxOnlyOverdue_CheckedChanged);
            this.CheckUpcoming.Checked = false;
            this.CheckUpcoming.CheckedChanged += new System.EventHandler(this.OnCheckboxOnlyOverdue_CheckedChanged);
        }

        /// <summary>
        /// Hooked to CheckUpcoming by the handler swaps in this class. Clears CheckOverdue with its
        /// handler detached, so the clear triggers no second search, then searches once.
        /// </summary>
        private void OnCheckboxOnlyOverdue_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckOverdue.CheckedChanged -= new System.EventHandler(this.onCheckboxOnlyupcoming_CheckedChanged);
            this.CheckOverdue.Checked = false;
            this.CheckOverdue.CheckedChanged += new System.EventHandler(this.onCheckboxOnlyupcoming_CheckedChanged);

            RunFindDevicesOrInspections();
        }

        #endregion

        #region onCheckboxHideDevices_CheckedChanged

        private void onCheckboxHideDevices_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to the hidden-devices check box reruns the search with the current
            // filters.
            this.onCheckboxHideDevices_CheckedChanged();
        }

        private void onCheckboxHideDevices_CheckedChanged()
        {
            this.RunFindDevicesOrInspections();
        }

        #endregion

        #region onCheckboxOnlyupcoming_CheckedChanged

        /// <summary>
        /// Hooked to CheckOverdue. Clears CheckUpcoming silently so only one of the two filters
        /// stays checked, then reruns the search.
        /// </summary>
        private void onCheckboxOnlyupcoming_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckUpcoming.CheckedChanged -= new System.EventHandler(this.OnCheckboxOnlyOverdue_CheckedChanged);
            this.CheckUpcoming.Checked = false;
            this.CheckUpcoming.CheckedChanged += new System.EventHandler(this.OnCheckboxOnlyOverdue_CheckedChanged);

            RunFindDevicesOrInspections();
        }


        #endregion

        #region onDateFrom_ValueChanged

        private void onDateFrom_ValueChanged(object sender, EventArgs e)
        {
            // Changing the start date reruns the search at once.
            this.RunFindDevicesOrInspections();
        }

        #endregion

    }
}
