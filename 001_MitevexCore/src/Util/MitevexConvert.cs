using System;
using Mitevex.Core.Util;
using System.Globalization;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using SQLite;

namespace Mitevex.Core.Util
{
	public static class MitevexConvert
	{
		/// <summary>
		/// Null gives "0.00"; otherwise "#.##" keeps at most two decimals and drops trailing zeros,
		/// so 5.0 formats as "5" and 1.234 as "1.23".
		/// </summary>
		public static string ToCurrencyString (this decimal? num)
		{
			if (num.HasValue)
			{
				return num.Value.ToString("#.##");
			}
			return "0.00";
		}

		/// <summary>
		/// Strips "$" and parses with the current culture; text that does not parse gives "0.00".
		/// The input must not be null, because Replace is called on it.
		/// </summary>
		public static string ToCurrencyString (this string num)
		{
			num = num.Replace("$", string.Empty);
			decimal result;
			if (decimal.TryParse(num, out result))
			{
				return result.ToString("#.##");
			}
			return "0.00";
		}

		/// <summary>
		/// Values of 1 or more round to 2 places and smaller ones, including negatives, to 4:
		/// "$12.346" gives 12.35, "0.123456" gives 0.1235. Unparsable text gives 0.
		/// </summary>
		public static decimal ToCurrencyDecimal (this string num)
		{
			num = num.Replace("$", string.Empty);
			decimal result;
			if (decimal.TryParse(num, out result))
			{
				if (result >= 1)
				{
					return Math.Round(result, 2);
				}
				return Math.Round(result, 4);
			}
			return 0.00M;
		}

