// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view PartnerType.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class PartnerType
    {
        public int TypeID { get; set; }
        public string TypeName { get; set; }
    }
}
