// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view Country.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class Country
    {
        public int CountryID { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public byte RegionID { get; set; }
    }
}
