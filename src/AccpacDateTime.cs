/*
 * Maps a date to a statistics period number within a calendar or fiscal year, and converts between
 * DateTime and yyyymmdd or hhmmsscc decimals. The period-count methods ask for the period of the
 * last day of the year, so that day's number is the count. Fiscal methods take the year's bounds
 * from the FiscalCalendar and fall back to calendar arithmetic when the fiscal year starts on
 * January 1. Period methods return false for an unknown type or a failed calendar lookup.
 */
using System;

namespace LansaTra.FastClearHistory
{
    public class AccpacDateTime
    {
        public enum StatYearType
        {
            Calendar = 1,
            Fiscal
        }

        /// <summary>
        /// Values start at 1, so default(StatPeriodType) is 0, which matches no case and makes the
        /// period methods return false.
        /// </summary>
        public enum StatPeriodType
        {
            Weekly = 1,
            SevenDays,
            BiWeekly,
            FourWeeks,
            Monthly,
            BiMonthly,
            Quarterly,
            SemiAnnually,
            Anually,
            FiscalPeriod
        }
        /// <summary>
        /// The count is the period number of the fiscal year-end date. Changes the callee makes to
        /// year through ref stay inside this method.
        /// </summary>
        public static bool GetNumFiscalStatPeriods(FiscalCalendar fscCalendar, StatPeriodType periodType,
                                                    string year, ref int numPeriods)
        {
            if (periodType == StatPeriodType.FiscalPeriod)
            {
                return fscCalendar.GetNumFiscalPeriods(year, ref numPeriods);
            }

            DateTime baseDate = new DateTime();

            if (!fscCalendar.GetYearEndDate(year, ref baseDate))
            {
                return false;
            }

            return GetFiscalStatPeriod(fscCalendar, periodType, baseDate, ref year, ref numPeriods);
        }

        public static bool GetFiscalStatPeriod(FiscalCalendar fscCalendar, StatPeriodType periodType,
                                                DateTime date, ref string year, ref int period)
        {
            if (periodType == StatPeriodType.FiscalPeriod)
            {
                return fscCalendar.GetFiscalYearPeriod(date, ref year, ref period);
            }

            int fscPeriod = 0;

            if (!fscCalendar.GetFiscalYearPeriod(date, ref year, ref fscPeriod))
            {
                return false;
            }

            DateTime baseDate = new DateTime();

            // baseDate becomes the first day of the fiscal year just resolved into year.
            fscCalendar.GetYearBeginDate(year, ref baseDate);

            // A fiscal year that starts on January 1 is a calendar year, so the calendar
            // arithmetic gives the same periods.
            if (baseDate.Month == 1 && baseDate.Day == 1)
            {
                return GetCalendarStatPeriod(periodType, date, ref year, ref period);
            }

            int dayOfWeek;
            // This is the month offset from the fiscal start, counting from 1 and wrapping past
            // December: an April start and a July date give (7-4+12)%12+1 = 4, and a March date
            // gives 12.
            int totalMonths = (date.Month - baseDate.Month + 12) % 12 + 1;
            int totalDays = 365;
            int fscStartYear = baseDate.Year;

            // A fiscal year that starts after February contains the next calendar year's February,
            // so that year decides whether the fiscal year has 366 days.
            if (baseDate.Month > 2)
            {
                fscStartYear++;
            }

            if (DateTime.IsLeapYear(fscStartYear))
            {
                totalDays++;
            }

            // This is the day offset from the fiscal start, counting from 1. For a start on
            // 2023-04-01 (day 91), the fiscal year has 366 days because 2024 is a leap year. A
            // date of 2023-07-15 (day 196) gives (196-91+366)%366+1 = 106, which SevenDays turns
            // into period 16.
            int relativeDays = (date.DayOfYear - baseDate.DayOfYear + totalDays) % totalDays + 1;

            switch (periodType)
            {
                case StatPeriodType.Anually:
                    period = 1;
                    return true;
                case StatPeriodType.SemiAnnually:
                    period = (totalMonths - 1) / 6 + 1;
                    return true;
                case StatPeriodType.Quarterly:
                    period = (totalMonths - 1) / 3 + 1;
                    return true;
                case StatPeriodType.BiMonthly:
                    period = (totalMonths - 1) / 2 + 1;
                    return true;
                case StatPeriodType.Monthly:
                    period = totalMonths;
                    return true;
                case StatPeriodType.SevenDays:
                    period = (relativeDays - 1) / 7 + 1;
                    return true;
                case StatPeriodType.Weekly:
                    // Adding the start's weekday (Sunday = 0) makes weeks break on Sundays. With a
                    // Wednesday start, relative day 5 is a Sunday, and 5+3 = 8 gives week 2, so
                    // the first week has only 4 days.
                    dayOfWeek = relativeDays;
                    dayOfWeek += (int)(baseDate.DayOfWeek);
                    period = (dayOfWeek - 1) / 7 + 1;
                    return true;
                case StatPeriodType.BiWeekly:
                    dayOfWeek = relativeDays;
                    dayOfWeek += (int)(baseDate.DayOfWeek);
                    period = (dayOfWeek - 1) / 14 + 1;
                    return true;
                case StatPeriodType.FourWeeks:
                    dayOfWeek = relativeDays;
                    dayOfWeek += (int)(baseDate.DayOfWeek);
                    period = (dayOfWeek - 1) / 28 + 1;
                    return true;
                default:
                    // ilegal type received
                    return false;
            }
        }

