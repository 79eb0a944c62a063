/*
 * Keeps one device's measurement records in two Access files opened through the Jet OLE DB
 * provider: N00.mdb holds recent rows and N00History.mdb holds older ones, and both have a
 * `Pomiary` table built from the same DDL. The constructor loads the device record, makes sure the
 * files exist and runs RefreshFull, which reads the device's norms, builds the column list and
 * fills the shared DataTable through RefreshData. RefreshData loads history rows first when
 * history is shown, then current rows, and inserts marker rows whose NAZ_ID is -1, -2, -3 or -4
 * around those sections. AddMeasurement inserts a row into the current file, then moves the oldest
 * rows to the history file until no more than MAX_MEAS remain. The delete methods queue both files
 * for compaction, and the static CheckResult compares a measured value string with a limit string
 * after scaling SI prefixes.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Data;
using System.Data.SqlTypes;
using System.Data.OleDb;

using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace PAT.Dane
{
    /// <summary>
    /// Each instance is tied to one device: deviceInfo, measurementNorms, columnList, activeNorms
    /// and tablePomiary all describe that device, and RefreshFull rebuilds them together.
    /// </summary>
    public class Measurements
    {
        /// <summary>
        /// Prefix of every connection string built in this class; the .mdb path is appended
        /// directly, as in CreateN00Files and DeleteAllMeasurements.
        /// </summary>
        const string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

        /// <summary>
        /// DDL for the `Pomiary` table, run on both N00.mdb and N00History.mdb so their columns
        /// match, which AddToHistory relies on when it copies a row by column name. POMk_1_ID is an
        /// auto-numbered primary key and NAZ_ID an integer; every other column is TEXT(255), the
        /// same size as maxLength.
        /// </summary>
        const string N00 = "CREATE TABLE `Pomiary` (`POMk_1_ID` COUNTER NOT NULL IDENTITY PRIMARY KEY,`NAZ_ID` INT NOT NULL,`POM_Norma` TEXT(255),`POM_NR_BADANIA` TEXT(255),`POM_MIERNIK` TEXT(255),`POM_POMIAROWIEC` TEXT(255),`POM_DataPomiaru2` TEXT(255),`POM_CzasPomiaru2` TEXT(255),`POM_DataKolejnegoBadania` TEXT(255),`POM_WO_SZBZ` TEXT(255),`POM_WO_OIEUBZ` TEXT(255),`POM_WO_SIBZ` TEXT(255),`POM_WO_SPWOGBZ` TEXT(255),`POM_WO_IKOWPOT` TEXT(255),`POM_WO_SIBZ_1` TEXT(255),`POM_WO_SPWOGBZ_1` TEXT(255),`POM_WO_INNE` TEXT(255),`POM_TF_TWN` TEXT(255),`POM_TF_TUZWP` TEXT(255),`POM_TF_TFUP` TEXT(255),`POM_TF_UNMBU` TEXT(255),`POM_TF_ZP` TEXT(255),`POM_TF_ZPE` TEXT(255),`POM_TF_ZM` TEXT(255),`POM_TF_UPBT` TEXT(255),`POM_TF_ZLN` TEXT(255),`POM_TF_ZLNSL` TEXT(255),`POM_MW_RSL` TEXT(255),`POM_GW_RSL` TEXT(255),`POM_MW_RDIFFSL` TEXT(255),`POM_GW_RDIFFSL` TEXT(255),`POM_MW_RISO` TEXT(255),`POM_GW_RISO` TEXT(255),`POM_MW_UISO` TEXT(255),`POM_GW_UISO` TEXT(255),`POM_MW_IDIFF` TEXT(255),`POM_GW_IDIFF` TEXT(255),`POM_MW_UAC1` TEXT(255),`POM_GW_UAC1` TEXT(255),`POM_MW_UAC2` TEXT(255),`POM_GW_UAC2` TEXT(255),`POM_MW_EGA` TEXT(255),`POM_GW_EGA` TEXT(255),`POM_MW_IPANC` TEXT(255),`POM_GW_IPANC` TEXT(255),`POM_MW_IEANC` TEXT(255),`POM_GW_IEANC` TEXT(255),`POM_MW_IEASFC` TEXT(255),`POM_GW_IEASFC` TEXT(255),`POM_MW_IGNC` TEXT(255),`POM_GW_IGNC` TEXT(255),`POM_MW_IGSFC` TEXT(255),`POM_GW_IGSFC` TEXT(255),`POM_MW_IPAACNC` TEXT(255),`POM_GW_IPAACNC` TEXT(255),`POM_MW_IPAACSFC` TEXT(255),`POM_GW_IPAACSFC` TEXT(255),`POM_MW_IPADCNC` TEXT(255),`POM_GW_IPADCNC` TEXT(255),`POM_MW_IPADCSFC` TEXT(255),`POM_GW_IPADCSFC` TEXT(255),`POM_MW_IPHACNC` TEXT(255),`POM_GW_IPHACNC` TEXT(255),`POM_MW_IPHACSFC` TEXT(255),`POM_GW_IPHACSFC` TEXT(255),`POM_MW_IPHDCNC` TEXT(255),`POM_GW_IPHDCNC` TEXT(255),`POM_MW_IPHDCSFC` TEXT(255),`POM_GW_IPHDCSFC` TEXT(255),`POM_MW_TWN` TEXT(255),`POM_GW_TWN` TEXT(255),`POM_MW_PSPG` TEXT(255),`POM_GW_UBEZ` TEXT(255),`POM_MW_PMAX` TEXT(255),`POM_MW_PF` TEXT(255),`POM_MW_IMAX` TEXT(255),`POM_MW_ZE` TEXT(255),`POM_MW_T` TEXT(255),`POM_UWAGI` TEXT(255),`POM_MW_FlashTest` TEXT(255),`POM_GW_FlashTest` TEXT(255),`POM_MW_ClampCurrentTest` TEXT(255),`POM_GW_ClampCurrentTest` TEXT(255),`POM_MW_EarthBondTest1` TEXT(255),`POM_GW_EarthBondTest1` TEXT(255),`POM_MW_RCDt` TEXT(255),`POM_MW_InsulationTestProbe` TEXT(255),`POM_GW_InsulationTestProbe` TEXT(255),`POM_MW_SubLeakageTestProbe` TEXT(255),`POM_GW_SubLeakageTestProbe` TEXT(255),`POM_TF_IecCordTest` TEXT(255),`POM_Purpose` TEXT(255),`POM_OrderNo` TEXT(255),`POM_RodzajPomiaru` TEXT(255),`POM_MedimCode` TEXT(255),`POM_MW_RLN` TEXT(255),`POM_MW_RSL_INOM` TEXT(255),`POM_MW_RISO_UNOM` TEXT(255),`POM_MW_IT` TEXT(255),`POM_GW_IT` TEXT(255),`POM_MW_VA` TEXT(255),`POM_MW_IDELTASONEL` TEXT(255),`POM_GW_IDELTASONEL` TEXT(255),`POM_TESTTYPE` TEXT(255),`POM_TF_LNSWAP` TEXT(255),`POM_TF_NOPEN` TEXT(255),`POM_MW_RISO500` TEXT(255),`POM_GW_RISO500` TEXT(255),`POM_MW_RISO1000` TEXT(255),`POM_GW_RISO1000` TEXT(255),`POM_MW_IPESPAWARKI1` TEXT(255),`POM_GW_IPESPAWARKI1` TEXT(255),`POM_MW_IPESPAWARKI2` TEXT(255),`POM_GW_IPESPAWARKI2` TEXT(255),`POM_MW_IPESPAWARKI3` TEXT(255),`POM_GW_IPESPAWARKI3` TEXT(255),`POM_MW_IPE` TEXT(255),`POM_GW_IPE` TEXT(255),`POM_MW_VAC` TEXT(255),`POM_GW_VAC` TEXT(255),`POM_MW_VDC` TEXT(255),`POM_GW_VDC` TEXT(255),`POM_MW_UP` TEXT(255),`POM_GW_UP` TEXT(255),`POM_MW_UR` TEXT(255),`POM_GW_UR` TEXT(255))";

        /// <summary>
        /// Returns the string "True" or "False", or "" when either input is null or empty. Worked
        /// case: result "0,35MΩ" and limit "&gt;1MΩ" give direction "&gt;". Both end in Ω, which is
        /// removed, leaving "0.35M" and "1M". Both M prefixes scale by 10^6, and 350000 &gt;=
        /// 1000000 fails, so the result is "False".
        /// </summary>
        public static string CheckResult(string result, string limit)
        {
            if (result == null || limit == null) return "";
            if (result.Length == 0 || limit.Length == 0) return "";
            if (result.Length == 0 || limit.Length == 0) return "";

            // Comparison direction taken from the limit: "<" means the result must be at most the
            // limit, ">" means at least.
            string rObie = null;
            // Commas become dots so both decimal styles parse with the dot-separator format set up
            // below.
            result = result.Replace(',', '.');
            limit = limit.Replace(',', '.');

            // Signs and comparison marks are stripped from the result, leaving only number, prefix
            // and unit; the limit keeps its mark until the direction has been read.
            result = result.Replace("+", null);
            result = result.Replace(">", null);
            result = result.Replace("<", null);
            result = result.TrimEnd();
            limit = limit.TrimEnd();
            limit = limit.Replace("+", null);
            // If the limit holds both marks, the later check wins and the direction is ">".
            if (limit.IndexOf('<') >= 0) { rObie = "<"; }
            if (limit.IndexOf('>') >= 0) { rObie = ">"; }

            // A limit without a mark passes every result, except in the PATExpert program type,
            // where it is treated as an upper limit.
            if (rObie == null)
            {
                if (Program.ProgramType == About.About.Programs.PATExpert) rObie = "<";
                else return "True";
            }

            // Removes every occurrence of the mark from the limit, not only a leading one.
            limit = limit.Replace(rObie, null);

            // Despite their names, charRezultat holds the limit's last character and charGranica
            // the result's. The limit must end in a unit accepted by HasUnit, and the result must
            // end in that same unit, or the check fails; a limit with no unit letter always gives
            // "False".
            char charRezultat = limit[limit.Length - 1];
            char charGranica = result[result.Length - 1];
            if (HasUnit(charRezultat))
            {
                if (charRezultat != charGranica) return "False";
                else
                {
                    // Removing the unit exposes a possible SI prefix as the last character, which
                    // the two switches below read.
                    result = result.Replace(charGranica.ToString(), null);
                    limit = limit.Replace(charRezultat.ToString(), null);
                }
            }
            else return "False";

            // Maps the result's prefix to a multiplier: n is 10^-9, μ or u 10^-6, m 10^-3, k or K
            // 10^3, M 10^6 and G 10^9. Any other final character keeps factor 1 and leaves the
            // text unchanged. Case matters, so m is milli and M is mega.
            string unitRezultat = result[result.Length - 1].ToString();
            double faktorR;
            switch (unitRezultat)
            {
                case "n": result = result.Replace(unitRezultat, null); faktorR = Math.Pow(10, -9); break;
                case "μ": result = result.Replace(unitRezultat, null); faktorR = Math.Pow(10, -6); break;
                case "u": result = result.Replace(unitRezultat, null); faktorR = Math.Pow(10, -6); break;
                case "m": result = result.Replace(unitRezultat, null); faktorR = Math.Pow(10, -3); break;
                case "k": result = result.Replace(unitRezultat, null); faktorR = Math.Pow(10, 3); break;
                case "K": result = result.Replace(unitRezultat, null); faktorR = Math.Pow(10, 3); break;
                case "M": result = result.Replace(unitRezultat, null); faktorR = Math.Pow(10, 6); break;
                case "G": result = result.Replace(unitRezultat, null); faktorR = Math.Pow(10, 9); break;
                default: unitRezultat = null; faktorR = 1; break;
            }

            // Same prefix table for the limit, so mixed prefixes compare correctly: result "15mA"
            // against limit "<0.02A" becomes 0.015 against 0.02 and gives "True".
            string unitLimit = limit[limit.Length - 1].ToString();
            double faktorG;
            switch (unitLimit)
            {
                case "n": limit = limit.Replace(unitLimit, null); faktorG = Math.Pow(10, -9); break;
                case "μ": limit = limit.Replace(unitLimit, null); faktorG = Math.Pow(10, -6); break;
                case "u": limit = limit.Replace(unitLimit, null); faktorG = Math.Pow(10, -6); break;
                case "m": limit = limit.Replace(unitLimit, null); faktorG = Math.Pow(10, -3); break;
                case "k": limit = limit.Replace(unitLimit, null); faktorG = Math.Pow(10, 3); break;
                case "K": limit = limit.Replace(unitLimit, null); faktorG = Math.Pow(10, 3); break;
                case "M": limit = limit.Replace(unitLimit, null); faktorG = Math.Pow(10, 6); break;
                case "G": limit = limit.Replace(unitLimit, null); faktorG = Math.Pow(10, 9); break;
                default: unitLimit = null; faktorG = 1; break;
            }



            // A dot-separator format makes parsing independent of the current culture;
            // NumberStyles.Float also accepts surrounding whitespace, a leading sign and an
            // exponent.
            System.Globalization.NumberFormatInfo numberFormatInfo =
               new System.Globalization.NumberFormatInfo();
            numberFormatInfo.NumberDecimalSeparator = ".";

            double rezultat;
            // Any leftover text that does not parse as a number fails the check instead of
            // throwing.
            if (!double.TryParse(result, System.Globalization.NumberStyles.Float, numberFormatInfo, out rezultat)) return "False";
            double granica;
            if (!double.TryParse(limit, System.Globalization.NumberStyles.Float, numberFormatInfo, out granica))
            {
                return "False";
            }


            // Both sides are converted to base units before comparing, and both comparisons count
            // equality as a pass.
            rezultat = rezultat * faktorR;
            granica = granica * faktorG;
            if (rObie == ">")
            {
                if (rezultat >= granica) return "True";
            }
            else
            {
                if (rezultat <= granica) return "True";
            }
            return "False";

        }
        /// <summary>
        /// Case-sensitive test of the unit letters a limit may end with: A, V, S, s and the ohm
        /// sign. The default branch also accepts U+03A9 (Greek capital omega), so that character
        /// passes even if the 'Ω' literal above is a different ohm code point.
        /// </summary>
        public static bool HasUnit(char unitG)
        {


            switch (unitG)
            {
                case 'A': break;
                case 'V': break;
                case 'Ω': break;
                case 'S': break;
                case 's': break;
                default:
                    if (unitG != '\u03A9') return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Makes sure the measurement files exist in the company database directory; returns true
        /// when they were already there or were just created.
        /// </summary>
        public static bool TryCreateDbNormy()
        {
            bool created = false;
            string DbDirectory = Program.CompanyDatabase.GetDbDirectory();
            created = CreateN00Files(DbDirectory);
            return created;

        }//TryCreateDbNormy
        /// <summary>
        /// Same as the overload above, for a directory chosen by the caller.
        /// </summary>
        public static bool TryCreateDbNormy(string Path)
        {
            bool created = false;
            created = CreateN00Files(Path);
            return created;

        }//TryCreateDbNormy

        /// <summary>
        /// Only N00.mdb is checked. If it exists, the method returns true without touching
        /// anything, and N00History.mdb is not looked at.
        /// </summary>
        static private bool CreateN00Files(string Directory)
        {
            bool created = true;//tak na wszelki wypadek
            bool ready = false;
            if (System.IO.Directory.Exists(Directory) && System.IO.File.Exists(Directory+"\\N00.mdb"))
            {
                created = false;
                ready = true;
            }
            // Otherwise the directory is created if needed and its attributes set before any file
            // is written into it.
            if (created)
            {
                try
                {
                    System.IO.Directory.CreateDirectory(Directory);
                    ApplicationDataAndAccesInSystem.SetDirectoryAttributes(Directory);

                    // Both files are copied from the empty template in the program's Data folder
                    // with overwrite on, so an existing N00History.mdb is replaced by an empty one
                    // whenever N00.mdb was missing.
                    System.IO.File.Copy(Program.WorkingDirectory + "\\Data\\empty.mdb", Directory + "\\N00.mdb", true);
                    ApplicationDataAndAccesInSystem.SetFileAttributes(Directory + "\\N00.mdb");

                    // Creates the `Pomiary` table in the fresh copy with the N00 DDL.
                    using (OleDbConnection conn00 = new OleDbConnection(ConnectionString + Directory + "\\N00.mdb"))
                    {
                        conn00.Open();

                        using (OleDbCommand createTable = new OleDbCommand())
                        {
                            createTable.CommandText = N00;
                            createTable.Connection = conn00;

                            createTable.ExecuteNonQuery();
                        }
                    }

                    // The history file is built the same way, so both tables have identical
                    // columns.
                    System.IO.File.Copy(Program.WorkingDirectory + "\\Data\\empty.mdb", Directory + "\\N00History.mdb", true);
                    ApplicationDataAndAccesInSystem.SetFileAttributes(Directory + "\\N00History.mdb");

                    using (OleDbConnection conn00h = new OleDbConnection(ConnectionString + Directory + "\\N00History.mdb"))
                    {
                        conn00h.Open();

                        using (OleDbCommand createTableH = new OleDbCommand())
                        {
                            createTableH.CommandText = N00;
                            createTableH.Connection = conn00h;

                            createTableH.ExecuteNonQuery();
                        }
                    }

                    ready = true;
                }
                catch (Exception ex)
                {
                    // Any failure in directory creation, copying or DDL is logged and reported as
                    // false, which makes the constructor skip loading data.
                    Logger.LogError(ex);
                    ready = false;
                }
            }
            return ready;

        }//CreateN00Files

        /// <summary>
        /// Filled by RefreshData and RefreshHistory; Table and DaneDoDruku return this same object.
        /// It stays null if the constructor got an empty device ID.
        /// </summary>
        DataTable tablePomiary;
        public DataTable Table
        {
            get
            {
                return tablePomiary;
            }
        }//Table

        /// <summary>
        /// Directory of the two .mdb files, read once in the constructor and used to name them when
        /// queueing compaction.
        /// </summary>
        string CompanyDbDirectory;

        /// <summary>
        /// Norms of this device: the device's own norm first, then each other distinct norm found
        /// in its rows. GetDeviceNorms and GetDeviceNormsFromHistory clear and refill this same
        /// list.
        /// </summary>
        List<string> measurementNorms;

        /// <summary>
        /// Never returns null. Before the norms are read, it gives a new empty list that is not
        /// stored, so changes to it are lost.
        /// </summary>
        public List<string> MeasurementNorms
        {
            get
            {
                if (measurementNorms != null)
                {
                    return measurementNorms;
                }
                else
                {
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// Reads the distinct norms of this device's rows in N00.mdb into measurementNorms and
        /// returns that list. deviceInfo.Norma is added first, and any norm already in the list is
        /// skipped, so the result has no duplicates and its first entry is the device norm. On an
        /// error it logs and returns null, though the field may already have been cleared or partly
        /// refilled.
        /// </summary>
        public List<string> GetDeviceNorms()
        {
            OleDbDataReader readerWynikiPosortowane = null;
            try
            {
                using (OleDbConnection connectionNorms = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
                {
                    connectionNorms.Open();

                    // DISTINCT with ORDER BY gives each stored norm once, in text order, after the
                    // device norm added below.
                    string Query = "SELECT DISTINCT `POM_Norma` FROM `Pomiary` WHERE `NAZ_ID`=@NAZ_ID ORDER BY `POM_Norma`";
                    using (OleDbCommand commandNorms = new OleDbCommand(Query, connectionNorms))
                    {
                        // The provider binds parameters by position rather than by name, so each
                        // value must be added in the order its placeholder appears in the query.
                        commandNorms.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = deviceInfo.ID;
                        readerWynikiPosortowane = commandNorms.ExecuteReader();

                        if (measurementNorms == null) measurementNorms = new List<string>();
                        measurementNorms.Clear();
                        measurementNorms.Add(deviceInfo.Norma);
                        while (readerWynikiPosortowane.Read())
                        {
                            if (measurementNorms.IndexOf(readerWynikiPosortowane.GetValue(0).ToString()) < 0)
                            {
                                measurementNorms.Add(readerWynikiPosortowane.GetValue(0).ToString());
                            }
                        }

                        return measurementNorms;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return null;
            }
            finally
            {
                // The reader is declared outside the using blocks so the finally can close it on
                // every path, including the return from inside them.
                if (readerWynikiPosortowane != null)
                {
                    readerWynikiPosortowane.Close();
                    readerWynikiPosortowane.Dispose();
                }
            }
        }

        /// <summary>
        /// Same as GetDeviceNorms but reads N00History.mdb. It writes into the same
        /// measurementNorms list, so calling it replaces the norms read from the current file. On
        /// an error it logs and returns the list as it stands, which is null if no list was ever
        /// created.
        /// </summary>
        public List<string> GetDeviceNormsFromHistory()
        {
            try
            {
                using (OleDbConnection connectionNormsH = new OleDbConnection(Program.CompanyDatabase.GetN00HistoryConnectionString()))
                {
                    connectionNormsH.Open();

                    string Query = "SELECT DISTINCT `POM_Norma` FROM `Pomiary` WHERE `NAZ_ID`=@NAZ_ID ORDER BY `POM_Norma`";
                    using (OleDbCommand commandNormsH = new OleDbCommand(Query, connectionNormsH))
                    {
                        commandNormsH.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = deviceInfo.ID;
                        using (OleDbDataReader readerWynikiPosortowanH = commandNormsH.ExecuteReader())
                        {
                            if (measurementNorms == null) measurementNorms = new List<string>();
                            measurementNorms.Clear();
                            measurementNorms.Add(deviceInfo.Norma);
                            while (readerWynikiPosortowanH.Read())
                            {
                                if (measurementNorms.IndexOf(readerWynikiPosortowanH.GetValue(0).ToString()) < 0)
                                {
                                    measurementNorms.Add(readerWynikiPosortowanH.GetValue(0).ToString());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            return measurementNorms;
        }

        /// <summary>
        /// Column set built by ReadColumnsList; each field is tagged with the norm it came from.
        /// </summary>
        DataStorage columnList;

        /// <summary>
        /// Gives a new empty DataStorage, which is not stored, until ReadColumnsList has run.
        /// </summary>
        internal DataStorage ColumnList
        {
            get
            {
                if (columnList != null)
                {
                    return columnList;
                }
                else
                {
                    return new DataStorage();
                }
            }
        }

        /// <summary>
        /// Builds the columns: NAZ_ID and the key are always first, then every parameter listed for
        /// each norm in order, shown or hidden as its "visible" says (the hidden ones still reach
        /// the read-only protocol). A parameter listed by several norms is kept only under the first
        /// norm, which wins.
        /// </summary>
        void ReadColumnsList()
        {
            // measurementNorms[0] must exist, so GetDeviceNorms has to fill the list first, as
            // RefreshFull does. Its first entry is the device norm, which owns the NAZ_ID and key
            // columns. ClearAll drops the previous set so fields of a former norm do not remain.
            if (columnList == null) columnList = new DataStorage();
            columnList.ClearAll();
            columnList.AddField("NAZ_ID", measurementNorms[0]);
            columnList.AddField("POMk_1_ID", measurementNorms[0]);
            foreach (string norma in measurementNorms)
            {
                List<string> parametersList = PAT.Program.ColumnsSetup.ReadeSection(norma);

                foreach (string ParameterName in parametersList)
                {
                    if (!columnList.DoesFieldExist(ParameterName))
                    {
                        columnList.AddField(ParameterName, norma);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshed through GetDeviceInfo's out argument in the constructor and in RefreshFull;
        /// Device returns whatever object that call assigned.
        /// </summary>
        DeviceInfo deviceInfo = new DeviceInfo();
        public DeviceInfo Device
        {
            get
            {
                return deviceInfo;
            }
        }

        /// <summary>
        /// Length limit for text values, matching the TEXT(255) columns of the N00 DDL.
        /// AddMeasurement cuts longer values to this size, and the norm, date and time parameters
        /// are declared with it.
        /// </summary>
        int maxLength = 255;
        // constructor
        public Measurements(string DeviceID)
        {
            // With an empty ID nothing is loaded: tablePomiary stays null and the norm and column
            // lists stay unset.
            if (String.IsNullOrEmpty(DeviceID)) return;
            deviceInfo.ID = DeviceID;
            // The ID is set first so GetDeviceInfo has it to look up; the call then assigns
            // deviceInfo through its out argument.
            Program.CompanyDatabase.GetDeviceInfo(deviceInfo.ID, out deviceInfo);


            CompanyDbDirectory = Program.CompanyDatabase.GetDbDirectory();
            tablePomiary = new DataTable();
            // Data is loaded only if the files exist or could be created; RefreshFull with a null
            // norm list loads rows of every norm.
            if (TryCreateDbNormy())
            {
                RefreshFull(DeviceID, null);
            }
        }

        /// <summary>
        /// Norm filter for the queries; null or empty means every norm. Refresh stores the caller's
        /// list itself, not a copy, so later changes by either side are shared.
        /// </summary>
        List<string> activeNorms;
        public void Refresh(List<string> listaNorm)
        {
            activeNorms = listaNorm;
            RefreshData();
        }
        /// <summary>
        /// Metoda służąca do pobrania danych do wydruku
        /// </summary>
        public DataTable DaneDoDruku()
        {
            // Empties the filter for one RefreshData so the printout gets rows of every norm, then
            // puts the saved names back into the same list. The returned table keeps that
            // unfiltered content until the next refresh.
            List<string> tmp = new List<string>();
            if (activeNorms != null)
            {
                tmp.AddRange(activeNorms.ToArray());
                activeNorms.Clear();
            }
            RefreshData();
            if (activeNorms != null)
            {
                activeNorms.AddRange(tmp.ToArray());
            }
            tmp.Clear();
            return tablePomiary;
        }

        void AddNormParameters(OleDbCommand command)
        {
            if (activeNorms == null) return;
            for (int i = 0; i < activeNorms.Count; i++)
            {
                command.Parameters.Add("@Norma" + i, OleDbType.VarWChar, maxLength).Value = activeNorms[i] ?? "";
            }
        }

        /// <summary>
        /// Rebuilds tablePomiary. With history shown the layout is a -4 marker row, the history
        /// rows, a -3 marker row, then the current rows. With history hidden it is a -2 marker row
        /// followed by the current rows, or a single -1 row when the device has no current rows.
        /// </summary>
        public void RefreshData()
        {
            // Clear removes the rows but keeps the columns created by the first Fill, so later
            // fills reuse them.
            tablePomiary.Clear();
            if (_showHistory)
            {
                RefreshHistory();
            }
            string normyQuery = string.Empty;
            int normIndex = 0;
            // Example: the filter ["A","B"] becomes " AND ((`POM_Norma`=@Norma0) OR
            // (`POM_Norma`=@Norma1))".
            if (activeNorms != null && activeNorms.Count > 0)
            {
                foreach (string norma in activeNorms)
                {
                    if (normyQuery.Length > 0)
                    {
                        normyQuery += " OR ";
                    }
                    normyQuery += "(`POM_Norma`=@Norma" + normIndex + ")";
                    normIndex++;
                }
            }
            if (normyQuery.Length>0)
            {
                normyQuery =" AND (" + normyQuery + ")";
            }
            // Each row also gets a constant 'Actual' column, and rows come lowest key first.
            string query = "SELECT *,'Actual' FROM `Pomiary` WHERE ((`NAZ_ID`=@NAZ_ID)" + normyQuery + ") ORDER BY `POMk_1_ID`";

            using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand(query, connection);
                command.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = deviceInfo.ID;
                AddNormParameters(command);
                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
                {
                    dataAdapter.SelectCommand = command;
                    // An empty table here means history was not loaded, so this query sets the
                    // markers. Otherwise the current rows are appended after the history section
                    // and its -3 marker.
                    if (tablePomiary.Rows.Count == 0)
                    {

                        dataAdapter.Fill(tablePomiary);
                        // NewRow leaves every other column empty; only NAZ_ID carries the marker
                        // value.
                        if (tablePomiary.Rows.Count <= 0)
                        {
                            tablePomiary.Rows.InsertAt(tablePomiary.NewRow(), 0);
                            tablePomiary.Rows[0]["NAZ_ID"] = -1;
                        }
                        else if (!_showHistory)
                        {
                            tablePomiary.Rows.InsertAt(tablePomiary.NewRow(), 0);
                            tablePomiary.Rows[0]["NAZ_ID"] = -2;
                        }
                    }
                    else
                    {
                        dataAdapter.Fill(tablePomiary);
                    }
                }
            }
        }

        public void RefreshFull(string DeviceID, List<string> ListOfNorms)
        {
            // Re-reads the device record, then the norms, then the columns, then the rows.
            // ReadColumnsList needs the norms and the row queries need deviceInfo.ID, so this
            // order must hold.
            Program.CompanyDatabase.GetDeviceInfo(DeviceID,out deviceInfo);

            GetDeviceNorms();
            ReadColumnsList();
            Refresh(ListOfNorms);
        }
        /// <summary>
        /// Metoda służy do wkatalogowania do tabeli danych do druku informacji o pomiarach w historii
        /// </summary>
        public void RefreshHistory()
        {
            
            // Builds the same norm filter as RefreshData, with AddNormParameters supplying the
            // matching values.
            string queryNormy = "";
            int normIndex = 0;
            if (activeNorms != null && activeNorms.Count > 0)
            {
                foreach (string norma in activeNorms)
                {
                    if (queryNormy.Length > 0)
                    {
                        queryNormy += " OR ";
                    }
                    queryNormy += "(`POM_Norma`=@Norma" + normIndex + ")";
                    normIndex++;
                }
            }
            if (queryNormy.Length > 0)
            {
                queryNormy = " AND (" + queryNormy + ")";
            }
            string query = "SELECT *,'Actual' FROM `Pomiary` WHERE ((`NAZ_ID`=@NAZ_ID)" + queryNormy + ") ORDER BY `POMk_1_ID`";
            
            using (OleDbConnection connection1 = new OleDbConnection(Program.CompanyDatabase.GetN00HistoryConnectionString()))
            {
                connection1.Open();
                OleDbCommand command1 = new OleDbCommand(query, connection1);
                command1.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = deviceInfo.ID;
                AddNormParameters(command1);
                using (OleDbDataAdapter dataAdapter1 = new OleDbDataAdapter())
                {
                    dataAdapter1.SelectCommand = command1;
                    // inicjalizacja if celu wyeliminowanie kopiowania danych
                    if (tablePomiary.Rows.Count == 0)
                    {
                        // When called from RefreshData the table has just been cleared, so the
                        // history rows come first, framed by a -4 marker at index 0 and a -3
                        // marker at the end. If the table already has rows, the history rows are
                        // appended with no markers.
                        dataAdapter1.Fill(tablePomiary);
                        tablePomiary.Rows.InsertAt(tablePomiary.NewRow(), 0);
                        tablePomiary.Rows[0]["NAZ_ID"] = -4;
                        tablePomiary.Rows.InsertAt(tablePomiary.NewRow(), tablePomiary.Rows.Count);
                        tablePomiary.Rows[tablePomiary.Rows.Count - 1]["NAZ_ID"] = -3;
                    }
                    else
                    {
                        dataAdapter1.Fill(tablePomiary);
                    }
                }
            }
        }


        /// <summary>
        /// Metoda służąca do ukrycia historii pomiarów
        /// 
        /// </summary>
        bool _showHistory = true;
        public bool ShowHistory
        {
            get
            {
                return _showHistory;
            }
            set
            {
                // Setting this reloads the table at once, so the caller needs no separate refresh.
                _showHistory = value;
                RefreshData();
            }
        }

        /// <summary>
        /// Inserts one measurement for this device from the fields in dane and returns true on
        /// success; failures are logged, shown to the user and reported as false. After the insert,
        /// the current file is trimmed to MAX_MEAS rows by moving the oldest to history. The device
        /// count is then raised and everything is reloaded with the current filter.
        /// </summary>
        internal bool AddMeasurement(ref DataStorage dane)
        {
            try
            {
                // 1 - sparwdzenie czy urzadzenie istnieje
                Program.CompanyDatabase.EditDevice(deviceInfo);
                // 2 - zapisanie nowyc, danych, najpierw pomiary
                string norma = dane.GetFieldValue("POM_Norma");

                // Parallel lists: SqlValue[i] is the value for column SqlColumn[i]. NAZ_ID always
                // comes from deviceInfo, never from dane, and POM_AdresKlienta is left out because
                // the `Pomiary` table has no such column.
                List<string> SqlColumn = new List<string>();
                List<string> SqlValue = new List<string>();
                SqlColumn.Add("NAZ_ID");
                SqlValue.Add(deviceInfo.ID);
                foreach (DataStorage.Field dataField in dane.GetFields)
                {
                    if (dataField.Name == "NAZ_ID" || dataField.Name == "POM_AdresKlienta")
                    {
                        continue;
                    }
                    else
                    {
                        SqlColumn.Add(dataField.Name);
                        SqlValue.Add(dataField.Value);
                    }
                }

                // wstawic wszytko

                try
                {//ustalanie wartosci pol na Wynik i nie dotyczy litera W
                    string RswiatIn = string.Empty;
                    string Tuzwp = string.Empty;
                    if (SqlColumn.Contains("POM_MW_RLN"))
                    {
                        RswiatIn = SqlValue[SqlColumn.IndexOf("POM_MW_RLN")];
                    }
                    if (SqlColumn.Contains("POM_TF_TFUP"))
                    {
                        Tuzwp = SqlValue[SqlColumn.IndexOf("POM_TF_TFUP")];
                    }
                    // When POM_MW_RLN is "true" or "false" in any letter case, all the listed WO
                    // and TF fields are set to that same value, overriding what dane held; any
                    // other value leaves them alone. If a listed column is missing from dane,
                    // IndexOf gives -1, the indexer throws and the empty catch below ends this
                    // step, keeping the assignments already made.
                    if (!string.IsNullOrEmpty(RswiatIn))
                    {//ustawienie warunkow swiatiowych
                        if (RswiatIn.ToLower() == "true")
                        {//swiatlowod jest 
                            SqlValue[SqlColumn.IndexOf("POM_WO_SIBZ_1")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SPWOGBZ_1")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SZBZ")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_WO_OIEUBZ")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SIBZ")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SIBZ_1")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SPWOGBZ")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_WO_IKOWPOT")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_WO_INNE")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_TF_ZP")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_TF_ZPE")] = "True";
                            SqlValue[SqlColumn.IndexOf("POM_TF_ZM")] = "True";

                        }
                        else if (RswiatIn.ToLower() == "false")
                        {
                            SqlValue[SqlColumn.IndexOf("POM_WO_SIBZ_1")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SPWOGBZ_1")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SZBZ")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_WO_OIEUBZ")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SIBZ")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SIBZ_1")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_WO_SPWOGBZ")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_WO_IKOWPOT")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_WO_INNE")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_TF_ZP")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_TF_ZPE")] = "False";
                            SqlValue[SqlColumn.IndexOf("POM_TF_ZM")] = "False";
                        }
                    }
                    // A "false" POM_TF_TFUP forces POM_TF_TUZWP to "False"; nothing is forced for
                    // "true".
                    if (!string.IsNullOrEmpty(Tuzwp) && Tuzwp.ToLower() == "false")
                    {
                        SqlValue[SqlColumn.IndexOf("POM_TF_TUZWP")] = "False";
                    }
                }
                catch (Exception)
                {
                }


                // Placeholders are named after their columns, so `POM_Norma` pairs with
                // @POM_Norma, and they follow the same order in which the parameters are added
                // below.
                string columnNames = "";
                string SQlColumnValues = "";
                
                foreach (string s in SqlColumn)
                {
                    if (columnNames.Length > 0)
                    {
                        columnNames += ",";
                        SQlColumnValues += ",";
                    }
                    columnNames += "`" + s + "`";
                    SQlColumnValues += "@" + s;
                }
                string querry = "INSERT INTO `Pomiary` (" + columnNames + ") VALUES (" + SQlColumnValues + ")";
                using (OleDbConnection connection2 = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
                {
                    connection2.Open();
                    using (OleDbCommand command1 = new OleDbCommand(querry, connection2))
                    {
                        for (int i = 0; i < SqlColumn.Count; i++)
                        {
                            // Values longer than maxLength are cut to fit the TEXT(255) columns,
                            // and empty values are sent as "". Every parameter is declared as Char
                            // with size maxLength.
                            if (SqlValue[i].Length > 0)
                            {
                                if (SqlValue[i].Length > maxLength)
                                {
                                    SqlValue[i] = SqlValue[i].Substring(0, maxLength);
                                }
                                command1.Parameters.Add("@" + SqlColumn[i], OleDbType.Char, maxLength);
                                command1.Parameters["@" + SqlColumn[i]].Value = SqlValue[i];
                            }
                            if (SqlValue[i].Length <= 0)
                            {
                                command1.Parameters.Add("@" + SqlColumn[i], OleDbType.Char, maxLength);
                                command1.Parameters["@" + SqlColumn[i]].Value = "";
                            }
                        }
                        // POM_NR_BADANIA from dane is always replaced with the history row count
                        // plus CompanyDatabase.GetTotalNumberOfMeasurements plus 1; for example, 4
                        // + 6 + 1 gives "11". dane must include that field, or the lookup throws
                        // and the outer catch reports the error.
                        command1.Parameters["@POM_NR_BADANIA"].Value = (DeviceHistoryMeasurementsCount(deviceInfo.ID) + CompanyDatabase.GetTotalNumberOfMeasurements(deviceInfo.ID) + 1).ToString();
                        command1.ExecuteNonQuery();
                    }

                    // With MAX_MEAS at 10, an 11th current row makes the loop move the lowest-key
                    // row to history. If a move fails, the method returns false after the insert
                    // has already happened, without raising MeasurementsCount.
                    while (DeviceMeasurementsCount(deviceInfo.ID) > MAX_MEAS)
                    {
                        if (!AddToHistory(deviceInfo.ID))
                        {
                            return false;
                        }
                    }
                    // MeasurementsCount grows with each added measurement; moving rows to history
                    // does not change it.
                    deviceInfo.MeasurementsCount += 1;
                    Program.CompanyDatabase.EditDevice(deviceInfo);
                    RefreshFull(deviceInfo.ID, activeNorms);
                    return true;
                }
            }
            catch (Exception e)
            {
                // The message names the device and its norm so the user can tell which insert
                // failed.
                string strError = "Bład w dodawaniu nowego badania do bazy badań urzadzenia:" + deviceInfo.nazwa + ", norma:" + deviceInfo.Norma + " " + e.Message;
                Logger.LogAndDisplayError(strError, e);
                return false;
            }
        }

        /// <summary>
        /// Checks only N00.mdb and returns true when this device has a row with exactly this date
        /// and time text. A null date or time is compared as an empty string; errors are logged and
        /// give false.
        /// </summary>
        public bool MeasurementExists(string ID, string date, string timeOfMeasurement)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
                {
                    connection.Open();
                    using (OleDbCommand command = new OleDbCommand("SELECT COUNT(`POMk_1_ID`) FROM `Pomiary` WHERE ((`NAZ_ID`=@NAZ_ID)AND(`POM_DataPomiaru2`=@Date)AND(`POM_CzasPomiaru2`=@Time))", connection))
                    {
                        command.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = ID;
                        command.Parameters.Add("@Date", OleDbType.VarWChar, maxLength).Value = date ?? "";
                        command.Parameters.Add("@Time", OleDbType.VarWChar, maxLength).Value = timeOfMeasurement ?? "";
                        // COUNT yields one value; a failed TryParse leaves intCount at 0.
                        string Count = command.ExecuteScalar().ToString();
                        int intCount;
                        int.TryParse(Count, out intCount);
                        return intCount > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Sum over both files; each part is 0 if its query fails.
        /// </summary>
        public int TotalDeviceMeasurementsCount(string ID)
        {
            return DeviceMeasurementsCount(ID) + DeviceHistoryMeasurementsCount(ID);
        }

        /// <summary>
        /// Rows of this device in N00.mdb; 0 on any error, so a failure looks the same as a device
        /// with no rows.
        /// </summary>
        public int DeviceMeasurementsCount(string ID)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
                {
                    connection.Open();
                    using (OleDbCommand command = new OleDbCommand("SELECT COUNT(`POMk_1_ID`) FROM `Pomiary` WHERE `NAZ_ID`=@NAZ_ID", connection))
                    {
                        command.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = ID;
                        string Count = command.ExecuteScalar().ToString();
                        int intCount;
                        int.TryParse(Count, out intCount);
                        return intCount;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Same count on N00History.mdb; AddMeasurement uses it for POM_NR_BADANIA, and
        /// TotalDeviceMeasurementsCount uses it for the total.
        /// </summary>
        private int DeviceHistoryMeasurementsCount(string ID)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00HistoryConnectionString()))
                {
                    connection.Open();
                    using (OleDbCommand command = new OleDbCommand("SELECT COUNT(`POMk_1_ID`) FROM `Pomiary` WHERE `NAZ_ID`=@NAZ_ID", connection))
                    {
                        command.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = ID;
                        string Count = command.ExecuteScalar().ToString();
                        int intCount;
                        int.TryParse(Count, out intCount);
                        return intCount;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Deletes one row by key from N00.mdb only, so rows already in history are not reached.
        /// After the statement runs, MeasurementsCount is lowered by one, the device is saved, the
        /// table is reloaded and both files are queued for compaction. Errors are not caught here.
        /// </summary>
        public void DeleteMeasurement(string measurementID)
        {
            string querry = "DELETE FROM `Pomiary` WHERE `POMk_1_ID`=@POMk_1_ID";
            using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
            {
                connection.Open();
                using (OleDbCommand command = new OleDbCommand(querry, connection))
                {
                    command.Parameters.Add("@POMk_1_ID", OleDbType.Integer).Value = measurementID;
                    command.ExecuteNonQuery();
                }
                deviceInfo.MeasurementsCount--;
                Program.CompanyDatabase.EditDevice(deviceInfo);
                RefreshData();
                Kompaktowanie.DodajPlikDoKompaktowania(CompanyDbDirectory + "\\N00.mdb");
                Kompaktowanie.DodajPlikDoKompaktowania(CompanyDbDirectory + "\\N00History.mdb");
            }
        }

        /// <summary>
        /// Removes every row of the device from both files, using paths built from the company
        /// directory instead of the CompanyDatabase connection-string getters. It does not change
        /// MeasurementsCount or reload any instance's table, and errors reach the caller.
        /// </summary>
        public static void DeleteAllMeasurements(string DeviceID)
        {
            string DbDirectory = Program.CompanyDatabase.GetDbDirectory();

            using (OleDbConnection connection = new OleDbConnection(ConnectionString + DbDirectory + "\\N00.mdb"))
            {
                connection.Open();
                using (OleDbCommand command = new OleDbCommand("DELETE FROM `Pomiary` WHERE `NAZ_ID`=@NAZ_ID", connection))
                {
                    command.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = DeviceID;
                    command.ExecuteNonQuery();
                }
            }
            using (OleDbConnection connectionH = new OleDbConnection(ConnectionString + DbDirectory + "\\N00History.mdb"))
            {
                connectionH.Open();
                using (OleDbCommand commandH = new OleDbCommand("DELETE FROM `Pomiary` WHERE `NAZ_ID`=@NAZ_ID", connectionH))
                {
                    commandH.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = DeviceID;
                    commandH.ExecuteNonQuery();
                }
            }
            Kompaktowanie.DodajPlikDoKompaktowania(DbDirectory + "\\N00.mdb");
            Kompaktowanie.DodajPlikDoKompaktowania(DbDirectory + "\\N00History.mdb");
        }

        /// <summary>
        /// Sets POM_NR_BADANIA of one current row. Nr is an int, so the text written into the SQL
        /// holds only digits and a sign, and the row key goes in as a parameter. Errors are logged
        /// and swallowed.
        /// </summary>
        public void UpdateNrBadania(int Nr, string ID)
        {
            try
            {
                string ta = "UPDATE `Pomiary` SET `POM_NR_BADANIA`=" + Nr.ToString() + " WHERE `POMk_1_ID`=@POMk_1_ID";
                using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
                {
                    if (connection.State != ConnectionState.Open) connection.Open();
                    using (OleDbCommand command = new OleDbCommand(ta, connection))
                    {
                        command.Parameters.Add("@POMk_1_ID", OleDbType.Integer).Value = ID;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Same update applied to a row in N00History.mdb.
        /// </summary>
        public void UpdateHistNrBadania(int Nr, string ID)
        {
            try
            {
                string ta = "UPDATE `Pomiary` SET `POM_NR_BADANIA`=" + Nr.ToString() + " WHERE `POMk_1_ID`=@POMk_1_ID";

                using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00HistoryConnectionString()))
                {
                    connection.Open();
                    using (OleDbCommand command = new OleDbCommand(ta, connection))
                    {
                        command.Parameters.Add("@POMk_1_ID", OleDbType.Integer).Value = ID;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }

        }

        /// <summary>
        /// Most current rows a device may keep in N00.mdb; AddMeasurement moves the surplus to
        /// history.
        /// </summary>
        const int MAX_MEAS = 10;
        /// <summary>
        /// Moves the oldest current row of the device to N00History.mdb. The lowest POMk_1_ID is
        /// taken as oldest; that row is copied column by column, then deleted from N00.mdb. Returns
        /// true after a move, or false if no row was found or anything failed, with the error
        /// logged.
        /// </summary>
        private bool AddToHistory(string ID)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
                {
                    connection.Open();
                    using (OleDbConnection connectionH = new OleDbConnection(Program.CompanyDatabase.GetN00HistoryConnectionString()))
                    {
                        connectionH.Open();
                        //poszukac pomiar najstarszy w tabeli pomiary
                        string ta = "SELECT TOP 1 `POMk_1_ID` FROM `Pomiary` WHERE `NAZ_ID`=@NAZ_ID ORDER BY `POMk_1_ID`";
                        string JedenID = string.Empty;
                        using (OleDbCommand command2 = new OleDbCommand(ta, connection))
                        {
                            command2.Parameters.Add("@NAZ_ID", OleDbType.Integer).Value = ID;
                            // An empty key result means the device has no current row, so nothing
                            // is moved.
                            JedenID = command2.ExecuteScalar().ToString();
                            if (string.IsNullOrEmpty(JedenID)) { return false; }
                        }
                        //jeśli nie ma pasujących pomairów to nie kopiuj
                        // przepisać do tabeli historii
                        ta = "SELECT * FROM `Pomiary` WHERE `POMk_1_ID`=@POMk_1_ID";
                        using (OleDbCommand command3 = new OleDbCommand(ta, connection))
                        {
                            command3.Parameters.Add("@POMk_1_ID", OleDbType.Integer).Value = JedenID;
                            using (OleDbDataReader reader = command3.ExecuteReader())
                            {

                                if (reader.HasRows)
                                {
                                    reader.Read();
                                    StringBuilder newMeas = new StringBuilder("INSERT INTO `Pomiary` (");
                                    StringBuilder insertNames = new StringBuilder();
                                    StringBuilder insertValues = new StringBuilder();
                                    List<string> historyValues = new List<string>();
                                    // Starts at index 1 to skip the first column, POMk_1_ID in the
                                    // DDL order, so the history file assigns its own key. Values
                                    // are carried as strings, and the placeholders @p1 to @pN
                                    // follow the column order.
                                    for (int i = 1; i < reader.FieldCount; i++)
                                    {
                                        if (insertNames.Length > 0) insertNames.Append(",");
                                        insertNames.Append("`" + reader.GetName(i) + "`");
                                        if (insertValues.Length > 0) insertValues.Append(",");
                                        insertValues.Append("@p" + i);
                                        historyValues.Add(reader.GetValue(i).ToString());
                                    }
                                    newMeas.Append(insertNames);
                                    newMeas.Append(") VALUES (");
                                    newMeas.Append(insertValues);
                                    newMeas.Append(")");
                                    using (OleDbCommand command4 = new OleDbCommand(newMeas.ToString(), connectionH))
                                    {
                                        for (int i = 0; i < historyValues.Count; i++)
                                        {
                                            // Parameter i+1 pairs with reader column i+1, matching
                                            // the @p names and the provider's positional binding.
                                            command4.Parameters.AddWithValue("@p" + (i + 1), historyValues[i]);
                                        }
                                        command4.ExecuteNonQuery();
                                    }
                                    //usunąc to bo juz pzeiniosłem go do historii
                                    using (OleDbCommand command5 = new OleDbCommand("DELETE FROM `Pomiary` WHERE `POMk_1_ID`=@POMk_1_ID", connection))
                                    {
                                        // The source row is deleted only after the insert into
                                        // history has run.
                                        command5.Parameters.Add("@POMk_1_ID", OleDbType.Integer).Value = JedenID;
                                        command5.ExecuteNonQuery();
                                    }
                                    // Both files changed, so both are queued for compaction.
                                    Kompaktowanie.DodajPlikDoKompaktowania(CompanyDbDirectory + "\\N00.mdb");
                                    Kompaktowanie.DodajPlikDoKompaktowania(CompanyDbDirectory + "\\N00History.mdb");
                                    return true;
                                }
                            }
                            // Reached when the key was found but reading that row returned
                            // nothing.
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening either file, copying or deleting is logged and
                // reported as false, which makes AddMeasurement stop and return false.
                Logger.LogError(ex);
                return false;
            }
        }


    }
}
