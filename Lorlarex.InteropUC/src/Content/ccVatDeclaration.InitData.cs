/*
 * Fills the lookup lists and report field lists of the VAT declaration control from the shared
 * dataConn context. Partners, countries and financial documents are read into in-memory lists.
 * Report field rows are then split into part 1 and part 2: they come from the database for the
 * current report, or, when no report is set, from entities the context already tracks that have
 * ReportID 0. Each field list then gets one extra empty record.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Data.Filtering;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

using System.Data.Entity;

using Lorlarex.Data;
using LorlarexGlobal.Classes;
using Lorlarex.VAT;
using Lorlarex.InteropUC.Content.VatDeclaration;
using Lorlarex.Generic;
using Lorlarex.Invoice;

namespace Lorlarex.InteropUC.Content
{
    // Atskaites mašīna ///////////////////////////////////
    public partial class ccVatDeclaration : XtraUserControl
    {
        // Datu saraksta iegūšanas rutīna //////////
        void InitData()
        {            
            // A partner with a default VAT record gets the country code joined to the VAT number
            // (for example "LV" plus "123" gives "LV123") and that record's CountryID. A partner
            // without one gets "" and -1. The list is sorted by partner name.
            dsPartnerList = dataConn.v_PartnerList.Select(c => new cPartnerList
            {
                PartnerID = c.PartnerID,
                PartnerName = c.Name,

                VatNr = dataConn.PartnerVatNo.FirstOrDefault(p => p.PartnerID == c.PartnerID && p.IsDefault == true) != null ?
                        dataConn.PartnerVatNo.Where(p => p.PartnerID == c.PartnerID && p.IsDefault == true).Select(v => v.Country.CountryCode + v.VatNo).FirstOrDefault().ToString() : "",

                CountryID = dataConn.PartnerVatNo.FirstOrDefault(p => p.PartnerID == c.PartnerID && p.IsDefault == true) != null ?
                            dataConn.PartnerVatNo.FirstOrDefault(p => p.PartnerID == c.PartnerID && p.IsDefault == true).CountryID :
                            -1,
            }).OrderBy(p => p.PartnerName).ToList();



            // Country rows become anonymous objects held in a List<object>, so code that reads
            // them cannot use compile-time member names.
            dsCountry = dataConn.Country.Select(c => new
            {
                CountryID = c.CountryID,
                CountryCode = c.CountryCode,
                CountryName = c.CountryName
            }).ToList<object>();

            dsFinDocList = dataConn.FinancialDoc.Where(d => d != null).Select(d => new
            {
                FinancialDocNo = d.FinancialDocNo,
                FinancialDocID = d.FinancialDocID
            }).ToList();  

            // Inicializē atskaites paraugu saraksta kolekcijas
            dataConn.repVATdeclarationAppReportSpecial.Load();

            if (currentReport != null)
            {

                // This queries the database for the current report's fields with ReportPart 1, and
                // the next line does the same for ReportPart 2.
                blDeclarationReportSpecialField1 = dataConn.repVATdeclarationAppReportSpecialField.Where(r => r.ReportPart == 1 && r.ReportID == this.currentReport.ReportID).ToList().ToList();
                blDeclarationReportSpecialField2 = dataConn.repVATdeclarationAppReportSpecialField.Where(r => r.ReportPart == 2 && r.ReportID == this.currentReport.ReportID).ToList().ToList();
            }
            else
            {
                // This filters the context's Local collection and sends no database query.
                blDeclarationReportSpecialField1 = dataConn.repVATdeclarationAppReportSpecialField.Local.ToBindingList().Where(r => r.ReportPart == 1 && r.ReportID == 0).ToList().ToList();
                blDeclarationReportSpecialField2 = dataConn.repVATdeclarationAppReportSpecialField.Local.ToBindingList().Where(r => r.ReportPart == 2 && r.ReportID == 0).ToList().ToList();
            }

            // The empty record is added after filtering, so it is the last item in each list.
            blDeclarationReportSpecialField1.Add(new repVATdeclarationAppReportSpecialField());
            blDeclarationReportSpecialField2.Add(new repVATdeclarationAppReportSpecialField());
        }
    }
}
