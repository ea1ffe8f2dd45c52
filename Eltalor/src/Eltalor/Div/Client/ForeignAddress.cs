/*
 * Holds a foreign address as a country code and text. SchemaType builds a new structure on each
 * get and copies both fields back on set, so edits to a returned structure do not reach this
 * object.
 */
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    public class ForeignAddress
    {
        public string CountryCode { get; set; }
        public string AddressText { get; set; }

        internal ForeignAddressStructure SchemaType
        {
            get { return new ForeignAddressStructure { CountryCode = CountryCode, AddressText = AddressText }; }
            set
            {
                CountryCode = value.CountryCode;
                AddressText = value.AddressText;
            }
        }
    }
}
