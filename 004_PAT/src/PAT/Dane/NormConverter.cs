/*
 * Moves a grid row's measurement values between the "N14" and "N15" field layouts and writes the
 * changes through `ResultsParser.UpdateMeasurement`, keyed by the row's `WYNk_1_ID` cell.
 * `Convert` acts only for the pairs N14→N15 and N15→N14; any other combination, including the same
 * norm twice, does nothing. Each direction copies one value to its new field, moves the two
 * insulation values only when both are present, and then clears the old fields.
 */
using System;
using System.Windows.Forms;

namespace PAT.Dane
{
    class NormConverter
    {
        private ResultsParser _parser;

        public NormConverter(ResultsParser resultsParser)
        {
            this._parser = resultsParser;
        }

        public void Convert(DataGridViewRow row, string oldNorm, string newNorm)
        {
            switch (oldNorm)
            {
                case "N14":
                    switch (newNorm)
                    {
                        case "N15":
                            ConvertN14ToN15(row);
                            return;
                    }
                    break;
                case "N15":
                    switch (newNorm)
                    {
                        case "N14":
                            ConvertN15ToN14(row);
                            return;
                    }
                    break;
            }
        }

        private void ConvertN14ToN15(DataGridViewRow row)
        {
            // All three values are captured from the grid before any update is made, so later
            // writes cannot change what is copied.
            string POM_WO_INNE = row.Cells["POM_MW_RLN"].Value.ToString();
            string POM_MW_RISO = row.Cells["POM_MW_InsulationTestProbe"].Value.ToString();
            string POM_GW_RISO = row.Cells["POM_GW_InsulationTestProbe"].Value.ToString();

            _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_WO_INNE", POM_WO_INNE);

            // The insulation values move only as a pair. If either is empty, both stay in their
            // N14 fields and the RISO fields are left untouched.
            if (POM_MW_RISO != "" && POM_GW_RISO != "")
            {
                _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_MW_RISO", POM_MW_RISO);
                _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_GW_RISO", POM_GW_RISO);

                _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_MW_InsulationTestProbe", "");
                _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_GW_InsulationTestProbe", "");
            }

            // The old field is cleared last, after its value was already copied to `POM_WO_INNE`
            // above.
            _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_MW_RLN", "");
        }

        /// <summary>
        /// Mirror of `ConvertN14ToN15`: `POM_WO_INNE` goes back to `POM_MW_RLN`, and the RISO pair
        /// goes back to the test-probe fields, again only when both values are non-empty.
        /// </summary>
        private void ConvertN15ToN14(DataGridViewRow row)
        {
            string POM_MW_RLN = row.Cells["POM_WO_INNE"].Value.ToString();
            string POM_MW_RISO = row.Cells["POM_MW_RISO"].Value.ToString();
            string POM_GW_RISO = row.Cells["POM_GW_RISO"].Value.ToString();

            _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_MW_RLN", POM_MW_RLN);

            if (POM_MW_RISO != "" && POM_GW_RISO != "")
            {
                _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_MW_InsulationTestProbe", POM_MW_RISO);
                _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_GW_InsulationTestProbe", POM_GW_RISO);

                _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_MW_RISO", string.Empty);
                _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_GW_RISO", "");
            }

            _parser.UpdateMeasurement(row.Cells["WYNk_1_ID"].Value.ToString(), "POM_WO_INNE", "");
        }
    }
}
