using System.Data.Entity;
using System.Linq;
using Lorlarex.Data;
using Xunit;

namespace Security.Tests
{
    /// <summary>The queries and saves of the VAT specification set-up screen (ccVatSpecification).</summary>
    public class EfVatSpecificationTests
    {
        [Fact]
        public void InitFilterTreeList_LoadsTheFieldsFilterAndLookupLists()
        {
            using (var dataConn = EfDb.Open())
            {
                dataConn.repVATdeclarationField.Load();
                var fields = dataConn.repVATdeclarationField.Local.ToList().Where(v => v.FieldType == 6 || v.FieldType == 7 || (v.FieldType == 9 && v.FieldType9 == 7) || (v.FieldType == 9 && v.FieldType9 == 6)).OrderBy(c => c.FieldOrder).ThenBy(c => c.FieldName).ToList();
                Assert.Equal(5, fields.Count);
                var row = fields.First(f => f.FieldID == 3);
                var bFilterList = dataConn.tjdFilterLine.Where(l => (l.FilterID == row.tjdFilter.FilterID)).ToList();
                Assert.Equal(2d, bFilterList.Single(l => l.LineType == 2).floValue1);

                Assert.Equal(2, dataConn.DocumentGroup.Select(c => new { c.DocumentGroupID, c.GroupName }).ToList().Count);
                Assert.Equal(4, dataConn.Country.Select(c => new { c.CountryCode, c.CountryName }).ToList().Count);
                Assert.Equal("1100", dataConn.BudgetItem.Select(c => new { c.BudgetItemID, c.BudgetItemCode, c.BudgetItemDescription }).OrderBy(o => o.BudgetItemCode).First().BudgetItemCode);
                Assert.Equal(2, dataConn.PartnerTypeTax.Select(c => new { c.TaxTypeID, c.TaxTypeName }).ToList().Count);
                var taxTypes = dataConn.tjdTaxType.Select(c => new { TaxTypeID = (((int?)c.TaxTypePercent) ?? -1), c.TaxTypeName }).ToList();
                Assert.Equal(new[] { 21, 12, -1 }, taxTypes.Select(t => t.TaxTypeID).ToArray());
                Assert.Equal(3, dataConn.CountryRegion.Select(c => new { c.CountryRegionID, c.CountryRegionName }).ToList().Count);

                bool businessAccountPlan = dataConn.tjdDatabasePublicData.Any(c => ((c.DataID == 700) && (c.Description == "Uzņēmumu")));
                Assert.True(businessAccountPlan);
                var dsAccount = dataConn.Account.Where(f => ((f.AccountID != 2)
                                && ((f.AccountID != 0)
                                && ((f.AccountID != 1)
                                && (!((f.AccountCode == "...")
                                && ((f.AccountID == 682)
                                && (f.AccountName == "Budžeta iestāžu konti")))
                                && (f.AccountPlanIsBussiness == businessAccountPlan)))))).OrderBy(c => c.AccountCode).ToList();
                Assert.Equal(new[] { "5310", "5721", "57211", "7110" }, dsAccount.Select(a => a.AccountCode).ToArray());
            }
        }

        [Fact]
        public void DimensionPopup_ListsFirstAndSecondLevelDimensions()
        {
            using (var dataConn = EfDb.Open())
            {
                var first = dataConn.Dimension.Where(d => d.Code.Length < 2 && d.Code != "-").Select(d => new { d.Location, d.Name }).ToList();
                Assert.Equal(new[] { "A", "B" }, first.Select(d => d.Location).ToArray());
                string strValue1 = "A";
                var second = dataConn.Dimension.Where(d => d.Code.Length >= 2 && d.Location.StartsWith(strValue1)).Select(d => new { d.Location, d.Name }).ToList();
                Assert.Equal(new[] { "Centrs", "Pārdaugava" }, second.Select(d => d.Name).ToArray());
                Assert.Equal("A1 Centrs", dataConn.Dimension.FirstOrDefault(d => d.Location == "A1").Code + " " + dataConn.Dimension.FirstOrDefault(d => d.Location == "A1").Name);
            }
        }

        [Fact]
        public void DeleteSpecificationRow_RemovesItFromTheDatabase()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                dataConn.repVATdeclarationSpecification.Load();
                var row = dataConn.repVATdeclarationSpecification.Local.ToBindingList().Where(f => f.FieldID == 4).Single();
                dataConn.repVATdeclarationSpecification.Remove(row);
                dataConn.SaveChanges();
                Assert.False(dataConn.repVATdeclarationSpecification.Any(s => s.FieldID == 4));
            }
        }
    }
}
