/*
 * Statuses an addressee can be set to, cast by numeric value to the contract enum.
 */
namespace Eltalor.Div.Client
{
    public enum AddresseeStatusUpdateStatusType { Active, Suspended, Blocked }
}
