// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view Partner.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class Partner
    {
        public int PartnerID { get; set; }
        public string PartnerName { get; set; }
        public string PartnerCode { get; set; }
        public string PartnerTitle { get; set; }
        public string PhysicalPersonTerritorialCode { get; set; }
        public int TaxTypeID { get; set; }
        public Nullable<int> PartnerTypeID { get; set; }
    }
}
