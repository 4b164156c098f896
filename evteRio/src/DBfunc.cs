/*
 * Static helpers for SQL Server reads and value formatting. db_getDV reads the shared static
 * connectionString, so callers must set it first. Each call opens and closes its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace evteRio
{
    public class DBfunc
    {
        public static string connectionString;

        public static string DBType;

        /// <summary>
        /// 執行查詢 回傳資料表的DataView
        /// </summary>
        public static DataView db_getDV(string sql)
        {
            DataTable dt=new DataTable();

            using(SqlConnection conn=new SqlConnection(connectionString))
            using(SqlDataAdapter adapter=new SqlDataAdapter(sql,conn))
            {
                // Fill opens the closed connection and closes it again afterwards. A statement
                // that returns no rows, such as a delete, still runs and leaves the table empty.
                adapter.Fill(dt);
            }

            return dt.DefaultView;
        }

        /// <summary>
        /// null or DBNull gives fallback, anything else its text.
        /// </summary>
        public static string DBNull_str(object value,string fallback)
        {
            if(value==null||value==DBNull.Value)
            {
                return fallback;
            }
            return value.ToString();
        }

        public static string datetime_formate(DateTime datetime)
        {
            // HH is the 24-hour clock, so 3 PM gives 15.
            return datetime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
