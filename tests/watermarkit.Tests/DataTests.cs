/*
 * Tests DataConnection and SQLiteProcess against the program's own database file, after
 * SQLiteHandling has made sure the tables exist. Each test clears the tables it counts, or
 * compares against a count taken at the start. FirstColumn reads a returned reader into strings
 * and disposes it, so no connection is left open between steps.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using watermarkit.Antivirus;
using watermarkit.Classes.Connection;
using watermarkit.Properties;
using Xunit;

namespace watermarkit.Tests
{
    public class DataTests
    {
        private readonly DataConnection _DataConnection = new DataConnection();
        private readonly SQLiteProcess _SQLiteProcess = new SQLiteProcess();

        public DataTests()
        {
            Program.SQLiteHandling();
        }

        /// <summary>
        /// Returns the first column of every row as text, or an empty list when there are no rows.
        /// The reader is disposed even when reading throws.
        /// </summary>
        private static List<string> FirstColumn(SQLiteDataReader reader)
        {
            List<string> lstValues = new List<string>();
            using (reader)
                while (reader.Read())
                    lstValues.Add(reader[0].ToString());
            return lstValues;
        }

        [Fact]
        public void LicenceRecords_AreWrittenOnceAndGiveTheRemainingDays()
        {
            _DataConnection.DeleteQuery("DELETE FROM VersionTrial");
            _DataConnection.DeleteQuery("DELETE FROM VersionFull");
            ApplicationActivation objActivation = new ApplicationActivation();

            // The second insert adds nothing: the count stays at 1.
            _SQLiteProcess.InsertIntoTrial();
            _SQLiteProcess.InsertIntoTrial();
            Assert.Equal(1, _DataConnection.SelectQueryCount(Queries.TrialColumnCount));
            // A fresh trial record gives 7 days. UpdateDatabase with true rewrites the trial
            // record, here to 3 days.
            Assert.Equal(7, objActivation.ReturnTrialVersionReaminingDays());
            _SQLiteProcess.UpdateDatabase(3, "MAC", true);
            Assert.Equal(3, objActivation.ReturnTrialVersionReaminingDays());

            _SQLiteProcess.InserIntoFull();
            // A fresh full record gives 365 days; UpdateDatabase with false rewrites it to 30.
            Assert.Equal(365, objActivation.ReturnFullVersionReaminingDays());
            _SQLiteProcess.UpdateDatabase(30, "MAC", false);
            Assert.Equal(30, objActivation.ReturnFullVersionReaminingDays());
            Assert.Single(FirstColumn(_SQLiteProcess.SelectFromFull()));
        }

        [Fact]
        public void ScanHistory_FollowsAFileFromQuarantineToRestoreOrRemoval()
        {
            _DataConnection.DeleteQuery("DELETE FROM ScanHistory");
            // The apostrophe in the name checks that quotes survive the placeholder filling. The
            // repeated insert leaves one row for that name and path.
            _SQLiteProcess.InsertScanHistory("it's.exe", "/q/it's.exe", "h1");
            _SQLiteProcess.InsertScanHistory("it's.exe", "/q/it's.exe", "h1");
            _SQLiteProcess.InsertScanHistory("b.exe", "/q/b.exe", "h2");
            Assert.Equal(1, _SQLiteProcess.ScanHistoryRemoveFilePathCount("it's.exe", "/q/it's.exe"));
            Assert.Equal(new[] { "h1" }, FirstColumn(_SQLiteProcess.ScanHistoryGetFileHashValue("it's.exe", "/q/it's.exe")));
            Assert.Equal(new[] { "it's.exe" }, FirstColumn(_SQLiteProcess.SelectFilesRestore("it's.exe")));

            // Once restored, the file no longer shows as quarantined. By default GetScanHistory
            // lists only quarantined rows, leaving just b.exe.
            Assert.True(_SQLiteProcess.RestoreFilesUpdate("it's.exe", "/q/it's.exe"));
            Assert.Empty(FirstColumn(_SQLiteProcess.SelectFilesRestore("it's.exe")));
            Assert.Equal(new[] { "b.exe" }, FirstColumn(_SQLiteProcess.GetScanHistory()));
            Settings.Default.AntAllowFullHistory = true;
            try
            {
                Assert.Equal(2, FirstColumn(_SQLiteProcess.GetScanHistory()).Count);
            }
            finally
            {
                // The setting is put back in finally so that a failure here does not leave later
                // tests reading the full history.
                Settings.Default.AntAllowFullHistory = false;
            }

            // b.exe is moved 31 days back, in the same date format as the stored text, so it falls
            // before the 30-day cutoff.
            using (SQLiteConnection objConnection = new SQLiteConnection("Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ixlania.sqlite"))
            using (SQLiteCommand objCommand = new SQLiteCommand("UPDATE ScanHistory SET ScanDate = @date WHERE FileName = 'b.exe'", objConnection))
            {
                objConnection.Open();
                objCommand.Parameters.AddWithValue("@date", DateTime.Now.AddDays(-31).ToString("yyyy-MM-dd HH:mm:ss"));
                objCommand.ExecuteNonQuery();
            }
            Assert.Equal(new[] { "b.exe" }, FirstColumn(_SQLiteProcess.QuarantineValiditySelect()));
            Assert.True(_SQLiteProcess.QuarantineValidityUpdate("b.exe", "/q/b.exe"));
            Assert.Empty(FirstColumn(_SQLiteProcess.QuarantineValiditySelect()));

            // A delete reports true only when a row went; the second call finds nothing.
            Assert.True(_SQLiteProcess.ScanHistoryRemoveDelete("it's.exe", "/q/it's.exe"));
            Assert.False(_SQLiteProcess.ScanHistoryRemoveDelete("it's.exe", "/q/it's.exe"));
            Assert.Equal(0, _SQLiteProcess.ScanHistoryRemoveSelectCount("it's.exe"));
            // The remaining row is returned even though its status is Expired.
            Assert.Equal(new[] { "b.exe" }, FirstColumn(_SQLiteProcess.ScanHistoryRemoveAll()));
        }

        [Fact]
        public void ScanResultsAndHashedFiles_AreWrittenAndReadBack()
        {
            // The results table is not cleared, so the test checks growth from this starting
            // count.
            int intResults = _SQLiteProcess.GetResultsRowCount();
            _SQLiteProcess.InsertIntoScanResultDetails("Quick", "2026-12-13 10:00:00", "Clean", "00:01", "10", "0", "0", 1024);
            Assert.Equal(intResults + 1, _SQLiteProcess.GetResultsRowCount());
            // GetScanResult returns the newest result first, so row 0 is the one just written.
            int intId = int.Parse(FirstColumn(_SQLiteProcess.GetScanResult())[0]);
            Assert.Equal("2026-12-13 10:00:00", FirstColumn(_SQLiteProcess.DisplayScanResult(intId))[0]);
            // Contains is used because rows from earlier runs can share this date.
            Assert.Contains("2026-12-13 10:00:00", FirstColumn(_SQLiteProcess.DisplayScanResult("2026-12-13 10:00:00")));

            _SQLiteProcess.DeleteHash();
            _SQLiteProcess.InsertHashedFiles("abc");
            _SQLiteProcess.InsertHashedFiles("abc");
            // The second insert of abc is skipped, leaving one row.
            Assert.Equal(1, _SQLiteProcess.SelectCountHash("abc"));
            _SQLiteProcess.DeleteHash();
            Assert.Equal(0, _SQLiteProcess.SelectCountHash("abc"));
        }

        [Fact]
        public void FailingQuery_IsLoggedAndAnsweredEmpty()
        {
            // A failing select returns null and a failing insert returns false; each writes a log
            // line naming the method.
            Assert.Contains("DataConnection-SelectQuery", Log.Added(() => Assert.Null(_DataConnection.SelectQuery("SELECT * FROM NoSuchTable"))));
            Assert.Contains("DataConnection-InsertQuery", Log.Added(() => Assert.False(_DataConnection.InsertQuery("INSERT INTO NoSuchTable VALUES (1)"))));
        }
    }
}
