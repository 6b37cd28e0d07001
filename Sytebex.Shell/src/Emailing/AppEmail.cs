/*
 * Keeps one process-wide email sender built from the loaded SMTP settings, and adapts it to the
 * business-logic email interface. The static constructor does the first load. Reload replaces the
 * config and sender under the same lock that Send takes, so sends run one at a time and never
 * overlap a reload.
 */
using Sytebex.UI.Infrastructure.Email;

namespace Sytebex.Shell.Emailing
{
    public static class AppEmail
    {
        private static readonly object _sync = new object();
        private static SmtpConfig _cfg;
        private static EmailSender _sender;

        static AppEmail()
        {
            Reload();
        }
        
        public static void Reload()
        {
            lock (_sync)
            {
                _cfg = SmtpConfigLoader.Load();
                _sender = new EmailSender(_cfg);
            }
        }

        public static void Send(string to, string subject, string body, bool isHtml = false)
        {
            lock (_sync)
            {
                _sender.Send(to, subject, body, isHtml);
            }
        }
    }
    /// <summary>
    /// Stateless adapter: each call goes to the shared AppEmail sender.
    /// </summary>
    public sealed class AppEmailSender : Sytebex.BusinessLogic.Security.IEmailSender
    {
        public void Send(string to, string subject, string body, bool isHtml)
        {
            AppEmail.Send(to, subject, body, isHtml);
        }
    }
}
