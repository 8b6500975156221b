/*
 * Reads the CSAPP rows whose SEQUENCE is '00' and whose SELECTOR equals PGMID into ActiveApp
 * objects ordered by SELECTOR, and finds one entry by id in such a list.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace LansaTra.FastClearHistory
{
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
                // GetString and GetInt16 throw on NULL or mismatched column types; the finally
                // block still closes the reader.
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

        /// <summary>
        /// Searches linearly and returns the first entry whose id matches exactly,
        /// case-sensitively, or null when none matches.
        /// </summary>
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
