/*
 * Starts the built program as a separate process in a copied folder. It checks that a first start
 * creates all eight tables, that a second copy exits while the first runs, and that starting again
 * after a kill works. It also checks that table setup first restores a backup from the application
 * data folder and creates the missing tables on the next call.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using watermarkit.Classes.Connection;
using watermarkit.Connection;
using Xunit;

namespace watermarkit.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Returns 0 when the file does not yet exist. sqlite_sequence is left out because SQLite
        /// adds it for AUTOINCREMENT tables, which leaves the eight tables from Queries.
        /// </summary>
        private static int CountTables(string strDatabase)
        {
            if (!File.Exists(strDatabase))
                return 0;
            using (SQLiteConnection objConnection = new SQLiteConnection("Data Source=" + strDatabase))
            using (SQLiteCommand objCommand = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name <> 'sqlite_sequence'", objConnection))
            {
                objConnection.Open();
                return Convert.ToInt32(objCommand.ExecuteScalar());
            }
        }

        private static Process Start(string strFolder)
        {
            // The executable is run under mono, with the working directory set to the copied
            // folder.
            return Process.Start(new ProcessStartInfo("mono", "watermarkit.exe") { WorkingDirectory = strFolder, UseShellExecute = false });
        }

        [Fact]
        public void Start_SetsUpTheTablesAndKeepsToOneCopy()
        {
            // A unique folder keeps this run's database apart from every other run.
            string strFolder = Path.Combine(Path.GetTempPath(), "watermarkit-start-" + Guid.NewGuid().ToString("N"));
            // The trailing slash makes the Substring below yield a path relative to the build
            // folder.
            string strBin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            foreach (string strFile in Directory.GetFiles(strBin, "*", SearchOption.AllDirectories))
            {
                string strTarget = Path.Combine(strFolder, strFile.Substring(strBin.Length));
                Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                // The existing database is not copied, so the started program has to create it.
                if (Path.GetFileName(strFile) != "ixlania.sqlite")
                    File.Copy(strFile, strTarget);
            }
            string strDatabase = Path.Combine(strFolder, "ixlania.sqlite");
            Process objFirst = Start(strFolder);
            try
            {
                // This waits up to 300 × 100 ms, about 30 seconds, for the eight tables to appear.
                for (int i = 0; i < 300 && CountTables(strDatabase) < 8; i++)
                    Thread.Sleep(100);
                Assert.Equal(8, CountTables(strDatabase));

                // The second copy must exit within 10 seconds while the first keeps running.
                Process objSecond = Start(strFolder);
                Assert.True(objSecond.WaitForExit(10000), "a second copy kept running");
                Assert.False(objFirst.HasExited);

                objFirst.Kill();
                objFirst.WaitForExit();
                objFirst = Start(strFolder);
                // The restarted copy must still be running after 3 seconds, and it must not add or
                // lose tables.
                Assert.False(objFirst.WaitForExit(3000), "a start after the first had ended did not run");
                Assert.Equal(8, CountTables(strDatabase));
            }
            finally
            {
                // The process is killed before the folder is deleted, since its files are still in
                // use.
                if (!objFirst.HasExited)
                    objFirst.Kill();
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void TableSetup_RestoresABackupOnceAndThenCreatesTheMissingTables()
        {
            string strBackup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lansatia", "WatermarkIt", "Backup", "ixlania.sqlite");
            Directory.CreateDirectory(Path.GetDirectoryName(strBackup));
            // A Marker table in the backup makes it visible whether the backup was restored.
            using (SQLiteConnection objConnection = new SQLiteConnection("Data Source=" + strBackup))
            using (SQLiteCommand objCommand = new SQLiteCommand("CREATE TABLE IF NOT EXISTS Marker (Id INTEGER)", objConnection))
            {
                objConnection.Open();
                objCommand.ExecuteNonQuery();
            }
            // The working database is removed so that setup finds none and turns to the backup.
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "ixlania.sqlite");

            // The first call consumes the backup file. The result holds Marker and Setting but not
            // yet Functionality.
            Program.SQLiteHandling();
            Assert.False(File.Exists(strBackup));
            Assert.Equal(1, SQliteTables.CheckForTable("Marker"));
            Assert.Equal(0, SQliteTables.CheckForTable(Queries.TFunctionality));
            Assert.Equal(1, SQliteTables.CheckForTable(Queries.TSetting));

            // The second call creates the missing tables and keeps the restored Marker.
            Program.SQLiteHandling();
            Assert.Equal(1, SQliteTables.CheckForTable(Queries.TFunctionality));
            Assert.Equal(1, SQliteTables.CheckForTable("Marker"));
        }
    }
}
