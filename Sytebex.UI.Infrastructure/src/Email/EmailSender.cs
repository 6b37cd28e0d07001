/*
 * Sends one message per call, synchronously over SMTP, using settings from SmtpConfig; each call
 * creates and disposes a fresh MailMessage and SmtpClient.
 */
namespace Sytebex.UI.Infrastructure.Email {
	using System.Net;
	using System.Net.Mail;
	public sealed class EmailSender {
		readonly SmtpConfig _cfg;
		public EmailSender(SmtpConfig cfg) {
			_cfg = cfg;
		}
		public void Send(string to, string subject, string body, bool isHtml = false) {
			using (var msg = new MailMessage()) {
				if (string.IsNullOrWhiteSpace(_cfg.FromName)) {
					// simple
					msg.From = new MailAddress(_cfg.FromAddress);
				}
				else {
					// friendly display name
					msg.From = new MailAddress(_cfg.FromAddress, _cfg.FromName);
				}

				// MailAddress throws FormatException for a malformed recipient before any
				// connection is made.
				msg.To.Add(new MailAddress(to));
				msg.Subject = subject ?? string.Empty;
				msg.Body = body ?? string.Empty;
				msg.IsBodyHtml = isHtml;
				using (var client = new SmtpClient(_cfg.Host, _cfg.Port)) {
					client.EnableSsl = _cfg.EnableSsl;
					// A non-positive timeout falls back to 30000 ms.
					client.Timeout = _cfg.TimeoutMs > 0 ? _cfg.TimeoutMs : 30000;
					client.UseDefaultCredentials = false;
					// With no user configured, the process's default network credentials are sent.
					if (!string.IsNullOrEmpty(_cfg.User))
						client.Credentials = new NetworkCredential(_cfg.User, _cfg.Password);
					else
						client.Credentials = CredentialCache.DefaultNetworkCredentials;
					client.Send(msg);
				}
			}
		}
	}

}
