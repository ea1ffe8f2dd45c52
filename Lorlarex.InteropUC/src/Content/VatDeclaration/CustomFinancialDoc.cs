/*
 * Wraps a data-layer financial document line in a flattened object for VAT declaration use. It
 * copies the line's fields, converts its amount by sign and currency rate, and resolves country,
 * partner and dimension details from the entity context. The parameterless constructor only marks
 * an instance as empty. The copying constructor reads everything else through the line's
 * FinancialDoc1 document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorlarex.Data;

namespace Lorlarex.InteropUC.Content.VatDeclaration
{
    class CustomFinancialDoc : FinancialDocLine
    {
        /// <summary>
        /// True only for instances built by the parameterless constructor; the copying constructor
        /// sets it to false.
        /// </summary>
        public bool isEmpty { get; set; }

        public int? PartnerVatPayingStatus { get; set; }

        public byte CompanyVatCountryRegionID { get; set; }
        public byte PartnerVatCountryRegionID { get; set; }

        public int EmployeeOrPersonLegalType { get; set; }

        public int? PartnerID { get; set; }
        public int? PartnerTypeID { get; set; }
        public int DocumentTypeID { get; set; }
        public int DocumentGroupID { get; set; }
        public int DocCurrencyID { get; set; }

        public List<int> DimensionID { get; set; }

        public string SIA_AS_IU { get; set; }
        public string PartnerCode { get; set; }
        public string PartnerTeritorialCode { get; set; }
        public string CompanyVatCountryCode { get; set; }
        public string PartnerVatCountryCode { get; set; }
        public string DocRegNo { get; set; }

        public string PartnerVatNo { get; set; }

        public CustomFinancialDoc()
        {
            this.isEmpty = true;
        }
        /// <summary>
        /// A sign of 2 keeps the amount as stored, and any other value negates it. Setting
        /// ignoreCurrency skips the rate lookup, so the rate factor becomes 1.
        /// </summary>
        public CustomFinancialDoc(Lorlarex.Data.FinancialDocLine f, Lorlarex.Data.LorlarexEntities conn, byte sign = 2, bool ignoreCurrency = false)
        {
            int dummyNumber = 1;

            this.FinancialDocLineID = f.FinancialDocLineID;
            this.FinancialDocID = f.FinancialDocID;
            this.LineDate = f.LineDate;
            this.CurrencyID = f.CurrencyID;
            // The amount becomes the sign factor times f.Amount times a rate. The rate comes from
            // the CurrencyRates row for the line's currency dated on FinancialDoc1's
            // FinancialDocDate. It falls back to 1 when the currency or document is null,
            // ignoreCurrency is set, or no rate matches. Example: amount 100 with rate 0.5 and
            // sign 1 gives -50.
            this.Amount = (decimal)(sign == (byte)2 ? 1 : -1) * f.Amount * (decimal)((f.Currency != null && (f.FinancialDoc1 != null) && !ignoreCurrency && (conn.CurrencyRates.FirstOrDefault(c => c.CurrencyID == f.Currency.CurrencyID && c.RateDate == f.FinancialDoc1.FinancialDocDate) != null)) ? conn.CurrencyRates.FirstOrDefault(c => c.CurrencyID == f.Currency.CurrencyID && c.RateDate == f.FinancialDoc1.FinancialDocDate).Rate : dummyNumber);
            this.DebetID = f.DebetID;
            this.CreditID = f.CreditID;
            this.MainLine = f.MainLine;
            this.BudgetItemID = f.BudgetItemID;
            this.PayCode = f.PayCode;
            this.Comments = f.Comments;
            this.VatRate = f.VatRate;
            this.DisbursementDocID = f.DisbursementDocID;
            this.Account = f.Account;
            this.Account1 = f.Account1;
            this.FinancialDoc = f.FinancialDoc;
            this.FinancialDoc1 = f.FinancialDoc1;
            this.Currency = f.Currency;
            this.BudgetItem = f.BudgetItem;
            this.isEmpty = false;
            // From here on FinancialDoc1 is dereferenced directly, so f.FinancialDoc1 must be
            // non-null. When a country ID is absent, the region defaults to 0 and the country code
            // to an empty string.
            this.PartnerVatCountryRegionID = FinancialDoc1.PartnerVatCountryID != null ? conn.Country.FirstOrDefault(c => c.CountryID == FinancialDoc1.PartnerVatCountryID).RegionID : (byte)0;
            this.CompanyVatCountryRegionID = FinancialDoc1.CompanyVatCountryID != null ? conn.Country.FirstOrDefault(c => c.CountryID == FinancialDoc1.CompanyVatCountryID).RegionID : (byte)0;
            this.CompanyVatCountryCode = FinancialDoc1.CompanyVatCountryID != null ? conn.Country.FirstOrDefault(c => c.CountryID == FinancialDoc1.CompanyVatCountryID).CountryCode : "";
            this.PartnerVatCountryCode = FinancialDoc1.PartnerVatCountryID != null ? conn.Country.FirstOrDefault(c => c.CountryID == FinancialDoc1.PartnerVatCountryID).CountryCode : "";
            this.PartnerCode = FinancialDoc1.Partner != null ? FinancialDoc1.Partner.PartnerCode : null;
            this.PartnerID = FinancialDoc1.PartnerID;
            // Looks the partner up in the context by the document's PartnerID rather than through
            // the navigation property. It yields an empty string when no partner row matches.
            this.PartnerTeritorialCode = conn.Partner.FirstOrDefault(p => p.PartnerID == FinancialDoc1.PartnerID) != null ? conn.Partner.FirstOrDefault(p => p.PartnerID == FinancialDoc1.PartnerID).PhysicalPersonTerritorialCode : "";
            // Holds the lowercased partner title, or null when there is no partner or the title is
            // empty.
            this.SIA_AS_IU = FinancialDoc1.Partner != null && !string.IsNullOrEmpty(FinancialDoc1.Partner.PartnerTitle) ? FinancialDoc1.Partner.PartnerTitle.ToLower() : null;
            // Holds the partner's TaxTypeID, or null when the document has no partner.
            this.PartnerVatPayingStatus = FinancialDoc1.Partner != null ? new int?(FinancialDoc1.Partner.TaxTypeID) : null;
            // Matches DimensionLink rows on the document ID, not the line ID, so lines of the same
            // document get the same dimension list.
            this.DimensionID = conn.DimensionLink.Where(dl => dl.RecordID == this.FinancialDocID).Select(d => d.DimensionID).ToList();
            this.DocumentTypeID = FinancialDoc1.DocumentTypeID;
            this.DocumentGroupID = FinancialDoc1.DocumentGroupID;
            this.DocCurrencyID = FinancialDoc1.DocCurrencyID;
            this.DocRegNo = FinancialDoc1.DocRegNo;
            this.PartnerTypeID = FinancialDoc1.Partner != null ? FinancialDoc1.Partner.PartnerTypeID : (int?)null;
            this.PartnerVatNo = FinancialDoc1.PartnerVatNo;
        }
    }
}
