using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Lorlarex.Data;
using Xunit;

namespace Security.Tests
{
    /// <summary>The queries of the VAT special-regime declaration screen (ccVatDeclaration and its report dialog).</summary>
    public class EfVatDeclarationTests
    {
        /// <summary>The shape of the screen's cPartnerList rows.</summary>
        class PartnerRow
        {
            public int PartnerID { get; set; }
            public string PartnerName { get; set; }
            public string VatNr { get; set; }
            public int CountryID { get; set; }
        }

        [Fact]
        public void InitData_ListsPartnersWithDefaultVatNumberAndReportFields()
        {
            using (var dataConn = EfDb.Open())
            {
                var dsPartnerList = dataConn.v_PartnerList.Select(c => new PartnerRow
                {
                    PartnerID = c.PartnerID,
                    PartnerName = c.Name,
                    VatNr = dataConn.PartnerVatNo.FirstOrDefault(p => p.PartnerID == c.PartnerID && p.IsDefault == true) != null ?
                            dataConn.PartnerVatNo.Where(p => p.PartnerID == c.PartnerID && p.IsDefault == true).Select(v => v.Country.CountryCode + v.VatNo).FirstOrDefault().ToString() : "",
                    CountryID = dataConn.PartnerVatNo.FirstOrDefault(p => p.PartnerID == c.PartnerID && p.IsDefault == true) != null ?
                                dataConn.PartnerVatNo.FirstOrDefault(p => p.PartnerID == c.PartnerID && p.IsDefault == true).CountryID :
                                -1,
                }).OrderBy(p => p.PartnerName).ToList();
                Assert.Equal(new[] { "Jānis Bērziņš|-1|", "SIA Koks|1|LV40003000001", "UAB Medis|2|LT100000001" },
                    dsPartnerList.Select(p => p.PartnerName + "|" + p.CountryID + "|" + p.VatNr).ToArray());

                var dsFinDocList = dataConn.FinancialDoc.Where(d => d != null).Select(d => new { d.FinancialDocNo, d.FinancialDocID }).ToList();
                Assert.Equal(3, dsFinDocList.Count);

                dataConn.repVATdeclarationAppReportSpecial.Load();
                var currentReport = dataConn.repVATdeclarationAppReportSpecial.Local.Single();
                var part1 = dataConn.repVATdeclarationAppReportSpecialField.Where(r => r.ReportPart == 1 && r.ReportID == currentReport.ReportID).ToList();
                var part2 = dataConn.repVATdeclarationAppReportSpecialField.Where(r => r.ReportPart == 2 && r.ReportID == currentReport.ReportID).ToList();
                Assert.Equal("SIA Koks", part1.Single().PartnerName);
                Assert.Equal("LT", part2.Single().Country.CountryCode);
            }
        }

        [Fact]
        public void NewReportFields_FindDocumentLinesOfSpecificationAccountsInPeriod()
        {
            using (var dataConn = EfDb.Open())
            {
                int fieldTypeID = 6;
                DateTime? dateFrom = new DateTime(2024, 3, 1), dateTo = new DateTime(2024, 3, 31);
                var amonutsFields = dataConn.repVATdeclarationSpecification.Where(s => s.repVATdeclarationField.FieldName == "100% Darījuma summa" && s.repVATdeclarationField.FieldType == fieldTypeID).AsEnumerable();
                var amountVATFields = dataConn.repVATdeclarationSpecification.Where(s => s.repVATdeclarationField.FieldName == "PVN summa" && s.repVATdeclarationField.FieldType == fieldTypeID).AsEnumerable();

                Assert.Equal(new[] { 1000m, 500m }, Lines(dataConn, amonutsFields, dateFrom, dateTo).Select(l => l.Amount).ToArray());
                // The VAT specification takes sub-accounts: 57.21 and 57.21.1.
                Assert.Equal(new[] { 210m, 105m }, Lines(dataConn, amountVATFields, dateFrom, dateTo).Select(l => l.Amount).ToArray());
            }
        }

