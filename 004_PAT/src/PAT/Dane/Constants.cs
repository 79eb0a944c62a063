namespace PAT.Dane
{
    internal static class Constants
    {
        /// <summary>
        /// Short names of the extra protocols are this prefix and their number, e.g. "NU53".
        /// </summary>
        internal const string VeldatecProtocolsPrerix = "NU";
        /// <summary>
        /// Sub-sections of a norm's section in ColumnsSetup.xml listing its visual inspection and
        /// functional test fields.
        /// </summary>
        internal const string visualSectionName = "visual";
        internal const string functionalSectionName = "functional";
    }
}
