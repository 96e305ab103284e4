/*
 * Collects helpers the scanner uses to classify file names by extension, locate application and
 * data folders, and build the lists of folders and name fragments it treats specially.
 * GetSystemFolders relies on GetUserAppDataPath, GetCommonAppDataPath and AssemblyPath, and the
 * two data-path helpers create their folder if needed before returning. The OS checks compare the
 * name reported by OSInfo against fixed strings.
 */
namespace watermarkit.Antivirus.Util 
{
    using System;
    using System.Management;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.IO;
    using System.Windows.Forms;

    public class CommonUtil
    {
        /// <summary>
        /// The name is lowercased before matching, so case is ignored; each alternative is anchored
        /// at the end and its final ? makes the last letter optional, so x.ms matches like x.msi,
        /// and the exe alternative also accepts a trailing $.
        /// </summary>
        private const string EXECUTABLES = @"\.js?$|\.msi?$|\.htm?$|\.xbs?$|\.php?$|\.bat?$|\.dat?$|\.eml?$|\.exe\$?$";
        /// <summary>
        /// Same scheme as EXECUTABLES: .zip or .zi, and .rar with an optional trailing $.
        /// </summary>
        private const string COMPRESSED = @"\.zip?$|\.rar\$?$";

        public bool isExecutable(string fName)
        {
            return Regex.IsMatch(fName.ToLower(), EXECUTABLES);
        }
        public bool isCompressed(string fName)
        {
            return Regex.IsMatch(fName.ToLower(), COMPRESSED);
        }
        public string LogFilePath = string.Empty;
        public string ProductName = string.Empty;

        //Get Product path
        public static string AssemblyPath()
        {
            // Cut at the last backslash, so C:\App\tool.exe gives C:\App with no trailing
            // separator.
            string appPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            appPath = appPath.Substring(0, appPath.LastIndexOf("\\"));
            return appPath;
        }

        //Get logfilepath
        public string GetCommonAppDataPath()
        {
            while (true)
            {
                // Application.CommonAppDataPath ends with a version folder; trimming the last
                // segment leaves the company and product folders shared by all versions.
                string sTemp = Application.CommonAppDataPath;
                sTemp = sTemp.Substring(0, sTemp.LastIndexOf("\\"));
                // Pass 0 only checks that the folder exists, pass 1 creates it and checks again;
                // the outer loop repeats both passes until it exists.
                for (int intCounter = 0; intCounter < 2; intCounter++)
                {
                    switch (intCounter)
                    {
                        case 0: break;
                        case 1:
                            {
                                Directory.CreateDirectory(sTemp);
                                break;
                            }
                    } //end switch
                    if (Directory.Exists(sTemp) == true) return sTemp;
                }
            }
        }
        //Get Database file path
        public string GetUserAppDataPath()
        {
            while (true)
            {
                // Same scheme as GetCommonAppDataPath, but under the per-user roaming data path.
                string sTemp = Application.UserAppDataPath;
                sTemp = sTemp.Substring(0, sTemp.LastIndexOf("\\"));
                for (int intCounter = 0; intCounter < 2; intCounter++)
                {
                    switch (intCounter)
                    {
                        case 0: break;
                        case 1:
                            {
                                Directory.CreateDirectory(sTemp);
                                break;
                            }
                    } //end switch
                    if (Directory.Exists(sTemp) == true) return sTemp;
                }
            }
        }
        //Get microsoft and other trusted folders
        public void IgnoreFileList(ref List<String> ignoreList)
        {
            //Get ignore list
            //----------------
            ignoreList.Add("outlook");
            // Entries are lowercase fragments; the list is appended to and not cleared, so a
            // second call adds duplicates.
            ignoreList.Add("microsoft office");
            ignoreList.Add(@"\application data\microsoft");
            ignoreList.Add("microsoft.net");

            ignoreList.Add(@"net\framework");
            ignoreList.Add(@"%windir%\tracing");
            ignoreList.Add("mcafee");
            ignoreList.Add("symantec");
            ignoreList.Add("navw32");
            ignoreList.Add("navw64");
            ignoreList.Add("msocache");
            ignoreList.Add(";");
            ignoreList.Add("?");
            ignoreList.Add("*");
            ignoreList.Add(@"a:\");
            ignoreList.Add(@"b:\");
            ignoreList.Add(@"\tracing");
        }
        //Get all local currently available users in system
        public void GetSystemFolders(ref List<String> systemFolders)
        {
            try
            {
                if (systemFolders == null) systemFolders = new List<string>();
                string sMachineName = Environment.MachineName;
                // Win32_UserAccount filtered by domain equal to the machine name yields local
                // accounts; their names are added lowercased.
                SelectQuery query = new SelectQuery("Win32_UserAccount", string.Format("domain='{0}'", sMachineName));
                ManagementScope scope = new ManagementScope(@"\\.\root\cimv2"); scope.Connect();
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
                using (ManagementObjectCollection users = searcher.Get())
                foreach (ManagementObject envVar in users)
                {
                    // Disposes each WMI object once its name has been read.
                    using (envVar) systemFolders.Add(envVar["Name"].ToString().ToLower());
                }
            }
            finally
            {
                // Runs even if the WMI lookup throws, so these folders are always added; the
                // exception still reaches the caller afterwards.
                systemFolders.Add(GetUserAppDataPath().ToLower());
                systemFolders.Add(GetCommonAppDataPath().ToLower());
                systemFolders.Add(AssemblyPath().ToLower());
                systemFolders.Add(Win32API.GetShFolderPath(Enums.CSIDL.CSIDL_NETHOOD).ToLower());
                // With systemdrive set to C: this adds c:\system volume information.
                systemFolders.Add(string.Format(@"{0}\{1}", System.Environment.GetEnvironmentVariable("systemdrive"), "system volume information").ToLower());
            }
        }
        //check for the supported OS here
        public static bool isSupported()
        {
            string op = OSInfo.Name;
            // Exact matches only; "unknown" counts as supported, and any other name returns false.
            if (op.Equals("Windows 7") || op.Equals("Windows 8") || op.Equals("Windows XP") || op.Equals("unknown"))
            {
                return true;
            }
            return false;
        }

        public static bool isWindowsXP()
        {
            string op = OSInfo.Name;
            if (op.Equals("Windows XP"))
            {
                return true;
            }
            return false;
        }
    }
}
