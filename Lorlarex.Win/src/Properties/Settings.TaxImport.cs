using System.Configuration;

namespace Lorlarex.Win.Properties
{
    /// <summary>The relief import wizard's settings: the booklet file imported last.</summary>
    public sealed partial class Settings
    {
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TaxDiscountXmlFilename
        {
            get { return (string)this["TaxDiscountXmlFilename"]; }
            set { this["TaxDiscountXmlFilename"] = value; }
        }
    }
}
