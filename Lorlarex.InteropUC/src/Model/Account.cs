// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view Account.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class Account
    {
        public int AccountID { get; set; }
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public string AccountLocation { get; set; }
        public bool AccountPlanIsBussiness { get; set; }
    }
}
