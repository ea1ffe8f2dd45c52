// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view PartnerVatNo.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class PartnerVatNo
    {
        public int PartnerVatNoID { get; set; }
        public int PartnerID { get; set; }
        public int CountryID { get; set; }
        public string VatNo { get; set; }
        public bool IsDefault { get; set; }

        public virtual Country Country { get; set; }
        public virtual Partner Partner { get; set; }
    }
}
