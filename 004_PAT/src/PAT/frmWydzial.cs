/*
 * Lists departments from the company database in a read-only grid, with ribbon buttons to add,
 * edit, delete and close, and a search box. After a dialog returns OK, a delete, a checkbox toggle
 * or a search change, the whole table is reloaded through ShowDepartments, which remembers the
 * selected row and rebinds the grid. Each binding then runs CreateColumns to apply captions,
 * visibility and widths from the language file. Keys typed anywhere go to the search box, Escape
 * clears the search or closes the form, and a double-click stores the row's ID in selectedClient
 * and closes the form.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PAT.Dane;

namespace PAT
{
	public partial class FrmWydzial : Form
	{
        /// <summary>
        /// Last table loaded from the database; it is replaced on every reload and bound as the
        /// grid's DataSource.
        /// </summary>
        private DataTable tabela;
        /// <summary>
        /// Company information read once in the constructor and handed to the add dialog; it stays
        /// null when there is no company database.
        /// </summary>
        CompanyInfo firma;
		
		
		public FrmWydzial()
		{
			InitializeComponent();
			this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			Program.Lang.WczytajAutoDlaKontenera(this.Controls,true,this.Name);

            // The title key is the form name plus "_ALT", and "!!!" is shown when the key is
            // missing.
            if(Program.Settings.interfaceWithCompanies) this.Text = Program.Lang.ReadString(this.Name, this.Name + "_ALT", "!!!");

            // Without a company database the grid stays empty, no column setup is hooked and firma
            // is left null.
            if (Program.CompanyDatabase != null)
            {
                // Columns exist only after the DataSource is bound, and Mono makes them again when
                // the grid's handle is made, so captions and widths are set each time a binding completes.
                DgvWydzial.DataBindingComplete += (s, e) => CreateColumns(DgvWydzial);
                ShowDepartments();
                
                //pobierz informacje do wydruków, umieść dane w polu firma >> 
                firma = Program.CompaniesDatabase.GetActualCompanyInformations();

                Text += "";

                VisualConfigurator.SetDefaultDataGridViewColors(DgvWydzial);
            }
		}

        #region Buttons

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            FrmDodajWydzial form = new FrmDodajWydzial();
            form.firma = firma;
            if (form.ShowDialog() == DialogResult.OK)
            {
                ShowDepartments();
            }
        }

        #endregion Buttons


        #region ShowList

        private void ShowDepartments()
        {
            // Empty search text becomes "*", so the database call always receives a non-empty
            // filter.
            if (searchTextBox.Text.Length > 0)
            {
                this.ShowDepartments(searchTextBox.Text.ToString());
            }
            else
            {
                this.ShowDepartments("*");
            }
        }

        private void ShowDepartments(string filter)
        {
            try
            {
                // The current row's position is remembered so that the same position can be
                // selected again after the new table is bound.
                int selectedIndex = -1;
                if (DgvWydzial.CurrentRow != null)
                {
                    selectedIndex = this.DgvWydzial.CurrentRow.Index;
                }

                tabela = Program.CompanyDatabase.GetDepartmentsTable(filter, false); //pobiera wydziały z bazy

                if (tabela != null)
                {
                    this.DgvWydzial.DataSource = tabela; //podpina dane w wyświetlanie

                    // Clamps the position when the list has shrunk: with row 7 selected and only 5
                    // rows left, row 4 is selected; an empty table gives -1 and nothing is
                    // selected.
                    if (selectedIndex >= DgvWydzial.Rows.Count) selectedIndex = DgvWydzial.Rows.Count - 1;
                    if (selectedIndex > -1) VisualConfigurator.SelectCellInDataGridView(DgvWydzial, selectedIndex, "WYD_Enable");
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, and the grid keeps whatever it showed before.
                Logger.LogError("Problem z odświeżeniem danych:");
                Logger.LogError(e);
            }
        }

        private void CreateColumns(DataGridView dgw)
        {
            for (int i = 0; i < dgw.Columns.Count; i++)
            {
                DataGridViewColumn c = dgw.Columns[i];
                // A column is shown only when the "Kolumny" section has visible = True for its
                // name; with the default "False", unlisted columns are hidden.
                if (Program.Lang.langfile.ReadStringExactValue("Kolumny", c.Name, "visible", "False") == "True")
                {
                    // The first two columns keep the centred alignment set on the grid, and later
                    // ones are left-aligned.
                    if (i > 1) c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    c.HeaderText = Program.Lang.langfile.ReadStringExactValue("Kolumny", c.Name, "value", "!!!");
                    // The default weight is 5, and a non-numeric entry makes int.Parse throw.
                    c.FillWeight = int.Parse(Program.Lang.langfile.ReadStringExactValue("Kolumny", c.Name, "fillweight", "5"));
                }
                else
                {
                    c.Visible = false;
                }
                // Every column is set to Fill, so the visible ones share the grid width in
                // proportion to their FillWeight.
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        #endregion   

        private void ribbonButtonClose_Click(object sender, EventArgs e)
        {
            this.CloseForm();
        }

        private void CloseForm()
        {
            this.Close();
            this.Dispose();
        }
        
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            string id = this.GetDepartmentID();
            // GetDepartmentID returns an empty string when no cell is current, so nothing happens
            // without a selection.
            if (id.Trim().Length > 0)
            {
                if (MessageBox.Show(Program.Lang.ReadString("Other", "_EnterDelete", "???")+
                    " \"" + DgvWydzial.Rows[this.DgvWydzial.CurrentCell.RowIndex].Cells["WYD_Nazwa"].Value.ToString() + 
                    "\" ?", Program.Lang.ReadString("Other","_Usuwanie","???"), MessageBoxButtons.YesNo)
                        == DialogResult.Yes)
                {
                    Program.CompanyDatabase.DeleteDepartment(id);
                    ShowDepartments();
                }
            }
        }

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            this.ShowEditDepartmentForm();
        }

        private void ShowEditDepartmentForm()
        {
            string id = this.GetDepartmentID();
            if (id.Trim().Length > 0)
            {
                FrmDodajWydzial form = new FrmDodajWydzial(true, id);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.ShowDepartments();
                }
            }
        }

        private string GetDepartmentID()
        {
            string id = "";
            if (this.DgvWydzial.CurrentCell != null)
            {
                 // The ID comes from the WYDk_1_ID column, which stays in the grid even when
                 // CreateColumns hides it.
                 id = this.DgvWydzial.CurrentRow.Cells["WYDk_1_ID"].Value.ToString();
            }
            return id;
        }


        #region Search

        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            this.FilterDepartmentList(searchTextBox.Text);
        }

        private void FilterDepartmentList(string filter)
        {
            if (string.IsNullOrEmpty(filter)) filter = "*";

            this.ShowDepartments(filter);
        }

        #endregion





        private void DgvWydzial_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on a checkbox column in a data row count, since RowIndex -1 is the
            // header. The grid is read-only, so the new state is the inverse of the cell's value;
            // it is written to the database and then shown by the reload.
            if (DgvWydzial.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex != -1)
            {
                String id = GetDepartmentID();
                Boolean value = !(Boolean)DgvWydzial.Rows[e.RowIndex].Cells[e.ColumnIndex].Value; //pobirz informację o wartości
                Program.CompanyDatabase.ActivateDepartment(id, value); //zmodyfikuj w bazie
                ShowDepartments(); //odświerz listę wydziałów
            }
        }

        private void FrmWydzial_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // A first Escape clears the search, which reloads the full list through
                    // TextChanged, and a second Escape closes the form.
                    if (searchTextBox.Text.Length > 0)
                    {
                        searchTextBox.Clear();
                    }
                    else
                    {
                        this.CloseForm();
                    }
                    break;
                default:
                    break;

            }
        }

        private void FrmWydzial_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview lets the form see every key first. Characters typed outside the search
            // box are appended to it with the caret moved to the end, so typing in the grid starts
            // a search.
            if (!searchTextBox.Focused)
            {
                searchTextBox.Focus();
                searchTextBox.Text += e.KeyChar;
                searchTextBox.SelectionStart = searchTextBox.Text.Length;
            }
        }

        /// <summary>
        /// Stays null unless a row with a non-empty ID is double-clicked; the caller reads it after
        /// the form closes.
        /// </summary>
        internal String selectedClient = null;

        private void DgvWydzial_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row are ignored.
            if (e.RowIndex != -1)
            {
                String id = DgvWydzial.Rows[e.RowIndex].Cells["WYDk_1_ID"].Value.ToString();
                if (!string.IsNullOrEmpty(id)) selectedClient = id;
                this.Close();
                this.Dispose();
            }
        }
	}
}
