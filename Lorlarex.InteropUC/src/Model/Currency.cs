// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view Currency.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class Currency
    {
        public int CurrencyID { get; set; }
        public string CurrencyCode { get; set; }
        public string Description { get; set; }
    }
}
