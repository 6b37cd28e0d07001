using System;
using System.Globalization;
using NHibernate;
using NHibernate.SqlTypes;

namespace Sytebex.Data.NHibernate
{
	/// <summary>
	/// Converts DateTime instances values via string representation
	/// </summary>
	public class TruncatedDateTimeAsStringType : DateTimeAsStringType
	{
		#region Constants

		/// <summary>
		/// Only the date part is stored, so any time of day is dropped on write.
		/// </summary>
		private const string Format = "yyyy-MM-dd";

		#endregion

		#region Methods

		/// <summary>
		/// Create string representation of date-time value
		/// </summary>
		protected override string Serialize(DateTime value)
		{
			return value.ToString(Format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Create DateTime instance from string
		/// </summary>
		protected override DateTime Deserialize(string value)
		{
			// Rows whose text does not match the exact day format still load through the looser
			// parse below.
			try
			{
				return DateTime.ParseExact(value, Format, CultureInfo.InvariantCulture, DateTimeStyles.None);
			}
			catch (Exception exc)
			{
				DateTime result;
				// For example, "2020-03-05 14:30:00" fails the exact parse but is read here,
				// keeping its time part.
				if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
					return result;
				// "throw exc" resets the stack trace to this line.
				throw exc;
			}
		}

		#endregion
	}
}
