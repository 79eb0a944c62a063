/*
 * Bulk-edits several devices at once: the inherited device form collects values, and on OK each
 * non-blank value is copied onto every listed device, which is then saved to the company database.
 * On load, the per-device fields (serial, evidence number, next test date, hide flag) are
 * disabled, and the cycle and safety class combos get an empty first entry. ButtonOK_Click builds
 * one delta with GetChanges, then loads, merges and saves each device in turn. A device that
 * cannot be loaded is logged and reported, and the loop moves on to the next one. Several base
 * handlers are overridden with empty bodies, so their base implementations do not run on this
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PAT.Dane;

namespace PAT
{
    public class FormEditDevices : FrmDeviceInfo
    {
        /// <summary>
        /// IDs of the devices to edit, given by the caller and processed in list order on OK.
        /// </summary>
        List<string> devicesID;

        private System.ComponentModel.IContainer components;

        public FormEditDevices(List<string> DevicesID)
            : base()
        {
            InitializeComponent();
            this.devicesID = DevicesID;
        }
        
        protected override void onForm_Load(object sender, EventArgs e)
        {
            textboxSN.Enabled = false;
            textboxEvNo.Enabled = false;
            comboboxCycle.Enabled = true;
            // An empty entry at index 0, selected by default, lets the user leave the cycle blank
            // for all devices.
            comboboxCycle.Items.Insert(0, "");
            comboboxCycle.SelectedIndex = 0;
            dateNextTestDate.Enabled = false;
            comboboxSafetyClass.Enabled = true;
            comboboxSafetyClass.Items.Insert(0, "");
            comboboxSafetyClass.SelectedIndex = 0;
            chkBoxHideInList.Enabled = false;
            GlassButtonOK.Enabled = true;
            // Setting index 0 throws ArgumentOutOfRangeException if the base form has not filled
            // the department list.
            comboboxDepartment.SelectedIndex = 0;
        }

        protected override void onTextBoxNazwa_TextChanged(object sender, EventArgs e)
        {
        }
        protected override void onComboboxDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected override void onComboboxNorma_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void InformationChanged()
        {
            
        }

        protected override void onButtonOK_Click(object sender, EventArgs e)
        {
            ButtonOK_Click();
        }

        private void ButtonOK_Click()
        {
            // This is set before the loop, so the caller gets OK even if some devices failed to
            // load.
            DialogResult = DialogResult.OK; //Dialog Result to OK
            DeviceInfo deviceInfo = new DeviceInfo();
            // The delta is read from the controls once and the same instance is applied to every
            // device.
            DeviceInfo delta = GetChanges();            

            foreach(string id in this.devicesID)
            {
                if (Program.CompanyDatabase.GetDeviceInfo(id, out deviceInfo))
                {
                    ApplyDeviceInfoChanges(delta, deviceInfo);
                    SaveDeviceInfoChanges(deviceInfo);
                }
                else
                {
                    Logger.LogInfo("FormEditDevices.ButtonOK_Click");
                    Logger.LogInfo("Can not get device info for device id="+id);
                    MessageBox.Show("Can not get device info for device id="+id);
                }
            }
            
        }

        /// <summary>
        /// Only the fields listed here are propagated, and each one is copied only if FieldChanged
        /// accepts it. For example, a delta Producent of "  " leaves the device unchanged, while
        /// "ABC" overwrites it.
        /// </summary>
        private void ApplyDeviceInfoChanges(DeviceInfo delta, DeviceInfo deviceInfo)
        {
            if (FieldChanged(delta.nazwa)) { deviceInfo.nazwa = delta.nazwa; }
            if (FieldChanged(delta.Producent)) { deviceInfo.Producent = delta.Producent; }
            if (FieldChanged(delta.Rodzaj)) { deviceInfo.Rodzaj = delta.Rodzaj; }
            if (FieldChanged(delta.Cycle)) { deviceInfo.Cycle = delta.Cycle; }
            if (FieldChanged(delta.ProtectionClass)) { deviceInfo.ProtectionClass = delta.ProtectionClass; }
            if (FieldChanged(delta.Typ)) { deviceInfo.Typ = delta.Typ; }
            if (FieldChanged(delta.RokProdukcji)) { deviceInfo.RokProdukcji = delta.RokProdukcji; }
            if (FieldChanged(delta.CzesciOdizolowane)) { deviceInfo.CzesciOdizolowane = delta.CzesciOdizolowane; }
            if (FieldChanged(delta.PradZnamionowy)) { deviceInfo.PradZnamionowy = delta.PradZnamionowy; }
            if (FieldChanged(delta.NapiecieZnamionowe)) { deviceInfo.NapiecieZnamionowe = delta.NapiecieZnamionowe; }
            if (FieldChanged(delta.MocZnamionowa)) { deviceInfo.MocZnamionowa = delta.MocZnamionowa; }
            if (FieldChanged(delta.ID_Wydzialu)) { deviceInfo.ID_Wydzialu = delta.ID_Wydzialu; }
            if (FieldChanged(delta.Norma)) { deviceInfo.Norma = delta.Norma; }
            if (FieldChanged(delta.Nadzorujacy)) { deviceInfo.Nadzorujacy = delta.Nadzorujacy; }
            if (FieldChanged(delta.Uwagi)) { deviceInfo.Uwagi = delta.Uwagi; }
        }

        /// <summary>
        /// Returns true only when the value has a non-whitespace character: null, "" and "   " give
        /// false. The value itself is not trimmed, so " x " is assigned as is.
        /// </summary>
        private bool FieldChanged(string value)
        {
            return (!String.IsNullOrEmpty(value)) && value.Trim().Length > 0;
        }

        private DeviceInfo GetChanges()
        {
            DeviceInfo deviceInfo = new DeviceInfo();
            
            CopyMailAddr();

            FillDeviceInfo(deviceInfo);

            // ID is never copied by ApplyDeviceInfoChanges, so each target device keeps its own
            // ID.
            deviceInfo.ID = String.Empty;
            return deviceInfo;
        }

        private void SaveDeviceInfoChanges(DeviceInfo deviceInfo)
        {
            // Each device is saved separately, so devices saved before a later failure keep their
            // changes.
            Program.CompanyDatabase.EditDevice(deviceInfo);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only sets the size and titles; all edit controls come from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // FormEditDevice
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "FormEditDevice";
            this.Text = "FormEditDevices";
            this.ResumeLayout(false);

        }
    }
}
