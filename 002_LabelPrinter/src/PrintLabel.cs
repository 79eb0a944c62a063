/*
 * In-memory label: text lines and bitmaps are appended in order and handed back through ILabel as
 * the same lists, not copies. Later additions or edits by callers therefore show up in what gets
 * printed.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LabelPrinter
{
    public class PrintLabel : ILabel
    {
        private List<string> labelTextLines;
        private List<Bitmap> labelImages;

        public PrintLabel()
        {
            labelTextLines = new List<string>();
            labelImages = new List<Bitmap>();
        }

        public void AddTextLine(string textLine)
        {
            labelTextLines.Add(textLine);
        }

        public void AddImage(Bitmap image)
        {
            labelImages.Add(image);
        }

        public List<string> GetTextLines()
        {
            return labelTextLines;
        }

        public List<Bitmap> GetImages()
        {
            return labelImages;
        }
    }
}
