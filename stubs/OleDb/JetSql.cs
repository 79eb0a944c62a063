// Part of the stand-in for System.Data.OleDb over the Jet 4.0 provider: turns the Access SQL that PAT sends into
// SQLite's, and gives SQLite Jet's CDATE, Jet's LIKE and Jet's case-blind text comparison (Polish letters too).
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        internal static void Register()
        {
            SqliteFunction.RegisterFunction(typeof(JetCDate));
            SqliteFunction.RegisterFunction(typeof(JetLike));
            SqliteFunction.RegisterFunction(typeof(JetNoCase));
        }

        // Tokens keep a leading space where the text had white space. Placeholders (?, @name, `@name`)
        // become @p0, @p1, … in order; "text" becomes 'text'; DELETE * FROM loses the *; SELECT [DISTINCT]
        // TOP n gets LIMIT n at its end; COUNTER/INT [NOT NULL] IDENTITY [PRIMARY KEY] becomes an
        // AUTOINCREMENT key (ids never reused); TEXT(n) columns compare without regard to case.
        internal static string Translate(string sql, out int placeholders)
        {
            var t = new List<string>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                int start = i;
                while (i < n && char.IsWhiteSpace(sql[i])) i++;
                if (i == n) break;
                string lead = i > start ? " " : "", tok;
                int b = i;
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '`')
                {
                    var body = new StringBuilder();
                    for (i++; i < n; i++)
                    {
                        if (sql[i] == c && (i + 1 == n || sql[++i] != c)) break;
                        body.Append(sql[i]);
                    }
                    if (i < n && sql[i] == c) i++;
                    string s = body.ToString();
                    tok = c != '`' ? "'" + s.Replace("'", "''") + "'" : s.StartsWith("@") ? "?" : "`" + s + "`";
                }
                else if (c == '@' || char.IsLetterOrDigit(c) || c == '_')
                {
                    for (i++; i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_'); i++) { }
                    tok = c == '@' ? "?" : sql.Substring(b, i - b);
                }
                else tok = sql[i++].ToString();
                t.Add(lead + tok);
            }

            for (int k = 0; k < t.Count; k++)
            {
                string w = Word(t, k);
                if (w == "DELETE" && Word(t, k + 1) == "*") t.RemoveAt(k + 1);
                else if (w == "SELECT")
                {
                    int m = Word(t, k + 1) == "DISTINCT" ? k + 2 : k + 1;
                    if (Word(t, m) != "TOP") continue;
                    string limit = " LIMIT " + t[m + 1].Trim();
                    t.RemoveRange(m, 2);
                    t.Insert(Word(t, t.Count - 1) == ";" ? t.Count - 1 : t.Count, limit);
                }
                else if (w == "COUNTER" || w == "INT" || w == "INTEGER" || w == "LONG")
                {
                    int m = k + 1;
                    if (Word(t, m) == "NOT" && Word(t, m + 1) == "NULL") m += 2;
                    if (Word(t, m++) != "IDENTITY") continue;
                    if (Word(t, m) == "PRIMARY" && Word(t, m + 1) == "KEY") m += 2;
                    t.RemoveRange(k, m - k);
                    t.Insert(k, " INTEGER PRIMARY KEY AUTOINCREMENT");
                }
                else if (w == "TEXT" && Word(t, k + 1) == "(" && Word(t, k + 3) == ")") t.Insert(k + 4, " COLLATE NOCASE");
            }

            placeholders = 0;
            var sb = new StringBuilder();
            foreach (string s in t) sb.Append(s.Trim() == "?" ? s.Replace("?", "@p" + placeholders++) : s);
            return sb.ToString();
        }

        private static string Word(List<string> t, int k) => k < t.Count ? t[k].Trim().ToUpperInvariant() : "";

        private static readonly string[] formats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "dd.MM.yyyy", "dd.MM.yy", "dd/MM/yyyy", "dd/MM/yy", "dd-MM-yy" };

        // A date as stored and compared here: invariant "yyyy-MM-dd HH:mm:ss" text. A parameter's text is
        // read in the current culture first, as the code writes it so; stored text in the formats above
        // first. Empty text gives null; unreadable text fails for a parameter and gives null in CDATE.
        internal static string Date(object value, bool parameter)
        {
            DateTime d;
            if (value is DateTime) d = (DateTime)value;
            else
            {
                string s = Convert.ToString(value).Trim();
                if (s.Length == 0) return null;
                if (!(parameter && DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                    && !DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                    && !DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                {
                    if (parameter) throw new FormatException("'" + s + "' is not a date.");
                    return null;
                }
            }
            return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    [SqliteFunction(Name = "CDATE", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetCDate : SqliteFunction
    {
        public override object Invoke(object[] args) => (object)JetSql.Date(args[0], false) ?? DBNull.Value;
    }

    // value LIKE pattern: % any run, _ any one character, letters of any case alike.
    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class JetLike : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull || args[1] is DBNull) return DBNull.Value;
            string pattern = "^" + Regex.Escape(Convert.ToString(args[0], CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(Convert.ToString(args[1], CultureInfo.InvariantCulture), pattern,
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline) ? 1 : 0;
        }
    }

    // Replaces SQLite's ASCII-only NOCASE: ordered as text of the invariant culture, equal when equal ignoring case.
    [SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
    internal sealed class JetNoCase : SqliteFunction
    {
        public override int Compare(string a, string b)
        {
            int c = string.Compare(a, b, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase);
            return c != 0 ? c : string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
