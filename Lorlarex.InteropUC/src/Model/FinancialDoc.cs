// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view FinancialDoc.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class FinancialDoc
    {
        public int FinancialDocID { get; set; }
        public string FinancialDocNo { get; set; }
        public string FinancialDocNoSerial { get; set; }
        public System.DateTime FinancialDocDate { get; set; }
        /// <summary>
        /// Nullable: a document without a partner has PartnerID null and a null Partner navigation.
        /// </summary>
        public Nullable<int> PartnerID { get; set; }
        public Nullable<int> PartnerVatCountryID { get; set; }
        public Nullable<int> CompanyVatCountryID { get; set; }
        public string PartnerVatNo { get; set; }
        public int DocumentTypeID { get; set; }
        public int DocumentGroupID { get; set; }
        public int DocCurrencyID { get; set; }
        public string DocRegNo { get; set; }

        /// <summary>
        /// Virtual, so EF6 can load the partner on first access through a proxy when lazy loading
        /// is on.
        /// </summary>
        public virtual Partner Partner { get; set; }
    }
}
