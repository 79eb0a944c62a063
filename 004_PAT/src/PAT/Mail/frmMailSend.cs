/*
 * Lists the devices that ExpiredDevicesProcessor returns and mails the ticked ones. The
 * constructor builds the grid columns itself, with AutoGenerateColumns off, and then binds the
 * processor's table once a "Send" column has been added to it. Sending takes the ticked rows and
 * groups them by address. Each group becomes one mail whose body comes from CreateBody. After a
 * mail is sent, the processor is handed the grid and that group's row indexes, and then the list
 * is loaded again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace PAT.Mail
{
    /// <summary>
    /// Wykaz urzadzen, ktorym zbliza sie termin badania. Zaznaczone wysyla mailem, jeden mail na adresata:
    /// adres z pola nadzorujacego, a gdy go brak, odbiorca z ustawien. Wyslane znakuje data wyslania.
    /// </summary>
    public class frmMailSend : Form
    {
        // Kolumny widoczne w tabeli i w tresci maila; kolumna 0 to znacznik wysylki.
        private static readonly string[] VisibleColumns = { "Send", "CompanyName", "NAZ_Nazwa", "NAZ_NumerSeryjny", "NAZ_NumerEwidencyjny", "NAZ_DataKolejnegoBadania", "NAZ_Nadzorujacy" };

        private KryptonDataGridView dgv;
        private Panel panelButtons;
        private Button buttonSend;
        private Button buttonClose;
        private ExpiredDevicesProcessor processor;

        private void InitializeComponent()
        {
            dgv = new KryptonDataGridView { Name = "dgv", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                                            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells, AutoGenerateColumns = false };
            panelButtons = new Panel { Name = "panelButtons", Dock = DockStyle.Bottom, Size = new Size(796, 40) };
            buttonSend = new Button { Name = "buttonSend", Text = "Wyślij", Size = new Size(110, 26), Location = new Point(554, 7), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonClose = new Button { Name = "buttonClose", Text = "Zamknij", Size = new Size(110, 26), Location = new Point(674, 7), Anchor = AnchorStyles.Top | AnchorStyles.Right,
                                       DialogResult = DialogResult.Cancel };
            buttonSend.Click += onButtonSend_Click;
            panelButtons.Controls.Add(buttonSend);
            panelButtons.Controls.Add(buttonClose);
            Controls.Add(dgv);
            Controls.Add(panelButtons);
            CancelButton = buttonClose;
            ClientSize = new Size(796, 450);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmMailSend";
            Text = "frmMailSend";
        }

        public frmMailSend()
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            ProgramVisualStyle.SetStyleWindows(this);
            Program.Lang.WczytajAutoDlaKontenera(Controls, true, Name);
            AddColumns();
            LoadDevices();
        }

        private void AddColumns()
        {
            foreach (string name in VisibleColumns)
            {
                // Only the "Send" column can be edited, as a checkbox; every other visible column
                // is read-only text.
                DataGridViewColumn column = name == "Send" ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn { ReadOnly = true };
                column.Name = column.DataPropertyName = name;
                // The header comes from this form's section of the language file, then from the
                // "NarzedziaFrmMain" section, and if neither has it, the column name itself is
                // used.
                column.HeaderText = Program.Lang.ReadString(Name, name, Program.Lang.ReadString("NarzedziaFrmMain", name, name));
                dgv.Columns.Add(column);
            }
            // ExpiredDevicesProcessor szuka firmy i urzadzenia w kolumnach "CompanyID" i "DeviceID".
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "CompanyID", DataPropertyName = "CompanyID", Visible = false });
            // The hidden column named "DeviceID" is bound to the table field "NAZk_1_ID".
            dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "DeviceID", DataPropertyName = "NAZk_1_ID", Visible = false });
            // The "d" format shows the date without its time, and CreateBody reads FormattedValue,
            // so the mail shows the same text.
            dgv.Columns["NAZ_DataKolejnegoBadania"].DefaultCellStyle.Format = "d";
        }

        private void LoadDevices()
        {
            // Each load makes a new processor, so the processor that later marks the rows is
            // always the one that filled the grid.
            processor = new ExpiredDevicesProcessor();
            DataTable devices = processor.ExpiredDevices;
            // With DefaultValue true, the devices start ticked for sending.
            devices.Columns.Add(new DataColumn("Send", typeof(bool)) { DefaultValue = true });
            dgv.DataSource = devices;
        }

        private void onButtonSend_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // This commits a checkbox click that is still being edited before the rows are
                // read.
                dgv.EndEdit();
                ConnectionSettings settings = new ConnectionSettings();
                // adresat -> wiersze tabeli
                Dictionary<string, List<int>> recipients = new Dictionary<string, List<int>>();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // Cells[0] is "Send", because AddColumns adds it first.
                    if (!(bool)row.Cells[0].EditedFormattedValue)
                        continue;
                    string address = Mail.ExtractMailAddress(row.Cells["NAZ_Nadzorujacy"].Value.ToString());
                    if (!Mail.TextIsEmailAddress(address))
                        address = settings.Recipient;
                    if (!recipients.ContainsKey(address))
                        recipients.Add(address, new List<int>());
                    recipients[address].Add(row.Index);
                }

                foreach (KeyValuePair<string, List<int>> recipient in recipients)
                {
                    // The same settings object is reused, with only its Recipient changed before
                    // each mail is built.
                    settings.Recipient = recipient.Key;
                    Mail mail = new Mail(settings) { Body = CreateBody(recipient.Value) };
                    // Rows are marked only for groups whose Send returned true; a failed group
                    // stays unmarked and can be sent again.
                    if (mail.Send())
                        processor.UpdateMailDatesInDatabase(dgv, recipient.Value);
                }
                LoadDevices();
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        // Jedna linia na urzadzenie: naglowki i wartosci widocznych kolumn, nadzorujacy bez adresu email.
        private string CreateBody(List<int> rows)
        {
            string body = string.Empty;
            foreach (int index in rows)
            {
                List<string> fields = new List<string>();
                // The loop starts at 1 to leave the "Send" checkbox out of the mail.
                for (int i = 1; i < VisibleColumns.Length; i++)
                {
                    DataGridViewCell cell = dgv.Rows[index].Cells[VisibleColumns[i]];
                    string value = cell.FormattedValue.ToString();
                    if (VisibleColumns[i] == "NAZ_Nadzorujacy")
                        value = Mail.DeleteEmailFromString(value).Trim(' ', '(', ')', '<', '>');
                    fields.Add(cell.OwningColumn.HeaderText + ": " + value);
                }
                // Fields are joined with ", " and each device ends with "\n", so three devices
                // give three lines.
                body += string.Join(", ", fields) + "\n";
            }
            return body;
        }
    }
}
