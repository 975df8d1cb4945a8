/*
 * Sends one HTML message per call over SMTP, with sender, server, port and login all read from
 * CDataAccess's settings; SyncAll uses it to empty the email queue.
 */
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using TaldaFen;

namespace CommonLib
{
    /// <summary>
    /// Sends HTML email over SMTP with the Smtp* settings of CDataAccess.
    /// </summary>
    public static class CMailKit
    {
        /// <summary>
        /// False when the message could not be sent; an empty cc or bcc is left out.
        /// </summary>
        public static async Task<bool> SendEmailAsync(string? toEmail, string? ccEmail, string? bccEmail, string subject, string htmlBody)
        {
            // Any exception, such as a bad address, no connection or a failed login, gives false,
            // so SyncAll leaves the email queued.
            try
            {
                var message = new MimeMessage();
                message.From.Add(MailboxAddress.Parse(CDataAccess.SmtpSenderEmail));
                // Parse throws on a null or malformed address, which also ends in false.
                message.To.Add(MailboxAddress.Parse(toEmail));
                if (!string.IsNullOrEmpty(ccEmail))
                    message.Cc.Add(MailboxAddress.Parse(ccEmail));
                if (!string.IsNullOrEmpty(bccEmail))
                    message.Bcc.Add(MailboxAddress.Parse(bccEmail));
                message.Subject = subject;
                message.Body = new BodyBuilder { HtmlBody = htmlBody }.ToMessageBody();

                using var client = new SmtpClient { Timeout = 10000 };
                // SecureSocketOptions.Auto chooses the encryption from the port.
                await client.ConnectAsync(CDataAccess.SmtpServer, CDataAccess.SmtpPort, SecureSocketOptions.Auto);
                // No login is attempted when no user name is set.
                if (!string.IsNullOrEmpty(CDataAccess.SmtpUserName))
                    await client.AuthenticateAsync(CDataAccess.SmtpUserName, CDataAccess.SmtpPassword);
                await client.SendAsync(message);
                await client.DisconnectAsync(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string AddLineToEmailBody(string text)
        {
            // An HTML line break, since the body is sent as HTML.
            return text + "<br />";
        }
    }
}
