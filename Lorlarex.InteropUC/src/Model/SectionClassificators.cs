// Entity of the LorlarexModel (EF6 Database First, LorlarexModel.csdl), table or view SectionClassificators.
using System;
using System.Collections.Generic;

namespace Lorlarex.Data
{
    public partial class SectionClassificators
    {
        /// <summary>
        /// Starts with an empty HashSet so that a new classifier can take validity rows before it
        /// is saved.
        /// </summary>
        public SectionClassificators()
        {
            this.SectionClassificatorsValidFromTo = new HashSet<SectionClassificatorsValidFromTo>();
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Nullable, so a classifier can stand without a parent; Fullpath and HierarchyLevel are
        /// stored columns and are not computed here.
        /// </summary>
        public Nullable<int> ParentID { get; set; }
        public Nullable<int> SectionGroupID { get; set; }
        public string Fullpath { get; set; }
        public Nullable<int> HierarchyLevel { get; set; }

        public virtual ICollection<SectionClassificatorsValidFromTo> SectionClassificatorsValidFromTo { get; set; }
    }
}
