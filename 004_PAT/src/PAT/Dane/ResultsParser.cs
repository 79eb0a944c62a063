/*
 * Turns measurement records, received either as delimited text or as key/value dictionaries, into
 * rows of the Wyniki table in a Jet .mdb file, and keeps an in-memory copy of that table. The
 * constructor either copies a template and creates the table, or adds extra columns to an existing
 * file. It then loads every row into DataSet through TworzWidok, which Table and Count read. Both
 * Parse overloads build one INSERT per record, whose positional parameters AddEmptyParameters lays
 * out from Fields; AddResult or AddResultValue fill them, a fresh connection writes the row and
 * the view is reloaded. UpdateMeasureCellValue runs on a shared connection that
 * InitUpdateMeasureConnection must open first and CloseUpdateMeasureConnection closes, while the
 * other update and delete calls open their own through GetConnectionString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;

namespace PAT.Dane
{
    /// <summary>
    /// An instance is usable only after the constructor has set opened to true; on the failure
    /// paths filename or DataSet may be left unset, so connections and Table would not reflect a
    /// working file.
    /// </summary>
    internal class ResultsParser
    {
        /// <summary>
        /// INSERT template shared by both Parse overloads. The @ names only mark places: an
        /// OleDbCommand binds parameters by their position in the collection. The order of these
        /// VALUES must therefore stay identical to the order of Fields, which AddEmptyParameters
        /// uses to create the parameters. Adding or moving a column means changing both lists
        /// together.
        /// </summary>
        private string QueryUPDATEWyniki = "INSERT INTO `Wyniki` (`POM_MIERNIK`,`POM_Norma`,`POM_NumerUrzadzenia`,`POM_RodzajPomiaru`,`POM_DataPomiaru`,`POM_CzasPomiarow`,`POM_WO_SZBZ`,`POM_WO_OIEUBZ`,`POM_WO_SIBZ`,`POM_WO_SPWOGBZ`,`POM_WO_IKOWPOT`,`POM_WO_SIBZ_1`,`POM_WO_SPWOGBZ_1`,`POM_WO_INNE`,`POM_TF_TFUP`,`POM_TF_TWN`,`POM_TF_TUZWP`,`POM_MW_RSL`,`POM_GW_RSL`,`POM_MW_RDIFFSL`,`POM_GW_RDIFFSL`,`POM_MW_RISO`,`POM_GW_RISO`,`POM_MW_UISO`,`POM_GW_UISO`,`POM_MW_IDIFF`,`POM_GW_IDIFF`,`POM_MW_UAC1`,`POM_GW_UAC1`,`POM_MW_UAC2`,`POM_GW_UAC2`,`POM_MW_EGA`,`POM_GW_EGA`,`POM_MW_IPANC`,`POM_GW_IPANC`,`POM_MW_IEANC`,`POM_GW_IEANC`,`POM_MW_IEASFC`,`POM_GW_IEASFC`,`POM_MW_IGNC`,`POM_GW_IGNC`,`POM_MW_IGSFC`,`POM_GW_IGSFC`,`POM_MW_IPAACNC`,`POM_GW_IPAACNC`,`POM_MW_IPAACSFC`,`POM_GW_IPAACSFC`,`POM_MW_IPADCNC`,`POM_GW_IPADCNC`,`POM_MW_IPADCSFC`,`POM_GW_IPADCSFC`,`POM_MW_IPHACNC`,`POM_GW_IPHACNC`,`POM_MW_IPHACSFC`,`POM_GW_IPHACSFC`,`POM_MW_IPHDCNC`,`POM_GW_IPHDCNC`,`POM_MW_IPHDCSFC`,`POM_GW_IPHDCSFC`,`POM_MW_TWN`,`POM_GW_TWN`,`POM_MW_PSPG`,`POM_GW_UBEZ`,`POM_DataPomiaru2`,`POM_CzasPomiaru2`,`POM_OpisUrzadenia`,`POM_ProducentUrzadenia`,`POM_TypUrzadenia`,`POM_NrIdentUrzadenia`,`POM_NawaKlienta`,`POM_UlicaKlienta`,`POM_KodPocztowyKlienta`,`POM_AdresKlienta`,`POM_Naprawa1`,`POM_Naprawa2`,`POM_Naprawa3`,`POM_Naprawa4`,`POM_Naprawa5`,`POM_Naprawa6`,`POM_Naprawa7`,`POM_Naprawa8`,`POM_Naprawa9`,`POM_Naprawa10`,`POM_NR_BADANIA`,`POM_MW_PMAX`,`POM_MW_PF`,`POM_MW_IMAX`,`POM_MW_ZE`,`POM_MW_T`,`POM_DevNotInDB`,`POM_MeasurementNotInDB`,`POM_RetestDate`,`POM_MW_FlashTest`,`POM_GW_FlashTest`,`POM_TF_IecCordTest`,`POM_MW_RCDt`,`POM_MW_ClampCurrentTest`,`POM_GW_ClampCurrentTest`,`POM_MW_EarthBondTest1`,`POM_GW_EarthBondTest1`,`POM_MW_InsulationTestProbe`,`POM_GW_InsulationTestProbe`,`POM_MW_EGA_10`,`POM_GW_EGA_10`,`POM_MW_SubLeakageTestProbe`,`POM_GW_SubLeakageTestProbe`,`POM_Purpose`,`POM_OrderNo`,`POM_ProtectionClass`,`POM_MedimCode`,`POM_MW_RLN`,`POM_MW_RSL_INOM`,`POM_MW_RISO_UNOM`,`POM_MW_IT`,`POM_GW_IT`,`POM_MW_VA`,`POM_MW_IDELTASONEL`,`POM_GW_IDELTASONEL`,`POM_TESTTYPE`,`POM_TF_LNSWAP`,`POM_TF_NOPEN`,`POM_MW_RISO500`,`POM_GW_RISO500`,`POM_MW_RISO1000`,`POM_GW_RISO1000`,`POM_MW_IPESPAWARKI1`,`POM_GW_IPESPAWARKI1`,`POM_MW_IPESPAWARKI2`,`POM_GW_IPESPAWARKI2`,`POM_MW_IPESPAWARKI3`,`POM_GW_IPESPAWARKI3`,`POM_MW_IPE`,`POM_GW_IPE`,`POM_MW_VAC`,`POM_GW_VAC`,`POM_MW_VDC`,`POM_GW_VDC`,`POM_BarCode`,`POM_MW_UP`,`POM_GW_UP`,`POM_MW_UR`,`POM_GW_UR`) VALUES (@POM_MIERNIK,@POM_Norma,@POM_NumerUrzadzenia,@POM_RodzajPomiaru,@POM_DataPomiaru,@POM_CzasPomiarow,@POM_WO_SZBZ,@POM_WO_OIEUBZ,@POM_WO_SIBZ,@POM_WO_SPWOGBZ,@POM_WO_IKOWPOT,@POM_WO_SIBZ_1,@POM_WO_SPWOGBZ_1,@POM_WO_INNE,@POM_TF_TFUP,@POM_TF_TWN,@POM_TF_TUZWP,@POM_MW_RSL,@POM_GW_RSL,@POM_MW_RDIFFSL,@POM_GW_RDIFFSL,@POM_MW_RISO,@POM_GW_RISO,@POM_MW_UISO,@POM_GW_UISO,@POM_MW_IDIFF,@POM_GW_IDIFF,@POM_MW_UAC1,@POM_GW_UAC1,@POM_MW_UAC2,@POM_GW_UAC2,@POM_MW_EGA,@POM_GW_EGA,@POM_MW_IPANC,@POM_GW_IPANC,@POM_MW_IEANC,@POM_GW_IEANC,@POM_MW_IEASFC,@POM_GW_IEASFC,@POM_MW_IGNC,@POM_GW_IGNC,@POM_MW_IGSFC,@POM_GW_IGSFC,@POM_MW_IPAACNC,@POM_GW_IPAACNC,@POM_MW_IPAACSFC,@POM_GW_IPAACSFC,@POM_MW_IPADCNC,@POM_GW_IPADCNC,@POM_MW_IPADCSFC,@POM_GW_IPADCSFC,@POM_MW_IPHACNC,@POM_GW_IPHACNC,@POM_MW_IPHACSFC,@POM_GW_IPHACSFC,@POM_MW_IPHDCNC,@POM_GW_IPHDCNC,@POM_MW_IPHDCSFC,@POM_GW_IPHDCSFC,@POM_MW_TWN,@POM_GW_TWN,@POM_MW_PSPG,@POM_GW_UBEZ,@POM_DataPomiaru2,@POM_CzasPomiaru2,@POM_OpisUrzadenia,@POM_ProducentUrzadenia,@POM_TypUrzadenia,@POM_NrIdentUrzadenia,@POM_NawaKlienta,@POM_UlicaKlienta,@POM_KodPocztowyKlienta,@POM_AdresKlienta,@POM_Naprawa1,@POM_Naprawa2,@POM_Naprawa3,@POM_Naprawa4,@POM_Naprawa5,@POM_Naprawa6,@POM_Naprawa7,@POM_Naprawa8,@POM_Naprawa9,@POM_Naprawa10,@POM_NR_BADANIA,@POM_MW_PMAX,@POM_MW_PF,@POM_MW_IMAX,@POM_MW_ZE,@POM_MW_T,@POM_DevNotInDB,@POM_MeasurementNotInDB,@POM_RetestDate,@POM_MW_FlashTest,@POM_GW_FlashTest,@POM_TF_IecCordTest,@POM_MW_RCDt,@POM_MW_ClampCurrentTest,@POM_GW_ClampCurrentTest,@POM_MW_EarthBondTest1,@POM_GW_EarthBondTest1,@POM_MW_InsulationTestProbe,@POM_GW_InsulationTestProbe,@POM_MW_EGA_10,@POM_GW_EGA_10,@POM_MW_SubLeakageTestProbe,@POM_GW_SubLeakageTestProbe,@POM_Purpose,@POM_OrderNo,@POM_ProtectionClass,@POM_MedimCode,@POM_MW_RLN,@POM_MW_RSL_INOM,@POM_MW_RISO_UNOM,@POM_MW_IT,@POM_GW_IT,@POM_MW_VA,@POM_MW_IDELTASONEL,@POM_GW_IDELTASONEL,@POM_TESTTYPE,@POM_TF_LNSWAP,@POM_TF_NOPEN,@POM_MW_RISO500,@POM_GW_RISO500,@POM_MW_RISO1000,@POM_GW_RISO1000,@POM_MW_IPESPAWARKI1,@POM_GW_IPESPAWARKI1,@POM_MW_IPESPAWARKI2,@POM_GW_IPESPAWARKI2,@POM_MW_IPESPAWARKI3,@POM_GW_IPESPAWARKI3,@POM_MW_IPE,@POM_GW_IPE,@POM_MW_VAC,@POM_GW_VAC,@POM_MW_VDC,@POM_GW_VDC,@POM_BarCode,@POM_MW_UP,@POM_GW_UP,@POM_MW_UR,@POM_GW_UR);";

        /// <summary>
        /// Schema run only when the constructor creates a new file. WYNk_1_ID is the autoincrement
        /// key that UpdateMeasurement and DeleteMeasurement look rows up by. The TEXT(10) columns
        /// match DlugoscDanych, the length the text Parse cuts measured values to, and the
        /// TEXT(255) columns match LongDataSize.
        /// </summary>
        private readonly string queryCreateWyniki = "CREATE TABLE `Wyniki` (`WYNk_1_ID` COUNTER NOT NULL IDENTITY PRIMARY KEY, " +
            "`POM_NR_BADANIA` TEXT(255), `POM_Norma` TEXT(255), `POM_MIERNIK` TEXT(255), `POM_NumerUrzadzenia` TEXT(255), " +
            "`POM_RodzajPomiaru` TEXT(255), `POM_DataPomiaru` TEXT(255), `POM_CzasPomiarow` TEXT(255), " +
            "`POM_WO_SZBZ` TEXT(255), `POM_WO_OIEUBZ` TEXT(255), `POM_WO_SIBZ` TEXT(255), `POM_WO_SPWOGBZ` TEXT(255), `POM_WO_IKOWPOT` TEXT(255), " +
            "`POM_WO_SIBZ_1` TEXT(255), `POM_WO_SPWOGBZ_1` TEXT(255), `POM_WO_INNE` TEXT(255), " +
            "`POM_TF_TFUP` TEXT(255), `POM_TF_TWN` TEXT(255), `POM_TF_TUZWP` TEXT(10), " +
            "`POM_MW_RSL` TEXT(10), `POM_GW_RSL` TEXT(10), `POM_MW_RDIFFSL` TEXT(10), `POM_GW_RDIFFSL` TEXT(10), " +
            "`POM_MW_RISO` TEXT(10), `POM_GW_RISO` TEXT(10), `POM_MW_UISO` TEXT(10), `POM_GW_UISO` TEXT(10), " +
            "`POM_MW_IDIFF` TEXT(10), `POM_GW_IDIFF` TEXT(10), `POM_MW_UAC1` TEXT(10), `POM_GW_UAC1` TEXT(10), " +
            "`POM_MW_UAC2` TEXT(10), `POM_GW_UAC2` TEXT(10), `POM_MW_EGA` TEXT(10), `POM_GW_EGA` TEXT(10), " +
            "`POM_MW_IPANC` TEXT(10), `POM_GW_IPANC` TEXT(10), `POM_MW_IEANC` TEXT(10), `POM_GW_IEANC` TEXT(10), " +
            "`POM_MW_IEASFC` TEXT(10), `POM_GW_IEASFC` TEXT(10), `POM_MW_IGNC` TEXT(10), `POM_GW_IGNC` TEXT(10), " +
            "`POM_MW_IGSFC` TEXT(10), `POM_GW_IGSFC` TEXT(10), `POM_MW_IPAACNC` TEXT(10), `POM_GW_IPAACNC` TEXT(10), " +
            "`POM_MW_IPAACSFC` TEXT(10), `POM_GW_IPAACSFC` TEXT(10), `POM_MW_IPADCNC` TEXT(10), `POM_GW_IPADCNC` TEXT(10), " +
            "`POM_MW_IPADCSFC` TEXT(10), `POM_GW_IPADCSFC` TEXT(10), `POM_MW_IPHACNC` TEXT(10), `POM_GW_IPHACNC` TEXT(10), " +
            "`POM_MW_IPHACSFC` TEXT(10), `POM_GW_IPHACSFC` TEXT(10), `POM_MW_IPHDCNC` TEXT(10), `POM_GW_IPHDCNC` TEXT(10), " +
            "`POM_MW_IPHDCSFC` TEXT(10), `POM_GW_IPHDCSFC` TEXT(10), `POM_MW_TWN` TEXT(10), `POM_GW_TWN` TEXT(10), " +
            "`POM_MW_PSPG` TEXT(10), `POM_GW_UBEZ` TEXT(10), " +
            "`POM_DataPomiaru2` TEXT(255), `POM_CzasPomiaru2` TEXT(255), `POM_OpisUrzadenia` TEXT(255), `POM_ProducentUrzadenia` TEXT(255), " +
            "`POM_TypUrzadenia` TEXT(255), `POM_NrIdentUrzadenia` TEXT(255), `POM_NawaKlienta` TEXT(255), `POM_UlicaKlienta` TEXT(255), " +
            "`POM_KodPocztowyKlienta` TEXT(255), `POM_AdresKlienta` TEXT(255), " +
            "`POM_Naprawa1` TEXT(255), `POM_Naprawa2` TEXT(255), `POM_Naprawa3` TEXT(255), `POM_Naprawa4` TEXT(255), `POM_Naprawa5` TEXT(255), " +
            "`POM_Naprawa6` TEXT(255), `POM_Naprawa7` TEXT(255), `POM_Naprawa8` TEXT(255), `POM_Naprawa9` TEXT(255), `POM_Naprawa10` TEXT(255), " +
            "`POM_MW_PMAX` TEXT(255), `POM_MW_PF` TEXT(255), `POM_MW_IMAX` TEXT(255), `POM_MW_ZE` TEXT(255), `POM_MW_T` TEXT(255), " +
            "`POM_DevNotInDB` TEXT(10), `POM_MeasurementNotInDB` TEXT(10), `POM_RetestDate` TEXT(10), " +
            "`POM_MW_FlashTest` TEXT(255), `POM_GW_FlashTest` TEXT(255), `POM_TF_IecCordTest` TEXT(255), `POM_MW_RCDt` TEXT(255), " +
            "`POM_MW_ClampCurrentTest` TEXT(255), `POM_GW_ClampCurrentTest` TEXT(255), `POM_MW_EarthBondTest1` TEXT(255), `POM_GW_EarthBondTest1` TEXT(255), " +
            "`POM_MW_InsulationTestProbe` TEXT(255), `POM_GW_InsulationTestProbe` TEXT(255), `POM_MW_EGA_10` TEXT(255), `POM_GW_EGA_10` TEXT(255), " +
            "`POM_MW_SubLeakageTestProbe` TEXT(255), `POM_GW_SubLeakageTestProbe` TEXT(255), `POM_Purpose` TEXT(255), `POM_OrderNo` TEXT(255), " +
            "`POM_ProtectionClass` TEXT(255), `POM_MedimCode` TEXT(255), `POM_MW_RLN` TEXT(255), `POM_MW_RSL_INOM` TEXT(255), " +
            "`POM_MW_RISO_UNOM` TEXT(255), `POM_MW_IT` TEXT(255), `POM_GW_IT` TEXT(255), `POM_MW_VA` TEXT(255), " +
            "`POM_MW_IDELTASONEL` TEXT(255), `POM_GW_IDELTASONEL` TEXT(255), `POM_TESTTYPE` TEXT(255), `POM_TF_LNSWAP` TEXT(255), `POM_TF_NOPEN` TEXT(255), " +
            "`POM_MW_RISO500` TEXT(255), `POM_GW_RISO500` TEXT(255), `POM_MW_RISO1000` TEXT(255), `POM_GW_RISO1000` TEXT(255), " +
            "`POM_MW_IPESPAWARKI1` TEXT(255), `POM_GW_IPESPAWARKI1` TEXT(255), `POM_MW_IPESPAWARKI2` TEXT(255), `POM_GW_IPESPAWARKI2` TEXT(255), " +
            "`POM_MW_IPESPAWARKI3` TEXT(255), `POM_GW_IPESPAWARKI3` TEXT(255), `POM_MW_IPE` TEXT(255), `POM_GW_IPE` TEXT(255), " +
            "`POM_MW_VAC` TEXT(255), `POM_GW_VAC` TEXT(255), `POM_MW_VDC` TEXT(255), `POM_GW_VDC` TEXT(255), `POM_BarCode` TEXT(255), " +
            "`POM_MW_UP` TEXT(255), `POM_GW_UP` TEXT(255), `POM_MW_UR` TEXT(255), `POM_GW_UR` TEXT(255));";
        /// <summary>
        /// Length limit for the short measurement columns, and the TEXT length given to
        /// AddNewColumn; a value such as "0.12345678901" is cut to "0.12345678".
        /// </summary>
        private const int DlugoscDanych = 10;
        /// <summary>
        /// Length limit for the TEXT(255) columns and the size every parameter is created with by
        /// AddEmptyParameters, so a later call passing DlugoscDanych only shortens the value, not
        /// the parameter.
        /// </summary>
        private const int LongDataSize = 255;
        /// <summary>
        /// Long-lived connection used only by UpdateMeasureCellValue; null until
        /// InitUpdateMeasureConnection runs.
        /// </summary>
        private OleDbConnection _updateMeasureConnection;
        /// <summary>
        /// Holds the loaded Wyniki table; created on the first TworzWidok call and only cleared on
        /// later ones, so references to this DataSet stay valid across reloads.
        /// </summary>
        private DataSet DataSet;
        private string filename;
        private bool createNew;
        /// <summary>
        /// Every INSERT parameter name without the @ prefix, in the exact order of the VALUES list
        /// in QueryUPDATEWyniki; AddEmptyParameters walks it to give each parameter its position.
        /// </summary>
        private string[] Fields = new string[]
        {
            "POM_MIERNIK", "POM_Norma", "POM_NumerUrzadzenia", "POM_RodzajPomiaru", "POM_DataPomiaru", "POM_CzasPomiarow",
            "POM_WO_SZBZ", "POM_WO_OIEUBZ", "POM_WO_SIBZ", "POM_WO_SPWOGBZ", "POM_WO_IKOWPOT", "POM_WO_SIBZ_1",
            "POM_WO_SPWOGBZ_1", "POM_WO_INNE", "POM_TF_TFUP", "POM_TF_TWN", "POM_TF_TUZWP", "POM_MW_RSL", "POM_GW_RSL",
            "POM_MW_RDIFFSL", "POM_GW_RDIFFSL", "POM_MW_RISO", "POM_GW_RISO", "POM_MW_UISO", "POM_GW_UISO", "POM_MW_IDIFF",
            "POM_GW_IDIFF", "POM_MW_UAC1", "POM_GW_UAC1", "POM_MW_UAC2", "POM_GW_UAC2", "POM_MW_EGA", "POM_GW_EGA", "POM_MW_IPANC",
            "POM_GW_IPANC", "POM_MW_IEANC", "POM_GW_IEANC", "POM_MW_IEASFC", "POM_GW_IEASFC", "POM_MW_IGNC", "POM_GW_IGNC",
            "POM_MW_IGSFC", "POM_GW_IGSFC", "POM_MW_IPAACNC", "POM_GW_IPAACNC", "POM_MW_IPAACSFC", "POM_GW_IPAACSFC",
            "POM_MW_IPADCNC", "POM_GW_IPADCNC", "POM_MW_IPADCSFC", "POM_GW_IPADCSFC", "POM_MW_IPHACNC", "POM_GW_IPHACNC",
            "POM_MW_IPHACSFC", "POM_GW_IPHACSFC", "POM_MW_IPHDCNC", "POM_GW_IPHDCNC", "POM_MW_IPHDCSFC", "POM_GW_IPHDCSFC",
            "POM_MW_TWN", "POM_GW_TWN", "POM_MW_PSPG", "POM_GW_UBEZ", "POM_DataPomiaru2", "POM_CzasPomiaru2", "POM_OpisUrzadenia",
            "POM_ProducentUrzadenia", "POM_TypUrzadenia", "POM_NrIdentUrzadenia", "POM_NawaKlienta", "POM_UlicaKlienta",
            "POM_KodPocztowyKlienta", "POM_AdresKlienta", "POM_Naprawa1", "POM_Naprawa2", "POM_Naprawa3", "POM_Naprawa4",
            "POM_Naprawa5", "POM_Naprawa6", "POM_Naprawa7", "POM_Naprawa8", "POM_Naprawa9", "POM_Naprawa10", "POM_NR_BADANIA",
            "POM_MW_PMAX", "POM_MW_PF", "POM_MW_IMAX", "POM_MW_ZE", "POM_MW_T", "POM_DevNotInDB", "POM_MeasurementNotInDB",
            "POM_RetestDate", "POM_MW_FlashTest", "POM_GW_FlashTest", "POM_TF_IecCordTest", "POM_MW_RCDt", "POM_MW_ClampCurrentTest",
            "POM_GW_ClampCurrentTest", "POM_MW_EarthBondTest1", "POM_GW_EarthBondTest1", "POM_MW_InsulationTestProbe",
            "POM_GW_InsulationTestProbe", "POM_MW_EGA_10", "POM_GW_EGA_10", "POM_MW_SubLeakageTestProbe", "POM_GW_SubLeakageTestProbe",
            "POM_Purpose", "POM_OrderNo", "POM_ProtectionClass", "POM_MedimCode", "POM_MW_RLN", "POM_MW_RSL_INOM",
            "POM_MW_RISO_UNOM", "POM_MW_IT", "POM_GW_IT", "POM_MW_VA", "POM_MW_IDELTASONEL", "POM_GW_IDELTASONEL", "POM_TESTTYPE",
            "POM_TF_LNSWAP", "POM_TF_NOPEN", "POM_MW_RISO500", "POM_GW_RISO500", "POM_MW_RISO1000", "POM_GW_RISO1000",
            "POM_MW_IPESPAWARKI1", "POM_GW_IPESPAWARKI1", "POM_MW_IPESPAWARKI2", "POM_GW_IPESPAWARKI2", "POM_MW_IPESPAWARKI3",
            "POM_GW_IPESPAWARKI3", "POM_MW_IPE", "POM_GW_IPE", "POM_MW_VAC", "POM_GW_VAC", "POM_MW_VDC", "POM_GW_VDC", "POM_BarCode",
            "POM_MW_UP", "POM_GW_UP", "POM_MW_UR", "POM_GW_UR"
        };
        /// <summary>
        /// Default view query, used when TworzWidok receives no field list.
        /// </summary>
        private const string selectQuery = "SELECT * FROM `Wyniki`";
        private const string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

        /// <summary>
        /// Opens or creates the results file and reports through opened whether the object can be
        /// used. The order matters: the template copy must finish before the existence check, and
        /// filename must be set before any call to GetConnectionString. The table or the extra
        /// columns must also exist before TworzWidok selects from Wyniki. Every early return leaves
        /// opened false.
        /// </summary>
        public ResultsParser(string Filename, bool CreateNewFile, out bool opened)
        {
            if (CreateNewFile)
            {
                try
                {
                    // The template is copied from the Data folder under Program.WorkingDirectory
                    // and overwrites any file already at Filename, so creating a new file discards
                    // whatever that file held.
                    string str = "\\Data\\empty.mdb";
                    System.IO.File.Copy(Program.WorkingDirectory + str, Filename, true);
                    ApplicationDataAndAccesInSystem.SetFileAttributes(Filename);
                }
                catch (System.IO.IOException ex)
                {
                    // An IOException from the copy or from the attribute call is logged and the
                    // object reports not opened.
                    Logger.LogError((Exception)ex);
                    opened = false;
                    return;
                }
            }
            // Runs in both modes: for a new file it confirms the copy is there, for an existing
            // file it rejects a wrong path before any connection is tried.
            if (!System.IO.File.Exists(Filename))
            {
                Logger.LogError("File not found: '" + Filename);
                opened = false;
                return;
            }
            // Must be set here, before the CREATE TABLE or ALTER TABLE calls, because
            // GetConnectionString reads this field.
            filename = Filename;
            if (CreateNewFile)
            {
                try
                {
                    // A new file gets the Wyniki table from queryCreateWyniki on a short-lived
                    // connection; any exception here is logged and makes the constructor report
                    // failure.
                    using (OleDbConnection oleDbConnection = new OleDbConnection(GetConnectionString()))
                    {
                        oleDbConnection.Open();
                        using (OleDbCommand oleDbCommand = new OleDbCommand(queryCreateWyniki, oleDbConnection))
                        {
                            oleDbCommand.ExecuteNonQuery();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.LogError(ex);
                    opened = false;
                    return;
                }
            }
            if (!CreateNewFile)
            {
                // An existing file is given POM_DevNotInDB, POM_MeasurementNotInDB and
                // POM_RetestDate as TEXT(10). AddNewColumn also returns true when the ALTER fails
                // with its one ignored error code, so such a file still opens. The assignment
                // inside the condition stores the result in opened before the return.
                if (!(opened = AddNewColumn("POM_DevNotInDB", DlugoscDanych.ToString())))
                    return;

                // The || stops at the first failure, so POM_RetestDate is not attempted when the
                // previous column could not be added.
                if (!(opened = AddNewColumn("POM_MeasurementNotInDB", DlugoscDanych.ToString())) || !(opened = AddNewColumn("POM_RetestDate", DlugoscDanych.ToString())))
                    return;
            }
            // Loads every row; if this read fails the object reports failure even though the file
            // was already created or altered.
            if (!TworzWidok(null))
            {
                opened = false;
                return;
            }
            // filename is assigned again with the same value; createNew records which mode was
            // used.
            filename = Filename;
            createNew = CreateNewFile;
            opened = true;
        }

        /// <summary>
        /// Builds the Jet 4.0 OLE DB connection string from the current filename on each call, so
        /// every method that opens its own connection uses the file chosen in the constructor.
        /// </summary>
        public string GetConnectionString()
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename;
        }

        /// <summary>
        /// Metoda powoduje powtórne wczytanie danych z pliku.
        /// </summary>
        /// <returns>Prawde - operacja powiodła się lub fałsz - gdy się nie powiodła.</returns>
        public bool Reread()
        {
            // Reloads the whole Wyniki table with SELECT *; a column subset requested by an
            // earlier TworzWidok call is not kept.
            if (!TworzWidok(null))
                return false;

            return true;
        }

        /// <summary>
        /// Adds one TEXT column to Wyniki on its own connection. It returns true when the column is
        /// added, and also when the OleDbException carries the single ErrorCode compared below. Any
        /// other OleDbException is logged, shown to the user and returns false. Exceptions of other
        /// types are not caught here and reach the constructor's caller.
        /// </summary>
        private bool AddNewColumn(string columnName, string textLength)
        {
            try
            {
                using (OleDbConnection oleDbConnection = new OleDbConnection(GetConnectionString()))
                {
                    oleDbConnection.Open();
                    // Callers pass fixed column names and DlugoscDanych as text, giving for
                    // example ALTER TABLE Wyniki ADD `POM_RetestDate` TEXT(10).
                    OleDbCommand oleDbCommand = new OleDbCommand("ALTER TABLE Wyniki ADD `" + columnName + "` TEXT(" + textLength + ")", oleDbConnection);
                    oleDbCommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (OleDbException ex)
            {
                // Only this exact ErrorCode is ignored; it is compared as the signed int that
                // OleDbException.ErrorCode returns.
                if (ex.ErrorCode != -2147217887)
                {
                    AlterTableExceptionHandler(ex);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Logs the full exception and shows the user a message whose text is read from the
        /// language file under the Error section and the ErrorReadDataFromTable key.
        /// </summary>
        private void AlterTableExceptionHandler(OleDbException e)
        {
            Logger.LogError(e);
            System.Windows.Forms.MessageBox.Show(Program.lang.ReadString("Error", "ErrorReadDataFromTable", "ErrorReadDataFromTable"));
        }

        /// <summary>
        /// Tworzy połączenie z tabelą danych (plikiem).
        /// </summary>
        public void InitUpdateMeasureConnection()
        {
            // Opens the shared connection for a batch of UpdateMeasureCellValue calls. A failure
            // is only logged, so the field may hold a connection that never opened, and the caller
            // gets no signal of it.
            try
            {
                _updateMeasureConnection = new OleDbConnection(GetConnectionString());
                _updateMeasureConnection.Open();
            }
            catch (System.Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Zamyka połączenie z tabelą danych (plikiem).
        /// </summary>
        public void CloseUpdateMeasureConnection()
        {
            // Requires InitUpdateMeasureConnection to have run, since the field is read without a
            // null check; closing only when open makes a second call harmless.
            if (_updateMeasureConnection.State == ConnectionState.Open)
                _updateMeasureConnection.Close();
        }

        /// <summary>
        /// Ustawia wartość we wszystkich komórkach o kryteriach przekazanych do funkcji.
        /// </summary>
        /// <param name="strNrIdentUrzadenia">Numer identyfikacyjny urządzenia wg którego zostanie wyszukana komórka do zmiany.</param>
        /// <param name="strField">Nazwa komórki do aktualizowania.</param>
        /// <param name="strValue">Wartość na jaką ma zostać zamieniona.</param>
        /// <returns>Ilość komórek, które zostały zaktualizowane.</returns>
        public int UpdateMeasureCellValue(string strNrIdentUrzadenia, string strField, string strValue)
        {
            try
            {
                // Runs on the shared connection, so it belongs between InitUpdateMeasureConnection
                // and CloseUpdateMeasureConnection. The table name comes from Table, whose string
                // form is its TableName, here Wyniki. strField is joined into the SQL as a column
                // name and must be an existing column. The two ? markers are bound by position:
                // value first, identifier second, in the order of the AddWithValue calls.
                OleDbCommand oleDbCommand = new OleDbCommand("UPDATE `" + Table + "` SET `" + strField + "` = ? WHERE POM_NrIdentUrzadenia=?;", _updateMeasureConnection);
                // A null value or identifier is sent as an empty string. Every row with the given
                // POM_NrIdentUrzadenia is changed and their count is returned, for example 3 when
                // three rows share that identifier; an OleDbException gives 0.
                oleDbCommand.Parameters.AddWithValue("@value", strValue ?? string.Empty);
                oleDbCommand.Parameters.AddWithValue("@ident", strNrIdentUrzadenia ?? string.Empty);
                return oleDbCommand.ExecuteNonQuery();
            }
            catch (OleDbException ex)
            {
                Logger.LogError((Exception)ex);
                Logger.LogError("Error occured in function UpdateMeasureCellValue.\nMESSAGE:" + ex.Message.ToString() + "\nErrorCode:" + ex.ErrorCode.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Ustawia wartość w pierwszej napotkalanej komórce o kryteriach przekazanych do funkcji.
        /// </summary>
        /// <param name="WYNk_1_ID">Identyfikator wiersza bazy danych.</param>
        /// <param name="strField">Nazwa komórki do aktualizowania.</param>
        /// <param name="strValue">Wartość na jaką ma zostać zamieniona.</param>
        /// <returns>Ilość komórek które zastały zaktualizowane.</returns>
        public int UpdateMeasurement(string WYNk_1_ID, string strField, string strValue)
        {
            try
            {
                int id;
                // A non-numeric id such as "abc" returns 0 before any connection is opened, the
                // same result as an id with no row.
                if (!int.TryParse(WYNk_1_ID, out id))
                    return 0;

                using (OleDbConnection oleDbConnection = new OleDbConnection(GetConnectionString()))
                {
                    oleDbConnection.Open();

                    // Opens its own connection, so no Init call is needed. WYNk_1_ID is the
                    // primary key, so at most one row changes and the result is 0 or 1; the ?
                    // markers are bound in the order of the AddWithValue calls.
                    OleDbCommand oleDbCommand = new OleDbCommand("UPDATE `" + Table + "` SET `" + strField + "` = ? WHERE WYNk_1_ID=?;", oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@value", strValue ?? string.Empty);
                    oleDbCommand.Parameters.AddWithValue("@id", id);
                    return oleDbCommand.ExecuteNonQuery();
                }
            }
            catch (OleDbException ex)
            {
                Logger.LogError((Exception)ex);
                Logger.LogError("Error occured in function UpdateMeasurementCell.\nMESSAGE:" + ex.Message.ToString() + "\nErrorCode:" + ex.ErrorCode.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Metoda tworzy nowy widok pomiarów w zależności od tego czy w argumencie zostanie przekazana lista nazw komórek bazy danych.
        /// </summary>
        public bool TworzWidok(List<string> fields)
        {
            // Loads rows from Wyniki into DataSet under the table name Wyniki and reports success.
            // With null it selects every column; with a list it selects only those columns, adding
            // a not-NULL condition for each. A failure is logged, shown and returns false; if it
            // happens after the clear, the previously loaded rows are gone.
            try
            {
                string selectQuery;
                if (fields == null)
                {
                   selectQuery = ResultsParser.selectQuery;
                }
                else
                {
                    // Example for the list ["POM_MW_RSL"]: SELECT `POM_MW_RSL` FROM `Wyniki` WHERE
                    // ((`POM_MW_RSL`<>NULL)); str1 collects the column list and str2 the
                    // conditions, each gaining a comma before every entry after the first.
                    selectQuery = "SELECT ";
                    string str1 = "";
                    string str2 = "";
                    foreach (string field in fields)
                    {
                        if (str1 != "")
                        {
                            str1 += ",";
                            str2 += ",";
                        }
                        string str3 = str1 + "`" + field + "`";
                        str2 = str2 + "(`" + field + "`<>NULL)";
                        str1 = str3;
                    }
                    selectQuery = selectQuery + str1 + " FROM `Wyniki` WHERE (" + str2 + ")";
                }
                using (OleDbConnection connection = new OleDbConnection(GetConnectionString()))
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(selectQuery, connection);
                    // The DataSet is reused and only cleared, so anything bound to it or to its
                    // Wyniki table keeps working after a reload; Clear drops the rows but keeps
                    // the table and its columns.
                    if (DataSet == null)
                        DataSet = new DataSet();
                    else
                        DataSet.Clear();
                    using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(selectCommand))
                    {
                        // Fill adds rows into the table named Wyniki, creating it on the first
                        // load; Table and Count find it by that name.
                        oleDbDataAdapter.Fill(DataSet, "Wyniki");
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Logger.LogAndDisplayError(ex);
                return false;
            }
        }

        private void AddResult(string field, string value, int maxLength, ref OleDbCommand Command)
        {
            if (value.Length > 0)
            {
                if (value.Length > maxLength)
                {
                    value = value.Substring(0, maxLength);
                }
                if (Command.Parameters.Contains("@" + field) == false)
                {
                    Command.Parameters.Add("@" + field, OleDbType.Char, maxLength);
                }
                Command.Parameters["@" + field].Value = value;
            }
            else
            {
                if (Command.Parameters.Contains("@" + field) == false)
                {
                    Command.Parameters.Add("@" + field, OleDbType.Char, maxLength);
                }
                if (Command.Parameters["@" + field].Value == null)
                {
                    Command.Parameters["@" + field].Value = string.Empty;
                }
            }
        }

        private void AddResultValue(string field, string value, int maxLength, ref OleDbCommand Command)
        {
            if (value.Length > 0)
            {
                if (value.Length > maxLength)
                {
                    value = value.Substring(0, maxLength);
                }
                Command.Parameters["@" + field].Value = value;
            }
            else
            {
                Command.Parameters["@" + field].Value = "";
            }
        }

        /// <summary>
        /// Parses two text streams, data and dataMOC, into records and inserts one Wyniki row per
        /// record. Both are ';'-separated fields, and a field of the form text$hh closes a record,
        /// where hh is a hexadecimal checksum of that record. A record is kept when both streams'
        /// checksums match, and its fields are then mapped by position onto columns. Returns "" for
        /// empty input or a database error, Error1, Error2 or Error3 for framing problems, and
        /// otherwise OK.
        /// </summary>
        public string Parse(string data, string dataMOC)
        {
            string text4 = "";
            // Both inputs are logged before any check, so rejected data is recorded as well.
            Logger.LogBinaryData("Binary Dane:", data);
            Logger.LogBinaryData("Binary DaneMoc:", dataMOC);
            try
            {
                // Null or empty data returns an empty string, not an error code.
                if (data == null || data.Length <= 0)
                    return "";

                // The first character must have code 19 and the last code 17; both are trimmed off
                // before splitting.
                if ((int)data[0] != 19)
                {
                    text4 = "Error1";
                    Logger.LogError("PARSER:Brak znacznika startowego w danych!");
                    return text4;
                }
                if ((int)data[data.Length - 1] != 17)
                {
                    text4 = "Error2";
                    Logger.LogError("PARSER:Brak znacznika końcowego w danych!");
                    return text4;
                }
                // Trim removes these two characters from both ends, so dataMOC loses the same
                // framing even though its framing is not checked.
                data = data.Trim(new char[] { '\u0011', '\u0013' });
                dataMOC = dataMOC.Trim(new char[] { '\u0011', '\u0013' });
                // This exact payload returns OK without touching the database.
                if (data == ".Nx$18\r\n")
                    return "OK";

                // strArray1 and strArray2 hold one field list per record for data and dataMOC;
                // each starts with an open, empty record that fields are appended to.
                var strArray1 = new List<List<string>>();
                strArray1.Add(new List<string>());
                var strArray2 = new List<List<string>>();
                strArray2.Add(new List<string>());
                // num is the position in the dataMOC fields where the next record's scan starts,
                // so the second stream is consumed in order across records.
                int num = 0;
                string[] strArray3 = data.Split(new char[] { ';' });
                string[] strArray4 = dataMOC.Split(new char[] { ';' });
                // Running checksums of the current record in each stream, kept in bytes so the
                // sums wrap modulo 256.
                byte num2 = 0;
                byte num3 = 0;
                foreach (string text5 in strArray3)
                {
                    // A field without '$' is a plain field. A field with exactly one '$' closes
                    // the record: the part before '$' is its last value and the part after is the
                    // checksum. A field with more '$' signs is stored but neither checked nor
                    // closes the record.
                    string[] strArray5 = text5.Split(new char[] { '$' });
                    string text6 = strArray5[0];
                    // For a plain field the ';' removed by Split is counted back in, so the
                    // checksum covers the separators. Example: fields AB then C$25 sum to
                    // 65+66+59=190 for "AB;", plus 67 for C gives 257, which wraps to 1, plus 36
                    // for '$' gives 37 = 0x25, so the record passes.
                    if (strArray5.Length == 1)
                    {
                        text6 += ";";
                    }
                    int num4 = 0;
                    while (num4 < text6.Length)
                    {
                        num2 += Convert.ToByte(text6[num4]);
                        checked { ++num4; }
                    }
                    text6 = strArray5[0];
                    // Character codes 234 and 230 are replaced by Ω and μ only after the checksum,
                    // which is computed over the raw characters.
                    text6 = text6.Replace(Convert.ToChar(234), 'Ω');
                    text6 = text6.Replace(Convert.ToChar(230), 'μ');
                    strArray1[strArray1.Count - 1].Add(text6);
                    if (strArray5.Length == 2)
                    {
                        byte result1 = 0;
                        byte result2 = 0;
                        text6 = strArray5[1];
                        text6 = text6.Replace("\n", "");
                        text6 = text6.Replace("\r", "");
                        // The checksum text loses its CR and LF and is read as hex; text that does
                        // not parse leaves result1 at 0.
                        byte.TryParse(text6, NumberStyles.HexNumber, null, out result1);
                        // The '$' itself (36) is part of the sum.
                        num2 = (byte)checked((int)num2 + (int)Convert.ToByte('$'));
                        // Scans dataMOC from where the previous record stopped until a field with
                        // '$' closes the matching record; if none appears before the end, result2
                        // stays 0.
                        int index = num;
                        while (index < strArray4.Length)
                        {
                            string[] strArray6 = strArray4[index].Split(new char[] { '$' });
                            text6 = strArray6[0];
                            if (strArray6.Length == 1)
                            {
                                text6 += ";";
                            }
                            int num5 = 0;
                            while (num5 < text6.Length)
                            {
                                num3 = (byte)checked((int)num3 + (int)Convert.ToByte(text6[num5]));
                                checked { ++num5; }
                            }
                            text6 = strArray6[0];
                            strArray2[strArray2.Count - 1].Add(text6);
                            // num moves past each consumed field, so the next data record starts
                            // its dataMOC scan after this one.
                            num = checked(index + 1);
                            if (strArray6.Length == 2)
                            {
                                text6 = strArray6[1];
                                text6 = text6.Replace("\n", "");
                                text6 = text6.Replace("\r", "");
                                byte.TryParse(text6, NumberStyles.HexNumber, null, out result2);
                                num3 = (byte)checked((int)num3 + (int)Convert.ToByte('$'));
                                break;
                            }
                            checked { ++index; }
                        }
                        // A record is dropped from both lists when either checksum fails, unless
                        // the closing data field contains the marker text tested here, in which
                        // case the mismatch is ignored.
                        if (((int)result1 != (int)num2 || (int)result2 != (int)num3) && !text5.Contains("SecutestBezPsiModula"))
                        {
                            strArray1.Remove(strArray1[strArray1.Count - 1]);
                            strArray2.Remove(strArray2[strArray2.Count - 1]);
                        }
                        // A new open record is started in both lists and both sums reset, whether
                        // or not the closed record was kept.
                        strArray1.Add(new List<string>());
                        strArray2.Add(new List<string>());
                        num2 = 0;
                        num3 = 0;
                    }
                }
                // Data normally ends with a closing '$' field, which leaves an empty open record;
                // it is removed here from both lists.
                if (strArray1[strArray1.Count - 1].Count == 0)
                {
                    strArray1.Remove(strArray1[strArray1.Count - 1]);
                    strArray2.Remove(strArray2[strArray2.Count - 1]);
                }
                // Each data record must pair with the dataMOC record at the same index; otherwise
                // Error3 is returned and nothing is written.
                if (strArray1.Count != strArray2.Count)
                {
                    text4 = "Error3";
                    Logger.LogError("PARSER:Liczba pomiarów mocy i danych jest różna!");
                    return text4;
                }
                strArray3 = null;

                // Indices of records that may be written in demo mode: all of them when there are
                // up to 5 records, otherwise 5 distinct random ones.
                List<int> list = RandomSelection(strArray1.Count);
                int index1 = 0;
                while (index1 < strArray1.Count)
                {
                    // strArray7 holds the record's data fields and strArray8 its dataMOC fields;
                    // index2 and index3 walk them by position, and each column is filled only if
                    // the record reaches that position.
                    List<string> strArray7 = strArray1[index1];
                    List<string> strArray8 = strArray2[index1];
                    string powtorzeniowoSpawarkowoSPE = string.Empty;
                    string text7 = null;
                    string type = null;
                    string text8 = null;
                    string rozne = null;
                    string statusByte = null;
                    string RR = null;
                    string kateforyzacjaType = null;
                    string dic = QueryUPDATEWyniki;
                    OleDbCommand oleDbCommand1 = new OleDbCommand(dic);
                    // Must run before any AddResult. It creates one empty parameter per entry of
                    // Fields in INSERT order, so each later AddResult or AddResultValue only fills
                    // a slot whose position is already fixed. Columns the record does not provide
                    // are inserted as empty strings.
                    AddEmptyParameters(ref oleDbCommand1);
                    int index2 = -1;
                    int index3 = -1;
                    // POM_Naprawa10 stays empty for user type 0 with logged user "-"; otherwise it
                    // holds the logged user, a localized label and the user's rights, cut to 255
                    // characters.
                    if (Program.AdminAccoount.UserType == 0 && Program.AdminAccoount.LoggedUser == "-")
                    {
                        AddResult("POM_Naprawa10", "", LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        string str = Program.AdminAccoount.LoggedUser + ", " + Program.Lang.ReadString("frmUserPanelcontrol", "labelLicenc", "") + " " + Program.AdminAccoount.UserRights;
                        AddResult("POM_Naprawa10", str, LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    // Field 0 goes to POM_MIERNIK, but a non-blank Settings.MeterInfo then
                    // overwrites it; the setting is stored untrimmed.
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MIERNIK", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    if (!string.IsNullOrEmpty(Program.Settings.MeterInfo.Trim()))
                    {
                        AddResultValue("POM_MIERNIK", Program.Settings.MeterInfo, LongDataSize, ref oleDbCommand1);
                        Logger.LogInfo("Parser: meter name changed from to " + Program.Settings.MeterInfo);
                    }
                    checked { ++index2; }
                    // Field 1 must be exactly 40 characters. Otherwise the record is skipped with
                    // no insert and no error code, though it still keeps its index for the demo
                    // selection.
                    if (index2 < strArray7.Count)
                    {
                        string str1 = strArray7[index2];
                        if (str1.Length != 40)
                        {
                            checked { ++index1; }
                            continue;
                        }
                        // Two-character hex values are taken at offsets 0, 2, 4, 6, 8, 12 and 30;
                        // the other characters of the 40 are not read here.
                        text8 = str1.Substring(0, 2);
                        RR = str1.Substring(2, 2);
                        rozne = str1.Substring(4, 2);
                        statusByte = str1.Substring(6, 2);
                        type = str1.Substring(8, 2);
                        text7 = str1.Substring(12, 2);
                        kateforyzacjaType = str1.Substring(30, 2);
                    }
                    // Only the high nibble of the byte at offset 12 selects POM_Norma: it is
                    // written as a binary string and matched. Example: "25" is 0x25, masked to
                    // 0x20, written "100000", giving N2. A zero high nibble yields "0" and falls
                    // to N00, as does any unlisted pattern. text7 keeps the resulting code for the
                    // N15 checks below.
                    if (!string.IsNullOrEmpty(text7))
                    {
                        int result1 = 0;
                        int.TryParse(text7, NumberStyles.HexNumber, null, out result1);
                        int result2 = result1 & Convert.ToInt32("11110000", 2);
                        text7 = Convert.ToString(result2, 2);
                        string normaType = text7;
                        switch (normaType)
                        {
                            case "10000":
                                text7 = "N1";
                                break;
                            case "100000":
                                text7 = "N2";
                                break;
                            case "110000":
                                text7 = "N3";
                                break;
                            case "1000000":
                                text7 = "N4";
                                break;
                            case "1010000":
                                text7 = "N5";
                                break;
                            case "1100000":
                                text7 = "N6";
                                break;
                            case "1110000":
                                text7 = "N7";
                                break;
                            case "10000000":
                                text7 = "N7";
                                break;
                            case "10010000":
                                text7 = "N9";
                                break;
                            case "10100000":
                                text7 = "N10";
                                break;
                            case "10110000":
                                text7 = "N11";
                                break;
                            case "11000000":
                                text7 = "N12";
                                break;
                            case "11010000":
                                text7 = "N15";
                                break;
                            default:
                                text7 = "N00";
                                break;
                        }
                        AddResult("POM_Norma", text7, LongDataSize, ref oleDbCommand1);
                    }
                    // Field 2 is not stored directly; it becomes POM_NrIdentUrzadenia when the
                    // identifier field at position 59 is empty.
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        powtorzeniowoSpawarkowoSPE = strArray7[index2];
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_RodzajPomiaru", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    // Fields 4 and 5 fill both the first and the second date and time columns.
                    // Positions 54 and 55 can later overwrite only the second pair, and an empty
                    // one leaves this copy because AddResult does not overwrite with empty.
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_DataPomiaru", strArray7[index2], LongDataSize, ref oleDbCommand1);
                        AddResult("POM_DataPomiaru2", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_CzasPomiarow", strArray7[index2], LongDataSize, ref oleDbCommand1);
                        AddResult("POM_CzasPomiaru2", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    // The status bytes are decoded only when field 1 was present and 40 characters
                    // long. A clear bit 0 in the offset-4 byte selects decoding of the offset-8
                    // byte; a set bit leaves the five flags, POM_WO_INNE and POM_TF_TFUP empty.
                    if (!string.IsNullOrEmpty(type))
                    {
                        int num8 = 0;
                        int.TryParse(rozne, NumberStyles.HexNumber, null, out num8);
                        bool reversed = (num8 & Convert.ToInt32("00000001", 2)) == 0;
                        if (reversed)
                        {
                            int result = 0;
                            int.TryParse(type, NumberStyles.HexNumber, null, out result);
                            // Each flag is True when its bit in the offset-8 byte is clear.
                            // Example: "05" sets bits 0 and 2, so POM_WO_SZBZ and POM_WO_OIEUBZ
                            // become False and the other three True.
                            AddResult("POM_WO_SZBZ", ((result & Convert.ToInt32("00000001", 2)) <= 0).ToString(), LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_OIEUBZ", ((result & Convert.ToInt32("00000100", 2)) <= 0).ToString(), LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_SIBZ", ((result & Convert.ToInt32("00000010", 2)) <= 0).ToString(), LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_SPWOGBZ", ((result & Convert.ToInt32("00001000", 2)) <= 0).ToString(), LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_IKOWPOT", ((result & Convert.ToInt32("00010000", 2)) <= 0).ToString(), LongDataSize, ref oleDbCommand1);
                            // POM_WO_INNE is derived from the five flags just written, so it must
                            // follow them; with "05" it is False.
                            string value = CalculateInneResult(oleDbCommand1);
                            AddResult("POM_WO_INNE", value, LongDataSize, ref oleDbCommand1);


                            if (!string.IsNullOrEmpty(text8))
                            {
                                int result3 = 0;
                                int.TryParse(text8, NumberStyles.HexNumber, null, out result3);
                                // POM_TF_TFUP is written only when bit 6 of the offset-0 byte is
                                // set, and it is then True when bit 7 of the offset-8 byte is
                                // clear; otherwise it keeps its empty default.
                                if ((result3 & Convert.ToInt32("1000000", 2)) > 0)
                                {
                                    AddResult("POM_TF_TFUP", ((result & Convert.ToInt32("10000000", 2)) <= 0).ToString(), LongDataSize, ref oleDbCommand1);
                                }
                            }
                        }
                        else
                        {
                            AddResult("POM_WO_SZBZ", "", LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_OIEUBZ", "", LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_SIBZ", "", LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_SPWOGBZ", "", LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_IKOWPOT", "", LongDataSize, ref oleDbCommand1);
                            AddResult("POM_WO_INNE", "", LongDataSize, ref oleDbCommand1);
                            AddResult("POM_TF_TFUP", "", LongDataSize, ref oleDbCommand1);
                        }
                    }
                    // POM_TF_TWN is already empty from AddEmptyParameters, so this call leaves it
                    // unchanged.
                    AddResult("POM_TF_TWN", "", LongDataSize, ref oleDbCommand1);
                    // POM_TF_TUZWP is True when bit 7 of the offset-6 byte is clear: "00" gives
                    // True, "80" gives False.
                    if (!string.IsNullOrEmpty(statusByte))
                    {
                        int result = 0;
                        int.TryParse(statusByte, NumberStyles.HexNumber, null, out result);
                        AddResult("POM_TF_TUZWP", ((result & Convert.ToInt32("10000000", 2)) <= 0).ToString(), LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        AddResult("POM_TF_TUZWP", string.Empty, LongDataSize, ref oleDbCommand1);
                    }
                    // From position 6 on, values go to short columns cut to DlugoscDanych; each
                    // even position fills an MW column and the following odd one its GW partner,
                    // up to position 51.
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_RSL", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_RSL", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_RDIFFSL", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_RDIFFSL", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_RISO", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_RISO", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_UISO", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_UISO", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        // When the norm decoded to N15, six position pairs are redirected.
                        // Positions 14-15 go to IPESPAWARKI1 instead of IDIFF, and likewise 18-19,
                        // 24-25, 28-29, 42-43 and 44-45 go to VDC, IPESPAWARKI2, IPESPAWARKI3,
                        // RISO500 and RISO1000. The usual columns of those pairs then stay empty.
                        if (text7 == "N15")
                        {
                            AddResult("POM_MW_IPESPAWARKI1", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_MW_IDIFF", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_GW_IPESPAWARKI1", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_GW_IDIFF", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_UAC1", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_UAC1", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_MW_VDC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_MW_UAC2", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_GW_VDC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_GW_UAC2", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_EGA", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_EGA", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IPANC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IPANC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_MW_IPESPAWARKI2", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_MW_IEANC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_GW_IPESPAWARKI2", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_GW_IEANC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IEASFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IEASFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_MW_IPESPAWARKI3", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_MW_IGNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_GW_IPESPAWARKI3", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_GW_IGNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IGSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IGSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IPAACNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IPAACNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IPAACSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IPAACSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IPADCNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IPADCNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IPADCSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IPADCSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IPHACNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IPHACNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_MW_RISO500", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_MW_IPHACSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_GW_RISO500", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_GW_IPHACSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_MW_RISO1000", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_MW_IPHDCNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (text7 == "N15")
                        {
                            AddResult("POM_GW_RISO1000", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_GW_IPHDCNC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_IPHDCSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_IPHDCSFC", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_TWN", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_TWN", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_MW_PSPG", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_GW_UBEZ", strArray7[index2], DlugoscDanych, ref oleDbCommand1);
                    }
                    // Positions 52 and 53 are skipped; position 54 is the second date.
                    checked { ++index2; }
                    checked { ++index2; }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_DataPomiaru2", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_CzasPomiaru2", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_OpisUrzadenia", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_ProducentUrzadenia", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_TypUrzadenia", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    // Position 59 is the identifier; when it is empty but field 2 was not, field 2
                    // is stored instead.
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        if (string.IsNullOrEmpty(strArray7[index2]) && !string.IsNullOrEmpty(powtorzeniowoSpawarkowoSPE))
                        {
                            AddResult("POM_NrIdentUrzadenia", powtorzeniowoSpawarkowoSPE, LongDataSize, ref oleDbCommand1);
                        }
                        else
                        {
                            AddResult("POM_NrIdentUrzadenia", strArray7[index2], LongDataSize, ref oleDbCommand1);
                        }
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_NawaKlienta", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_UlicaKlienta", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_KodPocztowyKlienta", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_AdresKlienta", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    // Positions 64 to 72 fill POM_Naprawa1 to POM_Naprawa9; when the record ends
                    // earlier, the remaining ones stay empty.
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa1", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa2", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa3", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa4", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa5", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa6", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa7", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa8", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_Naprawa9", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        AddResult("POM_Naprawa9", "", LongDataSize, ref oleDbCommand1);
                    }
                    // Position 73 is skipped and position 74 gives POM_NR_BADANIA.
                    checked { ++index2; }
                    checked { ++index2; }
                    if (index2 < strArray7.Count)
                    {
                        AddResult("POM_NR_BADANIA", strArray7[index2], LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        AddResult("POM_NR_BADANIA", "", LongDataSize, ref oleDbCommand1);
                    }
                    // The record's dataMOC fields 0 to 4 fill POM_MW_PMAX, POM_MW_PF, POM_MW_IMAX,
                    // POM_MW_ZE and POM_MW_T, cut to 255 characters; missing ones stay empty. The
                    // text before '$' in the closing field counts as the record's last field.
                    checked { ++index3; }
                    if (index3 < strArray8.Count)
                    {
                        AddResult("POM_MW_PMAX", strArray8[index3], LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        AddResult("POM_MW_PMAX", "", LongDataSize, ref oleDbCommand1);
                    }
                    
                    checked { ++index3; }
                    if (index3 < strArray8.Count)
                    {
                        AddResult("POM_MW_PF", strArray8[index3], LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        AddResult("POM_MW_PF", "", LongDataSize, ref oleDbCommand1);
                    }
                    
                    checked { ++index3; }
                    if (index3 < strArray8.Count)
                    {
                        AddResult("POM_MW_IMAX", strArray8[index3], LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        AddResult("POM_MW_IMAX", "", LongDataSize, ref oleDbCommand1);
                    }
                    
                    checked { ++index3; }
                    if (index3 < strArray8.Count)
                    {
                        AddResult("POM_MW_ZE", strArray8[index3], LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        AddResult("POM_MW_ZE", "", LongDataSize, ref oleDbCommand1);
                    }
                    checked { ++index3; }
                    if (index3 < strArray8.Count)
                    {
                        AddResult("POM_MW_T", strArray8[index3], LongDataSize, ref oleDbCommand1);
                    }
                    else
                    {
                        AddResult("POM_MW_T", "", LongDataSize, ref oleDbCommand1);
                    }
                    // POM_RetestDate is always empty for records from this overload.
                    AddResult("POM_RetestDate", "", LongDataSize, ref oleDbCommand1);
                    // The protection class uses the two low bits of the offset-2 byte: 01 gives
                    // k1, 00 gives k2 and 10 gives k3 from the language file, each followed by
                    // DecodeRR of the offset-30 value, while 11 gives k1 with no suffix. Example:
                    // "02" masks to 2, written "10", so k3 followed by (BF) when offset 30 holds
                    // "02".
                    if (!string.IsNullOrEmpty(RR))
                    {
                        int result1 = 0;
                        int.TryParse(RR, System.Globalization.NumberStyles.HexNumber, null, out result1);
                        int result2 = result1 & System.Convert.ToInt32("00000011", 2);
                        RR = System.Convert.ToString(result2, 2);
                        switch (RR)
                        {
                            case "1":
                                RR = Program.Lang.langfile.ReadString("KlasaBezpieczenstwa", "k1") + DecodeRR(kateforyzacjaType);
                                break;
                            case "0":
                                RR = Program.Lang.langfile.ReadString("KlasaBezpieczenstwa", "k2") + DecodeRR(kateforyzacjaType);
                                break;
                            case "10":
                                RR = Program.Lang.langfile.ReadString("KlasaBezpieczenstwa", "k3") + DecodeRR(kateforyzacjaType);
                                break;
                            default:
                                RR = Program.Lang.langfile.ReadString("KlasaBezpieczenstwa", "k1");
                                break;
                        }
                        AddResult("POM_ProtectionClass", RR, LongDataSize, ref oleDbCommand1);
                    }
                    Logger.LogInfo("\nData of measurement parsed and is being written to file\n");
                    // Outside demo mode every parsed record is written; in demo mode only records
                    // whose index is in list. Each insert opens its own connection and attaches
                    // the prepared command to it.
                    if (!Program.Demo || list.Contains(index1))
                    {
                        try
                        {
                            using (OleDbConnection oleDbConnection = new OleDbConnection(GetConnectionString()))
                            {
                                oleDbConnection.Open();
                                oleDbCommand1.Connection = oleDbConnection;
                                oleDbCommand1.ExecuteNonQuery();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // A failed insert is logged and shown together with the record's
                            // fields joined, and the loop goes on with the next record.
                            Logger.LogError(ex);
                            string str = "Can not write measurement into db, dictionary No:" + string.Join("", strArray7.ToArray());
                            Logger.LogError(str);
                            System.Windows.Forms.MessageBox.Show(str);
                        }
                    }
                    checked { ++index1; }
                }
                // The view is reloaded once after all records, so Table includes the new rows.
                TworzWidok(null);
                if (text4 == "")
                {
                    text4 = "OK";
                }
            }
            catch (OleDbException ex)
            {
                // An OleDbException raised outside the per-record handling is logged and
                // displayed, and the method returns the still-empty text4.
                Logger.LogAndDisplayError("MeasurementsDBError", (System.Exception)ex);
            }
            return text4;
        }

        /// <summary>
        /// Maps the offset-30 value to a suffix for the protection class: 01, 02 and 03 give (B),
        /// (BF) and (CF); null, empty or any other value gives an empty string.
        /// </summary>
        private string DecodeRR(string RR)
        {
            string str = string.Empty;
            if (!string.IsNullOrEmpty(RR))
            {
                string str1 = RR;
                string str2;
                switch (str1) {
                    case "01":
                        str2 = "(B)";
                        break;
                    case "02":
                        str2 = "(BF)";
                        break;
                    case "03":
                        str2 = "(CF)";
                        break;
                    default:
                        str2 = string.Empty;
                        break;
                }
                str = str2;
            }
            return str;
        }

        /// <summary>
        /// Returns "False" as soon as one of the five visual flags holds the text False, otherwise
        /// "True". Flags left empty do not count as failed, so with all five empty the result is
        /// True.
        /// </summary>
        private string CalculateInneResult(OleDbCommand Command)
        {
            string[] strArray = new string[5]
            {
                "@POM_WO_SZBZ",
                "@POM_WO_OIEUBZ",
                "@POM_WO_SIBZ",
                "@POM_WO_SPWOGBZ",
                "@POM_WO_IKOWPOT"
            };
            foreach (string index in strArray)
            {
                // The comparison uses bool.ToString, matching how the flags were written; the
                // values are non-null because AddEmptyParameters gave every parameter an empty
                // string.
                if (Command.Parameters.Contains(index) && Command.Parameters[index].Value.ToString() == false.ToString())
                {
                    bool flag = false;
                    return flag.ToString();
                }
            }
            return true.ToString();
        }

        /// <summary>
        /// Inserts one Wyniki row per dictionary, mapping named keys to columns instead of
        /// positions, and reuses one command for every dictionary. num counts dictionaries from 1,
        /// becomes POM_NR_BADANIA and is the index checked against the 1-based demo selection.
        /// Returns OK when the loop finishes even if single inserts failed, since those are handled
        /// per record; an OleDbException outside them returns an empty string.
        /// </summary>
        public string Parse(List<Dictionary<string, string>> dics)
        {
            try
            {
                string dic = QueryUPDATEWyniki;
                OleDbCommand oleDbCommand = new OleDbCommand(dic);
                string Value = null;
                int num = 0;
                List<int> list = RandomSelectionMetrel(dics.Count);
                foreach (Dictionary<string, string> dictionary in dics)
                {
                    num = checked(num + 1);
                    // The parameters are cleared and rebuilt for each dictionary. A key missing
                    // from this dictionary would otherwise leave the previous dictionary's value
                    // in place. Rebuilding also restores the positional order.
                    oleDbCommand.Parameters.Clear();
                    AddEmptyParameters(ref oleDbCommand);
                    Value = null;
                    if (Program.AdminAccoount.UserType == 0 && Program.AdminAccoount.LoggedUser == "-")
                    {
                        AddResult("POM_Naprawa10", "", LongDataSize, ref oleDbCommand);
                    }
                    else
                    {
                        string text = Program.AdminAccoount.LoggedUser + ", " + Program.Lang.ReadString("frmUserPanelcontrol", "labelLicenc", "") + " " + Program.AdminAccoount.UserRights;
                        AddResult("POM_Naprawa10", text, LongDataSize, ref oleDbCommand);
                    }
                    // POM_NR_BADANIA is the 1-based position of the dictionary in the list, e.g. 3
                    // for the third.
                    AddResultValue("POM_NR_BADANIA", num.ToString(), LongDataSize, ref oleDbCommand);
                    InsertField("Miernik", "POM_MIERNIK", ref oleDbCommand, ref Value, dictionary);
                    // Unlike the text overload, the meter override is skipped when
                    // Program.IsRenlalorProgramInstance is set.
                    if (!Program.IsRenlalorProgramInstance && !string.IsNullOrEmpty(Program.Settings.MeterInfo.Trim()))
                    {
                        AddResultValue("POM_MIERNIK", Program.Settings.MeterInfo, LongDataSize, ref oleDbCommand);
                        Logger.LogInfo("Parser: meter name changed from to " + Program.Settings.MeterInfo);
                    }
                    InsertField("Date", "POM_DataPomiaru2", ref oleDbCommand, ref Value, dictionary);
                    InsertField("Time", "POM_CzasPomiaru2", ref oleDbCommand, ref Value, dictionary);
                    InsertField("VisualTest", "POM_WO_INNE", ref oleDbCommand, ref Value, dictionary);
                    InsertField("StatusPassFailAppliance", "POM_TF_TUZWP", ref oleDbCommand, ref Value, dictionary);
                    InsertField("ApplianceNo", "POM_NrIdentUrzadenia", ref oleDbCommand, ref Value, dictionary);
                    InsertField("NameAppliance", "POM_OpisUrzadenia", ref oleDbCommand, ref Value, dictionary);
                    // The address joins Location, NameBuilding and NameUser in that order with
                    // single spaces. With only NameBuilding "B2" present the result is " B2" with
                    // a leading space, and with none of the three present the column stays empty.
                    string Value1 = "";
                    if (dictionary.TryGetValue("Location", out Value))
                    {
                        Value1 = Value;
                    }
                    if (dictionary.TryGetValue("NameBuilding", out Value))
                    {
                        Value1 = Value1 + " " + Value;
                    }
                    if (dictionary.TryGetValue("NameUser", out Value))
                    {
                        Value1 = Value1 + " " + Value;
                    }
                    if (!string.IsNullOrEmpty(Value1))
                    {
                        AddResult("POM_AdresKlienta", Value1, LongDataSize, ref oleDbCommand);
                    }
                    InsertField("EarthBondLimit", "POM_GW_RSL", ref oleDbCommand, ref Value, dictionary);
                    InsertField("InsulationLimit", "POM_GW_RISO", ref oleDbCommand, ref Value, dictionary);
                    InsertField("LeakageLimits", "POM_GW_IDIFF", ref oleDbCommand, ref Value, dictionary);
                    InsertField("TouchLeakageLimits", "POM_GW_EGA", ref oleDbCommand, ref Value, dictionary);
                    InsertField("TouchLeakageTest", "POM_MW_EGA", ref oleDbCommand, ref Value, dictionary);
                    InsertField("Power", "POM_MW_ZE", ref oleDbCommand, ref Value, dictionary);
                    InsertField("LeakageTest", "POM_MW_IDIFF", ref oleDbCommand, ref Value, dictionary);
                    InsertField("InsulationTest", "POM_MW_RISO", ref oleDbCommand, ref Value, dictionary);
                    InsertField("EarthBondTest", "POM_MW_RSL", ref oleDbCommand, ref Value, dictionary);
                    // The protection class is k2 when EarthBondTest is missing or empty, and k1
                    // otherwise.
                    string Value2 = string.Empty;
                    dictionary.TryGetValue("EarthBondTest", out Value2);
                    if (string.IsNullOrEmpty(Value2))
                    {
                        AddResult("POM_ProtectionClass", Program.Lang.langfile.ReadString("KlasaBezpieczenstwa", "k2"), LongDataSize, ref oleDbCommand);
                    }
                    else
                    {
                        AddResult("POM_ProtectionClass", Program.Lang.langfile.ReadString("KlasaBezpieczenstwa", "k1"), LongDataSize, ref oleDbCommand);
                    }
                    InsertField("FlashTest", "POM_MW_FlashTest", ref oleDbCommand, ref Value, dictionary);
                    InsertField("FlashLimits", "POM_GW_FlashTest", ref oleDbCommand, ref Value, dictionary);
                    InsertField("IecCordTest", "POM_TF_IecCordTest", ref oleDbCommand, ref Value, dictionary);
                    InsertField("RCDt", "POM_MW_RCDt", ref oleDbCommand, ref Value, dictionary);
                    InsertField("ClampCurrentTest", "POM_MW_ClampCurrentTest", ref oleDbCommand, ref Value, dictionary);
                    InsertField("ClampCurrentLimits", "POM_GW_ClampCurrentTest", ref oleDbCommand, ref Value, dictionary);
                    InsertField("EarthBondTest1", "POM_MW_EarthBondTest1", ref oleDbCommand, ref Value, dictionary);
                    InsertField("EarthBond1Limits", "POM_GW_EarthBondTest1", ref oleDbCommand, ref Value, dictionary);
                    InsertField("InsulationTestProbe", "POM_MW_InsulationTestProbe", ref oleDbCommand, ref Value, dictionary);
                    InsertField("InsulationTestProbeLimits", "POM_GW_InsulationTestProbe", ref oleDbCommand, ref Value, dictionary);
                    // A non-empty SubLeakageTest selects the SubLeakageTest and SubLeakageLimits
                    // keys; otherwise the SubLeakageTestProbe keys fill the same two columns.
                    string Value3 = string.Empty;
                    dictionary.TryGetValue("SubLeakageTest", out Value3);
                    if (!string.IsNullOrEmpty(Value3))
                    {
                        InsertField("SubLeakageTest", "POM_MW_SubLeakageTestProbe", ref oleDbCommand, ref Value, dictionary);
                        InsertField("SubLeakageLimits", "POM_GW_SubLeakageTestProbe", ref oleDbCommand, ref Value, dictionary);
                    }
                    else
                    {
                        InsertField("SubLeakageTestProbe", "POM_MW_SubLeakageTestProbe", ref oleDbCommand, ref Value, dictionary);
                        InsertField("SubLeakageTestProbeLimits", "POM_GW_SubLeakageTestProbe", ref oleDbCommand, ref Value, dictionary);
                    }
                    InsertField("PowerTime", "POM_MW_T", ref oleDbCommand, ref Value, dictionary);
                    // Every record from this overload gets POM_Norma N13.
                    AddResultValue("POM_Norma", "N13", LongDataSize, ref oleDbCommand);
                    // In demo mode only dictionaries whose 1-based num is in the selection are
                    // written; the view is reloaded after each write attempt, even a failed one.
                    if (!Program.Demo || list.Contains(num))
                    {
                        try
                        {
                            using (OleDbConnection oleDbConnection = new OleDbConnection(GetConnectionString()))
                            {
                                oleDbConnection.Open();
                                oleDbCommand.Connection = oleDbConnection;
                                oleDbCommand.ExecuteNonQuery();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Logger.LogError(ex);
                            string text2 = "Can not write measurement into db, dictionary No:" + num.ToString();
                            Logger.LogError(text2);
                            System.Windows.Forms.MessageBox.Show(text2);
                        }
                        TworzWidok(null);
                    }
                }
                return "OK";
            }
            catch (OleDbException ex)
            {
                Logger.LogAndDisplayError("MeasurementsDBError", (System.Exception)ex);
            }
            return "";
        }

        /// <summary>
        /// Copies dic[dicValue] into the dbField parameter, cut to 255 characters. TryGetValue sets
        /// value to null for a missing key, so nothing is written and the empty default stays. A
        /// key present with an empty string writes an empty string. value is passed by ref, so the
        /// caller's variable holds the last lookup.
        /// </summary>
        private void InsertField(string dicValue, string dbField, ref OleDbCommand Command, ref string value, Dictionary<string, string> dic)
        {
            dic.TryGetValue(dicValue, out value);
            if (value != null)
            {
                AddResultValue(dbField, value, LongDataSize, ref Command);
            }
        }

        /// <summary>
        /// Creates an empty Char parameter of size 255 for each name in Fields that is not yet in
        /// the collection. On an empty collection this gives exactly the INSERT's positional order;
        /// names already present keep their place and value.
        /// </summary>
        private void AddEmptyParameters(ref OleDbCommand Command)
        {
            foreach (string field in Fields)
            {
                if (!Command.Parameters.Contains("@" + field))
                {
                    AddResult(field, "", LongDataSize, ref Command);
                }
            }
        }

        /// <summary>
        /// Deletes the row with the given WYNk_1_ID on its own connection and reloads the view. A
        /// non-numeric id makes int.Parse throw; the catch logs it and shows it to the user, and
        /// nothing is deleted. An id with no row deletes nothing, with no message.
        /// </summary>
        public void DeleteMeasurement(string id)
        {
            try
            {
                string dic = "DELETE * FROM `Wyniki` WHERE `WYNk_1_ID`=?";
                using (OleDbConnection oleDbConnection = new OleDbConnection(GetConnectionString()))
                {
                    oleDbConnection.Open();
                    OleDbCommand oleDbCommand = new OleDbCommand(dic, oleDbConnection);
                    oleDbCommand.Parameters.AddWithValue("@id", int.Parse(id));
                    oleDbCommand.ExecuteNonQuery();
                    // The reload runs while the delete connection is still open; TworzWidok opens
                    // a connection of its own.
                    TworzWidok(null);
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
        }

        /// <summary>
        /// The loaded Wyniki table, or null before the first successful TworzWidok.
        /// UpdateMeasureCellValue and UpdateMeasurement use its string form as the table name.
        /// </summary>
        public System.Data.DataTable Table
        {
            get
            {
                if ((object)DataSet == null)
                    return (System.Data.DataTable)null;
                if (DataSet.Tables.IndexOf("Wyniki") < 0)
                    return null;
                return DataSet.Tables["Wyniki"];
            }
        }

        /// <summary>
        /// Number of loaded rows, 0 when no table is loaded.
        /// </summary>
        public int Count
        {
            get
            {
                if (Table != null && Table.Rows != null)
                    return Table.Rows.Count;
                return 0;
            }
        }

        /// <summary>
        /// The table named WynikiWybrane in the same DataSet, or null when the DataSet or that
        /// table is absent; TworzWidok fills only Wyniki.
        /// </summary>
        public System.Data.DataTable TabelaBadanWybranych
        {
            get
            {
                if ((object)DataSet == null)
                    return (System.Data.DataTable)null;
                if (DataSet.Tables.IndexOf("WynikiWybrane") < 0)
                    return null;
                return DataSet.Tables["WynikiWybrane"];
            }
        }

        /// <summary>
        /// Chooses 0-based record indices for demo mode. With more than 5 records it draws 5
        /// distinct indices from 0 to count-1; count 8 might give 6, 1, 3, 7, 0. With 5 or fewer it
        /// returns 0 to count-1, and with 0 an empty list.
        /// </summary>
        private List<int> RandomSelection(int count)
        {
            List<int> list = new List<int>();
            Random random = new Random();
            if (count > 5)
            {
                int num;
                for (int index = 0; index < 5; ++index)
                {
                    num = random.Next(0, count);
                    if (list.Contains(num))
                    {
                        // A repeated draw is undone by stepping the counter back, so the loop ends
                        // only after 5 distinct values; it always ends because count is above 5.
                        --index;
                    }
                    else
                    {
                        list.Add(num);
                    }
                }
            }
            else
            {
                for (int index = 0; index < count; ++index)
                {
                    list.Add(index);
                }
            }
            return list;
        }

        /// <summary>
        /// Same selection as RandomSelection but 1-based, to match num in the dictionary overload:
        /// it draws from 1 to count, or returns 1 to count when count is 5 or less, e.g. [1, 2, 3]
        /// for count 3.
        /// </summary>
        private List<int> RandomSelectionMetrel(int count)
        {
            List<int> list = new List<int>();
            Random random = new Random();
            if (count > 5)
            {
                int num;
                for (int index = 1; index <= 5; ++index)
                {
                    num = random.Next(1, count + 1);
                    if (list.Contains(num))
                    {
                        --index;
                    }
                    else
                    {
                        list.Add(num);
                    }
                }
            }
            else
            {
                for (int index = 1; index <= count; ++index)
                {
                    list.Add(index);
                }
            }
            return list;
        }
    }
}
