/*
 * Holds an officer's first name, surname and position for the client API, and converts them to and
 * from the serialized OfficerStructure through the SchemaType property.
 */
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    public class Officer
    {
        public Officer() { }

        public Officer(string firstName, string surname, string position)
        {
            FirstName = firstName;
            Surname = surname;
            Position = position;
        }

        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Position { get; set; }

        /// <summary>
        /// Each read builds a new OfficerStructure, so editing the result does not change this
        /// Officer; assigning null throws on the first field read.
        /// </summary>
        internal OfficerStructure SchemaType
        {
            get { return new OfficerStructure { FirstName = FirstName, Surname = Surname, Position = Position }; }
            set
            {
                FirstName = value.FirstName;
                Surname = value.Surname;
                Position = value.Position;
            }
        }
    }
}
