namespace watermarkit.Classes.Configurations
{
    /// <summary>
    /// The program's properties; Program.Main creates it at start-up.
    /// </summary>
    public class ApplicationProperties
    {
    }
}
