namespace watermarkit.Antivirus.Util
{
    using System;

    /// <summary>
    /// Names the Windows version the program runs on.
    /// </summary>
    public static class OSInfo
    {
        /// <summary>
        /// The plain name of the Windows version, "unknown" for a system it doesn't know.
        /// </summary>
        public static string Name
        {
            get
            {
                OperatingSystem objOS = Environment.OSVersion;
                if (objOS.Platform != PlatformID.Win32NT)
                    return "unknown";
                switch (objOS.Version.Major + "." + objOS.Version.Minor)
                {
                    case "5.1":
                    case "5.2":
                        return "Windows XP";
                    case "6.0":
                        return "Windows Vista";
                    case "6.1":
                        return "Windows 7";
                    case "6.2":
                        return "Windows 8";
                    case "6.3":
                        return "Windows 8.1";
                    case "10.0":
                        return "Windows 10";
                    default:
                        return "unknown";
                }
            }
        }
    }
}
