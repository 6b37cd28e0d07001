namespace Sytebex.UI.Infrastructure.Email {
	using System.Net.Mail;
	public sealed class SmtpConfig {
		public string Host {
			get;
			set;
		}
		public int Port {
			get;
			set;
		}
		public bool EnableSsl {
			get;
			set;
		}
		public int TimeoutMs {
			get;
			set;
		} // e.g., 30000
		public string FromAddress {
			get;
			set;
		}
		public string FromName {
			get;
			set;
		}
		// Optional credentials; turn off if your relay doesn't need them
		public string User {
			get;
			set;
		}
		public string Password {
			get;
			set;
		}
	}
}
