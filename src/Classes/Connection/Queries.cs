/*
 * Holds every SQL text the program runs against its SQLite file. Each of the eight tables has a
 * name constant and a CREATE statement, and CheckTableExists counts a table by name in
 * sqlite_master. The insert, select, update and delete texts are grouped by area. A quarantined
 * file moves through ScanHistory by its Status column: it is inserted as Quarantined, then set to
 * Restored, Removed or Expired, or its row is deleted. Scan results and scan details go to two
 * tables and are read back by row id or by date text.
 */
namespace watermarkit.Classes.Connection
{
    /// <summary>
    /// Table names, their structures and the queries of the program. The placeholders are filled
    /// with string.Format by the callers, which escape the text they put in. Dates are stored as
    /// text in the format the callers write them.
    /// </summary>
    public static class Queries
    {
        #region Tables
        /// <summary>
        /// Each T constant is a bare table name for CheckTableExists; the Q constant that follows
        /// it creates that table.
        /// </summary>
        public const string TFunctionality = "Functionality";
        /// <summary>
        /// The CREATE statements have no IF NOT EXISTS, so running one against a table that is
        /// already there raises an error; CheckTableExists tells whether the table is present.
        /// </summary>
        public const string QFunctionality = "CREATE TABLE Functionality (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Enabled INTEGER)";
        public const string TScanDetails = "ScanDetails";
        public const string QScanDetails = "CREATE TABLE ScanDetails (Id INTEGER PRIMARY KEY AUTOINCREMENT, ScanDate TEXT, ScanType TEXT, TimeElapsed TEXT, ItemScanned TEXT, ThreatsDetected TEXT, ThreatsNeutralised TEXT, TotalDataScanned INTEGER)";
        public const string TScanHistory = "ScanHistory";
        public const string QScanHistoryTable = "CREATE TABLE ScanHistory (Id INTEGER PRIMARY KEY AUTOINCREMENT, FileName TEXT, FilePath TEXT, ScanDate TEXT, FileHash TEXT, Status TEXT)";
        public const string TScanResult = "CompletedScanResults";
        public const string QScanResult = "CREATE TABLE CompletedScanResults (Id INTEGER PRIMARY KEY AUTOINCREMENT, ScanType TEXT, ScanDate TEXT, ScanResult TEXT)";
        public const string TVersionFull = "VersionFull";
        /// <summary>
        /// VersionFull and VersionTrial have no key, so nothing in the schema stops a second row.
        /// </summary>
        public const string QVesrionFull = "CREATE TABLE VersionFull (MacId TEXT, ActivationDate TEXT, ExpiryDate TEXT, Days INTEGER)";
        public const string TVersionTrial = "VersionTrial";
        public const string QVersionTrial = "CREATE TABLE VersionTrial (MacId TEXT, ActivationDate TEXT, ExpiryDate TEXT, Days INTEGER)";
        public const string THashed = "HashedFiles";
        public const string QHashed = "CREATE TABLE HashedFiles (Id INTEGER PRIMARY KEY AUTOINCREMENT, FileHash TEXT)";
        public const string TSetting = "Setting";
        /// <summary>
        /// Name is the primary key, so a second insert with the same name fails instead of adding a
        /// row.
        /// </summary>
        public const string QSetting = "CREATE TABLE Setting (Name TEXT PRIMARY KEY, Value TEXT)";
        /// <summary>
        /// The type filter skips indexes and views of the same name. The count is 1 when the table
        /// exists and 0 when it does not.
        /// </summary>
        public const string CheckTableExists = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = '{0}'";
        #endregion

        #region Licence records
        // {0} MAC address, {1} activation date, {2} expiry date, {3} days
        public const string TrialColumnCount = "SELECT COUNT(*) FROM VersionTrial";
        /// <summary>
        /// Days is left unquoted because the column is INTEGER, so {3} must be the text of a
        /// number.
        /// </summary>
        public const string TrailInsert = "INSERT INTO VersionTrial (MacId, ActivationDate, ExpiryDate, Days) VALUES ('{0}', '{1}', '{2}', {3})";
        public const string TrialSelect = "SELECT ExpiryDate, ActivationDate, Days FROM VersionTrial";
        /// <summary>
        /// There is no WHERE clause, so every row in VersionTrial is rewritten with the same four
        /// values.
        /// </summary>
        public const string TrialUpdate = "UPDATE VersionTrial SET MacId = '{0}', ActivationDate = '{1}', ExpiryDate = '{2}', Days = {3}";
        public const string FullColumnCount = "SELECT COUNT(*) FROM VersionFull";
        public const string FullInsert = "INSERT INTO VersionFull (MacId, ActivationDate, ExpiryDate, Days) VALUES ('{0}', '{1}', '{2}', {3})";
        public const string FullSelect = "SELECT ExpiryDate, ActivationDate, Days FROM VersionFull";
        /// <summary>
        /// Like TrialUpdate, this has no WHERE clause and overwrites every VersionFull row.
        /// </summary>
        public const string FullUpdate = "UPDATE VersionFull SET MacId = '{0}', ActivationDate = '{1}', ExpiryDate = '{2}', Days = {3}";
        public const string SettingSelect = "SELECT Name, Value FROM Setting";
        #endregion

