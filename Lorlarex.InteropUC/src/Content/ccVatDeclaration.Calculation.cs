/*
 * Collects the financial document lines that feed the VAT declaration and filters them by
 * user-defined filter lines. GetNewRepportFinDocs goes through the specification rows, queries
 * matching debit/credit lines for a date range, and wraps each as a CustomFinancialDoc. It then
 * applies an in-memory predicate that Build compiles from the filter lines, using
 * calculateExpressions and the GetExpression overloads. Finally it merges lines that share a
 * document and VAT rate. The background worker reloads tracked entities from the database before
 * computing the two report fields, all through the shared dataConn context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorlarex.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using System.Reflection;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Data.Entity.Core.Objects;

namespace Lorlarex.InteropUC.Content
{
    public partial class ccVatDeclaration : XtraUserControl
    {
        /// <summary>
        /// Returns one CustomFinancialDoc per matching document line, plus one merged entry for
        /// each document/VAT-rate pair that occurs more than once. Each specification row adds its
        /// own matches, so a line matched by two rows can appear twice before the merge step.
        /// </summary>
        private IEnumerable<Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc> GetNewRepportFinDocs(IEnumerable<repVATdeclarationSpecification> specList, DateTime? dateFrom, DateTime? dateTo)
        {
            List<Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc> financialdoc = new List<Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc>();


            // These lists are only read when the matching Sub flag is set, and they are reassigned
            // on each such row, so a row never sees accounts gathered for an earlier row.
            List<int> debitList = new List<int>();
            List<int> creditList = new List<int>();


            foreach (var item in specList)
            {
                if (item.AmountDebetSub)
                {
                    // The StartsWith test on AccountLocation takes the specification's debit
                    // account together with every account whose location lies below it. The
                    // explicit ID is then added so the row's own account is included even if the
                    // location query misses it. A duplicate ID does no harm to the later Contains
                    // test.
                    debitList = dataConn.Account.Where(a => a.AccountLocation.StartsWith(item.Account.AccountLocation)).Select(c => c.AccountID).ToList();

                    debitList.Add(item.AmountDebetID);
                }

                if (item.AmountCreditSub)
                {
                    creditList = dataConn.Account.Where(a => a.AccountLocation.StartsWith(item.Account1.AccountLocation)).Select(c => c.AccountID).ToList();

                    creditList.Add(item.AmountCreditID);
                }


                // Takes the lines of the field's default filter, leaving out line types 1 and 3.
                // Type 1 lines are used only below, as the source of each field's Headline.
                List<tjdFilterLine> filterList = dataConn.tjdFilterLine.Where(f => f.FilterID == item.repVATdeclarationField.DefaultFilterID && f.LineType != 3 && f.LineType != 1).ToList();

                foreach (var fitem in filterList)
                {
                    // GetExpression chooses the compared property by Headline, so each value line
                    // must get the Headline of the type 1 line with the same FieldID first.
                    // Without it, every filter would fall through the switch and be ignored.
                    fitem.Headline = dataConn.tjdFilterLine.FirstOrDefault(d => d.FieldID == fitem.FieldID && d.LineType == 1).Headline;
                }


                // Build can still return null when no filter line maps to a known Headline. In
                // that case the unfiltered branch below keeps every matched line.
                var predicate = filterList.Count > 0 ? Build(filterList.ToList(), dataConn) : null;


                if (predicate != null)
                {
                    // The join, date range and account tests run in the database, where the
                    // Contains calls become IN lists. After AsEnumerable, building the
                    // CustomFinancialDoc and running the compiled predicate happen in memory,
                    // because the predicate is a delegate and not an expression tree.
                    financialdoc.AddRange(dataConn.FinancialDoc.Join(dataConn.FinancialDocLine,
                        f => f.FinancialDocID,
                        fl => fl.FinancialDocID, (f, fl) => new { f, fl })
                        .Where(h => h.f.FinancialDocDate >= dateFrom && h.f.FinancialDocDate <= dateTo && (item.AmountCreditSub ? creditList.Contains(h.fl.CreditID) : h.fl.CreditID == item.AmountCreditID) && (item.AmountDebetSub ? debitList.Contains(h.fl.DebetID) : h.fl.DebetID == item.AmountDebetID))
                        .Select(h => h.fl).AsEnumerable().Select(fiItem => new Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc(fiItem, dataConn, item.Sign, false)).Where(predicate).ToList());
                }
                else
                {
                    financialdoc.AddRange(dataConn.FinancialDoc.Join(dataConn.FinancialDocLine,
                      f => f.FinancialDocID,
                      fl => fl.FinancialDocID, (f, fl) => new { f, fl })
                      .Where(h => h.f.FinancialDocDate >= dateFrom && h.f.FinancialDocDate <= dateTo && (item.AmountCreditSub ? creditList.Contains(h.fl.CreditID) : h.fl.CreditID == item.AmountCreditID) && (item.AmountDebetSub ? debitList.Contains(h.fl.DebetID) : h.fl.DebetID == item.AmountDebetID))
                      .Select(h => h.fl).AsEnumerable().Select(fiItem => new Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc(fiItem, dataConn, item.Sign, false)).ToList());
                }
            }

            // Lines are duplicates when they share both VatRate and FinancialDocID. For example,
            // three lines of document 10 at the same rate form one group, while a line of document
            // 10 at another rate stays separate.
            var duplicateDoc = financialdoc.GroupBy(x => new { x.VatRate, x.FinancialDocID }).Where(g => g.Count() > 1).ToList();

            foreach (var item in duplicateDoc)
            {
                // The parameterless instance only serves as a marker. While it reports isEmpty,
                // the first line of the group is used to build the real merged entry.
                Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc cFin = new Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc();

                foreach (var fdoc in item)
                {
                    if (cFin.isEmpty)
                    {
                        // The merged entry is built from the first line with sign argument 2 and
                        // the flag true, unlike the specification's own sign used for ordinary
                        // lines.
                        cFin = new Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc(fdoc, dataConn, 2, true);
                    }
                    else
                    {
                        // Each later line only adds its Amount. For amounts 5, 7 and 3 in one
                        // group, the result is the entry built from the first line with 7 and 3
                        // added to its Amount.
                        cFin.Amount += fdoc.Amount;
                    }
                    // Removing from financialdoc is allowed here because duplicateDoc was
                    // materialised with ToList before the loop. Every grouped line is replaced by
                    // the single merged entry added after the inner loop.
                    financialdoc.Remove(fdoc);
                }

                financialdoc.Add(cFin);
            }


            return financialdoc;
        }

        /// <summary>
        /// Filters are grouped by FieldID. Each group becomes one sub-expression of OR-ed
        /// alternatives, and the groups are combined with AndAlso, then compiled over parameter t.
        /// For example, two DocCurrencyID lines and one PartnerCode line give (t.DocCurrencyID == a
        /// | t.DocCurrencyID == b) &amp;&amp; t.PartnerCode == c.
        /// </summary>
        private Func<Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc, bool> Build(IList<tjdFilterLine> filterList, LorlarexEntities conn)
        {
            ParameterExpression param = Expression.Parameter(typeof(Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc), "t");

            Expression exp = null;

            var groupedFilters = filterList.GroupBy(f => f.FieldID).ToList();

            List<tjdFilterLine> fl = new List<tjdFilterLine>();

            foreach (var groupedFilter in groupedFilters.ToList())
            {
                // A fresh copy is made per group because calculateExpressions removes items from
                // the list it receives.
                fl = new List<tjdFilterLine>(groupedFilter);


                Expression part = calculateExpressions(fl, conn, param);

                if (part == null)
                {
                    // A group that yields no expression, such as one whose Headline is not
                    // handled, adds no condition.
                    continue;
                }

                if (exp == null)
                {
                    exp = part;
                }
                else
                {
                    exp = Expression.AndAlso(exp, part);
                }


            }

            if (exp == null)
            {
                return null;
            }

            // Returns null rather than an always-true delegate, and the caller uses that null to
            // skip filtering.
            return Expression.Lambda<Func<Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc, bool>>(exp, param).Compile();
        }

        /// <summary>
        /// Combines the filters of one group into a single expression. Here it is called only from
        /// Build, where every list shares one FieldID, so the FieldID comparisons below always
        /// choose Or.
        /// </summary>
        private Expression calculateExpressions(List<tjdFilterLine> filters, LorlarexEntities conn, ParameterExpression param)
        {
            Expression exp = null;

            if (filters.Count == 1)
            {
                exp = GetExpression(param, filters[0], conn);
            }
            else if (filters.Count == 2)
            {
                exp = GetExpression(param, filters[0], filters[1], conn);
            }
            else
            {
                var prevFilter = filters[0];
                // With three or more filters, they are consumed two at a time from the front, and
                // each pair is OR-ed onto the running expression. For an odd count, the last
                // single filter is added when one remains. The loop empties the list, which is why
                // Build passes a copy.
                while (filters.Count > 0)
                {
                    var filter1 = filters[0];
                    var filter2 = filters[1];
                    if (exp == null)
                    {
                        exp = GetExpression(param, filter1, filter2, conn);
                    }
                    else
                    {
                        if (filter1.FieldID == filter2.FieldID)
                            exp = Expression.Or(exp, GetExpression(param, filter1, filter2, conn));
                        else
                            exp = Expression.AndAlso(exp, GetExpression(param, filter1, filter2, conn));
                    }

                    // The second filter of the pair is kept so that the leftover single filter can
                    // be compared with it to choose Or or AndAlso.
                    prevFilter = filter2;

                    filters.Remove(filter1);
                    filters.Remove(filter2);

                    if (filters.Count == 1)
                    {
                        Expression exp2 = GetExpression(param, filters[0], conn);

                        if (exp2 != null)
                        {
                            exp = prevFilter.FieldID == filters[0].FieldID ? Expression.Or(exp, exp2) : Expression.AndAlso(exp, exp2);
                        }
                        filters.RemoveAt(0);
                    }

                }
            }

            return exp;
        }


        /// <summary>
        /// Turns one filter line into a comparison of a CustomFinancialDoc property with the
        /// filter's value, or returns null when the Headline is not handled. Each constant is
        /// created with member.Type, so the cast before it has to produce a value that type
        /// accepts.
        /// </summary>
        private static Expression GetExpression(ParameterExpression param, tjdFilterLine filter, LorlarexEntities conn)
        {
            MemberExpression member = null;
            ConstantExpression constant = null;

            switch (filter.Headline)
            {
                case "Dokumenta tips":
                    member = Expression.Property(param, "DocumentTypeID");
                    // The int and byte cases read floValue1.Value, so they require a stored
                    // numeric value. The cases cast to int? or decimal? accept a missing one as a
                    // null constant.
                    constant = Expression.Constant((int)filter.floValue1.Value, member.Type);
                    break;
                case "Dokumenta valūta":
                    member = Expression.Property(param, "DocCurrencyID");
                    constant = Expression.Constant((int)filter.floValue1.Value, member.Type);
                    break;
                case "Dokumenta grupa":
                    member = Expression.Property(param, "DocumentGroupID");
                    constant = Expression.Constant((int)filter.floValue1.Value, member.Type);
                    break;
                case "Partneris":
                    member = Expression.Property(param, "PartnerID");
                    constant = Expression.Constant((int?)filter.floValue1, member.Type);
                    break;
                case "Kontējuma valūta":
                    member = Expression.Property(param, "CurrencyID");
                    constant = Expression.Constant((int?)filter.floValue1, member.Type);
                    break;
                case "Juridiska p/fiziska p/darbinieks":
                    member = Expression.Property(param, "EmployeeOrPersonLegalType");
                    constant = Expression.Constant((int?)filter.floValue1, member.Type);
                    break;
                case "Partnera tips":
                    member = Expression.Property(param, "PartnerTypeID");
                    constant = Expression.Constant((int?)filter.floValue1, member.Type);
                    break;
                case "Budžeta pozīcijas nosaukums":
                case "Budžeta pozīcijas kods":
                    member = Expression.Property(param, "BudgetItemID");
                    constant = Expression.Constant((int?)filter.floValue1, member.Type);
                    break;
                case "Partnera nodokļu maksātāja statuss":
                    member = Expression.Property(param, "PartnerVatPayingStatus");
                    constant = Expression.Constant((int)filter.floValue1.Value, member.Type);
                    break;
                case "PVN likme":
                    member = Expression.Property(param, "VatRate");
                    constant = Expression.Constant((decimal?)filter.floValue1, member.Type);
                    break;
                case "Uzņēmuma PVN valsts reģions":
                    member = Expression.Property(param, "CompanyVatCountryRegionID");
                    constant = Expression.Constant((byte)filter.floValue1.Value, member.Type);
                    break;
                case "Partnera PVN valsts reģions":
                    member = Expression.Property(param, "PartnerVatCountryRegionID");
                    constant = Expression.Constant((byte)filter.floValue1.Value, member.Type);
                    break;
                case "SIA, AS, IU, ...":
                    member = Expression.Property(param, "SIA_AS_IU");
                    // The stored text is lower-cased before comparison, and an empty or null value
                    // becomes an empty string.
                    constant = Expression.Constant(string.IsNullOrEmpty(filter.strValue1) ? "" : filter.strValue1.ToLower(), member.Type);
                    break;
                case "Partnera kods":
                    member = Expression.Property(param, "PartnerCode");
                    constant = Expression.Constant(filter.strValue1, member.Type);
                    break;
                case "Partnera reģ.nr./pers.kods":
                    member = Expression.Property(param, "PartnerVatNo");
                    constant = Expression.Constant(filter.strValue1, member.Type);
                    break;
                case "Partnera PVN valsts":
                    member = Expression.Property(param, "PartnerVatCountryCode");
                    constant = Expression.Constant(filter.strValue1, member.Type);
                    break;
                case "Partnera teritoriālais kods":
                    member = Expression.Property(param, "PartnerTeritorialCode");
                    constant = Expression.Constant(filter.strValue1, member.Type);
                    break;
                case "Uzņēmuma PVN valsts":
                    member = Expression.Property(param, "CompanyVatCountryCode");
                    constant = Expression.Constant(filter.strValue1, member.Type);
                    break;
                case "Dokumenta reģistrācijas numurs":
                    member = Expression.Property(param, "DocRegNo");
                    constant = Expression.Constant(filter.strValue1, member.Type);
                    break;
                // DimensionID is used as the instance for List<int>.Contains, so the test is
                // membership in that list rather than equality. This case returns directly and
                // skips the Equal at the end.
                case "Dimensija (kontējuma)":
                    {
                        member = Expression.Property(param, "DimensionID");
                        MethodInfo method = typeof(List<int>).GetMethod("Contains");

                        // Finds the first dimension whose Location equals either stored value. If
                        // none exists, temp stays null.
                        int? dimensionTest = conn.Dimension.FirstOrDefault(d => d.Location == filter.strValue1 || d.Location == filter.strValue2)?.DimensionID;

                        constant = dimensionTest == null ? null : Expression.Constant(dimensionTest.Value, typeof(int));

                        var temp = (member == null || constant == null) ? null : Expression.Call(member, method, constant);

                        // Any floValue1 other than 1, including a missing one, widens the test to
                        // every dimension whose Location starts with strValue2, or with strValue1
                        // when strValue2 is empty. That covers the chosen dimension and those
                        // below it, joined with Or. When floValue1 is 1, only the exact dimension
                        // found above is tested.
                        if ((double?)filter.floValue1 != 1)
                        {
                            Expression exp = null;

                            foreach (var item in conn.Dimension.Where(d => d.Location.StartsWith(filter.strValue2 == null || filter.strValue2 == "" ? filter.strValue1 : filter.strValue2)))
                            {
                                constant = Expression.Constant(item.DimensionID, item.DimensionID.GetType());

                                if (exp != null)
                                {
                                    exp = Expression.Or(exp, Expression.Call(member, method, constant));
                                }
                                else
                                {
                                    temp = temp ?? Expression.Call(member, method, constant);

                                    exp = Expression.Or(temp, Expression.Call(member, method, constant));
                                }
                            }

                            // If no dimension matched the prefix, the exact-match test is
                            // returned, which may be null.
                            return exp ?? temp;
                        }

                        return temp;
                    }
            }

            if (member != null && constant != null)
            {
                return Expression.Equal(member, constant);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the expressions for both filters and joins them with Or when they share a
        /// FieldID, or with AndAlso otherwise. If either filter yields null, the whole pair is
        /// dropped.
        /// </summary>
        private static BinaryExpression GetExpression(ParameterExpression param, tjdFilterLine filter1, tjdFilterLine filter2, LorlarexEntities conn)
        {
            Expression result1 = GetExpression(param, filter1, conn);
            Expression result2 = GetExpression(param, filter2, conn);

            if (result1 == null || result2 == null)
            {
                return null;
            }

            if (filter1.FieldID == filter2.FieldID)
            {
                return Expression.Or(result1, result2);
            }
            else
            {
                return Expression.AndAlso(result1, result2);
            }
        }

        private void bgworker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs off the UI thread, so Refresh is marshalled through Invoke to repaint
            // the control before the long calculation.
            if (InvokeRequired)
            {
                this.Invoke((Action)(() =>
                {
                    this.Refresh();
                }));
            }

            var objectContext = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this.dataConn).ObjectContext;

            var entities = ((System.Data.Entity.DbContext)this.dataConn).ChangeTracker.Entries().Select(c => c.Entity).ToList();
            // StoreWins reloads every tracked entity from the database and overwrites its current
            // values. The calculations then read stored data instead of values cached or edited in
            // this context.
            objectContext.Refresh(RefreshMode.StoreWins, (System.Collections.IEnumerable)entities);


            // The two report fields are computed in this order on the worker thread, once with
            // true and once with false, after the refresh above.
            blDeclarationReportSpecialField1 = CalculateNewRepportFields(true);
            blDeclarationReportSpecialField2 = CalculateNewRepportFields(false);
        }
    }
}
