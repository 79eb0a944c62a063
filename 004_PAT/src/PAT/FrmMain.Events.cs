/*
 * Event handlers for the main window: search controls, ribbon buttons, grid, context menu and main
 * menu. Most user actions end in RunFindDevicesOrInspections, which reloads the grid for the
 * active view. Dgv.ActualView decides which cache, id column and sort rules apply, so most
 * handlers branch on it. Edit and measurement dialogs are shown while the grid is disabled through
 * SetActivStatusForDataGridView. Afterwards the caches are reinitialized, or the grid is re-sorted
 * or searched again, so its virtual rows match the changed database. Deletions and edits go
 * through Program.CompanyDatabase and then select a nearby or edited row again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using PAT.Dane;
using PAT.Raport;

namespace PAT
{
    public partial class FrmMain : Form
    {
        #region SearchConirol events
        /// <summary>
        /// Changing the end date reruns the search at once, while the text boxes wait for Enter.
        /// </summary>
        private void onDateTill_ValueChanged(object sender, EventArgs e)
        {
            RunFindDevicesOrInspections();
        }
        #endregion
        #region Combobox events
        internal void onComboboxDevicesOrInspections_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index changes made from code, while the box has no focus, are ignored, so only a
            // user's pick updates the label and reruns the search.
            if (!((ComboBox)sender).Focused) return;

            // An empty text makes SetLabelCompanyName fall back to the default label instead of
            // showing a blank company name.
            if (sender is ComboBox)
                SetLabelCompanyName(((ComboBox)sender).Text);

            RunFindDevicesOrInspections();
            
            // Focus is put back on the combo box after the search, so the user can keep choosing
            // with the keyboard.
            if (sender is ComboBox)
                ((ComboBox)sender).Select();
        }
        #endregion

        #region Textbox events
        /// <summary>
        /// performs find when enter was pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onTextboxSN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress reports Enter as '\r', so typing other characters only edits the filter,
            // and the search runs when Enter is pressed.
            if (e.KeyChar == '\r')
            {
                RunFindDevicesOrInspections();
            }
        }
        /// <summary>
        /// performs find when enter was pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onTextboxName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                RunFindDevicesOrInspections();
            }
        }
        /// <summary>
        /// performs find when enter was pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onTextboxEN_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                RunFindDevicesOrInspections();
            }
        }
        #endregion
        #region DataGridView1 events for both device and inspection views
        #region DataGridView methods		
        #region RibbonButton events
        #region ButtonTransfer

        /// <summary>
        /// sprawdza czy zamknie się okno dialogowe w celu wprowadzenia nowego pomiaru (znaczy wykona się transfer danych)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onButtonTransfer_Click(object sender, EventArgs e)
        {
            // The preview form is created once and kept in the field, so later clicks show the
            // same instance again with ShowDialog.
            if (this.DataPreviewForm == null)
                this.DataPreviewForm = new PAT.Dane.FrmPrzegladDanych();

            this.DataPreviewForm.ShowDialog();

            // After the dialog closes, the last-measurement cache is rebuilt before the grid
            // repaints, so transferred measurements show up in the device rows.
            Dgv.LastMeasurementCache.Reinitialize();
            Dgv.Refresh();
        }     

        #endregion ButtonTransfer
        #region ButtonEdit
        /// <summary>
        /// Removes one id only from the cache of the current view; with any other view value
        /// nothing is removed.
        /// </summary>
        private void RemoveRowFromCurrentDataCacheHandler(int id)
        {
            if (Dgv.ActualView == Views.DeviceView)
                Dgv.DeviceCache.RemoveFromCache(id);

            if (Dgv.ActualView == Views.InspectionsView)
                Dgv.InspectionCache.RemoveFromCache(id);
        }

        /// <summary>
        /// Empties only the current view's cache; the other view's cache keeps its entries.
        /// </summary>
        private void ClearCurrentDataCacheHandlerCache()
        {
            if (Dgv.ActualView == Views.DeviceView)
                Dgv.DeviceCache.ClearCache();

            if (Dgv.ActualView == Views.InspectionsView)
                Dgv.InspectionCache.ClearCache();
        }

        /// <summary>
        /// In device view, exactly one selected row opens the single-device editor and then selects
        /// that device again. Several rows open the bulk editor with their ids. Any exception is
        /// logged, and the grid is enabled again at the end.
        /// </summary>
        private void onButtonEdit_Click(object sender, EventArgs e)
        {
            string deviceID = string.Empty;
            string inspectionID = string.Empty;

            try
            {
                switch (Dgv.ActualView)
                {
                    case Views.DeviceView:
                        // The id is read before the count check, so an empty selection throws here
                        // and goes straight to the catch block.
                        deviceID = Dgv.SelectedRows[0].Cells["NAZk_1_ID"].Value.ToString();
                        if (Dgv.SelectedRows.Count == 1)
                        {
                            EditSingleDevice(deviceID);
                            SetSelectedRows(deviceID);
                        }
                        else if (Dgv.SelectedRows.Count > 1)
                        {
                            List<string> devicesID = GetDevicesID(Dgv.SelectedRows);
                            EditMultipleDevice(devicesID);
                        }
                        break;

                    case Views.InspectionsView:
                        inspectionID = Dgv.SelectedRows[0].Cells["POMk_1_ID"].Value.ToString();
                        SetSelectedRows(deviceID);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }

            // Runs after success and after a caught exception alike, so a grid disabled by either
            // editor is enabled again.
            SetActivStatusForDataGridView(true);
        }

        /// <summary>
        /// Unlike EditSingleDevice, this does not enable the grid again itself; onButtonEdit_Click
        /// does that after it returns.
        /// </summary>
        private void EditMultipleDevice(List<string> DevicesID)
        {
            FormEditDevices frmEditDevices = new FormEditDevices(DevicesID);
            SetActivStatusForDataGridView(false);

            // Only an OK result re-sorts, by the last sort column with reverseOrder false, unlike
            // the one-argument form, which passes true.
            if (frmEditDevices.ShowDialog() == DialogResult.OK)
                SortByColumnName(Dgv.lastSelectedColumnName, false);
        }

        /// <summary>
        /// Collects the trimmed NAZk_1_ID texts of the given rows in the collection's order,
        /// skipping empty or whitespace-only ids, so the bulk editor gets only usable ids.
        /// </summary>
        private List<string> GetDevicesID(DataGridViewSelectedRowCollection rows)
        {
            List<string> devicesID = new List<string>();
            string deviceID;

            foreach (DataGridViewRow row in rows)
            {
                deviceID = row.Cells["NAZk_1_ID"].Value.ToString();
                if (deviceID != null && !string.IsNullOrEmpty(deviceID.Trim()))
                    devicesID.Add(deviceID.Trim());
            }

            return devicesID;
        }

        private void EditSingleDevice(string DeviceID)
        {
            // The true argument and the id open the device window for this existing record; the
            // grid stays disabled until the dialog closes.
            FrmDeviceInfo frmDeviceInfo = new FrmDeviceInfo(true, DeviceID);
            SetActivStatusForDataGridView(false);

            if (frmDeviceInfo.ShowDialog() == DialogResult.OK)
                SortByColumnName(Dgv.lastSelectedColumnName, false);

            SetActivStatusForDataGridView(true);
        }

        /// <summary>
        /// Text that does not parse as an int selects nothing.
        /// </summary>
        private void SetSelectedRows(string ID)
        {
            int id;
            if (Int32.TryParse(ID, out id))
                SetSelectedRows(id);
        }

        /// <summary>
        /// A row's index equals the id's position in the view's AssociationList, because the grid
        /// gets one virtual row per list entry. For example, list [12, 7, 30] with id 30 gives row
        /// 2. IndexOf returns -1 for a missing id, which the check below filters out.
        /// </summary>
        private void SetSelectedRows(int id)
        {
            int rowIndex = 0;

            switch (Dgv.ActualView)
            {
                case Views.DeviceView:
                    rowIndex = Dgv.DeviceCache.AssociationList.IndexOf(id);
                    break;

                case Views.InspectionsView:
                    rowIndex = Dgv.InspectionCache.AssociationList.IndexOf(id);
                    break;
            }

            if (rowIndex > 0)
                VisualConfigurator.SelectCellInDataGridView(Dgv, rowIndex, 0);
        }
        #endregion ButtonEdit
        #region ButtonMainMenu
        #region ribbonButton2_Click
        /// <summary>
        /// After the setup dialog closes, the search reruns and SwitchTextClientDepartment
        /// refreshes its texts, so both reflect any changed settings.
        /// </summary>
        private void onButtonSetup_Click(object sender, EventArgs e)
        {
            FrmSetup frmSetup = new FrmSetup();
            frmSetup.ShowDialog();
            RunFindDevicesOrInspections();
            SwitchTextClientDepartment();
        }
        #endregion
        private void onRibbonControl1_OnPopup(object sender)
        {
            // The menu opens 25 pixels below the sender's top-left corner, converted to screen
            // coordinates, and drops down and to the right.
            MainButtonContextMenu.Show(((Control)sender).PointToScreen(new System.Drawing.Point(0, 25)), ToolStripDropDownDirection.BelowRight);
        }
        #region ToolStrip onClick events
        private void onToolStripExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #endregion ButtonMainMenu
        #region ButtonDelete
        /// <summary>
        /// Deletes either the one device under the current cell or all fully selected rows, each
        /// after a Yes/No prompt, then reruns the search and selects a row near the old position.
        /// </summary>
        private void onButtonDelete_Click(object sender, EventArgs e)
        {
            // With neither a row nor a cell selected there is nothing to delete, and the cursor is
            // still untouched.
            if (Dgv.SelectedRows.Count == 0 && Dgv.SelectedCells.Count == 0)
                return;

            this.Cursor = Cursors.WaitCursor;

            // The single path takes one selected row, or exactly one cell with no full row
            // selected; every other selection goes to the multi-row prompt.
            if (Dgv.SelectedRows.Count == 1 || (Dgv.SelectedRows.Count == 0 && Dgv.SelectedCells.Count == 1))
            {
                // The prompt names the device from the NAZ_Nazwa cell of the current cell's row.
                if (MessageBox.Show(Program.Lang.ReadString("Other", "_EnterDelete", "???") + " \""
                        + Dgv.Rows[Dgv.CurrentCell.RowIndex].Cells["NAZ_Nazwa"].Value.ToString() + "\" ?",
                        Program.Lang.ReadString("Other", "_Usuwanie", "???"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (Dgv.CurrentCell == null)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // The row position is kept before the delete so a nearby row can be selected
                    // afterwards.
                    int activeRow = Dgv.CurrentCell.RowIndex;
                    // Layout is suspended around the delete and the new selection, so the form
                    // does not redo its layout for each change.
                    this.SuspendLayout();
                    Dgv.SuspendLayout();
                    // The id comes from the current row, which also works when only a cell is
                    // selected and SelectedRows is empty.
                    Program.CompanyDatabase.DeleteDevice(Dgv.Rows[activeRow].Cells["NAZk_1_ID"].Value.ToString());
                    Dgv.ClearSelection();

                    // Row 0 gets no new selection. A later row is clamped to the last remaining
                    // row: with 5 rows left and activeRow 5, row 4 is selected.
                    if (activeRow > 0)
                    {
                        if (activeRow >= Dgv.Rows.Count)
                            activeRow = Dgv.Rows.Count - 1;

                        if (Dgv.Rows.Count != 0)
                            Dgv.Rows[activeRow].Selected = true;
                    }

                    Dgv.ResumeLayout();
                    this.ResumeLayout();
                    // The search reloads the grid from the database, so the deleted device
                    // disappears from the rows.
                    RunFindDevicesOrInspections();
                }
            }
            else if (UserConfirmsDeviceDeletion())
            {
                int activeRow = Dgv.CurrentRow.Index;
                // A negative index means there is no valid current row, so the multi-delete is
                // abandoned.
                if (activeRow < 0)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                this.SuspendLayout();
                Dgv.SuspendLayout();
                // Deletes the selected rows and returns the clamped position.
                activeRow = DeleteSelectedDevices(activeRow);
                Dgv.ResumeLayout();
                this.ResumeLayout();
                RunFindDevicesOrInspections();
            }

            // Every path except the early returns ends here; those returns reset the cursor
            // themselves, and the first one never set it.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Ids that do not parse are skipped, so one bad cell does not block the rest, and all
        /// parsed ids go to the database in one DeleteDevices call. The row is then clamped to the
        /// last row as in the single delete, but here row 0 is also selected again.
        /// </summary>
        private int DeleteSelectedDevices(int activeRow)
        {
            List<int> devicesID = new List<int>();
            int rowIndex = 0;
            int deviceID = 0;

            for (int i = 0; i < Dgv.SelectedRows.Count; i++)
            {
                rowIndex = Dgv.SelectedRows[i].Index;
                if (Int32.TryParse(Dgv.Rows[rowIndex].Cells["NAZk_1_ID"].Value.ToString(), out deviceID))
                    devicesID.Add(deviceID);
            }

            Program.CompanyDatabase.DeleteDevices(devicesID);
            Dgv.ClearSelection();

            if (activeRow >= Dgv.Rows.Count)
                activeRow = Dgv.Rows.Count - 1;

            if (Dgv.Rows.Count != 0)
                Dgv.Rows[activeRow].Selected = true;

            return activeRow;
        }

        /// <summary>
        /// Only full selected rows are counted: with three rows the text reads the _EnterDelete
        /// string, then 3, then the _Rows string. Only Yes returns true.
        /// </summary>
        private bool UserConfirmsDeviceDeletion()
        {
            return MessageBox.Show(Program.Lang.ReadString("Other", "_EnterDelete", "???") + " "
                + Dgv.SelectedRows.Count.ToString() + " " + Program.Lang.ReadString("Other", "_Rows", "???"),
                Program.Lang.ReadString("Other", "_Usuwanie", "???"), MessageBoxButtons.YesNo) == DialogResult.Yes;
        }
        #endregion ButtonDelete
        #endregion Ribbon events
        #region DataGridView events 
        #region Sorting
        /// <summary>
        /// Passes reverseOrder true; the edit and mail paths call the two-argument form with false
        /// instead.
        /// </summary>
        private void SortByColumnName(string SelectedColumnNameInDatabase)
        {
            SortByColumnName(SelectedColumnNameInDatabase, true);
        }

        /// <summary>
        /// Per view, certain columns are never sorted: in device view WYD_Nazwa, WYD_Telefon,
        /// LastMeasurementDate and the empty name; in inspection view the device columns listed
        /// below. Any other name sets the direction, reloads the data sorted by that column and is
        /// stored as lastSelectedColumnName, which later re-sorts reuse.
        /// </summary>
        private void SortByColumnName(string SelectedColumnNameInDatabase, bool reverseOrder)
        {
            if ((Dgv.ActualView == Views.DeviceView
                    && SelectedColumnNameInDatabase != "WYD_Nazwa"
                    && SelectedColumnNameInDatabase != "WYD_Telefon"
                    && SelectedColumnNameInDatabase != "LastMeasurementDate"
                    && SelectedColumnNameInDatabase != "")
                || (Dgv.ActualView == Views.InspectionsView
                    && SelectedColumnNameInDatabase != "NAZ_Typ"
                    && SelectedColumnNameInDatabase != "NAZ_NumerSeryjny"
                    && SelectedColumnNameInDatabase != "NAZ_Nazwa"
                    && SelectedColumnNameInDatabase != "WYD_Nazwa"
                    && SelectedColumnNameInDatabase != "NAZ_DataKolejnegoBadania"))
            {
                Dgv.SetColumnDESCEND(SelectedColumnNameInDatabase, reverseOrder);
                RefreshDgvWithActualData(SelectedColumnNameInDatabase);
                Dgv.lastSelectedColumnName = SelectedColumnNameInDatabase;
            }

            // An empty name in device view falls back to NAZ_DataKolejnegoBadania with
            // SetColumnDESCEND's own default direction, so a re-sort with no stored column still
            // orders the rows.
            if (Dgv.ActualView == Views.DeviceView && SelectedColumnNameInDatabase == "")
            {
                Dgv.SetColumnDESCEND("NAZ_DataKolejnegoBadania");
                RefreshDgvWithActualData("NAZ_DataKolejnegoBadania");
                Dgv.lastSelectedColumnName = "NAZ_DataKolejnegoBadania";
            }
        }
        #endregion Sorting
        #region RMB Context menu

        #region onRMBContextMenu_Opening
        /// <summary>
        /// The context menu items copy the ribbon buttons' enabled state each time it opens. Clone
        /// needs exactly one full selected row.
        /// </summary>
        private void onRMBContextMenu_Opening(object sender, CancelEventArgs e)
        {
            toolStrip2Edit.Enabled = ButtonEditDevice.Enabled;
            toolStrip2Show.Enabled = this.ButtonShowMeasurements.Enabled;
            toolStrip2Delete.Enabled = this.ButtonDeleteDevice.Enabled;
            toolStrip2Add.Enabled = this.ButtonAddDevice.Enabled;
            toolStrip2Clone.Enabled = Dgv.SelectedRows.Count == 1;
        }
        #endregion
        #endregion

        private void onDgv_SelectionChanged(object sender, EventArgs e)
        {
            // Edit stays off in the inspection view; otherwise edit and measurements need exactly
            // one full selected row. onDgv_CurrentCellChanged sets the same buttons from
            // CurrentCell, so whichever event runs last decides their state.
            if (this.ButtonInspectionView.IsPressed)
                this.ButtonEditDevice.Enabled = false;
            else
                this.ButtonEditDevice.Enabled = Dgv.SelectedRows.Count == 1;

            this.ButtonShowMeasurements.Enabled = Dgv.SelectedRows.Count == 1;
        }
        #endregion DataGridView methods
        #region // OnCellContentClick
        /// <summary>
        /// Obsługuje wszystkie kolumny - ramki, wykonuje akcje oznacz dostarczony itp.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoMailColumnClick(DataGridView dgv, DataGridViewCellMouseEventArgs e)
        {
            // Toggles a device's mail date: an empty cell gets today's date, a filled cell gets
            // the empty string. The record is then saved, and the grid is re-sorted because the
            // changed value can move the row.
            string value = string.Empty;
            DeviceInfo devInfo;
            string deviceID = string.Empty;

            value = SetNewMailValue(dgv, e, value);

            // deviceID comes back through ref along with the record loaded for the clicked row.
            devInfo = GetDeviceInfo(dgv, e, ref deviceID);

            // When no device record comes back, nothing is saved or re-sorted.
            if (devInfo == null)
                return;

            devInfo.EmailDate = value;
            PAT.Program.CompanyDatabase.EditDevice(devInfo);
            //record was modifyed, the association list could be changed

            SortByColumnName(Dgv.lastSelectedColumnName, false);
        }

        /// <summary>
        /// Reads the clicked row's NAZk_1_ID into deviceID through ref, then asks
        /// CompanyDatabase.GetDeviceInfo for the record through its out parameter.
        /// </summary>
        private DeviceInfo GetDeviceInfo(DataGridView dgv, DataGridViewCellMouseEventArgs e, ref string deviceID)
        {
            DeviceInfo devInfo = null;

            if (dgv.Rows[e.RowIndex].Cells["NAZk_1_ID"].Value != null)
                deviceID = dgv.Rows[e.RowIndex].Cells["NAZk_1_ID"].Value.ToString();

            if (deviceID != null)
                PAT.Program.CompanyDatabase.GetDeviceInfo(deviceID, out devInfo);

            return devInfo;
        }

        /// <summary>
        /// Looks up a record only when exactly one full row is selected; otherwise it returns null.
        /// </summary>
        private DeviceInfo GetSelectedDeviceInfo(DataGridView dgv)
        {
            DeviceInfo devInfo = null;
            string deviceID = null;

            if (Dgv.SelectedRows.Count == 1)
            {
                if (Dgv.SelectedRows[0].Cells["NAZk_1_ID"].Value != null)
                    deviceID = Dgv.SelectedRows[0].Cells["NAZk_1_ID"].Value.ToString();

                if (deviceID != null)
                    PAT.Program.CompanyDatabase.GetDeviceInfo(deviceID, out devInfo);
            }

            return devInfo;
        }

        /// <summary>
        /// A cell holding a date gives back the empty value passed in. An empty cell gives today's
        /// date in the current culture's short format.
        /// </summary>
        private static string SetNewMailValue(DataGridView dgv, DataGridViewCellMouseEventArgs e, string value)
        {
            DataGridViewCell cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (string.IsNullOrEmpty(cell.Value.ToString()))
                value = DateTime.Now.ToShortDateString();
            return value;
        }
        #endregion cell content click
        #region onClick
        private void onButtonShowMeasurements_Click(object sender, EventArgs e)
        {
            DoOnGlassButtonBadaniaClick();
        }

        /// <summary>
        /// click on button "pomiary..."
        /// </summary>
        private void DoOnGlassButtonBadaniaClick()
        {
            // The last-measurement cache is rebuilt after the window closes, because measurements
            // may have been added or changed there.
            ShowInspectionWindow();
            Dgv.LastMeasurementCache.Reinitialize();
        }

        private void ShowInspectionWindow()
        {
            try
            {
                if (Dgv.ActualView == PAT.Dane.Views.InspectionsView)
                {
                    string inspectionID = Dgv.SelectedRows[0].Cells["POMk_1_ID"].Value.ToString();
                }

                // Both views read NAZk_1_ID from the first selected row, so the measurement window
                // always opens for that row's device record.
                string deviceID = DgvGetSelectedDeviceID();
                DeviceInfo device = PAT.Program.CompanyDatabase.GetNarzedzie(deviceID);

                if (device != null)
                {
                    // The grid is disabled while the modal measurement window is open and enabled
                    // again right after it closes.
                    frmBadania New = new frmBadania(device);

                    //edit inspection
                    SetActivStatusForDataGridView(false);
                    New.ShowDialog(this);
                    SetActivStatusForDataGridView(true);

                    // Only a window that reports changed measurements triggers a new search;
                    // otherwise the grid keeps its rows.
                    if (New != null && !New.IsDisposed && New.MeasurementsChanged)
                        RunFindDevicesOrInspections();

                    // Disposed explicitly, since a form shown with ShowDialog is only hidden when
                    // closed. The device is then selected again so the user stays on it after the
                    // search.
                    New.Dispose();
                }

                //set selected device
                if (device != null && !string.IsNullOrEmpty(device.ID))
                    SetSelectedRows(device.ID);
            }
            catch (Exception ex)
            {
                // Restores the grid and the cursor that the failed path may have left disabled or
                // busy.
                Logger.LogError (ex);
                SetActivStatusForDataGridView(true);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Throws when no row is selected; ShowInspectionWindow catches that exception.
        /// </summary>
        private string DgvGetSelectedDeviceID()
        {
            return Dgv.SelectedRows[0].Cells["NAZk_1_ID"].Value.ToString();
        }

        /// <summary>
        /// Same lookup for any position in SelectedRows.
        /// </summary>
        private string DgvGetSelectedDeviceID(int selectedRowNumber)
        {
            return Dgv.SelectedRows[selectedRowNumber].Cells["NAZk_1_ID"].Value.ToString();
        }

        /// <summary>
        /// Errors are logged and shown; finally restores the cursor even when OpenRegisterWindow
        /// threw after setting the wait cursor.
        /// </summary>
        private void onToolStripRegister_Click(object sender, EventArgs e)
        {
            try
            {
                OpenRegisterWindow();
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayExErrorMessage(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void OpenRegisterWindow()
        {
            // Calls a7, a2, a3 and a4 in a fixed order, passing the shared Program fields
            // haszWywolania and NumerWywolania.
            this.Cursor = Cursors.WaitCursor;
            PAT.Program.Registration.a7(ref PAT.Program.haszWywolania, ref PAT.Program.NumerWywolania);
            PAT.Program.Registration.a2(PAT.Program.haszWywolania);
            PAT.Program.Registration.a7(ref PAT.Program.haszWywolania, ref PAT.Program.NumerWywolania);

            if (!PAT.Program.Registration.a3(PAT.Program.haszWywolania))
            {
                string haszRejestracji = "EFNP";
                string haszRejestracji2 = "";
                PAT.Program.RegByName = "";
                // When the check fails, the registered name is built from a fixed string by
                // lowering each character's code by one.
                for (int i = 0; i < haszRejestracji.Length; i++)
                {
                    haszRejestracji2 += (Convert.ToChar(Convert.ToInt32(haszRejestracji[i]) - 1));
                }
                PAT.Program.RegByName = haszRejestracji2;
            }
            else
            {
                PAT.Program.Registration.a7(ref PAT.Program.haszWywolania, ref PAT.Program.NumerWywolania);
                // reg[0] to reg[6] need at least seven newline-separated parts; fewer throws
                // IndexOutOfRangeException, which onToolStripRegister_Click logs and shows.
                string[] reg = PAT.Program.Registration.a4(PAT.Program.haszWywolania).Split('\n');
                PAT.Program.RegByName = reg[0];
                PAT.Program.RegByAdr = reg[1];
                PAT.Program.RegKodPocztowy = reg[2];
                PAT.Program.RegMiasto = reg[3];
                PAT.Program.RegTel = reg[4];
                PAT.Program.RegFax = reg[5];
                PAT.Program.RegMail = reg[6];
            }

            // Both branches end by putting RegByName into the main window title after the program
            // name, version and the localized registered text.
            PAT.Program.MainForm.Text = PAT.Program.ProgramName + " v" + Program.Version
                            + " " + Program.Lang.ReadString("Other", "_Zarejestrowany", "")
                            + PAT.Program.RegByName;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Non-empty text goes straight to the label; null or empty falls back to the default
        /// label.
        /// </summary>
        private void SetLabelCompanyName(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                SetLabelText(labCompanyName, text);
                return;
            }

            SetLabelCompanyName();
        }

        private void SetLabelCompanyName()
        {
            // With companies enabled, the current company is looked up and companyChoosed is set.
            // Errors there are logged, and the label is then set to the all-clients text in any
            // case.
            if (Program.Settings.interfaceWithCompanies)
            {
                try
                {
                    CompanyInfo actualCompany = Program.CompaniesDatabase.GetActualCompanyInformations();
                    if(actualCompany != null)
                    { 
                        string values = actualCompany.Name;
                    }
                    companyChoosed = true;
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }

            SetLabelText(labCompanyName, Program.lang.ReadString("FrmMain", "stringAllClients", ""));
        }

        /// <summary>
        /// Two overloads are needed because Label is a Control and ToolStripStatusLabel is a
        /// ToolStripItem, which share no base type with Text.
        /// </summary>
        private void SetLabelText(Label label, string text)
        {
            label.Text = text;
        }

        private void SetLabelText(ToolStripStatusLabel label, string text)
        {
            label.Text = text;
        }

        private void onToolStripUpDate_Click(object sender, EventArgs e)
        {
            try
            {
                OpenUpdateWindow();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        private void OpenUpdateWindow()
        {
            // When the update dialog returns true, pending window messages are processed and then
            // the main window closes.
            if (About.About.RunFrmUpdate(Program.Language, Program.ProgramType, Program.Version))
            {
                Application.DoEvents();
                Close();
            }
        }

        private void onToolStripAbout_Click(object sender, EventArgs e)
        {
            try
            {
                OpenAboutWindow();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        private void OpenAboutWindow()
        {
            // The contact block is RegByName, then postcode and city, then address, then phone,
            // each on its own line.
            About.About.RunFrmAbout(Program.Language, Program.ProgramType, Program.Version, Program.RegByName + "\r\n"
                + Program.RegKodPocztowy + " " + Program.RegMiasto + "\r\n"
                + Program.RegByAdr + "\r\n" + Program.RegTel);
        }

        private void onButtonPrint_Click(object sender, EventArgs e)
        {
            FrmPrint newFrmRaporty = null;

            // Printing needs at least one full selected row.
            if (Dgv.SelectedRows.Count < 1) return;

            try
            {
                List<int> list = new List<int>();
                int deviceId;

                foreach (DataGridViewRow row in Dgv.SelectedRows) 
                {
                    // A failed parse leaves deviceId at 0, which the positive check drops, so only
                    // real ids are printed.
                    Int32.TryParse(row.Cells["NAZk_1_ID"].Value.ToString(), out deviceId);
                    if(deviceId > 0)
                        list.Add(deviceId);
                }

                // The device view passes the grid's current columns so the report follows them;
                // the inspection view uses the constructor with true.
                if (ButtonDeviceView.IsPressed)
                    newFrmRaporty = new FrmPrint(DevicesList(list.ToArray()), _currentDgvColumns);
                else
                    newFrmRaporty = new FrmPrint(DevicesList(list.ToArray()), true);
                newFrmRaporty.ShowDialog();

            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                if (newFrmRaporty != null)
                {
                    newFrmRaporty.Dispose();
                    newFrmRaporty.Close();
                }
            }
        }
        private void onDgv_CurrentCellChanged(object sender, EventArgs e)
        {
            // Button states follow only whether a current cell exists. Delete changes only in
            // device view, so the inspection view keeps Delete as it was disabled on the view
            // switch.
            if (ButtonInspectionView.IsPressed)
                ButtonEditDevice.Enabled = false;
            else
                ButtonEditDevice.Enabled = Dgv.CurrentCell == null ? false : true;

            ButtonShowMeasurements.Enabled = Dgv.CurrentCell == null ? false : true;

            if (Dgv.ActualView == Views.DeviceView)
                ButtonDeleteDevice.Enabled = Dgv.CurrentCell == null ? false : true;
        }     
        #endregion onClick events
        #region login onClick events
        private void onButtonLogout_Click(object sender, EventArgs e)
        {
            // Logs out the account, then UserLoggedOut updates the form.
            Program.AdminAccoount.Logout();
            UserLoggedOut();
        }


        private void onButtonLogin_Click(object sender, EventArgs e)
        {
            LoginUser();
            SwitchTextClientDepartment();
        }

        private void LoginUser()
        {
            // With no user chosen in the list, no login is tried.
            if (comboBoxUsername.SelectedIndex < 0)
                return;

            // An existing session is logged out first, so a failed login leaves nobody logged in.
            if (Program.AdminAccoount.LoggedIn)
            {
                Program.AdminAccoount.Logout();
                UserLoggedOut();
            }

            ClassKonta.DOPKonta Wynik = Program.AdminAccoount.LogIn(comboBoxUsername.SelectedItem.ToString(), textBoxPassword.Text);

            // The password box is cleared only on success, so a failed attempt keeps the text for
            // a retry.
            if (Wynik == ClassKonta.DOPKonta.OK)
            {
                UserLoggedIn();
                textBoxPassword.Text = "";
            }
            else
            {
                KomunikatLoginu(Wynik);
            }
        }

        /// <summary>
        /// Shows a localized message for each result under one localized caption; Except shows
        /// nothing.
        /// </summary>
        public void KomunikatLoginu(ClassKonta.DOPKonta odp)
        {
            switch (odp)
            {
                case ClassKonta.DOPKonta.OK:
                    MessageBox.Show(this, Program.Lang.ReadString("Other", "LoginOK", ""), Program.Lang.ReadString("Other", "CaptionLoginStatus", ""));
                    break;

                case ClassKonta.DOPKonta.NoAcces:
                    MessageBox.Show(this, Program.Lang.ReadString("Other", "LoginNoAcces", ""), Program.Lang.ReadString("Other", "CaptionLoginStatus", ""));
                    break;

                case ClassKonta.DOPKonta.CRC:
                    MessageBox.Show(this, Program.Lang.ReadString("Other", "LoginCRC", ""), Program.Lang.ReadString("Other", "CaptionLoginStatus", ""));
                    break;

                case ClassKonta.DOPKonta.Brak:
                    MessageBox.Show(this, Program.Lang.ReadString("Other", "LoginBrak", ""), Program.Lang.ReadString("Other", "CaptionLoginStatus", ""));
                    break;

                case ClassKonta.DOPKonta.NameExist:
                    MessageBox.Show(this, Program.Lang.ReadString("Other", "LoginNameExist", ""), Program.Lang.ReadString("Other", "CaptionLoginStatus", ""));
                    break;

                case ClassKonta.DOPKonta.Except:
                    break;
            }

        }

        #endregion login onClick events
        #region DepartmensCombobox Leave event

        /// <summary>
        /// event is created because there was a bug. Defualt value was randome every time main window was open.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onComboBoxDepartments_Leave(object sender, EventArgs e)
        {
            // Whenever the combo box loses focus, it is reset to its first entry, so it needs at
            // least one item.
            ComboBoxDepartments.SelectedIndex = 0;
        }
        #endregion DepartmensCombobox Leave event
        
        /// <summary>
        /// Help button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onToolStripHelp_Click(object sender, EventArgs e)
        {
            // The help PDF in the working directory is chosen by program type and started as a
            // process; if it fails to start, the error is logged and not shown.
            Process p = new Process();
            p.EnableRaisingEvents = false;
            if (PAT.Program.ProgramType == About.About.Programs.ePATRC)
                p.StartInfo.FileName = PAT.Program.WorkingDirectory + "\\PATExpert.pdf";
            else if (PAT.Program.ProgramType == About.About.Programs.ePATM)
                p.StartInfo.FileName = PAT.Program.WorkingDirectory + "\\PATManager.pdf";
            else if (PAT.Program.ProgramType == About.About.Programs.eTelbetorPat)
                p.StartInfo.FileName = PAT.Program.WorkingDirectory + "\\TelbetorPat.pdf";

            try
            {
                p.Start();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }

        }
        #region Button onClick events
        /// <summary>
        /// allow user to select column in data grid view which one he want to see
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onButtonTableSetup_Click(object sender, EventArgs e)
        {
            // The dialog's column list replaces _dgvColumnsList whatever the dialog returned.
            // _currentDgvColumns keeps the grid's columns for the print path, and then the grid
            // reloads.
            FrmDataGridViewConfig frmDataGridViewConfig = new FrmDataGridViewConfig(_dgvColumnsList);
            frmDataGridViewConfig.ShowDialog();
            _dgvColumnsList = frmDataGridViewConfig.columnsList;
            _currentDgvColumns = Dgv.Columns;
            RunFindDevicesOrInspections();

        }

        /// <summary>
        /// Input Protocol info.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onButtonProtocolTitle_Click(object sender, EventArgs e)
        {
            // Disposed after it closes, since a form shown with ShowDialog is not disposed on
            // close.
            FrmOpcjeProtokolow frm = new FrmOpcjeProtokolow();
            frm.ShowDialog();
            frm.Dispose();

        }
        #endregion

        #endregion
        #endregion
    }
}
