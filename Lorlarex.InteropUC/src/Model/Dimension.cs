// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view Dimension.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class Dimension
    {
        public int DimensionID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
    }
}
