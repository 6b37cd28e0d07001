using System;
using System.Globalization;

namespace Sytebex.Data.NHibernate
{
	/// <summary>
	/// Converts DateTime instances values via string representation
	/// </summary>
	public class FullDateTimeAsStringType : DateTimeAsStringType
	{
		#region Constants

		/// <summary>
		/// The value is stored to whole seconds, so milliseconds are lost on a round trip.
		/// </summary>
		private const string Format = "yyyy-MM-dd HH:mm:ss";

		#endregion

		#region Methods

		/// <summary>
		/// Create string representation of date-time value
		/// </summary>
		protected override string Serialize(DateTime value)
		{
			// Invariant culture keeps the digits and separators fixed whatever the thread culture
			// is.
			return value.ToString(Format, CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// Create DateTime instance from string
		/// </summary>
		protected override DateTime Deserialize(string value)
		{
			// Parsing is exact, so a stored value in any other layout throws a FormatException.
			return DateTime.ParseExact(value, Format, 
                CultureInfo.InvariantCulture, DateTimeStyles.None);
		}

		#endregion
	}
}
