// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view repVATdeclarationAppReportSpecial.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class repVATdeclarationAppReportSpecial
    {
        public int ReportID { get; set; }
        public string ReportName { get; set; }
        /// <summary>
        /// Either bound of the interval may be null on its own, so readers must check HasValue on
        /// each before comparing dates.
        /// </summary>
        public Nullable<System.DateTime> IntervalFrom { get; set; }
        public Nullable<System.DateTime> IntervalTo { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        /// <summary>
        /// Null here is a third state apart from false, so a test needs an explicit == true or
        /// GetValueOrDefault().
        /// </summary>
        public Nullable<bool> DirtyReport { get; set; }
        public Nullable<int> VersionID { get; set; }
    }
}
