/*
 * Replaces the base form's six visual-inspection rows with rows read from the norm's visual and
 * functional sub-sections of ColumnsSetup. All of these rows are driven by one digit string in
 * POM_MedimCode. Each icon is bound to one digit position, and clicking it rewrites that digit and
 * recalculates the overall result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PAT.Dane
{
    /// <summary>
    /// Protokół norm NU50…NU56. Oględziny i test funkcjonalny to pola podsekcji normy w
    /// ColumnsSetup; ich wyniki są cyframi POM_MedimCode od pozycji 1 (0 nie badano, 1 pozytywny,
    /// 2 negatywny), najpierw oględziny, potem test funkcjonalny, jak w raporcie NU.
    /// </summary>
    class FrmProtocolNU : FrmProtokol
    {
        internal FrmProtocolNU(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            // Called after the base constructor has built the controls. It reaches the override
            // below through the virtual ShowMeasurementInformation.
            ShowProtocol(dane.GetFieldValue("POM_Norma"), infoUrzadzenia);
        }

        protected override int ShowMeasurementInformation(string tytul, DeviceInfo infoUrzadzenia)
        {
            // Added before the base call so the measurements table does not show the raw code as a
            // row.
            hiddenFields.Add("POM_MedimCode");
            base.ShowMeasurementInformation(tytul, infoUrzadzenia);

            string norma = GetValue("POM_Norma");
            List<string> visual = Program.ColumnsSetup.ReadeSection(norma + '/' + Constants.visualSectionName);
            List<string> functional = Program.ColumnsSetup.ReadeSection(norma + '/' + Constants.functionalSectionName);
            // Position 0 is unused, so the length is rows + 1, and PadRight never shortens a
            // string. With 3 visual and 2 functional fields, an empty code becomes "000000", using
            // positions 1 to 5.
            string code = (GetValue("POM_MedimCode") ?? "").PadRight(visual.Count + functional.Count + 1, '0');
            // Stored under the same condition that attaches the click handlers, so the padded code
            // is what the handlers read back.
            if (editMode > EditMode.Preview)
                dane.AddOrEditField("POM_MedimCode", code);

            // Oględziny NU zastępują wiersze oględzin innych norm.
            panel8m.Controls.Clear();
            // The base's six icons went out with the panel's controls. Clearing the list keeps
            // them out of the overall result.
            resultIcons.Clear();
            int top = 3;
            AddCaption(panel8m, 3, top, 700, Program.Lang.ReadString("Raporty", "WynikiOgledzin", "WynikiOgledzin"), true);
            int position = 1;
            foreach (string field in visual)
                top = AddCodeRow(norma, field, code, position++, top + 20);
            top += 22;
            AddCaption(panel8m, 3, top, 700, Program.Lang.ReadString("Raporty", "TestFunkcjonalny", "TestFunkcjonalny"), true);
            foreach (string field in functional)
                top = AddCodeRow(norma, field, code, position++, top + 20);
            // The panel height follows the last row, and CreateMeasurementsTable then places the
            // table below this panel.
            panel8m.Height = top + 24;
            return 0;
        }

        private int AddCodeRow(string norma, string field, string code, int position, int top)
        {
            Label icon = AddIcon(panel8m, 6, top - 2, "NU_" + position);
            // The click handler reads this position to know which digit to change.
            icon.Tag = position;
            resultIcons.Add(icon);
            GetResultIcon(ref icon, CodeValue(code[position]));
            if (editMode > EditMode.Preview)
                icon.Click += new EventHandler(onCodeIcon_Click);
            AddCaption(panel8m, 40, top, 660, Program.Lang.ReadString(norma, field, field), false);
            return top;
        }

        private static string CodeValue(char c)
        {
            return c == '1' ? true.ToString() : c == '2' ? false.ToString() : "";
        }

        /// <summary>Kliknięcie: pozytywny → negatywny → nie badano → pozytywny.</summary>
        private void onCodeIcon_Click(object sender, EventArgs e)
        {
            Label icon = (Label)sender;
            int position = (int)icon.Tag;
            char[] code = GetValue("POM_MedimCode").ToCharArray();
            // Besides the documented cycle, any digit other than '1' or '2' becomes '1'.
            code[position] = code[position] == '1' ? '2' : code[position] == '2' ? '0' : '1';
            dane.AddOrEditField("POM_MedimCode", new string(code));
            GetResultIcon(ref icon, CodeValue(code[position]));
            UpdateOverallResult();
        }
    }
}
