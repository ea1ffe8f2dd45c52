using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Lorlarex.Data;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The saves that the screens make through LorlarexEntities: each test runs in a transaction that is rolled
    /// back, so the seed rows stay as they are.
    /// </summary>
    public class EfSaveTests
    {
        static repVATdeclarationAppReportSpecial NewReport(string name) => new repVATdeclarationAppReportSpecial
        {
            CreateDate = new DateTime(2024, 4, 2), DirtyReport = false, IntervalFrom = new DateTime(2024, 3, 1),
            IntervalTo = new DateTime(2024, 3, 31), ReportName = name, VersionID = 1
        };

        [Fact]
        public void SaveReport_InsertsReportAndFieldRowsWithNewKeys()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                var toAdd = dataConn.repVATdeclarationAppReportSpecial.Add(NewReport("Pārskats īp. rež. dekl. - 1"));
                dataConn.SaveChanges();
                Assert.True(toAdd.ReportID > 1);

                var item = new repVATdeclarationAppReportSpecialField { PartnerName = "SIA Koks", Amount = 500, AmountVAT = 105, VatRate = 21, CountryID = 1, DocumentDate = new DateTime(2024, 3, 20) };
                item.ReportID = toAdd.ReportID;
                item.ReportPart = 1;
                dataConn.repVATdeclarationAppReportSpecialField.Add(item);
                dataConn.SaveChanges();
                Assert.True(item.ReportFieldID > 2);
                Assert.Equal(105m, dataConn.repVATdeclarationAppReportSpecialField.Where(r => r.ReportPart == 1 && r.ReportID == toAdd.ReportID).Sum(r => r.AmountVAT));
            }
        }

        [Fact]
        public void SaveReport_WithATakenNameFailsWithTheMessageTheDialogLooksFor()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                dataConn.repVATdeclarationAppReportSpecial.Add(NewReport("Pārskats īp. rež. dekl."));
                var ex = Assert.Throws<DbUpdateException>(() => dataConn.SaveChanges());
                Assert.Contains("Pārskats ar šādu nosaukumu jau eksistē!", ex.InnerException.InnerException.Message);
            }
        }

        [Fact]
        public void OverwriteReport_RefreshesTheContextReplacesTheReportAndDropsItsFieldRows()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                var fields = dataConn.repVATdeclarationAppReportSpecialField.Where(r => r.ReportID == 1).ToList();
                var toDelete = dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportName == "Pārskats īp. rež. dekl.");
                toDelete.ReportName = "changed in memory";
                var objCtx = ((IObjectContextAdapter)dataConn).ObjectContext;
                objCtx.Refresh(RefreshMode.StoreWins, dataConn.ChangeTracker.Entries().Select(c => c.Entity).ToList());
                Assert.Equal("Pārskats īp. rež. dekl.", toDelete.ReportName);

                dataConn.SaveChanges();
                dataConn.repVATdeclarationAppReportSpecial.Remove(dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportID == toDelete.ReportID));
                dataConn.SaveChanges();
                var toAdd = dataConn.repVATdeclarationAppReportSpecial.Add(NewReport("Pārskats īp. rež. dekl."));
                dataConn.SaveChanges();

                Assert.Equal(toAdd.ReportID, dataConn.repVATdeclarationAppReportSpecial.Single().ReportID);
                Assert.False(dataConn.repVATdeclarationAppReportSpecialField.Any());
            }
        }

        [Fact]
        public void DeleteReport_TakesItsFieldRowsWithIt()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                int focusedReportID = 1;
                Assert.Equal(2, dataConn.repVATdeclarationAppReportSpecialField.Count(f => f.ReportID == focusedReportID));
                dataConn.repVATdeclarationAppReportSpecial.Remove(dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportID == focusedReportID));
                dataConn.SaveChanges();
                Assert.False(dataConn.repVATdeclarationAppReportSpecialField.Any(f => f.ReportID == focusedReportID));
            }
        }

        [Fact]
        public void FilterLines_UpdateAndDeleteThroughTheBoundList()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                var bFilterList = new BindingList<tjdFilterLine>(dataConn.tjdFilterLine.Where(l => l.FilterID == 1).ToList());
                int? FieldID = 6, filterID = 1;
                long LineID = 2;
                if (dataConn.tjdFilterLine.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID) != null)
                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).floValue1 = 2;
                dataConn.SaveChanges();
                Assert.Equal(2d, dataConn.tjdFilterLine.Where(f => f.LineID == 2).Select(f => f.floValue1).Single());

                dataConn.tjdFilterLine.Remove(dataConn.tjdFilterLine.FirstOrDefault(t => t.FieldID == FieldID && t.FilterID == filterID && t.LineID == LineID));
                dataConn.SaveChanges();
                Assert.Equal(new long[] { 1, 3 }, dataConn.tjdFilterLine.Where(l => l.FilterID == 1).Select(l => l.LineID).OrderBy(l => l).ToArray());
            }
        }

        [Fact]
        public void AddDataLineProcedure_AddsLineAndHeaderForANewField()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                dataConn.spj_Filter2_AddDataLineToDraftFilter(3, 1, null, null, 2, null, null, null, "UAB Medis");
                dataConn.spj_Filter2_AddDataLineToDraftFilter(3, 4, "K001", null, null, null, null, null, "K001");
                var lines = dataConn.tjdFilterLine.Where(l => l.FilterID == 3).ToList();
                Assert.Equal("UAB Medis", lines.Single(l => l.FieldID == 1 && l.LineType == 2).ValueCaption);
                Assert.Equal("Partnera kods", lines.Single(l => l.FieldID == 4 && l.LineType == 1).Headline);
                Assert.Equal("K001", lines.Single(l => l.FieldID == 4 && l.LineType == 2).strValue1);
                Assert.Single(lines.Where(l => l.FieldID == 4 && l.LineType == 3));
            }
        }

        [Fact]
        public void AddDataLineProcedure_RefusesADateRangeThatEndsBeforeItStarts()
        {
            using (var dataConn = EfDb.Open())
            {
                var ex = Assert.ThrowsAny<Exception>(() => dataConn.spj_Filter2_AddDataLineToDraftFilter(3, 3, null, null, null, null,
                    new DateTime(2024, 5, 1), new DateTime(2024, 3, 1), "No 01.05.2024 līdz 01.03.2024"));
                Assert.Contains("Pretrunīgi", ex.InnerException.Message);
                Assert.False(dataConn.tjdFilterLine.Any(l => l.FilterID == 3 && l.FieldID == 3 && l.LineType == 2));
            }
        }
    }
}
