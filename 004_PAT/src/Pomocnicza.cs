/*
 * Turns the columns of a DataTable into report column descriptions and numbered legend text.
 * StworzListeKolumn builds one ReportColumn per data column, taking its symbol and description
 * from the language file and its visibility for each norm from the column setup, and marks a fixed
 * set of fields with druga_linia. StworzStalePola numbers most of those fixed fields 1 to 17, and
 * StworzLegendeNormy continues from 18 with the visible columns of one norm that are not marked
 * druga_linia, so the two texts read as one numbered legend. The row helpers pull numbers out of a
 * DataRow and return 0 when parsing fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PAT;

public static class Pomocnicza
{
    public static string GetNorma(DataRow wierszdanych)
    {
        return wierszdanych["POM_norma"].ToString();
    }
    /// <summary>
    /// Drops the first character of the norm value and parses the rest. "N3" gives 3, while an
    /// empty value (DBNull), a single character or a non-numeric rest such as "Nx" all give 0.
    /// </summary>
    public static int GetNumerNormy(DataRow wierszdanych)
    {
        string norma = wierszdanych["POM_norma"].ToString();
        if (norma.Length < 2)
            return 0;

        norma = norma.Substring(1);
        int num = 0;
        int.TryParse(norma, out num);

        return num;
    }

    /// <summary>
    /// Returns 0 when the value is empty or is not an integer, because TryParse leaves the output
    /// at 0 on failure.
    /// </summary>
    public static int GetNumerBadania(DataRow wierszdanych)
    {
        int norma = 0;
        int.TryParse(wierszdanych["POM_NR_BADANIA"].ToString(), out norma);

        return norma;
    }
    /// <summary>
    /// Each ReportColumn gets its own visibility list sized from the norms table, so index i of
    /// widocznosc_w_normie stands for norm i both here and in StworzLegendeNormy.
    /// </summary>
    public static List<ReportColumn> StworzListeKolumn(DataTable tabela, DataTable normy)
    {

        List<ReportColumn> lista = new List<ReportColumn>();

        foreach (DataColumn c in tabela.Columns)
        {
            // A _GW_ column never gets a ReportColumn of its own; it only sets the flag on its
            // _MW_ partner below.
            if (c.ColumnName.Contains("_GW_"))
                continue;

            ReportColumn kolumna = new ReportColumn(normy);

            kolumna.nazwa_pola = c.ColumnName;

            if (c.ColumnName.Contains("_MW_"))
            {
                // For example, POM_MW_ZE is flagged when the table also has a column named
                // POM_GW_ZE.
                if (tabela.Columns.IndexOf(c.ColumnName.Replace("_MW_", "_GW_")) >= 0)
                {
                    kolumna.czy_dopisac_wymagana = true;
                }
                else
                {
                    kolumna.czy_dopisac_wymagana = false;
                }
            }


            // Both texts are read from section N00 of the language file under the column's name,
            // with "!!!" passed as the last argument.
            kolumna.symbol = Napisy.BezFormatowania(Program.lang.langfile.ReadStringExactValue("N00", c.ColumnName, "symbol", "!!!"), " ", "");
            kolumna.opis = Program.lang.langfile.ReadStringExactValue("N00", c.ColumnName, "value", "!!!");

            bool czy_bool = false;
            bool.TryParse(Program.lang.langfile.ReadStringExactValue("N00", c.ColumnName, "czybool", "false"), out czy_bool);
            kolumna.czy_bool = czy_bool;


            bool czy_widoczne = false;
            // Reads sections N0, N1 and so on of the column setup. TryParse resets czy_widoczne on
            // every pass, and a norm is only ever switched on, never off, so an unparsable value
            // leaves that norm hidden.
            for (int i = 0; i < kolumna.widocznosc_w_normie.Count; i++)
            {
                bool.TryParse(Program.ColumnsSetup.ReadStringExactValue(string.Format("N{0}", i), c.ColumnName, "visible", "false"), out czy_widoczne);

                if (czy_widoczne == true)
                    kolumna.widocznosc_w_normie[i] = true;
            }

            // Marking these fields druga_linia keeps them out of StworzLegendeNormy. Every one
            // except POM_UWAGI is also listed by StworzStalePola.
            if (kolumna.nazwa_pola == "POM_Norma" ||
                kolumna.nazwa_pola == "POM_NR_BADANIA" ||
                kolumna.nazwa_pola == "POM_MIERNIK" ||
                kolumna.nazwa_pola == "POM_POMIAROWIEC" ||
                kolumna.nazwa_pola == "POM_DataPomiaru2" ||
                kolumna.nazwa_pola == "POM_CzasPomiaru2" ||
                kolumna.nazwa_pola == "POM_WO_SZBZ" ||
                kolumna.nazwa_pola == "POM_WO_OIEUBZ" ||
                kolumna.nazwa_pola == "POM_WO_SIBZ" ||
                kolumna.nazwa_pola == "POM_WO_SPWOGBZ" ||
                kolumna.nazwa_pola == "POM_WO_IKOWPOT" ||
                kolumna.nazwa_pola == "POM_WO_INNE" ||
                kolumna.nazwa_pola == "POM_MW_IMAX" ||
                kolumna.nazwa_pola == "POM_MW_ZE" ||
                kolumna.nazwa_pola == "POM_MW_T" ||
                kolumna.nazwa_pola == "POM_MW_TWN" ||
                kolumna.nazwa_pola == "POM_TF_TFUP" ||
                kolumna.nazwa_pola == "POM_UWAGI") // uzupelnione wrecznie
                kolumna.druga_linia = true;

            lista.Add(kolumna);
        }
        

        return lista;

    }

    /// <summary>
    /// Records which norm numbers occur in the rows. With ilosc_norm = 3 the list has indices 0 to
    /// 3, and a row holding "N2" sets index 2. Norm numbers must not exceed ilosc_norm, and values
    /// that parse to 0 set index 0.
    /// </summary>
    public static List<bool> StworzListeNormKtoreWystepuja(DataTable tabela, int ilosc_norm)
    {
        List<bool> lista = new List<bool>(ilosc_norm + 1);

        // Capacity equals ilosc_norm + 1 here because the list was just created with that
        // capacity, so the loop adds exactly that many entries.
        for (int i = 0; i < lista.Capacity; i++)
        {
            lista.Add(false);
        }

        foreach (DataRow r in tabela.Rows)
        {
            int nr_normy = GetNumerNormy(r);

            if (lista[nr_normy] == false)
            {
                lista[nr_normy] = true;
            }
        }

        return lista;
    }

    public static string StworzLegendeNormy(List<ReportColumn> kolumny, int numer_normy)
    {
        StringBuilder sb = new StringBuilder();

        try
        {
            // Starts at 18 because StworzStalePola uses the numbers 1 to 17.
            int index = 18;
            foreach (ReportColumn kolumna in kolumny)
            {
                // If numer_normy is past the end of a column's visibility list, this throws; the
                // exception is logged below and the text built so far is returned.
                if (kolumna.widocznosc_w_normie[numer_normy] == true && kolumna.druga_linia == false)
                {
                    sb.AppendFormat("{0}" + separator, (index + " - " + kolumna.symbol + " - " + kolumna.opis));
                    index++;
                }
            }
            
        }
        catch (Exception caught)
        {
            Logger.LogError(caught);
        }

        return sb.ToString();

    }

    /// <summary>
    /// Builds the 17 fixed legend entries. Every field looked up here must be present in kolumny,
    /// because GetDanaKolumna returns null for a missing name and reading .opis then throws, and
    /// nothing here catches it.
    /// </summary>
    public static string StworzStalePola(List<ReportColumn> kolumny)
    {
        StringBuilder sb = new StringBuilder();

        int index = 1;
        sb.AppendFormat("{0}" + separator, (index + " - " + "Norma"));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_DataPomiaru2", kolumny).opis + ", " + GetDanaKolumna("POM_CzasPomiaru2", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_MIERNIK", kolumny).opis));

        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_MW_T", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_MW_TWN", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_MW_IMAX", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_MW_ZE", kolumny).opis));

        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_WO_SZBZ", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_WO_OIEUBZ", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_WO_SIBZ", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_WO_SPWOGBZ", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_WO_IKOWPOT", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_WO_INNE", kolumny).opis));

        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_TF_TFUP", kolumny).opis));
        index++;
        // Entry 15 is a plain "-" with no column behind it.
        sb.AppendFormat("{0}" + separator, (index + " - " + "-"));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_POMIAROWIEC", kolumny).opis));
        index++;
        sb.AppendFormat("{0}" + separator, (index + " - " + GetDanaKolumna("POM_NR_BADANIA", kolumny).opis));
        index++;

        return sb.ToString();
    }

    /// <summary>
    /// Linear, case-sensitive search that returns the first column with exactly this name.
    /// </summary>
    public static ReportColumn GetDanaKolumna(string nazwa_pola, List<ReportColumn> lista)
    {
        foreach (ReportColumn r in lista)
            if (r.nazwa_pola == nazwa_pola)
                return r;

        return null;
    }

    /// <summary>
    /// Public and static, so a change applies to every legend built afterwards. It follows every
    /// entry, including the last one.
    /// </summary>
    public static string separator = "      ";
}
