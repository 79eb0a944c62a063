/*
 * Renumbers a device's measurements in order. FixBadanCounter loads the rows with history shown
 * and finds the first row whose NAZ_ID is "-3". Rows before that row are numbered through
 * UpdateHistNrBadania and rows after it through UpdateNrBadania, with one counter running across
 * both groups.
 */
using System.Data;

namespace PAT.Dane
{
    class Repair
    {
        delegate void RowUpdate();
        public bool FixBadanCounter(string deviceID)
        {
            int ID;
            
            int licznik = 1;
            
            int histDelimeter = 0;
            
            int.TryParse(deviceID, out ID);
            
            string pomID;
            Measurements badania = new Measurements(deviceID);
            badania.ShowHistory = true;

            // Example: with six rows and the "-3" row at index 3, rows 1 and 2 get 1 and 2, and
            // rows 4 and 5 get 3 and 4. Row 0 and the marker row are skipped.
            histDelimeter = GetHistDelimeter(histDelimeter, badania);

            if (histDelimeter > 1)
            {
                for (int i = 1; i < histDelimeter; i++)
                {
                    pomID = getPOMk_1_ID(i, badania);
                    badania.UpdateHistNrBadania(licznik, pomID);

                    licznik++;
                }
            }
            for (int i = histDelimeter+1; i < badania.Table.Rows.Count; i++)
            { 
                pomID = getPOMk_1_ID(i, badania);
                badania.UpdateNrBadania(licznik, pomID);

                licznik++;
            }
            return true;
        }

        private string getPOMk_1_ID(int i, Measurements badania)
        {
            return badania.Table.Rows[i]["POMk_1_ID"].ToString();
        }

        

        /// <summary>
        /// Returns the index of the first "-3" row, or the row count if there is none. In that case
        /// the second loop in FixBadanCounter never runs.
        /// </summary>
        private static int GetHistDelimeter(int histDelimeter, Measurements badania)
        {
            foreach (DataRow row in badania.Table.Rows)
            {
                if (row["NAZ_ID"].ToString() == "-3")
                    return histDelimeter;
                histDelimeter++;
            }
            return histDelimeter;
        }
    }
}
