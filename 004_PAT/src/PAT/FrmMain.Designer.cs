using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PAT.Dane;

namespace PAT
{
    public partial class FrmMain : Form
    {
        private void CreateLastMeasurementDataCacheHandler()
        {
			if(Dgv.LastMeasurementCache == null)
				Dgv.LastMeasurementCache = new PAT.Dane.LastMeasurementResultDataCacheHandler();

			if(Dgv.LastMeasurementCache != null)
				Dgv.LastMeasurementCache.Reinitialize();
        }

        private void SetInspectionUsingForm(ref PAT.Dane.Inspection inspection)
        {

            inspection.CheckedBy = TextboxCheckedBy.Text;
            inspection.Department = ComboboxDepartments2.Text;
            inspection.TypeOfInspection = TextboxType.Text;

           

            inspection.InspectionStatus = PAT.Dane.InspectionStatus.NOT_DEFINED;
            if (ComboboxTestResult.SelectedValue != null)
            {
                string status = ComboboxTestResult.SelectedValue.ToString();
                if(status == "OK")
                    inspection.InspectionStatus = PAT.Dane.InspectionStatus.StatusOK;
                else
                    inspection.InspectionStatus = PAT.Dane.InspectionStatus.NOT_DEFINED;
            }

            inspection.StartInspectionDate = TestStartDate.Value;
            inspection.EndInspectionDate = TestEndDate.Value;

            inspection.StartNextInspectionDate = NextTestStartDate2.Value;
            inspection.EndNextInspectionDate = NextTestEndDate2.Value;

        }


        private void ConfigureGlassDataGridViewNarzedziaColumns()
        {
            switch (Dgv.ActualView)
            {
                case PAT.Dane.Views.InspectionsView:
                    Dgv.AutoGenerateColumns = false;
                    ConfigureDgvColumns(Dgv, "DoneInspectionsInformation");
                    break;

                case PAT.Dane.Views.DeviceView:
                    Dgv.AutoGenerateColumns = false;
                    ConfigureDgvColumns(Dgv, "NarzedziaFrmMain");
                    break;

            }

            SwitchTextClientDepartment();
        }

        private void ClearDgv()
        {
            try
            {
                if (Dgv.Columns.Count > 0)
                {
                    Dgv.Columns.Clear();
                    Dgv.DataSource = null;
                }
            }
            catch (Exception) { }
        }


        #region iAppStyle
        public void HideAllElementsInCollection(Control collection)
        {

            foreach (Control control in collection.Controls)
            {
                if ((string)control.Tag != "no hide")
                {
                    control.Visible = false;
                }
            }


        }

        public void ShowAllElementsInCollection(Control iCollection)
        {
            foreach (Control control in iCollection.Controls)
            {
                control.Visible = true;
            }
        }

        private void HidePanelFlatFindComponents()
        {
            HideAllElementsInCollection(PanelFindInspections);

            lNazwa.Hide();
            lNorma.Hide();
            lEwidencyjny.Hide();
            lSeryjny.Hide();
            lWydzialy.Hide();

            TextboxSN.Hide();
            TextboxName.Hide();
            TextboxEN.Hide();
            ComboBoxNorm.Hide();
            ComboBoxDepartments.Hide();

            CheckSearchByDate.Hide();
            CheckOverdue.Hide();
            CheckUpcoming.Hide();
            NextTestEndDate.Hide();
            NextTestStartDate.Hide();

            ButtonSearch.Hide();

        }
        #endregion
        #region cache handlers

        private void CreateInspectionDataCacheHandler()
        {
            Dgv.InspectionCache = new PAT.Dane.InspectionDataCacheHandler();
			if(Dgv.DeviceCache != null)
			{
				Dgv.DeviceCache.Dispose();
			}
        }

        private void CreateDeviceDataCacheHandler()
        {
			if(Program.CompanyDatabase != null)
            Dgv.DeviceCache = new PAT.Dane.DeviceDataCacheHandler();
			if(Dgv.InspectionCache != null)
			{
				Dgv.InspectionCache.Dispose();
			}
        }

