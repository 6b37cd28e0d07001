/*
 * Reads SMTP settings into an SmtpConfig, taking each key from an environment variable if set and
 * otherwise from AppSettings. It then fills fallbacks, trims text values and validates, throwing
 * ConfigurationErrorsException on the first rule that fails. A returned config always has a host,
 * a sender address, a port from 1 to 65535, a positive timeout, and a password whenever a user is
 * set.
 */
namespace Sytebex.UI.Infrastructure.Email {
	using static Sytebex.UI.Infrastructure.Utils.UI_Utils;
	using System;
	using System.Configuration;
	using System.Net.Mail;
	public static class SmtpConfigLoader {
		public static SmtpConfig Load() {
			var cfg = new SmtpConfig {
				Host = Get("Smtp.Host", "localhost"),
				Port = GetInt("Smtp.Port", 25),
				EnableSsl = GetBool("Smtp.EnableSsl", false),
				TimeoutMs = GetInt("Smtp.TimeoutMs", 30000),

				FromAddress = Get("Smtp.FromAddress", null),
				FromName = Get("Smtp.FromName", null),
				User = Get("Smtp.User", null),
				Password = Get("Smtp.Password", null)
			};
			// Fallbacks & normalization
			if (string.IsNullOrWhiteSpace(cfg.FromAddress)) {
				// Optional: derive from "Smtp.From" if you use that
				var from = Get("Smtp.From", null);
				// Smtp.From is parsed as a full mail address, so a display-name form yields the
				// address and, if FromName is unset, the name. A parse failure is ignored, and the
				// missing-address check below then throws.
				if (!string.IsNullOrWhiteSpace(from)) {
					try {
						var ma = new System.Net.Mail.MailAddress(from.Trim());
						cfg.FromAddress = ma.Address;
						if (string.IsNullOrWhiteSpace(cfg.FromName))
							cfg.FromName = ma.DisplayName;
					}
					catch {}
				}
			}
			if(cfg.FromAddress != null)
				cfg.FromAddress = cfg.FromAddress.Trim();
			if(cfg.FromName != null)
				cfg.FromName = cfg.FromName.Trim();
			if (cfg.User != null)
				cfg.User = cfg.User.Trim();
			// Validate
			if (string.IsNullOrWhiteSpace(cfg.Host))
				throw new ConfigurationErrorsException("Smtp.Host is required.");
			if (string.IsNullOrWhiteSpace(cfg.FromAddress))
				throw new ConfigurationErrorsException("Smtp.FromAddress is required (or set Smtp.From).");
			if (!IsEmailValid(cfg.FromAddress))
				throw new ConfigurationErrorsException("Smtp.FromAddress is invalid.");
			if (!string.IsNullOrEmpty(cfg.FromName)
			    && (cfg.FromName.IndexOf('\r') >= 0 || cfg.FromName.IndexOf('\n') >= 0))
				throw new ConfigurationErrorsException("Smtp.FromName contains invalid characters.");
			if (cfg.Port < 1 || cfg.Port > 65535)
				throw new ConfigurationErrorsException("Smtp.Port must be between 1 and 65535.");
			if (cfg.TimeoutMs <= 0)
				cfg.TimeoutMs = 30000;
			if (!string.IsNullOrEmpty(cfg.User) && string.IsNullOrEmpty(cfg.Password))
				throw new ConfigurationErrorsException("Smtp.Password is required when Smtp.User is specified.");
			return cfg;
		}
		// --- helpers ---
		static string Get(string key, string @default) {
			// Environment overrides, e.g., Smtp_Host, Smtp_Port, Smtp_User, Smtp_Password, Smtp_FromAddress, Smtp_FromName
			var env = Environment.GetEnvironmentVariable(key.Replace('.', '_'));
			// A non-empty variable wins; an empty one falls through to AppSettings, and an empty
			// AppSettings value yields the default.
			if (!string.IsNullOrEmpty(env)) return env.Trim();
			// Config
			var v = ConfigurationManager.AppSettings[key];
			return string.IsNullOrEmpty(v) ? @default : v.Trim();
		}
		static int GetInt(string key, int @default) {
			var s = Get(key, null);
			// Unparsable text falls back to the default, e.g. Smtp.Port "abc" gives 25; a parsed 0
			// is kept and then fails the port range check.
			return int.TryParse(s, out var n) ? n : @default;
		}
		static bool GetBool(string key, bool @default) {
			var s = Get(key, null);
			return bool.TryParse(s, out var b) ? b : @default;
		}
	}
}
