/*
 * On construction, loads options from the "Globalne" section of a Napisy file, using defaults when
 * a key is missing or unparseable. SaveAndClose writes the same keys back. User protocol presets
 * live in sections named "StdPresets/" plus a norm name. Each preset's first value is its display
 * name, which the lookup and delete methods match on. OrderNo and TestPurpose are kept in memory
 * only and cut to 35 characters.
 */
using MigraDocCore.DocumentObjectModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PAT;

public class Settings
{
    string pathToDatabase;
    public string PathToDatabase
    {
        get { return pathToDatabase; }
        set { pathToDatabase = value; }
    }
    internal int DaysBeforeRemind;
    internal bool SearchByDate;
    internal bool CompactDbOnExit;
    internal bool PrintLogo;
    internal bool StickersPrintCompanyName;
    internal string StickersCompanyName = string.Empty;
    internal string MeterInfo = string.Empty;
    Napisy napisy;
    string testPurpose = string.Empty;
    string orderNo = string.Empty;
    /// <summary>
    /// Comes from the static StickersDefaultColor, which is initialized before any instance exists,
    /// so new objects start transparent. The file neither supplies nor stores this value.
    /// </summary>
    internal Color StickersColor = StickersDefaultColor;
    internal bool interfaceWithCompanies=false;

