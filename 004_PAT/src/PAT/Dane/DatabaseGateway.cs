/*
 * Holds plain data objects used around the inspection database: a snapshot of the inspection
 * filter settings read from the main form, a device record and a company record.
 * SQLInspectionsSelectPrameters copies the form's current text, checkbox and date picker values
 * when constructed, so later changes on the form do not affect an instance. DeviceInfo can be
 * built empty or from a DataRow of measurement columns, and CompanyInfo starts with every field
 * set to an empty string.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace PAT.Dane
{
    public class SQLInspectionsSelectPrameters
    {
        public string SQLOrderBy_ColumnName;
        public string DeviceName;
        public string DeviceSerialNumber;
        public bool IsDateOfNextInspectionChecked;
        public string NextInspectDateFrom;
        public string NextInspectDateTo;
        public string CheckedBy;
        public bool IsDateOfCurrentInspectionChecked;
        public string CurrentInspectDateFrom;
        public string CurrentInspectDateTo;
        public string TestResult;
        public string DepartmentID;
        public SQLInspectionsSelectPrameters(string OrderByColumnName)
        {
            // Without a main form the constructor returns before any assignment, so even
            // SQLOrderBy_ColumnName stays null and both checkbox flags stay false.
            if (Program.MainForm == null) return;
            SQLOrderBy_ColumnName = OrderByColumnName;
            DeviceName = Program.MainForm.TextboxName2.Text;
            DeviceSerialNumber = Program.MainForm.TextboxType.Text;
            //
            IsDateOfNextInspectionChecked = Program.MainForm.CheckNextTestDate.Checked;
            // Dates become strings in the current culture's short date format, and are copied
            // whether or not the matching checkbox is ticked.
            NextInspectDateFrom = Program.MainForm.NextTestStartDate2.Value.ToShortDateString();
            NextInspectDateTo = Program.MainForm.NextTestEndDate2.Value.ToShortDateString();
            CheckedBy = Program.MainForm.TextboxCheckedBy.Text;
            //
            IsDateOfCurrentInspectionChecked = Program.MainForm.CheckTestDate.Checked;
            // Test result and department id come from main form methods, so their values follow
            // that form's logic.
            TestResult = Program.MainForm.SetCurrentTestResult_Inspections();
            DepartmentID = Program.MainForm.SetCurrentDepartmentIdParmeter_Inspections();
            CurrentInspectDateFrom = Program.MainForm.TestStartDate.Value.ToShortDateString();
            CurrentInspectDateTo = Program.MainForm.TestEndDate.Value.ToShortDateString();

        }
    }
    public class DeviceInfo
    {
        public string ID;
        public string nazwa;
        public string Typ;
        public string Rodzaj;
        public string Producent;
        public string RokProdukcji;
        public string ProtectionClass;
        public string Cycle;
        public string CzesciOdizolowane;
        public string PradZnamionowy;
        public string NapiecieZnamionowe;
        public string MocZnamionowa;
        public string ID_Wydzialu;
        public string NumerEwidencyjny;
        public string NumerSeryjny;
        public string BarCode;
        private int _IloscBadan;
        public int MeasurementsCount { get { return _IloscBadan; } set { _IloscBadan = value; } }
        public string DataKolejnegoBadania;
        public string Norma;
        public string Nadzorujacy;
        public string Zleceniodawca;
        public string Uwagi;
        internal string EmailDate;
        internal string DeviceIsHidden;
        /// <summary>
        /// Every string except Zleceniodawca starts empty; Zleceniodawca stays null and
        /// MeasurementsCount is 0.
        /// </summary>
        public DeviceInfo()
        {
            ID = string.Empty;
            nazwa = string.Empty;
            Typ = string.Empty;
            Rodzaj = string.Empty;
            Producent = string.Empty;
            RokProdukcji = string.Empty;
            ProtectionClass = string.Empty;
            Cycle = string.Empty;
            CzesciOdizolowane = string.Empty;
            PradZnamionowy = string.Empty;
            NapiecieZnamionowe = string.Empty;
            MocZnamionowa = string.Empty;
            ID_Wydzialu = string.Empty;
            NumerEwidencyjny = string.Empty;
            NumerSeryjny = string.Empty;
            DataKolejnegoBadania = string.Empty;
            Norma = string.Empty;
            Nadzorujacy = string.Empty;
            Uwagi = string.Empty;
            EmailDate = string.Empty;
            DeviceIsHidden = string.Empty;
            BarCode = string.Empty;
        }
        /// <summary>
        /// Columns read with the indexer must exist in the row's table, or the indexer throws
        /// ArgumentException, and a DBNull value turns into an empty string. BarCode and
        /// Zleceniodawca are not assigned here and stay null.
        /// </summary>
        public DeviceInfo(DataRow row)
        {
            ID = string.Empty;
            nazwa = row["POM_MIERNIK"].ToString();
            Typ = row["POM_TypUrzadenia"].ToString();
            Rodzaj = row["POM_RodzajPomiaru"].ToString();
            Producent = row["POM_ProducentUrzadenia"].ToString();
            RokProdukcji = string.Empty;
            // Only this column is read through TryGetCellValue, so a table without it still yields
            // a device, with an empty protection class and a logged error.
            ProtectionClass = TryGetCellValue(row, "POM_ProtectionClass");
            Cycle = string.Empty;
            CzesciOdizolowane = string.Empty;
            PradZnamionowy = string.Empty;
            NapiecieZnamionowe = string.Empty;
            MocZnamionowa = string.Empty;
            ID_Wydzialu = string.Empty;
            NumerEwidencyjny = row["POM_NumerUrzadzenia"].ToString();
            NumerSeryjny = row["POM_NrIdentUrzadenia"].ToString();
            DataKolejnegoBadania = row["POM_RetestDate"].ToString();
            Norma = string.Empty;
            Nadzorujacy = string.Empty;
            // The three repair texts are joined with no separator, so "A", "B" and an empty value
            // give "AB".
            Uwagi = row["POM_Naprawa1"].ToString() + row["POM_Naprawa2"].ToString() + row["POM_Naprawa3"].ToString();
            EmailDate = string.Empty;
            DeviceIsHidden = string.Empty;
        }

        private string TryGetCellValue(DataRow row, string cellName)
        {
            try
            {
                // Any exception, not only a missing column, is logged and turned into an empty
                // string.
                return row[cellName].ToString();
            }
            catch(Exception ex)
            {
                Logger.LogError(ex);
                return string.Empty;
            }
        }
    }

    public class CompanyInfo
    {
        public string ID = "";
        public string Name = "";
        public string City = "";
        public string Street = "";
        public string PostCode = "";
        public string PhoneNumber = "";
        public string Email = "";
        public string CompanyCode = "";
    }
    
}
