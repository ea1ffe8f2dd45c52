namespace Lorlarex.Win.Properties
{
    /// <summary>
    /// The user settings of the dialogs, saved in the user's config file. Each dialog adds the
    /// settings it reads in a partial file of its own.
    /// </summary>
    public sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }
    }
}