        /// <summary>GetNewRepportFinDocs: the specification's accounts, its filter lines, and the lines' lookups.</summary>
        static List<FinancialDocLine> Lines(LorlarexEntities dataConn, IEnumerable<repVATdeclarationSpecification> specList, DateTime? dateFrom, DateTime? dateTo)
        {
            var result = new List<FinancialDocLine>();
            var debitList = new List<int>();
            var creditList = new List<int>();
            foreach (var item in specList)
            {
                if (item.AmountDebetSub)
                {
                    debitList = dataConn.Account.Where(a => a.AccountLocation.StartsWith(item.Account.AccountLocation)).Select(c => c.AccountID).ToList();
                    debitList.Add(item.AmountDebetID);
                }
                List<tjdFilterLine> filterList = dataConn.tjdFilterLine.Where(f => f.FilterID == item.repVATdeclarationField.DefaultFilterID && f.LineType != 3 && f.LineType != 1).ToList();
                foreach (var fitem in filterList)
                    fitem.Headline = dataConn.tjdFilterLine.FirstOrDefault(d => d.FieldID == fitem.FieldID && d.LineType == 1).Headline;
                Assert.Equal("Partnera PVN valsts reģions", filterList.Single().Headline);

                foreach (var f in dataConn.FinancialDoc.Join(dataConn.FinancialDocLine,
                        f => f.FinancialDocID,
                        fl => fl.FinancialDocID, (f, fl) => new { f, fl })
                        .Where(h => h.f.FinancialDocDate >= dateFrom && h.f.FinancialDocDate <= dateTo && (item.AmountCreditSub ? creditList.Contains(h.fl.CreditID) : h.fl.CreditID == item.AmountCreditID) && (item.AmountDebetSub ? debitList.Contains(h.fl.DebetID) : h.fl.DebetID == item.AmountDebetID))
                        .Select(h => h.fl).AsEnumerable())
                {
                    // CustomFinancialDoc's lookups, made while the lines are still being read.
                    var rate = f.Currency != null && f.FinancialDoc1 != null && dataConn.CurrencyRates.FirstOrDefault(c => c.CurrencyID == f.Currency.CurrencyID && c.RateDate == f.FinancialDoc1.FinancialDocDate) != null
                        ? dataConn.CurrencyRates.FirstOrDefault(c => c.CurrencyID == f.Currency.CurrencyID && c.RateDate == f.FinancialDoc1.FinancialDocDate).Rate : 1;
                    Assert.Equal(f.FinancialDocID == 1 ? 0.9m : 1m, rate);
                    var region = dataConn.Country.FirstOrDefault(c => c.CountryID == f.FinancialDoc1.PartnerVatCountryID).RegionID;
                    Assert.Equal(f.FinancialDocID == 1 ? 2 : 1, region);
                    Assert.Equal(f.FinancialDoc1.Partner.PartnerCode, dataConn.Partner.FirstOrDefault(p => p.PartnerID == f.FinancialDoc1.PartnerID).PartnerCode);
                    var dimensions = dataConn.DimensionLink.Where(dl => dl.RecordID == f.FinancialDocID).Select(d => d.DimensionID).ToList();
                    Assert.Equal(f.FinancialDocID == 2 ? 1 : 0, dimensions.Count);
                    result.Add(f);
                }
            }
            return result;
        }

        [Fact]
        public void PartnerEditors_LookUpVatNumbersCountriesAndDocuments()
        {
            using (var dataConn = EfDb.Open())
            {
                var partner = dataConn.v_PartnerList.FirstOrDefault(p => p.Name == "SIA Koks");
                var vatList = dataConn.PartnerVatNo.Where(v => v.PartnerID == partner.PartnerID).Select(c => c.VatNo).ToList();
                Assert.Equal(new[] { "40003000001", "40003000009" }, vatList.OrderBy(v => v).ToArray());
                Assert.Equal(2, dataConn.PartnerVatNo.FirstOrDefault(p => p.VatNo == "100000001").CountryID);

                int iPartnerID = 2;
                var dsVatList = (from v in dataConn.PartnerVatNo
                                 where v.PartnerID == iPartnerID
                                 select new PartnerRow { PartnerID = v.PartnerID, PartnerName = v.Partner.PartnerName, VatNr = v.VatNo, CountryID = v.CountryID }).ToList();
                Assert.Equal("UAB Medis", dsVatList.Single().PartnerName);

                Assert.Equal(5, dataConn.Country.Max(l => l.CountryID) + 1);
                string search = "R-00";
                var docs = dataConn.FinancialDoc.Where(f => f.FinancialDocNo.StartsWith(search)).Select(f => new { DocumentNo = f.FinancialDocNo }).Take(20).ToList();
                Assert.Equal(3, docs.Count);
                Assert.Empty(dataConn.FinancialDoc.Where(f => f.FinancialDocNo.StartsWith("R-1")).Select(f => new { DocumentNo = f.FinancialDocNo }).Take(20).ToList());
            }
        }

        [Fact]
        public void Export_ReadsCompanyDataOfTheConnectedUser()
        {
            using (var dataConn = EfDb.Open())
            {
                string appDeveloper = (dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 28) != null ? dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 28).Description : "");
                // The connection keeps the SQL Server form of its connection string.
                SqlConnectionStringBuilder sqlConsStringBuilder = new SqlConnectionStringBuilder(dataConn.Database.Connection.ConnectionString);
                int usrID = dataConn.tjdUsers.FirstOrDefault(u => u.LoginName == sqlConsStringBuilder.UserID).UserID;
                string companyName = (dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 50) != null ? dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 50).Value : "");
                companyName = companyName + (dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 51) != null ? " " + dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 51).Value : "");
                Assert.Equal("Contoso Ledger", appDeveloper);
                Assert.Equal("SIA Koks un Partneri", companyName);
            }
        }

        [Fact]
        public void ReportDialog_ListsReportsAndFindsNextDefaultName()
        {
            using (var dataConn = EfDb.Open())
            {
                var list = (from d in dataConn.repVATdeclarationAppReportSpecial where d != null orderby d.ReportName select d).ToList();
                Assert.Equal("Pārskats īp. rež. dekl.", list.Single().ReportName);
                Assert.Null(dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportName.Contains("Pārskats īp. rež. dekl. - ")));
                Assert.NotNull(dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportName.Contains("Pārskats īp. rež. dekl.")));
                Assert.Equal("Pārskats īp. rež. dekl.", dataConn.repVATdeclarationAppReportSpecial.OrderByDescending(c => c.ReportName).FirstOrDefault(c => c.ReportName.Contains("rež.")).ReportName);
            }
        }
    }
}
