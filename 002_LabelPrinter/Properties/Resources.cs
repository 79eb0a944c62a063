/*
 * Gives three status bitmaps, OK, FAIL and UNKNOWN, from this assembly's embedded resources. A
 * single ResourceManager is created on first request and reused by every getter afterwards.
 */
namespace LabelPrinter.Properties
{
    /// <summary>
    /// The library's images, read from the embedded "LabelPrinter.Properties.Resources".
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // Later lookups use this base name, so it must match the embedded resource set
                    // of this assembly.
                    resourceMan = new global::System.Resources.ResourceManager("LabelPrinter.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap OK
        {
            get
            {
                // Each of the three getters looks up the entry named exactly like the property. A
                // missing entry gives null.
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OK");
            }
        }

        internal static global::System.Drawing.Bitmap FAIL
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FAIL");
            }
        }

        internal static global::System.Drawing.Bitmap UNKNOWN
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("UNKNOWN");
            }
        }
    }
}
