using System;
using System.Data.SQLite;
using System.IO;
using watermarkit.Classes.Connection;
using watermarkit.Logs;


namespace watermarkit.Connection
{
    /// <summary>
    /// Creates the SQLite tables
    /// when they do not exist yet
    /// </summary>
    public static class SQliteTables
    {
        /// <summary>
        /// CheckForTable method is checking whether the SQLite provided table name 
        /// exists and returns the count of matching tables
        /// </summary>

        public static int CheckForTable(string strTableName)
        {
            var objDataConnection = new DataConnection();
            string strIsTableExistsQuery = string.Format(Queries.CheckTableExists, strTableName);
            return objDataConnection.SelectQueryCount(strIsTableExistsQuery);
        }
        /// <summary>
        /// CreateTable method
        /// take two parameter first one the table name
        /// second is the table structure
        /// when is get called then will be check for table
        /// and take decision after execution 
        /// </summary>

        public static void CreateTable(string strTableName, string strQuery)
        {
            var objDataConnection = new DataConnection();
            try
            {
                // Only a table reported with a count of zero is created; an existing table is left
                // untouched, so calling this repeatedly is harmless.
                if (CheckForTable(strTableName) == 0)
                {
                    // A backed up database under the roaming application data folder takes
                    // priority over creating an empty table.
                    string strFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                        + "\\Lansatia\\WatermarkIt\\Backup\\ixlania.sqlite";
                    if (File.Exists(strFilePath))
                    {
                        try
                        {
                            string destination = AppDomain.CurrentDomain.BaseDirectory + "ixlania.sqlite";
                            // Overwrites the database in the program folder, then removes the
                            // backup so it is restored only once; the table for this call is not
                            // created on this path.
                            File.Copy(strFilePath, destination, true);
                            File.Delete(strFilePath);
                        }
                        catch (Exception ex)
                        {
                            // When the restore fails partway, the failure is logged and the table is
                            // created in the current database instead.
                            ErrorLog.CreateLogFile("SQliteTables-CreateTable" + ex.Message);
                            objDataConnection.CreateSQLiteTable(strQuery);
                        }
                    }
                    else
                    {
                        objDataConnection.CreateSQLiteTable(strQuery);
                    }




                    // Runs only when a table was missing, so the file is removed only during first
                    // setup or a restore.
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\AKick_Watermark_Creator_silent.exe"))
                    {
                        File.Delete(AppDomain.CurrentDomain.BaseDirectory + @"\AKick_Watermark_Creator_silent.exe");
                    }
                }

            }
            catch (SQLiteException ex)
            {
                ErrorLog.CreateLogFile("SQliteTables-CreateTable" + ex.Message);
            }
        }
    }
}
