// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view DimensionLink.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class DimensionLink
    {
        public int DimensionLinkID { get; set; }
        public int DimensionID { get; set; }
        public int RecordID { get; set; }
    }
}
