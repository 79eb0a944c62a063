/*
 * Administrator dialog for the accounts kept by Program.AdminAccoount. Choosing a user in the list
 * fills in the name, the rights and the type, and enables delete and change-type; add becomes
 * available once the name is not blank. Each action calls AdminAccoount and passes the DOPKonta
 * result to the main form's KomunikatLoginu, which reports it. The account type is passed as the
 * combo box index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PAT
{
    /// <summary>
    /// Panel kont dla administratora: dodaje i usuwa konta, zmienia typ konta (0 - Admin, 1 - Pomiarowiec).
    /// </summary>
    public class frmUserPanelcontrol : Form
    {
        private ListBox listBoxUsers;
        private Label labelUserName;
        private TextBox textBoxUserName;
        private Label labelHaslo;
        private TextBox textBoxHaslo;
        private Label labelLicenc;
        private TextBox textBoxLicenc;
        private Label labelTyp;
        private ComboBox comboBoxTyp;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonChangeType;
        private Button buttonClose;

        private void InitializeComponent()
        {
            listBoxUsers = new ListBox { Name = "listBoxUsers", Location = new Point(12, 12), Size = new Size(200, 238) };
            labelUserName = new Label { Name = "labelUserName", Text = "Nazwa", Location = new Point(225, 12), AutoSize = true };
            textBoxUserName = new TextBox { Name = "textBoxUserName", Location = new Point(225, 30), Size = new Size(230, 20) };
            labelHaslo = new Label { Name = "labelHaslo", Text = "Hasło", Location = new Point(225, 58), AutoSize = true };
            textBoxHaslo = new TextBox { Name = "textBoxHaslo", Location = new Point(225, 76), Size = new Size(230, 20), UseSystemPasswordChar = true };
            labelLicenc = new Label { Name = "labelLicenc", Text = "Uprawnienia", Location = new Point(225, 104), AutoSize = true };
            textBoxLicenc = new TextBox { Name = "textBoxLicenc", Location = new Point(225, 122), Size = new Size(230, 20) };
            labelTyp = new Label { Name = "labelTyp", Text = "Typ konta", Location = new Point(225, 150), AutoSize = true };
            comboBoxTyp = new ComboBox { Name = "comboBoxTyp", Location = new Point(225, 168), Size = new Size(230, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            buttonAdd = new Button { Name = "buttonAdd", Text = "Dodaj", Location = new Point(225, 200), Size = new Size(110, 24), Enabled = false };
            buttonDelete = new Button { Name = "buttonDelete", Text = "Usuń", Location = new Point(345, 200), Size = new Size(110, 24), Enabled = false };
            buttonChangeType = new Button { Name = "buttonChangeType", Text = "Zmień typ", Location = new Point(225, 228), Size = new Size(110, 24), Enabled = false };
            buttonClose = new Button { Name = "buttonClose", Text = "Zamknij", Location = new Point(345, 228), Size = new Size(110, 24), DialogResult = DialogResult.OK };

            listBoxUsers.SelectedIndexChanged += onListBoxUsers_SelectedIndexChanged;
            textBoxUserName.TextChanged += onTextBoxUserName_TextChanged;
            buttonAdd.Click += onButtonAdd_Click;
            buttonDelete.Click += onButtonDelete_Click;
            buttonChangeType.Click += onButtonChangeType_Click;

            Controls.AddRange(new Control[] { listBoxUsers, labelUserName, textBoxUserName, labelHaslo, textBoxHaslo, labelLicenc, textBoxLicenc,
                                              labelTyp, comboBoxTyp, buttonAdd, buttonDelete, buttonChangeType, buttonClose });
            CancelButton = buttonClose;
            ClientSize = new Size(467, 264);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmUserPanelcontrol";
            Text = "frmUserPanelcontrol";
        }

        public frmUserPanelcontrol()
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            ProgramVisualStyle.SetStyleWindows(this);
            Program.Lang.WczytajAutoDlaKontenera(Controls, true, Name);
            // Kolejność pozycji odpowiada kodom typu konta w ClassKonta.
            comboBoxTyp.Items.Add(Program.Lang.ReadString(Name, "TypAdmin", "Administrator"));
            comboBoxTyp.Items.Add(Program.Lang.ReadString(Name, "TypPomiarowiec", "Pomiarowiec"));
            // A new account defaults to the second type in the list.
            comboBoxTyp.SelectedIndex = 1;
            LoadUsers();
        }

        private void LoadUsers()
        {
            listBoxUsers.Items.Clear();
            listBoxUsers.Items.AddRange(Program.AdminAccoount.Users.ToArray());
            // After a reload nothing is selected, so delete and change-type stay off until a user
            // is picked again.
            buttonDelete.Enabled = buttonChangeType.Enabled = false;
        }

        private void onListBoxUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection is lost, for example after Items.Clear; the
            // fields then keep their old text.
            string user = listBoxUsers.SelectedItem as string;
            buttonDelete.Enabled = buttonChangeType.Enabled = user != null;
            if (user == null)
                return;
            textBoxUserName.Text = user;
            // No password is loaded for the chosen user, so the box is left empty.
            textBoxHaslo.Text = string.Empty;
            textBoxLicenc.Text = Program.AdminAccoount.LicencjaUsera(user);
            // The stored type is used directly as the combo index, so it must be 0 or 1.
            comboBoxTyp.SelectedIndex = Program.AdminAccoount.GetUserType(user);
        }

        private void onTextBoxUserName_TextChanged(object sender, EventArgs e)
        {
            // A name made only of spaces leaves Add disabled, matching the Trim applied when
            // adding.
            buttonAdd.Enabled = !string.IsNullOrEmpty(textBoxUserName.Text.Trim());
        }

        private void onButtonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                ClassKonta.DOPKonta doo = Program.AdminAccoount.AddUser(textBoxUserName.Text.Trim(), textBoxLicenc.Text, textBoxHaslo.Text, comboBoxTyp.SelectedIndex);
                Program.MainForm.KomunikatLoginu(doo);
                // The list is reloaded only on OK; after any other result, the typed values stay
                // so they can be corrected.
                if (doo == ClassKonta.DOPKonta.OK)
                    LoadUsers();
            }
            catch (Exception exc)
            {
                Logger.LogAndDisplayError(exc);
            }
        }

        private void onButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is set here, because this button is enabled only while a user is
                // selected.
                ClassKonta.DOPKonta doo = Program.AdminAccoount.DeleteUser(listBoxUsers.SelectedItem.ToString());
                Program.MainForm.KomunikatLoginu(doo);
                // Unlike adding, deleting reloads the list whatever the result.
                LoadUsers();
            }
            catch (Exception exc)
            {
                Logger.LogAndDisplayError(exc);
            }
        }

        private void onButtonChangeType_Click(object sender, EventArgs e)
        {
            try
            {
                // The list shows names only, so a type change needs no reload.
                ClassKonta.DOPKonta doo = Program.AdminAccoount.ChangeUserType(listBoxUsers.SelectedItem.ToString(), comboBoxTyp.SelectedIndex);
                Program.MainForm.KomunikatLoginu(doo);
            }
            catch (Exception exc)
            {
                Logger.LogAndDisplayError(exc);
            }
        }
    }
}
