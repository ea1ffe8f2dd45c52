// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view repVATdeclarationField.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class repVATdeclarationField
    {
        public int FieldID { get; set; }
        public string FieldName { get; set; }
        public int FieldType { get; set; }
        public Nullable<int> FieldType9 { get; set; }
        public Nullable<int> FieldOrder { get; set; }
        public Nullable<int> DefaultFilterID { get; set; }

        public virtual tjdFilter tjdFilter { get; set; }
    }
}