        /// <summary>
        /// int.Parse throws when year is not numeric. Weekly 2024 gives 53: Jan 1 is a Monday (1)
        /// and Dec 31 is day 366, so (367-1)/7+1 = 53.
        /// </summary>
        public static bool GetNumCalendarStatPeriods(StatPeriodType periodType, string year, ref int numPeriods)
        {
            DateTime date = new DateTime(int.Parse(year), 12, 31);
            string retYear = "";

            return GetCalendarStatPeriod(periodType, date, ref retYear, ref numPeriods);
        }

        public static bool GetCalendarStatPeriod(StatPeriodType periodType, DateTime date, 
                                                    ref string year, ref int period)
        {
            year = string.Format("{0:D4}", date.Year);

            DateTime baseDate = new DateTime(date.Year, 1, 1);
            int dayOfWeek;

            switch (periodType)
            {
                case StatPeriodType.Anually:
                    period = 1;
                    return true;
                case StatPeriodType.SemiAnnually:
                    period = (date.Month < 7 ? 1 : 2);
                    return true;
                case StatPeriodType.Quarterly:
                    period = (date.Month - 1) / 3 + 1;
                    return true;
                case StatPeriodType.Monthly:
                    period = date.Month;
                    return true;
                case StatPeriodType.BiMonthly:
                    period = (date.Month - 1) / 2 + 1;
                    return true;
                case StatPeriodType.SevenDays:
                    period = (date.DayOfYear - 1) / 7 + 1;
                    return true;
                case StatPeriodType.Weekly:
                    dayOfWeek = date.DayOfYear;
                    dayOfWeek += (int)(baseDate.DayOfWeek);
                    period = (dayOfWeek - 1) / 7 + 1;
                    return true;
                case StatPeriodType.BiWeekly:
                    dayOfWeek = date.DayOfYear;
                    dayOfWeek += (int)(baseDate.DayOfWeek);
                    period = (dayOfWeek - 1) / 14 + 1;
                    return true;
                case StatPeriodType.FourWeeks:
                    dayOfWeek = date.DayOfYear;
                    dayOfWeek += (int)(baseDate.DayOfWeek);
                    period = (dayOfWeek - 1) / 28 + 1;
                    return true;
                default:
                    // ilegal type received
                    return false;
            }
        }

        /// <summary>
        /// Decimal division leaves fractions that the int casts truncate: 20240315 gives 2024, 3.15
        /// becomes 3, and the day is 15. A zero or impossible part makes the DateTime constructor
        /// throw.
        /// </summary>
        public static DateTime DecimalDateToDateTime(decimal date)
        {
            int year = (int)(date / 10000);
            int month = (int)((date % 10000) / 100);
            int day = (int)(date % 100);

            return new DateTime(year, month, day, 0, 0, 0, 0);
        }

        public static decimal DateTimeToDecimalDate(DateTime dt)
        {
            return Convert.ToDecimal(string.Format("{0:D4}{1:D2}{2:D2}", dt.Year, dt.Month, dt.Day));
        }

        // ex. 19304512 = 19:30:45.12
        public static decimal DateTimeToDecimalTime(DateTime dt)
        {
            // Milliseconds are cut to hundredths, so 999 ms adds 99.
            return dt.Hour * 1000000 + dt.Minute * 10000 + dt.Second * 100 + (dt.Millisecond / 10);
        }
    }
}
