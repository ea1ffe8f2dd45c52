/*
 * States of an asynchronous request, obtained by casting the contract status in
 * ContractMappings.ToData.
 */
namespace Eltalor.Div.Client
{
    public enum AsyncRequestStatus { InProgress, Completed, Failed }
}
