using System;
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Represents information about addressee unit
    /// </summary>
    public class AddresseeUnit
    {
        /// <summary>
        /// Owner is created up front so callers can set its members without a null check; a caller
        /// may still replace it with null through the setter.
        /// </summary>
        public AddresseeUnit()
        {
            this.Owner = new Owner();
        }

        /// <summary>
        /// Concurrency control field
        /// </summary>
        public long? Version { get; set; }

        /// <summary>
        /// Address owner code. Max length=50
        /// </summary>
        public string AddresseeOwnerCode { get; set; }

        /// <summary>
        /// Parent eAddress .Max length=255
        /// </summary>
        public string ParentEAddress { get; set; }

        /// <summary>
        /// Unit type code. Max length=50
        /// </summary>
        public string TypeCode { get; set; }

        /// <summary>
        /// Owner. Max length=50
        /// </summary>
        public Owner Owner { get; set; }

        /// <summary>
        /// E address. Max length=255
        /// </summary>
        public string EAddress { get; set; }

        /// <summary>
        /// Max account size in bytes
        /// </summary>
        public long? MaxSizeLimit { get; set; }

        /// <summary>
        /// Max size of single message in bytes
        /// </summary>
        public long? MessageSizeLimit { get; set; }

        /// <summary>
        /// Archive period
        /// </summary>
        public long? DefaultArchiveTime { get; set; }

        /// <summary>
        /// Active from
        /// </summary>
        public DateTime? ActiveFrom { get; set; }

        /// <summary>
        /// Suspended from
        /// </summary>
        public DateTime? SuspendedFrom { get; set; }

        /// <summary>
        /// Blocked from
        /// </summary>
        public DateTime? BlockedFrom { get; set; }
    }
}
