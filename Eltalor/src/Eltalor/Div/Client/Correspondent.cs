/*
 * Holds an institution, a private person or an information system as the correspondent and maps it
 * to and from CorrespondentStructure. Public constructors store one object and set its flag; the
 * internal constructor routes schema data through the SchemaType setter, which chooses the kind by
 * Item's runtime type. The getter rebuilds a new structure from the chosen object's own
 * SchemaType.
 */
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Contains information about the sender or close associate.  Immutable.
    /// </summary>
    public class Correspondent
    {
        /// <summary>
        /// Is this an institution.
        /// </summary>
        public bool IsInstitution { get; private set; }

        /// <summary>
        /// Is this a private person.
        /// </summary>
        public bool IsPrivatePerson { get; private set; }

        /// <summary>
        /// Is this an information system.
        /// </summary>
        public bool IsInformationSystem { get; private set; }

        public Institution Institution { get; private set; }

        public PrivatePerson PrivatePerson { get; private set; }

        public InformationSystem InformationSystem { get; private set; }

        /// <summary>
        /// Builds the instance from received schema data; the setter decides which flag and
        /// property end up set.
        /// </summary>
        internal Correspondent(
            CorrespondentStructure schemaType)
        {
            this.SchemaType = schemaType;
        }

        public Correspondent(
            Institution institution)
        {
            this.Institution = institution;
            this.IsInstitution = true;
        }

        public Correspondent(
            PrivatePerson privatePerson)
        {
            this.PrivatePerson = privatePerson;
            this.IsPrivatePerson = true;
        }

        public Correspondent(
            InformationSystem informationSystem)
        {
            this.InformationSystem = informationSystem;
            this.IsInformationSystem = true;
        }

        /// <summary>
        /// Converts between this object and the schema structure; the flags, not the nullness of
        /// the three properties, select the branch.
        /// </summary>
        internal CorrespondentStructure SchemaType
        {
            get
            {
                var retval = new CorrespondentStructure();
                // Flags are tested in a fixed order, so the first true one wins; with all flags
                // false no branch runs.
                if (IsInstitution)
                {
                    retval.Item = this.Institution.SchemaType;
                }
                else if (IsPrivatePerson)
                {
                    retval.Item = this.PrivatePerson.SchemaType;
                }
                else if (IsInformationSystem)
                {
                    retval.Item = this.InformationSystem.SchemaType;
                }
                // When no kind was set, the returned structure's Item is left unassigned.
                return retval;
            }

            set
            {
                var o = value.Item;
                // An Item of any other type matches no branch, leaving all three flags false.
                if (o is InstitutionDataStructure)
                {
                    this.Institution = new Institution();
                    this.Institution.SchemaType = (InstitutionDataStructure)o;
                    this.IsInstitution = true;
                }
                else if (o is PrivatePersonDataStructure)
                {
                    this.PrivatePerson = new PrivatePerson();
                    this.PrivatePerson.SchemaType = (PrivatePersonDataStructure)o;
                    this.IsPrivatePerson = true;
                }
                else if (o is InformationSystemTypeStructure)
                {
                    this.InformationSystem = new InformationSystem();
                    this.InformationSystem.SchemaType = (InformationSystemTypeStructure)o;
                    this.IsInformationSystem = true;
                }
            }
        }
    }
}
