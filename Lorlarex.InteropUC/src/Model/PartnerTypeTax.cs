// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view PartnerTypeTax.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class PartnerTypeTax
    {
        public int TaxTypeID { get; set; }
        public string TaxTypeName { get; set; }
    }
}
