/*
 * Extension helpers for the clearing code. LogExecuteNonQuery and LogExecuteScalar run a
 * SqlCommand, and while a debugger is attached they first append a runnable SQL script of it to a
 * per-database, per-day file in the user's Personal folder. CommandAsSql builds that script by
 * declaring table-valued parameters, then writing the text command with values substituted, or a
 * stored-procedure call with declared output variables, and ends each batch with go.
 * ParameterValueForSQL renders each value as a literal, using ToBooleanOrDefault for bit values.
 * TableExists looks a name up in the DATADICT table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LansaTra.FastClearHistory
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// The cast binds the call to the object overload; without it the call would bind to this
        /// method and recurse without end.
        /// </summary>
        public static bool ToBooleanOrDefault(this string s, bool defaultValue)
        {
            return ToBooleanOrDefault((object)s, defaultValue);
        }

        /// <summary>
        /// Case-insensitive: yes, true, ok and y give true; no, false and n give false. Other text
        /// goes to bool.Parse, and anything it rejects, such as "1", leaves defaultValue, as does
        /// null.
        /// </summary>
        public static bool ToBooleanOrDefault(this object o, bool defaultValue)
        {
            var tmp = defaultValue;
            if (o != null)
            {
                try
                {
                    switch (o.ToString().ToLower())
                    {
                        case "yes":
                        case "true":
                        case "ok":
                        case "y":
                            tmp = true;
                            break;
                        case "no":
                        case "false":
                        case "n":
                            tmp = false;
                            break;
                        default:
                            tmp = bool.Parse(o.ToString());
                            break;
                    }
                }
                catch
                {
                    // ignored
                }
            }
            return tmp;
        }

        /// <summary>
        /// Renders a parameter value as a SQL literal for the debug script. Text and date types are
        /// quoted, with embedded quotes doubled. A null or DBNull Value becomes NULL.
        /// </summary>
        public static string ParameterValueForSQL(this SqlParameter param)
        {
            var val = param.Value;
            if (val == null || val == DBNull.Value) return "NULL";

            switch (param.SqlDbType)
            {
                case SqlDbType.Char:
                case SqlDbType.DateTime:
                case SqlDbType.NChar:
                case SqlDbType.NText:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                case SqlDbType.VarChar:
                case SqlDbType.Xml:
                case SqlDbType.Date:
                case SqlDbType.Time:
                case SqlDbType.DateTime2:
                case SqlDbType.DateTimeOffset:
                    return "'" + val.ToString().Replace("'", "''") + "'";

                // Bit values go through ToBooleanOrDefault, so true, "y" or "yes" become 1 and
                // anything unrecognised becomes 0.
                case SqlDbType.Bit:
                    return param.Value.ToBooleanOrDefault(false) ? "1" : "0";

                // A table-valued parameter is written as a declare of its TypeName followed by one
                // insert per DataTable row; Value must be a DataTable, or the cast throws.
                case SqlDbType.Structured:
                    var sb = new StringBuilder();
                    var table = (DataTable)val;
                    sb.Append("declare ").Append(param.ParameterName).Append(" ").AppendLine(param.TypeName);
                    foreach (DataRow row in table.Rows)
                    {
                        sb.Append("insert ").Append(param.ParameterName).Append(" values (");
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            // Each cell is rendered by its runtime type: booleans as 0 or 1,
                            // strings quoted, DateTime as yyyy-MM-dd HH:mm with no seconds, and
                            // everything else by ToString.
                            var t = Type.GetTypeCode(row[i].GetType());
                            switch (t)
                            {
                                case TypeCode.Boolean:
                                    sb.Append(Convert.ToInt32(row[i]));
                                    break;
                                case TypeCode.String:
                                    // As in the scalar branches, embedded quotes are doubled.
                                    sb.Append("'").Append(row[i].ToString().Replace("'", "''")).Append("'");
                                    break;
                                case TypeCode.DateTime:
                                    sb.Append("'").Append(Convert.ToDateTime(row[i]).ToString("yyyy-MM-dd HH:mm")).Append("'");
                                    break;
                                default:
                                    sb.Append(row[i]);
                                    break;
                            }
                            sb.Append(", ");
                        }
                        // remove trailing comma
                        sb.Length -= 2;
                        sb.AppendLine(")");
                    }
                    return sb.ToString();

                // Invariant culture keeps the decimal point a dot on any machine locale, so 1234.5
                // is written 1234.5, never 1234,5; Float below works the same way.
                case SqlDbType.Decimal:
                    return Convert.ToDecimal(val).ToString(CultureInfo.InvariantCulture).Replace("'", "''");

                case SqlDbType.Float:
                    return Convert.ToDouble(val).ToString(CultureInfo.InvariantCulture).Replace("'", "''");

                // Other types, such as integers, are written by ToString without quotes.
                default:
                    return val.ToString().Replace("'", "''");
            }
        }

        /// <summary>
        /// Collects table-valued parameters in collection order so that CommandAsSql can declare
        /// them before the statement that uses them.
        /// </summary>
        private static List<SqlParameter> GetStructured(this SqlParameterCollection paramCollection)
        {
            var list = new List<SqlParameter>();

            foreach (SqlParameter param in paramCollection)
            {
                if (param.SqlDbType == SqlDbType.Structured)
                {
                    list.Add(param);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the script path in the Personal folder: FastClearHistory_, the database name and
        /// today's date as yyyyMMdd. Every command on the same database and day goes to the same
        /// file, so scripts accumulate.
        /// </summary>
        private static string LogFile(this SqlCommand command)
        {
            var date = DateTime.Now;
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                $@"FastClearHistory_{command.Connection.Database}_{date.Year:D4}{date.Month:D2}{date.Day:D2}.SQL");
        }

        /// <summary>
        /// The script is appended before execution, so a statement that then fails is still in the
        /// file; without a debugger only the query runs.
        /// </summary>
        public static object LogExecuteScalar(this SqlCommand command)
        {
            if (Debugger.IsAttached)
            {
                File.AppendAllText(command.LogFile(), command.CommandAsSql());
            }
            return command.ExecuteScalar();
        }

        /// <summary>
        /// Returns ExecuteNonQuery's affected-row count, which the clear methods add to their
        /// totals.
        /// </summary>
        public static int LogExecuteNonQuery(this SqlCommand command)
        {
            if (Debugger.IsAttached)
            {
                File.AppendAllText(command.LogFile(), command.CommandAsSql());
            }
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the script text. A CommandType other than Text or StoredProcedure yields only
        /// the table declarations and go.
        /// </summary>
        public static string CommandAsSql(this SqlCommand command)
        {
            var sql = new StringBuilder();

            // first of all, declare the structured parameters.
            // they will have to be declared beforehand, so that
            // further below in the commandline we use them in the procedure calls.
            var tableparams = GetStructured(command.Parameters);
            foreach (SqlParameter tableparam in tableparams)
            {
                sql.AppendLine(tableparam.ParameterValueForSQL());
            }

            // now replicate the command, so it can be copied, pasted and executed.
            switch (command.CommandType)
            {
                case CommandType.Text:
                    command.CommandAsSql_Text(sql);
                    break;
                case CommandType.StoredProcedure:
                    command.CommandAsSql_StoredProcedure(sql);
                    break;
                default:
                    break;
            }

            // allow running the command as SQL-file.
            sql.AppendLine("go");

            return sql.ToString();
        }

        private static void CommandAsSql_Text(this SqlCommand command, StringBuilder sql)
        {
            string commandtext = command.CommandText;
            // Each parameter replaces every occurrence of its name. For example, @frombank with
            // the value A turns BETWEEN @frombank AND @tobank into BETWEEN 'A' AND @tobank until
            // @tobank's turn comes.
            foreach (SqlParameter param in command.Parameters)
            {
                // \B before the name matches because the name starts with @, which is not a word
                // character. \b after it stops @tobank from matching inside a longer name such as
                // @tobankx. The parameter name is used as a pattern without escaping. The value is
                // put in as it is, not read as a replacement pattern; a table-valued parameter keeps
                // its name, which the declaration above defines.
                commandtext = Regex.Replace(commandtext, @"\B" + param.ParameterName + @"\b", m => param.SqlDbType == SqlDbType.Structured ? m.Value : param.ParameterValueForSQL());
            }
            sql.AppendLine(commandtext);
        }

        private static void CommandAsSql_StoredProcedure(this SqlCommand command, StringBuilder sql)
        {
            // build a simple command that calls the stored procedure.
            // the call is built with the parameter names, so we don't
            // need to values into the commandtext.
            sql.AppendLine("declare @return_value int;");

            // handle output variables first.
            foreach (SqlParameter param in command.Parameters)
            {
                if (param.Direction == ParameterDirection.InputOutput || param.Direction == ParameterDirection.Output)
                {
                    // The variable's type is the SqlDbType name. Output variables start as null;
                    // InputOutput ones start with the parameter's current value.
                    sql.Append("declare ").Append(param.ParameterName).Append("\t")
                        .Append(param.SqlDbType.ToString()).Append("\t= ");

                    // for output variables, assign null as the initial value.
                    // it will be populated by the call to the stored procedure.
                    sql.Append(param.Direction == ParameterDirection.Output ? "null" : param.ParameterValueForSQL())
                        .AppendLine(";");
                }
            }

            sql.Append("exec @return_value = [").Append(command.CommandText).AppendLine("]");
            var first = true;
            // add the parameters
            foreach (SqlParameter param in command.Parameters)
            {
                // ReturnValue parameters are left out of the argument list because the result is
                // captured in @return_value.
                if (param.Direction != ParameterDirection.ReturnValue)
                {
                    // first picks the separator, so arguments come out as a tab-indented list with
                    // a comma before each one after the first.
                    sql.Append(first ? "\t" : "\t, ");
                    if (first) first = false;
                    if (param.Direction == ParameterDirection.Input)
                    {
                        if (param.SqlDbType != SqlDbType.Structured)
                        {
                            sql.Append(param.ParameterName).Append(" = ")
                                .AppendLine(param.ParameterValueForSQL());
                        }
                        else
                        {
                            // A table-valued argument is passed as the variable declared at the
                            // top of the script.
                            sql.Append(param.ParameterName).Append(" = ").AppendLine(param.ParameterName);
                        }
                    }
                    else
                    {
                        // Output and InputOutput arguments pass the declared variable with the
                        // output keyword, so the select statements below can read the values back.
                        sql.Append(param.ParameterName).Append(" = ").Append(param.ParameterName).AppendLine(" output");
                    }
                }
            }

            sql.AppendLine(";");
            sql.AppendLine("select 'Return Value' = convert(varchar, @return_value);");
            // echo output values.
            foreach (SqlParameter param in command.Parameters)
            {
                if (param.Direction == ParameterDirection.InputOutput || param.Direction == ParameterDirection.Output)
                {
                    sql.Append("select '").Append(param.ParameterName).Append("' = convert(varchar, ")
                        .Append(param.ParameterName).AppendLine(");");
                }
            }
        }

        /// <summary>
        /// Shorthand for the overload below with no transaction, for use while the connection has
        /// no pending local transaction.
        /// </summary>
        public static bool TableExists(this SqlConnection conn, string sTable)
        {
            return TableExists(conn, sTable, null);
        }

        /// <summary>
        /// Counts DATADICT rows whose TABLENAME equals sTable and returns true when there is at
        /// least one. While the connection has a pending local transaction it must be passed here,
        /// because SqlClient rejects commands on such a connection that lack it.
        /// </summary>
        public static bool TableExists(this SqlConnection conn, string sTable, SqlTransaction transaction)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandTimeout = 0;
            cmd.Transaction = transaction;
            cmd.CommandText = "SELECT COUNT(*) FROM [DATADICT] WHERE [TABLENAME]=@tablename";
            // A null name is sent as an empty string, so the query still runs and returns false
            // unless DATADICT holds an empty name.
            cmd.Parameters.AddWithValue("@tablename", sTable ?? string.Empty);
            return (int)cmd.ExecuteScalar() > 0;
        }
    }
}
