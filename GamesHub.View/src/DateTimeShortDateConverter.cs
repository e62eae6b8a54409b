/*
 * Turns a DateTime into a short list label: a lowercased time such as "3:05p" for today, an
 * abbreviated weekday for dates after the start of the current week, and otherwise a month and
 * day. The month and day follow the order of the culture's short date pattern, which is worked out
 * once and kept in a static field.
 */
using System;
using System.Windows.Data;
using System.Globalization;
namespace GamesHub.View
{
	public class DateTimeShortDateConverter : IValueConverter
	{
		private const string MonthDayPattern = "M/d";
		private const string DayMonthPattern = "d/M";
		/// <summary>
		/// Set by the first call that reaches ToShortMonthYearDateString and reused after that, so
		/// the culture passed then decides the order for all later cultures.
		/// </summary>
		private static string shortDatePattern;
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (culture == null)
			{
				culture = System.Globalization.CultureInfo.CurrentCulture;
			}
			DateTime dateTime = ((DateTime)value).ToLocalTime();
			if (dateTime.Date == DateTime.Today)
			{
				return dateTime.ToString("h:mmt", culture).ToLower(culture);
			}
			DayOfWeek firstDayOfWeek = culture.DateTimeFormat.FirstDayOfWeek;
			DateTime weekStart;
			// Walks back one day at a time from now until it reaches the culture's first day of
			// week; the result keeps the current time of day, and the comparison below uses it as
			// is.
			for (weekStart = DateTime.Now; weekStart.DayOfWeek != firstDayOfWeek; weekStart = weekStart.AddDays(-1.0))
			{
			}
			if (weekStart < dateTime)
			{
				return dateTime.ToString("ddd", culture);
			}
			return DateTimeShortDateConverter.ToShortMonthYearDateString(dateTime, culture);
		}
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
		private static string ToShortMonthYearDateString(DateTime date, System.Globalization.CultureInfo culture)
		{
			if (string.IsNullOrWhiteSpace(DateTimeShortDateConverter.shortDatePattern))
			{
				DateTimeFormatInfo dateTimeFormat = culture.DateTimeFormat;
				// For "dd/MM/yyyy", 'd' is at 0 and 'M' is at 3, which gives "d/M"; if neither
				// letter appears, both indexes are -1 and "M/d" is chosen.
				int monthIndex = dateTimeFormat.ShortDatePattern.IndexOf('M');
				int dayIndex = dateTimeFormat.ShortDatePattern.IndexOf('d');
				if (monthIndex > dayIndex)
				{
					DateTimeShortDateConverter.shortDatePattern = DayMonthPattern;
				}
				else
				{
					DateTimeShortDateConverter.shortDatePattern = MonthDayPattern;
				}
			}
			return date.ToString(DateTimeShortDateConverter.shortDatePattern, culture);
		}
	}
}
