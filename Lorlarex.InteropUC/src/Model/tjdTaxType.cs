// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view tjdTaxType.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class tjdTaxType
    {
        public int TaxTypeID { get; set; }
        public string TaxTypeName { get; set; }
        public Nullable<decimal> TaxTypePercent { get; set; }
    }
}
