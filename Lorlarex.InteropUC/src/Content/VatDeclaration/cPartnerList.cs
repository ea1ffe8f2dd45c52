namespace Lorlarex.InteropUC.Content.VatDeclaration
{
    /// <summary>
    /// A partner with one VAT number and that number's country, as the declaration's partner and
    /// VAT number editors list them.
    /// </summary>
    public class cPartnerList
    {
        public int PartnerID { get; set; }
        public string PartnerName { get; set; }
        public string VatNr { get; set; }
        public int CountryID { get; set; }
    }
}
