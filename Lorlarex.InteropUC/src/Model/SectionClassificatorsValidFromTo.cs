// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view SectionClassificatorsValidFromTo.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class SectionClassificatorsValidFromTo
    {
        public int ID { get; set; }
        public int SectionClassificatorID { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
    }
}
