/*
 * Person kinds cast by ContractMappings.ToContract to the contract's DeanullAddresseePersonType by
 * numeric value.
 */
namespace Eltalor.Div.Client
{
    public enum DeanullAddresseeType { NaturalPerson, RegisteredEntity }
}
