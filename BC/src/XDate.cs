/*
 * Static helpers for German month names and for the first and last day of a given month.
 */
using System;

namespace BC
{
	/// <summary>
	/// Summary description for XDate.
	/// </summary>
	public class XDate
	{

		private XDate()
		{
		}

		public static string MonthName (int monthNo)
		{
			// Index 0 is empty, so months 1 to 12 map directly; other values throw.
			string[] months = new string[13] {"", "Januar", "Februar", "März", "April", "Mai", "Juni", "Juli", "August", "September", "Oktober", "November", "Dezember"};
			return months[monthNo];
		}

		public static DateTime GetLastOfMonth (int monthNo, int year)
		{
			// DaysInMonth gives the last day, for example 29 for month 2 of a leap year.
			return new DateTime (year, monthNo, DateTime.DaysInMonth (year, monthNo));
		}

		public static DateTime GetFirstOfMonth (int monthNo, int year)
		{
			return new DateTime (year, monthNo, 1);
		}
	}
}
