/*
 * Pairs a list of addressee status records with a HasMoreData flag.
 */
using System.Collections.Generic;

namespace Eltalor.Div.Client
{
    public class AccountStatusHistoryAsyncResult
    {
        public bool HasMoreData { get; set; }
        public List<AddresseeStatusRecord> Addressees { get; set; }
    }
}
