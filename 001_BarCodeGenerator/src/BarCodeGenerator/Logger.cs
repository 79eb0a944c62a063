using System;
using System.Windows.Forms;

namespace BarCodeGenerator
{
    internal class Logger
    {
        /// <summary>
        /// Метод для записи информации об исключении в лог
        /// </summary>
        /// <param name="ex">Исключение</param>
        internal static void LogError(Exception ex)
        {
        }//end LogError
    }//end class Logger
}
