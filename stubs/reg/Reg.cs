// Stand-in for the registration component "reg" (the program's licence check). It holds no key
// and accepts none: every check refuses, so the program runs in its demo mode. Nothing here throws.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace reg
{
    public class Reg
    {
        string language = "";

        /// <summary>
        /// Identifies this computer.
        /// </summary>
        public string a8()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// The product code of a program kind.
        /// </summary>
        public string a5(uint code)
        {
            return code.ToString("X4");
        }

        /// <summary>
        /// Starts a session: the call hash is made from the computer, product and version.
        /// </summary>
        public void a1_fast(string computer, string lang, string product, uint code, string version, ref string hash)
        {
            language = lang ?? "";
            hash = Hash(computer + "|" + product + "|" + code + "|" + version);
        }

        /// <summary>
        /// Moves the session on by one call.
        /// </summary>
        public void a7(ref string hash, ref int number)
        {
            number++;
            hash = Hash(hash + "|" + number);
        }

        /// <summary>
        /// The registration window: no key can be entered, registration is refused.
        /// </summary>
        public void a2(string hash)
        {
            MessageBox.Show(language == "EN"
                ? "Registration is not available. The program runs in demo mode."
                : "Rejestracja jest niedostępna. Program działa w trybie demonstracyjnym.",
                "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Whether the program is registered: never.
        /// </summary>
        public bool a3(string hash)
        {
            return false;
        }

        /// <summary>
        /// The registration data; there is none.
        /// </summary>
        public string a4(string hash)
        {
            return string.Empty;
        }

        static string Hash(string text)
        {
            using (SHA1 sha = SHA1.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }
    }
}
