using System;
using System.Configuration;
using System.Data.SqlClient;

namespace DBLib
{
    public static class User
    {
        public const string Title = "GE FastClear Queue";

        /// <summary>
        /// The database the queue runs on, from the connection string named User in the program's
        /// config file.
        /// </summary>
        public static string ConnectionString => ConfigurationManager.ConnectionStrings["User"].ConnectionString;

        /// <summary>
        /// The declared character length of the column in any table of the database, or 0 when no
        /// column has one or the database cannot be reached.
        /// </summary>
        public static int GetSizeOfCol(string column)
        {
            try
            {
                using (var conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    var cmd = new SqlCommand("SELECT MAX(CHARACTER_MAXIMUM_LENGTH) FROM INFORMATION_SCHEMA.COLUMNS WHERE UPPER(COLUMN_NAME) = UPPER(@column)", conn);
                    cmd.Parameters.AddWithValue("@column", column);
                    var size = cmd.ExecuteScalar();
                    return size is DBNull ? 0 : Convert.ToInt32(size);
                }
            }
            catch (SqlException)
            {
                return 0;
            }
        }
    }
}
