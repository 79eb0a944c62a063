using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PAT
{
    /// <summary>
    /// Common look of the lists and the selection of one row in a grid.
    /// </summary>
    static class VisualConfigurator
    {
        public static void SetDefaultDataGridViewColors(DataGridView dgv)
        {
            ProgramVisualStyle.SetDataGridviewDefaultCellStyle(dgv);
        }

        public static void SetDefaultCheckedListBoxColors(CheckedListBox list)
        {
            list.BackColor = Color.FromArgb(250, 255, 255);
            list.ForeColor = Color.Black;
        }

        /// <summary>
        /// Selects only the given row and makes the given cell current when its column is visible;
        /// a row outside the grid changes nothing.
        /// </summary>
        public static void SelectCellInDataGridView(DataGridView dgv, int row, int column)
        {
            if (row < 0 || row >= dgv.Rows.Count)
                return;
            dgv.ClearSelection();
            // A hidden column cannot hold the current cell: the row's first shown cell does.
            DataGridViewColumn shown = column >= 0 && column < dgv.Columns.Count && dgv.Columns[column].Visible ? dgv.Columns[column] : dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
            if (shown != null)
                dgv.CurrentCell = dgv.Rows[row].Cells[shown.Index];
            dgv.Rows[row].Selected = true;
        }

        public static void SelectCellInDataGridView(DataGridView dgv, int row, string columnName)
        {
            SelectCellInDataGridView(dgv, row, dgv.Columns.Contains(columnName) ? dgv.Columns[columnName].Index : -1);
        }

        public static void SelectCellOfLastRowInDataGridView(DataGridView dgv, int column)
        {
            SelectCellInDataGridView(dgv, dgv.Rows.Count - 1, column);
        }
    }
}
