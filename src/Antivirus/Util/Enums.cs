namespace watermarkit.Antivirus.Util
{
    public class Enums
    {
        /// <summary>
        /// Shell special folder ids.
        /// </summary>
        public enum CSIDL
        {
            CSIDL_NETHOOD = 0x13
        }
    }
}
