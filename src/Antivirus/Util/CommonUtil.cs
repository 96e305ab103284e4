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
        private const string EXECUTABLES = @"\.js?$|\.msi?$|\.htm?$|\.xbs?$|\.php?$|\.bat?$|\.dat?$|\.eml?$|\.exe\$?$";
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
            string appPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            appPath = appPath.Substring(0, appPath.LastIndexOf("\\"));
            return appPath;
        }

        //Get logfilepath
        public string GetCommonAppDataPath()
        {
            while (true)
            {
                string sTemp = Application.CommonAppDataPath;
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
        //Get Database file path
        public string GetUserAppDataPath()
        {
            while (true)
            {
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
        public void IgnoreFileList(ref List<String> A_0)
        {
            //Get ignore list
            //----------------
            A_0.Add("outlook");
            A_0.Add("microsoft office");
            A_0.Add(@"\application data\microsoft");
            A_0.Add("microsoft.net");

            A_0.Add(@"net\framework");
            A_0.Add(@"%windir%\tracing");
            A_0.Add("mcafee");
            A_0.Add("symantec");
            A_0.Add("navw32");
            A_0.Add("navw64");
            A_0.Add("msocache");
            A_0.Add(";");
            A_0.Add("?");
            A_0.Add("*");
            A_0.Add(@"a:\");
            A_0.Add(@"b:\");
            A_0.Add(@"\tracing");
        }
        //Get all local currently available users in system
        public void GetSystemFolders(ref List<String> A_0)
        {
            try
            {
                if (A_0 == null) A_0 = new List<string>();
                string sMachineName = Environment.MachineName;
                SelectQuery query = new SelectQuery("Win32_UserAccount", string.Format("domain='{0}'", sMachineName));
                ManagementScope scope = new ManagementScope(@"\\.\root\cimv2"); scope.Connect();
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
                using (ManagementObjectCollection users = searcher.Get())
                foreach (ManagementObject envVar in users)
                {
                    using (envVar) A_0.Add(envVar["Name"].ToString().ToLower());
                }
            }
            finally
            {
                A_0.Add(GetUserAppDataPath().ToLower());
                A_0.Add(GetCommonAppDataPath().ToLower());
                A_0.Add(AssemblyPath().ToLower());
                A_0.Add(Win32API.GetShFolderPath(Enums.CSIDL.CSIDL_NETHOOD).ToLower());
                A_0.Add(string.Format(@"{0}\{1}", System.Environment.GetEnvironmentVariable("systemdrive"), "system volume information").ToLower());
            }
        }
        //check for the supported OS here
        public static bool isSupported()
        {
            string op = OSInfo.Name;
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
