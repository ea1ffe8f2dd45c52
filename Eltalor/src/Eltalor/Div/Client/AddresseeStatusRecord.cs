/*
 * One status change of an addressee with its record version and change time, as
 * ContractMappings.ToData fills it.
 */
using System;

namespace Eltalor.Div.Client
{
    public class AddresseeStatusRecord
    {
        public long Version { get; set; }
        public string IdentificationNumber { get; set; }
        public string Status { get; set; }
        public DateTime ChangedOn { get; set; }
    }
}
