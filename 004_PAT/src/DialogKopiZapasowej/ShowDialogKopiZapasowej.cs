using System.Windows.Forms;

namespace DialogKopiZapasowej
{
    /// <summary>
    /// Picture shown beside the question; each name is the key of an image in the dialog's list.
    /// </summary>
    public enum DialogKopiZapasowejImage
    {
        Uwaga,
        Pytanie,
        Info,
        Dyskietka,
    }

    public static class ShowDialogKopiZapasowej
    {
        /// <summary>
        /// Asks the question in the dialog's title with three answer buttons. Returns Yes, No or
        /// Cancel.
        /// </summary>
        public static DialogResult ShowDailogKopiZapasowej(string message, string yesText, string noText, string cancelText, DialogKopiZapasowejImage image)
        {
            using (DialogKopiZapasowej dialog = new DialogKopiZapasowej(false))
            {
                dialog.SetCaption(message);
                dialog.SetYesText(yesText);
                dialog.SetNoText(noText);
                dialog.SetCancelText(cancelText);
                dialog.pictureBox1.Image = dialog.imageList1.Images[image.ToString().ToLower()];
                return dialog.ShowDialog();
            }
        }
    }
}
