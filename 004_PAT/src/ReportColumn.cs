/*
 * Describes one report column: its field name, language texts, flags, and one visibility flag for
 * each norm number.
 */
using System.Collections.Generic;
using System.Data;

public class ReportColumn
{
    public bool druga_linia = false;
    public bool czy_dopisac_wymagana = false;
    public bool czy_bool = false;

    public string nazwa_pola = "";
    public string symbol = "";
    public string opis = "";
    public List<bool> widocznosc_w_normie = new List<bool>();

    /// <summary>
    /// Sizes the list from the largest number in the norms table's first column: numbers 1, 2 and 5
    /// give six false entries (0 to 5). An empty table or unparsable numbers give one entry.
    /// </summary>
    public ReportColumn(DataTable tabela_listy_norm)
    {
        int max_numer = 0;
        foreach (DataRow dr in tabela_listy_norm.Rows)
        {
            int numer = 0;
            int.TryParse(dr[0].ToString(), out numer);

            if(numer > max_numer)
                max_numer = numer;
        }

        for (int i = 0; i <= max_numer; i++)
        {
            widocznosc_w_normie.Add(false);
        }


    }
}
