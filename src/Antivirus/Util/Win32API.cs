namespace watermarkit.Antivirus.Util
{
    using System;

    public static class Win32API
    {
        /// <summary>
        /// Returns the path of a special folder; CSIDL values are those of Environment.SpecialFolder.
        /// </summary>
        public static string GetShFolderPath(Enums.CSIDL csidl)
        {
            return Environment.GetFolderPath((Environment.SpecialFolder)csidl);
        }
    }
}
