/*
 * Two label kinds, Pat and Barcode, numbered 0 and 1 by default.
 */
namespace LabelPrinter.Classes
{
    public enum LabelType
    {
        Pat,
        Barcode
    }
}
