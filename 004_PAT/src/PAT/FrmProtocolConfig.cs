/*
 * A dialog for choosing which measurement tests go into a protocol, putting them in order, typing
 * a limit for each and keeping named schemes of these choices per norm. The constructor fills the
 * grid from the caller's test list, then loads the first stored scheme if one exists. Grid rows
 * hold display text, and dict translates it back to internal test names, so every path from the
 * grid to a result goes through it. Limit edits pass through dgv_AddLimits, which normalizes the
 * text with the unit read from the column setup. On OK, AcceptSettings rewrites the caller's list
 * in place from the checked rows and appends name/limit pairs to the public limits list.
 */
namespace PAT
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;
    using mRibbon;

    public class FrmProtocolConfig : Form
    {
        /// <summary>
        /// Set by row moves and cell value changes; AcceptSettings rebuilds the lists only when it
        /// is true.
        /// </summary>
        private bool changed;
        private IContainer components;
        /// <summary>
        /// Prefix of every scheme key; GeneratePresetID strips exactly this many characters before
        /// parsing the number.
        /// </summary>
        public static string presetPrefix = "Id";
        private bool select;
        /// <summary>
        /// Maps display text to internal test name for every visible test, including visible tests
        /// that get no grid row.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> dict;
        /// <summary>
        /// The same list object the caller passed in, so FillDataGridView and AcceptSettings change
        /// the caller's list in place.
        /// </summary>
        public List<string> sortedList;
        /// <summary>
        /// Norm code that picks the column-setup section, the scheme store and the display-text
        /// variants.
        /// </summary>
        private string norma;
        /// <summary>
        /// Filled by AcceptSettings with alternating name and limit entries.
        /// </summary>
        public List<string> limits = new List<string>();
        /// <summary>
        /// Balloon shown beside the scheme box when a new scheme name is blank or already taken.
        /// </summary>
        private ToolTip errMsg = new ToolTip();

        /// <summary>
        /// The order matters: columns must exist before FillDataGridView adds rows, and
        /// FillPresetsLists comes after it because selecting the first scheme replaces the default
        /// rows with the stored ones.
        /// </summary>
        public FrmProtocolConfig(List<string> listaPol, string Norma)
        {
            InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.sortedList = listaPol;
            this.norma = Norma;
            this.dict = new System.Collections.Generic.Dictionary<string, string>();
            this.CreateDgvColumns();
            this.FillDataGridView(this.sortedList, 1);
            this.FillPresetsLists(norma);
            LoadLocale();
            errMsg.IsBalloon = true;
        }

        private void LoadLocale()
        {
            this.Text = Program.Lang.ReadString("FrmProtocolConfig", "WindowText", "!!!");
            ribbonButtonOk.Text = Program.Lang.ReadString("FrmProtocolConfig", "ribbonButtonOk", "!!!");
            ribbonButtonCancel.Text = Program.Lang.ReadString("FrmProtocolConfig", "ribbonButtonCancel", "!!!");
            ribbonButtonDefault.Text = Program.Lang.ReadString("FrmProtocolConfig", "ribbonButtonDefault", "!!!");
        }
        /// <summary>
        /// Columns are added as check box, Tests, Limits because FillCell, btnAddScheme_Click and
        /// AddLimit address cells by index 0, 1 and 2. Tests takes whatever grid width the other
        /// two leave.
        /// </summary>
        private void CreateDgvColumns()
        {
            DataGridViewCheckBoxColumn checkboxes = new DataGridViewCheckBoxColumn();
            // Mono's check box cell draws and toggles only bool values, so the cells hold bool.
            // AcceptSettings compares the value's text to "True"; a scheme stores it as "1" or "0",
            // which LoadUserPreset parses with Convert.ToInt32.
            checkboxes.TrueValue = true;
            checkboxes.FalseValue = false;
            
            checkboxes.Width = 25;

            DataGridViewTextBoxColumn limits = new DataGridViewTextBoxColumn();
            limits.Name = "Limits";
            limits.Width = 60;
            DataGridViewTextBoxColumn testsName = new DataGridViewTextBoxColumn();
            testsName.Width = dgv.Width-checkboxes.Width-limits.Width;
            testsName.Name = "Tests";
            testsName.ReadOnly = true;

            dgv.Columns.Add(checkboxes);
            dgv.Columns.Add(testsName);
            dgv.Columns.Add(limits);
        }

        /// <summary>
        /// Disposes right after setting the result; AcceptSettings is not called, so sortedList and
        /// limits stay as they were when the dialog opened.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Dispose();
        }

        private void ButtonMoveDown_Click(object sender, EventArgs e)
        {
            this.MoveDownCheckedListBoxItem();
        }

        private void ButtonMoveUp_Click(object sender, EventArgs e)
        {
            this.MoveUpCheckedListBoxItem();
        }

        /// <summary>
        /// AcceptSettings runs before the result is set, so sortedList and limits already hold the
        /// choices when OK is reported.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            this.AcceptSettings();
            base.DialogResult = DialogResult.OK;
            base.Dispose();
        }
        #region EventHandlers
        private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            this.select = true;
        }
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            this.newChanges(sender);
        }
        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.newChanges(sender);
        }
        /// <summary>
        /// Runs on CellEndEdit and rewrites the limit as sign, number, multiplier, unit; a unit that
        /// holds the multiplier gets no second one. If the unit is Ω, "&gt;2,5MΩ" becomes "&gt;2.5MΩ"
        /// and "7" becomes "&lt;7Ω"; if it is MΩ, "&gt;1" becomes "&gt;1MΩ".
        /// </summary>
        private void dgv_AddLimits(object sender, DataGridViewCellEventArgs e)
        {
            // Validate limits
            if (dgv.CurrentCell != null)
            {
                // Only the Limits column is normalized; check-box edits also end here but leave
                // this method unchanged.
                if (dgv.CurrentCell.OwningColumn.Name == "Limits")
                {
                    // selects only text fields
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dgv.CurrentCell as DataGridViewTextBoxCell;
                    string value = cell.Value == null ? "" : cell.Value.ToString();
                    // The sign and multiplier are read from the raw text before the regular
                    // expressions strip letters and signs away; doing it afterwards would lose
                    // them.
                    string prefix = GetPrefix(value);
                    string factor = GetUnitFactor(value);
                    // remove non number chars
                    value = Regex.Replace(value, @"([^0-9.,])", "");
                    // correct syntax
                    value = Regex.Replace(value, ",", ".");
                    // A row whose text is not in dict, such as one loaded from a scheme for a test
                    // missing from the list, gets unit "" and keeps its raw input.
                    string unit = GetUnit(norma, dgv.Rows[cell.RowIndex].Cells["Tests"].Value.ToString());
                    // stop when not found
                    if (unit != null && unit != "")
                    {
                        // After stripping, value holds only digits and dots, so the branch in
                        // practice depends on whether any number is left. Input with no digit,
                        // such as "abc", empties the cell.
                        if (!value.EndsWith(unit) && value.Length > 0)
                        {
                            // StartsWith("") is true, so an empty factor appends nothing. With
                            // unit Ω, "3K" gives "<3KΩ", while "3k" gives "<3Ω" because the
                            // lower-case k is not a multiplier.
                            cell.Value = prefix + value + (unit.StartsWith(factor) ? "" : factor) + unit;
                        }
                        else
                        {
                            cell.Value = "";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Any first character other than &lt; or &gt;, "=" included, yields "&lt;"; "&gt;5" gives
        /// "&gt;" and "5" gives "&lt;".
        /// </summary>
        private string GetPrefix(string cellValue)
        {
            // default for no prefix
            string prefix = "<";
            // A one-character value cannot hold both a sign and a number, so it gets "<".
            if (cellValue.Length > 1)
            {
                if (cellValue.StartsWith("<"))
                {
                    prefix = "<";
                }
                else if (cellValue.StartsWith(">"))
                {
                    prefix = ">";
                }
            }
            return prefix;
        }
        /// <summary>
        /// Also fires for writes made by code, such as the normalized limit set in dgv_AddLimits.
        /// </summary>
        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.newChanges(sender);
        }
        /// <summary>
        /// Returns the multiplier letter: the last character if it is n, u, m, K, M or G; otherwise
        /// the character before a trailing a, A or Ω. Case matters. Example: "7mA" ends in A and is
        /// longer than two characters, so the look-back finds "m".
        /// </summary>
        private string GetUnitFactor(string cellValue)
        {
            string t = "";
            if (cellValue.Length > 0)
            {
                char c = cellValue[cellValue.Length - 1];
                t = c.ToString();
                if (!"numKMG".Contains(t))
                {
                    if ("aAΩ".Contains(t) && cellValue.Length > 2)
                    {
                        t = cellValue[cellValue.Length - 2].ToString();
                    }
                }
            }
            // Removes a leftover unit letter or any other non-multiplier. For example, "5A" is
            // only two characters long, skips the look-back and ends here with "".
            if (!"numKMG".Contains(t)) t = "";
            return t;
        }
        private void ribbonButtonDefault_Click(object sender, EventArgs e)
        {
            this.DefaultSettings();
        }
        #endregion
        private void newChanges(object sender)
        {
            this.changed = true;
        }
        /// <summary>
        /// Rebuilds dict for every visible name but adds grid rows only for names containing
        /// "_MW_". POM_MW_RLN is removed from the list passed in, which is the caller's list.
        /// dict.Add throws on a second name with the same display text, and this includes two
        /// visible names that both read "" from the language file.
        /// </summary>
        private void FillDataGridView(List<string> sortedList, int defaultValue)
        {
            this.dgv.Rows.Clear();
            this.dict.Clear();
            bool isTrue = false;
            if (sortedList.Contains("POM_MW_RLN"))
            {
                sortedList.Remove("POM_MW_RLN");
            }
            string item;
            string visibleText;
            foreach (string enumerator in sortedList)
            {
                item = enumerator;
                // Convert.ToBoolean accepts "True" or "False" in any case, with surrounding spaces
                // allowed; any other setting text throws FormatException.
                isTrue = Convert.ToBoolean(Program.ColumnsSetup.ReadStringExactValue(this.norma, enumerator, "visible", "False"));
                if (isTrue)
                {
                    // The display text depends on the norm. N15 reads POM_MW_RISO under its "_N15"
                    // key. N14 tries the name followed by "N14", with no underscore, and falls
                    // back to the plain name. Every other norm uses the plain name.
                    if ((norma == "N15") && (item == "POM_MW_RISO"))
                    {
                        visibleText = Program.Lang.ReadStringFromValue("N00", item + "_N15", "value", "");
                    }
                    else if (norma == "N14")
                    {
                        string value = Program.Lang.ReadStringFromValue("N00", item + "N14", "value", "");
                        if (!string.IsNullOrEmpty(value))
                        {
                            visibleText = value;
                        }
                        else
                        {
                            visibleText = Program.Lang.ReadStringFromValue("N00", item, "value", "");
                        }
                    }
                    else
                    {
                        visibleText = Program.Lang.ReadStringFromValue("N00", item, "value", "");
                    }
                    this.dict.Add(visibleText, item);
                    if (enumerator.Contains("_MW_")) //only custom tests
                    {
                        FillCell(defaultValue, visibleText,"");
                    }
                    
                }
            }
        }
        /// <summary>
        /// checkboxValue 1 gives a checked box and any other number gives an unchecked one, since
        /// the cell holds bool.
        /// </summary>
        private void FillCell(int checkboxValue, string visibleText, string limit)
        {
            this.dgv.Rows.Add();
            int row = this.dgv.Rows.Count - 1;

            this.dgv.Rows[row].Cells[0].Value = checkboxValue == 1;
            this.dgv.Rows[row].Cells[1].Value = visibleText;
            this.dgv.Rows[row].Cells[2].Value = limit;
            // The first row's check box goes into edit as the row is added, before it holds its value;
            // dropping that edit keeps the next click from committing it to the first row.
            this.dgv.CancelEdit();
        }
        /// <summary>
        /// Selecting index 0 raises SelectedIndexChanged, which loads that scheme into the grid.
        /// With no schemes the box stays empty and the grid keeps its rows. After a scheme is added
        /// or deleted, this reloads the first listed scheme, not the one just saved.
        /// </summary>
        private void FillPresetsLists(string norma)
        {
            this.comboBoxSchemes.Items.Clear();
            System.Collections.Generic.List<string> presets = Program.Settings.GetUserProtocolsPresetsNames(norma);
            if (presets == null || presets.Count == 0)
            {
                return;
            }
            for (int i = 0; i < presets.Count; i++)
            {
                this.comboBoxSchemes.Items.Add(presets[i]);
            }
            this.comboBoxSchemes.SelectedIndex = 0;
        }
        /// <summary>
        /// Relies on full-row selection with MultiSelect off, so SelectedRows[0] is the chosen row;
        /// with nothing selected, that read throws before the range check. Rows A, B, C with A
        /// selected become B, A, C. For the last row, indexB equals the count and nothing moves.
        /// </summary>
        private void MoveDownCheckedListBoxItem()
        {
            int indexA = this.dgv.SelectedRows[0].Index;
            int indexB = indexA + 1;
            if (indexB >= 0 && indexB < this.dgv.Rows.Count)
            {
                try
                {
                    DataGridViewRow item = this.dgv.SelectedRows[0];
                    this.dgv.Rows.RemoveAt(indexA);
                    this.dgv.Rows.Insert(indexB, item);
                    this.dgv.Rows[indexB].Selected = true;
                    this.changed = true;
                }
                catch (Exception exc)
                {
                    Logger.LogError(exc);
                }
            }
            
        }
        /// <summary>
        /// Mirrors the move down without the try block. Rows A, B, C with C selected become A, C,
        /// B; the first row gives indexB -1 and stays where it is.
        /// </summary>
        private void MoveUpCheckedListBoxItem()
        {
            int indexA = this.dgv.SelectedRows[0].Index;
            int indexB = indexA - 1;
            if (indexB >= 0 && indexB < this.dgv.Rows.Count)
            {
                DataGridViewRow item = this.dgv.SelectedRows[0];
                this.dgv.Rows.RemoveAt(indexA);
                this.dgv.Rows.Insert(indexB, item);
                this.dgv.Rows[indexB].Selected = true;
                this.changed = true;
            }
        }
        /// <summary>
        /// If nothing was marked changed, sortedList is left as it is. Otherwise it is rebuilt in
        /// grid order from checked rows only, with each display text translated back through dict;
        /// a row whose text is missing from dict is dropped. A null check-box value would throw at
        /// ToString.
        /// </summary>
        private void AcceptSettings()
        {
            // not clean/empty
            if (changed)
            {
                sortedList.Clear();
                string gt;
                string indexkey;
                for (int i = 0; i < this.dgv.Rows.Count; i++)
                {
                    gt = this.dgv.Rows[i].Cells[0].Value.ToString();
                    if (gt == bool.TrueString)
                    {

                        if (dict.TryGetValue(this.dgv.Rows[i].Cells["Tests"].Value.ToString(), out indexkey))
                        {
                            sortedList.Add(indexkey); // translate to original
                            // A test with a limit adds three names: POM_MW_X gives POM_MW_X,
                            // POM_GW_X and OK_POM_GW_X, because the last Replace runs on indexkey
                            // after it became the _GW_ name. A test without a limit, such as
                            // POM_MW_PMAX, adds itself and OK_POM_MW_PMAX.
                            if (hasLimit(indexkey))
                            {
                                indexkey = indexkey.Replace("_MW_", "_GW_");
                                sortedList.Add(indexkey);
                                AddLimit(indexkey, i);
    
                            }
                            sortedList.Add(indexkey.Replace("POM_","OK_POM_"));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns false for names matching the list and true for all others, so a new test gets a
        /// limit unless it is listed here. Matching is by substring, so "POM_MW_T" also covers
        /// every name that contains it, while POM_MW_VA must match exactly.
        /// </summary>
        private bool hasLimit(string str)
        {
            if (str.Contains("POM_MW_PMAX")
                    || str.Contains("POM_MW_PF")
                    || str.Contains("POM_MW_IMAX")
                    || str.Contains("POM_MW_ZE")
                    || str.Contains("POM_MW_T")
                    || str.Contains("POM_MW_RCDt")
                    || str.Contains("POM_MW_PSPG")
                    || str.Contains("POM_MW_RSL_INOM")
                    || str.Contains("POM_MW_RISO_UNOM")
                    || str.Contains("POM_MW_RLN")
                    || str=="POM_MW_VA"
                    || str.Contains("POM_TF_LNSWAP")
                    || str.Contains("POM_TF_NOPEN")
                    || str.Contains("POM_TESTTYPE"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Always appends two entries, the _GW_ name and then the cell text or "", so limits stays
        /// in name/limit pairs. Nothing here clears it.
        /// </summary>
        private void AddLimit(string str, int i)
        {
            limits.Add(str);
            if (dgv.Rows[i].Cells[2] is DataGridViewTextBoxCell) // limits
            {
                DataGridViewTextBoxCell cell = dgv.Rows[i].Cells[2] as DataGridViewTextBoxCell;
                if (cell.Value != null)
                {
                    limits.Add(cell.Value.ToString());
                }
                else
                    limits.Add("");
            }
            else
                limits.Add("");
        }
        /// <summary>
        /// Rebuilds the grid from sortedList with every row checked and every limit empty. Because
        /// sortedList changes only on OK, this is the list the dialog opened with, minus
        /// POM_MW_RLN.
        /// </summary>
        private void DefaultSettings()
        {
            dgv.Rows.Clear();
            dict.Clear();
            this.FillDataGridView(sortedList, 1);
            dgv.Refresh();
            this.Refresh();
        }
        /// <summary>
        /// A scheme is stored as its name followed by three entries per row: "1" or "0" from the
        /// check box, the display text and the limit text. Two rows give seven entries, the layout
        /// LoadUserPreset requires. The name must be non-blank and must not already load a scheme.
        /// </summary>
        private void btnAddScheme_Click(object sender, EventArgs e)
        {
            List<string> preset = new List<string>();
            if (PresetNameIsUnique(comboBoxSchemes.Text) && comboBoxSchemes.Text.Trim()!="")
            {
                preset.Add(comboBoxSchemes.Text);
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    preset.Add(Convert.ToInt32(dgv.Rows[i].Cells[0].Value).ToString());
                    preset.Add(dgv.Rows[i].Cells[1].Value.ToString());
                    if (dgv.Rows[i].Cells[2].Value != null)
                        preset.Add(dgv.Rows[i].Cells[2].Value.ToString());
                    else
                        preset.Add("");
                }
                // Stored under a new key, such as "Id4" when the highest existing key is "Id3".
                Program.Settings.SaveUserProtocolsPresets(norma, presetPrefix + GeneratePresetID(norma), preset);
                FillPresetsLists(norma);
            }
            else
            {
                errMsg.Show(Program.Lang.ReadString("FrmProtocolConfig", "errMsg", "!!!"), comboBoxSchemes, 1);
                errMsg.Show(Program.Lang.ReadString("FrmProtocolConfig", "errMsg", "!!!"), comboBoxSchemes, 3000);
            }

        }

        /// <summary>
        /// Index -1 occurs when the items are cleared; it is ignored so the grid keeps its rows.
        /// </summary>
        private void comboBoxSchemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxSchemes.SelectedIndex != -1)
            {
                LoadUserPreset(this.comboBoxSchemes.Text);
            }
        }

        /// <summary>
        /// Deletes whatever name is in the box, whether typed or chosen; the refresh then loads the
        /// first remaining scheme, if any.
        /// </summary>
        private void btnDelScheme_Click(object sender, EventArgs e)
        {
            DeleteUserPreset(comboBoxSchemes.Text);
            comboBoxSchemes.Text = string.Empty;
            FillPresetsLists(norma);
        }

        /// <summary>
        /// Every stored key must be presetPrefix followed by an integer, or Convert.ToInt32 throws.
        /// Sorting numerically puts "Id10" after "Id2", giving "11" where a text sort would give
        /// "3". With no keys, the first ID is "0".
        /// </summary>
        private string GeneratePresetID(string norma)
        {
            System.Collections.Generic.List<string> users = Program.Settings.GetUserProtocolsPresets(norma);
            if (users != null && users.Count > 0)
            {
                users.Sort((a, b) => Convert.ToInt32(a.Substring(presetPrefix.Length)).CompareTo(Convert.ToInt32(b.Substring(presetPrefix.Length))));
                string item = users[users.Count - 1].ToString();
                item = item.Substring(presetPrefix.Length);
                int id = Convert.ToInt32(item) + 1;
                return id.ToString();
            }
            return "0";
        }

        /// <summary>
        /// A null result leaves the grid unchanged. Otherwise the grid is cleared before the size
        /// check, so a stored list whose size is not 1 plus a multiple of 3 leaves it empty. Seven
        /// entries give i = 1 and 4. dict is not touched, so loaded rows map back only to tests
        /// whose display text it already holds.
        /// </summary>
        private void LoadUserPreset(string presetName)
        {
            List<string> preset = Program.Settings.LoadUserProtocolsPresets(norma, presetName);
            if (preset != null)
            {
                this.dgv.Rows.Clear();
                string setting;
                int value;
                // only from 3 lines
                if ((preset.Count - 1) % 3 == 0)
                {
                    for (int i = 1; i < preset.Count; i+=3)
                    {
                        setting = preset[i + 1].ToString();
                        value = Convert.ToInt32(preset[i].ToString());
                        FillCell(value, setting, preset[i+2].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// A name counts as free only when the store returns null for it.
        /// </summary>
        private bool PresetNameIsUnique(string presetName)
        {
            List<string> preset = Program.Settings.LoadUserProtocolsPresets(norma, presetName);
            if (preset == null)
            {
                return true;
            }
            return false;
        }
        private void DeleteUserPreset(string presetName)
        {
            Program.Settings.DeletePresetByName(norma, presetName);
        }
        /// <summary>
        /// Maps display text to the internal name through dict, then scans that test's XML node;
        /// when several attribute names contain "unit", the last one wins. Returns "" when the
        /// text, node or attribute is missing, which dgv_AddLimits treats as no unit.
        /// </summary>
        private string GetUnit(string norma, string visibleText)
        {
            string key;
            string unit = "";
            // Get original name
            if (dict.TryGetValue(visibleText, out key))
            {
                // get attributes
                XmlNode xml = Program.ColumnsSetup.GetXmlNode(norma, key);
                if (xml != null)
                {
                   foreach(XmlAttribute attribute in xml.Attributes)
                   {
                       if (attribute.Name.Contains("unit"))
                           unit = attribute.Value.ToString();
                   }
                }
            }
            return unit;
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches the form from its child controls. Unlike the Cancel
        /// button, this sets the result without disposing the form.
        /// </summary>
        private void FrmProtocolConfig_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;

            }
    
        }

        #region Designer
        private mRibbon.RibbonPanel ribbonPanel1;
        private mRibbon.RibbonButton ribbonButtonDown;
        private mRibbon.RibbonButton ribbonButtonUp;
        private mRibbon.RibbonButton ribbonButtonCancel;
        private mRibbon.RibbonButton ribbonButtonOk;
        private System.Windows.Forms.Panel FlatPanel1;
        private mRibbon.RibbonButton ribbonButtonDefault;
        internal System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.ComboBox comboBoxSchemes;
        private mRibbon.RibbonButton btnDelScheme;
        private mRibbon.RibbonButton btnAddScheme;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Checkboxes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tests;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the grid so rows are added only by code, with single full-row selection and edit
        /// on enter. It wires CellEndEdit to dgv_AddLimits and CellValueChanged to the changed
        /// flag; the grid's columns are added afterwards by CreateDgvColumns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProtocolConfig));
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.ribbonButtonDefault = new mRibbon.RibbonButton();
            this.ribbonButtonCancel = new mRibbon.RibbonButton();
            this.ribbonButtonOk = new mRibbon.RibbonButton();
            this.FlatPanel1 = new System.Windows.Forms.Panel();
            this.btnDelScheme = new mRibbon.RibbonButton();
            this.btnAddScheme = new mRibbon.RibbonButton();
            this.comboBoxSchemes = new System.Windows.Forms.ComboBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ribbonButtonDown = new mRibbon.RibbonButton();
            this.ribbonButtonUp = new mRibbon.RibbonButton();
            this.Checkboxes = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tests = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.ribbonPanel1.SuspendLayout();
            this.FlatPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.ribbonButtonDefault);
            this.ribbonPanel1.Controls.Add(this.ribbonButtonCancel);
            this.ribbonPanel1.Controls.Add(this.ribbonButtonOk);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 301);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new System.Drawing.Size(594, 65);
            this.ribbonPanel1.TabIndex = 3;
            // 
            // ribbonButtonDefault
            // 
            this.ribbonButtonDefault.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonDefault.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonButtonDefault.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonDefault.Image")));
            this.ribbonButtonDefault.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ribbonButtonDefault.IsFlat = true;
            this.ribbonButtonDefault.IsHover = false;
            this.ribbonButtonDefault.IsPressed = false;
            this.ribbonButtonDefault.Location = new System.Drawing.Point(0, 0);
            this.ribbonButtonDefault.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonDefault.Name = "ribbonButtonDefault";
            this.ribbonButtonDefault.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonDefault.Size = new System.Drawing.Size(75, 65);
            this.ribbonButtonDefault.TabIndex = 2;
            this.ribbonButtonDefault.Text = "ribbonButtonDefault";
            this.ribbonButtonDefault.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonDefault.Click += new System.EventHandler(this.ribbonButtonDefault_Click);
            // 
            // ribbonButtonCancel
            // 
            this.ribbonButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ribbonButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonCancel.Image")));
            this.ribbonButtonCancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ribbonButtonCancel.IsFlat = true;
            this.ribbonButtonCancel.IsHover = false;
            this.ribbonButtonCancel.IsPressed = false;
            this.ribbonButtonCancel.Location = new System.Drawing.Point(444, 0);
            this.ribbonButtonCancel.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonCancel.Name = "ribbonButtonCancel";
            this.ribbonButtonCancel.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonCancel.Size = new System.Drawing.Size(75, 65);
            this.ribbonButtonCancel.TabIndex = 0;
            this.ribbonButtonCancel.Text = "ribbonButtonCancel";
            this.ribbonButtonCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ribbonButtonOk
            // 
            this.ribbonButtonOk.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.ribbonButtonOk.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonOk.Image")));
            this.ribbonButtonOk.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ribbonButtonOk.IsFlat = true;
            this.ribbonButtonOk.IsHover = false;
            this.ribbonButtonOk.IsPressed = false;
            this.ribbonButtonOk.Location = new System.Drawing.Point(519, 0);
            this.ribbonButtonOk.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonOk.Name = "ribbonButtonOk";
            this.ribbonButtonOk.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonOk.Size = new System.Drawing.Size(75, 65);
            this.ribbonButtonOk.TabIndex = 1;
            this.ribbonButtonOk.Text = "ribbonButtonOk";
            this.ribbonButtonOk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // FlatPanel1
            // 
            this.FlatPanel1.Controls.Add(this.label1);
            this.FlatPanel1.Controls.Add(this.btnDelScheme);
            this.FlatPanel1.Controls.Add(this.btnAddScheme);
            this.FlatPanel1.Controls.Add(this.comboBoxSchemes);
            this.FlatPanel1.Controls.Add(this.dgv);
            this.FlatPanel1.Controls.Add(this.ribbonButtonDown);
            this.FlatPanel1.Controls.Add(this.ribbonButtonUp);
            this.FlatPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlatPanel1.Location = new System.Drawing.Point(0, 0);
            this.FlatPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.FlatPanel1.Name = "FlatPanel1";
            this.FlatPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.FlatPanel1.Size = new System.Drawing.Size(594, 301);
            this.FlatPanel1.TabIndex = 4;
            // 
            // btnDelScheme
            // 
            this.btnDelScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelScheme.Image = ((System.Drawing.Image)(resources.GetObject("btnDelScheme.Image")));
            this.btnDelScheme.IsFlat = true;
            this.btnDelScheme.IsHover = false;
            this.btnDelScheme.IsPressed = false;
            this.btnDelScheme.Location = new System.Drawing.Point(568, 4);
            this.btnDelScheme.Margin = new System.Windows.Forms.Padding(1);
            this.btnDelScheme.Name = "btnDelScheme";
            this.btnDelScheme.Padding = new System.Windows.Forms.Padding(2);
            this.btnDelScheme.Size = new System.Drawing.Size(20, 21);
            this.btnDelScheme.TabIndex = 6;
            this.btnDelScheme.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelScheme.Click += new System.EventHandler(this.btnDelScheme_Click);
            // 
            // btnAddScheme
            // 
            this.btnAddScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddScheme.Image = ((System.Drawing.Image)(resources.GetObject("btnAddScheme.Image")));
            this.btnAddScheme.IsFlat = true;
            this.btnAddScheme.IsHover = false;
            this.btnAddScheme.IsPressed = false;
            this.btnAddScheme.Location = new System.Drawing.Point(545, 4);
            this.btnAddScheme.Margin = new System.Windows.Forms.Padding(1);
            this.btnAddScheme.Name = "btnAddScheme";
            this.btnAddScheme.Padding = new System.Windows.Forms.Padding(2);
            this.btnAddScheme.Size = new System.Drawing.Size(20, 21);
            this.btnAddScheme.TabIndex = 5;
            this.btnAddScheme.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddScheme.Click += new System.EventHandler(this.btnAddScheme_Click);
            // 
            // comboBoxSchemes
            // 
            this.comboBoxSchemes.FormattingEnabled = true;
            this.comboBoxSchemes.Location = new System.Drawing.Point(0, 4);
            this.comboBoxSchemes.Name = "comboBoxSchemes";
            this.comboBoxSchemes.Size = new System.Drawing.Size(529, 21);
            this.comboBoxSchemes.TabIndex = 4;
            this.comboBoxSchemes.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchemes_SelectedIndexChanged);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv.Location = new System.Drawing.Point(0, 49);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.ScrollBars = ScrollBars.Vertical;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(529, 251);
            this.dgv.TabIndex = 3;
            this.dgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_AddLimits);
            // 
            // ribbonButtonDown
            // 
            this.ribbonButtonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonButtonDown.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonDown.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonDown.Image")));
            this.ribbonButtonDown.IsFlat = false;
            this.ribbonButtonDown.IsHover = false;
            this.ribbonButtonDown.IsPressed = false;
            this.ribbonButtonDown.Location = new System.Drawing.Point(545, 162);
            this.ribbonButtonDown.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonDown.Name = "ribbonButtonDown";
            this.ribbonButtonDown.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonDown.Size = new System.Drawing.Size(42, 54);
            this.ribbonButtonDown.TabIndex = 2;
            this.ribbonButtonDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonDown.Click += new System.EventHandler(this.ButtonMoveDown_Click);
            // 
            // ribbonButtonUp
            // 
            this.ribbonButtonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ribbonButtonUp.BackColor = System.Drawing.Color.Transparent;
            this.ribbonButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonUp.Image")));
            this.ribbonButtonUp.IsFlat = false;
            this.ribbonButtonUp.IsHover = false;
            this.ribbonButtonUp.IsPressed = false;
            this.ribbonButtonUp.Location = new System.Drawing.Point(545, 106);
            this.ribbonButtonUp.Margin = new System.Windows.Forms.Padding(1);
            this.ribbonButtonUp.Name = "ribbonButtonUp";
            this.ribbonButtonUp.Padding = new System.Windows.Forms.Padding(2);
            this.ribbonButtonUp.Size = new System.Drawing.Size(42, 54);
            this.ribbonButtonUp.TabIndex = 1;
            this.ribbonButtonUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ribbonButtonUp.Click += new System.EventHandler(this.ButtonMoveUp_Click);
            // 
            // Checkboxes
            // 
            this.Checkboxes.FalseValue = "0";
            this.Checkboxes.HeaderText = "Checkboxes";
            this.Checkboxes.Name = "Checkboxes";
            this.Checkboxes.TrueValue = "1";
            this.Checkboxes.Width = 20;
            // 
            // Tests
            // 
            this.Tests.HeaderText = "Tests";
            this.Tests.Name = "Tests";
            this.Tests.ReadOnly = true;
            this.Tests.Width = 175;

            // 
            // label1 - limits label
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(481, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Limit";
            // 
            // FrmProtocolConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 366);
            this.ControlBox = false;
            this.Controls.Add(this.FlatPanel1);
            this.Controls.Add(this.ribbonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProtocolConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustaw Tabele";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmProtocolConfig_KeyUp);
            this.ribbonPanel1.ResumeLayout(false);
            this.FlatPanel1.ResumeLayout(false);
            this.FlatPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
