// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view tjpFilterField.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class tjpFilterField
    {
        public int FieldID { get; set; }
        public string FieldName { get; set; }
    }
}
