/*
 * Pairs an identification number with a new owner; ContractMappings turns it into the contract's
 * AddresseeOwnerUpdate.
 */
namespace Eltalor.Div.Client
{
    public class AddresseeOwnerUpdateRecord
    {
        public string IdentificationNumber { get; set; }
        public Owner Owner { get; set; }
    }
}
