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

        /// <summary>
        /// Under Mono a save writes each setting that still holds its default value as empty: every setting
        /// is set to its own value first, so that a save keeps all their values.
        /// </summary>
        public override void Save()
        {
            foreach (System.Configuration.SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
