/*
 * Person kinds for addressees, cast to the contract enum by numeric value in ContractMappings.
 */
namespace Eltalor.Div.Client
{
    public enum AddreesseePersonType { NaturalPerson, RegisteredEntity }
}
