/*
 * Label content: ordered text lines and images to draw.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LabelPrinter
{
    public interface ILabel
    {
        List<string> GetTextLines();

        List<Bitmap> GetImages();
    }
}
