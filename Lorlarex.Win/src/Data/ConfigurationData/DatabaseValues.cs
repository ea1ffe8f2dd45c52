/*
 * Keeps one shared set of company-wide settings, keyed by editor name and mapped through the
 * static dataIds table to DataID rows of tjdDatabasePublicData. LoadValues fills the working
 * instance and a separate snapshot instance with the same strings and empties the dirty list.
 * Edits made through the inherited indexer then mark keys dirty. UpdateConfiguration rereads the
 * rows of the dirty keys and compares them with the snapshot before handing off to
 * UpdateConfigurationOverride, which writes each dirty key as both a number and text. Each read
 * and write opens its own connection from the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace Lorlarex.Data.ConfigurationData
{
    /// <summary>
    /// The shared settings (tjdDatabasePublicData) by the key of their editor, e.g. "CompanyName"
    /// for txtCompanyName. Keeps the values as loaded, the keys changed since ClearDirtyList, and
    /// saves the changed keys unless another user has changed them since loading.
    /// </summary>
    public class DatabaseValues : KeyedValues
    {
        /// <summary>The DataID of each key.</summary>
        private static readonly Dictionary<string, int> dataIds = new Dictionary<string, int>
        {
            { "DataName", 1 },
            { "BlockDate", 2 },
            { "CompanyName", 6 },
            { "LegalCity", 41 },
            { "BankCode", 100 },
            { "BankName", 101 },
            { "Resident", 102 },
            { "VATNoPayer", 103 },
            { "DisposalDate", 104 },
            { "FoundationDate", 105 },
            { "MUNpayer", 106 },
            { "StopMUNpayer", 107 },
            { "AccountNr", 108 },
            { "CompanyGLN", 109 },
            { "CompanyRegNr", 110 },
            { "LegalAdress", 111 },
            { "LegalCountry", 112 },
            { "LegalEmail", 113 },
            { "LegalPostalCode", 114 },
            { "LegalRegion", 115 },
            { "ManagerEmail", 116 },
            { "ManagerJob", 117 },
            { "ManagerName", 118 },
            { "ManagerPhone", 119 },
            { "ManagerSurname", 120 },
            { "ResponsibleEmail", 121 },
            { "ResponsibleJob", 122 },
            { "ResponsibleName", 123 },
            { "ResponsiblePhone", 124 },
            { "ResponsibleSurname", 125 },
            { "VIDteritoryName", 126 },
            { "DecimalPlace", 127 },
            { "CreditLimit", 128 },
            { "FuelInventory", 129 },
            { "IncludeVATPayment", 130 },
            { "IncludeVATStandard", 131 },
            { "TimberInventory", 132 },
            { "TimberShowSum", 133 },
            { "DefaultDocumentType", 134 },
            { "ItemReservation", 135 },
            { "PaymentTerm", 136 },
            { "PriceMark", 137 },
            { "AutomaticAccDebtPayment", 138 },
            { "AutomaticCalculateFinDocSum", 139 },
            { "BalanceProfitRoundSums", 140 },
            { "CashRegOrderIncludeFisPersPassData", 141 },
            { "CashRegOrderPrintSumExpand", 142 },
            { "CostWarrantPrintSumWords", 143 },
            { "DebtCalcWithCreditLimit", 144 },
            { "RegisterChangesInLockedFinDoc", 145 },
            { "RevenueWarrantPrintSumWords", 146 },
            { "RevenueWarrantPrintWithReceipt", 147 },
            { "RouteSignEveryDayRoute", 148 },
            { "TaskPaymentsShowBudgPosPayment", 149 },
            { "CashRegisterBankSpareEur", 150 },
            { "CloseFinDoc1", 151 },
            { "CloseFinDoc2", 152 },
            { "CommisionPayer", 153 },
            { "DebtCalculation", 154 },
            { "FinYearFinalMonth", 155 },
            { "FinanceReportPeriod", 156 },
            { "MonitorPayments", 157 },
            { "DebtDeletionTerm", 158 },
            { "DebtorRegistryIncludeFrom", 159 },
            { "IncludePartnerTotalSum", 160 },
            { "SumNotToExceed", 161 },
            { "BlockPreviousMonthAdvanceList", 162 },
            { "BlockPreviousMonthSalaryList", 163 },
            { "CalculateBusinessStateFee", 164 },
            { "ConcealTimesheetNotification", 165 },
            { "HolidayNoPayment", 166 },
            { "IncludeCalendarDays", 167 },
            { "IncludeDeduction", 168 },
            { "IncludeHolidayDays", 169 },
            { "IncludeHolidayMoney", 170 },
            { "IncludePremium", 171 },
            { "IncludeSalary", 172 },
            { "IncludeWorkedDays", 173 },
            { "SalaryListIncludeWorking", 174 },
            { "AllVSA", 175 },
            { "BoardMembers", 176 },
            { "BoardMembersSeniors", 177 },
            { "EmployeeSalartyListSort", 178 },
            { "HourlyRate", 179 },
            { "MonthlySalary", 180 },
            { "PieceJobbing", 181 },
            { "Prisoners", 182 },
            { "PrisonersSeniors", 183 },
            { "SalaryCalculation", 184 },
            { "SalaryGetsPaid", 185 },
            { "Seniors", 186 },
            { "SeniorsOr3Disabled", 187 },
            { "MinimalSalary", 188 },
            { "PersonIncomeTaxRate", 189 },
            { "SalaryPayoutDate", 190 },
            { "StateFee", 191 },
            { "FitekUse", 192 },
            { "OmnivaUse", 193 },
            { "OmnivaPurchase", 194 },
            { "OmnivaSale", 195 },
            { "FitekAddress", 196 },
            { "FitekPassword", 197 },
            { "OmnivaAddress", 198 },
            { "OmnivaCode", 199 },
            { "Job1Member", 200 },
            { "Job2Member", 201 },
            { "Job3Member", 202 },
            { "Job4Member", 203 },
            { "Job5Member", 204 },
            { "JobChairman", 205 },
            { "Name1Member", 206 },
            { "Name2Member", 207 },
            { "Name3Member", 208 },
            { "Name4Member", 209 },
            { "Name5Member", 210 },
            { "NameChairman", 211 },
            { "AdditionalUnit", 212 },
            { "TurningOffFixedAssets", 213 },
            { "UseElectronicCashRegister", 214 },
            { "WarnMultiplePartnerInput", 215 },
            { "DefaultCountryAdressBook", 216 },
            { "FinanceDepreciation", 217 },
            { "PrintReceipt", 218 },
            { "SumInWords", 219 },
            { "CategorySpareTaxValue", 220 },
            { "AccountPlan", 700 },
            { "InstSectorCode", 701 },
            { "Department", 702 },
            { "FundingTarget", 703 },
            { "InOutClassifCode", 704 },
        };

        /// <summary>
        /// Created on first request and shared by every caller; this is the instance whose values
        /// get edited and saved.
        /// </summary>
        private static DatabaseValues instance;
        /// <summary>
        /// Snapshot instance, written only by LoadValues and compared against by
        /// UpdateConfiguration. LoadValues fills its dictionary directly rather than through the
        /// indexer, so loading gives it no dirty keys.
        /// </summary>
        private static DatabaseValues oldValues;

        public static DatabaseValues GetDatabaseValuesInstance()
        {
            return instance ?? (instance = new DatabaseValues());
        }

        /// <summary>The values as LoadValues read them last.</summary>
        public static DatabaseValues GetDatabaseOldValuesInstance()
        {
            return oldValues ?? (oldValues = new DatabaseValues());
        }

        /// <summary>Keys whose editor must not stay empty map to false.</summary>
        public static Dictionary<string, bool> GetNullable()
        {
            // Maps DataID to its AllowNull flag for every row in the table, not just the known
            // DataIDs; when a DataID appears twice, the later row wins.
            Dictionary<int, bool> allowNull = new Dictionary<int, bool>();
            using (MySqlConnection connection = DbSession.GetDbSession().OpenConnection())
            using (MySqlCommand command = new MySqlCommand("select [DataID], [AllowNull] from [tjdDatabasePublicData]", connection))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    allowNull[reader.GetInt32(0)] = reader.GetBoolean(1);
            }
            // Keeps only keys whose DataID has a row, so a key with no stored row is absent from
            // the result rather than mapped to true or false. For example, with a single row (6,
            // false) the result is { "CompanyName": false }.
            return dataIds.Where(k => allowNull.ContainsKey(k.Value)).ToDictionary(k => k.Key, k => allowNull[k.Value]);
        }

        public void LoadValues()
        {
            // Asks for every known DataID in one read; ReadStored returns text only for the
            // DataIDs that have rows.
            Dictionary<int, string> stored = ReadStored(dataIds.Values);
            values.Clear();
            // Emptying the dirty list means edits made before a reload are dropped, not saved.
            dirtyList.Clear();
            // The snapshot is rebuilt in the same pass, so UpdateConfiguration later compares
            // against exactly what this load read.
            DatabaseValues old = GetDatabaseOldValuesInstance();
            old.values.Clear();
            foreach (KeyValuePair<string, int> key in dataIds)
            {
                string value;
                // The working value and the snapshot get the same string, and a DataID with no row
                // becomes "" in both. For example, with no row 41, LegalCity reads "", and setting
                // it to "Riga" marks it dirty.
                values[key.Key] = old.values[key.Key] = stored.TryGetValue(key.Value, out value) ? value : "";
            }
        }

        /// <summary>
        /// Saves the changed keys. Returns false and saves nothing when another user has stored a
        /// different value of any of them since LoadValues.
        /// </summary>
        public bool UpdateConfiguration()
        {
            DatabaseValues old = GetDatabaseOldValuesInstance();
            // Rereads only the DataIDs of dirty keys. With no dirty keys the set is empty, the
            // loop does nothing, and the method returns true after writing nothing.
            Dictionary<int, string> stored = ReadStored(dirtyList.Select(k => dataIds[k]));
            foreach (string key in dirtyList)
            {
                string value;
                // A missing row counts as "", as it did in the loader. Example: CompanyName loaded
                // as "A" and edited to "B". If another user has since stored "C", "C" differs from
                // the snapshot "A" and the method returns false before writing any key. If the row
                // still reads "A", every dirty key is saved.
                if ((stored.TryGetValue(dataIds[key], out value) ? value : "") != old[key])
                    return false;
            }
            // Reached only when every dirty key still matches the snapshot.
            UpdateConfigurationOverride();
            return true;
        }

        /// <summary>Saves the changed keys over whatever is stored.</summary>
        public void UpdateConfigurationOverride()
        {
            using (MySqlConnection connection = DbSession.GetDbSession().OpenConnection())
            {
                foreach (string key in dirtyList)
                {
                    // Inserts a row for a DataID that has none; when a row with that key exists,
                    // MySQL's on duplicate key update replaces its Value and Description in place.
                    using (MySqlCommand command = new MySqlCommand(
                        "insert into [tjdDatabasePublicData] ([DataID], [Value], [Description]) values (@id, @value, @text) " +
                        "on duplicate key update [Value] = @value, [Description] = @text", connection))
                    {
                        int number;
                        command.Parameters.AddWithValue("@id", dataIds[key]);
                        // Value gets an integer only when the text parses as int, otherwise NULL;
                        // Description always holds the text. So "2" stores Value 2 with
                        // Description "2", "Riga" stores NULL with "Riga", and "" stores NULL with
                        // "".
                        command.Parameters.AddWithValue("@value", int.TryParse(values[key], out number) ? (object)number : DBNull.Value);
                        command.Parameters.AddWithValue("@text", values[key]);
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole table and keeps only the rows whose DataID is in ids; the filtering
        /// happens here, not in the SQL.
        /// </summary>
        private static Dictionary<int, string> ReadStored(IEnumerable<int> ids)
        {
            Dictionary<int, string> stored = new Dictionary<int, string>();
            HashSet<int> wanted = new HashSet<int>(ids);
            // Each row's text is its Description, else its Value as characters, else "". A row
            // written by UpdateConfigurationOverride therefore reads back as the text it was saved
            // with, and a row holding only a numeric Value reads as that number's digits.
            using (MySqlConnection connection = DbSession.GetDbSession().OpenConnection())
            using (MySqlCommand command = new MySqlCommand("select [DataID], coalesce([Description], cast([Value] as char), '') from [tjdDatabasePublicData]", connection))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A duplicate DataID is overwritten by the later row.
                    if (wanted.Contains(reader.GetInt32(0)))
                        stored[reader.GetInt32(0)] = reader.GetString(1);
                }
            }
            // DataIDs without a row are missing from the dictionary, and both callers turn them
            // into "".
            return stored;
        }
    }
}
