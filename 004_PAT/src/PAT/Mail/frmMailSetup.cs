/*
 * Edits the mail connection settings: it fills the recipient and sender combo boxes from stored
 * lists, shows the last saved ConnectionSettings, and can run a test send on a BackgroundWorker.
 * While a test runs, DisableControls locks the inputs and buttons and RunWorkerCompleted unlocks
 * them again. OK validates the entered values, saves them to XML and closes the form. Escape and
 * the close button both go through CloseButtonClick, which only asks for cancellation while a test
 * is still running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PAT.Mail
{
    public partial class frmMailSetup : Form
    {
        #region Construnctor

        public frmMailSetup()
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // This runs after InitializeComponent, so the controls it walks through already exist.
            Program.Lang.WczytajAutoDlaKontenera(Controls, true, Name);
            LoadDictionaries();
            // The saved values are written after the lists are filled, so the combo text ends up
            // holding the stored recipient and sender.
            LoadDefaultValues();
            new ExpiredDevicesProcessor();
        }

        private void LoadDictionaries()
        {
            // The lists are cleared first, so loading again does not duplicate entries;
            // SuggestAppend with ListItems completes typed text from these stored entries.
            Recipient.Items.Clear();
            Recipient.Items.AddRange(Program.Dictionaries.DajSlownik("MailTo").ToArray());
            Recipient.AutoCompleteSource = AutoCompleteSource.ListItems;
            Recipient.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

            Sender.Items.Clear();
            Sender.Items.AddRange(Program.Dictionaries.DajSlownik("MailFrom").ToArray());
            Sender.AutoCompleteSource = AutoCompleteSource.ListItems;
            Sender.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        private void LoadDefaultValues()
        {
            var settings = new ConnectionSettings();

            UserName.Text = settings.UserName;
            Password.Text = settings.Password;
            ServerName.Text = settings.ServerName;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
            // which the designer sets to 0..65535.
            ServerPort.Value = settings.ServerPort;
            Recipient.Text = settings.Recipient;
            Sender.Text = settings.Sender;
            UseSSL.Checked = settings.UseSSL;
        }
        #endregion
        #region TestConnection

        private void TestConnection_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a second click
            // during a test is ignored.
            if (BackgroundMailSender.IsBusy)
            {
                return;
            }
            var connectionSettings = CreateConnectionSettings();
            if(connectionSettings.SettingsAreCorrect())
            {
                // Disabling the controls stops any edits or a second test until RunWorkerCompleted
                // enables them again; the OK image is hidden so an old result is not shown.
                DisableControls();
                imgWait.Visible = true;
                imgTestOk.Visible = false;
                // The settings object is handed to the worker, so the background thread reads this
                // copy instead of touching the controls.
                BackgroundMailSender.RunWorkerAsync(connectionSettings);                
            }
            else
                Logger.ShowErrorWindow("ErrorMailSettings");
        }

        private bool TestMail(ConnectionSettings settings)
        {
            // Runs on the worker thread; the bool from Send becomes the worker's result.
            var mail = new Mail(settings);
            return mail.Send();
        }

        private ConnectionSettings CreateConnectionSettings()
        {
            return new ConnectionSettings(UserName.Text, Password.Text, ServerName.Text, ServerPort.Value, Recipient.Text, Sender.Text, UseSSL.Checked);
        }

        #endregion

        #region Closing form

        private void GlassButtonOK_Click(object sender, EventArgs e)
        {
            // Both entries are added to their lists before validation, so they are kept even when
            // the settings are rejected.
            Program.Dictionaries.DodajDoSlownika("MailTo", Recipient.Text);
            Program.Dictionaries.DodajDoSlownika("MailFrom", Sender.Text);
            var connectionSettings = new ConnectionSettings(UserName.Text, Password.Text, ServerName.Text, ServerPort.Value,
                                                                             Recipient.Text, Sender.Text, UseSSL.Checked);
            if (connectionSettings.SettingsAreCorrect())
            {
                // DialogResult is set before Close, so whoever called ShowDialog sees OK.
                DialogResult = DialogResult.OK;
                connectionSettings.SaveSettingsToXML();
                Close();
                Dispose();
            }
            else
            {
                Logger.ShowErrorWindow("ErrorMailSettings");
            }
        }
        private void GlassButtonClose_Click(object sender, EventArgs e)
        {
            CloseButtonClick();
        }

        private void CloseButtonClick()
        {
            // The close button is disabled during a test, but Escape still reaches this method
            // through KeyPreview; in that case the form stays open and the worker is only flagged.
            if(BackgroundMailSender.IsBusy)
            {
                BackgroundMailSender.CancelAsync();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
                Dispose();
            }
        }

        #endregion Closing form
        #region BackgroundMailSender

        /// <summary>
        /// do tylko testo połączenia
        /// </summary>
        private void BackgroundMailSender_DoWork(object sender, DoWorkEventArgs e)
        {
            // The `as` cast yields null if the argument is not a ConnectionSettings.
            var connectionSettings = (e.Argument as ConnectionSettings);
            e.Result = TestMail(connectionSettings);
        }

        private void BackgroundMailSender_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A close request during a test only sets the cancellation flag, and DoWork never
            // reads it, so the send still runs to the end. When it finishes this branch re-enables
            // the controls and hides the wait image.
            if (BackgroundMailSender.CancellationPending)
            {
                EnableControls();
                imgWait.Visible = false;
            }
            else
            {
                // When the test send succeeds the OK image is shown; when it fails the image stays
                // hidden, and in both cases the wait image is removed.
                if ((bool)e.Result) //OK
                {
                    EnableControls();
                    imgWait.Visible = false;
                    imgTestOk.Visible = true;
                }
                else //NOT OK
                {
                    EnableControls();
                    imgWait.Visible = false;
                    imgTestOk.Visible = false;
                }
            }
        }
        #endregion
        private void ButtonDeleteMailTo_Click(object sender, EventArgs e)
        {
            // The combo box itself is passed, under the same key that was used when loading and
            // saving.
            Program.Dictionaries.DeleteTextFromDictionary("MailTo", Recipient);
        }

        private void ButtonDeleteMailFrom_Click(object sender, EventArgs e)
        {
            Program.Dictionaries.DeleteTextFromDictionary("MailFrom", Sender);
        }


        /// <summary>
        /// EnableControls mirrors this list, so both must name the same controls or one would stay
        /// locked after a test.
        /// </summary>
        private void DisableControls()
        {
            Recipient.Enabled = false;
            ButtonDeleteMailTo.Enabled = false;
            Sender.Enabled = false;
            ButtonDeleteMailFrom.Enabled = false;
            ServerName.Enabled = false;
            ServerPort.Enabled = false;
            UseSSL.Enabled = false;
            UserName.Enabled = false;
            Password.Enabled = false;
            GlassButtonOK.Enabled = false;
            TestConnection.Enabled = false;
            GlassButtonClose.Enabled = false;
        }

        private void EnableControls()
        {
            Recipient.Enabled = true;
            ButtonDeleteMailTo.Enabled = true;
            Sender.Enabled = true;
            ButtonDeleteMailFrom.Enabled = true;
            ServerName.Enabled = true;
            ServerPort.Enabled = true;
            UseSSL.Enabled = true;
            UserName.Enabled = true;
            Password.Enabled = true;
            GlassButtonOK.Enabled = true;
            TestConnection.Enabled = true;
            GlassButtonClose.Enabled = true;
        }

        private void frmMailSetup_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape is handled, and it takes the same path as the close button.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    CloseButtonClick();
                    break;
                default:
                    break;
            }
        }
    }
}
