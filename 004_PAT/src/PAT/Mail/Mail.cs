/*
 * Wraps a MailMessage and an SmtpClient built from a ConnectionSettings. The constructor sets the
 * subject from the language file, the sender, the recipient, and the user name as a blind copy,
 * then configures the client's host, port, credentials and SSL. Callers set Body and call Send,
 * which checks the settings first and reports success as a bool. The static helpers find e-mail
 * addresses in free text and strip them out.
 */
using System;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ComponentFactory.Krypton.Toolkit;

namespace PAT.Mail
{
    class Mail
    {
        // Mail object
        private MailMessage _message;
        // Mail client
        private SmtpClient _client;
        // Connection settings
        private ConnectionSettings _settings;

        public string Body
        {
            get { return _message.Body; }
            set { _message.Body = value; }
        }

        /// <summary>
        /// If the addresses are malformed, the error is shown and _message keeps its body, subject and
        /// encodings but lacks the addresses that failed, yet the SMTP client is still built.
        /// </summary>
        public Mail(ConnectionSettings Settings)
        {
            _settings = Settings;

            // Przygotowanie odbiorców
            try
            {
                _message = new MailMessage();
                _message.BodyEncoding = Encoding.UTF8;
                _message.SubjectEncoding = Encoding.UTF8;
                _message.Body = string.Empty;
                _message.Subject = Program.Lang.ReadString("MailMessage", "Subject", "!!!");
                _message.From = new MailAddress(_settings.Sender);
                _message.To.Add(_settings.Recipient);
                // The user name is used as a blind-copy address, so it must be in e-mail form;
                // otherwise the FormatException handler below catches it.
                _message.Bcc.Add(Settings.UserName);
            }
            catch (FormatException fe)
            {
                Logger.LogAndDisplayError("ErrorMailSettings", fe);
            }
            catch (Exception ex)
            {
                Logger.LogAndDisplayError("ErrorMailSettings", ex);
            }

            // Przygotowanie serwera
            _client = new SmtpClient(_settings.ServerName, _settings.ServerPort);
            // Credentials are set even when the user name or password is empty.
            _client.Credentials = new NetworkCredential(_settings.UserName, _settings.Password);
            _client.EnableSsl = _settings.UseSSL;
        }

        // Wysyla wiadomosc
        internal bool Send()
        {
            bool Sent = false;

            // Invalid settings make Send return false without showing any message.
            if (_settings.SettingsAreCorrect())
            {
                try
                {
                    // Lets the UI process pending messages before the blocking send.
                    Application.DoEvents();
                    _client.Send(_message);
                    Sent = true;
                }
                catch (SmtpException se)
                {
                    // SMTP failures are shown to the user, while any other exception is only
                    // logged.
                    Logger.LogAndDisplayError("SmtpError", se);
                    Sent = false;
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                    Sent = false;
                }
            }

            return Sent;
        }
        
        // Sprawdza czy pierwszy parametr w parametr o formacie email
        internal static bool TextIsEmailAddress(string text)
        {
            Regex rEmail = new Regex(@"^[A-Za-z0-9]+(([_\.\-][a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-][a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$");
            return rEmail.IsMatch(text.Trim());
        }

        // Szuka w parametrze adresu email
        internal static string ExtractMailAddress(string userInfo)
        {
            string email = string.Empty;
            
            // Rozdziela parametr
            char[] userInfoSeparators = { ' ', ',', ';' };
            string[] parts = userInfo.Split(userInfoSeparators);
            
            // Oczyszcza poszczególne czlony
            char[] emailAddressSeparators = { '(', ')', '<', '>' };
            foreach (string s in parts)
            {
                if (s.Contains("@"))
                {
                    email = s.Trim(emailAddressSeparators);
                    return email;
                }
            }
            return email;
        }

        // Usuwa z tekstu adresy email
        internal static string DeleteEmailFromString(string inputString)
        {
            while (ExtractMailAddress(inputString) != string.Empty)
            {
                inputString = inputString.Replace(ExtractMailAddress(inputString), string.Empty);
            }
            return inputString;
        }
    }
}
