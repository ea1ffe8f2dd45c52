// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view DocumentType.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class DocumentType
    {
        public int DocumentTypeID { get; set; }
        public string TypeName { get; set; }
    }
}
