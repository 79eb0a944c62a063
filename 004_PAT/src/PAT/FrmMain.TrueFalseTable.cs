/*
 * Shares one DataTable from LoadTableTrueFalse across all FrmMain instances.
 */
using System.Data;

using System.Windows.Forms;

namespace PAT
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Loaded once, when FrmMain's static fields initialize, before first use.
        /// </summary>
        public static DataTable TrueFalseTable = LoadTableTrueFalse();

    }
}
