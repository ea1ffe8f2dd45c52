// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view CurrencyRates.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class CurrencyRates
    {
        public int CurrencyRateID { get; set; }
        public int CurrencyID { get; set; }
        public System.DateTime RateDate { get; set; }
        public decimal Rate { get; set; }
    }
}
