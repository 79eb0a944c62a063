/*
 * Keeps named word lists in a Napisy-backed file and connects them to WinForms combo boxes and
 * text boxes. Each word sits under a key made of the list name plus a number. A section's readOnly
 * or default option blocks changes. Reads return sorted values, additions fill the first numbering
 * gap, and removals refill the control's list afterwards. The private Save applies file
 * permissions only when that save created the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


public class ClassSlowniki : IDisposable
{
    
    Napisy xml=null;
    string file=string.Empty;
    public ClassSlowniki(string Plik)
    {
        file=Plik;
        xml=new Napisy(this.file,true);
    }
    /// <summary>
    /// Sorts the returned list in place with the default string comparer.
    /// </summary>
    public List<string> DajSlownik(string nazwaSlownika)
    {
        List<string> slownik= xml.ReadeSectionValues(nazwaSlownika);
        slownik.Sort();
        return slownik;
    }

    /// <summary>
    /// Empty values, readOnly sections and values already present are ignored. With keys Kolor0,
    /// Kolor1 and Kolor3, the loop finds Kolor2 missing and writes there. With Kolor0 and Kolor1,
    /// the loop stops at i = 1 and the value goes to Kolor2. With an empty section, i stays -1 and
    /// the value goes to Kolor0. Errors are logged, not thrown.
    /// </summary>
    public void DodajDoSlownika(string dictionaryName,string value)
    {
        if(String.IsNullOrEmpty(value))
            return;
        try
        {
            if(SectionIsReadonly(dictionaryName))
                return;
            List<string> slownik= xml.ReadeSectionValues(dictionaryName);
            if(slownik.IndexOf(value)<0)
            {
                List<string> slownik1 = xml.ReadeSection(dictionaryName);
                int i = -1;
                if (slownik1.Count > 0)
                {
                    string s = slownik1[slownik1.Count - 1];
                    for (i = 0; dictionaryName + i.ToString() != s; i++)
                        if (slownik1.IndexOf(dictionaryName + i.ToString()) < 0)
                        {
                            xml.WriteString(dictionaryName, dictionaryName + i.ToString(), value);
                            xml.Save(); return;
                        }
                }
                xml.WriteString(dictionaryName, dictionaryName + (i + 1).ToString(), value);
                Save();                
            }
        }
        catch(Exception e)
        {
            Logger.WriteError("Problem z dodaniem slowa do słownika:\n"+e.Message);
        }
    }

    bool SectionIsReadonly(string dictionaryName)
    {
        return xml.ReadSectionOpcje(dictionaryName,"readOnly","false")=="true";
    }
    /// <summary>
    /// Returns false for a readOnly section or when the matching entry has default="true".
    /// Otherwise it returns true, including when no entry holds wartosc. Only the first match is
    /// removed.
    /// </summary>
    public bool UsunZeSlownika(string nazwaSlownika, string wartosc)
    {
        if (xml.ReadSectionOpcje(nazwaSlownika,"readOnly","false")=="true")
            return false;
        List<string> slownik= xml.ReadeSection(nazwaSlownika);       
        foreach(string s in slownik)
        {
            if(xml.ReadString(nazwaSlownika,s,"!@#$%^&*")==wartosc)
            {
                if(xml.ReadStringExactValue(nazwaSlownika,s,"default","false")!="true")
                {
                    xml.DeletePoleWSekcji(nazwaSlownika,s.ToString());
                    Save();
                    return true;
                }
                else
                return false;
                    
            }
            
        }
        return true;
    }

    /// <summary>
    /// Removal is blocked only by the section's default option; readOnly is not checked here.
    /// </summary>
    public void UsunSlownik(string nazwaSlownika)
    {
        if(xml.ReadSectionOpcje(nazwaSlownika,"default","false")!="true")
        {
            xml.RemoveSection(nazwaSlownika);
            Save();
        }

    }
    /// <summary>
    /// Only drops the Napisy reference, so any later call on this instance throws
    /// NullReferenceException.
    /// </summary>
    public void Dispose()
    {
        xml=null;
    }
    /// <summary>
    /// On F8, removes the control's current text from the dictionary, clears the text and refills
    /// items or autocomplete from the sorted list.
    /// </summary>
    public void DoControlOnKeyUp(object sender, KeyEventArgs e,string xmlSector)
    {
        if(e.KeyCode==Keys.F8)
        {
            if(sender!=null && sender is ComboBox)
            {
                ComboBox combo=(sender as ComboBox);
                UsunZeSlownika(xmlSector,combo.Text);
                combo.Text="";
                combo.Items.Clear();
                combo.Items.AddRange(DajSlownik(xmlSector).ToArray());
            }
            if(sender!=null && sender is TextBox)
            {
                TextBox txt=(sender as TextBox);
                UsunZeSlownika(xmlSector,txt.Text);
                txt.Text="";
                txt.AutoCompleteCustomSource.Clear();
                txt.AutoCompleteCustomSource.AddRange(DajSlownik(xmlSector).ToArray());
            }

        }
    }
    /// <summary>
    /// Autocomplete is switched off and DataSource cleared before Items change, because WinForms
    /// rejects Items edits while DataSource is set. Both are restored after the refill.
    /// </summary>
    internal void DeleteTextFromDictionary(string dictionary, ComboBox combobox)
    {
        if(combobox!=null && combobox.Text!=null)
        {
            UsunZeSlownika(dictionary,combobox.Text);
            combobox.AutoCompleteSource=AutoCompleteSource.None;
            combobox.AutoCompleteMode=AutoCompleteMode.None;
            combobox.DataSource=null;
            combobox.Items.Clear();
            combobox.Items.AddRange(DajSlownik(dictionary).ToArray());
            combobox.AutoCompleteSource=AutoCompleteSource.ListItems;
            combobox.AutoCompleteMode=AutoCompleteMode.SuggestAppend;
            combobox.Text="";            
        }
    }

    private void Save()
    {
        // Checked before saving, because the save itself may create the file.
        bool writing_attributes = !System.IO.File.Exists(file);
        xml.Save();
        if (writing_attributes)
            ApplicationDataAndAccesInSystem.SetFileAttributes(file);
    }
}
