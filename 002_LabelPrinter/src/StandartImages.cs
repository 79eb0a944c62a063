/*
 * Exposes the resource bitmaps OK, FAIL and UNKNOWN through the static properties TestOK, TestFail
 * and TestUnknown, and each getter reads the matching Resources property on every access.
 */
using LabelPrinter.Properties;

namespace LabelPrinter {
     public static class StandartImages {
          public static System.Drawing.Bitmap TestOK {
               get {
                    return Resources.OK;
               }
          }

          public static System.Drawing.Bitmap TestFail {
               get {
                    return Resources.FAIL;
               }
          }

          public static System.Drawing.Bitmap TestUnknown {
               get {
                    return Resources.UNKNOWN;
               }
          }
     }
}
