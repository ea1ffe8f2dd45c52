/*
 * Holds the session user's settings, keyed by editor name and mapped through dataIds to DataID
 * rows of tjdDatabaseUserData. LoadUserValues reads the default rows (UserID 0) and the user's own
 * rows in one query, lets the user's rows replace the defaults, and resets the dirty list.
 * UpdateConfiguration writes just the dirty keys under the session's UserID, while
 * UpdateUserDefaultConfiguration writes every key under UserID 0. Both go through Save, which
 * upserts one row per key. Unlike DatabaseValues there is no snapshot or conflict check, so a save
 * overwrites whatever is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace Lorlarex.Data.ConfigurationData
{
    /// <summary>
    /// The settings of the session's user (tjdDatabaseUserData) by editor key, e.g. "UserFormSkin".
    /// A key the user has never saved reads the user default (UserID 0).
    /// </summary>
    public class UserValues : KeyedValues
    {
        /// <summary>The DataID of each key.</summary>
        private static readonly Dictionary<string, int> dataIds = new Dictionary<string, int>
        {
            { "UserName", 50 },
            { "UserSurname", 51 },
            { "UserPhone", 52 },
            { "UserEmail", 53 },
            { "UserJob", 54 },
            { "UserFormSkin", 55 },
            { "UserChangeCondition", 500 },
            { "UserDeliveryDateEqualsDocumentDate", 501 },
            { "UserPaymentIncludeSumEur", 502 },
            { "UserShowComplectItem", 503 },
            { "UserShowDeliveryDate", 504 },
            { "UserShowEurTotal", 505 },
            { "UserStoreDocEmailEInvoice", 506 },
            { "UserStoreDocSendEmail", 507 },
            { "UserCatalogPriceDocumentPrice", 508 },
            { "UserDefaultCargoCarrier", 509 },
            { "UserDefaultPriceType", 510 },
            { "UserDefaultSumCalculateFrom", 511 },
            { "UserDefaultWarehouse", 512 },
            { "UserItemChoiseAfter", 513 },
            { "UserItemChoiseApply", 514 },
            { "UserItemChoiseOffer", 515 },
            { "UserPrintBill", 516 },
            { "UserPrintOtherDocument", 517 },
            { "UserPrintSellingStoreDoc", 518 },
            { "UserDateShiftHor", 519 },
            { "UserDateShiftVer", 520 },
            { "UserInformationShiftStandard", 521 },
            { "UserManagerNameSurname", 522 },
            { "UserStoreDocEmailBodyFile", 523 },
            { "UserStoreDocEmailSentOnBehalfOfName", 524 },
            { "UserStoreDocEmailSubject", 525 },
            { "UserStoreDocEmailTemplateFile", 526 },
            { "UserStoreDocEmailTmpDir", 527 },
            { "UserTransactionType", 528 },
            { "UserTransportRegNr", 529 },
            { "UserPrintPaymentExampleCount", 530 },
            { "UserOpenBankReport", 531 },
            { "UserExpandTimesheetCalculation", 532 },
            { "UserShowActualWorktime", 533 },
            { "UserShowDayHours", 534 },
            { "UserShowNightHours", 535 },
            { "UserShowPlannedWorktime", 536 },
            { "UserShowWorktimeCalendarExpanded", 537 },
            { "UserUseEAddress", 538 },
            { "UserUseTelemaEdiConn", 539 },
            { "UserUseTelemaEdiConnRest", 540 },
            { "UserApiKeyTelema", 541 },
            { "UserApiUrlTelema", 542 },
            { "UserCertPasswordTelema", 543 },
            { "UserCertPathTelema", 544 },
            { "UserChannelIdTelema", 545 },
            { "UserEAddressAddress", 546 },
            { "UserEAddressThumbprint", 547 },
            { "UserEAddressUrl", 548 },
            { "UserNameTelema", 549 },
            { "UserPasswordTelema", 550 },
            { "UserServiceURLTelema", 551 },
            { "UserHighlightColor", 552 },
            { "UserSaveLastCriteria", 553 },
            { "UserShowGoToSupport", 554 },
            { "UserShowMainform", 555 },
            { "UserTextTemplateShowCode", 556 },
            { "UserCurrencyCanBeUsed", 557 },
            { "UserDocumentReport", 558 },
            { "UserRibbonSum", 559 },
            { "UserSebBankCert", 560 },
            { "UserSebClientId", 561 },
            { "UserSebErpCert", 562 },
            { "UserSebKey", 563 },
            { "UserSwedBankCert", 564 },
            { "UserSwedErpCert", 565 },
        };

        /// <summary>
        /// Created on first request by GetUserValuesInstance and shared by every caller after that.
        /// </summary>
        private static UserValues instance;

        public static UserValues GetUserValuesInstance()
        {
            return instance ?? (instance = new UserValues());
        }

        public void LoadUserValues()
        {
            DbSession session = DbSession.GetDbSession();
            Dictionary<int, string> stored = new Dictionary<int, string>();
            using (MySqlConnection connection = session.OpenConnection())
            using (MySqlCommand command = new MySqlCommand("select [DataID], coalesce([Value], '') from [tjdDatabaseUserData] where [UserID] in (0, @user) order by [UserID]", connection))
            {
                // The UserID is taken from the session at load time. If it is 0, the query matches
                // only the default rows, so defaults and user rows are the same rows.
                command.Parameters.AddWithValue("@user", session.UserID);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // The user's own rows come after the defaults and replace them.
                    while (reader.Read())
                        stored[reader.GetInt32(0)] = reader.GetString(1);
                }
            }
            values.Clear();
            // A reload discards unsaved edits and empties the dirty list.
            dirtyList.Clear();
            foreach (KeyValuePair<string, int> key in dataIds)
            {
                string value;
                // A key with neither a user row nor a default row reads "". For example, a key
                // whose default row holds "1" and whose user row holds "0" reads "0".
                values[key.Key] = stored.TryGetValue(key.Value, out value) ? value : "";
            }
        }

        /// <summary>Saves the changed keys for the session's user.</summary>
        public void UpdateConfiguration()
        {
            // The dirty list is left as it is, so calling this twice without ClearDirtyList or a
            // reload writes the same keys again.
            Save(DbSession.GetDbSession().UserID, dirtyList);
        }

        /// <summary>Saves every value as the user default that users start from.</summary>
        public void UpdateUserDefaultConfiguration()
        {
            // Writes every current value as the defaults that each user's load starts from. This
            // includes values loaded from the current user's own rows and any unsaved edits; the
            // dirty list is neither consulted nor cleared.
            Save(0, dataIds.Keys);
        }

        private void Save(int userID, IEnumerable<string> keys)
        {
            using (MySqlConnection connection = DbSession.GetDbSession().OpenConnection())
            {
                // Each key gets its own upsert on the one connection: a new (UserID, DataID) pair
                // is inserted, and an existing pair has its Value replaced.
                foreach (string key in keys.ToList())
                {
                    using (MySqlCommand command = new MySqlCommand(
                        "insert into [tjdDatabaseUserData] ([UserID], [DataID], [Value]) values (@user, @id, @value) on duplicate key update [Value] = @value", connection))
                    {
                        command.Parameters.AddWithValue("@user", userID);
                        command.Parameters.AddWithValue("@id", dataIds[key]);
                        // The value comes through the indexer, so a key with no entry is saved as
                        // "" rather than NULL.
                        command.Parameters.AddWithValue("@value", this[key]);
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
