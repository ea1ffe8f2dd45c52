// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view tjdUsers.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class tjdUsers
    {
        public int UserID { get; set; }
        public string LoginName { get; set; }
    }
}
