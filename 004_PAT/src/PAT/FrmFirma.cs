using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PAT
{
    /// <summary>
    /// Klasa okna wyboru firmy
    /// </summary>
    public partial class FrmFirma : Form
    {
        /// <summary>
        /// Zmienna zawierająca identyfikator dla odnoszącego się do danego wiersza DataGridView
        /// </summary>
        public string ID;

        private bool autostart;
        private string databasesFolder;
        public bool CanCancel = true;

        /// <summary>
        /// Konstruktor klasy <see cref="FrmFirma"/>
        /// </summary>
        /// <param name="Autostart"></param>
        /// <param name="DatabasesFolder"></param>
        public FrmFirma(bool Autostart, string DatabasesFolder)
        {
            autostart = Autostart;
            databasesFolder = DatabasesFolder;

            // Controls are created here, so the localisation and grid setup below must follow this
            // call.
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            ProgramVisualStyle.SetStyleWindows(this);

            Program.Lang.WczytajAutoDlaKontenera(Controls, true, "FrmFirma");

            // The columns are generated from the bound DataTable, and Mono makes them again when
            // the grid's handle is made, so they are configured each time a binding completes.
            GlassDataGridViewFirmy.DataBindingComplete += (s, e) => ConfigureDataGridViewColumns(GlassDataGridViewFirmy);
            RefreshCompanies();
            VisualConfigurator.SetDefaultDataGridViewColors(GlassDataGridViewFirmy);

            if (GlassDataGridViewFirmy.Rows.Count > 0)
            {
                VisualConfigurator.SelectCellInDataGridView(GlassDataGridViewFirmy, SelectApropriateCompanyIndex(), 1);
            }
            // With no rows, the Add button keeps its designer state, enabled whatever the login,
            // so a first company can still be created. Edit and Delete stay disabled.
            if (((DataTable)GlassDataGridViewFirmy.DataSource).Rows.Count > 0)
            {
                GlassButtonDodaj.Enabled = Program.AdminAccoount.LoggedIn;
                GlassButtonEdytuj.Enabled = Program.AdminAccoount.LoggedIn;
                GlassButtonUsun.Enabled = Program.AdminAccoount.LoggedIn;
            }
        }

        /// <summary>
        /// Zwraca <see cref="int"/> będący indeksem wiersza treści w <see cref="GlassDataGridViewFirmy"/>
        /// </summary>
        /// <returns></returns>
        private int SelectApropriateCompanyIndex()
        {
            if (autostart)
            {
                // At startup the first row is always preselected.
                return 0;
            }
            else
            {
                string actualCompanyName = "";
                if (Program.CompaniesDatabase != null)
                {
                    actualCompanyName = Program.CompaniesDatabase.GetActualCompanyInformations().Name;
                }

                for (int i = 0; i < GlassDataGridViewFirmy.Rows.Count; i++)
                {
                    // Column 1 is compared as the company name. Only the cell text is trimmed, and
                    // the comparison is case sensitive. With no companies database the name is
                    // empty, so usually nothing matches and row 0 is used.
                    if (GlassDataGridViewFirmy.Rows[i].Cells[1].Value.ToString().Trim() == actualCompanyName)
                    { return i; }
                }
                return 0;
            }
        }

        /// <summary>
        /// Dodaje nową firmę
        /// </summary>
        private void AddCompany()
        {
            FrmDodajFirma dodajFirma = new FrmDodajFirma();
            if (dodajFirma.ShowDialog() == DialogResult.OK)
            {
                RefreshCompanies();
                SelectLastAddedCompany();
            }
        }

        /// <summary>
        /// Zaznacza ostatnio dodaną firmę
        /// </summary>
        private void SelectLastAddedCompany()
        {
            // The grid's last row in its current order is selected.
            VisualConfigurator.SelectCellOfLastRowInDataGridView(GlassDataGridViewFirmy, 1);
        }

        /// <summary>
        /// Przechwytuje zdarzenie kliknięcia przycisku GlassButtonDodaj
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DodajFirme_Click(object sender, EventArgs e)
        {
            AddCompany();
        }

        /// <summary>
        /// Przechwytuje zdarzenie kliknięcia przycisku GlassButtonUsun
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UsunFirme_Click(object sender, EventArgs e)
        {
            DoOnUsunFirmeClick();
        }

        /// <summary>
        /// Obsługa wywołania event-a kliknięcia przycisku
        /// </summary>
        private void DoOnUsunFirmeClick()
        {
            if (MessageBox.Show(Program.Lang.ReadString("Other", "_EnterDelete", "???")
                + " \"" + GlassDataGridViewFirmy.Rows[GlassDataGridViewFirmy.CurrentCell.RowIndex]
                .Cells["FIR_Nazwa"].Value.ToString() + "\" ?", Program.Lang.ReadString("Other", "_Usuwanie", "???"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                bool wasCompanyDeleted = DeleteCompany(databasesFolder);
                // The buttons are switched off here only when the list became empty. Otherwise the
                // rebinding raises SelectionChanged, which sets them.
                if (wasCompanyDeleted && GlassDataGridViewFirmy.Rows.Count == 0)
                {
                    GlassButtonOK.Enabled = false;
                    GlassButtonEdytuj.Enabled = false;
                    GlassButtonUsun.Enabled = false;

                    // Outside startup, the main window's device and inspection grids are also
                    // reset once no company remains.
                    if (autostart == false)
                    {
                        Program.MainForm.ResetAllDataInDeviceAndInspectionsDataGridView();
                    }
                }
                if (!wasCompanyDeleted)
                {
                    MessageBox.Show(Program.Lang.ReadString("Errors", "CompanyDelete", "Cannot delete this company now"));
                }
            }
        }

        /// <summary>
        /// Usuwa wybraną firmę.
        /// </summary>
        /// <param name="databasesFolder"></param>
        /// <returns></returns>
        private bool DeleteCompany(string databasesFolder)
        {
            try
            {
                // The open company database is closed before the checks, even when the deletion is
                // then refused.
                if (Program.CompanyDatabase != null)
                {
                    Program.CompanyDatabase.Close();
                }

                string companyID = "";
                if (GlassDataGridViewFirmy.SelectedRows.Count > 0)
                {
                    companyID = GlassDataGridViewFirmy.CurrentRow.Cells["FIRk_1_ID"].Value.ToString();
                }

                if (companyID.Length > 0)
                {
                    // The company currently in use is never deleted, and the refusal is reported
                    // as a failure.
                    if (Program.CompanyID == companyID)
                    {
                        return false;
                    }
                    bool wasCompanyDeleted = Program.CompaniesDatabase.DeleteCompany(databasesFolder, companyID);
                    if (wasCompanyDeleted)
                    {
                        // The grid is rebound only after a successful deletion. That rebinding
                        // keeps the selection at the same, clamped position.
                        RefreshCompanies();
                    }

                    if (!wasCompanyDeleted)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                // Any exception is logged and reported to the caller as a failed deletion.
                Logger.LogError(exc);
                return false;
            }
            
        }

        /// <summary>
        /// Odświeża obecnie wyświetlaną listę firm, z uwzględnieniem tekstu wyszukiwania
        /// </summary>
        private void RefreshCompanies()
        {
            // An empty search text is sent as "*". FilterCompanysList uses the same convention, so
            // the two must stay in step.
            if (searchTextBox.Text.Length > 0)
            {
                RefreshCompanies(searchTextBox.Text);
                return;
            }
            RefreshCompanies("*");
        }

        /// <summary>
        /// Odświeża obecnie wyświetlaną listę firm według podanego filtra, zachowując zaznaczony wiersz
        /// </summary>
        private void RefreshCompanies(string filter)
        {
            // The current row index is captured before rebinding, because assigning a new
            // DataSource replaces the rows. The same index is reselected afterwards, so after a
            // filter change it may point at a different company.
            int selectedIndex = -1;
            DataTable dt = Program.CompaniesDatabase.GetCompaniesTable(filter);
            // A null table leaves the grid bound to its previous data.
            if (dt == null)
            { return; }
            try
            {
                if (GlassDataGridViewFirmy.CurrentRow != null)
                {
                    selectedIndex = GlassDataGridViewFirmy.CurrentRow.Index;
                }
                GlassDataGridViewFirmy.DataSource = dt;
                // The old index is clamped to the new row count. For example, index 5 with a new
                // table of 3 rows becomes 2, and an empty table gives -1, which selects nothing.
                if (selectedIndex >= GlassDataGridViewFirmy.Rows.Count)
                {
                    selectedIndex = GlassDataGridViewFirmy.Rows.Count - 1;
                }
                if (selectedIndex > -1)
                {
                    VisualConfigurator.SelectCellInDataGridView(GlassDataGridViewFirmy, selectedIndex, "FIR_Nazwa");
                }
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
            }
        }

        private void ConfigureDataGridViewColumns(DataGridView dgv)
        {
            bool visible = false;
            float weight = 100f;

            foreach (DataGridViewColumn c in dgv.Columns)
            {
                weight = 100f;
                // A column without a setup entry, or with an unparsable value, stays hidden.
                bool.TryParse(Program.ColumnsSetup.ReadStringExactValue("FrmFirma", c.Name, "visible", "False"), out visible);

                if (visible)
                    c.HeaderText = Program.Lang.langfile.ReadStringExactValue("Kolumny", c.Name, "value", "!!!");
                else
                    c.Visible = false;

                // Fill mode overrides the grid's DisplayedCells sizing, and visible columns share
                // the width by FillWeight. For example, weights 100 and 50 split it 2:1.
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                float.TryParse(Program.ColumnsSetup.ReadStringExactValue("FrmFirma", c.Name, "weight", "100"), out weight);
                c.FillWeight = weight;
            }
        }

        /// <summary>
        /// Przechwytuje zdarzenie kliknięcia przycisku GlassButtonOK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlassButtonOK_Click(object sender, EventArgs e)
        {
            ProcessOKbutton();
        }

        /// <summary>
        /// Obsluga wywołania event-a przechwycenia kliknięcia przycisku
        /// </summary>
        private void ProcessOKbutton()
        {
            // Without a current row, OK does nothing and the dialog stays open. ID is assigned
            // only here and in CanAutoOpenCompany.
            if (GlassDataGridViewFirmy.CurrentRow != null)
            {
                ID = GlassDataGridViewFirmy.CurrentRow.Cells["FIRk_1_ID"].Value.ToString();
                // Setting DialogResult closes the modal dialog.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Przechwytuje zdarzenie kliknięcia przycisku GlassButtonCancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlassButtonCancel_Click(object sender, EventArgs e)
        {
            ProcessCancelButton();
        }

        /// <summary>
        /// Obsługa wywołania event-a kliknięcia na przycisk
        /// </summary>
        private void ProcessCancelButton()
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sprawdza czy <see cref="GlassDataGridViewFirmy"/> ma kompletnie jeden wiersz i czy okno jest startowe.
        /// </summary>
        /// <returns></returns>
        public bool CanAutoOpenCompany()
        {
            // This applies only at startup with exactly one row. It also stores that row's ID, so
            // the caller can skip showing the dialog.
            if (GlassDataGridViewFirmy.Rows.Count == 1 && autostart == true)
            {
                ID = GlassDataGridViewFirmy.Rows[0].Cells["FIRk_1_ID"].Value.ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Przechwytuje zdarzenie kliknięcia przycisku GlassButtonEdytuj
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EdytujFirme_Click(object sender, EventArgs e)
        {
            DoOnEdytujFirmeClick();
        }

        /// <summary>
        /// Obsluga wywołania event-a kliknięcia przycisku
        /// </summary>
        private void DoOnEdytujFirmeClick()
        {
            string companyID = "";
            if (GlassDataGridViewFirmy.CurrentRow != null)
            {
                companyID = GlassDataGridViewFirmy.CurrentRow.Cells["FIRk_1_ID"].Value.ToString();
            }
            if (companyID.Length > 0)
            {
                FrmDodajFirma dodajFirma = new FrmDodajFirma(true, companyID);
                if (dodajFirma.ShowDialog() == DialogResult.OK)
                {
                    RefreshCompanies();
                }
            }
        }

        /// <summary>
        /// Przechwytuje zdarzenie CellPainting kontrolki <see cref="GlassDataGridViewFirmy"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlassDataGridViewWydzial_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            ProgramVisualStyle.CellPaintingRibbon(sender, e);
        }

        /// <summary>
        /// Przechwytuje zdarzenie SelectionChanged kontrolki <see cref="GlassDataGridViewFirmy"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlassDataGridViewFirmy_SelectionChanged(object sender, EventArgs e)
        {
            // OK follows whether a row is current. Edit and Delete follow it only for an
            // administrator, and otherwise keep their earlier state.
            GlassButtonOK.Enabled = !(GlassDataGridViewFirmy.CurrentRow == null);
            if (Program.AdminAccoount.LoggedIn)
            {
                GlassButtonUsun.Enabled = GlassButtonEdytuj.Enabled = GlassButtonOK.Enabled;
            }
        }

        /// <summary>
        /// Przechwytuje zdarzenie MouseDoubleClick kontrolki <see cref="GlassDataGridViewFirmy"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlassDataGridViewFirmy_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ProcessOKbutton();
        }

        /// <summary>
        /// Przechwytuje zdarzenie KeyDown kontrolki <see cref="GlassDataGridViewFirmy"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlassDataGridViewFirmy_KeyUp(object sender, KeyEventArgs e)
        {
            // This handler is wired to the grid's KeyDown. With KeyPreview on, the form's KeyDown
            // has already handled Enter, so OK runs twice and sets the same result.
            if (e.KeyCode == Keys.Enter)
            {
                GlassButtonOK_Click(sender, e);
            }
        }

        /// <summary>
        /// Przechwytuje zdarzenie KeyDown okna
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmFirma_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ProcessOKbutton();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ProcessCancelButton();
            }
        }

        /// <summary>
        /// Przechwytuje zdarzenie TextChanged kontrolki <see cref="searchTextBox"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            FilterCompanysList(searchTextBox.Text);
        }

        /// <summary>
        /// Filtruje listę firm według podanego tekstu
        /// </summary>
        /// <param name="filter"></param>
        private void FilterCompanysList(string filter)
        {
            if (String.IsNullOrEmpty(filter))
            {
                filter = "*";
            }
            RefreshCompanies(filter);
        }

        /// <summary>
        /// Przechwytuje zdarzenie KeyPress okna i przenosi wpisywany znak do <see cref="searchTextBox"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmFirma_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A key typed anywhere else moves focus to the search box. The character is appended
            // by hand because this keypress will not reach the box. The TextChanged handler then
            // refilters, and the caret is put at the end.
            if (!searchTextBox.Focused)
            {
                searchTextBox.Focus();
                searchTextBox.Text += e.KeyChar;
                searchTextBox.SelectionStart = searchTextBox.Text.Length;
            }
        }
    }
}
