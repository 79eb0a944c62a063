namespace PAT.Dane
{
    /// <summary>
    /// How far a protocol form may be edited; the order matters: modes above Preview can change
    /// results.
    /// </summary>
    public enum EditMode
    {
        ReadOnly,
        Preview,
        OnlyAdditionalInfo,
        FullEdit,
    }
}
