using System;
using System.Data.SqlClient;

namespace LansaTra.DBToolsLib
{
    public static class Datadict
    {
        /// <summary>
        /// An accounting database holds the data dictionary table DATADICT.
        /// </summary>
        public static bool IsAccpacDatabase(SqlConnection conn)
        {
            return HasTable(conn, "DATADICT");
        }

        /// <summary>
        /// Whether the connection's current database holds a table of this name. The name is
        /// compared in upper case, so a server that keeps names in lower case still finds it.
        /// </summary>
        internal static bool HasTable(SqlConnection conn, string tableName)
        {
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE UPPER(TABLE_NAME) = @name";
                cmd.Parameters.AddWithValue("@name", tableName);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }
    }
}
