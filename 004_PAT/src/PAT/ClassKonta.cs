/*
 * Manages user accounts stored in user.xml in the working directory, through a Napisy object
 * created in the constructor. Each account is a set of fields (UserName, Licenc, UserPassword,
 * UserTyp, CRC) sharing one key such as user1. Passwords and account types are stored as MD5 hex
 * strings. CRC is an MD5 over the other fields, and most reads and changes recompute it first,
 * rejecting a record edited outside this class. LogIn sets the login state held in instance
 * fields, and the changing methods check it; most require a logged-in admin (type 0). Changes go
 * into the Napisy object and reach disk when AddUsersFromXls or Dispose calls Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using ExcelLibrary.SpreadSheet;

namespace PAT
{
    /// <summary>
    /// Implements IDisposable so that disposing the instance saves the account file.
    /// </summary>
    public class ClassKonta : IDisposable
    {
        /// <summary>
        /// Display names of all accounts, rebuilt from the file after each add, delete or rename;
        /// names read as empty are skipped.
        /// </summary>
        private List<string> users = new List<string>();
        public List<string> Users { get { return users; } }
        /// <summary>
        /// All account data is read and written through this object, which is opened on user.xml in
        /// the constructor.
        /// </summary>
        private Napisy fileUserXml;
        private string loggedUser;
        public string LoggedUser { get { return loggedUser; } }
        private string userRights;
        public string UserRights { get { return userRights; } }
        /// <summary>
        /// -1 when nobody is logged in, 0 for ADMIN, 1 for POMIAROWIEC, as decoded from the stored
        /// type hash by LogIn.
        /// </summary>
        private int userType;
        public int UserType { get { return userType; } }
        private bool loggedIn;
        public bool LoggedIn { get { return loggedIn; } }

        public ClassKonta()
        {
            fileUserXml = new Napisy(Program.WorkingDirectory + "\\user.xml", true);
            userType = -1;
            loggedUser = "";
            loggedIn = false;
            // An empty account file puts the instance straight into admin mode with an empty user
            // name. This lets the first accounts be added through AddUser, whose admin check would
            // otherwise fail.
            List<string> sections = fileUserXml.ReadeSection("UserName");
            if (sections.Count == 0)
            {
                loggedIn = true;
                userType = 0;
                loggedUser = "";
            }

            foreach (string s in sections)
            {
                string name = fileUserXml.ReadString("UserName", s, "");
                if(!string.IsNullOrEmpty(name))
                    users.Add(name);
            }

            // With exactly one account, an automatic login with an empty password is tried and its
            // result is ignored. LogIn succeeds only if that account's stored hash is the MD5 of
            // an empty string.
            if (sections.Count == 1)
            {
                //brak hasła dla admina
                string n = fileUserXml.ReadString("UserName", sections[0], "");
                if (!string.IsNullOrEmpty(n))
                {
                    // When Program.ProgramName equals this name, no automatic login happens and
                    // the instance stays logged out.
                    if (Program.ProgramName != "Telbetor Pat")
                        LogIn(n, "");
                }
            }
        }
        /// <summary>
        /// Maps 0 to ADMIN and every other code, including negatives, to POMIAROWIEC. UserTyp
        /// stores the MD5 of the result, so LogIn and GetUserType compare against hashes of these
        /// two strings.
        /// </summary>
        private string AccountType(int TypeCode)
        {
            switch (TypeCode)
            {
                case 0:
                    return "ADMIN";
                case 1:
                    return "POMIAROWIEC";
                default:
                    return "POMIAROWIEC";
            }
        }
        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters, two per byte. These
        /// strings are compared for equality throughout the class, so changing the format would
        /// make every stored password, type and CRC stop matching.
        /// </summary>
        private string EncodeMD5(string tekst)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] tablica = UTF8Encoding.UTF8.GetBytes(tekst);
            tablica = md5.ComputeHash(tablica);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in tablica)
            {
                sb.Append(b.ToString("x2").ToLower());
            }
            return sb.ToString();
        }
        /// <summary>
        /// Scans the entry keys under UserName and returns the first key whose stored name equals
        /// userName exactly, or an empty string when none does. Callers treat the empty string as
        /// an unknown user, and with duplicate names the first key wins.
        /// </summary>
        private string GetTags(string userName)
        {
            List<string> sections = fileUserXml.ReadeSection("UserName");
            string tags = string.Empty;
            for (int i = 0; i < sections.Count; i++)
            {
                if (userName == fileUserXml.ReadString("UserName", sections[i], ""))
                {
                    tags = sections[i];
                    break;
                }
            }
            return tags;
        }
        /// <summary>
        /// Result codes of the account operations; DeleteUser returns Brak, not NoAcces, when the
        /// caller lacks admin rights.
        /// </summary>
        public enum DOPKonta
        {
            OK = 0,
            CRC = 1,
            Brak = 2,
            Except = 3,
            NoAcces = 4,
            NameExist = 5,
        }

        /// <summary>
        /// Zalogowanie użytkownika
        /// </summary>
        public DOPKonta LogIn(string user, string haslo)
        {
            string tags = GetTags(user);
            if (tags != "")
            {
                string redHaslo = fileUserXml.ReadString("UserPassword", tags, "");
                string redlicencja = fileUserXml.ReadString("Licenc", tags, "");
                string redTyp = fileUserXml.ReadString("UserTyp", tags, "");
                // The integrity value is the MD5 of "CRC" followed by the stored password hash,
                // the plain user name, the stored type hash and the licence text. Every method
                // that changes one of these fields must rewrite CRC too, or the next LogIn returns
                // CRC.
                string redCRC = EncodeMD5("CRC" + redHaslo + user + redTyp + redlicencja);
                string currCRC = fileUserXml.ReadString("CRC", tags, "");
                // The record is checked before the password, so a tampered record reports CRC even
                // when the password is right.
                if (redCRC != currCRC)
                {
                    loggedIn = false;
                    userType = -1;
                    loggedUser = "";
                    userRights = "";
                    return DOPKonta.CRC;
                }
                if (redHaslo == EncodeMD5(haslo))
                {
                    // The type is stored only as a hash, so it is recognised by hashing both known
                    // type names; a hash matching neither returns CRC.
                    if (redTyp == EncodeMD5(AccountType(0)))
                        userType = 0;
                    else if (redTyp == EncodeMD5(AccountType(1)))
                        userType = 1;
                    else
                        return DOPKonta.CRC;
                    loggedUser = user;
                    loggedIn = true;
                    userRights = redlicencja;
                    return DOPKonta.OK;
                }
                else
                {
                    loggedIn = false;
                    userType = -1;
                    loggedUser = "";
                    userRights = "";
                    return DOPKonta.NoAcces;
                }
            }
            else
            {
                loggedIn = false;
                userType = -1;
                loggedUser = "";
                userRights = "";
                return DOPKonta.Brak;
            }
        }
        /// <summary>
        /// Wylogowanie użytkownika
        /// </summary>
        public void Logout()
        {
            // Resets the session to the logged-out values a failed LogIn sets, apart from
            // userRights, which keeps its value.
            loggedIn = false;
            loggedUser = "";
            userType = -1;
        }
        /// <summary>
        /// Dodaje użytkowników z pliku xls np.
        /// Imię	Nazwisko	Login	Hasło
        /// Jan         Kowalski Jankowal Jankowal
        /// </summary>
        public void AddUsersFromXls()
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Multiselect = false;
            od.FileName = "";
            od.Filter = "(*.xls)|*.xls";
            if (od.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileInfo f = new FileInfo(od.FileName);
                    // Only the first worksheet of the chosen file is read.
                    Workbook book = Workbook.Load(od.FileName);
                    Worksheet sheet = book.Worksheets[0];
                    List<string> sections = fileUserXml.ReadeSection("UserName");
                    //najpierw Usun wszystkie zapisane konta
                    userType = 0;
                    bool isAdmin = false;
                    // Every account except the one named "-" is deleted; that account is kept and
                    // its presence recorded in isAdmin.
                    foreach (string section in sections)
                    {
                        string tmp = fileUserXml.ReadString("UserName", section, "");
                        if (tmp != "-")
                            DeleteUser(tmp);
                        else
                            isAdmin = true;
                    }
                    // Saved once after the deletions and again after the additions. If a row
                    // throws, the error is only logged, and the deletions and rows added so far
                    // stay in fileUserXml until the next Save.
                    fileUserXml.Save();

                    // Recreates the "-" account as an admin with Permissions "-" and an empty
                    // password when it was absent.
                    if (!isAdmin)
                        AddUser("-", "-", "", 0);
                    //teraz Dodaj konta z pliku xls
                    for (int i = sheet.Cells.FirstRowIndex + 1; i <= sheet.Cells.LastRowIndex; i++)
                    {
                        // The row loop starts one past the first row, treating it as a header. For
                        // a row Jan, Kowalski, Jankowal, Jankowal the account name is "Jan
                        // Kowalski", "Jankowal Jankowal" is passed as the Permissions argument,
                        // and the password argument is empty. An empty login and password give
                        // Permissions "".
                        Row row = sheet.Cells.GetRow(i);
                        string imie = row.GetCell(0).StringValue.Trim(' ');
                        string nazwisko = row.GetCell(1).StringValue.Trim(' ');
                        string login = row.GetCell(2).StringValue.Trim(' ');
                        string haslo = row.GetCell(3).StringValue.Trim(' ');
                        string user = imie + " " + nazwisko;
                        string pass = login + " " + haslo;
                        pass = pass.Trim(' ');
                        AddUser(user, pass, "", 1);
                    }
                    fileUserXml.Save();
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            }
        }
        /// <summary>
        /// Dodaje użytkownika do systemu
        /// </summary>
        /// <param name="UserName">Nazwa użytkownika</param>
        /// <param name="Permissions">Uprawnienia</param>
        /// <param name="Pass">Hasło</param>
        /// <param name="Type">Typ konta (admin, pomiarowiec)</param>
        public DOPKonta AddUser(string UserName, string Permissions, string Pass, int Type)
        {
            // The duplicate-name check runs before the rights check, so an existing name returns
            // NameExist even to a caller who could not add accounts.
            string tags = GetTags(UserName);
            if (tags != "")
                return DOPKonta.NameExist;

            if (loggedIn && userType == 0)
            {
                try
                {
                    List<string> sections = fileUserXml.ReadeSection("UserName");
                    tags = "";
                    int i = 0;
                    // Picks the smallest free key among user1, user2 and so on. With user1 and
                    // user3 present, the loop stops at i = 2 and uses user2.
                    while (true)
                    {
                        i++;
                        tags = "user" + i.ToString();
                        if (sections.IndexOf(tags) < 0)
                            break;
                    }

                    fileUserXml.WriteString("UserName", tags, UserName);
                    fileUserXml.WriteString("Licenc", tags, Permissions);
                    string pas = EncodeMD5(Pass);
                    string typ = EncodeMD5(AccountType(Type));
                    fileUserXml.WriteString("UserPassword", tags, pas);
                    fileUserXml.WriteString("UserTyp", tags, typ);
                    // CRC is computed over the same password and type hashes just written, so a
                    // later LogIn with Pass accepts the record.
                    fileUserXml.WriteString("CRC", tags, EncodeMD5("CRC" + pas + UserName + typ + Permissions));
                    // Refreshes Users from the file; the UserName parameter is reused as the loop
                    // variable, so it no longer holds the added name after this point.
                    sections = fileUserXml.ReadeSection("UserName");
                    users.Clear();
                    foreach (string section in sections)
                    {
                        UserName = fileUserXml.ReadString("UserName", section, "");
                        if (UserName != "")
                        {
                            users.Add(UserName);
                        }
                    }
                    return DOPKonta.OK;
                }
                catch
                {
                    return DOPKonta.Except;
                }
            }
            else
            {
                return DOPKonta.NoAcces;
            }
        }
        /// <summary>
        /// Usuwa użytkownika z systemu
        /// </summary>
        /// <param name="UserName">Nazwa użytkownika</param>
        public DOPKonta DeleteUser(string UserName)
        {
            // Only a logged-in admin can delete; anyone else gets Brak.
            if (loggedIn && userType == 0)
            {
                try
                {
                    string tags = GetTags(UserName);
                    // An unknown name deletes nothing but still refreshes Users and returns OK.
                    // The record is not CRC-checked before its fields are removed.
                    if (tags != "")
                    {
                        fileUserXml.DeletePoleWSekcji("UserName", tags);
                        fileUserXml.DeletePoleWSekcji("Licenc", tags);
                        fileUserXml.DeletePoleWSekcji("UserPassword", tags);
                        fileUserXml.DeletePoleWSekcji("UserTyp", tags);
                        fileUserXml.DeletePoleWSekcji("CRC", tags);
                    }
                    List<string> sections = fileUserXml.ReadeSection("UserName");
                    users.Clear();
                    foreach (string section in sections)
                    {
                        UserName = fileUserXml.ReadString("UserName", section, "");
                        if (UserName != "")
                        {
                            users.Add(UserName);
                        }
                    }
                    return DOPKonta.OK;
                }
                catch
                {
                    return DOPKonta.Except;
                }
            }
            else
            {
                return DOPKonta.Brak;
            }
        }
        /// <summary>
        /// Zmienia nazwę użytkownika
        /// </summary>
        /// <param name="OldName">Dotychczasowa nazwa</param>
        /// <param name="NewName">Nowa nazwa</param>
        public DOPKonta ChangeUserName(string OldName, string NewName)
        {
            // A null NewName throws here from Trim, outside the try block; a whitespace-only name
            // returns Except.
            if (string.IsNullOrEmpty(NewName.Trim()))
            {
                return DOPKonta.Except;
            }
            // Renaming an account to its current name returns NameExist, since GetTags finds that
            // name.
            string tags = GetTags(NewName);
            if (tags != "")
            {
                return DOPKonta.NameExist;
            }
            tags = GetTags(OldName);
            if (tags == "")
                return DOPKonta.Brak;

            // An admin may rename any account; other logged-in users may rename only their own.
            if (loggedIn && (userType == 0 || (loggedIn && OldName == loggedUser)))
            {
                try
                {
                    string haslo = fileUserXml.ReadString("UserPassword", tags, "");
                    string licencja = fileUserXml.ReadString("Licenc", tags, "");
                    string typ = fileUserXml.ReadString("UserTyp", tags, "");
                    string crc = fileUserXml.ReadString("CRC", tags, "");
                    // The check uses the old name, since the name is part of CRC; the CRC written
                    // below is recomputed with NewName.
                    if (crc != EncodeMD5("CRC" + haslo + OldName + typ + licencja))
                    {
                        return DOPKonta.CRC;
                    }
                    fileUserXml.WriteString("UserName", tags, NewName);
                    fileUserXml.WriteString("CRC", tags, EncodeMD5("CRC" + haslo + NewName + typ + licencja));
                    List<string> sections = fileUserXml.ReadeSection("UserName");
                    users.Clear();
                    foreach (string section in sections)
                    {
                        string un = fileUserXml.ReadString("UserName", section, "");
                        if (un != "")
                        {
                            users.Add(un);
                        }
                    }
                    // Keeps the session pointing at the renamed account when users rename
                    // themselves.
                    if (OldName == loggedUser)
                        loggedUser = NewName;
                    return DOPKonta.OK;
                }
                catch
                {
                    return DOPKonta.Except;
                }
            }
            else
            {
                return DOPKonta.NoAcces;
            }
        }

        public DOPKonta ChangePermissions(string userName, string newPermissions)
        {
            // A null newPermissions throws from Trim, and blank text returns Except, so this
            // method never sets empty permissions.
            if (string.IsNullOrEmpty(newPermissions.Trim()))
            {
                return DOPKonta.Except;
            }
            string tags = GetTags(userName);
            if (tags == "")
                return DOPKonta.Brak;

            if (loggedIn && userType == 0)
            {
                try
                {
                    string haslo = fileUserXml.ReadString("UserPassword", tags, "");
                    string licencja = fileUserXml.ReadString("Licenc", tags, "");
                    string typ = fileUserXml.ReadString("UserTyp", tags, "");
                    string crc = fileUserXml.ReadString("CRC", tags, "");
                    if (crc != EncodeMD5("CRC" + haslo + userName + typ + licencja))
                    {
                        return DOPKonta.CRC;
                    }
                    fileUserXml.WriteString("Licenc", tags, newPermissions);
                    // Updates the live rights when the admin changes their own account.
                    if (userName == loggedUser)
                        userRights = newPermissions;
                    fileUserXml.WriteString("CRC", tags, EncodeMD5("CRC" + haslo + userName + typ + newPermissions));
                    return DOPKonta.OK;
                }
                catch
                {
                    return DOPKonta.Except;
                }
            }
            else
            {
                return DOPKonta.NoAcces;
            }
        }

        /// <summary>
        /// Zmienia hasło użytkownika, po stronie admina do wszystkich kont
        /// </summary>
        /// <param name="UserName">Nazwa użytkownika</param>
        /// <param name="NewPass">Nowe hasło</param>
        public DOPKonta ChangePassword(string UserName, string NewPass)
        {
            string tags = GetTags(UserName);
            if (tags == "")
                return DOPKonta.Brak;

            // An admin may set any account's password; other logged-in users only their own.
            if (loggedIn && (userType == 0 || (loggedIn && UserName == loggedUser)))
            {
                try
                {
                    string haslo = fileUserXml.ReadString("UserPassword", tags, "");
                    string licencja = fileUserXml.ReadString("Licenc", tags, "");
                    string typ = fileUserXml.ReadString("UserTyp", tags, "");
                    string crc = fileUserXml.ReadString("CRC", tags, "");
                    if (crc != EncodeMD5("CRC" + haslo + UserName + typ + licencja))
                    {
                        return DOPKonta.CRC;
                    }
                    // The new password is hashed and the CRC rebuilt around it, keeping name, type
                    // hash and licence unchanged.
                    haslo = EncodeMD5(NewPass);
                    fileUserXml.WriteString("UserPassword", tags, haslo);
                    fileUserXml.WriteString("CRC", tags, EncodeMD5("CRC" + haslo + UserName + typ + licencja));
                    return DOPKonta.OK;
                }
                catch
                {
                    return DOPKonta.Except;
                }
            }
            else
            {
                return DOPKonta.NoAcces;
            }
        }
        /// <summary>
        /// Zmienia typ użytkownika np. z Pomiarowiec na Administrator, wszystkich kont
        /// </summary>
        /// <param name="userName">Nazwa użytkownika</param>
        /// <param name="typ">Typ konta - Admin lub Pomiarowiec</param>
        public DOPKonta ChangeUserType(string userName, int typ)
        {
            string tags = GetTags(userName);
            if (tags == "")
                return DOPKonta.Brak;

            if (loggedIn && userType == 0)
            {
                try
                {
                    string haslo = fileUserXml.ReadString("UserPassword", tags, "");
                    string licencja = fileUserXml.ReadString("Licenc", tags, "");
                    string redTyp = fileUserXml.ReadString("UserTyp", tags, "");
                    string crc = fileUserXml.ReadString("CRC", tags, "");
                    if (crc != EncodeMD5("CRC" + haslo + userName + redTyp + licencja))
                    {
                        return DOPKonta.CRC;
                    }
                    // Any typ other than 0 stores the POMIAROWIEC hash, as AccountType maps it.
                    redTyp = EncodeMD5(AccountType(typ));
                    fileUserXml.WriteString("UserTyp", tags, redTyp);
                    fileUserXml.WriteString("CRC", tags, EncodeMD5("CRC" + haslo + userName + redTyp + licencja));
                    return DOPKonta.OK;
                }
                catch
                {
                    return DOPKonta.Except;
                }
            }
            else
            {
                return DOPKonta.NoAcces;
            }
        }
        /// <summary>
        /// Pobiera typ konta
        /// </summary>
        /// <param name="userName"></param>
        /// <returns>0 - Admin, 1 Pomiarowiec, -1 błąd</returns>
        public int GetUserType(string userName)
        {
            // Returns -1 for an unknown name, a record failing the CRC check, or a type hash
            // matching neither role. Unlike LogIn, it needs no password and changes no session
            // state.
            string tags = GetTags(userName);
            if (tags == "")
                return -1;
            string haslo = fileUserXml.ReadString("UserPassword", tags, "");
            string licencja = fileUserXml.ReadString("Licenc", tags, "");
            string redTyp = fileUserXml.ReadString("UserTyp", tags, "");
            string crc = fileUserXml.ReadString("CRC", tags, "");
            if (crc != EncodeMD5("CRC" + haslo + userName + redTyp + licencja))
            {
                return -1;
            }
            if (redTyp == EncodeMD5(AccountType(0)))
                return 0;
            else if (redTyp == EncodeMD5(AccountType(1)))
                return 1;
            return -1;
        }
        /// <summary>
        /// Returns the stored licence text, or an empty string for an unknown name or a record
        /// failing the CRC check. Callers cannot tell these cases apart from an empty licence.
        /// </summary>
        public string LicencjaUsera(string userName)
        {
            string tags = GetTags(userName);
            if (tags == "")
                return "";
            string haslo = fileUserXml.ReadString("UserPassword", tags, "");
            string licencja = fileUserXml.ReadString("Licenc", tags, "");
            string redTyp = fileUserXml.ReadString("UserTyp", tags, "");
            string crc = fileUserXml.ReadString("CRC", tags, "");
            if (crc != EncodeMD5("CRC" + haslo + userName + redTyp + licencja))
            {
                return "";
            }
            return licencja;
        }
        /// <summary>
        /// Writes pending account changes to user.xml; AddUser, DeleteUser and the Change methods
        /// do not save on their own.
        /// </summary>
        public void Dispose()
        {
            fileUserXml.Save();
        }
    }
}
