// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view tjdFilter.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class tjdFilter
    {
        public int FilterID { get; set; }
    }
}
