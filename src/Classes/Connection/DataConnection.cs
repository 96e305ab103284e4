namespace watermarkit.Classes.Connection
{
    using System;
    using System.Data;
    using System.Data.SQLite;

    using watermarkit.Logs;

    /// <summary>
    /// Runs the queries of the program against ixlania.sqlite in the program folder; each call
    /// opens its own connection, and a failure is logged and answered with an empty result.
    /// </summary>
    public class DataConnection
    {
        private static readonly string ConnectionString = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ixlania.sqlite";

        private static SQLiteConnection OpenConnection()
        {
            SQLiteConnection objConnection = new SQLiteConnection(ConnectionString);
            objConnection.Open();
            return objConnection;
        }

        /// <summary>
        /// Returns the int in the first column of the first row, 0 when there is none.
        /// </summary>
        public int SelectQueryCount(string strQuery)
        {
            try
            {
                using (SQLiteConnection objConnection = OpenConnection())
                using (SQLiteCommand objCommand = new SQLiteCommand(strQuery, objConnection))
                {
                    return Convert.ToInt32(objCommand.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("DataConnection-SelectQueryCount" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns a reader over the rows; its connection closes when the reader is closed.
        /// </summary>
        public SQLiteDataReader SelectQuery(string strQuery)
        {
            SQLiteConnection objConnection = null;
            try
            {
                objConnection = OpenConnection();
                SQLiteCommand objCommand = new SQLiteCommand(strQuery, objConnection);
                return objCommand.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                if (objConnection != null)
                    objConnection.Dispose();
                ErrorLog.CreateLogFile("DataConnection-SelectQuery" + ex.Message);
                return null;
            }
        }

        public bool InsertQuery(string strQuery)
        {
            return ExecuteQuery(strQuery, "InsertQuery") > 0;
        }

        public bool UpdateQuery(string strQuery)
        {
            return ExecuteQuery(strQuery, "UpdateQuery") > 0;
        }

        public bool DeleteQuery(string strQuery)
        {
            return ExecuteQuery(strQuery, "DeleteQuery") > 0;
        }

        public void CreateSQLiteTable(string strQuery)
        {
            ExecuteQuery(strQuery, "CreateSQLiteTable");
        }

        /// <summary>
        /// Returns the number of rows written, 0 when the query fails.
        /// </summary>
        private static int ExecuteQuery(string strQuery, string strCaller)
        {
            try
            {
                using (SQLiteConnection objConnection = OpenConnection())
                using (SQLiteCommand objCommand = new SQLiteCommand(strQuery, objConnection))
                {
                    return objCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("DataConnection-" + strCaller + ex.Message);
                return 0;
            }
        }
    }
}
