using System.Drawing;
using System.Windows.Forms;

namespace PAT
{
    /// <summary>
    /// Start-up window with the program name and version, and a line for the registration text.
    /// It is shown on the splash worker thread, which pumps no messages, so each change repaints
    /// at once.
    /// </summary>
    public class FrmSplash : Form
    {
        Label labelProgram = new Label();
        Label labelText = new Label();

        public FrmSplash(string version)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(400, 150);
            BackColor = ProgramVisualStyle.KolorJasny1;

            labelProgram.Dock = DockStyle.Fill;
            labelProgram.TextAlign = ContentAlignment.MiddleCenter;
            labelProgram.Font = new Font(Font.FontFamily, 16f, FontStyle.Bold);
            labelProgram.Text = Application.ProductName + "\nv. " + version;

            labelText.Dock = DockStyle.Bottom;
            labelText.Height = 40;
            labelText.TextAlign = ContentAlignment.MiddleCenter;

            Controls.Add(labelProgram);
            Controls.Add(labelText);
            VisibleChanged += delegate { if (Visible) Refresh(); };
        }

        public void UpDateText(string text)
        {
            labelText.Text = text;
            Refresh();
        }
    }
}
