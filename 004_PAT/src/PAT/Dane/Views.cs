namespace PAT.Dane
{
    /// <summary>
    /// What the main window's grid lists: devices or the inspections done on them.
    /// </summary>
    public enum Views
    {
        DeviceView,
        InspectionsView,
    }
}
