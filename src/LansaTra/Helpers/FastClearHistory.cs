using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using LansaTra.FastClearHistory;
using LansaTra.Helpers;
using System.Collections.Generic;


namespace LansaTra.Helpers
{
    public static class TripleDES
    {
        // Secret key of 24 bytes (placeholder, replace with the real key)
        private static readonly byte[] Key = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };

        // Initialization vector of 8 bytes (placeholder, replace with the real vector)
        private static readonly byte[] Iv = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

        public static string Encrypt(string plainText)
        {
            // Format the data to ready for bytes encryption
            var utfEncoder = new UTF8Encoding();
            byte[] bytesData = utfEncoder.GetBytes(plainText);

            // Create TripleDES service provider
            var tdesProviderService = new TripleDESCryptoServiceProvider();

            // Create Encryptor from the service provider (with data and key)
            ICryptoTransform encryptor = tdesProviderService.CreateEncryptor(Key, Iv);

            // Create memory stream that contains the encrypted data
            var memoryStream = new MemoryStream();

            // Crate a secure stream that is linked with the memory stream
            var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            // Write the encrypted bytes to the cryptoStream
            cryptoStream.Write(bytesData, 0, bytesData.Length);
            cryptoStream.FlushFinalBlock();
            cryptoStream.Close();

            return Convert.ToBase64String(memoryStream.ToArray());
        }

        public static string Decrypt(string encryptedText)
        {
            try
            {
                // Create TripleDES service provider
                var tdesProviderService = new TripleDESCryptoServiceProvider();

                // Format the data to ready for bytes decryption
                byte[] bytesData = Convert.FromBase64String(encryptedText);

                // Create Decryptor from the service provider 
                ICryptoTransform decryptor = tdesProviderService.CreateDecryptor(Key, Iv);

                // Create memory stream
                var memoryStream = new MemoryStream();

                // Crate a secure stream that is linked with the memory stream
                var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);

                cryptoStream.Write(bytesData, 0, bytesData.Length);
                cryptoStream.FlushFinalBlock();
                cryptoStream.Close();

                // Format the decrypted bytes to the original string
                var utfEncoder = new UTF8Encoding();
                return utfEncoder.GetString(memoryStream.ToArray());
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
namespace LansaTra.FastClearHistory
{
    public class AccpacDateTime
    {
        public enum StatYearType
        {
            Calendar = 1,
            Fiscal
        }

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

            fscCalendar.GetYearBeginDate(year, ref baseDate);

            if (baseDate.Month == 1 && baseDate.Day == 1)
            {
                return GetCalendarStatPeriod(periodType, date, ref year, ref period);
            }

            int dayOfWeek;
            int totalMonths = (date.Month - baseDate.Month + 12) % 12 + 1;
            int totalDays = 365;
            int fscStartYear = baseDate.Year;

            if (baseDate.Month > 2)
            {
                fscStartYear++;
            }

            if (DateTime.IsLeapYear(fscStartYear))
            {
                totalDays++;
            }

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
            return dt.Hour * 1000000 + dt.Minute * 10000 + dt.Second * 100 + (dt.Millisecond / 10);
        }
    }

    public class ActiveApp
    {
        public string id { get; set; }
        public string version { get; set; }
        public short datalevel { get; set; }

        public static List<ActiveApp> getActiveAppList(SqlConnection conn)
        {
            var list = new List<ActiveApp>();
            SqlCommand dbQuery = conn.CreateCommand();
            dbQuery.CommandText = "select SELECTOR, PGMVER, DATALEVEL from CSAPP where SEQUENCE='00'and SELECTOR=PGMID order by SELECTOR";
            SqlDataReader reader = null;
            try
            {
                reader = dbQuery.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        var item = new ActiveApp();
                        item.id = reader.GetString(0);
                        item.version = reader.GetString(1);
                        item.datalevel = reader.GetInt16(2);
                        list.Add(item);
                    }
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return list;
        }

        public static ActiveApp getApp(List<ActiveApp> apps, string appId)
        {
            foreach (var app in apps)
            {
                if (app.id.Equals(appId))
                    return app;
            }
            return null;
        }
    }

}
