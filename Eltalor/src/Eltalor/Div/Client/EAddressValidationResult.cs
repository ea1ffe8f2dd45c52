/*
 * The outcome of checking one e-address: a validity flag and a reason, copied from the contract
 * result.
 */
namespace Eltalor.Div.Client
{
    public class EAddressValidationResult
    {
        public string EAddress { get; set; }
        public bool IsValid { get; set; }
        public string Reason { get; set; }
    }
}
