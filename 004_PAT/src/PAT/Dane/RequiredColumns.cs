namespace PAT.Dane
{
    /// <summary>
    /// Columns of the meter results grid that must be filled before a device can be added, and the
    /// flags telling that a device or a measurement is not yet in the database.
    /// </summary>
    internal static class RequiredColumns
    {
        internal const string DeviceName = "POM_OpisUrzadenia";
        internal const string DeviceIdentNumber = "POM_NrIdentUrzadenia";
        internal const string MeasurementNorm = "POM_Norma";
        internal const string DeviceIsNotInDatabase = "POM_DevNotInDB";
        internal const string MeasurementIsNotInDatabase = "POM_MeasurementNotInDB";
    }
}