        #endregion

        #region inspections
        private void onButtonInspectionDetails_Click(object sender, EventArgs e)
        {
            DoOnInspectionDetailsClick();
        }

        private void DoOnInspectionDetailsClick()
        {
            int i = Dgv.SelectedRows[0].Index;
            string id = Dgv.SelectedRows[0].Cells["NAZk_1_ID"].Value.ToString();
            DeviceInfo idInfo = Program.CompanyDatabase.GetNarzedzie(id) ;
            if (idInfo != null)
            {
                PAT.Dane.frmBadania fbadania = new PAT.Dane.frmBadania(idInfo);
                PAT.Dane.FrmProtokol fp = null;
                DataStorage dane = new DataStorage();
                dane.AddFieldsFromDgv(Dgv.CurrentRow);
                fp = fbadania.OpenFormProtocol(ref dane, EditMode.ReadOnly);
                if (fp != null)
                {
                    fp.ShowDialog();
                    fp.Dispose();
                }
            }

        }

        private void SwitchWindowN(ref DataStorage dane, ref PAT.Dane.FrmProtokol frmProtocol, PAT.Dane.EditMode editMode, PAT.Dane.frmBadania frmBadania)
        {
            List<string> protocolData = Program.ColumnsSetup.ReadeSection( dane.GetFieldValue("NAZ_KtoraNorma") );
             
			switch (dane.GetFieldValue("NAZ_KtoraNorma"))
			{
				case "N1":
					frmProtocol = new PAT.Dane.FrmProtokolN1(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N2":
					frmProtocol = new PAT.Dane.FrmProtokolN3(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N3":
					frmProtocol = new PAT.Dane.FrmProtokolN3(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N4":
					frmProtocol = new PAT.Dane.FrmProtokolN4(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N5":
					frmProtocol = new PAT.Dane.FrmProtokolN5(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N6":
					frmProtocol = new PAT.Dane.FrmProtokolN6(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N7":
					frmProtocol = new PAT.Dane.FrmProtokolN7(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N9":
					frmProtocol = new PAT.Dane.FrmProtokolN9(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N10":
					frmProtocol = new PAT.Dane.FrmProtokolN10(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
				case "N11":
					frmProtocol = new PAT.Dane.FrmProtokolN11(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
					break;
                case "N12":
                    frmProtocol = new PAT.Dane.FrmProtokolN12(ref dane, frmBadania.Measurements.Device, editMode, protocolData);
                    break;
				default:
					MessageBox.Show(Program.Lang.ReadString("N00", "N00", "!!!"));
					break;
			}
		}




        #endregion

        #region searching

        private void onButtonFindInspection_Click(object sender, EventArgs e)
        {
            RunFindDevicesOrInspections();
        }

        #endregion

        #region adding devices

        private void onButtonDodaj_Click(object sender, EventArgs e)
        {
            DoOnAddTool();
        }

        #endregion

        #region main dgv

        private void onDgvDeviceAndTools_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            if (e.ColumnIndex == 1)
            {
                DoMailColumnClick(sender as DataGridView, e);
                return;
            }

            DoOnGlassButtonBadaniaClick();
        }
        #endregion
        internal void ResetAllDataInDeviceAndInspectionsDataGridView()
        {
            ClearDgv();
            Dgv.DeviceCache = null;
            Dgv.InspectionCache = null;


            ChangeViewIntoDevices();

            SetLabelText(labCompanyName, "");
            companyChoosed = false;
        }
        #region labels

        private void onButtonStickers_Click(object sender, EventArgs e)
        {
            try
            {
                if (Dgv.SelectedRows.Count >= 1)
                {
                    PAT.Wydruk.frmStikerNumber f = new PAT.Wydruk.frmStikerNumber();

                    if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        DataRowView dataRowView = (DataRowView) Dgv.CurrentRow.DataBoundItem;

                        PAT.Wydruk.frmStickers frm = new PAT.Wydruk.frmStickers(f.Column, f.Row, Dgv.SelectedRows, true);
                        frm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError("Error", ex);
                Logger.LogError(ex);
            }
        }
        #endregion

        #region labels

        private void onButtonLabels_Click(object sender, EventArgs e)
        {
            try
            {
                PrintBrotherLabels(LabelPrinter.Classes.LabelType.Pat);
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayExErrorMessage(ex);
            }

        }

        private void onButtonPrintLabelBarcodes_Click(object sender, EventArgs e)
        {
            try
            {
                PrintBrotherLabels(LabelPrinter.Classes.LabelType.Barcode);
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayExErrorMessage(ex);
            }
        }

        private void PrintBrotherLabels(LabelPrinter.Classes.LabelType type)
        {
            if (Dgv.SelectedRows.Count < 1)
                return;

            System.Collections.Generic.IList<LabelPrinter.ILabel> labels;

            if (type == LabelPrinter.Classes.LabelType.Barcode)
            {
                labels = this.GenerateBarcodeLabels(Dgv.SelectedRows);
            }
            else
            {
                labels = this.GenerateLabels(this.Dgv.SelectedRows);
            }

            LabelPrinter.LabelsPreviewWindow preview = new LabelPrinter.LabelsPreviewWindow(type, labels, Program.Language);
            preview.ShowPreview(this);
        }

        private System.Collections.Generic.IList<LabelPrinter.ILabel> GenerateLabels(DataGridViewSelectedRowCollection rows)
        {
            LabelPrinter.PrintLabel[] result = new LabelPrinter.PrintLabel[rows.Count];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = this.GenerateLabel(rows[i]);
            }

            return result;
        }

        private System.Collections.Generic.IList<LabelPrinter.ILabel> GenerateBarcodeLabels(DataGridViewSelectedRowCollection rows)
        {
            LabelPrinter.PrintLabel[] result = new LabelPrinter.PrintLabel[rows.Count];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = this.GenerateBarcodeLabel(rows[i]);
            }

            return result;
        }

        private LabelPrinter.PrintLabel GenerateLabel(DataGridViewRow row)
        {
            LabelPrinter.PrintLabel result = new LabelPrinter.PrintLabel();

            result.AddTextLine(Program.Lang.ReadString("Stickers", "Device", "!!!") + ":" + row.Cells["NAZ_Nazwa"].Value.ToString());
            result.AddTextLine(Program.Lang.ReadString("Stickers", "SerialNumber", "!!!") + ":" + row.Cells["NAZ_NumerSeryjny"].Value.ToString());

            if (row.Cells["LastMeasurementResult"].Value != null)
            {
                if (!string.IsNullOrEmpty(row.Cells["LastMeasurementDate"].Value.ToString()))
                {
                    result.AddTextLine(Program.Lang.ReadString("Stickers", "DateOfTesting", "!!!") + ":" + row.Cells["LastMeasurementDate"].Value.ToString());
                }
                else
                {
                    result.AddTextLine(Program.Lang.ReadString("Stickers", "DateOfTesting", "!!!") + ":---");
                }
            }
            else
            {
                result.AddTextLine(Program.Lang.ReadString("Stickers", "DateOfTesting", "!!!") + ":---");
            }
            result.AddTextLine(Program.Lang.ReadString("Stickers", "DateOfNextTesting", "!!!") + ":" +  
                row.Cells["NAZ_DataKolejnegoBadania"].Value.ToString());

            if (Program.Settings.PrintLogo)
            {
                string path = Program.GetLogoPath();
                System.Drawing.Bitmap image = new System.Drawing.Bitmap(path);
                result.AddImage(image);
                if (row.Cells["LastMeasurementResult"].Value != null)
                {
                    switch ( row.Cells["LastMeasurementResult"].Value.ToString() )
                    {
                        case "+":
                            result.AddTextLine("_" + Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextOK", string.Empty));
                            break;
                        case "-":
                            result.AddTextLine("_" + Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextFAIL", string.Empty));
                            break;
                    }
                }
				result.AddTextLine(Program.RegByName);
                result.AddTextLine(Program.RegTel + ", " + Program.RegMail);
					result.AddTextLine(Program.RegByAdr + ", " + Program.RegKodPocztowy + " "+ Program.RegMiasto);
				
            }
            else
            if (row.Cells["LastMeasurementResult"].Value != null)
            {
                switch (row.Cells["LastMeasurementResult"].Value.ToString())
                {
                    case "":
                        break;
                    case "+":
                        result.AddImage(LabelPrinter.StandartImages.TestOK);
                        result.AddTextLine(Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextOK", string.Empty));
                        break;
                    case "-":
                        result.AddImage(LabelPrinter.StandartImages.TestFail);
                        result.AddTextLine(Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextFAIL", string.Empty));
                        break;
                    default:
                        result.AddImage(LabelPrinter.StandartImages.TestUnknown);
                        break;
                }
            }
                 
            return result;
        }

        private LabelPrinter.PrintLabel GenerateBarcodeLabel(DataGridViewRow row)
        {
            LabelPrinter.PrintLabel result = new LabelPrinter.PrintLabel();

            DeviceInfo dinfo = new DeviceInfo();
            string k_1_ID = row.Cells["NAZk_1_ID"].Value.ToString();
            if (k_1_ID != null && !string.IsNullOrEmpty(k_1_ID.Trim()))
            {
                bool bGetDeviceInfoSucceed = Program.CompanyDatabase.GetDeviceInfo(k_1_ID, out dinfo);
            }

            if (string.IsNullOrEmpty(dinfo.BarCode))
            {
                this.AutoGenerateBarcodeForDevice(dinfo);
            }

            if (!string.IsNullOrEmpty(dinfo.BarCode))
            {
                if (row.Cells["NAZ_Nazwa"].Value != null)
                {
                    result.AddTextLine(row.Cells["NAZ_Nazwa"].Value.ToString());
                }

                if (row.Cells["NAZ_NumerSeryjny"].Value != null)
                {
                    result.AddTextLine(row.Cells["NAZ_NumerSeryjny"].Value.ToString());
                }

                if (row.Cells["LastMeasurementDate"].Value != null)
                {
                    result.AddTextLine(row.Cells["LastMeasurementDate"].Value.ToString().Trim());

                    switch (row.Cells["LastMeasurementResult"].Value as string)
                    {
                        case "+":
                               result.AddTextLine(Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextOK", string.Empty));
                               break;
                           case "-":
                               result.AddTextLine(Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextFAIL", string.Empty));
                               break;
                    }
                }
            }

            Zen.Barcode.Code128BarcodeDraw barcode = Zen.Barcode.BarcodeDrawFactory.Code128WithChecksum;
            System.Drawing.Image image = barcode.Draw(dinfo.BarCode, 300);
            result.AddImage((System.Drawing.Bitmap)image);

            return result;
        }

        #endregion

        #region login

        private void onTextBoxHaslo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                LoginUser();
            }
        }

        private void onComboBoxNazwyUserow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                LoginUser();
            }
        }

        #endregion

        #region mails

        private void onButtonMailNotifications_Click(object sender, EventArgs e)
        {
            try
            {
                ShowMailForm();
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayExErrorMessage(ex);
            }
        }

        private void ShowMailForm()
        {
            // expired devices window
            if (string.IsNullOrEmpty(Program.Settings.ReadString("Mail", "ServerName", "")) || string.IsNullOrEmpty(Program.Settings.ReadString("Mail", "Sender", "")))
            {
                // settings not configured

                PAT.Mail.frmMailSetup frmMailSetup = new PAT.Mail.frmMailSetup();
                frmMailSetup.ShowDialog(this);
                if (frmMailSetup.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // set saved
                    ShowMailSendForm();
                }
            }
            else
            {
                ShowMailSendForm();
            }
        }

        private void ShowMailSendForm()
        {
            PAT.Mail.frmMailSend f = new PAT.Mail.frmMailSend();
            f.ShowDialog(this);

            // po wyslaniu emaili posortuj
            SortByColumnName(Dgv.lastSelectedColumnName, false);
            this.bMailChecker.RunWorkerAsync();
        }

        #endregion

        private void onCopyToClipboard_Click(object sender, EventArgs e)
        {
            CopyDgvRowToClipboard();
        }

        private void CopyDgvRowToClipboard()
        {
            DataObject dataObject = Dgv.GetClipboardContent();
            Clipboard.SetDataObject(dataObject);
        }

        private bool CellHasData(DataGridViewCell cell)
        {
            if (cell.Value == null)
                return false;

            return cell.OwningColumn.Visible && cell.OwningColumn.Index > 1 && (cell.Value.ToString().Trim().Length > 0) && cell.OwningColumn.Name != "POM_TF_TUZWP";
        }


        private void bMailChecker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            PAT.Mail.ExpiredDevicesProcessor expiredDevicesProcessor = new PAT.Mail.ExpiredDevicesProcessor();
            e.Result = expiredDevicesProcessor.ExpiredDevices.Rows.Count;
        }

        private void bMailChecker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                Logger.LogError(e.Error);
            else
                ShowMailNotification((int)e.Result);
        }

        private void ShowMailNotification(int newMails)
        {
            if (newMails > 0)
            {
                ButtonMails.Image = Images32.Images["newmail"];
                ButtonMails.Text = Program.Lang.ReadString("FrmMain", "btnMailNotificationsNewMail", "!!!") + newMails.ToString();
            }
            else
            {
                ButtonMails.Image = null;
                ButtonMails.Text = Program.Lang.ReadString("FrmMain", "btnMailNotificationsNoMail", "!!!");
            }
        }

        #region KryptonButtons

        private void HideCompaniesButton()
        {
            if (this.Visible)
            {
                if (ButtonCompanies.Visible)
                {
                    ButtonCompanies.Enabled = false;
                    ButtonCompanies.Visible = false;

                    if (!ButtonCompanies.Visible)
                    {
                        ButtonDepartments.Location = new System.Drawing.Point(ButtonDepartments.Location.X - ButtonCompanies.Width, ButtonDepartments.Location.Y);
                        GroupStructure.Width = GroupStructure.Width - ButtonCompanies.Width;
                        GroupPrint.Location = new System.Drawing.Point(GroupPrint.Location.X - ButtonCompanies.Width, GroupPrint.Location.Y);
						GroupTransfer.Location = new System.Drawing.Point(GroupPrint.Location.X + GroupPrint.Width + 2, GroupTransfer.Location.Y);
						GroupOptions.Location = new System.Drawing.Point(GroupTransfer.Location.X + GroupTransfer.Width + 2, GroupOptions.Location.Y);
                        GroupView.Location = new System.Drawing.Point(GroupOptions.Location.X + GroupOptions.Width + 2, GroupView.Location.Y);

                    }
                }
            }


        }

        private void ShowCompaniesButton()
        {
            if (this.Visible)
            {
                if (!ButtonCompanies.Visible)
                {
                    ButtonCompanies.Enabled = true;
                    ButtonCompanies.Visible = true;

                    if (ButtonCompanies.Visible)
                    {
                        ButtonDepartments.Location = new System.Drawing.Point(ButtonDepartments.Location.X + ButtonCompanies.Width, ButtonDepartments.Location.Y);
                        GroupStructure.Width = GroupStructure.Width + ButtonCompanies.Width;
                        GroupPrint.Location = new System.Drawing.Point(GroupPrint.Location.X + ButtonCompanies.Width, GroupPrint.Location.Y);
						GroupTransfer.Location = new System.Drawing.Point(GroupPrint.Location.X + GroupPrint.Width + 2, GroupTransfer.Location.Y);
						GroupOptions.Location = new System.Drawing.Point(GroupTransfer.Location.X + GroupTransfer.Width, GroupOptions.Location.Y);
                        GroupView.Location = new System.Drawing.Point(GroupView.Location.X + ButtonCompanies.Width, GroupView.Location.Y);

                    }
                }
            }
        }

        #endregion // kryptonButtons



        internal string SelectedDepartment()
        {
            if (Dgv.ActualView == PAT.Dane.Views.DeviceView && ComboBoxDepartments.Text.Length > 0)
                return ComboBoxDepartments.Text;
            if (Dgv.ActualView == PAT.Dane.Views.InspectionsView && ComboboxDepartments2.Text.Length > 0)
                return ComboboxDepartments2.Text;
 
            return null;
        }

        private void onComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            HideComboBoxDropDown((ComboBox)sender);
        }

        private void HideComboBoxDropDown(ComboBox comboBox)
        {
            comboBox.DroppedDown = false;
        }

        private void UpdateProgram()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                About.About.RunFrmUpdate(Program.Language, Program.ProgramType, Program.Version);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            this.Cursor = Cursors.Default;
        }

        private void onCheckTestDate_CheckedChanged(object sender, EventArgs e)
        {
            TestStartDate.Enabled = TestEndDate.Enabled = CheckTestDate.Checked;
        }

        private void onCheckNextTestDate_CheckedChanged(object sender, EventArgs e)
        {
            NextTestStartDate2.Enabled = NextTestEndDate2.Enabled = CheckNextTestDate.Checked;
        }

        private void onSelectedTab_Changed(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedTab == tabBaza)
                SwitchTextClientDepartment();
        }

		



        private void onButtonPrintProtocols_Click(object sender, EventArgs e)
        {
            try
            {
                if (Dgv.SelectedRows.Count > 1)
                {
                    List<DataRow> DataRows_measurements = new List<DataRow>();
                    List<PAT.Dane.Measurements> lPAT_measurements = new List<PAT.Dane.Measurements>();

                    for (int i = 0; i < Dgv.SelectedRows.Count; i++)
                    {
                        DeviceInfo deviceInfo = Program.CompanyDatabase.GetNarzedzie(DgvGetSelectedDeviceID(i));
                        if (deviceInfo != null)
                        {
                            PAT.Dane.Measurements PAT_measurements = new PAT.Dane.Measurements(deviceInfo.ID);
                            if (PAT_measurements.DeviceMeasurementsCount(deviceInfo.ID) > 0)
                            {
                                DataRow DataRow_measurements = PAT_measurements.Table.Rows[PAT_measurements.Table.Rows.Count - 1];
                                DataRows_measurements.Add(DataRow_measurements);
                                lPAT_measurements.Add(PAT_measurements);
                            }
                        }
                    }

                    PAT.Raport.FrmPrint frm = new PAT.Raport.FrmPrint(DataRows_measurements, lPAT_measurements);
                    frm.ShowDialog();
                }
                else
                {
                    DeviceInfo deviceInfo = Program.CompanyDatabase.GetNarzedzie(DgvGetSelectedDeviceID());
                    if (deviceInfo != null)
                    {
                        PAT.Dane.Measurements meas = new PAT.Dane.Measurements(deviceInfo.ID);

                        DataRow selectedRow = meas.Table.Rows[meas.Table.Rows.Count - 1];
                        PAT.Raport.FrmPrint frm = new PAT.Raport.FrmPrint(selectedRow, meas.Device);
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }


        private void onButtonPrintBarcodes_Click(object sender, EventArgs e)
        {
            try
            {
                if (Dgv.ActualView == Dane.Views.DeviceView )
                {
                    List<BarCodeGenerator.ClassBarcode> lstBarcodes = new List<BarCodeGenerator.ClassBarcode>();

                    foreach (DataGridViewRow row in Dgv.SelectedRows)
                    {
                        DeviceInfo dinfo = new DeviceInfo();
                        string k_1_ID = row.Cells["NAZk_1_ID"].Value.ToString();
                        if (k_1_ID != null && !string.IsNullOrEmpty(k_1_ID.Trim()))
                        {
                            bool bGetDeviceInfoSucceed = Program.CompanyDatabase.GetDeviceInfo(k_1_ID, out dinfo);
                        }

                        if (string.IsNullOrEmpty(dinfo.BarCode))
                        {
                            this.AutoGenerateBarcodeForDevice(dinfo);
                        }

                        if (!string.IsNullOrEmpty(dinfo.BarCode))
                        {
                            BarCodeGenerator.ClassBarcode bcode = new BarCodeGenerator.ClassBarcode(dinfo.BarCode);

                            if (row.Cells["NAZ_Nazwa"].Value != null)
                            {
                                bcode.Name = row.Cells["NAZ_Nazwa"].Value.ToString();
                            }

                            if (row.Cells["NAZ_NumerSeryjny"].Value != null)
                            {
                                bcode.SN = row.Cells["NAZ_NumerSeryjny"].Value.ToString();
                            }
                            if (row.Cells["LastMeasurementDate"].Value != null)
                            {
                                bcode.LastMeasurementDate = row.Cells["LastMeasurementDate"].Value.ToString().Trim();
                                switch (row.Cells["LastMeasurementResult"].Value as string)
                                {
                                    case "+":
                                        bcode.TestResult = Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextOK", string.Empty);
                                        break;
                                    case "-":
                                        bcode.TestResult = Program.Lang.ReadString("FrmProtocol", "labelFinalResultTextFAIL", string.Empty);
                                        break;
                                }
                            }

                            lstBarcodes.Add(bcode);
                        }
                    }

                    {
                        BarCodeGenerator.FormBarcodes b = new BarCodeGenerator.FormBarcodes(lstBarcodes, Program.Language, this.Icon);
                        b.ShowDialog(this);
                    }

                }
            }
            catch (Exception ex)
            {
               Logger.LogError(ex);
            }
        }
            
        private void AutoGenerateBarcodeForDevice(DeviceInfo dinfo)
        {
            int maxId = Program.CompanyDatabase.GetMaxBarcode();
            ++maxId;
            dinfo.BarCode = maxId.ToString("D7");

            if (!Program.CompanyDatabase.EditDevice(dinfo))
                throw new Exception("Can not auto generate barcode for device with id = " + dinfo.ID);
        }

        private void onDgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.RowIndex < 0)
            {
                string columnName;
                string selectedInspectionId = string.Empty;
                
                try
                {
                    DataGridViewColumn selectedColumn = Dgv.Columns[e.ColumnIndex];

                    if (Dgv.CurrentRow == null)
                    {
                        return;   
                    }

                    int selectedRowIndex = Dgv.CurrentRow.Index;


                    if (Dgv.ActualView == Dane.Views.InspectionsView)
                    {
                        selectedInspectionId = Dgv.SelectedRows[0].Cells["POMk_1_ID"].Value.ToString();
                    }

                    if (Dgv.ActualView == Dane.Views.DeviceView)
                    {    
                        selectedInspectionId = Dgv.SelectedRows[0].Cells["NAZk_1_ID"].Value.ToString();
                    }

                    int.TryParse(selectedInspectionId, out selectedRowIndex);
                    columnName = selectedColumn.DataPropertyName.ToString();

                    SortByColumnName(columnName);
                    SetSelectedRows(selectedRowIndex);
                }
                catch (Exception exc)
                {
                    Logger.LogError(exc);
                }
            }
            if (e.Button == MouseButtons.Right && e.RowIndex > 0)
            {
                if ((Dgv.Rows[e.RowIndex].State & DataGridViewElementStates.Selected) == 0)
                {
                    VisualConfigurator.SelectCellInDataGridView(Dgv, e.RowIndex, e.ColumnIndex);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
