/*
 * Loads a language table of localized strings and pushes its entries onto Windows Forms user
 * interfaces. Each constructor builds `langfile` (a `Napisy`) and then calls `LadujStringi`, which
 * caches a few program-wide strings from the "Other" section. The `ReadString` methods look up
 * single entries, optionally redirecting report sections to English variants. `AutoWczytaj`,
 * `WczytajAutoDlaKontenera` and `WczytajAutoDlaMenuPodrecznego` walk controls and menu items and
 * replace their texts by their `Name` keys. The recursive walk shares the `_ToolTiper` field, so
 * the tooltip passed into the top call is reused on every nested call.
 */
using System;
using System.Windows.Forms;
using System.IO;
using PAT;


public class Lang
{

    /// <summary>
    /// When `Program.IsRenlalorProgramInstance` is set, the embedded resource is loaded instead of
    /// `fileName`. `fileName` and `rootName` are still stored in either case.
    /// </summary>
    public Lang(string fileName, string rootName)
    {
        this.fileName = fileName;
        this.rootName = rootName;

        if ( Program.IsRenlalorProgramInstance )
        {
            Stream resourceStream = this.GetType().Assembly.GetManifestResourceStream("PAT.Data.Renlalor.CRAMOlang.xml");
            langfile = new Napisy(resourceStream);
            LadujStringi();
        }
        else
        {
            langfile = new Napisy(fileName, rootName, true);
            LadujStringi();
        }
    }
    public Lang(string fileName)
        : this(fileName, "Settings")
    {
    }
    /// <summary>
    /// Stream overloads leave `fileName` unset, so it stays null for objects built this way.
    /// </summary>
    public Lang(Stream file, string rootName)
    {
        this.rootName = rootName;
        langfile = new Napisy(file);
        LadujStringi();
    }
    public Lang(Stream file)
        : this(file, "Settings")
    {
    }
    public string _NazwaProgramu, _RozszerzeniePliku, _Filtr, _CzyZamknacPlikiZapisacZmiany;
    public string _CurrentDirectory;

    /// <summary>
    /// Starts equal to `Program.Language`, so `ReadString` redirects no sections until this is
    /// changed to "EN" while the program runs in "PL".
    /// </summary>
    private string _selectedReportLanguage = Program.Language;
    public string SelectedReportLanguage
    {
        get { return _selectedReportLanguage; }
        set { _selectedReportLanguage = value; }
    }

    /// <summary>
    /// A missing entry is made visible by appending "!!!" to the key; for example, name "Tytul"
    /// yields "Tytul!!!".
    /// </summary>
    public string ReadString(string section, string name)
    {
        return ReadString(section, name, name + "!!!");
    }
    /// <summary>
    /// Only for an English report inside a Polish program, the sections "Raporty", "N00" and
    /// "Purposes" are read from their "_EN" twins; for example, "Raporty" becomes "Raporty_EN".
    /// Other sections are read unchanged.
    /// </summary>
    public string ReadString(string section, string name, string defaultValue)
    {
        if (this._selectedReportLanguage == "EN" && Program.Language == "PL")
        {
            if (section == "Raporty" || section == "N00" || section == "Purposes")
                section = section + "_EN";
        }
        string result = langfile.ReadString(section, name, defaultValue);
        // "#47" in the stored text is turned into "/". A null result, possible when the caller
        // passes a null default, is returned as null without calling Replace on it.
        return result != null ? result.Replace("#47", "/") : null;
    }
    public string ReadStringFromValue(string section, string name, string valueName, string defaultValue)
    {
        // Unlike `ReadString`, this applies neither the "_EN" section redirection nor the "#47"
        // replacement.
        return langfile.ReadStringExactValue(section, name, valueName, defaultValue);
    }
    public string ReadPureStringFromValue(string section, string name, string valueName, string defaultValue)
    {
        // Hyphenated line breaks must be removed before the remaining newlines. "roz-\nkład"
        // becomes "rozkład"; doing it the other way round would leave "roz-kład".
        string wynikStr = langfile.ReadStringExactValue(section, name, valueName, defaultValue);
        wynikStr = wynikStr.Replace("-\n", "");
        return wynikStr.Replace("\n", "");
    }
    /// <summary>
    /// Uses the form's `Name` as the section and looks only at the form's direct controls, not
    /// nested containers. An empty lookup result keeps the text set in the designer.
    /// </summary>
    public void AutoWczytaj(Form Formatka, bool CzyAutoWycztacCaption )
    {
        if (CzyAutoWycztacCaption)
            Formatka.Text = langfile.ReadString(Formatka.Name, Formatka.Name, Formatka.Text);
        for (int i = 0; i < Formatka.Controls.Count; i++)
        {
            string ret;
            if ((Formatka.Controls[i] is Label) || (Formatka.Controls[i] is Button))
            {
                ret = langfile.ReadString(Formatka.Name, Formatka.Controls[i].Name, "");
                if (ret.Length > 0)
                    Formatka.Controls[i].Text = ret;
            }

            if ((Formatka.Controls[i] is ToolStrip))
            {
                ToolStrip ts = (Formatka.Controls[i] as ToolStrip);
                // Covers tool strip items and one level of their drop-down items; deeper submenus
                // are not visited here.
                for (int j = 0; j < ts.Items.Count; j++)
                {
                    ret = langfile.ReadString(Formatka.Name, ts.Items[j].Name, "");
                    if (ret.Length > 0)
                        ts.Items[j].Text = ret;
                    if (ts.Items[j] is ToolStripMenuItem)
                    {
                        ToolStripMenuItem mi = (ts.Items[j] as ToolStripMenuItem);
                        for (int z = 0; z < mi.DropDownItems.Count; z++)
                        {
                            ret = langfile.ReadString(Formatka.Name, mi.DropDownItems[z].Name, "");
                            if (ret.Length > 0)
                                mi.DropDownItems[z].Text = ret;
                        }
                    }
                }
            }
        }

    }


