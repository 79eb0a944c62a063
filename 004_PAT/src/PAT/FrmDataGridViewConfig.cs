/*
 * A modal dialog for choosing which grid columns are visible and in what order. The constructor
 * takes a SortedList keyed by column order and drops entries with negative keys. It fills a
 * checked list with translated captions and keeps a caption-to-raw-key map in dict. Up/down
 * buttons reorder items, and OK writes each item's visible flag and position into the
 * "NarzedziaFrmMain" section of Program.ColumnsSetup, but only when changed is set. Cancel and
 * Escape close without writing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

namespace PAT
{
    public partial class FrmDataGridViewConfig : Form
    {
        /// <summary>
        /// Last index seen by newChanges; changed is set when the same index is reported twice in a
        /// row.
        /// </summary>
        int lastItem;
        bool changed;
        /// <summary>
        /// Stays false until a selection value change fires, so check and index events before that
        /// are ignored by newChanges.
        /// </summary>
        bool select;
        /// <summary>
        /// Shares the caller's list, which GenerateCheckBoxList trims in place; DefaultSettings
        /// replaces it with a list read from ColumnsSetup.
        /// </summary>
        internal SortedList<object, string> columnsList;
        /// <summary>
        /// Maps each displayed caption to its raw column key, so two keys with the same caption
        /// make Add throw while building the list.
        /// </summary>
        Dictionary<string, string> dict;

        public FrmDataGridViewConfig(SortedList<object, string> ColumnsList)
        {
            // Starts at -2 so it can match neither a real index nor -1 (no selection).
            lastItem = -2;

            InitializeComponent();

            // Set after InitializeComponent, so it replaces the icon loaded from resources.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            // Translation walks the controls, so it must run after InitializeComponent creates
            // them.
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, this.Name);
            ProgramVisualStyle.SetStyleWindows(this);

            dict = new Dictionary<string, string>();

            columnsList = ColumnsList;
            VisualConfigurator.SetDefaultCheckedListBoxColors(checkedListBox1);
            GenerateCheckBoxList(columnsList);
        }
        private void ribbonButton1_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        private void ribbonButton3_Click(object sender, EventArgs e)
        {
            MoveDownCheckedListBoxItem();
        }

        private void ribbonButton2_Click(object sender, EventArgs e)
        {
            MoveUpCheckedListBoxItem();
        }

        private void ribbonButtonOk_Click(object sender, EventArgs e)
        {
            // With nothing checked, OK does nothing and the dialog stays open.
            if (OneOrMoreItemIsChecked())
            {
                AcceptSettings();
                this.Close();
                this.Dispose();
            }
        }

        private bool OneOrMoreItemIsChecked()
        {
            bool cbxisChecked = checkedListBox1.CheckedItems.Count > 0;
            return cbxisChecked;
        }

        private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            select = true;
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            newChanges(sender);
        }

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            newChanges(sender);
        }

        private void ribbonButtonDefault_Click(object sender, EventArgs e)
        {
            DefaultSettings();
        }

        private void newChanges(object sender)
        {
            // Example: selecting item 3 sets lastItem to 3; checking that item reports index 3
            // again, so changed becomes true.
            if (select)
            {
                int sIndex = ((ListBox)sender).SelectedIndex;
                if (lastItem == sIndex)
                {
                    changed = true;
                }
                lastItem = sIndex;
            }
        }

        private void GenerateCheckBoxList(SortedList<object, string> sortedList)
        {
            bool isChecked = false;
            string checkboxRawText;
            string checkboxsText;
            for (int i = 0; i < sortedList.Count; i++)
            {
                // Removing shifts the next entry into slot i, so i-- makes it be tested too; keys
                // -1, -1, 0 leave only 0.
                if (Convert.ToInt16(sortedList.Keys[i]) < 0)
                {
                    sortedList.RemoveAt(i);
                    i--;
                }
            }
            // Values come in key order, so the list follows the stored order.
            foreach (string key in sortedList.Values)
            {
                checkboxRawText = key;
                // A column with no stored flag falls back to "False" and starts unchecked.
                isChecked = Convert.ToBoolean(
                    Program.ColumnsSetup.ReadStringExactValue("NarzedziaFrmMain", key, "visible", "False"));

                if (Program.Settings.interfaceWithCompanies)
                {
                    // The "_ALT" caption is tried first; if it is absent, the plain caption is
                    // used as the default.
                    checkboxsText = Program.Lang.ReadStringFromValue("NarzedziaFrmMain",
                        checkboxRawText + "_ALT", "value",
                        Program.Lang.ReadStringFromValue("NarzedziaFrmMain", checkboxRawText, "value", ""));
                }
                else
                {
                    checkboxsText = Program.Lang.ReadStringFromValue("NarzedziaFrmMain", checkboxRawText, "value", "");
                }

                dict.Add(checkboxsText, checkboxRawText);
                checkedListBox1.Items.Add(checkboxsText, isChecked);
            }
        }

        private void MoveDownCheckedListBoxItem()
        {
            int itemsIndex = checkedListBox1.SelectedIndex;
            int itemsTargetIndex = itemsIndex + 1;

            // With no selection, the target is 0 and passes this test, so the -1 check inside is
            // needed.
            if ((itemsTargetIndex >= 0) && (itemsTargetIndex < checkedListBox1.Items.Count))
            {
                try
                {
                    if (itemsIndex != -1)
                    {
                        object item = checkedListBox1.Items[itemsIndex];
                        bool itemChecked = checkedListBox1.GetItemChecked(itemsIndex);
                        // Removing the item clears its check state, so the state is read first and
                        // restored at the new slot.
                        checkedListBox1.Items.RemoveAt(itemsIndex);
                        checkedListBox1.Items.Insert(itemsTargetIndex, item);
                        if (itemChecked)
                        {
                            checkedListBox1.SetItemChecked(itemsTargetIndex, itemChecked);
                        }
                        checkedListBox1.SelectedIndex = itemsTargetIndex;
                        checkedListBox1.Select();
                        changed = true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
        }

        private void MoveUpCheckedListBoxItem()
        {
            int itemsIndex = checkedListBox1.SelectedIndex;
            int itemsTargetIndex = itemsIndex - 1;

            // With no selection the target is -2, and for the top item it is -1; both fail here,
            // so nothing moves.
            if ((itemsTargetIndex >= 0) && (itemsTargetIndex < checkedListBox1.Items.Count))
            {
                object item = checkedListBox1.Items[itemsIndex];
                bool itemChecked = checkedListBox1.GetItemChecked(itemsIndex);
                checkedListBox1.Items.RemoveAt(itemsIndex);
                checkedListBox1.Items.Insert(itemsTargetIndex, item);
                if (itemChecked)
                {
                    checkedListBox1.SetItemChecked(itemsTargetIndex, itemChecked);
                }
                checkedListBox1.SelectedIndex = itemsTargetIndex;
                checkedListBox1.Select();
                changed = true;
            }
        }

        private void AcceptSettings()
        {
            if (changed)
            {
                columnsList = null;

                bool isChecked;
                string stringFromItem;
                // First pass stores each column's visibility; the second stores its list position
                // (0, 1, 2…) as id.
                for (int i = 0; i < checkedListBox1.Items.Count; i++)
                {
                    isChecked = checkedListBox1.GetItemChecked(i);
                    // Looks up the raw key by displayed text, so captions must still match those
                    // added in GenerateCheckBoxList.
                    stringFromItem = dict[checkedListBox1.Items[i].ToString()];
                    Program.ColumnsSetup.WriteExString("NarzedziaFrmMain", stringFromItem, "visible", isChecked.ToString());
                }

                for (int i = 0; i < checkedListBox1.Items.Count; i++)
                {
                    stringFromItem = dict[checkedListBox1.Items[i].ToString()];
                    Program.ColumnsSetup.WriteExString("NarzedziaFrmMain", stringFromItem, "id", i.ToString());
                }

                Program.ColumnsSetup.Save();
            }
        }

        private void DefaultSettings()
        {
            // Lets the main form reset its column order first, then rebuilds the list from the
            // stored id values; changed is not set here.
            Program.MainForm.SetDefaultGdvColumnsOrder();

            checkedListBox1.Items.Clear();
            dict.Clear();

            columnsList = Program.ColumnsSetup.GetSortedListFromSection("id", "NarzedziaFrmMain");
            GenerateCheckBoxList(columnsList);
            checkedListBox1.Refresh();
            this.Refresh();
        }

        private void FrmDataGridViewConfig_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                this.Dispose();
            }
        }
    }
}