        #region Scan history
        // {0} file name, {1} file path; a quarantined file is restored, removed or expires
        public const string ScanHistoryCount = "SELECT COUNT(*) FROM ScanHistory WHERE FileName = '{0}' AND FilePath = '{1}'";
        /// <summary>
        /// Only {0} to {3} are filled; Status is always written as Quarantined.
        /// </summary>
        public const string ScanHistoryInsert = "INSERT INTO ScanHistory (FileName, FilePath, ScanDate, FileHash, Status) VALUES ('{0}', '{1}', '{2}', '{3}', 'Quarantined')";
        /// <summary>
        /// Dates are ordered as text, which follows time only when the date is written largest unit
        /// first, as in 2026-12-13 10:00:00.
        /// </summary>
        public const string ScanHistoryFull = "SELECT FileName, FilePath, ScanDate, Status FROM ScanHistory ORDER BY ScanDate DESC";
        /// <summary>
        /// Unlike ScanHistoryFull, rows marked Restored, Removed or Expired are left out.
        /// </summary>
        public const string ScanHistoryPartial = "SELECT FileName, FilePath, ScanDate, Status FROM ScanHistory WHERE Status = 'Quarantined' ORDER BY ScanDate DESC";
        /// <summary>
        /// This matches on the name alone, across every path, and returns only rows still
        /// quarantined.
        /// </summary>
        public const string ScanHistoryRestoreSelect = "SELECT FileName, FilePath, FileHash FROM ScanHistory WHERE FileName = '{0}' AND Status = 'Quarantined'";
        /// <summary>
        /// Once set to Restored, a row no longer matches ScanHistoryRestoreSelect or
        /// ScanHistoryPartial.
        /// </summary>
        public const string ScanHistoryRestoreUpdate = "UPDATE ScanHistory SET Status = 'Restored' WHERE FileName = '{0}' AND FilePath = '{1}'";
        /// <summary>
        /// This matches every status for the name, not just Quarantined.
        /// </summary>
        public const string ScanHistoryRemoveSelect = "SELECT FileName, FilePath, FileHash FROM ScanHistory WHERE FileName = '{0}'";
        public const string ScanHistoryRemoveSelectCount = "SELECT COUNT(*) FROM ScanHistory WHERE FileName = '{0}'";
        public const string ScanHistoryRemoveFilePathCount = "SELECT COUNT(*) FROM ScanHistory WHERE FileName = '{0}' AND FilePath = '{1}'";
        public const string ScanHistoryRemoveUpdate = "UPDATE ScanHistory SET Status = 'Removed' WHERE FileName = '{0}' AND FilePath = '{1}'";
        public const string ScanHistoryGetFileHashValue = "SELECT FileHash FROM ScanHistory WHERE FileName = '{0}' AND FilePath = '{1}'";
        /// <summary>
        /// Unlike the status updates, this drops the row, so the file leaves even the full history.
        /// </summary>
        public const string ScanHistoryRemoveDelete = "DELETE FROM ScanHistory WHERE FileName = '{0}' AND FilePath = '{1}'";
        /// <summary>
        /// This returns every row, whatever its status.
        /// </summary>
        public const string ScanHistoryRemoveAll = "SELECT FileName, FilePath, FileHash FROM ScanHistory";
        // {0} the date 30 days back: files quarantined before it are past their validity
        public const string QuarantineValiditySelect = "SELECT FileName, FilePath, FileHash FROM ScanHistory WHERE Status = 'Quarantined' AND ScanDate < '{0}'";
        /// <summary>
        /// This pairs with the select above it, whose cutoff is a strict text comparison: with {0}
        /// = 2026-11-13 10:00:00, a row dated 2026-11-12 23:59:59 is picked and one dated exactly
        /// 2026-11-13 10:00:00 is not. Setting Expired takes the row out of that select.
        /// </summary>
        public const string QuarantineValidityUpdate = "UPDATE ScanHistory SET Status = 'Expired' WHERE FileName = '{0}' AND FilePath = '{1}'";
        #endregion

        #region Scan results
        // {0} scan type, {1} scan date, {2} scan result
        public const string ScanResultInsert = "INSERT INTO CompletedScanResults (ScanType, ScanDate, ScanResult) VALUES ('{0}', '{1}', '{2}')";
        // {0} scan date, {1} scan type, {2} time elapsed, {3} items scanned, {4} threats detected, {5} threats neutralised, {6} data scanned
        public const string ScanDetailsInsert = "INSERT INTO ScanDetails (ScanDate, ScanType, TimeElapsed, ItemScanned, ThreatsDetected, ThreatsNeutralised, TotalDataScanned) VALUES ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', {6})";
        /// <summary>
        /// Rows come back newest first by AUTOINCREMENT id, not by date text. The id is then used
        /// as the ScanDetails id in ScanDetailsDescription, so the two tables line up only while
        /// each result row is written together with one details row.
        /// </summary>
        public const string ScanResultSelect = "SELECT Id, ScanType, ScanDate, ScanResult FROM CompletedScanResults ORDER BY Id DESC";
        // {0} the row id of a scan result
        public const string ScanDetailsDescription = "SELECT ScanDate, ScanType, TimeElapsed, ItemScanned, ThreatsDetected, ThreatsNeutralised, TotalDataScanned FROM ScanDetails WHERE Id = {0}";
        // {0} the scan date of a scan result
        public const string ScanResultString = "SELECT ScanDate, ScanType, TimeElapsed, ItemScanned, ThreatsDetected, ThreatsNeutralised, TotalDataScanned FROM ScanDetails WHERE ScanDate = '{0}'";
        #endregion

        #region Hashed files
        // {0} file hash
        public const string HashSelect = "SELECT COUNT(*) FROM HashedFiles WHERE FileHash = '{0}'";
        /// <summary>
        /// FileHash has no unique constraint, so each run adds a row; the count from HashSelect
        /// shows whether the hash is already stored.
        /// </summary>
        public const string HashInsert = "INSERT INTO HashedFiles (FileHash) VALUES ('{0}')";
        #endregion
    }
}
