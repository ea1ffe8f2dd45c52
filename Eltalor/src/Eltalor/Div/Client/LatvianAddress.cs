/*
 * Holds a Latvian address as an address code and text. SchemaType builds a new structure on each
 * get and copies both fields back on set, so edits to a returned structure do not reach this
 * object.
 */
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    public class LatvianAddress
    {
        public string AddressCode { get; set; }
        public string AddressText { get; set; }

        internal PersonLivingPlaceLVAStructure SchemaType
        {
            get { return new PersonLivingPlaceLVAStructure { AddressCode = AddressCode, AddressText = AddressText }; }
            set
            {
                AddressCode = value.AddressCode;
                AddressText = value.AddressText;
            }
        }
    }
}
