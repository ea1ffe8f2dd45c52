// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view tjdDatabaseUserData.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class tjdDatabaseUserData
    {
        public int UserID { get; set; }
        public int DataID { get; set; }
        public string Value { get; set; }
    }
}
