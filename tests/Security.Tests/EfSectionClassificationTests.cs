/*
 * Tests SectionClassificationController on the test database opened through EfDb. Each test begins
 * a transaction on the context and never commits it, so disposing it at the end of the using block
 * rolls back every change; the transaction is disposed before the context. The seeded data holds
 * four sections, the one named "Ienākumi" among them, and at least one date range on section 2.
 * The expected IDs and paths below depend on that data.
 */
using System.Linq;
using Lorlarex.InteropUC.Controllers;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The section classifier editor through SectionClassificationController; each test runs in a transaction
    /// that is rolled back.
    /// </summary>
    public class EfSectionClassificationTests
    {
        [Fact]
        public void AddNewRecordWithParentCode_GetsPathLevelAndGroupFromTheDatabase()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                var scCtrl = new SectionClassificationController(dataConn);
                // The parent is given by its code "01", and the controller derives the rest. The
                // path is "S/01/012", three segments deep, so the level is 3, and the group is 1.
                Assert.True(scCtrl.AddNewRecordWithParentCode("012", "Pakalpojumi", "01", 1));
                var node = scCtrl.getNodeByName("Pakalpojumi");
                Assert.Equal("S/01/012", node.Fullpath);
                Assert.Equal(3, node.HierarchyLevel);
                Assert.Equal(1, node.SectionGroupID);
                Assert.Equal(new[] { "011", "012" }, scCtrl.GetSiblings(2).Select(s => s.Code).OrderBy(c => c).ToArray());
                // The one node added makes five, so four rows were seeded.
                Assert.Equal(5, scCtrl.getListOfAll().Count);
            }
        }

        [Fact]
        public void AddNewRecordWithParentID_RefusesAParentOfAnotherGroup()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                var scCtrl = new SectionClassificationController(dataConn);
                // Parent ID 1 with group 2 is refused: the call returns false and nothing named
                // "Citi" is stored.
                Assert.False(scCtrl.AddNewRecordWithParentID("03", "Citi", 1, 2));
                Assert.Null(scCtrl.getNodeByName("Citi"));
            }
        }

        [Fact]
        public void DeleteNode_RemovesDescendantsAndTheirDateRanges()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                var scCtrl = new SectionClassificationController(dataConn);
                // Only IDs 1 and 4 remain, so deleting "Ienākumi" also removed a second seeded
                // node. No date ranges remain in the table at all, so every seeded range belonged
                // to the removed nodes.
                Assert.True(scCtrl.deleteNode("Ienākumi"));
                Assert.Equal(new[] { 1, 4 }, scCtrl.getListOfAll().Select(s => s.ID).OrderBy(i => i).ToArray());
                Assert.Empty(scCtrl.getNodeValidFromToListByID(3));
                Assert.False(dataConn.SectionClassificatorsValidFromTo.Any());

                // "S/010/0101" only begins with the characters of "S/0": it is not a descendant and stays.
                Assert.True(scCtrl.AddNewRecordWithParentCode("010", "Noma", null, 1));
                Assert.True(scCtrl.AddNewRecordWithParentCode("0101", "Telpas", "010", 1));
                // "Citi" gets code "0" with no parent, the same as "010", so its path is a bare
                // prefix of "Telpas"' path.
                Assert.True(scCtrl.AddNewRecordWithParentCode("0", "Citi", null, 1));
                Assert.True(scCtrl.deleteNode("Citi"));
                Assert.NotNull(scCtrl.getNodeByName("Telpas"));
            }
        }

        [Fact]
        public void DeleteValidFromTo_RemovesTheDateRange()
        {
            using (var dataConn = EfDb.Open())
            using (dataConn.Database.BeginTransaction())
            {
                var scCtrl = new SectionClassificationController(dataConn);
                // Single also checks that section 2 has exactly one date range before it is
                // deleted.
                var range = scCtrl.getNodeValidFromToListByID(2).Single();
                Assert.True(scCtrl.deleteValidFromTo(range));
                Assert.Empty(scCtrl.getNodeValidFromToListByID(2));
            }
        }
    }
}
