/*
 * Shows one editable protocol title per norm plus a last row for the history title, each read from
 * the Raporty section of the settings with a language-file default. Rows and loadedTitles share
 * indexes: AddRow appends to both, and onButtonOK_Click compares row i with loadedTitles[i], so
 * rows must not be added, removed or reordered between loading and OK. Each row's Tag holds its
 * settings key, and the button column opens FrmProtocolConfig for norm rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PAT
{
    /// <summary>
    /// Opcje protokołów: tytuł protokołu każdej normy i tytuł historii badań (sekcja Raporty
    /// ustawień, czytana przez protokoły i raporty) oraz konfiguracja pól protokołu normy
    /// w FrmProtocolConfig (schematy zapisywane w ustawieniach).
    /// </summary>
    public class FrmOpcjeProtokolow : Form
    {
        /// <summary>
        /// Serves as the settings key and the Tag of the history row, and marks that row as having
        /// no field configuration.
        /// </summary>
        private const string historyTitleKey = "TytulHistorii";

        private System.ComponentModel.IContainer components;
        private DataGridView dgv;
        private DataGridViewTextBoxColumn columnNorma;
        private DataGridViewTextBoxColumn columnTytul;
        private DataGridViewButtonColumn columnKonfiguracja;
        private mRibbon.RibbonPanel ribbonPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private mRibbon.RibbonButton GlassButtonOK;
        private mRibbon.RibbonButton GlassButtonCancel;
        // Titles as read, so that only changed ones are written.
        private List<string> loadedTitles = new List<string>();

        public FrmOpcjeProtokolow()
        {
            InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Column headers are not among the Controls, so each one is looked up by its name with
            // the designer text as fallback.
            Program.Lang.WczytajAutoDlaKontenera(this.Controls, true, this.Name);
            columnNorma.HeaderText = Program.Lang.ReadString(this.Name, "columnNorma", columnNorma.HeaderText);
            columnTytul.HeaderText = Program.Lang.ReadString(this.Name, "columnTytul", columnTytul.HeaderText);
            columnKonfiguracja.HeaderText = Program.Lang.ReadString(this.Name, "columnKonfiguracja", columnKonfiguracja.HeaderText);
            ProgramVisualStyle.SetStyleWindows(this);
            VisualConfigurator.SetDefaultDataGridViewColors(dgv);
            LoadTitles();
        }

        /// <summary>
        /// One row per norm (key = short name) and a last row for the history title.
        /// </summary>
        private void LoadTitles()
        {
            foreach (DataRow row in Program.BazaDane.TableNorms().Rows)
            {
                string norma = row["NOR_ShortName"].ToString();
                // Norms with an empty short name, and N00, get no row.
                if (norma.Length == 0 || norma == "N00")
                    continue;
                // The row shows the full name, but the key is the short name; for a short name A1
                // the default comes from the language key A1default.
                AddRow(norma, row["NOR_Nazwa"].ToString(), Program.Lang.ReadString("Raporty", norma + "default", "!!!"));
            }
            // The history row takes both its shown name and its default title from the same
            // language key.
            AddRow(historyTitleKey, Program.Lang.ReadString("Raporty", "TytulHistoriiDefault", "!!!"), Program.Lang.ReadString("Raporty", "TytulHistoriiDefault", "!!!"));
        }

        private void AddRow(string key, string name, string defaultTitle)
        {
            string title = Program.Settings.ReadString("Raporty", key, defaultTitle);
            // The history row's button cell is left blank; clicks on it still arrive and are
            // filtered out in onDgv_CellContentClick.
            int index = dgv.Rows.Add(name, title, key == historyTitleKey ? string.Empty : "...");
            dgv.Rows[index].Tag = key;
            loadedTitles.Add(title);
        }

        /// <summary>
        /// Field configuration of the row's norm; the schemes are saved by FrmProtocolConfig itself.
        /// </summary>
        private void onDgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and clicks outside the button column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != columnKonfiguracja.Index)
                return;
            string norma = dgv.Rows[e.RowIndex].Tag.ToString();
            if (norma == historyTitleKey)
                return;
            // The norm's current field scheme from the columns setup is handed to the dialog.
            FrmProtocolConfig frm = new FrmProtocolConfig(Program.ColumnsSetup.ReadeSection(norma), norma);
            frm.ShowDialog(this);
            // A form shown with ShowDialog is not disposed on close, so it is disposed here.
            frm.Dispose();
        }

        /// <summary>
        /// Writes the changed titles; an emptied title goes back to the language file's default.
        /// </summary>
        private void onButtonOK_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited so that its typed text is the value read below.
            dgv.EndEdit();
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                string key = dgv.Rows[i].Tag.ToString();
                object value = dgv.Rows[i].Cells[columnTytul.Index].Value;
                string title = value == null ? string.Empty : value.ToString().Trim();
                // Surrounding spaces are trimmed first, so " Title " matches a loaded "Title" and
                // nothing is written.
                if (title.Length == 0)
                    title = Program.Lang.ReadString("Raporty", key == historyTitleKey ? "TytulHistoriiDefault" : key + "default", "!!!");
                // An emptied title is written only if it differs from what was loaded; when the
                // loaded title already was the default, nothing is stored.
                if (title != loadedTitles[i])
                    Program.Settings.WriteString("Raporty", key, title);
            }
            // Setting DialogResult closes the modal form; Cancel closes it through CancelButton
            // without writing anything.
            DialogResult = DialogResult.OK;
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
        /// The buttons flow right to left, so Cancel, added first, sits at the right edge with OK
        /// to its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgv = new DataGridView();
            this.columnNorma = new DataGridViewTextBoxColumn();
            this.columnTytul = new DataGridViewTextBoxColumn();
            this.columnKonfiguracja = new DataGridViewButtonColumn();
            this.ribbonPanel1 = new mRibbon.RibbonPanel(this.components);
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.GlassButtonOK = new mRibbon.RibbonButton();
            this.GlassButtonCancel = new mRibbon.RibbonButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.ribbonPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.Columns.AddRange(new DataGridViewColumn[] { this.columnNorma, this.columnTytul, this.columnKonfiguracja });
            this.dgv.Dock = DockStyle.Fill;
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.CellContentClick += new DataGridViewCellEventHandler(this.onDgv_CellContentClick);
            // 
            // columnNorma
            // 
            this.columnNorma.HeaderText = "Norma";
            this.columnNorma.Name = "columnNorma";
            this.columnNorma.ReadOnly = true;
            this.columnNorma.Width = 180;
            // 
            // columnTytul
            // 
            this.columnTytul.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnTytul.HeaderText = "Tytuł protokołu";
            this.columnTytul.Name = "columnTytul";
            // 
            // columnKonfiguracja
            // 
            this.columnKonfiguracja.HeaderText = "Pola protokołu";
            this.columnKonfiguracja.Name = "columnKonfiguracja";
            this.columnKonfiguracja.Width = 100;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.flowLayoutPanel1);
            this.ribbonPanel1.Dock = DockStyle.Bottom;
            this.ribbonPanel1.Flat = false;
            this.ribbonPanel1.FlatBorder = false;
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Size = new Size(640, 50);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.GlassButtonCancel);
            this.flowLayoutPanel1.Controls.Add(this.GlassButtonOK);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // GlassButtonCancel
            // 
            this.GlassButtonCancel.DialogResult = DialogResult.Cancel;
            this.GlassButtonCancel.IsFlat = true;
            this.GlassButtonCancel.Margin = new Padding(1);
            this.GlassButtonCancel.Name = "GlassButtonCancel";
            this.GlassButtonCancel.Size = new Size(85, 44);
            this.GlassButtonCancel.TabIndex = 1;
            this.GlassButtonCancel.Text = "Anuluj";
            // 
            // GlassButtonOK
            // 
            this.GlassButtonOK.IsFlat = true;
            this.GlassButtonOK.Margin = new Padding(1);
            this.GlassButtonOK.Name = "GlassButtonOK";
            this.GlassButtonOK.Size = new Size(85, 44);
            this.GlassButtonOK.TabIndex = 0;
            this.GlassButtonOK.Text = "OK";
            this.GlassButtonOK.Click += new EventHandler(this.onButtonOK_Click);
            // 
            // FrmOpcjeProtokolow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.GlassButtonCancel;
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.ribbonPanel1);
            this.MinimizeBox = false;
            this.Name = "FrmOpcjeProtokolow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Opcje protokołów";
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
