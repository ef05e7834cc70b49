/*
 * Sends one plain-text email over SMTP on a thread-pool task, either a test message or an
 * idle-state notification. Each public method first copies server, account and address settings
 * from Config into static fields. CreateSendMail then builds the message from those fields and
 * SendMessage delivers it. The task result is null on success or the caught exception, so send
 * failures do not fault the task.
 */
namespace TorsaNor.Sys
{
    using System;
    using System.Net;
    using System.Net.Mail;
    using System.Text;
    using System.Threading.Tasks;

    public class Mailer
    {
        /// <summary>
        /// Milliseconds, i.e. 15 seconds for the synchronous send before SmtpClient gives up.
        /// </summary>
        const int MailSmtpTimeout = 15000;

        public static string SmtpServerName;
        public static int    SmtpServerPort;
        public static bool   SmtpServerEnableSsl;
        public static bool   SmtpServerAuthenticate;
        public static string AccountName;
        public static string AccountPwd;
        public static string AddressFrom;
        public static string AddressTo;
        public static string SubjectText;
        public static string BodyText;

        /// <summary>
        /// Unlike the notification, this sends even when settings are empty; an empty address then
        /// fails inside the task and comes back as its result.
        /// </summary>
        public static Task<Exception> SendTestMailAsync()
        {
            SmtpServerName        = Config.MessagesMailSmtpServer;
            SmtpServerPort        = Config.MessagesMailServerPort;
            SmtpServerEnableSsl   = Config.MessagesMailServerEnableSsl;
            SmtpServerAuthenticate= Config.MessagesMailServerAuthenticate;
            AccountName           = Config.MessagesMailAccountName;
            AccountPwd            = Config.MessagesMailAccountPwd;
            AddressFrom           = Config.MessagesMailAdrFrom;
            AddressTo             = Config.MessagesMailAdrTo;

            SubjectText = "DORVAVEL RalnoVio Test";
            BodyText    = "This is a test email sent from DORVAVEL RalnoVio.";

            return Task.Run(() => CreateSendMail());
        }

        public static Task<Exception> SendNotifyMailAsync()
        {
            SmtpServerName = Config.MessagesMailSmtpServer;
            // Returns null instead of a Task when the server, sender or recipient setting is
            // empty, so callers must check for null before awaiting.
            if (SmtpServerName == string.Empty) { return null; }
            SmtpServerPort = Config.MessagesMailServerPort;
            SmtpServerEnableSsl    = Config.MessagesMailServerEnableSsl;
            SmtpServerAuthenticate = Config.MessagesMailServerAuthenticate;
            AccountName  = Config.MessagesMailAccountName;
            AccountPwd   = Config.MessagesMailAccountPwd;
            AddressFrom = Config.MessagesMailAdrFrom;
            if (AddressFrom == string.Empty) { return null; }
            AddressTo = Config.MessagesMailAdrTo;
            if (AddressTo == string.Empty) { return null; }

            SubjectText = "DORVAVEL RalnoVio notification";
            BodyText = "Optimizer has entered idle state." + Environment.NewLine + "Timestamp: " + System.DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss");

            return Task.Run(() => CreateSendMail());
        }

        private static Exception CreateSendMail()
        {
            try
            {
                // The using block disposes the message after sending; any failure, including an
                // invalid address in CreateTxtMessage, is returned rather than thrown.
                using (MailMessage msgM = CreateTxtMessage())
                {
                    SendMessage(msgM);
                }
                return null;
            }
            catch (Exception exc) { return exc; }
        }

        private static MailMessage CreateTxtMessage()
        {
            return new MailMessage()
            {
                SubjectEncoding = Encoding.UTF8,
                BodyEncoding    = Encoding.UTF8,
                From            = new MailAddress(AddressFrom),
                To              = { new MailAddress(AddressTo) },
                Subject         = SubjectText,
                Body            = BodyText
            };
        }

        private static void SendMessage(MailMessage msg)
        {
            SmtpClient smtpC = new SmtpClient(SmtpServerName, SmtpServerPort);
            smtpC.Timeout = MailSmtpTimeout;
            // With authentication on, the configured account name and password are sent; otherwise
            // the credentials of the user running the process are used.
            if (SmtpServerAuthenticate)
            {
                smtpC.UseDefaultCredentials = false;
                smtpC.Credentials = new NetworkCredential(AccountName, AccountPwd);
            }
            else
            {
                smtpC.UseDefaultCredentials = true;
            }            
            smtpC.EnableSsl = SmtpServerEnableSsl;
            smtpC.Send(msg);
        }
    }
}
