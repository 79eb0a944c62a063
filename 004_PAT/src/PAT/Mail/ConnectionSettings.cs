/*
 * Holds the SMTP mail settings (user name, password, server, port, recipient, sender and SSL
 * flag), either passed in directly or loaded from the "Mail" section of Program.Settings. On load
 * the stored password is decrypted with the sender string as the key, and on save it is encrypted
 * with the same key. The sender must therefore be the same at save and load time for the password
 * to come back. SettingsAreCorrect checks the minimum that Mail.Send requires before it tries to
 * connect.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace PAT.Mail
{
    class ConnectionSettings
    {
        private string _UserName = string.Empty;
        private string _Password = string.Empty;
        private string _ServerName = string.Empty;
        private int _ServerPort = 0;
        private string _Recipient = string.Empty;
        private string _Sender= string.Empty;
        private bool _UseSSL = false;

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public int ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = value; }
        }

        public string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; }
        }

        public string Recipient
        {
            get { return _Recipient; }
            set { _Recipient = value; }
        }

        public string Sender
        {
            get { return _Sender; }
            set { _Sender = value; }
        }

        public bool UseSSL
        {
            get { return _UseSSL; }
            set { _UseSSL = value; }
        }

        /// <summary>
        /// The password is taken as given, with no decryption. The Decimal port is cast to int,
        /// which truncates toward zero (587.9 becomes 587) and throws OverflowException outside the
        /// int range.
        /// </summary>
        public ConnectionSettings(string userName, string password, string serverName,
                                Decimal serverPort, string recipient, string sender,
                                bool useSSL)
        {
            UserName = userName;
            Password = password;
            ServerName = serverName;
            ServerPort = (int)serverPort;
            Recipient = recipient;
            Sender = sender;
            UseSSL = useSSL;
        }

        /// <summary>
        /// Fills every property from the stored settings, so a default-constructed instance
        /// reflects what SaveSettingsToXML last wrote.
        /// </summary>
        public ConnectionSettings()
        {
            ReadSettingFromXML();
        }
        
        private void ReadSettingFromXML()
        {
            UserName = Program.Settings.ReadString("Mail", "Username", "");
            Password = Program.Settings.ReadString("Mail", "Password", "");
            ServerName = Program.Settings.ReadString("Mail", "ServerName", "");
            Recipient = Program.Settings.ReadString("Mail", "Recipient", "");
            Sender = Program.Settings.ReadString("Mail", "Sender", "");
            // Runs only after Sender has been read, because Sender is the decryption key; called
            // any earlier, Sender would still be empty and the password would stay encrypted.
            DecryptPassword();
            int port = 25;
            // On failure TryParse overwrites the initial 25 with 0, so stored text such as "abc"
            // yields port 0, which SettingsAreCorrect then rejects.
            int.TryParse(Program.Settings.ReadString("Mail", "ServerPort", "25"), out port);
            ServerPort = port;
            bool ssl = false;
            // bool.TryParse accepts "True"/"False" in any case, which matches the bool.ToString
            // output written on save; unparsable text leaves SSL off.
            bool.TryParse(Program.Settings.ReadString("Mail", "UseSSL", "False"), out ssl);
            UseSSL = ssl;
        }

        /// <summary>
        /// Leaves the stored value untouched when either the password or the sender is empty. If
        /// decryption throws, the password is cleared and the error is logged instead of
        /// propagated.
        /// </summary>
        private void DecryptPassword()
        {
            if (!string.IsNullOrEmpty(Password) && !string.IsNullOrEmpty(Sender))
            {
                try
                {
                    Password = PAT.Cryptography.EncDec.Decrypt(Password, Sender);
                }
                catch (Exception ex)
                {                    
                    Password = string.Empty;
                    Logger.LogError(ex);
                }
            }
        }

        /// <summary>
        /// If encryption throws, an empty password is written, while every other value is still
        /// saved.
        /// </summary>
        public void SaveSettingsToXML()
        {
            string strPassword = string.Empty;
            try
            {
                strPassword = PAT.Cryptography.EncDec.Encrypt(Password, Sender);
            }
            catch (Exception ex)
            {
                strPassword = string.Empty;
                Logger.LogError(ex);
            }

            Program.Settings.WriteString("Mail", "Username", UserName);
            Program.Settings.WriteString("Mail", "Password", strPassword);
            Program.Settings.WriteString("Mail", "ServerName", ServerName);
            Program.Settings.WriteString("Mail", "Recipient", Recipient);
            Program.Settings.WriteString("Mail", "Sender", Sender);
            Program.Settings.WriteString("Mail", "ServerPort", ServerPort.ToString());
            Program.Settings.WriteString("Mail", "UseSSL", UseSSL.ToString());
        }

        /// <summary>
        /// Recipient and server name must be non-empty, user name, password and sender only
        /// non-null (empty passes), and the port must be within 1 to 65535.
        /// </summary>
        public bool SettingsAreCorrect()
        {
            if (string.IsNullOrEmpty(Recipient) ||
                string.IsNullOrEmpty(ServerName) ||
                UserName == null ||
                Password == null ||
                Sender == null ||
                ServerPort < 1 ||
                ServerPort > 65535)                
                return false;

            return true;
        }
    }
}
