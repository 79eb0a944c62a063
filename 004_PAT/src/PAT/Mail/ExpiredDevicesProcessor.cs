/*
 * Builds, once at construction, a single table of devices from all client companies whose next
 * test date has passed or falls within DaysBeforeRemind days and that have no e-mail date recorded
 * yet. Each row is tagged with the company ID and name. The company list is read as flat ID/name
 * pairs, each company database is opened in turn and filtered, and the results are merged into a
 * table cloned from the Program.CompanyDatabase device schema plus two company columns. After
 * mailing, UpdateMailDatesInDatabase stamps today's date on the chosen devices, so later runs skip
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

using PAT.Dane;

namespace PAT.Mail
{
    class ExpiredDevicesProcessor
    {
        private DataTable _ExpiredDevices;
        private List<string> _Companies;
        /// <summary>
        /// The default of 7 is overwritten in the constructor by the configured reminder limit.
        /// </summary>
        private int _DaysLimit = 7;

        /// <summary>
        /// Order matters: the company list and _DaysLimit must both be set before GetExpiredDevices
        /// runs, because the filtering reads both.
        /// </summary>
        public ExpiredDevicesProcessor()
        {
            _Companies = GetCompaniesList();
            _DaysLimit = Program.Settings.DaysBeforeRemind;
            _ExpiredDevices = GetExpiredDevices();
        }

        internal DataTable ExpiredDevices
        {
            get 
            { 
                return _ExpiredDevices; 
            }
            set
            { 
                ; 
            }
        }

        // Zwraca liste indeksów i nazw firm klientow
        private List<string> GetCompaniesList()
        {
            List<string> Result = new List<string>();
            DataTable Companies = Program.CompaniesDatabase.GetCompanyList();
            if (Companies == null)
                return null;

            foreach (DataRow Row in Companies.Rows)
            {
                // The list alternates ID and name, so rows (A1, Acme) and (B2, Beta) give [A1,
                // Acme, B2, Beta]; GetExpiredDevices walks it in steps of two on this basis.
                Result.Add(Row[0].ToString());
                Result.Add(Row[1].ToString());
            }
            return Result;
        }

        // Zwraca tabele z wykazem wszystkich urzadzen o przekroczonym terminie badania
        private DataTable GetExpiredDevices()
        {
            // Clone copies only the schema, with no rows; the company columns are appended so that
            // imported rows can carry them.
            DataTable ExpiredDevices = Program.CompanyDatabase.GetDevices().Clone();            
            AddCompanyInfoColumns(ExpiredDevices);
            
            // A null company list leaves the result as an empty table with the full schema.
            for (int i = 0; _Companies != null && i < _Companies.Count; i += 2)
            {
                DataTable CompanyExpiredDevices = GetCompanyExpiredDevices(_Companies[i], _Companies[i + 1]);
                if (CompanyExpiredDevices != null && CompanyExpiredDevices.Rows.Count > 0)
                    AddDevices(ExpiredDevices, CompanyExpiredDevices);
            }

            return ExpiredDevices;
        }
        
        // Łączy tabele z id i kodami firm do tabeli z wykazem urzadzen o przekroczonym terminie badania
        private void AddDevices(DataTable ExpiredDevices, DataTable CompanyExpiredDevices)
        {
            foreach (DataRow Row in CompanyExpiredDevices.Rows)
            {
                // ImportRow copies values into columns of the same name, so CompanyID and
                // CompanyName carry over because both tables have them.
                ExpiredDevices.ImportRow(Row);
            }
        }

        // Zwraca tabele zaweirajaca informacje o urzadzeniach o przekroczonym terminie badania dla danej firmy
        private DataTable GetCompanyExpiredDevices(string CompanyID, string CompanyName)
        {
            CompanyDatabase CompanyInfo;
            
            // A company whose database cannot be opened yields null, which the caller skips.
            if (CanOpenCompanyBase(CompanyID, out CompanyInfo))
            {
                DataTable CompanyDevices = CompanyInfo.GetDevices();
                DataTable ExpiredDevices = Program.CompanyDatabase.GetDevices().Clone();

                if (CompanyDevices != null && ExpiredDevices != null)
                {
                    for (int i = 0; i < CompanyDevices.Rows.Count; i++)
                    {
                        DateTime NextTestDate;
                        // Short-circuit order drops rows that already have an e-mail date, or
                        // whose next date does not parse, before any date comparison.
                        if (DeviceNotMailedYet(CompanyDevices.Rows[i]) && NextDateParsed(CompanyDevices, i, out NextTestDate) && DeviceIsExpired(NextTestDate))
                            ExpiredDevices.ImportRow(CompanyDevices.Rows[i]);          
                    }

                    // The company columns are added only after filtering, and then every kept row
                    // is filled with this company's ID and name.
                    AddCompanyInfo(CompanyID, CompanyName, ExpiredDevices);
                    return ExpiredDevices;
                }
            }
            return null;
        }

        private bool DeviceNotMailedYet(DataRow dataRow)
        {
            // A DBNull e-mail date also counts as not mailed, since its ToString is empty.
            if (string.IsNullOrEmpty(dataRow["NAZ_EmailDate"].ToString()))
                return true;
            return false;
        }
        
        private bool NextDateParsed(DataTable companyDevices, int i, out DateTime nextTestDate)
        {
            return DateTime.TryParse(companyDevices.Rows[i]["NAZ_DataKolejnegoBadania"].ToString(), out nextTestDate);
        }

        private bool DeviceIsExpired(DateTime nextTestDate)
        {
            // Days is truncated toward zero and includes the time of day. With a limit of 7, a
            // next date at midnight eight days ahead, checked at 15:00, is 7 days 9 hours away and
            // gives 7, so it is included; past dates give negative values and are always included.
            if (nextTestDate.Subtract(DateTime.Now).Days <= _DaysLimit)
                return true;
            return false;
        }

        private bool CanOpenCompanyBase(string CompanyID, out CompanyDatabase companyInfo)
        {
            bool Open = false;
            // The CompanyDatabase instance is returned even when opening fails; only the out flag
            // tells the caller whether it can be used.
            companyInfo = new CompanyDatabase(CompanyID, out Open);
            return Open;
        }

        private void AddCompanyInfo(string CompanyID, string CompanyName, DataTable expiredDevices)
        {
            AddCompanyInfoColumns(expiredDevices);
            foreach(DataRow Row in expiredDevices.Rows)
            {
                Row["CompanyID"] = CompanyID;
                Row["CompanyName"] = CompanyName;
            }
        }

        private void AddCompanyInfoColumns(DataTable table)
        {
            table.Columns.Add("CompanyID");
            table.Columns.Add("CompanyName");
        }

        /// <summary>
        /// Produces one newline-terminated line per device; the next test date is appended only
        /// when it parses.
        /// </summary>
        private string ExpiredDeviceInfo(DataRow Row, string CompanyName)
        {
            string Result = string.Empty;

            Result += " Company:!!!" + CompanyName;
            Result += " Device Name!!!" + Row["NAZ_Nazwa"];
            Result += " SN!!!" + Row["NAZ_NumerSeryjny"];
            Result += " EvNo!!!" + Row["NAZ_NumerEwidencyjny"];
            DateTime NextDate;
            if (DateTime.TryParse(Row["NAZ_DataKolejnegoBadania"].ToString(), out NextDate))
                Result += " Next Date!!!" + NextDate.ToShortDateString();

            Result += "\n";

            return Result;
        }

        // Aktualizuje daty wyslania email w bazie danych klientow
        internal void UpdateMailDatesInDatabase(KryptonDataGridView dgv)
        {
            foreach (DataGridViewRow Row in dgv.Rows)
            {
                // EditedFormattedValue counts a checkbox in the first column that is ticked but
                // not yet committed to the grid.
                if((bool)Row.Cells[0].EditedFormattedValue)
                {
                    string CompanyID = Row.Cells["CompanyID"].Value.ToString();
                    string DeviceID = Row.Cells["DeviceID"].Value.ToString();
                    UpdateMailDate(CompanyID, DeviceID);
                }
            }
        }

        // Aktualizuje daty wyslania email w bazie danych klientow
        internal void UpdateMailDatesInDatabase(KryptonDataGridView dgv, List<int> rows)
        {
            foreach (DataGridViewRow Row in dgv.Rows)
            {
                // Also restricts the update to the listed row indexes; with rows [0, 2], only
                // those two rows are updated, and only if they are ticked.
                if ((bool)Row.Cells[0].EditedFormattedValue && rows.Contains(Row.Index))
                {
                    string CompanyID = Row.Cells["CompanyID"].Value.ToString();
                    string DeviceID = Row.Cells["DeviceID"].Value.ToString();
                    UpdateMailDate(CompanyID, DeviceID);
                }
            }
        }

        /// <summary>
        /// Stores the date as a short date string in the current culture. Nothing is written if the
        /// company database does not open or the device lookup returns null.
        /// </summary>
        private void UpdateMailDate(string CompanyID, string DeviceID)
        {
            CompanyDatabase CompanyInfo;
            DeviceInfo Device = new DeviceInfo();

            if (CanOpenCompanyBase(CompanyID, out CompanyInfo))
            {
                CompanyInfo.GetDeviceInfo(DeviceID, out Device);
                if (Device != null)
                {
                    Device.EmailDate = System.DateTime.Now.ToShortDateString();
                    CompanyInfo.EditDevice(Device);
                }
            }
        }

        /// <summary>
        /// True only when the company database opens and deviceInfo is non-null; companyInfo is
        /// assigned either way.
        /// </summary>
        private bool HasAllInfoForEditing(string CompanyID, out CompanyDatabase companyInfo, DeviceInfo deviceInfo)
        {
            bool CanOpen = CanOpenCompanyBase(CompanyID, out companyInfo);
            return (CanOpen && deviceInfo != null);
        }
    }
}
