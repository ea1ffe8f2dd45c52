/*
 * Person kinds for status updates, cast by numeric value to the contract enum in ContractMappings.
 */
namespace Eltalor.Div.Client
{
    public enum AddresseeStatusUpdatePersonType { NaturalPerson, RegisteredEntity }
}
