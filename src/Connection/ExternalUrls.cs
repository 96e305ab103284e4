namespace watermarkit.Connection
{
    using watermarkit.Properties;

    /// <summary>
    /// The licence server's addresses, all built from the LicenceServerAddress setting.
    /// </summary>
    public static class ExternalUrls
    {
        public static readonly string Domain = Settings.Default.LicenceServerAddress;
        public static readonly string BuyNow = Domain + "buynow";
        // {0} product key, {1} MAC address
        public static readonly string FullVersionRegister = Domain + "register?key={0}&mac={1}";
        // {0} MAC address, {1} the max trial days
        public static readonly string TrialDaysReamining = Domain + "trial?mac={0}&max={1}";
        public static readonly string Version = Domain + "version";
    }
}
