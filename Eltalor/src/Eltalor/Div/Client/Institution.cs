/*
 * Holds an institution's registration number and title. SchemaType builds a new structure on each
 * get and copies both fields back on set, so edits to a returned structure do not reach this
 * object.
 */
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    public class Institution
    {
        public string RegistrationNumber { get; set; }
        public string Title { get; set; }

        internal InstitutionDataStructure SchemaType
        {
            get { return new InstitutionDataStructure { RegistrationNumber = RegistrationNumber, Title = Title }; }
            set
            {
                RegistrationNumber = value.RegistrationNumber;
                Title = value.Title;
            }
        }
    }
}
