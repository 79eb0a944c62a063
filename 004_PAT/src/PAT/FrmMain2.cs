/*
 * Switches the main grid between the device and inspection views. Each switch sets Dgv.ActualView
 * and a default sort column, swaps the pressed ribbon button, and rebuilds the view's caches and
 * virtual rows. It then updates the status strip count and the add, delete and edit buttons, and
 * swaps the two search panels with every criterion cleared. The device path also reruns the
 * search; both paths log errors instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using mRibbon;
using PAT.Dane;

namespace PAT
{
    public partial class FrmMain : Form
    {
        #region DataGridView1 events for both device and inspection views
        #region DataGridView methods
        #region ButtonView setup

        /// <summary>
        /// Activates button in group CheckBoxView. This group have one associated binding variable. So the only one button could be checked in the group.
        /// </summary>
        /// <param name="iDisablePressedButton">When set to true current pressed button will be disabled. When false again the button will be enabled.</param>
        private void ChangeActiveButtonInGroupViews(bool iDisablePressedButton)
        {
            // The two buttons work as one toggle: the pressed one is released and the other
            // pressed, whichever was clicked. Callers return early when their view is already
            // active, so the toggle then matches the click.
            bool devicesViewActive = ButtonDeviceView.IsPressed;

            if (devicesViewActive)
            {
                ButtonInspectionView.IsPressed = true;
                ButtonDeviceView.IsPressed = false;
                // Inspection details are enabled only while the inspection view is pressed.
                rbbtnInspectionDetails.Enabled = true;
                if (iDisablePressedButton)
                {
                    ButtonInspectionView.Enabled = false;
                    ButtonDeviceView.Enabled = true;
                }
            }
            else
            {
                ButtonInspectionView.IsPressed = false;
                ButtonDeviceView.IsPressed = true;
                rbbtnInspectionDetails.Enabled = false;
                if (iDisablePressedButton)
                {
                    ButtonInspectionView.Enabled = true;
                    ButtonDeviceView.Enabled = false;
                }
            }
            //lets controls to be updated
            ButtonDeviceView.Refresh();
            // Redrawn so both buttons show their new pressed state at once.
            ButtonInspectionView.Refresh();
        }
        #endregion
        #region ButtonDeviceView

        /// <summary>
        /// Change view into device type. When measurements view is currently active when this functions changes the view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onButtonDevice_Click(object sender, EventArgs e)
        {
            ButtonDeviceViewClick();
        }
        
        /// <summary>
        /// Change view into device type. When measurements view is currently active when this functions changes the view.
        /// </summary>
        internal void ButtonDeviceViewClick()
        {
            try
            {
                // A click in the view that is already active changes nothing, so it does not flip
                // the button toggle or clear the search.
                if (Dgv.ActualView == Views.DeviceView)
                    return;

                // The default sort column is set before the view changes, so later re-sorts in
                // this view use it.
                Dgv.lastSelectedColumnName = "NAZ_DataKolejnegoBadania";
                Dgv.ActualView = Views.DeviceView;

                //enable button columns etting
                ButtonSetupTable.Enabled = true;


                ChangeActiveButtonInGroupViews(false);
                ChangeViewIntoDevices();

                SetActiveStatusStripLabel();
                EnableAddRemoveDeviceButtons(true);

                //set controls visibility and active status for device view
                this.PanelFindDevices.Enabled = this.PanelFindDevices.Visible = true;
                // The search panels are swapped and every criterion is cleared before the search,
                // so no filter from the other panel applies.
                this.PanelFindInspections.Visible = this.PanelFindInspections.Enabled = false;
                ClearAllSearchCriteria();

                RunFindDevicesOrInspections();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Disabling the grid also suspends its layout, and enabling resumes it, so callers use the
        /// two calls as a pair around modal dialogs.
        /// </summary>
        private void SetActivStatusForDataGridView(bool dgvEnabled)
        {
            Dgv.Enabled = dgvEnabled;
            if (dgvEnabled)
                Dgv.ResumeLayout();
            else
                Dgv.SuspendLayout();
        }

        private void EnableAddRemoveDeviceButtons(bool ButtonsEnabled)
        {
            // Add, Delete and Edit always share one enabled state here; selection events change
            // Edit and Delete later.
            ButtonAddDevice.Enabled = ButtonDeleteDevice.Enabled = ButtonEditDevice.Enabled = ButtonsEnabled;
        }

        /// <summary>
        /// Status item 0 shows in device view and item 1 in inspection view. The count label shows
        /// the size of the view's AssociationList, so 42 ids display 42.
        /// </summary>
        private void SetActiveStatusStripLabel()
        {
            try
            {
                
                if (Dgv.ActualView == Views.InspectionsView)//inspection
                {
                    MainFormStatusStrip.Items[0].Visible = false;
                    MainFormStatusStrip.Items[1].Visible = true;
                    if (Dgv.InspectionCache != null && Dgv.InspectionCache.AssociationList != null)
                        SetLabelText(toolStripStatusLabelDeviceOrToolsCount_Value, Dgv.InspectionCache.AssociationList.Count.ToString());
                }
                if (Dgv.ActualView == Views.DeviceView)//device
                {
                    MainFormStatusStrip.Items[0].Visible = true;
                    MainFormStatusStrip.Items[1].Visible = false;
                    if (Dgv.DeviceCache != null && Dgv.DeviceCache.AssociationList != null)
                        SetLabelText(toolStripStatusLabelDeviceOrToolsCount_Value, Dgv.DeviceCache.AssociationList.Count.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
        #endregion
        #region ButtonInspectionView

        private void ButtonInspectionClick()
        {
            try
            {
                if (Dgv.ActualView == Views.InspectionsView)
                    return;

                Dgv.lastSelectedColumnName = "POM_DataKolejnegoBadania";
                Dgv.ActualView = Views.InspectionsView;
                // Unlike the device path, the inspection switch loads departments and does not
                // rerun the search.
                LoadTableDepartment();

                //enable button columns etting
                ButtonSetupTable.Enabled = false;

                ChangeActiveButtonInGroupViews(false);
                ChangeViewIntoInspections();
                

                SetActiveStatusStripLabel();
                EnableAddRemoveDeviceButtons(false);        

                //set controls visibility and active status for device view
                this.PanelFindInspections.Enabled = true;
                this.PanelFindInspections.Visible = true;
                this.PanelFindDevices.Enabled = false;
                this.PanelFindDevices.Visible = false;
                ClearAllSearchCriteria();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                SetActivStatusForDataGridView(true);
            }
        }

        /// <summary>
        /// Clears the fields of both search panels, so no filter carries over when the view
        /// changes.
        /// </summary>
        private void ClearAllSearchCriteria()
        {            
            this.TextboxCheckedBy.Text = "";
            this.TextboxName2.Text = "";
            this.TextboxType.Text = "";
            this.ComboboxDepartments2.Text = "";
            this.ComboboxTestResult.Text = "";
            this.TextboxEN.Text = "";
            this.TextboxName.Text = "";
            this.TextboxSN.Text = "";
            this.ComboBoxDepartments.Text = "";
            this.ComboBoxNorm.Text = "";
        }

        /// <summary>
        /// onClick event. It calls action by ButtonInspectionClick function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onButtonInspection_Click(object sender, EventArgs e)
        {
            ButtonInspectionClick();
            (sender as RibbonButton).Refresh();
        }

        
        /// <summary>
        /// Changes view into inspections
        /// </summary>
        private void ChangeViewIntoInspections()
        {
            try
            {
                // The cache is created before the grid is cleared and its columns configured, and
                // rows are added last. In virtual mode the grid gets one empty row per
                // AssociationList entry and asks for cell values instead of storing them.
                CreateInspectionDataCacheHandler();
                ClearDgv();
                Dgv.ActualView = PAT.Dane.Views.InspectionsView;
                Dgv.VirtualMode = true;
                Dgv.AllowUserToResizeRows = false;

                ConfigureGlassDataGridViewNarzedziaColumns();
                // No rows are added for an empty list, since Rows.Add with a count throws for a
                // count below 1.
                if (Dgv.InspectionCache.AssociationList != null && Dgv.InspectionCache.AssociationList.Count > 0)
                    Dgv.Rows.Add(Dgv.InspectionCache.AssociationList.Count);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                SetActivStatusForDataGridView(true);
            }
        }
        #endregion
        #region ButtonDevice setup
        /// <summary>
        /// changes view into devices
        /// </summary>
        private void ChangeViewIntoDevices()
        {
            try
            {
                CreateDeviceDataCacheHandler();
                // The device view also builds the last-measurement cache, which the transfer and
                // measurement windows reinitialize afterwards.
                CreateLastMeasurementDataCacheHandler();
                ClearDgv();
                Dgv.ActualView = Views.DeviceView;
                Dgv.VirtualMode = true;
                Dgv.AllowUserToResizeRows = false;
                ConfigureGlassDataGridViewNarzedziaColumns();
                // Null checks on the cache and list guard the row count, as in the inspection
                // path.
                if (Dgv.DeviceCache != null && Dgv.DeviceCache.AssociationList != null && Dgv.DeviceCache.AssociationList.Count > 0)
                    Dgv.Rows.Add(Dgv.DeviceCache.AssociationList.Count);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
        #endregion
        #endregion

        #endregion  DataGridView1 events for both device and inspection views
    }
}
