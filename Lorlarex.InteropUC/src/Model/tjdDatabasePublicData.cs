// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view tjdDatabasePublicData.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class tjdDatabasePublicData
    {
        public int DataID { get; set; }
        public string Description { get; set; }
        public Nullable<int> Value { get; set; }
    }
}