    public Settings(string filename)
    {
        napisy = new Napisy(filename, true);

        // Falls back to the executable's folder and is made to end with a separator, so C:\Data
        // becomes C:\Data\ and file names can be appended directly.
        pathToDatabase = napisy.ReadString("Globalne", "KatalogBazyDanych", Path.GetDirectoryName(Application.ExecutablePath), false);
        if (!pathToDatabase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            pathToDatabase += Path.DirectorySeparatorChar;
        // A missing key reads as "7", and an unparseable value such as "abc" also ends up as 7.
        if (!int.TryParse(napisy.ReadString("Globalne", "ile_dni_przypomnienia", "7"), out DaysBeforeRemind))
            DaysBeforeRemind = 7;
        if (!bool.TryParse(napisy.ReadString("Globalne", "czy_wyszuka_po_dacie", "False"), out SearchByDate))
            SearchByDate = false;
        // A missing key reads as "False" and parses to false, but a present, unparseable value
        // falls back to true.
        if (!bool.TryParse(napisy.ReadString("Globalne", "czy_kompaktowac_dane", "False"), out CompactDbOnExit))
            CompactDbOnExit = true;
        if (!bool.TryParse(napisy.ReadString("Globalne", "PrintLogo", "False"), out PrintLogo))
            PrintLogo = false;
        // TryParse sets false on failure, so no fallback line is needed here.
        bool.TryParse(napisy.ReadString("Globalne", "StickersPrintCompanyName", "False"), out StickersPrintCompanyName);
        StickersCompanyName = napisy.ReadString("Globalne", "StickersCompanyName", "");
        MeterInfo = napisy.ReadString("Globalne", "MeterInfo", "");
        // Taken from the language file when Program.Lang is set, otherwise empty.
        testPurpose = DefaultTestPurpose;
    }

    public string ReadString(string sekcja, string nazwa, string defaultName)
    {
        return napisy.ReadString(sekcja, nazwa, defaultName);
    }

    /// <summary>
    /// Saves after every single write, unlike SaveAndClose, which saves once after all its writes.
    /// </summary>
    public void WriteString(string sekcja, string nazwa, string value)
    {
        napisy.WriteString(sekcja, nazwa, value);
        napisy.Save();
    }

    public List<string> GetUserProtocolsPresets(string norma)
    {
        return napisy.ReadAllSectionName("StdPresets/" + norma);
    }
    /// <summary>
    /// Collects the first value of each entry that has more than two values. Returns null when the
    /// section yields no data.
    /// </summary>
    public List<string> GetUserProtocolsPresetsNames(string norma)
    {
        List<string> presets_names = new List<string>();
        List<List<string>> data = napisy.ReadeSectionNamesAndAllValues("StdPresets/" + norma);
        if (data != null && data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i].Count > 2)
                {
                    presets_names.Add(data[i][0].ToString());
                }
            }
            return presets_names;
        }
        else
            return null;
    }

    public void SaveUserProtocolsPresets(string norma, string presetName, List<string> presetValues)
    {
        napisy.Save();
        napisy.WriteAllValues("StdPresets/" + norma, presetName, presetValues);
        napisy.Save();
    }

    internal List<string> LoadUserProtocolsPresets(string norma, string presetName)
    {
        return LoadPresetByName(norma, presetName);
    }
    /// <summary>
    /// Szuka preseta po nazwie podanej w pierwszym elemncie listy
    /// pierwszy element listy z napisz w file
    /// </summary>
    /// <param name="presetName">nazwa z elementu Presets</param>
    /// <returns></returns>
    List<string> LoadPresetByName(string norma, string presetName)
    {
        // Entries with fewer than two values are skipped. The first entry whose first value equals
        // presetName is returned, or null when none matches.
        List<string> values = new List<string>();
        List<string> ListOfSections_names = napisy.ReadAllSectionName("StdPresets/" + norma);
        foreach (string name in ListOfSections_names)
        {
            values = napisy.ReadAllValues("StdPresets/" + norma, name);
            if (values != null && values.Count > 1)
            {
                if (values[0].ToString() == presetName)
                    return values;
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike the lookup, every matching preset is removed, each through the path sectionName/name,
    /// with a save after each removal.
    /// </summary>
    internal void DeletePresetByName(string norma, string presetName)
    {
        string sectionName = "StdPresets/" + norma;
        List<string> values = new List<string>();
        List<string> ListOfSections_names = napisy.ReadeSection("StdPresets/" + norma);
        foreach (string name in ListOfSections_names)
        {
            values = napisy.ReadAllValues(sectionName, name);
            if (values != null && values.Count > 1)
            {
                if (values[0].ToString() == presetName)
                {
                    napisy.RemoveSection(sectionName + '/' + name);
                    napisy.Save();
                }
            }
        }

    }

    /// <summary>
    /// Writes back only the Globalne fields the constructor loads; StickersColor, OrderNo and
    /// TestPurpose are not stored.
    /// </summary>
    public void SaveAndClose()
    {
        napisy.WriteString("Globalne", "KatalogBazyDanych", PathToDatabase);
        napisy.WriteString("Globalne", "ile_dni_przypomnienia", DaysBeforeRemind.ToString());
        napisy.WriteString("Globalne", "czy_wyszuka_po_dacie", SearchByDate.ToString());
        napisy.WriteString("Globalne", "czy_kompaktowac_dane", CompactDbOnExit.ToString());
        napisy.WriteString("Globalne", "PrintLogo", PrintLogo.ToString());
        napisy.WriteString("Globalne", "StickersPrintCompanyName", StickersPrintCompanyName.ToString());
        napisy.WriteString("Globalne", "StickersCompanyName", StickersCompanyName);
        napisy.WriteString("Globalne", "MeterInfo", MeterInfo);
        
        napisy.Save();
    }


    /// <summary>
    /// Longer values keep only their first 35 characters, so 40 characters become 35. A null value
    /// throws NullReferenceException when Length is read.
    /// </summary>
    public string OrderNo
   {
       get { return orderNo;}
       set 
        {
            if (value.Length > 35)
                orderNo = value.Substring(0, 35);
            else
                orderNo = value;
        }
   }
    
    public string TestPurpose
    {
        get { return testPurpose; }
        set
        {
            if (value.Length > 35)
                testPurpose = value.Substring(0, 35);
            else
                testPurpose = value;
        }
    }
    /// <summary>
    /// "!!!" is the default passed to ReadString for a missing language entry.
    /// </summary>
    public string DefaultTestPurpose { get { if (Program.Lang != null) return Program.Lang.ReadString("Purposes", "Periodical", "!!!"); return string.Empty; } }

    internal static Color StickersDefaultColor=Colors.Transparent;

}
