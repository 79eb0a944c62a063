/*
 * Contract for turning a list of labels into a printable document.
 */
using System.Collections.Generic;
using System.Drawing.Printing;

namespace LabelPrinter.Classes
{
    interface ILabelsGenerator
    {
        PrintDocument GenerateDocument(IList<ILabel> labelsCollection);
    }
}
