using System;
using System.Reflection;
using Lorlarex.InteropUC.Content;
using Xunit;
using Xunit.Abstractions;
namespace Security.Tests
{
    public class TmpDebug
    {
        readonly ITestOutputHelper o; public TmpDebug(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void Dbg()
        {
            using (var db = EfDb.Open())
            {
                var vd = new ccVatDeclaration(db, false);
                InteropUi.Find<DevExpress.XtraEditors.DateEdit>(vd, "deDateFrom").EditValue = new DateTime(2024, 3, 1);
                InteropUi.Find<DevExpress.XtraEditors.DateEdit>(vd, "deDateTo").EditValue = new DateTime(2024, 3, 31);
                try {
                    var asm = typeof(ccVatDeclaration).Assembly;
                    var line = System.Linq.Enumerable.Single(System.Linq.Queryable.Where(db.FinancialDocLine, l => l.FinancialDocLineID == 3));
                    var cfd = Activator.CreateInstance(asm.GetType("Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc"), line, db, (byte)2, false);
                    foreach (var pn in new[]{"PartnerVatCountryRegionID","FinancialDocID","DebetID","CreditID","Amount"}) o.WriteLine(pn + "=" + cfd.GetType().GetProperty(pn).GetValue(cfd));
                    var specs = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(db.repVATdeclarationSpecification, x => x.repVATdeclarationField.FieldName == "100% Darījuma summa" && x.repVATdeclarationField.FieldType == 6));
                    o.WriteLine("specs " + specs.Count + " filter " + specs[0].repVATdeclarationField.DefaultFilterID);
                    var docs = typeof(ccVatDeclaration).GetMethod("GetNewRepportFinDocs", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vd, new object[] { specs, (DateTime?)new DateTime(2024,3,1), (DateTime?)new DateTime(2024,3,31) });
                    o.WriteLine("docs " + System.Linq.Enumerable.Count((System.Collections.Generic.IEnumerable<object>)docs)); var r = typeof(ccVatDeclaration).GetMethod("CalculateNewRepportFields", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vd, new object[] { true }); o.WriteLine("ok " + ((System.Collections.IList)r).Count); }
                catch (Exception e) { o.WriteLine(e.ToString()); }
            }
        }
    }
}
