namespace watermarkit.ApplicationRequirement
{
    using System;
    using System.Linq;
    using System.Net.NetworkInformation;

    using watermarkit.Antivirus;
    using watermarkit.Connection;
    using watermarkit.Logs;

    /// <summary>
    /// Tells this machine's MAC address and whether the licence server can be reached.
    /// </summary>
    public class InternetConnectionAndWebRequest
    {
        /// <summary>
        /// Returns the MAC address of the first working network interface, empty when there is none.
        /// </summary>
        public string GetMacAddress()
        {
            string strMacAddress = string.Empty;
            try
            {
                NetworkInterface objInterface = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                if (objInterface != null)
                    strMacAddress = objInterface.GetPhysicalAddress().ToString();
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("InternetConnectionAndWebRequest-GetMacAddress" + ex.Message);
            }
            return strMacAddress;
        }

        /// <summary>
        /// Returns true when the licence server answers.
        /// </summary>
        public bool CheckInternet()
        {
            return ApplicationActivation.RemoteFileExists(ExternalUrls.Domain);
        }
    }
}
