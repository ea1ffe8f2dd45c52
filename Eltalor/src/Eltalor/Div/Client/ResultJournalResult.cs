/*
 * Carries a result-journal reply: request identifier, status code, info text and its journal
 * records.
 */
using System.Collections.Generic;
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    public class ResultJournalResult
    {
        public string RequestId { get; set; }
        public string StatusCode { get; set; }
        public string ResultInfo { get; set; }
        public List<ResultJournalRecord> Records { get; set; }
    }
}
