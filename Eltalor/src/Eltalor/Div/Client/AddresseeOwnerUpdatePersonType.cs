/*
 * Person kinds for owner updates, cast by numeric value to the contract enum in ContractMappings.
 */
namespace Eltalor.Div.Client
{
    public enum AddresseeOwnerUpdatePersonType { NaturalPerson, RegisteredEntity }
}
