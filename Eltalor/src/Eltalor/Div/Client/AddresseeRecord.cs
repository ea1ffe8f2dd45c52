/*
 * Client-side copy of an addressee record from the service, filled by ContractMappings.ToData with
 * the owner mapped into an Owner.
 */
namespace Eltalor.Div.Client
{
    public class AddresseeRecord
    {
        public long Version { get; set; }
        public string IdentificationNumber { get; set; }
        public string EAddress { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public Owner Owner { get; set; }
    }
}
