/*
 * Dialog that asks for a starting number between zero and the constructor's maxvalue. The caller
 * may preset od_ktorego_zaczac before showing it, Load copies it into the spinner, and OK copies
 * the chosen value back and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PAT.Raport
{
    public partial class FrmOdKtoregoDrukowac : Form
    {
        /// <summary>
        /// Zawiera numer od ktorego ma sie zaczac drukowanie.
        /// </summary>
        public int od_ktorego_zaczac = 0;

        public FrmOdKtoregoDrukowac(int maxvalue)
        {
           InitializeComponent();
           this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Program.Lang.WczytajAutoDlaKontenera(Controls, true, "FrmPrint");
            // Replaces the designer's maximum of 1000000.
            nUDNumer.Maximum = maxvalue;
        }

        private void rbDrukuj_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog.
            od_ktorego_zaczac = (int)nUDNumer.Value;
            DialogResult = DialogResult.OK;
        }

        private void rbAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void FrmOdKtoregoDrukowac_Load(object sender, EventArgs e)
        {
            // A preset above maxvalue or below zero makes NumericUpDown throw here.
            nUDNumer.Value = od_ktorego_zaczac;
        }

    }
}
