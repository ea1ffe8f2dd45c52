// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view tjdFilterLine.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class tjdFilterLine
    {
        /// <summary>
        /// LineID is a long, unlike the int keys around it, so code that copies it must not narrow
        /// it to int.
        /// </summary>
        public long LineID { get; set; }
        public int FilterID { get; set; }
        public int FieldID { get; set; }
        public int LineType { get; set; }
        public string Headline { get; set; }
        /// <summary>
        /// All value columns may be null, so readers check each one before use;
        /// spj_Filter2_AddDataLineToDraftFilter takes matching arguments.
        /// </summary>
        public string strValue1 { get; set; }
        public string strValue2 { get; set; }
        public Nullable<double> floValue1 { get; set; }
        public Nullable<System.DateTime> dteValue1 { get; set; }
        public Nullable<System.DateTime> dteValue2 { get; set; }
        public string ValueCaption { get; set; }

        public virtual tjpFilterField tjpFilterField { get; set; }
    }
}
