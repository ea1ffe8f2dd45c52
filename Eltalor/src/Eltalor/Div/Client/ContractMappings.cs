/*
 * Converts between the client's data classes and the generated service contract types in R, using
 * extension methods so callers write owner.ToContract() or output.ToData(). ToContract goes from
 * client to contract, ToData goes from contract to client, and ToMessage builds a request input.
 * Each conversion copies fields one by one into a new object and maps nested owners through the
 * Owner pair. That makes the two owner methods the only ones here that accept null; the rest
 * dereference their argument and throw NullReferenceException on null. Enum conversions are plain
 * casts, which keep the numeric value.
 */
using System.Linq;
using R = Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// ToContract, ToData and ToMessage: conversions between the client classes and the service contract.
    /// </summary>
    internal static class ContractMappings
    {
        /// <summary>
        /// Null passes through as null, so a unit, record, update or search criteria with no owner
        /// maps to one with a null owner instead of failing.
        /// </summary>
        public static R.Owner ToContract(this Owner owner)
        {
            if (owner == null)
                return null;
            return new R.Owner { Code = owner.Code, Title = owner.Title, FirstName = owner.FirstName, Surname = owner.Surname };
        }

        public static Owner ToData(this R.Owner owner)
        {
            if (owner == null)
                return null;
            return new Owner { Code = owner.Code, Title = owner.Title, FirstName = owner.FirstName, Surname = owner.Surname };
        }

        /// <summary>
        /// Copies every field of the unit; Owner goes through the owner conversion above, and the
        /// other values are assigned as they are.
        /// </summary>
        public static R.AddresseeUnit ToContract(this AddresseeUnit unit)
        {
            return new R.AddresseeUnit
            {
                Version = unit.Version,
                AddresseeOwnerCode = unit.AddresseeOwnerCode,
                ParentEAddress = unit.ParentEAddress,
                TypeCode = unit.TypeCode,
                Owner = unit.Owner.ToContract(),
                EAddress = unit.EAddress,
                MaxSizeLimit = unit.MaxSizeLimit,
                MessageSizeLimit = unit.MessageSizeLimit,
                DefaultArchiveTime = unit.DefaultArchiveTime,
                ActiveFrom = unit.ActiveFrom,
                SuspendedFrom = unit.SuspendedFrom,
                BlockedFrom = unit.BlockedFrom,
            };
        }

        /// <summary>
        /// Mirror of the contract conversion above; a field added to AddresseeUnit must be copied
        /// in both so a round trip does not drop it.
        /// </summary>
        public static AddresseeUnit ToData(this R.AddresseeUnit unit)
        {
            return new AddresseeUnit
            {
                Version = unit.Version,
                AddresseeOwnerCode = unit.AddresseeOwnerCode,
                ParentEAddress = unit.ParentEAddress,
                TypeCode = unit.TypeCode,
                Owner = unit.Owner.ToData(),
                EAddress = unit.EAddress,
                MaxSizeLimit = unit.MaxSizeLimit,
                MessageSizeLimit = unit.MessageSizeLimit,
                DefaultArchiveTime = unit.DefaultArchiveTime,
                ActiveFrom = unit.ActiveFrom,
                SuspendedFrom = unit.SuspendedFrom,
                BlockedFrom = unit.BlockedFrom,
            };
        }

        /// <summary>
        /// Passes the criteria to the contract input constructor by position: owner code, mapped
        /// unit owner, e-address, type code; a null AddresseeUnitOwner becomes a null contract
        /// owner.
        /// </summary>
        public static R.SearchAddresseeUnitInput ToMessage(this AddresseeUnitSearchCriteria criteria)
        {
            return new R.SearchAddresseeUnitInput(criteria.AddresseeOwnerCode, criteria.AddresseeUnitOwner.ToContract(), criteria.EAddress, criteria.TypeCode);
        }

        /// <summary>
        /// Copies the record's fields, mapping Owner through the null-tolerant owner conversion.
        /// </summary>
        public static AddresseeRecord ToData(this R.AddresseeRecord record)
        {
            return new AddresseeRecord
            {
                Version = record.Version,
                IdentificationNumber = record.IdentificationNumber,
                EAddress = record.EAddress,
                Type = record.Type,
                Status = record.Status,
                Owner = record.Owner.ToData(),
            };
        }

        public static R.AddresseeOwnerUpdate ToContract(this AddresseeOwnerUpdateRecord record)
        {
            return new R.AddresseeOwnerUpdate { IdentificationNumber = record.IdentificationNumber, Owner = record.Owner.ToContract() };
        }

        public static AddresseeStatusRecord ToData(this R.AddresseeStatus status)
        {
            return new AddresseeStatusRecord { Version = status.Version, IdentificationNumber = status.IdentificationNumber, Status = status.Status, ChangedOn = status.ChangedOn };
        }

        public static ResultJournalResult ToData(this R.GetResultJournalOutput output)
        {
            // A missing ResultJournalRecords array from the service gives an empty list, so
            // Records in the returned result is not null.
            return new ResultJournalResult
            {
                RequestId = output.RequestId,
                StatusCode = output.StatusCode,
                ResultInfo = output.ResultInfo,
                Records = (output.ResultJournalRecords ?? new R.ResultJournalRecord[0]).ToList(),
            };
        }

        public static EAddressValidationResult ToData(this R.EAddressValidationResult result)
        {
            return new EAddressValidationResult { EAddress = result.EAddress, IsValid = result.IsValid, Reason = result.Reason };
        }

        public static Notification ToData(this R.Notification notification)
        {
            // NotificationType and ServerStatus are cast by numeric value, so a contract value 2
            // becomes the client member with value 2; a null Recipients array becomes an empty
            // list.
            return new Notification
            {
                Id = notification.Id,
                NotificationType = (NotificationType)notification.NotificationType,
                CreatedOn = notification.CreatedOn,
                MessageId = notification.MessageId,
                MessageClientId = notification.MessageClientId,
                ServerStatus = (MessageStatus)notification.ServerStatus,
                Sender = notification.Sender,
                Recipients = (notification.Recipients ?? new string[0]).ToList(),
                StatusCode = notification.StatusCode,
                StatusText = notification.StatusText,
            };
        }

        public static IntegrationMessageHeader ToData(this R.MessageHeader header)
        {
            return new IntegrationMessageHeader { MessageId = header.MessageId, Sender = header.Sender, SentOn = header.SentOn, IsDelivered = header.IsDelivered };
        }

        public static AsyncRequestStatus ToData(this R.GetChangedAddresseeRecordListAsyncRequestStatus status)
        {
            // A cast by numeric value: a contract status with value 1 becomes
            // AsyncRequestStatus.Completed, since the client enum numbers InProgress, Completed
            // and Failed as 0, 1 and 2.
            return (AsyncRequestStatus)status;
        }

        // The client and contract enums list the same values in the same order.
        public static R.AddresseePersonType ToContract(this AddreesseePersonType type)
        {
            return (R.AddresseePersonType)type;
        }

        /// <summary>
        /// Same positional cast: NaturalPerson (0) and RegisteredEntity (1) keep the values 0 and
        /// 1.
        /// </summary>
        public static R.DeanullAddresseePersonType ToContract(this DeanullAddresseeType type)
        {
            return (R.DeanullAddresseePersonType)type;
        }

        public static R.AddresseeOwnerUpdatePersonType ToContract(this AddresseeOwnerUpdatePersonType type)
        {
            return (R.AddresseeOwnerUpdatePersonType)type;
        }

        public static R.AddresseeStatusUpdatePersonType ToContract(this AddresseeStatusUpdatePersonType type)
        {
            return (R.AddresseeStatusUpdatePersonType)type;
        }

        public static R.AddresseeStatusUpdateStatusType ToContract(this AddresseeStatusUpdateStatusType status)
        {
            return (R.AddresseeStatusUpdateStatusType)status;
        }
    }
}
