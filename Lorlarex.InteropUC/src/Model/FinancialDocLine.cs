// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view FinancialDocLine.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class FinancialDocLine
    {
        public int FinancialDocLineID { get; set; }
        /// <summary>
        /// Required link to the parent document; DisbursementDocID is an optional second document
        /// reference.
        /// </summary>
        public int FinancialDocID { get; set; }
        public Nullable<System.DateTime> LineDate { get; set; }
        public Nullable<int> CurrencyID { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// DebetID and CreditID are non-nullable; Account and Account1 are two navigations to
        /// Account, and the model mapping decides which column each follows.
        /// </summary>
        public int DebetID { get; set; }
        public int CreditID { get; set; }
        public bool MainLine { get; set; }
        public Nullable<int> BudgetItemID { get; set; }
        public string PayCode { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// VatRate, LineDate, CurrencyID and BudgetItemID may be null, so callers check HasValue
        /// before use.
        /// </summary>
        public Nullable<decimal> VatRate { get; set; }
        public Nullable<int> DisbursementDocID { get; set; }

        /// <summary>
        /// FinancialDoc and FinancialDoc1 both point to FinancialDoc; check the mapping before
        /// assuming which key each uses.
        /// </summary>
        public virtual FinancialDoc FinancialDoc { get; set; }
        public virtual FinancialDoc FinancialDoc1 { get; set; }
        public virtual Account Account { get; set; }
        public virtual Account Account1 { get; set; }
        public virtual Currency Currency { get; set; }
        public virtual BudgetItem BudgetItem { get; set; }
    }
}
