// Written from its callers: the shared UI helpers (e-mail checks, display scaling, enum display names).
namespace Sytebex.UI.Infrastructure.Utils {
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Drawing;
	using System.Net.Mail;
	public static class UI_Utils {
		/// <summary>
		/// True for one plain address (local part, @, a domain with a dot); display names and lists
		/// are not accepted.
		/// </summary>
		public static bool IsEmailValid(string email) {
			if (string.IsNullOrWhiteSpace(email))
				return false;
			email = email.Trim();
			try {
				var address = new MailAddress(email);
				var at = email.LastIndexOf('@');
				return address.Address == email && at > 0 && email.IndexOf('.', at) > at + 1 && !email.EndsWith(".");
			}
			catch (FormatException) {
				return false;
			}
		}
		/// <summary>
		/// Keeps the first letter of the local part and the whole domain: "john@example.com" gives
		/// "j***@example.com". Text without an @ is masked whole; null or blank gives an empty string.
		/// </summary>
		public static string MaskEmail(string email) {
			if (string.IsNullOrWhiteSpace(email))
				return string.Empty;
			email = email.Trim();
			var at = email.IndexOf('@');
			if (at <= 0)
				return new string('*', email.Length);
			return email.Substring(0, 1) + "***" + email.Substring(at);
		}
		/// <summary>
		/// Screen DPI over 96, e.g. 144 dpi gives 1.5.
		/// </summary>
		public static double DisplayScalingFactor() {
			using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
				return graphics.DpiY / 96d;
		}
		/// <summary>
		/// Aligns the value to the display scaling factor; rounds down.
		/// </summary>
		public static int AlignToDisplayScalingFactor(double value) {
			return (int) Math.Floor(value * DisplayScalingFactor());
		}
		/// <summary>
		/// For an enum value, the member's Display name if it has one, otherwise ToString(); a null
		/// argument gives an empty string.
		/// </summary>
		public static string GetDisplayAttribute<T>(this T arg) {
			if (arg == null)
				return string.Empty;
			var type = arg.GetType();
			if (type.IsEnum) {
				var members = type.GetMember(arg.ToString());
				if (members.Length > 0) {
					var attributes = members[0].GetCustomAttributes(typeof (DisplayAttribute), false);
					if (attributes.Length > 0)
						return ((DisplayAttribute) attributes[0]).GetName();
				}
			}
			return arg.ToString();
		}
	}
}
