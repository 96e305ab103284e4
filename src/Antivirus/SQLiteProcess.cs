/*
 * Wraps every SQLite access the scanner needs: the trial and full activation rows, the scan
 * history used for quarantine and restore, the per-scan result and detail rows, and the table of
 * known file hashes. Each method formats a statement from a Queries template and hands it to the
 * shared DataConnection, so readers returned here come straight from that connection. Text passed
 * in for history and hash statements goes through EscapeSql first. Write helpers with a try block
 * log their own failures instead of throwing, while the one-line select, update and delete
 * wrappers let exceptions through.
 */
namespace watermarkit.Antivirus
{
    using System;
    using System.Data.SQLite;

    using watermarkit.ApplicationRequirement;
    using watermarkit.Connection;
    using watermarkit.Logs;
    using watermarkit.Classes.Connection;

    public class SQLiteProcess
    {
        DataConnection _DataConnection = new DataConnection();
        InternetConnectionAndWebRequest Internet_WebRequest = new InternetConnectionAndWebRequest();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null, which string.Format renders as nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Trial Activation
        public void InsertIntoTrial()
        {
            try
            {
                // Inserts only when the trial table is empty, so the first run fixes the MAC
                // address, start time and 7-day expiry, and later calls change nothing.
                int rowCount = _DataConnection.SelectQueryCount(Queries.TrialColumnCount);
                if (rowCount == 0)
                {
                    // Dates are written with DateTime.ToString in the current culture's default
                    // format, which ApplicationActivation parses back with Convert.ToDateTime.
                    string Insertquery = string.Format(Queries.TrailInsert, Internet_WebRequest.GetMacAddress(), DateTime.Now.ToString(), DateTime.Now.AddDays(7).ToString(), 7);
                    _DataConnection.InsertQuery(Insertquery);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-InsertIntoTrial" + ex.Message);
            }
        }
        public SQLiteDataReader SelectFromTrial()
        {
            return _DataConnection.SelectQuery(Queries.TrialSelect);
        }
        /// <summary>
        /// Overwrites the trial row with the given values; errors are logged and swallowed, so
        /// callers cannot tell whether it applied.
        /// </summary>
        public void UpdateTrial(string strMacId, string strActivationDate, string strExpiryDate, int days)
        {
            try
            {
                _DataConnection.UpdateQuery(string.Format(Queries.TrialUpdate, strMacId, strActivationDate, strExpiryDate, days));
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-UpdateTrial" + ex.Message);
            }
        }
        public void InserIntoFull()
        {
            try
            {
                // Mirrors InsertIntoTrial for the full version: first call only, with a 365-day
                // expiry and 365 stored days.
                int rowCount = _DataConnection.SelectQueryCount(Queries.FullColumnCount);
                if (rowCount == 0)
                {
                    string Insertquery = string.Format(Queries.FullInsert, Internet_WebRequest.GetMacAddress(), DateTime.Now.ToString(), DateTime.Now.AddDays(365).ToString(), 365);
                    _DataConnection.InsertQuery(Insertquery);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-InserIntoFull" + ex.Message);
            }
        }
        public SQLiteDataReader SelectFromFull()
        {
            return _DataConnection.SelectQuery(Queries.FullSelect);
        }
        public void UpdateFull(string strMacId, string strActivationDate, string strExpiryDate, int days)
        {
            try
            {
                _DataConnection.UpdateQuery(string.Format(Queries.FullUpdate, strMacId, strActivationDate, strExpiryDate, days));
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-UpdateFull" + ex.Message);
            }
        }
        public SQLiteDataReader SelectSetting()
        {
            return _DataConnection.SelectQuery(Queries.SettingSelect);
        }
        #endregion

        #region ScanHistory

        public void InsertScanHistory(string strFileName, string strFilePath, string strFileHashName)
        {
            try
            {
                // A file already recorded under the same name and path is skipped, so scanning it
                // again keeps its first timestamp and hash.
                int rowCount = _DataConnection.SelectQueryCount(string.Format(Queries.ScanHistoryCount, EscapeSql(strFileName), EscapeSql(strFilePath)));
                if (rowCount == 0)
                {
                    // The fixed yyyy-MM-dd HH:mm:ss stamp sorts correctly as text and matches the
                    // cutoff format built in QuarantineValiditySelect.
                    string Insertquery = string.Format(Queries.ScanHistoryInsert, EscapeSql(strFileName), EscapeSql(strFilePath), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(strFileHashName));
                    _DataConnection.InsertQuery(Insertquery);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-InsertScanHistory" + ex.Message);
            }
        }
        public void InsertIntoScanResultDetails(string strScanType, string strScanDate, string strScanResult, string strTimeElapsed, string strItemScanned, string strThreatsDetected, string strThreatsNeutralised, long strTotalDataScanned)
        {
            try
            {
                string InsertScanResult = string.Format(Queries.ScanResultInsert, strScanType, strScanDate, strScanResult);
                // The details row is written only when the result row was inserted; both rows
                // carry the same scan date and scan type.
                if (_DataConnection.InsertQuery(InsertScanResult))
                {
                    string ScanDetails = string.Format(Queries.ScanDetailsInsert, strScanDate, strScanType, strTimeElapsed, strItemScanned, strThreatsDetected, strThreatsNeutralised, strTotalDataScanned);
                    _DataConnection.InsertQuery(ScanDetails);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-InsertIntoScanResultDetails" + ex.Message);
            }
        }
        public SQLiteDataReader GetScanHistory()
        {
            string query = string.Empty;
            try
            {
                // True selects the whole history, otherwise the partial query; if reading the
                // setting throws, the error is logged and query stays String.Empty when it is
                // sent.
                if (watermarkit.Properties.Settings.Default.AntAllowFullHistory)
                {

                    query = Queries.ScanHistoryFull;
                }
                else
                {

                    query = Queries.ScanHistoryPartial;
                }

            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-GetScanHistory" + ex.Message);
            }

            return _DataConnection.SelectQuery(query);
        }

        public SQLiteDataReader GetScanResult()
        {
            return _DataConnection.SelectQuery(Queries.ScanResultSelect);
        }
        public int GetResultsRowCount()
        {
            // Counts every completed scan result row, with no filter.
            return _DataConnection.SelectQueryCount("Select count(*) From CompletedScanResults");
        }
        /// <summary>
        /// Integer ids go to the details template; the string overload below uses the result
        /// template and escapes its argument.
        /// </summary>
        public SQLiteDataReader DisplayScanResult(int rowid)
        {
            return _DataConnection.SelectQuery(string.Format(Queries.ScanDetailsDescription, rowid));
        }
        public SQLiteDataReader DisplayScanResult(string rowid)
        {
            return _DataConnection.SelectQuery(string.Format(Queries.ScanResultString, EscapeSql(rowid)));
        }
        public SQLiteDataReader SelectFilesRestore(string strFileName)
        {
            return _DataConnection.SelectQuery(string.Format(Queries.ScanHistoryRestoreSelect, EscapeSql(strFileName)));
        }
        /// <summary>
        /// Passes back DataConnection's result without catching, so a failing statement throws to
        /// the caller.
        /// </summary>
        public bool RestoreFilesUpdate(string strFileName, string strFilePath)
        {
            return _DataConnection.UpdateQuery(string.Format(Queries.ScanHistoryRestoreUpdate, EscapeSql(strFileName), EscapeSql(strFilePath)));
        }
        public SQLiteDataReader ScanHistoryRemoveSelect(string strFileName)
        {
            return _DataConnection.SelectQuery(string.Format(Queries.ScanHistoryRemoveSelect, EscapeSql(strFileName)));
        }
        public int ScanHistoryRemoveSelectCount(string strFileName)
        {
            return _DataConnection.SelectQueryCount(string.Format(Queries.ScanHistoryRemoveSelectCount, EscapeSql(strFileName)));
        }
        /// <summary>
        /// Matches on both name and path, so the same file name in two folders is counted
        /// separately.
        /// </summary>
        public int ScanHistoryRemoveFilePathCount(string strFileName, string strFilePath)
        {
            return _DataConnection.SelectQueryCount(string.Format(Queries.ScanHistoryRemoveFilePathCount, EscapeSql(strFileName), EscapeSql(strFilePath)));
        }
        public bool ScanHistoryRemoveUpdate(string strFileName, string strFilePath)
        {
            return _DataConnection.UpdateQuery(string.Format(Queries.ScanHistoryRemoveUpdate, EscapeSql(strFileName), EscapeSql(strFilePath)));
        }
        public SQLiteDataReader ScanHistoryGetFileHashValue(string strFileName, string strFilePath)
        {
            return _DataConnection.SelectQuery(string.Format(Queries.ScanHistoryGetFileHashValue, EscapeSql(strFileName), EscapeSql(strFilePath)));
        }
        public bool ScanHistoryRemoveDelete(string strFileName, string strFilePath)
        {
            return _DataConnection.DeleteQuery(string.Format(Queries.ScanHistoryRemoveDelete, EscapeSql(strFileName), EscapeSql(strFilePath)));
        }
        /// <summary>
        /// Runs a select over the removal template and returns the reader; it deletes nothing by
        /// itself.
        /// </summary>
        public SQLiteDataReader ScanHistoryRemoveAll()
        {
            return _DataConnection.SelectQuery(Queries.ScanHistoryRemoveAll);
        }
        public SQLiteDataReader QuarantineValiditySelect()
        {
            string daysvalidity;
            DateTime today = DateTime.Now;
            // The cutoff is exactly 30 days before now, in the same text format as the history
            // stamps: run on day D at 09:15:00 it is D minus 30 at 09:15:00.
            daysvalidity = today.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss");
            return _DataConnection.SelectQuery(string.Format(Queries.QuarantineValiditySelect, daysvalidity));
        }
        public bool QuarantineValidityUpdate(string strFileName, string strFilePath)
        {
            return _DataConnection.UpdateQuery(string.Format(Queries.QuarantineValidityUpdate, EscapeSql(strFileName), EscapeSql(strFilePath)));
        }



        public void InsertHashedFiles(string strFileHash)
        {
            try
            {
                // Inserting only when the count is 0 keeps each hash at most once, as long as
                // inserts go through this method.
                int count = _DataConnection.SelectQueryCount(string.Format(Queries.HashSelect, EscapeSql(strFileHash)));
                if (count == 0)
                    _DataConnection.InsertQuery(string.Format(Queries.HashInsert, EscapeSql(strFileHash)));
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-InsertHashedFiles" + ex.Message);
            }

        }
        public int SelectCountHash(string strFileHash)
        {
            return _DataConnection.SelectQueryCount(string.Format(Queries.HashSelect, EscapeSql(strFileHash)));
        }
        public void DeleteHash()
        {
            try
            {
                // Removes every stored hash, so SelectCountHash returns 0 until hashes are
                // inserted again.
                _DataConnection.DeleteQuery("Delete from HashedFiles");
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-DeleteHash" + ex.Message);
            }
        }

        #endregion
        public void UpdateDatabase(int days, string macid, bool value)
        {
            try
            {
                // True treats days as remaining trial days, false as remaining full-version days;
                // both set expiry to now plus days and back-date activation so the span stays the
                // plan length.
                if (value)
                {
                    // Example: days 3 puts activation 4 days ago and expiry 3 days ahead, a 7-day
                    // window; a negative days gives an expiry in the past.
                    string actiaveddate = DateTime.Now.AddDays(days - 7).ToString();
                    string expirydate = DateTime.Now.AddDays(days).ToString();
                    UpdateTrial(macid, actiaveddate, expirydate, days);
                }
                else
                {
                    // Example: days 100 puts activation 265 days ago and expiry 100 days ahead,
                    // keeping 365 days between them.
                    string actiaveddate = DateTime.Now.AddDays(days - 365).ToString();
                    string expirydate = DateTime.Now.AddDays(days).ToString();
                    UpdateFull(macid, actiaveddate, expirydate, days);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("SQLiteProcess-UpdateDatabase" + ex.Message);
            }
        }
    }

}
