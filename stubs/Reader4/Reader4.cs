// Stand-in for the Sonel meter reader library Reader4: only its meter settings dialog, as a plain
// dialog naming the meter, with a button that closes it.
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Reader4.ReaderForm
{
    public enum MeterTyp { Mpi3 }
}

namespace Reader4.Konfiguracja
{
    public class frmKonfiguracja : Form
    {
        public frmKonfiguracja(KryptonManager manager, string language, object settings, Reader4.ReaderForm.MeterTyp meter)
        {
            Text = meter.ToString().ToUpper();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(260, 90);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(170, 55) };
            Controls.Add(new Label { Text = Text, AutoSize = true, Location = new Point(12, 15) });
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;
        }
    }
}
