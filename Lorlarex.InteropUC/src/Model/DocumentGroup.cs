// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view DocumentGroup.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class DocumentGroup
    {
        public int DocumentGroupID { get; set; }
        public string GroupName { get; set; }
    }
}
