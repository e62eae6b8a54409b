/*
 * Converts a DateTime into a relative phrase taken from resource strings, such as just now,
 * yesterday, about a week ago or about N years ago. Convert stores the binding's culture in an
 * instance property and converts the value to local time. GetVerboseDate then tests ever wider
 * ranges against DateTime.Now and returns on the first match, with two helpers computing the week
 * and month counts for the middle ranges.
 */
using System;
using System.Windows.Data;
using System.Globalization;
namespace GamesHub.View
{
	public class DateTimeVerboseConverter : IValueConverter
	{
		/// <summary>
		/// Written on every Convert call, so it holds the culture of the latest conversion; a null
		/// culture becomes the current culture.
		/// </summary>
		private CultureInfo CultureField;
		private CultureInfo Culture
		{
			get
			{
				return this.CultureField;
			}
			set
			{
				if (value == null)
				{
					this.CultureField = CultureInfo.CurrentCulture;
					return;
				}
				this.CultureField = value;
			}
		}
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return string.Empty;
			}
			this.Culture = culture;
			DateTime dateTime = ((DateTime)value).ToLocalTime();
			return this.GetVerboseDate(dateTime);
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
		private static bool IsAboutAYearAgo(DateTime datetime)
		{
			return datetime.AddYears(2) > DateTime.Now;
		}
		private static bool IsLessThanYearAgo(DateTime datetime)
		{
			return datetime.AddYears(1) > DateTime.Now;
		}
		private static bool IsAboutAMonthAgo(DateTime datetime)
		{
			return datetime.AddMonths(2) > DateTime.Now;
		}
		private static bool IsLessThanAMonthAgo(DateTime datetime)
		{
			return (DateTime.Now - datetime).TotalDays < 30.0;
		}
		private static bool IsAboutAWeekAgo(DateTime datetime)
		{
			return (DateTime.Now - datetime).TotalDays < 14.0;
		}
		private static bool IsThisWeek(DateTime datetime)
		{
			return (DateTime.Now - datetime).TotalDays < 7.0;
		}
		private static bool IsAtLeastYesterday(DateTime datetime)
		{
			return datetime.Date >= DateTimeVerboseConverter.Yesterday();
		}
		private static DateTime Yesterday()
		{
			DateTime dateTime = DateTime.Now;
			return dateTime.AddDays(-1.0).Date;
		}
		private static bool IsToday(DateTime datetime)
		{
			return datetime.Date == DateTimeVerboseConverter.Today();
		}
		private static DateTime Today()
		{
			return DateTime.Now.Date;
		}
		private static bool IsLessThanAnHourAgo(DateTime datetime)
		{
			return (DateTime.Now - datetime).TotalHours < 1.0;
		}
		private static bool IsJustNow(DateTime datetime)
		{
			return (DateTime.Now - datetime).TotalMinutes < 10.0;
		}
		/// <summary>
		/// The order of the checks gives each test its meaning: IsAtLeastYesterday also matches
		/// today, and IsAboutAMonthAgo matches anything under two months, but each is reached only
		/// after the narrower checks above have returned false. The cutoffs are 10 minutes, 1 hour,
		/// today, yesterday, 7, 14 and 30 days, 2 months, 1 year and 2 years.
		/// </summary>
		private object GetVerboseDate(DateTime datetime)
		{
			if (DateTimeVerboseConverter.IsJustNow(datetime))
			{
				return Resource.Resource.DateTimeString_JustNow;
			}
			if (DateTimeVerboseConverter.IsLessThanAnHourAgo(datetime))
			{
				return Resource.Resource.DateTimeString_LessThanAnHourAgo;
			}
			if (DateTimeVerboseConverter.IsToday(datetime))
			{
				return Resource.Resource.DateTimeString_Today;
			}
			if (DateTimeVerboseConverter.IsAtLeastYesterday(datetime))
			{
				return Resource.Resource.DateTimeString_Yesterday;
			}
			if (DateTimeVerboseConverter.IsThisWeek(datetime))
			{
				// The DayOfWeek enum value itself is the format argument.
				return string.Format(this.Culture, Resource.Resource.DateTimeString_On__, new object[]
				{
					datetime.DayOfWeek
				});
			}
			if (DateTimeVerboseConverter.IsAboutAWeekAgo(datetime))
			{
				return Resource.Resource.DateTimeString_AboutAWeekAgo;
			}
			if (DateTimeVerboseConverter.IsLessThanAMonthAgo(datetime))
			{
				return this.GetShortDateWithCorrectDayOfYear(datetime);
			}
			if (DateTimeVerboseConverter.IsAboutAMonthAgo(datetime))
			{
				return Resource.Resource.DateTimeString_AboutAMonthAgo;
			}
			if (DateTimeVerboseConverter.IsLessThanYearAgo(datetime))
			{
				return this.GetShortDateWithCorrectMonth(datetime);
			}
			if (DateTimeVerboseConverter.IsAboutAYearAgo(datetime))
			{
				return Resource.Resource.DateTimeString_AboutAYearAgo;
			}
			// Counts calendar years only, so any date in year N-3 seen from year N gives 3.
			return string.Format(this.Culture, Resource.Resource.DateTimeString_About_X_YearsAgo, new object[]
			{
				DateTime.Now.Year - datetime.Year
			});
		}
		/// <summary>
		/// Reached only for dates between two months and one year old. With now in month 3 and the
		/// date in month 11, the count is 12 + 3 - 11 = 4; a date in the same month as now gives
		/// 12.
		/// </summary>
		private object GetShortDateWithCorrectMonth(DateTime datetime)
		{
			if (DateTime.Now.Month > datetime.Month)
			{
				return string.Format(this.Culture, Resource.Resource.DateTimeString_About_X_MonthsAgo, new object[]
				{
					DateTime.Now.Month - datetime.Month
				});
			}
			return string.Format(this.Culture, Resource.Resource.DateTimeString_About_X_MonthsAgo, new object[]
			{
				12 + DateTime.Now.Month - datetime.Month
			});
		}
		/// <summary>
		/// Reached only for dates 14 to 30 days old; a date late in the previous year is handled by
		/// adding 365, so now at day 5 and the date at day 354 give (365 + 5 - 354) / 7 = 2 by
		/// integer division.
		/// </summary>
		private object GetShortDateWithCorrectDayOfYear(DateTime datetime)
		{
			if (DateTime.Now.DayOfYear > datetime.DayOfYear)
			{
				return string.Format(this.Culture, Resource.Resource.DateTimeString_About_X_WeeksAgo, new object[]
				{
					(DateTime.Now.DayOfYear - datetime.DayOfYear) / 7
				});
			}
			return string.Format(this.Culture, Resource.Resource.DateTimeString_About_X_WeeksAgo, new object[]
			{
				(365 + DateTime.Now.DayOfYear - datetime.DayOfYear) / 7
			});
		}
	}
}
