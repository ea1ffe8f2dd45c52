// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view repVATdeclarationSpecification.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class repVATdeclarationSpecification
    {
        public int SpecificationID { get; set; }
        /// <summary>
        /// FieldID, AmountDebetID and AmountCreditID are non-nullable, so every specification row
        /// names a field and both accounts by ID.
        /// </summary>
        public int FieldID { get; set; }
        public int AmountDebetID { get; set; }
        public int AmountCreditID { get; set; }
        public bool AmountDebetSub { get; set; }
        public bool AmountCreditSub { get; set; }
        public byte Sign { get; set; }

        public virtual repVATdeclarationField repVATdeclarationField { get; set; }
        /// <summary>
        /// Account and Account1 both point to Account; the model mapping decides which of
        /// AmountDebetID and AmountCreditID each follows.
        /// </summary>
        public virtual Account Account { get; set; }
        public virtual Account Account1 { get; set; }
    }
}
