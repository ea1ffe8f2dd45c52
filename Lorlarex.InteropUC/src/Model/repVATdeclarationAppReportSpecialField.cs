// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view repVATdeclarationAppReportSpecialField.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class repVATdeclarationAppReportSpecialField
    {
        public int ReportFieldID { get; set; }
        public int ReportID { get; set; }
        public int ReportPart { get; set; }
        /// <summary>
        /// Nullable flag: null is neither true nor false, so compare with == true instead of
        /// casting.
        /// </summary>
        public Nullable<bool> DirtyField { get; set; }
        public string PartnerName { get; set; }
        public string RegistrationNumber { get; set; }
        /// <summary>
        /// Amount, AmountVAT and VatRate may all be null, so totals have to skip them or give them
        /// a default.
        /// </summary>
        public Nullable<decimal> Amount { get; set; }
        public Nullable<decimal> AmountVAT { get; set; }
        public Nullable<decimal> VatRate { get; set; }
        public string DocumentSerial { get; set; }
        public string DocumentNo { get; set; }
        /// <summary>
        /// The open-document button sends this as short-date text, or as an empty string when it is
        /// null.
        /// </summary>
        public Nullable<System.DateTime> DocumentDate { get; set; }
        /// <summary>
        /// Sent to the host as 0 when null.
        /// </summary>
        public Nullable<int> FinancialDocID { get; set; }
        public Nullable<int> CountryID { get; set; }

        public virtual repVATdeclarationAppReportSpecial repVATdeclarationAppReportSpecial { get; set; }
        public virtual Country Country { get; set; }
    }
}
