/*
 * Starts the application. It exits early when CommonUtil.isSupported reports false or another
 * instance is already running. Otherwise it runs table setup on a separate thread and waits for it
 * to finish, then reads settings, calls SetPrivileges(true), checks for updates and shows
 * MainForm. SetPrivileges(false) runs only after Application.Run returns.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;
using Business;
using watermarkit.Antivirus;
using watermarkit.Antivirus.Util;
using watermarkit.Classes.Configurations;
using watermarkit.Classes.Connection;
using watermarkit.Connection;
using watermarkit.Logs;
using watermarkit.Properties;
using watermarkit.SecurityController;
using watermarkit.WindowsOperation;
using FormBorderStyle = System.Windows.Forms.FormBorderStyle;

namespace watermarkit
{
    internal static class Program
    {
        public static System.Threading.Thread ThreadFunctionality { get; set; }
        /// <summary>
        /// Windows Forms requires the UI thread to run in a single-threaded COM apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            if (!CommonUtil.isSupported())
            {
                return;
            }
            var objInternetConnection = new ApplicationRequirement.InternetConnectionAndWebRequest();

            var objActivation = new ApplicationActivation();
            var objProperties = new ApplicationProperties();
            var objSqLiteProcess = new SQLiteProcess();
            Application.EnableVisualStyles();
            // Returning here comes before the setup thread starts, so a second instance never runs
            // table creation.
            if (SingleApplication.IsAlreadyRunning())
                return;
            
            // Table setup runs on its own thread; failures there are only logged.
            ThreadFunctionality = new System.Threading.Thread(FunctionalityThread);
            ThreadFunctionality.Start();
            // Waits for the table thread to finish, so the window is created only once the tables
            // are set up or restored.
            ThreadFunctionality.Join();
            int actVersion = Settings.Default.ActVersionPoint;
            objInternetConnection.GetMacAddress();

            Permissions.SetPrivileges(true);

            Application.EnableVisualStyles();
            // This must be called before the first window is created, so it stays ahead of
            // CheckForUpdates and MainForm.
            Application.SetCompatibleTextRenderingDefault(false);
            CheckForUpdates();
            Application.Run(new MainForm());
            // Reached only when Application.Run returns normally, once the main form has closed.
            Permissions.SetPrivileges(false);
        }
        private static void FunctionalityThread()
        {
            try
            {
                SQLiteHandling();
            }
            catch (Exception ex)
            {
                // SQLiteHandling already catches everything, so this second catch only guards the
                // thread body. An exception left unhandled on a worker thread would end the
                // process.
                ErrorLog.CreateLogFile("Program-FunctionalityThread: " + ex.Message);
            }
           
      }
        /// <summary>
        /// This database operation handle all database file
        /// </summary>
        public static void SQLiteHandling()
        {
            try
            {
                // Each call checks whether its table exists first, so running this on every start
                // leaves existing tables alone. A non-SQLite exception from CreateTable, such as a
                // file error, skips all later tables in this list.
                SQliteTables.CreateTable(Queries.TFunctionality, Queries.QFunctionality);
                SQliteTables.CreateTable(Queries.TScanDetails, Queries.QScanDetails);
                SQliteTables.CreateTable(Queries.TScanHistory, Queries.QScanHistoryTable);
                SQliteTables.CreateTable(Queries.TScanResult, Queries.QScanResult);
                SQliteTables.CreateTable(Queries.TVersionFull, Queries.QVesrionFull);
                SQliteTables.CreateTable(Queries.TVersionTrial, Queries.QVersionTrial);
                SQliteTables.CreateTable(Queries.THashed, Queries.QHashed);
                SQliteTables.CreateTable(Queries.TSetting, Queries.QSetting);
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("Program-SQLiteHandling: " + ex.Message);
            }
        }
        private static void CheckForUpdates()
        {
            CheckForUpdateLogic.Run(false);
        }
        private static void CheckForToolbarUpdates()
        {

        }


    }
}