    /// <summary>
    /// At form level the tooltip is cleared first, so a top-level call through this overload sets
    /// no tooltips. Nested calls pass `false`, which keeps whatever tooltip the four-argument call
    /// stored for the rest of the walk.
    /// </summary>
    public void WczytajAutoDlaKontenera(Control.ControlCollection kontener, bool CzyToForma, string nazwaFormy)
    {
        if ( CzyToForma )
            ToolTiper = null;
        WczytajAutoDlaKontenera(kontener, CzyToForma, nazwaFormy, _ToolTiper);
    }
    /// <summary>
    /// Recursively walks a control collection, reading every key from the section `nazwaFormy`. The
    /// `if`/`else` chain is order-sensitive: each control takes only the first branch it matches.
    /// Some branches test with `is` and so also match subclasses. Others compare the exact type, so
    /// subclasses of those types fall through to later branches or to the final generic case.
    /// </summary>
    public void WczytajAutoDlaKontenera(Control.ControlCollection kontener, bool CzyToForma, string nazwaFormy, ToolTip _tiper)
    {
        ToolTiper = _tiper;
        if (CzyToForma)
            (kontener.Owner as Form).Text = langfile.ReadString(nazwaFormy, (kontener.Owner as Form).Name, (kontener.Owner as Form).Text);
        foreach (Control control in kontener)
        {
            string ret;
            // `is Label` also covers `LinkLabel`. `Button` is matched by exact type only.
            if ((control is Label) || (control.GetType() == typeof(Button) ) || (control.GetType() == typeof(LinkLabel) ))
            {
                ret = langfile.ReadString(nazwaFormy, control.Name, "");
                if (!string.IsNullOrEmpty(ret))
                {
                    ret = ret.Replace("#47", "/");
                    if (ret.Length > 0)
                        control.Text = ret.ToString();
                }
            }
            else
            if ((control is ToolStrip))
            {
                ToolStrip ts = (control as ToolStrip);
                for (int j = 0; j < ts.Items.Count; j++)
                {
                    ret = langfile.ReadString(nazwaFormy, ts.Items[j].Name, "");
                    if (ret.Length > 0)
                        ts.Items[j].Text = ret;
                    // `ToolTipText` is assigned even when the "_HINT" entry is empty, so an
                    // existing hint is replaced by an empty string.
                    ts.Items[j].ToolTipText = langfile.ReadString(nazwaFormy, ts.Items[j].Name + "_HINT", "");
                    if (ts.Items[j] is ToolStripMenuItem)
                    {
                        ToolStripMenuItem mi = (ts.Items[j] as ToolStripMenuItem);
                        for (int z = 0; z < mi.DropDownItems.Count; z++)
                        {
                            ret = langfile.ReadString(nazwaFormy, mi.DropDownItems[z].Name, "");
                            if (ret.Length > 0)
                                mi.DropDownItems[z].Text = ret;
                            mi.DropDownItems[z].ToolTipText = langfile.ReadString(nazwaFormy, mi.DropDownItems[z].Name + "_HINT", "");
                        }
                    }
                }
            }
            else
                if ((control is TableLayoutPanel))
            {
                WczytajAutoDlaKontenera((control as TableLayoutPanel).Controls, false, nazwaFormy);
            }
                else
                    if ((control is FlowLayoutPanel))
                    {
                        WczytajAutoDlaKontenera((control as FlowLayoutPanel).Controls, false, nazwaFormy);
                    }
                    else
                        if ((control.GetType() == typeof(GroupBox)))
                        {
                            ret = langfile.ReadString(nazwaFormy, control.Name, "");
                            if (ret.Length > 0)
                                control.Text = ret;
                            WczytajAutoDlaKontenera((control as GroupBox).Controls, false, nazwaFormy);
                        }
                        else
                            if (control.GetType() == typeof(Panel)||control.GetType() == typeof(mRibbon.RibbonPanel))
                            {
                                ret = langfile.ReadString(nazwaFormy, control.Name, "");
                                if (ret.Length > 0)
                                    control.Text = ret;
                                WczytajAutoDlaKontenera((control as Panel).Controls, false, nazwaFormy);
                            }
                                else
                                    if (control.GetType() == typeof(mRibbon.RibbonControl))
                                    {
                                        WczytajAutoDlaKontenera((control as mRibbon.RibbonControl).Controls, false, nazwaFormy);
                                    }
                else
                                        if (control.GetType() == typeof(mRibbon.RibbonTab)|| control.GetType() == typeof(TabPage))
                                        {
                                            ret = langfile.ReadString(nazwaFormy, control.Name, "");
                                            
                                            if (ret.Length > 0)
                                                control.Text = ret;
                                            if (_ToolTiper != null)
                                            {
                                                ret = langfile.ReadString(nazwaFormy, control.Name + "_HINT", "");
                                                if (ret.Length > 0)
                                                    _ToolTiper.SetToolTip(control, ret);
                                            }
                                           
                                            WczytajAutoDlaKontenera((control.Controls), false, nazwaFormy);
                                        }
                                        else
                                            if (control.GetType() == typeof(mRibbon.RibbonButton))
                                            {
                                                ret = langfile.ReadString(nazwaFormy, control.Name, "");
                                                if (ret.Length > 0)
                                                    control.Text = ret;
                                                if (_ToolTiper != null)
                                                {
                                                    ret = langfile.ReadString(nazwaFormy, control.Name + "_HINT", "");
                                                    if (ret.Length > 0)
                                                        _ToolTiper.SetToolTip(control, ret);
                                                }
                                            }
                                            else
                                                if (control.GetType() == typeof(mRibbon.RibbonGroup))
                                                {
                                                    // Uses "!!!" as the not-found marker instead of "",
                                                    // so a stored empty string can blank a group's
                                                    // caption. For other control types, an empty result
                                                    // means "keep the current text".
                                                    ret = langfile.ReadString(nazwaFormy, control.Name, "!!!");
                                                    if (ret != "!!!")
                                                        control.Text = ret;
                                                    if (_ToolTiper != null)
                                                    {
                                                        ret = langfile.ReadString(nazwaFormy, control.Name + "_HINT", "!!!");
                                                        if (ret != "!!!")
                                                            _ToolTiper.SetToolTip(control, ret);
                                                    }
                                                    WczytajAutoDlaKontenera((control as mRibbon.RibbonGroup).Controls, false, nazwaFormy);
                                                }
                                                        else
                                                            if (control is SplitContainer)
                                                            {
                                                                // Both halves of a split container are walked, with
                                                                // the same section.
                                                                WczytajAutoDlaKontenera((control as SplitContainer).Panel1.Controls, false, nazwaFormy);
                                                                WczytajAutoDlaKontenera((control as SplitContainer).Panel2.Controls, false, nazwaFormy);
                                                            }
                                                            else
                                                                if ( control is RadioButton )
                                                                {
                                                                    ret = langfile.ReadString(nazwaFormy, control.Name, "");
                                                                    if(ret.Length > 0)
                                                                    control.Text = ret;
                                                                    if (_ToolTiper != null)
                                                                    {
                                                                        ret = langfile.ReadString(nazwaFormy, control.Name + "_HINT", "");
                                                                        if (ret.Length > 0)
                                                                            _ToolTiper.SetToolTip(control, ret);
                                                                    }
                                                                }
                                                                else
                                                                    if (control is CheckBox)
                                                                    {
                                                                        ret = langfile.ReadString(nazwaFormy, control.Name, "");

                                                                        if (ret.Length > 0)
                                                                            control.Text = ret;
                                                                        if (_ToolTiper != null)
                                                                        {
                                                                            ret = langfile.ReadString(nazwaFormy, control.Name + "_HINT", "");
                                                                            if (ret.Length > 0)
                                                                                _ToolTiper.SetToolTip(control, ret);
                                                                        }
                                                                    }
                                                                    else
                                                                        if (control.GetType() == typeof(ToolStripButton))
                                                                        {
                                                                            ret = langfile.ReadString(nazwaFormy, control.Name, "");
                                                                            if (ret.Length > 0)
                                                                                control.Text = ret;
                                                                        }
                                                                        else
                                                                        {
                                                                            // For any other control, a null default separates
                                                                            // "missing" from an empty translation, so an empty
                                                                            // entry clears the text. The child walk after it is
                                                                            // not part of the `if`: it runs whenever the control
                                                                            // has children, whether or not a text was found.
                                                                            ret = langfile.ReadString(nazwaFormy, control.Name, null);
                                                                            if (ret != null)
                                                                                control.Text = ret;
                                                                                if (control.Controls.Count > 0)
                                                                                    WczytajAutoDlaKontenera(control.Controls, false, nazwaFormy);
                                                                        }
        }

    }

