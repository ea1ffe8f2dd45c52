// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view v_PartnerList_PhysicalPerson_ActivePartners.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class v_PartnerList_PhysicalPerson_ActivePartners
    {
        public int PartnerID { get; set; }
        public string Name { get; set; }
    }
}
