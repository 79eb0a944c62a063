// The RDL 2005 report definition model (namespace of the RDL 2005 schema) that the report
// generators fill and XmlSerializer writes. Written from the schema with only the types and
// elements the code uses; Report, BodyType and ReportItemsType are in VersionInfo.Designer.cs.
// An Items array whose elements share a CLR type names each element in ItemsElementName.
namespace Rdl
{
    using System.Xml.Serialization;

    /// <summary>
    /// Every XmlType in this namespace block points at this one constant, so all the types and the
    /// elements they write share a single namespace.
    /// </summary>
    internal static class Ns
    {
        /// <summary>
        /// The choice enums below use bare member names such as Height. That only works while the
        /// elements and the enums sit in this same namespace. An element in another namespace would
        /// need its enum member written as namespace-colon-name.
        /// </summary>
        public const string Rdl = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
    }

    // Element names of Report, BodyType (elements of the schema, with "##any:" for XmlAnyElement).
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType37
    {
        /// <summary>
        /// The XmlSerializer matches each member to an element of the Items field it identifies by
        /// exact name. A member with no matching element makes the serializer's constructor throw.
        /// Item, mapped to "##any:", stands for an entry written through XmlAnyElement rather than
        /// a named element. The order of members has no effect on the output; the order of the
        /// Items array sets it.
        /// </summary>
        [XmlEnum("##any:")] Item, Author, AutoRefresh, Body, BottomMargin, Classes, Code, CodeModules, CustomProperties,
        DataElementName, DataElementStyle, DataSchema, DataSets, DataSources, DataTransform, Description, EmbeddedImages,
        InteractiveHeight, InteractiveWidth, Language, LeftMargin, PageFooter, PageHeader, PageHeight, PageWidth,
        ReportParameters, RightMargin, TopMargin, Width
    }

    /// <summary>
    /// Same rule as the enum above: every member except Item must spell an element name of the
    /// Items field it identifies exactly.
    /// </summary>
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType30 { [XmlEnum("##any:")] Item, ColumnSpacing, Columns, Height, ReportItems, Style }

    // Elements that Report and ReportItemsType declare but the program never writes.
    [XmlType(Namespace = Ns.Rdl)] public class ChartType { }
    /// <summary>
    /// Having no members, any instance of these types would be written as an empty element under
    /// the name its containing Items attribute gives it.
    /// </summary>
    [XmlType(Namespace = Ns.Rdl)] public class CustomReportItemType { }
    [XmlType(Namespace = Ns.Rdl)] public class ListType { }
    [XmlType(Namespace = Ns.Rdl)] public class ClassesType { }
    [XmlType(Namespace = Ns.Rdl)] public class CustomPropertiesType { }
    [XmlType(Namespace = Ns.Rdl)] public class ReportParametersType { }
    /// <summary>
    /// Without XmlEnum attributes, each value is written as its member name, AttributeNormal or
    /// ElementNormal.
    /// </summary>
    [XmlType(Namespace = Ns.Rdl)] public enum ReportDataElementStyle { AttributeNormal, ElementNormal }

    /// <summary>Border style values (not a schema type): the strings Report.Obramowanie takes.</summary>
    public static class BorderStyleType
    {
        /// <summary>
        /// These are plain strings, so they fit the string-typed Default, Top, Bottom, Left and
        /// Right items of BorderColorStyleWidthType without conversion.
        /// </summary>
        public const string Solid = "Solid";
        /// <summary>
        /// In RDL, None turns a border side off, while Solid draws it.
        /// </summary>
        public const string None = "None";
    }

