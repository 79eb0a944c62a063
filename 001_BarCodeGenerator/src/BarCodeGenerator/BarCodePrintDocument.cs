/*
 * Declares a PrintDocument subclass that adds no members of its own.
 */
using System.Drawing.Printing;

namespace BarCodeGenerator
{
    class BarCodePrintDocument : PrintDocument
    {
    }
}
