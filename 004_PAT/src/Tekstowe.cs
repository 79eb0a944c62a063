using System;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data;

public class Tekstowe
{
    public static char GetCharFromKeyEventArgs(KeyEventArgs aa)
    {
        // Shift off lowers the character, so letter keys give lower case by default.
        char c = GetCharFromKeys(aa.KeyData);
        if (aa.Shift == false)
            c = char.ToLower(c);
        return c;
    }

    public static char GetCharFromKeys(Keys keyData)
    {
        // since Keys is defined with FlagsAttribute and have values like Shift = 65536
        // they are no longer castable to chars! Fix it with a switch and adding cases as needed
        // since the ~60 cases where Keys and Char are a 1:1 match are ignored.
        char result;
        switch (keyData)
        {
            case Keys.Shift | Keys.OemQuestion: result = '?'; break;
            case Keys.Divide:
            case Keys.OemQuestion: result = '/'; break;
            case Keys.Add:
            case Keys.Oemplus: result = '+'; break;
            case Keys.Subtract:
            case Keys.OemMinus: result = '-'; break;
            case Keys.Decimal:
            // Both the numpad decimal and comma keys give the first character of the culture's
            // currency decimal separator.
            case Keys.Oemcomma: result = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0]; break;
            case Keys.F2: result = (char)(0); break;
            default:
                // fix NumPad0(96)..NumPad9(105)
                if (((int)keyData >= 96) && ((int)keyData <= 105))  // NumPad0 and NumPad9
                    result = (char)((int)keyData - 48); // NumPad0 and '0' are 48 apart
                else
                    result = (char)keyData;
                break;
        }
        return result;
    }

    public static string CalculateMD5(string text)
    {
        MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(text);
        bs = x.ComputeHash(bs);
        System.Text.StringBuilder s = new System.Text.StringBuilder();
        foreach (byte b in bs)
        {
            s.Append(b.ToString("x2").ToLower());
        }
        return s.ToString();
    }

    public static string DajWyraz(string s, int nrw, char sep)
    {
        // Wrapping in separators makes word n lie between separator n and n+1; for "a;b;c", n=2
        // gives "b".
        s = sep + s + sep;
        int start = SearchForSeparator(s, sep, 0, nrw);
        int end = SearchForSeparator(s, sep, start + 1, 1);
        // A zero result means the closing separator was not found, which happens when nrw exceeds
        // the word count.
        if (end == 0)
            return string.Empty;
        return s.Substring(start + 1, end - start - 1);
    }

    private static int SearchForSeparator(string s, char sep, int start, int nr_sep)
    {
        int cnt = 0;
        for (int i = start; i < s.Length; ++i)
        {
            if (s[i] == sep)
            {
                ++cnt;
                if (cnt == nr_sep)
                    return i;
            }
        }
        return 0;
    }

    public static int DajLiczbeWyrazow(string s, char sep)
    {
        int cnt = 0;
        // sprawdzam czy tekst jest pusty
        if (s == null)
            return 0;
        if (s == "")
            return 0;
        // sprawdzam ile jest separatorów w naszej wypowiedzi
        for (int i = 1; i < s.Length; ++i)
        {
            if (s[i] == sep)
            {
                ++cnt;
            }
        }
        // w przypadku wyrazu bez separatora na końcu, doliczam last jeszcze jeden.
        if (s[s.Length - 1] != sep)
        {
            ++cnt;
        }
        return cnt;
    }
}