    // ---- page header/footer, embedded images
    [XmlType(Namespace = Ns.Rdl)]
    public class PageHeaderFooterType
    {
        /// <summary>
        /// PrintOnFirstPage and PrintOnLastPage are both bool, so the runtime type alone cannot
        /// pick the element name; the choice identifier does. Items and ItemsElementName are read
        /// index by index. For example, Items {"1cm", true} with names {Height, PrintOnFirstPage}
        /// writes
        /// &lt;Height&gt;1cm&lt;/Height&gt;&lt;PrintOnFirstPage&gt;true&lt;/PrintOnFirstPage&gt;,
        /// in that order.
        /// </summary>
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Height", typeof(string), DataType = "normalizedString")]
        [XmlElement("PrintOnFirstPage", typeof(bool))]
        [XmlElement("PrintOnLastPage", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        /// <summary>
        /// XmlIgnore keeps this array out of the XML; the serializer only reads it to name each
        /// item. It needs one entry per item. An entry whose element type does not fit its item
        /// makes Serialize throw.
        /// </summary>
        [XmlIgnore] public ItemsChoiceType34[] ItemsElementName;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType34 { ReportItems, Height, PrintOnFirstPage, PrintOnLastPage }

    [XmlType(Namespace = Ns.Rdl)]
    public class EmbeddedImagesType
    {
        /// <summary>
        /// This has XmlElement without XmlArray, so each entry becomes its own EmbeddedImage
        /// element directly inside EmbeddedImages, with no extra wrapper. A null array writes no
        /// children.
        /// </summary>
        [XmlElement("EmbeddedImage")] public EmbeddedImageType[] EmbeddedImage;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class EmbeddedImageType
    {
        /// <summary>
        /// ImageData and MIMEType are both strings, so each needs its name in ItemsElementName. The
        /// serializer applies no encoding to ImageData: the caller's string is written as escaped
        /// text, so it must already be in the form RDL expects (Base64 in the schema).
        /// </summary>
        [XmlElement("ImageData", typeof(string))]
        [XmlElement("MIMEType", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType35[] ItemsElementName;
        /// <summary>
        /// A null Name leaves the attribute out entirely. In RDL an image or background image with
        /// Source Embedded refers to the image by this name.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType35 { ImageData, MIMEType }

    // ---- data sources and data sets
    [XmlType(Namespace = Ns.Rdl)]
    public class DataSourcesType
    {
        [XmlElement("DataSource")] public DataSourceType[] DataSource;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class DataSourceType
    {
        /// <summary>
        /// There is one declared type and no choice identifier, so every item must be a
        /// ConnectionPropertiesType. Any other object makes Serialize throw because its type was
        /// not expected.
        /// </summary>
        [XmlElement("ConnectionProperties", typeof(ConnectionPropertiesType))]
        public object[] Items;
        /// <summary>
        /// This is the name that a query's DataSourceName text refers to in RDL.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class ConnectionPropertiesType
    {
        /// <summary>
        /// Both elements are strings, so the choice identifier is required. The item order here is
        /// the order of the elements in the output.
        /// </summary>
        [XmlElement("ConnectString", typeof(string))]
        [XmlElement("DataProvider", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType[] ItemsElementName;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType { ConnectString, DataProvider }

    [XmlType(Namespace = Ns.Rdl)]
    public class DataSetsType
    {
        [XmlElement("DataSet")] public DataSetType[] DataSet;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class DataSetType
    {
        /// <summary>
        /// Query and Fields have distinct CLR types, so the serializer names each item from its
        /// runtime type and needs no ItemsElementName.
        /// </summary>
        [XmlElement("Query", typeof(QueryType))]
        [XmlElement("Fields", typeof(FieldsType))]
        public object[] Items;
        /// <summary>
        /// A TableType or MatrixType selects this data set by giving the same text in its
        /// DataSetName item.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class QueryType
    {
        /// <summary>
        /// DataSourceName and CommandText are both strings, so ItemsElementName must name each one.
        /// </summary>
        [XmlElement("DataSourceName", typeof(string))]
        [XmlElement("CommandText", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType2[] ItemsElementName;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType2 { DataSourceName, CommandText }

    [XmlType(Namespace = Ns.Rdl)]
    public class FieldsType
    {
        [XmlElement("Field")] public FieldType[] Field;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class FieldType
    {
        /// <summary>
        /// Even with a single element, the choice identifier is declared, so ItemsElementName must
        /// still hold a DataField entry for every item.
        /// </summary>
        [XmlElement("DataField", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType1[] ItemsElementName;
        /// <summary>
        /// In RDL this is the name that expressions use to reach the field, such as
        /// Fields!Name.Value. DataField gives the column name the query returns.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType1 { DataField }

    [XmlType(Namespace = Ns.Rdl)]
    public class FiltersType
    {
        [XmlElement("Filter")] public FilterType[] Filter;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class FilterType
    {
        /// <summary>
        /// The three element types differ, so no choice identifier is needed. The Operator item is
        /// written as the enum member name, so Equal becomes
        /// &lt;Operator&gt;Equal&lt;/Operator&gt;.
        /// </summary>
        [XmlElement("FilterExpression", typeof(string))]
        [XmlElement("Operator", typeof(FilterTypeOperator))]
        [XmlElement("FilterValues", typeof(FilterValuesType))]
        public object[] Items;
    }
    /// <summary>
    /// AnonymousType keeps the enum from becoming a named schema type; its value still goes out as
    /// the member's name.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = Ns.Rdl)]
    public enum FilterTypeOperator { Equal }

    [XmlType(Namespace = Ns.Rdl)]
    public class FilterValuesType
    {
        /// <summary>
        /// Each string becomes a sibling FilterValue element inside FilterValues. A filter with two
        /// accepted values holds two strings here.
        /// </summary>
        [XmlElement("FilterValue")] public string[] FilterValue;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class CodeModulesType
    {
        /// <summary>
        /// Each string becomes its own CodeModule element, in array order.
        /// </summary>
        [XmlElement("CodeModule")] public string[] CodeModule;
    }

    // ---- style
    [XmlType(Namespace = Ns.Rdl)]
    public class StyleType
    {
        /// <summary>
        /// BorderColor, BorderStyle and BorderWidth share one CLR type, and most other style
        /// entries are strings, so only the choice identifier tells them apart. For example, Items
        /// {borderObject, "10pt"} with names {BorderStyle, FontSize} writes the border block first
        /// and then &lt;FontSize&gt;10pt&lt;/FontSize&gt;.
        /// </summary>
        [XmlElement("BackgroundColor", typeof(string))]
        [XmlElement("BackgroundImage", typeof(BackgroundImageType))]
        [XmlElement("BorderColor", typeof(BorderColorStyleWidthType))]
        [XmlElement("BorderStyle", typeof(BorderColorStyleWidthType))]
        [XmlElement("BorderWidth", typeof(BorderColorStyleWidthType))]
        [XmlElement("Color", typeof(string))]
        [XmlElement("FontFamily", typeof(string))]
        [XmlElement("FontSize", typeof(string))]
        [XmlElement("FontStyle", typeof(string))]
        [XmlElement("FontWeight", typeof(string))]
        [XmlElement("PaddingBottom", typeof(string))]
        [XmlElement("PaddingLeft", typeof(string))]
        [XmlElement("PaddingRight", typeof(string))]
        [XmlElement("PaddingTop", typeof(string))]
        [XmlElement("TextAlign", typeof(string))]
        [XmlElement("TextDecoration", typeof(string))]
        [XmlElement("VerticalAlign", typeof(string))]
        [XmlElement("WritingMode", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        /// <summary>
        /// BackgroundImage has a type of its own, but it still needs its entry here, because every
        /// item is named through this array.
        /// </summary>
        [XmlIgnore] public ItemsChoiceType5[] ItemsElementName;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType5
    {
        /// <summary>
        /// These must match the XmlElement names above letter for letter; adding a style element
        /// means adding both an XmlElement and a member here.
        /// </summary>
        BackgroundColor, BackgroundImage, BorderColor, BorderStyle, BorderWidth, Color, FontFamily, FontSize, FontStyle,
        FontWeight, PaddingBottom, PaddingLeft, PaddingRight, PaddingTop, TextAlign, TextDecoration, VerticalAlign, WritingMode
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class BackgroundImageType
    {
        /// <summary>
        /// Source has its own enum type, while Value and MIMEType are both strings. The choice
        /// identifier still needs an entry for every item, Source included.
        /// </summary>
        [XmlElement("Source", typeof(BackgroundImageTypeSource))]
        [XmlElement("Value", typeof(string))]
        [XmlElement("MIMEType", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType4[] ItemsElementName;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType4 { Source, Value, MIMEType }
    /// <summary>
    /// Embedded is the only value. With it, RDL reads Value as the name of an EmbeddedImage in the
    /// report.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = Ns.Rdl)]
    public enum BackgroundImageTypeSource { Embedded }

    [XmlType(Namespace = Ns.Rdl)]
    public class BorderColorStyleWidthType
    {
        /// <summary>
        /// In RDL, Default applies to every side, and a side-specific entry overrides it. For
        /// example, Items {"Solid", "None"} with names {Default, Top} draws all sides solid except
        /// the top.
        /// </summary>
        [XmlElement("Default", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Bottom", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("Right", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType3[] ItemsElementName;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType3 { Default, Top, Bottom, Left, Right }

    [XmlType(Namespace = Ns.Rdl)]
    public class VisibilityType
    {
        /// <summary>
        /// Hidden is typed string, not bool, so it can carry either literal true/false text or an
        /// RDL expression.
        /// </summary>
        [XmlElement("Hidden", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType9[] ItemsElementName;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType9 { Hidden }

    // ---- report items
    [XmlType(Namespace = Ns.Rdl)]
    public class TextboxType
    {
        /// <summary>
        /// Value, Left, Top, Width and Height are all strings, so the positions and the text are
        /// told apart only by ItemsElementName. CanGrow is written as true or false.
        /// </summary>
        [XmlElement("Value", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("CanGrow", typeof(bool))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType14[] ItemsElementName;
        /// <summary>
        /// In RDL, report item names must be unique within the whole report, and a duplicate name
        /// makes the definition invalid.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType14 { Value, Style, CanGrow, Left, Top, Width, Height }

    [XmlType(Namespace = Ns.Rdl)]
    public class RectangleType
    {
        /// <summary>
        /// A rectangle's ReportItems can hold further items, including other rectangles, so the
        /// tree can nest to any depth.
        /// </summary>
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType12[] ItemsElementName;
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType12 { ReportItems, Left, Top, Width, Height, Style, PageBreakAtStart }

    [XmlType(Namespace = Ns.Rdl)]
    public class LineType
    {
        /// <summary>
        /// ZIndex is a uint and is written as a plain decimal number.
        /// </summary>
        [XmlElement("Top", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType11[] ItemsElementName;
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType11 { Top, Height, ZIndex }

    [XmlType(Namespace = Ns.Rdl)]
    public class ImageType
    {
        /// <summary>
        /// How RDL reads Value depends on the Source item. Under External it is a path or URL, and
        /// under Embedded it is the name of an EmbeddedImage.
        /// </summary>
        [XmlElement("Value", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Source", typeof(ImageTypeSource))]
        [XmlElement("Sizing", typeof(ImageTypeSizing))]
        [XmlElement("MIMEType", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType15[] ItemsElementName;
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType15 { Value, Left, Top, Width, Height, Style, Source, Sizing, MIMEType }
    [XmlType(AnonymousType = true, Namespace = Ns.Rdl)]
    public enum ImageTypeSource { External, Embedded }
    /// <summary>
    /// FitProportional is the only sizing written. It scales the picture to the box and keeps its
    /// aspect ratio.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = Ns.Rdl)]
    public enum ImageTypeSizing { FitProportional }

    [XmlType(Namespace = Ns.Rdl)]
    public class SubreportType
    {
        /// <summary>
        /// ReportName is the text RDL uses to locate the subreport definition.
        /// </summary>
        [XmlElement("ReportName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(SubreportTypeDataElementOutput))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType16[] ItemsElementName;
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType16 { ReportName, DataElementOutput, Top, Width, Height, ZIndex }
    [XmlType(AnonymousType = true, Namespace = Ns.Rdl)]
    public enum SubreportTypeDataElementOutput { Auto }

    // ---- table
    [XmlType(Namespace = Ns.Rdl)]
    public class TableType
    {
        /// <summary>
        /// The header, details and footer rows hold cells laid against TableColumns. DataSetName
        /// ties the detail rows to one DataSetType by name.
        /// </summary>
        [XmlElement("TableColumns", typeof(TableColumnsType))]
        [XmlElement("Header", typeof(HeaderType))]
        [XmlElement("Details", typeof(DetailsType))]
        [XmlElement("Footer", typeof(FooterType))]
        [XmlElement("DataSetName", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType21[] ItemsElementName;
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType21 { TableColumns, Header, Details, Footer, DataSetName, Top, Left, Width, PageBreakAtStart, PageBreakAtEnd }

    [XmlType(Namespace = Ns.Rdl)]
    public class TableColumnsType
    {
        /// <summary>
        /// In RDL, the number of TableColumn entries must equal the column positions each row
        /// covers, counting ColSpan.
        /// </summary>
        [XmlElement("TableColumn")] public TableColumnType[] TableColumn;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class TableColumnType
    {
        [XmlElement("Width", typeof(string))] public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class HeaderType
    {
        [XmlElement("TableRows", typeof(TableRowsType))]
        [XmlElement("RepeatOnNewPage", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType20[] ItemsElementName;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType20 { TableRows, RepeatOnNewPage }

    [XmlType(Namespace = Ns.Rdl)]
    public class FooterType
    {
        /// <summary>
        /// There is a single element type and no choice identifier, so every item must be a
        /// TableRowsType. The same applies to DetailsType below.
        /// </summary>
        [XmlElement("TableRows", typeof(TableRowsType))] public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class DetailsType
    {
        [XmlElement("TableRows", typeof(TableRowsType))] public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class TableRowsType
    {
        [XmlElement("TableRow")] public TableRowType[] TableRow;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class TableRowType
    {
        /// <summary>
        /// TableCells and Height differ in CLR type, so each item is named from its runtime type.
        /// </summary>
        [XmlElement("TableCells", typeof(TableCellsType))]
        [XmlElement("Height", typeof(string))]
        public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class TableCellsType
    {
        [XmlElement("TableCell")] public TableCellType[] TableCell;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class TableCellType
    {
        /// <summary>
        /// ColSpan lets one cell cover several columns. With three TableColumns, a row could hold
        /// two cells, the first with ColSpan 2 and the second with none or 1.
        /// </summary>
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("ColSpan", typeof(uint))]
        public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class TableGroupsType
    {
        [XmlElement("TableGroup")] public TableGroupType[] TableGroup;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class TableGroupType
    {
        [XmlElement("Grouping", typeof(GroupingType))] public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class GroupingType
    {
        /// <summary>
        /// GroupExpressions and PageBreakAtEnd have different types, but a choice identifier is
        /// still declared, so ItemsElementName needs an entry per item.
        /// </summary>
        [XmlElement("GroupExpressions", typeof(GroupExpressionsType))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType17[] ItemsElementName;
        /// <summary>
        /// In RDL, a group name must be unique within the report, like an item name.
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType17 { GroupExpressions, PageBreakAtEnd }

    [XmlType(Namespace = Ns.Rdl)]
    public class GroupExpressionsType
    {
        /// <summary>
        /// Each expression becomes a GroupExpression element. RDL groups rows whose values of all
        /// listed expressions are equal.
        /// </summary>
        [XmlElement("GroupExpression")] public string[] GroupExpression;
    }

    // ---- matrix
    [XmlType(Namespace = Ns.Rdl)]
    public class MatrixType
    {
        /// <summary>
        /// Apart from the child blocks, many items are strings (DataSetName and the sizes), so
        /// every item needs its name in ItemsElementName.
        /// </summary>
        [XmlElement("MatrixColumns", typeof(MatrixColumnsType))]
        [XmlElement("DataSetName", typeof(string))]
        [XmlElement("RowGroupings", typeof(RowGroupingsType))]
        [XmlElement("ColumnGroupings", typeof(ColumnGroupingsType))]
        [XmlElement("Corner", typeof(CornerType))]
        [XmlElement("MatrixRows", typeof(MatrixRowsType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlIgnore] public ItemsChoiceType19[] ItemsElementName;
        [XmlAttribute(DataType = "normalizedString")] public string Name;
    }
    [XmlType(Namespace = Ns.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType19
    {
        MatrixColumns, DataSetName, RowGroupings, ColumnGroupings, Corner, MatrixRows, Width, Top, Height, Left,
        PageBreakAtStart, PageBreakAtEnd
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class CornerType
    {
        [XmlElement("ReportItems", typeof(ReportItemsType))] public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class StaticColumnType
    {
        [XmlElement("ReportItems", typeof(ReportItemsType))] public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class MatrixCellType
    {
        [XmlElement("ReportItems", typeof(ReportItemsType))] public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class ColumnGroupingsType
    {
        [XmlElement("ColumnGrouping")] public ColumnGroupingType[] ColumnGrouping;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class RowGroupingsType
    {
        [XmlElement("RowGrouping")] public RowGroupingType[] RowGrouping;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class ColumnGroupingType
    {
        /// <summary>
        /// Height, DynamicColumns and StaticColumns have distinct types. DynamicColumnsRowsType is
        /// shared with RowGroupingType, where it is written under the name DynamicRows instead.
        /// </summary>
        [XmlElement("Height", typeof(string))]
        [XmlElement("DynamicColumns", typeof(DynamicColumnsRowsType))]
        [XmlElement("StaticColumns", typeof(StaticColumnsType))]
        public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class RowGroupingType
    {
        [XmlElement("Width", typeof(string))]
        [XmlElement("DynamicRows", typeof(DynamicColumnsRowsType))]
        public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class DynamicColumnsRowsType
    {
        /// <summary>
        /// Grouping gives the expressions a dynamic row or column repeats over, and ReportItems is
        /// its heading cell.
        /// </summary>
        [XmlElement("Grouping", typeof(GroupingType))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class StaticColumnsType
    {
        [XmlElement("StaticColumn")] public StaticColumnType[] StaticColumn;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class MatrixColumnsType
    {
        /// <summary>
        /// In RDL, the MatrixColumn widths line up with the matrix's data columns in order.
        /// </summary>
        [XmlElement("MatrixColumn")] public MatrixColumnType[] MatrixColumn;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class MatrixColumnType
    {
        [XmlElement("Width", typeof(string))] public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class MatrixRowsType
    {
        [XmlElement("MatrixRow")] public MatrixRowType[] MatrixRow;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class MatrixRowType
    {
        /// <summary>
        /// MatrixCells and Height differ in type, so no choice identifier is needed.
        /// </summary>
        [XmlElement("MatrixCells", typeof(MatrixCellsType))]
        [XmlElement("Height", typeof(string))]
        public object[] Items;
    }

    [XmlType(Namespace = Ns.Rdl)]
    public class MatrixCellsType
    {
        /// <summary>
        /// In RDL, each MatrixRow needs one MatrixCell per MatrixColumn, in the same order.
        /// </summary>
        [XmlElement("MatrixCell")] public MatrixCellType[] MatrixCell;
    }
}
