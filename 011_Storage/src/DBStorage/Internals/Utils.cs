/*
 * Formats values as text for SQL statements and parses stored text back into values.
 * ObjectToValString chooses a format by the value's runtime type name and ValueStrToObject parses
 * by that same name, so both switches must list the same types for a value to round-trip.
 */
using System;
using System.Data.SqlServerCe;
using System.Globalization;

namespace DBStorage.Internals
{
	class Utils
	{
		internal static string SingleQuote(string src)
		{
			return "'" + src + "'";
		}

		internal static string SqlEscape(string src)
		{
			// Doubles each single quote for use inside a quoted SQL literal, so it's becomes
			// it''s; null stays null.
			return src == null ? null : src.Replace("'", "''");
		}

		internal static string ObjectToValStr(object value)
		{
			return ObjectToValString(value, false);
		}
		internal static string ObjectToInsertValStr(object value)
		{
			return ObjectToValString(value, true);

		}

		/// <summary>
		/// The value must not be null, since its runtime type name picks the case. With quote set,
		/// Boolean, DateTime, String and TimeSpan text is wrapped in single quotes; numbers never
		/// are.
		/// </summary>
		private static string ObjectToValString(object value, bool quote)
		{
			switch (value.GetType().Name)
			{
				case "Boolean":
					if (!quote)
						return value.ToString();
					// A quoted Boolean falls through to the last line of the method, giving 'True'
					// or 'False'.
					break;
				case "DateTime":
					if (!quote)
						return DateTimeToString(value);
					else
						return SingleQuote(DateTimeToString(value));
				case "Double":
					// Invariant formatting keeps a decimal point whatever the thread culture, so
					// 2.5 never becomes 2,5.
					string v = ((double)value).ToString(CultureInfo.InvariantCulture.NumberFormat);
					return v;
				case "Int16":
					return value.ToString();
				case "Int32":
					return value.ToString();
				case "String":
					// Apostrophes become acute accents rather than being doubled, so the written
					// text differs from the input wherever it held one.
					string vs = (value as string).Replace("'", "´");

					if (!quote)
						return vs;
					else
						return SingleQuote(vs);
				case "TimeSpan":
					if (!quote)
					{
						TimeSpan ts = (TimeSpan)value;
						return ts.ToString();
					}
					else
						return SingleQuote(((TimeSpan)value).ToString());
				case "UInt64":
					return value.ToString();
				case "Int64":
					return value.ToString();

				default:
					throw new Exception("Attempt to save an unspported data type in Storage. Data type = " + value.GetType().Name);


			}
			return SingleQuote(value.ToString());
		}

		private static string DateTimeToString(object value)
		{
			return ((DateTime)value).ToString(CultureInfo.InvariantCulture.DateTimeFormat);
		}


		/// <summary>
		/// DateTime and Double parse with the invariant culture, matching how ObjectToValString
		/// wrote them; a type name not listed throws.
		/// </summary>
		internal static object ValueStrToObject(string val, string typeName)
		{
			switch (typeName)
			{
				case "Boolean":
					return Convert.ToBoolean(val);
				
				case "DateTime":
					return Convert.ToDateTime(val, CultureInfo.InvariantCulture.DateTimeFormat);

				case "Double":
					return Convert.ToDouble(val, CultureInfo.InvariantCulture.NumberFormat);

				case "Int16":
					return Convert.ToInt16(val);


				case "Int32":
					return Convert.ToInt32(val);


				case "String":
					return val;

				case "TimeSpan":
					return TimeSpan.Parse(val);

				case "UInt64":
					return Convert.ToUInt64(val);
				case "Int64":
					return Convert.ToInt64(val);
			}
			throw new Exception("Setting with unsupported data type found in Storage. Data type = " + typeName);

		}
	}
}
