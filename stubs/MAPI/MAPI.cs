// Stand-in for the Simple MAPI wrapper that hands a message to the system mail client. There is no
// such client here, so SendMailDirect writes the message with its attachments as one .eml file into
// the outbox folder Outbox (~/.local/share/MAPI/Outbox under Mono).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;

public class MAPI
{
    public static readonly string Outbox = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MAPI", "Outbox");

    private readonly List<string> attachments = new List<string>();
    private readonly List<string> recipients = new List<string>();
    private string lastError = string.Empty;

    public void AddAttachment(string path)
    {
        attachments.Add(path);
    }

    public void AddRecipientTo(string address)
    {
        recipients.Add(address);
    }

    // Empty when the last send succeeded or nothing was sent yet.
    public string GetLastError()
    {
        return lastError;
    }

    public void SendMailDirect(string subject, string body)
    {
        try
        {
            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(Environment.UserName + "@localhost");
                foreach (string recipient in recipients)
                    message.To.Add(recipient);
                message.Subject = subject;
                message.Body = body;
                foreach (string path in attachments)
                    message.Attachments.Add(new Attachment(path));
                Directory.CreateDirectory(Outbox);
                SmtpClient client = new SmtpClient
                {
                    DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
                    PickupDirectoryLocation = Outbox
                };
                client.Send(message);
            }
            lastError = string.Empty;
        }
        catch (Exception ex)
        {
            lastError = ex.Message;
        }
    }
}
