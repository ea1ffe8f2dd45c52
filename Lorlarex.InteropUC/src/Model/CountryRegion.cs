// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view CountryRegion.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class CountryRegion
    {
        public byte CountryRegionID { get; set; }
        public string CountryRegionName { get; set; }
    }
}
