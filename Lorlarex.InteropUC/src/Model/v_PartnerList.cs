// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view v_PartnerList.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class v_PartnerList
    {
        public int PartnerID { get; set; }
        public string Name { get; set; }
    }
}
