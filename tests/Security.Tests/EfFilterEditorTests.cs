using System.Linq;
using Xunit;

namespace Security.Tests
{
    /// <summary>The queries of the filter editor (tjdFilterController).</summary>
    public class EfFilterEditorTests
    {
        [Fact]
        public void FilterEditor_LoadsFilterLinesAndDropdownLists()
        {
            using (var dataConn = EfDb.Open())
            {
                var filter = dataConn.tjdFilter.FirstOrDefault(f => f.FilterID == 3);
                var lines = dataConn.tjdFilterLine.Where(l => l.FilterID == filter.FilterID).ToList();
                Assert.Equal(new[] { "Partneris", "Dokumenta reģistrācijas datums" },
                    lines.Where(t => t.LineType == 1).Select(t => t.Headline).ToArray());
                Assert.NotNull(lines.First(t => t.LineType == 1).tjpFilterField);

                var docTypes = dataConn.DocumentType.Select(c => new { c.DocumentTypeID, c.TypeName }).Where(f => f.DocumentTypeID != 12 && f.DocumentTypeID != 26).OrderBy(o => o.TypeName).ToList();
                Assert.Equal(new[] { "Avansa rēķins", "Rēķins" }, docTypes.Select(d => d.TypeName).ToArray());
                var partners = dataConn.v_PartnerList.Select(c => new { c.PartnerID, c.Name }).OrderBy(p => p.Name).ToList();
                Assert.Equal("Jānis Bērziņš", partners[0].Name);
                Assert.Equal(2, dataConn.Currency.Select(c => new { c.CurrencyID, c.CurrencyCode, c.Description }).ToList().Count);
                Assert.Equal(2, dataConn.v_AccountingObject_withGroupInfo.Select(c => new { c.AccountingObjectID, c.AccountingObjectName }).ToList().Count);
                Assert.Equal(new[] { 3 }, dataConn.v_PartnerList_PhysicalPerson_ActivePartners.Select(c => new { c.PartnerID, c.Name }).OrderBy(p => p.Name).Select(p => p.PartnerID).ToArray());
                Assert.Equal(2, dataConn.PartnerType.Select(p => new { p.TypeID, p.TypeName }).ToList().Count);
            }
        }
    }
}
