// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view BudgetItem.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class BudgetItem
    {
        public int BudgetItemID { get; set; }
        public string BudgetItemCode { get; set; }
        public string BudgetItemDescription { get; set; }
    }
}
