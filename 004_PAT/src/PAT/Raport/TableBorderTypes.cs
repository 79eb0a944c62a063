namespace PAT.Raport
{
    /// <summary>
    /// Border values for the sides of a table cell, as Report.Obramowanie and the border widths of
    /// a style take them.
    /// </summary>
    public static class TableTopBorderType { public const string Solid = "Solid", None = "None"; }
    public static class TableBottomBorderType { public const string Solid = "Solid", None = "None"; }
    public static class TableLeftBorderType { public const string Solid = "Solid", None = "None"; }
    public static class TableRightBorderType { public const string Solid = "Solid", None = "None"; }
    public static class TableBorderThicknessType { public const string pt2 = "2pt", pt4 = "4pt"; }
}
