/*
 * Holds a private person's code, names and optional Address for the client API. SchemaType
 * converts it to and from PrivatePersonDataStructure, copying the strings directly and passing the
 * address through Address.SchemaType one way and the Address(AddressStructure) constructor the
 * other.
 */
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    public class PrivatePerson
    {
        public PrivatePerson() { }

        public PrivatePerson(string firstName, string surname)
        {
            FirstName = firstName;
            Surname = surname;
        }

        public string PersonCode { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public Address Address { get; set; }

        internal PrivatePersonDataStructure SchemaType
        {
            get
            {
                return new PrivatePersonDataStructure
                {
                    PersonCode = PersonCode,
                    FirstName = FirstName,
                    Surname = Surname,
                    Address = Address == null ? null : Address.SchemaType,
                };
            }
            set
            {
                PersonCode = value.PersonCode;
                FirstName = value.FirstName;
                Surname = value.Surname;
                // Reading a structure without an address likewise leaves Address null rather than
                // an empty Address.
                Address = value.Address == null ? null : new Address(value.Address);
            }
        }
    }
}
