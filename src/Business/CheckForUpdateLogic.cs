namespace Business
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    using watermarkit.Antivirus;
    using watermarkit.ApplicationRequirement;
    using watermarkit.Connection;
    using watermarkit.Logs;

    public static class CheckForUpdateLogic
    {
        /// <summary>
        /// Asks the licence server for the latest version and tells the user when it is newer than
        /// this one; blnShowWhenCurrent also says so when nothing is newer. Nothing is asked while
        /// the server can't be reached.
        /// </summary>
        public static void Run(bool blnShowWhenCurrent)
        {
            try
            {
                if (new InternetConnectionAndWebRequest().CheckInternet() == false)
                    return;
                string strLatest = new ApplicationActivation().Getversion(ExternalUrls.Version);
                if (new Version(strLatest) > Assembly.GetExecutingAssembly().GetName().Version)
                    MessageBox.Show("A new version " + strLatest + " is available.", "watermarkit", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (blnShowWhenCurrent)
                    MessageBox.Show("You have the latest version.", "watermarkit", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("CheckForUpdateLogic-Run" + ex.Message);
            }
        }
    }
}
