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
            return Execute(strQuery, "SelectQueryCount", objCommand => Convert.ToInt32(objCommand.ExecuteScalar()));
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
            return Execute(strQuery, "InsertQuery", objCommand => objCommand.ExecuteNonQuery()) > 0;
        }

        public bool UpdateQuery(string strQuery)
        {
            return Execute(strQuery, "UpdateQuery", objCommand => objCommand.ExecuteNonQuery()) > 0;
        }

        public bool DeleteQuery(string strQuery)
        {
            return Execute(strQuery, "DeleteQuery", objCommand => objCommand.ExecuteNonQuery()) > 0;
        }

        public void CreateSQLiteTable(string strQuery)
        {
            Execute(strQuery, "CreateSQLiteTable", objCommand => objCommand.ExecuteNonQuery());
        }

        /// <summary>
        /// Runs the query on a connection of its own; a failure is logged and answered with 0.
        /// </summary>
        private static T Execute<T>(string strQuery, string strCaller, Func<SQLiteCommand, T> execute)
        {
            try
            {
                using (SQLiteConnection objConnection = OpenConnection())
                using (SQLiteCommand objCommand = new SQLiteCommand(strQuery, objConnection))
                {
                    return execute(objCommand);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("DataConnection-" + strCaller + ex.Message);
                return default(T);
            }
        }
    }
}
