using System;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Contains criterions for addressee units search. All properties are optional.
    /// </summary>
    public class AddresseeUnitSearchCriteria
    {
        /// <summary>
        /// Code for addressee unit owner identification in REGIX
        /// </summary>
        public string AddresseeOwnerCode { get; set; }

        /// <summary>
        /// owner of the addressee unit
        /// </summary>
        public Owner AddresseeUnitOwner { get; set; }

        /// <summary>
        /// Unique (universal) e-mail address of the addressee
        /// </summary>
        public string EAddress { get; set; }

        /// <summary>
        /// Addressee unit type
        /// </summary>
        public string TypeCode { get; set; }
    }
}