    /// <summary>
    /// Unlike the one-level loops above, this recursion reaches submenus at any depth. Items that
    /// are not menu items, such as separators, are skipped together with anything below them.
    /// </summary>
    private void WczytajDlaToolStripMenuItem(ToolStripMenuItem tool, string sekcja)
    {
        string ret = langfile.ReadString(sekcja, tool.Name, "");
        if (ret.Length > 0)
            tool.Text = ret;
        foreach (ToolStripItem pod_tool in tool.DropDownItems)
        {
            if (pod_tool is ToolStripMenuItem)
                WczytajDlaToolStripMenuItem(pod_tool as ToolStripMenuItem, sekcja);
        }

    }



    /// <summary>
    /// Shared by all nested calls of the recursive walk; tooltip hints are written only while it is
    /// non-null. The property is write-only.
    /// </summary>
    ToolTip _ToolTiper = null;
    public ToolTip ToolTiper
    {
        set { _ToolTiper = value; }

    }

    /// <summary>
    /// The `nazwaFormy` argument is the section in which every item key of the context menu is
    /// looked up.
    /// </summary>
    public void WczytajAutoDlaMenuPodrecznego(ContextMenuStrip menu, string nazwaFormy)
    {
        for (int i = 0; i < menu.Items.Count; i++)
        {
            if (menu.Items[i] is ToolStripMenuItem)
                WczytajDlaToolStripMenuItem(menu.Items[i] as ToolStripMenuItem, nazwaFormy);
        }
    }


    public string WczytajJezyk()
    {

        // With a null default, a table lacking the "Lang" entry returns whatever `Napisy` yields
        // for a missing key rather than a made-up language code.
        string jezyk = langfile.ReadString("Lang", "Lang", null);

        return jezyk;
    }

    internal readonly string fileName, rootName;


    internal Napisy langfile;
    /// <summary>
    /// Public and callable again, for example after `langfile` has been replaced. Every constructor
    /// calls it once the table is loaded. Missing "Other" entries become empty strings.
    /// </summary>
    public void LadujStringi()
    {
        // Taken from the executable's location, not from the process's working directory.
        _CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
        _NazwaProgramu = langfile.ReadString("Other", "_NazwaProgramu", "");
        _RozszerzeniePliku = langfile.ReadString("Other", "_RozszerzeniePliku", "");
        _Filtr = langfile.ReadString("Other", "_Filtr", "");
        _CzyZamknacPlikiZapisacZmiany = langfile.ReadString("Other", "_CzyZamknacPlikiZapisacZmiany", "");
    }
}
