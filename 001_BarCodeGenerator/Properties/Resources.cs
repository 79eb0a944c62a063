/*
 * Gives the library's one embedded bitmap through a ResourceManager that is made on first use and
 * then kept in a static field.
 */
namespace BarCodeGenerator.Properties
{
    /// <summary>
    /// The library's images, read from the embedded "BarCodeGenerator.Properties.Resources".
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
                    // The base name must match an embedded resource set in this assembly. If it
                    // does not, GetObject throws instead of returning null.
                    resourceMan = new global::System.Resources.ResourceManager("BarCodeGenerator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ButtonPrint_Values_Image
        {
            get
            {
                // GetObject returns null when no entry has this name, and the cast passes that
                // null through.
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ButtonPrint_Values_Image");
            }
        }
    }
}
