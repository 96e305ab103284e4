namespace watermarkit.SecurityController
{
    using System;
    using System.Diagnostics;

    using watermarkit.Logs;

    public static class Permissions
    {
        /// <summary>
        /// Raises the process's privileges when true, lowers them again when false.
        /// </summary>
        public static void SetPrivileges(bool blnEnable)
        {
            try
            {
                if (blnEnable)
                    Process.EnterDebugMode();
                else
                    Process.LeaveDebugMode();
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("Permissions-SetPrivileges" + ex.Message);
            }
        }
    }
}
