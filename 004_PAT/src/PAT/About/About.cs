using System;
using System.Windows.Forms;

namespace PAT.About
{
    /// <summary>
    /// Program kinds, the about box and the check for a newer version. The update server cannot be
    /// reached from this build, so every check finds no newer version.
    /// </summary>
    public static class About
    {
        public enum Programs
        {
            PatMobile,
            PATEXPERT,
            PATExpert,
            PatExpertDoubleInspection,
            PATDETEKTOR,
            PATELMONTAZ,
            PAT_806__Mikro,
            PATProfi,
            ePATRC,
            ePATM,
            eTelbetorPat,
            Renlalor,
            PribeNexNowy,
        }

        static bool NewVersionExists(Programs program, string version)
        {
            return false;
        }

        /// <summary>
        /// Calls the given action only when a newer version exists.
        /// </summary>
        public static void CheckExistsNewWersion(Programs program, string version, string lang, Action newVersionFound)
        {
            if (NewVersionExists(program, version))
                newVersionFound();
        }

        /// <summary>
        /// True would ask the caller to close the program for an update; with no newer version it
        /// only says so.
        /// </summary>
        public static bool RunFrmUpdate(string lang, Programs program, string version)
        {
            MessageBox.Show(lang == "EN" ? "No new version is available." : "Brak nowej wersji programu.",
                Application.ProductName + " " + version, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        public static void RunFrmAbout(string lang, Programs program, string version, string regInfo)
        {
            MessageBox.Show(Application.ProductName + Environment.NewLine
                + (lang == "EN" ? "Version " : "Wersja ") + version + Environment.NewLine + Environment.NewLine
                + (lang == "EN" ? "Registered to:" : "Zarejestrowano na:") + Environment.NewLine + regInfo,
                lang == "EN" ? "About" : "O programie", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
