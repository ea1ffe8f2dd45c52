/*
 * Loads the employees, their chairs and the relief kinds, each into a new typed table from
 * PartnerDataSet, and writes the wizard's relief rows back through a stored routine. The loaders
 * share Fill. The writer runs all its calls on one connection and one transaction, so the rows are
 * stored together or not at all, and only then flags them in the table.
 */
using System.Data;
using Lorlarex.Data.DataObjects;
using MySqlConnector;

namespace Lorlarex.Data
{
    /// <summary>
    /// Reads and writes of the income-tax relief import wizard (PartnerDataSet).
    /// </summary>
    public partial class DbSession
    {
        /// <summary>The employees (natural-person partners).</summary>
        public PartnerDataSet.PartnerDataTable LoadEmployeeList()
        {
            PartnerDataSet.PartnerDataTable table = new PartnerDataSet.PartnerDataTable();
            // Fills a new typed table, so PartnerID is the primary key and FindByPartnerID can
            // look employees up; the filter keeps only partners flagged as employees.
            Fill(table, "select [PartnerID], [PartnerName], [PhysicalPersonFirstName], [PhysicalPersonIdentityNo], [DefaultChairID] from [Partner] where [IsEmployee] = 1");
            return table;
        }

        /// <summary>The positions of the employees.</summary>
        public PartnerDataSet.PartnerChairDataTable LoadChairList()
        {
            PartnerDataSet.PartnerChairDataTable table = new PartnerDataSet.PartnerChairDataTable();
            // ChairName is renamed to ChairTitle to match the typed column, and the join drops
            // chairs whose partner is not an employee.
            Fill(table, "select c.[ChairID], c.[PartnerID], c.[ChairName] as [ChairTitle] from [PartnerChair] c join [Partner] p on p.[PartnerID] = c.[PartnerID] where p.[IsEmployee] = 1");
            return table;
        }

        /// <summary>The income tax relief kinds.</summary>
        public PartnerDataSet.PartnerChairIncomeTaxDiscountTypeDataTable LoadIncomeDiscountType()
        {
            PartnerDataSet.PartnerChairIncomeTaxDiscountTypeDataTable table = new PartnerDataSet.PartnerChairIncomeTaxDiscountTypeDataTable();
            Fill(table, "select [TypeID], [Title], [Amount] from [PartnerChairIncomeTaxDiscountType]");
            return table;
        }

        /// <summary>
        /// Stores every relief of the table in one transaction (the routine adds a new relief or
        /// updates the same one) and marks the stored rows as DataModified.
        /// </summary>
        public void ProcessEmployeeIncomeDiscount(PartnerDataSet.DataInsertDataTable table)
        {
            using (MySqlConnection connection = OpenConnection())
            using (MySqlTransaction transaction = connection.BeginTransaction())
            {
                foreach (DataRow row in table.Rows)
                {
                    // Each row gets its own command on the shared connection, passed the
                    // transaction so the call joins what Commit closes; Category and DataModified
                    // are not sent.
                    using (MySqlCommand command = new MySqlCommand("call ProcessEmployeeIncomeDiscount(@regNo, @issueDate, @dateFrom, @dateTo, @dependentName, @partnerID, @chairID, @typeID)", connection, transaction))
                    {
                        command.Parameters.AddWithValue("@regNo", row["RegNo"]);
                        command.Parameters.AddWithValue("@issueDate", row["IssueDate"]);
                        command.Parameters.AddWithValue("@dateFrom", row["DateFrom"]);
                        command.Parameters.AddWithValue("@dateTo", row["DateTo"]);
                        command.Parameters.AddWithValue("@dependentName", row["DependentName"]);
                        command.Parameters.AddWithValue("@partnerID", row["PartnerID"]);
                        command.Parameters.AddWithValue("@chairID", row["ChairID"]);
                        command.Parameters.AddWithValue("@typeID", row["TypeID"]);
                        command.ExecuteNonQuery();
                    }
                }
                // Reached only when every call succeeded; if one throws, the using block disposes
                // the transaction uncommitted, which rolls back the rows already stored, and the
                // exception leaves the method.
                transaction.Commit();
            }
            // Runs only after the commit, and flags every row of the table, since all were stored
            // together.
            foreach (DataRow row in table.Rows)
            {
                row["DataModified"] = true;
            }
        }
    }
}
