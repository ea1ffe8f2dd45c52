// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view v_AccountingObject_withGroupInfo.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class v_AccountingObject_withGroupInfo
    {
        public int AccountingObjectID { get; set; }
        public string AccountingObjectName { get; set; }
        public string GroupName { get; set; }
    }
}
