namespace Lorlarex.Win.Properties
{
    // Settings of the outside services (Lursoft, Firmas.lv): the base addresses default to the
    // services' own; the example host and the tests point them at the stand-ins (stubs/Services).
    partial class Settings
    {
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.lursoft.lv/server3")]
        public string LursoftAddress
        {
            get { return ((string)(this["LursoftAddress"])); }
            set { this["LursoftAddress"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.firmas.lv/api/")]
        public string FirmasAddress
        {
            get { return ((string)(this["FirmasAddress"])); }
            set { this["FirmasAddress"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LursoftRememberData
        {
            get { return ((bool)(this["LursoftRememberData"])); }
            set { this["LursoftRememberData"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LursoftUsername
        {
            get { return ((string)(this["LursoftUsername"])); }
            set { this["LursoftUsername"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LursoftPassword
        {
            get { return ((string)(this["LursoftPassword"])); }
            set { this["LursoftPassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FirmasRememberData
        {
            get { return ((bool)(this["FirmasRememberData"])); }
            set { this["FirmasRememberData"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FirmasUsername
        {
            get { return ((string)(this["FirmasUsername"])); }
            set { this["FirmasUsername"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FirmasPassword
        {
            get { return ((string)(this["FirmasPassword"])); }
            set { this["FirmasPassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime LastMonitoringVisitDate
        {
            get { return ((global::System.DateTime)(this["LastMonitoringVisitDate"])); }
            set { this["LastMonitoringVisitDate"] = value; }
        }
    }
}