		/// <summary>Get the abstracted string</summary>
		/// <returns>The culture variant decimal string</returns>
		/// <param name="dbValue">Db value.</param>
		public static string GetCultureVariantString (this string dbValue)
		{
			decimal result;
			if (decimal.TryParse(
					dbValue,
					NumberStyles.Any,
					CultureInfo.InvariantCulture,
					out result))
			{
				return result.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Only text containing '.' is trimmed, so "12.500" becomes "12.5", "3.000" becomes "3" and
		/// "100" stays as it is. The separator checked is the invariant '.'.
		/// </summary>
		public static string ToTrimmedString (this string target)
		{
			string targetNum = target;
			if (targetNum.Contains("."))
			{ 
				targetNum = targetNum.TrimEnd('0');
				if (targetNum.EndsWith("."))
				{
					targetNum = targetNum.TrimEnd('.');
				}
			}
			return targetNum;
		}

		/// <summary>Get the abstracted decimal string</summary>
		/// <returns>The culture variant string.</returns>
		/// <param name="fromUser">User entered value.</param>
		public static string GetCultureInVariantString (this string fromUser, bool returnNull)
		{
			string result;
			decimal processed;
			if (!decimal.TryParse(
					fromUser,
					NumberStyles.Any,
					CultureInfo.CurrentCulture,
					out processed))
			{
				if (returnNull)
				{
					result = null;
				}
				else
				{
					result = decimal.Zero.ToString();
				}

			} else {
				result = processed.ToString(CultureInfo.InvariantCulture);
			}

			if (!string.IsNullOrEmpty(result)) {
				return result.ToTrimmedString ();
			} else {
				if (returnNull) {
					return null;
				} else {
					return string.Empty;
				}
			}
		}

        /// <summary>
        /// Blank text gives 0. Only one suffix is removed, "°C" being checked before "°F", so
        /// "21.5°C" parses as 21.5. Parsing uses the current culture.
        /// </summary>
        public static decimal ToDecimal(this string num)
		{
			if (string.IsNullOrWhiteSpace(num))
			{
				return decimal.Zero;
			}
            if (num.Contains("°C"))
			{ 
				num = num.Replace("°C", string.Empty);
            }
			else if (num.Contains("°F"))
			{
				num = num.Replace("°F", string.Empty);
			}
			decimal result;
			if (decimal.TryParse(num, out result))
			{
				return result;
			}
			return decimal.Zero;
		}

		/// <summary>
		/// Math.Round here uses its default to-even rounding, so "2.345" with 2 places gives 2.34.
		/// </summary>
		public static decimal ToDecimal(this string num, int decimalPlaces)
		{
			if (string.IsNullOrWhiteSpace(num))
			{
				return Math.Round(decimal.Zero, decimalPlaces);
			}
			decimal result;
			if (decimal.TryParse(num, out result))
			{
				return Math.Round(result, decimalPlaces);
			}
			return Math.Round(decimal.Zero, decimalPlaces);
		}

		/// <summary>
		/// Only blank input gives null; text that does not parse gives a rounded zero, not null.
		/// </summary>
		public static decimal? ToDecimalOrNull(this string num, int decimalPlaces)
		{
			if (string.IsNullOrWhiteSpace(num))
			{
				return null;
			}
			decimal result;
			if (decimal.TryParse(num, out result))
			{
				return Math.Round(result, decimalPlaces);
			}
			return Math.Round(decimal.Zero, decimalPlaces);
		}

		public static double ToDouble(this string num)
		{
			if (string.IsNullOrWhiteSpace(num))
			{
				return 0.00;
			}
			double result;
			if (double.TryParse(num, out result))
			{
				return result;
			}
			return 0.00;
		}

		public static double ToDouble(this string num, int decimalPlaces)
		{
			if (string.IsNullOrWhiteSpace(num))
			{
				return Math.Round(0.00, decimalPlaces);
			}
			double result;
			if (double.TryParse(num, out result))
			{
				return Math.Round(result, decimalPlaces);
			}
			return Math.Round(0.00, decimalPlaces);
		}

		/// <summary>
		/// Like ToCurrencyDecimal but without rounding: "$12.346" stays 12.346.
		/// </summary>
		public static decimal FromCurrency(this string num)
		{
			num = num.Replace("$", string.Empty);
			decimal result;
			if (decimal.TryParse(num, out result))
			{
				return result;
			}
			return decimal.Zero;
		}

		/// <summary>
		/// Uses &gt; 1 rather than &gt;= 1, so exactly 1 is rounded to 4 places; the value is
		/// unchanged either way.
		/// </summary>
		public static decimal CurrencyOrZero(this decimal? num)
		{
			if (num.HasValue)
			{
				return num.Value > 1 ? Math.Round(num.Value, 2) : Math.Round(num.Value, 4);
			}
			return 0.00M;
		}

		public static double CurrencyOrZero (this double? num)
		{
			if (num.HasValue)
			{
				return num.Value > 1 ? Math.Round(num.Value, 2) : Math.Round(num.Value, 4);
			}
			return 0.00;
		}

		/// <summary>
		/// Always 2 places, whatever the size, unlike CurrencyOrZero.
		/// </summary>
		public static decimal? CurrencyOrNull (this decimal? num)
		{
			if (num.HasValue)
			{
				return Math.Round(num.Value, 2);
			}
			return null;
		}

		/// <summary>
		/// Whole milliseconds elapsed since Constants.AndroidStartDate; dates before it give
		/// negative results.
		/// </summary>
		public static long ToTotalMilliseconds (this DateTime dateTime)
		{
			return Convert.ToInt64 (Math.Round ((dateTime - Constants.AndroidStartDate).TotalMilliseconds, 0));
		}

		/// <summary>
		/// Square metres in one acre, used by AcresToMeters.
		/// </summary>
		public static double AcresToSquareMeters = 4046.85642;
		public static double feetToMeters = .3048;



		/// <summary>
		/// Roundoff a particular value to "P" decimal places
		/// </summary>
		/// <returns>The rounded value.</returns>
		/// <param name="value">Value.</param>
		/// <param name="precision">Precision.</param>
		public static double RoundOff (double value, int precision, bool pad_zeros)
		{
			// Scales, rounds to an integer and scales back: 2.346 with precision 2 becomes 234.6,
			// then 235, then 2.35. Math.Round on a double rounds midpoints to even.
			double p = Math.Round(value * Math.Pow(10, precision)) / Math.Pow(10, precision);
			string roundedText = p.ToString ();
			// Counts the digits after the '.' and appends a '.' and zeros up to precision. The
			// text is then parsed back, and text that fails to parse gives 0.
			if (pad_zeros) {
				int count = 0;
				bool decmflag = false;
				for (int i=0; i<roundedText.Length; i++) {
					if (decmflag) {
						count++;
					}
					if (roundedText [i] == '.') {
						decmflag = true;
					}
				}
				if (!decmflag && precision > 0) {
					roundedText += ".";
				}
				for (int i = 0; i < precision - count; i++) {
					roundedText += "0";
				}
			}
			double parsed;
			if (double.TryParse (roundedText, out parsed)) {
				return parsed;
			} else {
				return 0;
			}
		}

		public static double RoundOff (decimal value, int precision, bool pad_zeros)
		{
			return RoundOff(Convert.ToDouble(value), precision, pad_zeros);
		}

		/// <summary>
		/// Rounds half away from zero by reading the first digit after '.' in the text: 2.5 gives
		/// 3, 2.49 gives 2, -2.5 gives -3, and -0.7 gives -1 because "-0" parses as 0 and then 1 is
		/// taken away.
		/// </summary>
		public static int RoundToClosestInteger(decimal value)
		{
			var text = value.ToString ();
			if (text.Contains(".")) {
				var firstDecimalText = text.Substring (text.IndexOf ('.')+1, 1); var wholeText = text.Substring (0, text.IndexOf ('.'));
				var firstDecimal = int.Parse (firstDecimalText);
				var whole = int.Parse (wholeText);
				if (firstDecimal >= 5) {
					return value < 0 ? whole - 1 : whole + 1;
				}
				return whole;
			} else {
				return Convert.ToInt32 (value);
			}
		}

		public static int RoundToClosestInteger(Double value)
		{
			return RoundToClosestInteger(Convert.ToDecimal(value));
		}

		public static decimal ToFahrenheit(decimal celcius)
		{
			// 100 °C gives 212 and 37 °C gives 99 (98.6 rounded).
			return Math.Round((celcius * 1.8M + 32), 0);
		}

		public static decimal ToCelcius(decimal fahrenheit)
		{
			return Math.Round((fahrenheit - 32) / 1.8M, 0);
		}

		public static decimal ToMph(decimal kmph)
		{
			// 1.609344 km per mile: 100 km/h gives 62 and 60 mph gives 97 the other way.
			return Math.Round( kmph / 1.609344M, 0);
		}

		public static decimal ToKmph(decimal mph)
		{
			return Math.Round(mph * 1.609344M, 0);
		}

		#region Area Conversions
		/// <summary>
		/// 10000 m² gives 2.4711 acres.
		/// </summary>
		public static double ToAcres(double sqrMeter)
		{
			return sqrMeter * 0.00024711;
		}

		/// <summary>
		/// Side length in metres of a square of the given area: 1 acre gives about 63.6 m.
		/// </summary>
		public static double AcresToMeters (double acres)
		{
			return Math.Sqrt (acres * AcresToSquareMeters);
		}

		public static double FeetToMeters (double feet)
		{
			return feet * feetToMeters;
		}

		#endregion
	}

	public class DatabasePatcher
	{
		/// <summary>
		/// Optional log sink; LogIt does nothing while it is unset.
		/// </summary>
		public static Action<string> Log;

		public static void LogIt(string log)
		{
			if (Log != null) {
				Log(log);
			}
		}

		public static void CheckAndPatchSystemDB()
		{
			SysDBVersion dbVersion = new SysDBVersion().RetreiveVersion ();
			int lastVersion = SysDBPatch.GetLastPatchNum ();

			LogIt ("System Database version: " + dbVersion.Version +
			" last version to apply: " + lastVersion + ". ");

			if (dbVersion.Version == 0) {
				//Transfer from Android, Check SysAppState Columns.
				var cols = Database.SystemInstance.Query<SqlLiteDataWrapper>("PRAGMA table_info(SysAppState)");

				if (cols.Count == 41) {
					//This is the V 0.0.0.4 structure
					dbVersion.SaveVersion (4);
				} else  if (cols.Count == 42) {
					//This is the V 0.0.0.5 structure
					dbVersion.SaveVersion (5);
				} else if (cols.Count == 43) {
					//This is the V 0.0.0.6 structure
					dbVersion.SaveVersion (6);
				} else {
					dbVersion.SaveVersion (lastVersion);
					return;
				}
			}

			if (dbVersion.Version < lastVersion) {

				// force sync through v1.0.2 for everyone, 
				// then going forward (which is later than 1.0.2) don't
				// but our force sync mechanism depends on ViewModelBag.isForceSync
				ViewModelBag.isForceSync = true;
				// Versions above 19 skip the forced sync.
				if (dbVersion.Version > 19) {
					ViewModelBag.isForceSync = false;
				}

				// Each patch receives dbVersion; patches run in the order GetAllRelevantPatches
				// returns them.
				foreach (var item in SysDBPatch.GetAllRelevantPatches(dbVersion.Version))
				{
					LogIt("Applying System patch: " + item.DBVersion);
					item.ApplyPatch(dbVersion);
				}
			}
		}

		/// <summary>
		/// Same comparison as CheckAndPatchSystemDB, but it only reports and changes nothing.
		/// </summary>
		public static bool IsSystemOutOfDate() {
			SysDBVersion dbVersion = new SysDBVersion().RetreiveVersion ();
			int lastVersion = SysDBPatch.GetLastPatchNum ();

			LogIt ("System Database version: " + dbVersion.Version +
				" last version to apply: " + lastVersion + ". ");

			if (dbVersion.Version < lastVersion) {
				return true;
			}
			return false;
		}

		public static void CheckAndPatchFarmDB()
		{
			DBVersion dbVersion = new DBVersion().RetreiveVersion ();
			int lastVersion = DBPatch.GetLastPatchNum ();

			LogIt ("Database version: " + dbVersion.Version +
						" last version to apply: " + lastVersion + ". ");

			if (dbVersion.Version == 0) {
				//Transfer from Android, Check FieldReport Columns.
				var cols = Database.Instance.Query<SqlLiteDataWrapper>("PRAGMA table_info(FieldReport)");

				if (cols.Count == 99) {
					//This is the 0.1.1.3 structure
					dbVersion.SaveVersion (3);
				} else {
					var cols202 = Database.Instance.Query<SqlLiteDataWrapper>("PRAGMA table_info(FuturesMonth)");
					if (cols202.Count == 0) {
						dbVersion.SaveVersion (26);
					} else {
						dbVersion.SaveVersion (lastVersion);
						return;
					}
				}
			}

			if (dbVersion.Version < lastVersion) {

				// force sync through v1.0.2 for everyone, 
				// then going forward (which is later than 1.0.2) don't
				// but our force sync mechanism depends on ViewModelBag.isForceSync
				ViewModelBag.isForceSync = true;
				// The farm threshold is 209, separate from the system threshold of 19.
				if (dbVersion.Version > 209) {
					ViewModelBag.isForceSync = false;
				}

				foreach (var item in DBPatch.GetAllRelevantPatches(dbVersion.Version))
				{
					LogIt("Applying patch: " + item.DBVersion);
					// An empty result means success. A failure is only logged, and the loop goes
					// on to the next patch.
					var result = item.ApplyPatch(dbVersion);
					if (result == "") {
						LogIt ("Patch application successful.");
					} 
					else {
						LogIt ("Patch application failed. " + result);
					}
				}
			}
		}
	}

	[Table ("SqlLiteDataWrapper")]
	public class SqlLiteDataWrapper
	{
		[Column ("IntVal")]
		public int IntVal {
			get;
			set;
		}

		[Column ("StringVal")]
		public string StringVal {
			get;
			set;
		}

		[Column ("DecimalVal")]
		public decimal DecimalVal {
			get;
			set;
		}

		[Column ("DateVal")]
		public DateTime DateVal {
			get;
			set;
		}
	}
}
