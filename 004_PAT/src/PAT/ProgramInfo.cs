/*
 * Holds, in one internal static field, the About.About.Programs entry that identifies this
 * program, here PatMobile.
 */
using System.Windows.Forms;
using System.Resources;
using MeterReader;
using BarCodeGenerator;
using System.Xml.XPath;
using ComponentFactory.Krypton.Toolkit;


namespace PAT
{
    static class ProgramInfo
    {

        #region "Informacje o programie"
        /// <summary>
        /// Nazwa
        /// </summary>
        internal static About.About.Programs Name = About.About.Programs.PatMobile; 
        #endregion
    }
}
