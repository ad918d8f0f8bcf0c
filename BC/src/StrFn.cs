using System;
using System.Globalization;
using System.Text;

namespace BC
{
	/// <summary>
	/// String, amount and date helpers. Amounts are whole numbers in the smallest unit: a value
	/// shown with two digits, "1.234,56", is held as 123456.
	/// </summary>
	public static class StrFn
	{
		/// <summary>
		/// The digits of a German amount as one number, the separators dropped: "1.234,56" gives
		/// 123456, "0,950" gives 950, "-3,00" gives -300. Text without digits gives 0.
		/// </summary>
		public static long CurrencyInt(string s)
		{
			if (s == null) return 0;
			long v = 0;
			bool digits = false;
			foreach (char c in s)
			{
				if (c >= '0' && c <= '9')
				{
					v = v * 10 + (c - '0');
					digits = true;
				}
			}
			if (digits && s.Trim().StartsWith("-")) v = -v;
			return v;
		}

		public static string CurrencyString(long v)
		{
			return CurrencyString(v, 2, true, true);
		}

		public static string CurrencyString(long v, int digits)
		{
			return CurrencyString(v, digits, true, true);
		}

		/// <summary>
		/// v shown with the last digits places after the comma. thousands puts a point between
		/// each group of three; without showZero a value of 0 gives an empty string.
		/// </summary>
		public static string CurrencyString(long v, int digits, bool thousands, bool showZero)
		{
			if (v == 0 && !showZero) return "";
			string s = Math.Abs(v).ToString(CultureInfo.InvariantCulture).PadLeft(digits + 1, '0');
			string whole = s.Substring(0, s.Length - digits);
			string frac = s.Substring(s.Length - digits);
			if (thousands)
			{
				StringBuilder b = new StringBuilder();
				for (int i = 0; i < whole.Length; i++)
				{
					if (i > 0 && (whole.Length - i) % 3 == 0) b.Append('.');
					b.Append(whole[i]);
				}
				whole = b.ToString();
			}
			return (v < 0 ? "-" : "") + whole + (digits > 0 ? "," + frac : "");
		}

		/// <summary>
		/// The first n characters, or all of s where it is shorter.
		/// </summary>
		public static string Left(string s, int n)
		{
			if (s == null) return "";
			return s.Length > n ? s.Substring(0, n) : s;
		}

		/// <summary>
		/// s in a field of width characters, padded on the right; a longer s keeps its first
		/// width characters.
		/// </summary>
		public static string LeftAligned(string s, int width)
		{
			if (s == null) s = "";
			return s.Length >= width ? s.Substring(0, width) : s.PadRight(width);
		}

		/// <summary>
		/// s in a field of width characters, padded on the left; a longer s keeps its last width
		/// characters, so RightAligned("00" + 7, 2) gives "07".
		/// </summary>
		public static string RightAligned(string s, int width)
		{
			if (s == null) s = "";
			return s.Length >= width ? s.Substring(s.Length - width) : s.PadLeft(width);
		}

		/// <summary>
		/// s read in format, or in format without its separators ("01012011" for "dd.MM.yyyy");
		/// text that is no such date gives the empty date, new DateTime().
		/// </summary>
		public static DateTime convertStringToDateTime(this string s, string format)
		{
			DateTime d;
			DateTime.TryParseExact((s ?? "").Trim(), new[] { format, remove(format, ".:-/ ") }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
			return d;
		}

		public static string convertDateTimeToString(this DateTime d, string format)
		{
			return d.ToString(format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// s without any of the characters in chars.
		/// </summary>
		public static string remove(string s, string chars)
		{
			if (s == null) return "";
			StringBuilder b = new StringBuilder();
			foreach (char c in s)
				if (chars.IndexOf(c) < 0) b.Append(c);
			return b.ToString();
		}

		/// <summary>
		/// s with only the characters that stand in allowed.
		/// </summary>
		public static string removeAllBut(string s, string allowed)
		{
			if (s == null) return "";
			StringBuilder b = new StringBuilder();
			foreach (char c in s)
				if (allowed.IndexOf(c) >= 0) b.Append(c);
			return b.ToString();
		}

		/// <summary>
		/// s with the first a replaced by b.
		/// </summary>
		public static string replaceOnce(string s, string a, string b)
		{
			int i = s.IndexOf(a, StringComparison.Ordinal);
			if (i < 0) return s;
			return s.Substring(0, i) + b + s.Substring(i + a.Length);
		}

		public static string mirror(string s)
		{
			char[] c = s.ToCharArray();
			Array.Reverse(c);
			return new string(c);
		}

		/// <summary>
		/// s with the characters that XML reserves written as entities.
		/// </summary>
		public static string convertXml(string s)
		{
			if (s == null) return "";
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}

		/// <summary>
		/// The digits of s.
		/// </summary>
		public static string toNum(string s)
		{
			return removeAllBut(s, "0123456789");
		}

		/// <summary>
		/// The whole number that s starts with, after blanks and an optional sign; 0 where there is
		/// none.
		/// </summary>
		public static long val(string s)
		{
			if (s == null) return 0;
			s = s.Trim();
			int i = 0;
			bool negative = false;
			if (i < s.Length && (s[i] == '-' || s[i] == '+')) negative = s[i++] == '-';
			long v = 0;
			for (; i < s.Length && s[i] >= '0' && s[i] <= '9'; i++)
				v = v * 10 + (s[i] - '0');
			return negative ? -v : v;
		}
	}
}
